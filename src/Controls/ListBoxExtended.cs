/*
 * Owner-drawn list box that paints every row itself, optionally prefixed with its index, and keeps
 * an 18-pixel strip at the right of each row for a rename icon. OnPaint clears the invalidated
 * area, calls OnDrawItem for each row that meets the clip rectangle, and picks the selected or
 * default state from the selection mode. It then overlays the faded backdrop text. A click inside
 * the icon strip calls EditSelectedItem, which places a borderless TextBox over the selected row.
 * Enter or leaving the box raises ItemEdited with the typed text, Escape discards it, and each of
 * these paths disposes the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Properties;

namespace FFsplit.Controls
{
    public sealed class ListBoxExtended : ListBox
    {
        public ListBoxExtended()
        {
            // UserPaint sends all painting through OnPaint below. ResizeRedraw repaints the whole
            // control on resize, so the right-aligned icon strip and the backdrop follow the edge.
            // OptimizedDoubleBuffer reduces flicker from the repeated fills.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            // OwnerDrawFixed gives every row the same ItemHeight and makes the list box call
            // OnDrawItem. EditSelectedItem depends on that fixed height to find the row it covers.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        [System.ComponentModel.Category("Appearance")]
        public Color SelectionColor { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public bool NumberItems { get; set; }

        [System.ComponentModel.Category("Appearance")]
        public int TextPaddingLeft { get; set; }

        private bool _allowediting = true;
        [System.ComponentModel.Category("Behaviour")]
        public bool AllowEditing
        {
            get { return _allowediting; }
            set { _allowediting = value; }
        }

        [System.ComponentModel.Category("BackDrop")]
        public bool BackDropShow { get; set; }

        [System.ComponentModel.Category("BackDrop")]
        public string BackDropText { get; set; }

        private int _backdropalpha = 255;
        [System.ComponentModel.Category("BackDrop")]
        public int BackDropAlpha
        {
            get { return _backdropalpha; }
            set
            {
                // Only 0 to 255 is accepted, the alpha range of Color.FromArgb. Any other value
                // throws and the previous alpha stays.
                if ((value >= 0) && (value <= 255))
                {
                    _backdropalpha = value;
                    return;
                }
                throw new ArgumentOutOfRangeException();
            }
        }

        private int _backdropfontsize = 22;
        [System.ComponentModel.Category("BackDrop")]
        public int BackDropFontSize
        {
            get { return _backdropfontsize; }
            set { _backdropfontsize = value; }
        }

        /// <summary>
        /// Keeps red, green and blue and replaces only alpha; for example, alpha 128 applied to
        /// opaque white gives half-transparent white.
        /// </summary>
        private static Color SetTransparency(int alpha, Color color)
        {
            return Color.FromArgb(alpha, color.R, color.G, color.B);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // With no items nothing is drawn here, though base.OnDrawItem still raises DrawItem at
            // the end.
            if (Items.Count > 0)
            {
                Color bgColor = BackColor;
                // Selected is tested as a bit because State can combine several flags, such as
                // Selected together with Focus.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    bgColor = SelectionColor;
                }

                e.Graphics.FillRectangle(new SolidBrush(bgColor), e.Bounds);

                // Without a valid index there is no item text, so only the background is filled.
                if (e.Index != -1)
                {
                    string text = "";
                    if (NumberItems)
                    {
                        text += "(" + e.Index + ") ";
                    }
                    // Newlines become spaces so a multi-line item still fits one fixed-height row.
                    text += Items[e.Index].ToString().Replace("\n", " ");

                    var rectangle = e.Bounds;
                    rectangle.X += TextPaddingLeft;
                    // Centres the text vertically: a 20-pixel row with a 14-pixel font moves the
                    // text down (20 - 14) / 2 = 3 pixels.
                    rectangle.Y += (rectangle.Height - Font.Height) / 2;
                    // The width shrinks by the same padding so the text box still ends at the
                    // row's right edge.
                    rectangle.Width = rectangle.Width - TextPaddingLeft;

                    e.Graphics.DrawString(text, e.Font, new SolidBrush(ForeColor), rectangle);

                    var img = Resources.LlamaRename;
                    var imgdest = e.Bounds;
                    // The strip is the last 18 pixels of the row, computed from the row width,
                    // which is the right edge when the row starts at X 0.
                    imgdest.X = imgdest.Width - 18;
                    imgdest.Width = 18;

                    // Refilling the strip with the row background hides any text that ran
                    // underneath it.
                    e.Graphics.FillRectangle(new SolidBrush(bgColor), imgdest);
                    // The icon is inset by 2 pixels on each side, so it is drawn 14 pixels wide.
                    imgdest.X += 2;
                    imgdest.Y += 2;
                    imgdest.Width -= 4;
                    imgdest.Height -= 4;

                    e.Graphics.DrawImage(img, imgdest);
                }
            }
            // Runs after the custom drawing, so any DrawItem handlers paint on top of it.
            base.OnDrawItem(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var Rect = new Region(e.ClipRectangle);
            e.Graphics.FillRegion(new SolidBrush(BackColor), Rect);

            if (Items.Count > 0)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    Rectangle recItem = GetItemRectangle(i);
                    Rectangle clipRect = e.ClipRectangle;
                    // Rows outside the clip rectangle are skipped, so a partial repaint redraws
                    // only the affected rows.
                    if (clipRect.IntersectsWith(recItem))
                    {
                        // Selection comes from the control's own state. With SelectionMode.None no
                        // row is ever drawn as selected.
                        if ((SelectionMode == SelectionMode.One && SelectedIndex == i) ||
                            (SelectionMode == SelectionMode.MultiSimple && SelectedIndices.Contains(i)) ||
                            (SelectionMode == SelectionMode.MultiExtended && SelectedIndices.Contains(i)))
                        {
                            OnDrawItem(
                                new DrawItemEventArgs(e.Graphics, Font, recItem, i, DrawItemState.Selected,
                                                      ForeColor, SelectionColor));
                        }
                        else
                        {
                            OnDrawItem(
                                new DrawItemEventArgs(e.Graphics, Font, recItem, i, DrawItemState.Default, ForeColor,
                                                      BackColor));
                        }
                        Rect.Complement(recItem);
                    }
                }
            }

            // The backdrop text is drawn after the items, so it appears on top of them, faded by
            // BackDropAlpha. Its top is the client area's bottom minus the font height.
            if (BackDropShow)
            {
                // The backdrop uses the list's font family in bold, at BackDropFontSize points.
                var font = new Font(Font.FontFamily, _backdropfontsize, FontStyle.Bold);
                var text = BackDropText;
                var rect = new Rectangle
                    {
                        X = 2,
                        Y = ClientRectangle.Bottom - font.Height,
                        Height = font.Height,
                        Width = Width
                    };
                var brush = new SolidBrush(SetTransparency(BackDropAlpha, ForeColor));
                e.Graphics.DrawString(text, font, brush, rect);
            }

            base.OnPaint(e);
        }

        protected override void OnClick(EventArgs e)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // The cursor is read at click time and converted to client coordinates so it can
                // be compared with item rectangles.
                var cursorPos = PointToClient(MousePosition);
                // Only the first row under the cursor is examined, and the loop stops there
                // whether or not the icon was hit.
                if (GetItemRectangle(i).Contains(cursorPos))
                {
                    Rectangle imgdest = GetItemRectangle(i);
                    // This is the same 18-pixel strip drawn in OnDrawItem. A hit there edits the
                    // selected item.
                    imgdest.X = imgdest.Width - 18;
                    imgdest.Width = 18;

                    bool flag = imgdest.Contains(cursorPos);
                    if (flag)
                        EditSelectedItem();
                    break;
                }
            }

            base.OnClick(e);
        }

        /// <summary>
        /// Does nothing without a selection or when AllowEditing is false. The box becomes a child
        /// of the list, so its location is in the list's client coordinates.
        /// </summary>
        public void EditSelectedItem()
        {
            if (SelectedIndex == -1) return;
            if (!_allowediting) return;

            int i = SelectedIndex;
            // The edit box starts at the first item's client position, which follows scrolling.
            // It is then shifted down by one ItemHeight for each row before the selected one.
            var selPoint = GetItemRectangle(0).Location;
            var textbox = new System.Windows.Forms.TextBox
                {
                    Location = selPoint,
                    Width = Width - TextPaddingLeft*2 - 18,
                    Height = ItemHeight,
                    Font = Font,
                    BorderStyle = BorderStyle.None,
                    BackColor = Color.FromArgb(255, 45, 158, 195),
                    ForeColor = ForeColor,
                    Text = Items[i].ToString()
                };

            // Example: with padding 4, ItemHeight 20 and font height 13, the box moves 6 pixels
            // right and 2 + (20 - 13 - 1) / 2 = 5 pixels down from the first row.
            textbox.Location = new Point(textbox.Location.X + TextPaddingLeft + 2,
                                         textbox.Location.Y + 2 + (ItemHeight - textbox.Font.Height - 1)/2);
            // Recomputed from the shifted X so the box reaches the control's right edge.
            textbox.Width = Width - textbox.Location.X;
            for (int selIndex = 0; selIndex < i; selIndex++)
            {
                textbox.Location = new Point(textbox.Location.X, textbox.Location.Y + ItemHeight);
            }

            // KeyDown closes the box on Enter or Escape. LostFocus commits when the user clicks
            // elsewhere.
            textbox.KeyDown += BoxKeyEvent;
            textbox.LostFocus += BoxLostFocus;

            Controls.Add(textbox);
            textbox.Show();
            textbox.BringToFront();
            // Focus sends typing to the box, and it is what lets a later focus change raise
            // LostFocus.
            textbox.Focus();
        }

        /// <summary>
        /// Commits the edit when focus leaves the box. It returns early, leaving the box in place,
        /// if no item is selected or editing has been turned off.
        /// </summary>
        private void BoxLostFocus(object sender, EventArgs e)
        {
            if (SelectedIndex == -1) return;
            if (!AllowEditing) return;

            var box = (System.Windows.Forms.TextBox) sender;

            // Handlers get the edited text as the sender argument. No index is passed, so the
            // current SelectedIndex identifies the item.
            if (ItemEdited != null)
                ItemEdited(box.Text, new EventArgs());

            // Disposing the focused box raises LostFocus again under Mono.
            box.LostFocus -= BoxLostFocus;
            // Disposing the box also removes it from the list's Controls collection.
            box.Dispose();
        }

        private void BoxKeyEvent(object sender, KeyEventArgs e)
        {
            if (SelectedIndex == -1) return;

            var box = (System.Windows.Forms.TextBox) sender;
            // KeyData includes modifier keys, so only a plain Enter or Escape is handled here;
            // Shift+Enter, for example, falls through.
            switch (e.KeyData)
            {
                case Keys.Return:
                    if (ItemEdited != null)
                        ItemEdited(box.Text, new EventArgs());
                    e.Handled = true;
                    // Unhooking before Dispose stops BoxLostFocus from raising ItemEdited a second
                    // time.
                    box.LostFocus -= BoxLostFocus;
                    box.Dispose();
                    break;
                // Escape closes the box without raising ItemEdited, so nothing is reported.
                case Keys.Escape:
                    e.Handled = true;
                    box.LostFocus -= BoxLostFocus;
                    box.Dispose();
                    break;
            }
        }

        /// <summary>
        /// The list never changes Items itself; applying the new text is up to the handler.
        /// </summary>
        public event EventHandler ItemEdited;
    }
}
