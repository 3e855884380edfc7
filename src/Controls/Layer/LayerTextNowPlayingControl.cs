/*
 * A settings panel for a text layer that shows the song playing in a chosen media player, with
 * font, color, outline, scrolling and text-format options. Nearly all public properties read and
 * write the child controls directly; only the font name is cached in a field. LoadControl must run
 * first with the owning LayerControl, and until then UpdateLayer does nothing. Most event handlers
 * end by calling UpdateLayer, which renames the parent layer and asks it to rebuild. The speed and
 * hold-time text boxes are checked on Enter, on leave and on Validating, and their track bars are
 * kept in step with them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Controls.Layer
{
    public partial class LayerTextNowPlayingControl : UserControl
    {
        /// <summary>
        /// Set only by fontComboBox_SelectedIndexChanged and returned by FontName, so it stays null
        /// until the font list raises a selection change.
        /// </summary>
        private string _fontName;
        /// <summary>
        /// Null until LoadControl assigns it; UpdateLayer checks it, so handlers that fire before
        /// then have no effect on any layer.
        /// </summary>
        private LayerControl _parent;

        public LayerTextNowPlayingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One-based player number where 0 means nothing is selected. For example, 3 selects index
        /// 2, "VLC Media Player". Zero or any negative value becomes -1 and clears the selection. A
        /// value above the item count makes the ComboBox throw ArgumentOutOfRangeException.
        /// </summary>
        public int MediaPlayer
        {
            get { return mediaPlayerComboBox.SelectedIndex + 1; }
            set { mediaPlayerComboBox.SelectedIndex = Math.Max(value - 1, -1); }
        }

        /// <summary>
        /// Both radio buttons sit in settingsPanel, so checking one unchecks the other. The setter
        /// therefore only needs to check the wanted button.
        /// </summary>
        [Description("False = Horizontal / True = Vertical")]
        public bool ScrollDirection
        {
            get { bool value = verticalRadioButton.Checked; return value; }
            set
            {
                if (value) verticalRadioButton.Checked = true;
                else horizontalRadioButton.Checked = true;
            }
        }

        public bool UseTextFormatting
        {
            get { return textFormattingCheckBox.Checked; }
            set { textFormattingCheckBox.Checked = value; }
        }

        public string TextFormatting
        {
            get { return textFormattingTextBox.Text; }
            set { textFormattingTextBox.Text = value; }
        }

        /// <summary>
        /// These write-only setters are used by the radio CheckedChanged handlers to write back the
        /// state the button already has.
        /// </summary>
        private bool ScrollHorizontal
        {
            set { horizontalRadioButton.Checked = value; }
        }
        private bool ScrollVertical
        {
            set { verticalRadioButton.Checked = value; }
        }
        public bool BackForth
        {
            get { return backAndForthCheckBox.Checked; }
            set { backAndForthCheckBox.Checked = value; }
        }
        public double ScrollSpeed
        {
            get
            {
                double value;
                // Commas become dots before the invariant-culture parse, so "1,5" reads as 1.5.
                // Text that cannot be parsed reads as 0.
                if (double.TryParse(speedTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    return value;
                else
                    return 0;
            }
            // The text box keeps the full value, but the track bar gets it clamped to -10..10 and
            // truncated. For example, 12.7 moves the bar to 10, and -3.6 moves it to -3.
            set
            {
                speedTextBox.Text = value.ToString();
                value = Math.Max(scrollSpeedTrackBar.Minimum, Math.Min(scrollSpeedTrackBar.Maximum, value));
                scrollSpeedTrackBar.Value = (int)value;
            }
        }
        public int HoldTime
        {
            get
            {
                int value;
                // Text that cannot be parsed reads as 0 milliseconds.
                if (int.TryParse(holdTimeTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                    return value;
                else
                    return 0;
            }
            // Each track bar step is 100 ms, so the value is clamped to 0..4000 and then
            // truncated. For example, 2000 gives step 20, 2550 gives step 25, and 9000 gives step
            // 40.
            set
            {
                holdTimeTextBox.Text = value.ToString();
                value = Math.Max(scrollWaitTrackBar.Minimum * 100, Math.Min(scrollWaitTrackBar.Maximum * 100, value));
                scrollWaitTrackBar.Value = (int)(value / 100.0);
            }
        }
        /// <summary>
        /// The setter selects a matching list item. The getter returns the cached _fontName, which
        /// is refreshed through SelectedIndexChanged.
        /// </summary>
        public string FontName
        {
            get { return _fontName; }
            set { fontComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// The color is stored as an ARGB int on the button's BackColor. This setter does not call
        /// UpdateLayer.
        /// </summary>
        public int FontColor
        {
            get { return colorButton.BackColor.ToArgb(); }
            set
            {
                var color = Color.FromArgb(value);
                colorButton.BackColor = color;
            }
        }
        public int OutlineColor
        {
            get { return outlineColorButton.BackColor.ToArgb(); }
            set
            {
                var color = Color.FromArgb(value);
                outlineColorButton.BackColor = color;
            }
        }
        public bool OutlineEnabled
        {
            get { return outlineCheckBox.Checked; }
            set { outlineCheckBox.Checked = value; }
        }
        public double OutlineSize
        {
            get { return Convert.ToDouble(outlineSizeNumericUpDown.Value); }
            set
            {
                // Any value of zero or more turns the outline on, and the box's minimum is 0.
                // NumericUpDown throws if the value is outside 0..10.
                if (!outlineCheckBox.Checked && value >= 0) outlineCheckBox.Checked = true;
                outlineSizeNumericUpDown.Value = Convert.ToDecimal(value);
            }
        }
        public bool ScrollEnabled
        {
            get { return scrollCheckBox.Checked; }
            set { scrollCheckBox.Checked = value; }
        }
        public bool FontBold
        {
            get { return boldCheckBox.Checked; }
            set { boldCheckBox.Checked = value; }
        }
        public bool FontItalic
        {
            get { return italicsCheckBox.Checked; }
            set { italicsCheckBox.Checked = value; }
        }

        /// <summary>
        /// Stops early before LoadControl or while no player is chosen. Otherwise it names the
        /// layer, for example "Now Playing Layer: Spotify". The add button is enabled only when the
        /// parent returns a count above zero, and is otherwise left as it was.
        /// </summary>
        private void UpdateLayer()
        {
            if (_parent != null)
            {
                if (mediaPlayerComboBox.SelectedIndex == -1) return;
                _parent.LayerName = "Now Playing Layer: " + mediaPlayerComboBox.SelectedItem;
                int number = _parent.UpdateLayer();

                if (number > 0)
                {
                    _parent.AddLayerButton.Enabled = true;
                }
            }
        }

        public void LoadControl(LayerControl parent)
        {
            // Fills the list with installed font families and then tries to select "Segoe UI". The
            // resulting selection change sets _fontName.
            fontComboBox.DataSource = System.Drawing.FontFamily.Families.Select((font) => font.Name).ToList<string>();
            fontComboBox.SelectedItem = "Segoe UI";

            // Moving the bar to -1 and back leaves it at 0. Setting Value in code raises no Scroll
            // event, so the speed text stays as designed.
            scrollSpeedTrackBar.Value = -1;
            scrollSpeedTrackBar.Value = 0;
            // The designer starts scrolling and outline as checked, so unchecking them here runs
            // their handlers, which disable the dependent inputs. Those handlers' UpdateLayer
            // calls do nothing because _parent is not yet set.
            scrollCheckBox.Checked = false;
            outlineCheckBox.Checked = false;
            horizontalRadioButton.Checked = true;
            scrollWaitTrackBar.Enabled = false;
            // Sets the hold-time text to "2000" and the wait track bar to 20.
            HoldTime = 2000;

            // The parent is attached only after the defaults are applied. The add button stays
            // disabled until UpdateLayer gets a positive count.
            _parent = parent;
            _parent.LayerName = "Now Playing Layer";
            _parent.AddLayerButton.Enabled = false;
        }

        /// <summary>
        /// Enables or disables the scroll inputs but not the hold-time ones, which follow the
        /// back-and-forth box. Turning scrolling on with speed 0 sets the speed to 1.
        /// </summary>
        private void scrollCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            horizontalRadioButton.Enabled = scrollCheckBox.Checked;
            verticalRadioButton.Enabled = scrollCheckBox.Checked;
            scrollSpeedTrackBar.Enabled = scrollCheckBox.Checked;
            speedTextBox.Enabled = scrollCheckBox.Checked;
            backAndForthCheckBox.Enabled = scrollCheckBox.Checked;

            if (scrollCheckBox.Checked && scrollSpeedTrackBar.Value == 0)
            {
                scrollSpeedTrackBar.Value = 1;
                speedTextBox.Text = "1";
            }

            UpdateLayer();
        }

        private void scrollSpeedTrackBar_Scroll(object sender, EventArgs e)
        {
            speedTextBox.Text = scrollSpeedTrackBar.Value.ToString();
            UpdateLayer();
        }

        private void scrollWaitTrackBar_Scroll(object sender, EventArgs e)
        {
            // Converts steps to milliseconds, for example 25 becomes 2500. The HoldTime setter
            // then sets the bar back to the same step.
            HoldTime = scrollWaitTrackBar.Value * 100;
            UpdateLayer();
        }

        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null when nothing is selected, which leaves _fontName null.
            _fontName = fontComboBox.SelectedItem?.ToString();
            UpdateLayer();
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog();

            // A new dialog is opened, owned by Global.Main, and the color is applied only when the
            // user clicks OK.
            if (colorDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                colorButton.BackColor = colorDialog.Color;
                UpdateLayer();
            }
        }

        private void outlineColorButton_Click(object sender, EventArgs e)
        {
            var colorDialog = new ColorDialog();

            if (colorDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                outlineColorButton.BackColor = colorDialog.Color;
                UpdateLayer();
            }
        }

        private void outlineSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Writing back through OutlineSize also checks the outline box.
            OutlineSize = Convert.ToDouble(outlineSizeNumericUpDown.Value);
            UpdateLayer();
        }

        private void backAndForthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BackForth = backAndForthCheckBox.Checked;
            // The hold-time inputs are usable only while back-and-forth scrolling is on.
            holdTimeTextBox.Enabled = backAndForthCheckBox.Checked;
            scrollWaitTrackBar.Enabled = backAndForthCheckBox.Checked;
            UpdateLayer();
        }

        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ScrollHorizontal = horizontalRadioButton.Checked;
            UpdateLayer();
        }

        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            ScrollVertical = verticalRadioButton.Checked;
            UpdateLayer();
        }

        private void speedTextBox_Validating(object sender, CancelEventArgs e)
        {
            decimal value;
            // For example, "7,5" becomes 7.5 and moves the bar to 7, while "25" keeps text 25 and
            // moves the bar to 10. On a failed parse, value is left at 0, so the text resets to
            // "0.0" and the bar goes to 0.
            if (decimal.TryParse(speedTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                ScrollSpeed = Convert.ToDouble(value);
            }
            else
            {
                speedTextBox.Text = "0.0";
            }

            value = Math.Max(scrollSpeedTrackBar.Minimum, Math.Min(scrollSpeedTrackBar.Maximum, value));
            scrollSpeedTrackBar.Value = (int)value;
            UpdateLayer();
        }

        private void speedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;

            // Allows digits, backspace (8), Enter (13), comma, minus and dot. Enter runs
            // validation at once instead of waiting for focus to leave.
            if (!char.IsDigit(keyChar) && keyChar != 8 && keyChar != 13 && keyChar != ',' && keyChar != '-' && keyChar != '.')
            {
                e.Handled = true;
            }

            if (e.KeyChar == 13)
            {
                speedTextBox_Validating(sender, new CancelEventArgs());
            }
        }

        private void speedTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box validates as well, so one edit may be validated more than once.
            speedTextBox_Validating(sender, new CancelEventArgs());
        }

        private void holdTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            int value;

            // A failed parse resets the text to "0" and moves the bar to 0. For example, "3456"
            // moves the bar to step 34.
            if (int.TryParse(holdTimeTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                HoldTime = value;
            }
            else
            {
                holdTimeTextBox.Text = "0";
            }

            value = Math.Max(scrollWaitTrackBar.Minimum * 100, Math.Min(scrollWaitTrackBar.Maximum * 100, value));
            scrollWaitTrackBar.Value = (int)(value / 100.0);
            UpdateLayer();
        }

        private void holdTimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;

            // Only digits, backspace and Enter are accepted, so no sign or separator can be typed.
            if (!char.IsDigit(keyChar) && keyChar != 8 && keyChar != 13)
            {
                e.Handled = true;
            }

            if (e.KeyChar == 13)
            {
                holdTimeTextBox_Validating(sender, new CancelEventArgs());
            }
        }

        private void holdTimeTextBox_Leave(object sender, EventArgs e)
        {
            holdTimeTextBox_Validating(sender, new CancelEventArgs());
        }

        private void outlineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            outlineSizeNumericUpDown.Enabled = outlineCheckBox.Checked;
            UpdateLayer();
        }

        private void holdTimeTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void outlineSizeNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyChar = e.KeyChar;

            // Same filter as the speed box except that minus is refused, which matches the outline
            // minimum of 0.
            if (!char.IsDigit(keyChar) && keyChar != 8 && keyChar != 13 && keyChar != ',' && keyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void italicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void boldCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void mediaPlayerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void textFormattingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            textFormattingTextBox.Enabled = textFormattingCheckBox.Checked;
            UpdateLayer();
        }

        private void textFormattingTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke refreshes the layer.
            UpdateLayer();
        }

        private void textFormattingTextBox_Leave(object sender, EventArgs e)
        {
            // Makes sure the %np% placeholder is present. For example, "Artist" becomes "Artist
            // %np%" and empty text becomes "%np%".
            if (!textFormattingTextBox.Text.Contains("%np%"))
            {
                if (textFormattingTextBox.Text.Length != 0) textFormattingTextBox.Text += " ";
                textFormattingTextBox.Text += "%np%";
            }
            UpdateLayer();
        }

        private void textFormattingTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter applies the same %np% rule as leaving the box.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (!textFormattingTextBox.Text.Contains("%np%"))
                {
                    if (textFormattingTextBox.Text.Length != 0) textFormattingTextBox.Text += " ";
                    textFormattingTextBox.Text += "%np%";
                }
                UpdateLayer();
            }
        }
    }
}
