/*
 * Edits the settings of one text layer. The user picks the text source (typed text, a local file
 * or a remote URL) and sets font, colour, outline and scrolling options. The public properties
 * read and write the widgets directly, converting between UI state and plain values such as ints,
 * doubles and ARGB colours. Almost every change handler then asks the owning LayerControl to
 * UpdateLayer. For URL sources, the handlers register the address with RemoteFileFetcher after
 * removing the previously registered one. LoadControl must run after construction: it fills the
 * font list, resets the defaults and only then attaches the parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using FFsplit.Core;


namespace FFsplit.Controls.Layer
{
    /// <summary>
    /// Several handlers check _parent for null because LoadControl sets widget states, which raises
    /// their events, before it stores the parent.
    /// </summary>
    public class LayerTextControl : UserControl
    {
        /// <summary>
        /// Font selected by LoadControl, and the fallback FontName returns when nothing is selected
        /// but this font is in the list.
        /// </summary>
        private const string DefaultLayerFont = "Segoe UI";
        /// <summary>
        /// Value that RemoteFileFetcher.RemoteFileLoad returned for the current URL source. When it
        /// is null, the registering handlers skip UpdateLayer.
        /// </summary>
        public string RemoteSourceInLocal;

        // reference to parent
        private LayerControl _parent;

        /// <summary>
        /// URL last handed to RemoteFileFetcher by this control. It is removed before every new
        /// registration, so this control keeps at most one URL registered at a time.
        /// </summary>
        private string _remoteUrlLast;

        public LayerTextControl()
        {
            InitializeComponent();
        }

        public bool UpdateText
        {
            get
            {
                return updateCheckBox.Checked;
            }
            set
            {
                updateCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Reload interval in seconds; callers multiply it by 1000 for the fetcher. An empty box
        /// reads as 1. Other non-integer text makes Convert.ToInt32 throw, although
        /// updateTextBox_TextChanged normally rewrites such text to "1" first.
        /// </summary>
        public int UpdateInterval
        {
            get
            {
                if (updateTextBox.Text != "")
                {
                    return Convert.ToInt32(updateTextBox.Text);
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                updateTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Source kind as a number: 0 typed text, 1 file, 2 URL. The getter falls back to 0
        /// whenever neither the file nor the URL button is checked.
        /// </summary>
        public int Type
        {
            get
            {
                int type = 0;
                if (this.fileRadioButton.Checked == true)
                {
                    type = 1;
                }
                else if (this.urlRadioButton.Checked == true)
                {
                    type = 2;
                }
                return type;
            }
            set
            {
                // Values other than 0, 1 or 2 match no case and leave the current selection
                // unchanged.
                switch (value)
                {
                    case 0:
                        this.typeTextRadioButton.Checked = true;
                        break;
                    case 1:
                        this.fileRadioButton.Checked = true;
                        break;
                    case 2:
                        this.urlRadioButton.Checked = true;
                        break;
                }
            }
        }
        public string Source
        {
            get
            {
                return sourceTextBox.Text;
            }
            set
            {
                sourceTextBox.Text = value;
            }
        }
        /// <summary>
        /// Contents of the rich text box. browseButton_Click also fills it with the loaded file's
        /// contents, so it is the typed text or the preview of file text.
        /// </summary>
        public string UserText
        {
            get
            {
                return this.textField.Text;
            }
            set
            {
                this.textField.Text = value;
            }
        }

        [System.ComponentModel.Description("False = Horizontal / True = Vertical")]
        public bool ScrollDirection
        {
            get
            {
                bool r = this.verticalRadioButton.Checked;

                return r;
            }
            set
            {
                // Only one button is set, because radio buttons in the same container uncheck each
                // other automatically.
                if (value == true)
                {
                    this.verticalRadioButton.Checked = true;
                }
                else
                {
                    this.horizontalRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// Write-only helper used by horizontalRadioButton_CheckedChanged to write the button's own
        /// state back.
        /// </summary>
        bool ScrollHorizontal
        {
            set
            {
                this.horizontalRadioButton.Checked = value;
            }
        }
        bool ScrollVertical
        {
            set
            {
                this.verticalRadioButton.Checked = value;
            }
        }

        public bool BackForth
        {
            get
            {
                return this.backAndForthCheckBox.Checked;
            }
            set
            {
                backAndForthCheckBox.Checked = value;
            }
        }
        /// <summary>
        /// Commas are turned into dots before the invariant parse, so "2,5" and "2.5" both give
        /// 2.5. Text that cannot be parsed gives 0.
        /// </summary>
        public double ScrollSpeed
        {
            get
            {
                double value;
                bool isParsable = double.TryParse(speedTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value);

                if (isParsable == false)
                {
                    return 0;
                }
                return value;
            }
            set
            {
                // Uses the current culture, so a comma culture shows "3,7", which the getter still
                // reads because of the comma replacement.
                speedTextBox.Text = value.ToString();

                // Clamps to the track bar range (-10 to 10 as designed) and truncates toward zero.
                // For example, 3.7 leaves the text "3.7" and moves the bar to 3, while 25 moves
                // the bar to 10.
                value = Math.Max(scrollSpeedTrackBar.Minimum, Math.Min(scrollSpeedTrackBar.Maximum, value));

                this.scrollSpeedTrackBar.Value = (int)value;
            }
        }
        /// <summary>
        /// Hold time in milliseconds; the text box holds the exact value and the track bar shows it
        /// in 100 ms steps. Text that cannot be parsed reads as 0.
        /// </summary>
        public int HoldTime
        {
            get
            {
                int value;
                bool isParsable = int.TryParse(holdTimeTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value);

                if (isParsable == false)
                {
                    return 0;
                }
                return value;
            }
            set
            {
                holdTimeTextBox.Text = value.ToString();

                // The track bar range 0 to 40 maps to 0 to 4000 ms. For example, 2350 keeps the
                // text "2350" and moves the bar to 23, while 9000 is clamped so the bar goes to
                // 40.
                value = Math.Max(scrollWaitTrackBar.Minimum * 100, Math.Min(scrollWaitTrackBar.Maximum * 100, value));

                this.scrollWaitTrackBar.Value = (int)(value / 100.0);
            }
        }
        /// <summary>
        /// Returns the selected font name. With nothing selected it returns the default font if
        /// FindString locates it, otherwise an empty string.
        /// </summary>
        public string FontName
        {
            get
            {
                // get from the fontComboBox
                if (this.fontComboBox.SelectedIndex != -1)
                {
                    return this.fontComboBox.SelectedItem.ToString();
                }
                if (this.fontComboBox.FindString(DefaultLayerFont) != -1)
                {
                    return DefaultLayerFont;
                }

                return "";
            }
            set
            {
                fontComboBox.SelectedItem = value;
            }
        }
        /// <summary>
        /// Colour is exchanged as a packed ARGB int taken from the colour button's background. The
        /// setter also tints the text box so the preview uses the same colour.
        /// </summary>
        public int FontColor
        {
            get
            {
	            return colorButton.BackColor.ToArgb();
            }
            set
            {
                Color color = Color.FromArgb(value);

                this.colorButton.BackColor = color;
                this.textField.ForeColor = color;
            }
        }
        public int OutlineColor
        {
            get
            {
                return outlineColorButton.BackColor.ToArgb();
            }
            set
            {
                Color color = Color.FromArgb(value);
                this.outlineColorButton.BackColor = color;
            }
        }
        public bool OutlineEnabled
        {
            get
            {
                return outlineCheckBox.Checked;
            }
            set
            {
                outlineCheckBox.Checked = value;
            }
        }
        /// <summary>
        /// Setting any non-negative size also turns the outline on, so assigning 0 still checks the
        /// outline box. The NumericUpDown accepts only its 0 to 10 range; values outside it make
        /// the Value setter throw.
        /// </summary>
        public double OutlineSize
        {
            get
            {
                return Convert.ToDouble(this.outlineSizeNumericUpDown.Value);
            }
            set
            {
                if (!this.outlineCheckBox.Checked && value >= 0)
                {
                    this.outlineCheckBox.Checked = true;
                }
                this.outlineSizeNumericUpDown.Value = Convert.ToDecimal(value);
            }
        }
        public bool ScrollEnabled
        {
            get
            {
                return this.scrollCheckBox.Checked;
            }
            set
            {
                this.scrollCheckBox.Checked = value;
            }
        }
        public bool FontBold
        {
            get
            {
                return this.boldCheckBox.Checked;
            }
            set
            {
                this.boldCheckBox.Checked = value;
            }
        }
        public bool FontItalic
        {
            get
            {
                return this.italicsCheckBox.Checked;
            }
            set
            {
                this.italicsCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Prepares the control for a new layer. It lists the names of all installed font families,
        /// resets the widgets to text mode with scrolling and outline off, and sets a 2000 ms hold
        /// time. The parent is stored last, so the handlers raised by these assignments skip
        /// UpdateLayer. The Add button stays disabled until text or a source is entered.
        /// </summary>
        public void LoadControl(LayerControl parent)
        {
            List<string> fontFamilies = FontFamily.Families.Select(font => font.Name).ToList();

            fontComboBox.DataSource = fontFamilies;
            fontComboBox.SelectedItem = DefaultLayerFont;

            typeTextRadioButton.Checked = true;
            scrollSpeedTrackBar.Value = -1;
            scrollSpeedTrackBar.Value = 0;
            scrollCheckBox.Checked = false;
            outlineCheckBox.Checked = false;
            horizontalRadioButton.Checked = true;
            scrollWaitTrackBar.Enabled = false;
            // Goes through the HoldTime setter, so the box shows "2000" and the hold track bar
            // lands on 20.
            HoldTime = 2000;

            this._parent = parent;
            parent.LayerName = "Text Layer";
            this._parent.AddLayerButton.Enabled = false;
        }

        /// <summary>
        /// Scroll-related widgets follow the checkbox. The hold time controls are not touched here;
        /// they follow the back-and-forth box instead.
        /// </summary>
        private void scrollCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.horizontalRadioButton.Enabled = scrollCheckBox.Checked;
            this.verticalRadioButton.Enabled = scrollCheckBox.Checked;
            this.scrollSpeedTrackBar.Enabled = scrollCheckBox.Checked;
            this.speedTextBox.Enabled = scrollCheckBox.Checked;
            this.backAndForthCheckBox.Enabled = scrollCheckBox.Checked;

            // Turning scrolling on with a speed of 0 bumps the speed to 1 in both widgets, so
            // enabled scrolling never starts at speed 0.
            if (scrollCheckBox.Checked && scrollSpeedTrackBar.Value == 0)
            {
                scrollSpeedTrackBar.Value = 1;
                speedTextBox.Text = "1";
            }

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Scroll fires on user movement of the bar, not on programmatic Value changes. The text
        /// box therefore receives whole numbers from -10 to 10 here.
        /// </summary>
        private void scrollSpeedTrackBar_Scroll(object sender, EventArgs e)
        {
            speedTextBox.Text = scrollSpeedTrackBar.Value.ToString();
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Typed text is editable only in text mode, and the source box is disabled while it is
        /// active. The layer name resets only when this button becomes checked.
        /// </summary>
        private void typeTextRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.textField.Enabled = this.typeTextRadioButton.Checked;
            this.sourceTextBox.Enabled = !this.typeTextRadioButton.Checked;

            if (this.typeTextRadioButton.Checked && this._parent != null)
            {
                this._parent.LayerName = "Text Layer";
            }
        }
        /// <summary>
        /// Each bar step is 100 ms: position 15 gives HoldTime 1500, which writes "1500" to the box
        /// and sets the bar back to 15.
        /// </summary>
        private void scrollWaitTrackBar_Scroll(object sender, EventArgs e)
        {
            this.HoldTime = scrollWaitTrackBar.Value * 100;
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Runs both when the file mode is checked and when it is unchecked. The refresh and reload
        /// controls follow its state, and while file mode is active the source box is read-only to
        /// the user, so the path comes from Browse.
        /// </summary>
        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
			this.refreshButton.Enabled = this.fileRadioButton.Checked;
            this.updateCheckBox.Enabled = this.fileRadioButton.Checked;
            this.updateTextBox.Enabled = this.fileRadioButton.Checked;
            this.sourceTextBox.Enabled = !this.fileRadioButton.Checked;
            // The source is cleared in both directions. As a result, the Add button check below
            // disables the button until a new source is set.
            this.sourceTextBox.Text = "";

            if (this._parent != null)
            {
                this._parent.LayerName = "Text File Layer";
                this._parent.AddLayerButton.Enabled = (!(sourceTextBox.Text.Length == 0));
            }
        }
        /// <summary>
        /// The source box is editable only while URL mode is checked, because the URL is typed by
        /// hand. Switching modes clears it.
        /// </summary>
        private void urlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.refreshButton.Enabled = this.urlRadioButton.Checked;
            this.updateCheckBox.Enabled = this.urlRadioButton.Checked;
            this.updateTextBox.Enabled = this.urlRadioButton.Checked;
            this.sourceTextBox.Enabled = this.urlRadioButton.Checked;
            this.sourceTextBox.Text = "";
            if (this._parent != null)
            {
                this._parent.LayerName = "Remote Text Layer";
                this._parent.AddLayerButton.Enabled = (!(sourceTextBox.Text.Length == 0));
            }

        }
        /// <summary>
        /// Switches to file mode, lets the user pick a file, copies the file's text into the
        /// preview box and refreshes the layer.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            // If file mode was already active the previous path survives, and its folder becomes
            // the dialog's start folder. Switching modes clears the path instead, leaving the
            // Documents folder.
            this.fileRadioButton.Checked = true;

            string InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // An empty or malformed path can make GetDirectoryName throw. The catch only logs it,
            // and the dialog opens in the Documents folder.
            try
            {
                string tempDirectory = Path.GetDirectoryName(sourceTextBox.Text);
                if (System.IO.Directory.Exists(tempDirectory))
                {
                    InitialDirectory = tempDirectory;
                }
            }
            catch (System.Exception ex)
            {
                Log.Add("Error", ex, Log.Type.Error);
            }

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = "Select a text file...",
                InitialDirectory = InitialDirectory,
                Filter = "All files (*.*)|*.*|Text Files (*.txt)|*.txt",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (openFileDialog.ShowDialog(Global.Main) != DialogResult.OK)
			{
			    return;
			}

            sourceTextBox.Text = openFileDialog.FileName;
            // Uses the part after the last backslash as the layer name. For example,
            // "C:\notes\live.txt" becomes "Text File Layer: live.txt", and a name without a
            // backslash is used whole because LastIndexOf returns -1.
            _parent.LayerName = "Text File Layer: " + openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf('\\') + 1);
            string outFileContent;
            try
            {
                outFileContent = File.ReadAllText(openFileDialog.FileName);
                // Setting the text raises textField_TextChanged, which in file mode enables the
                // Add button and updates the layer.
                textField.Text = outFileContent;
            }
            catch (System.Exception ex)
            {
                Log.Add("Failed to open file",ex, Log.Type.Error);
                MessageBox.Show("Failed to open the file.\n" +ex.Message + ")\n" + "\n" + "File: " + openFileDialog.FileName + "\n", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // When the read fails, a warning dialog is shown and the preview is emptied, so
                // old content does not stay on display.
                textField.Text = "";
            }

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Forces the core to re-read this layer's text. It does nothing until the parent is
        /// attached and has a non-negative layer index.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                if (this._parent.LayerIndex >= 0)
                {
                    FFsource.LayerTextForceReload(this._parent.LayerIndex);
                }
            }
        }
        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Applies the chosen text colour to the button and the preview. The preview background
        /// flips for contrast: colours with HSL lightness above 0.85 get black, others white. For
        /// example, pure white (1.0) gets black and pure red (0.5) gets white.
        /// </summary>
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            if (colorDialog.ShowDialog(Global.Main) != DialogResult.OK)
            {
                return;
            }

            colorButton.BackColor = colorDialog.Color;
            textField.ForeColor = colorDialog.Color;
            textField.BackColor = (textField.ForeColor.GetBrightness() > 0.85f ? Color.Black : Color.White);

            if (this._parent != null)
            {
                _parent.UpdateLayer();
            }
        }
        private void outlineColorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog(Global.Main) != DialogResult.OK)
            {
                return;
            }

            this.outlineColorButton.BackColor = colorDialog.Color;

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Writing back through the OutlineSize setter writes the same number to the control and
        /// checks the outline box.
        /// </summary>
        private void outlineSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.OutlineSize = Convert.ToDouble(this.outlineSizeNumericUpDown.Value);
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Hold time only applies to back-and-forth scrolling, so its box and bar are enabled only
        /// with this option.
        /// </summary>
        private void backAndForthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.BackForth = this.backAndForthCheckBox.Checked;
            this.holdTimeTextBox.Enabled = this.backAndForthCheckBox.Checked;
            this.scrollWaitTrackBar.Enabled = this.backAndForthCheckBox.Checked;

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ScrollHorizontal = this.horizontalRadioButton.Checked;
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ScrollVertical = this.verticalRadioButton.Checked;
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Parses the speed with commas accepted. A valid value goes through ScrollSpeed, which
        /// rewrites the text in the current culture. Invalid text becomes "0.0", and value stays 0
        /// from TryParse, so the bar goes to 0. Then the bar is clamped again and set. For example,
        /// "-12,5" gives the speed -12.5 and the bar -10, and 3.9 truncates to bar position 3.
        /// </summary>
        private void speedTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal value;
            bool isParsable = decimal.TryParse(speedTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            if (isParsable == true)
            {
                this.ScrollSpeed = Convert.ToDouble(value);
            }
            else
            {
                speedTextBox.Text = "0.0";
            }
            value = Math.Max(scrollSpeedTrackBar.Minimum, Math.Min(scrollSpeedTrackBar.Maximum, value));
            scrollSpeedTrackBar.Value = (int)value;

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Lets through only digits, backspace (8), Enter (13), comma, minus and dot. Enter runs
        /// validation at once, without the focus leaving the box.
        /// </summary>
        private void speedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var num = e.KeyChar;
            if (!(char.IsDigit(num) || num == 8 || num == 13 || num == ',' || num == '-' || num == '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)Keys.Return)
            {
                speedTextBox_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
        }
        /// <summary>
        /// Leave and Validating both fire when focus moves away, so validation can run twice on the
        /// same text.
        /// </summary>
        private void speedTextBox_Leave(object sender, EventArgs e)
        {
            speedTextBox_Validating(sender, new System.ComponentModel.CancelEventArgs());
        }
        /// <summary>
        /// Same pattern as the speed box, in whole milliseconds. Invalid text becomes "0" and val
        /// stays 0, so the bar goes to 0. Valid "2550" goes through HoldTime and then sets the bar
        /// to 25.
        /// </summary>
        private void holdTimeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int val;
            bool isParsable = int.TryParse(holdTimeTextBox.Text.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out val);
            if (isParsable == true)
            {
                this.HoldTime = val;
            }
            else
            {
                holdTimeTextBox.Text = "0";
            }
            val = Math.Max(scrollWaitTrackBar.Minimum * 100, Math.Min(scrollWaitTrackBar.Maximum * 100, val));
            scrollWaitTrackBar.Value = (int)(val / 100.0);

            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Only digits, backspace and Enter get through, with no separators or minus sign. Enter
        /// validates immediately.
        /// </summary>
        private void holdTimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var num = e.KeyChar;
            if (!(char.IsDigit(num) || num == 8 || num == 13))
            {
                e.Handled = true;
            }
            if (e.KeyChar == (char)Keys.Return)
            {
                holdTimeTextBox_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
        }
        private void holdTimeTextBox_Leave(object sender, EventArgs e)
        {
            holdTimeTextBox_Validating(sender, new System.ComponentModel.CancelEventArgs());
        }
        /// <summary>
        /// The outline size can be edited only while the outline is enabled.
        /// </summary>
        private void outlineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.outlineSizeNumericUpDown.Enabled = this.outlineCheckBox.Checked;
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// In text mode, keeps the layer name in step with the typed text and refreshes the layer.
        /// The Add button then follows the text: in text mode it needs non-empty text, while in
        /// file or URL mode any text change enables it.
        /// </summary>
        private void textField_TextChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                if(this.typeTextRadioButton.Checked)
                {
                    // At most 32 characters go into the name, and angle brackets are stripped
                    // after the cut. For example, a 40-character text gives its first 32
                    // characters plus "...", and a shorter name if brackets were among them.
                    if (textField.Text.Length <= 32)
                    {
                        this._parent.LayerName = "Text Layer: \"" + textField.Text.Substring(0, textField.Text.Length).Replace("<", "").Replace(">", "") + "\"";
                    }
                    else
                    {
                        this._parent.LayerName = "Text Layer: \"" + textField.Text.Substring(0, 32).Replace("<", "").Replace(">", "") + "...\"";
                    }
                }

                this._parent.UpdateLayer();
                if (this.typeTextRadioButton.Checked)
                {
                    this._parent.AddLayerButton.Enabled = (!(textField.Text.Length == 0));
                }
                else
                {
                    this._parent.AddLayerButton.Enabled = true;
                }
            }
            
        }
        private void holdTimeTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void LayerTextControl_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Lets through digits, backspace, Enter, comma and dot; a minus sign is swallowed.
        /// </summary>
        private void outlineSizeNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            var num = e.KeyChar;
            if (!(char.IsDigit(num) || num == 8 || num == 13 || num == ',' || num == '.'))
            {
                e.Handled = true;
            }
        }
        private void italicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        private void boldCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                this._parent.UpdateLayer();
            }
        }
        /// <summary>
        /// Runs both on checking and on unchecking, and does nothing when the interval is below 1.
        /// In file mode it only refreshes the layer. In URL mode it re-registers the source with
        /// the fetcher at the interval in milliseconds, for example 5 s becomes 5000.
        /// </summary>
        private void updateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.UpdateInterval >= 1)
            {
                if (this.Type == 1)
                {
                    if (this._parent != null)
                    {
                        this._parent.UpdateLayer();
                    }
                }
                else if (this.Type == 2)
                {
                    if (_remoteUrlLast != null)
                    {
                        RemoteFileFetcher.Remove(_remoteUrlLast);
                    }
                    this.RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(this.sourceTextBox.Text, this.UpdateInterval * 1000);
                    _remoteUrlLast = this.sourceTextBox.Text;
                    if (this.RemoteSourceInLocal != null)
                    {
                        if (this._parent != null)
                        {
                            this._parent.UpdateLayer();
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Text that is not an integer is replaced by "1", so clearing the box leaves "1" and a
        /// one-second interval. The current source is then refreshed the same way as in
        /// updateCheckBox_CheckedChanged, with a URL source re-registered at the new interval.
        /// </summary>
        private void updateTextBox_TextChanged(object sender, EventArgs e)
        {
            int val;
            if (!int.TryParse(updateTextBox.Text, out val))
            {
                val = 1;
            }
            this.UpdateInterval = val;

            if (this.Type == 1)
            {
                if (this._parent != null)
                {
                    this._parent.UpdateLayer();
                }
            }
            else if (this.Type == 2)
            {
                if (_remoteUrlLast != null)
                {
                    RemoteFileFetcher.Remove(_remoteUrlLast);
                }

                this.RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(this.sourceTextBox.Text, this.UpdateInterval * 1000);
                _remoteUrlLast = this.sourceTextBox.Text;

                if (this.RemoteSourceInLocal != null)
                {
                    if (this._parent != null)
                    {
                        this._parent.UpdateLayer();
                    }
                }
            }
        }
        /// <summary>
        /// The Add button follows whether a file path or URL is present.
        /// </summary>
        private void sourceTextBox_TextChanged(object sender, EventArgs e)
        {
            this._parent.AddLayerButton.Enabled = (!(sourceTextBox.Text.Length == 0));
        }

        /// <summary>
        /// A URL source is registered when the box loses focus, not on each keystroke, so a partly
        /// typed address is not handed to the fetcher. The previously registered URL is removed
        /// first.
        /// </summary>
        private void sourceTextBox_Leave(object sender, EventArgs e)
        {
            if (this.Type == 2)
            {
                if (_remoteUrlLast != null)
                {
                    RemoteFileFetcher.Remove(_remoteUrlLast);
                }

                this.RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(this.sourceTextBox.Text, this.UpdateInterval * 1000);
                _remoteUrlLast = this.sourceTextBox.Text;

                if (this.RemoteSourceInLocal != null)
                {
                    if (this._parent != null)
                    {
                        this._parent.UpdateLayer();
                    }
                }
            }
        }

        /// <summary>
        /// The components container holds the tooltip, which is created with it in
        /// InitializeComponent, so disposing the container releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the widgets and hooks up their events. Most handlers are attached
        /// after the initial Checked values are set, so those values do not run them. Several of
        /// these defaults, such as file mode and checked outline and scroll boxes, are replaced by
        /// LoadControl. The speed bar runs from -10 to the default maximum of 10, the hold bar from
        /// 0 to 40 in 100 ms steps, and the outline size from 0 to 10 with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fileRadioButton = new System.Windows.Forms.RadioButton();
            this.typeTextRadioButton = new System.Windows.Forms.RadioButton();
            this.urlRadioButton = new System.Windows.Forms.RadioButton();
            this.browseButton = new System.Windows.Forms.Button();
            this.textField = new System.Windows.Forms.RichTextBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.outlineSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.italicsCheckBox = new System.Windows.Forms.CheckBox();
            this.boldCheckBox = new System.Windows.Forms.CheckBox();
            this.outlineSizeLabel = new System.Windows.Forms.Label();
            this.colorLabel2 = new System.Windows.Forms.Label();
            this.outlineColorButton = new System.Windows.Forms.Button();
            this.holdTimeUnitLabel = new System.Windows.Forms.Label();
            this.speedUnitLabel = new System.Windows.Forms.Label();
            this.holdTimeTextBox = new System.Windows.Forms.TextBox();
            this.holdTimeLabel = new System.Windows.Forms.Label();
            this.scrollWaitTrackBar = new System.Windows.Forms.TrackBar();
            this.outlineCheckBox = new System.Windows.Forms.CheckBox();
            this.backAndForthCheckBox = new System.Windows.Forms.CheckBox();
            this.speedTextBox = new System.Windows.Forms.TextBox();
            this.speedLabel = new System.Windows.Forms.Label();
            this.scrollSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.verticalRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalRadioButton = new System.Windows.Forms.RadioButton();
            this.scrollCheckBox = new System.Windows.Forms.CheckBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.updateCheckBox = new System.Windows.Forms.CheckBox();
            this.updateTextBox = new System.Windows.Forms.TextBox();
            this.sourceTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fontComboBox = new System.Windows.Forms.ComboBox();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollWaitTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollSpeedTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // fileRadioButton
            // 
            this.fileRadioButton.AutoSize = true;
            this.fileRadioButton.Checked = true;
            this.fileRadioButton.Location = new System.Drawing.Point(17, 57);
            this.fileRadioButton.Name = "fileRadioButton";
            this.fileRadioButton.Size = new System.Drawing.Size(106, 19);
            this.fileRadioButton.TabIndex = 0;
            this.fileRadioButton.TabStop = true;
            this.fileRadioButton.Text = "Load From File:";
            this.toolTip1.SetToolTip(this.fileRadioButton, "Load text file from file (UTF-8 and ANSI).");
            this.fileRadioButton.UseVisualStyleBackColor = true;
            this.fileRadioButton.CheckedChanged += new System.EventHandler(this.fileRadioButton_CheckedChanged);
            // 
            // typeTextRadioButton
            // 
            this.typeTextRadioButton.AutoSize = true;
            this.typeTextRadioButton.Location = new System.Drawing.Point(17, 145);
            this.typeTextRadioButton.Name = "typeTextRadioButton";
            this.typeTextRadioButton.Size = new System.Drawing.Size(79, 19);
            this.typeTextRadioButton.TabIndex = 1;
            this.typeTextRadioButton.Text = "Type Text:";
            this.toolTip1.SetToolTip(this.typeTextRadioButton, "Type custom text.");
            this.typeTextRadioButton.UseVisualStyleBackColor = true;
            this.typeTextRadioButton.CheckedChanged += new System.EventHandler(this.typeTextRadioButton_CheckedChanged);
            // 
            // urlRadioButton
            // 
            this.urlRadioButton.AutoSize = true;
            this.urlRadioButton.Location = new System.Drawing.Point(146, 57);
            this.urlRadioButton.Name = "urlRadioButton";
            this.urlRadioButton.Size = new System.Drawing.Size(109, 19);
            this.urlRadioButton.TabIndex = 2;
            this.urlRadioButton.Text = "Load From URL:";
            this.toolTip1.SetToolTip(this.urlRadioButton, "Load text file from remote source. HTTP only.");
            this.urlRadioButton.UseVisualStyleBackColor = true;
            this.urlRadioButton.CheckedChanged += new System.EventHandler(this.urlRadioButton_CheckedChanged);
            // 
            // browseButton
            // 
            this.browseButton.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.browseButton.FlatAppearance.BorderSize = 0;
            this.browseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.browseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browseButton.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.browseButton.Location = new System.Drawing.Point(327, 53);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(87, 27);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "Browse...";
            this.toolTip1.SetToolTip(this.browseButton, "Browse text file location from local computer.");
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // textField
            // 
            this.textField.BackColor = System.Drawing.Color.Black;
            this.textField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textField.ForeColor = System.Drawing.Color.White;
            this.textField.Location = new System.Drawing.Point(17, 170);
            this.textField.Name = "textField";
            this.textField.Size = new System.Drawing.Size(396, 79);
            this.textField.TabIndex = 11;
            this.textField.Text = "";
            this.textField.TextChanged += new System.EventHandler(this.textField_TextChanged);
            // 
            // settingsPanel
            // 
            this.settingsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.settingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.settingsPanel.Controls.Add(this.outlineSizeNumericUpDown);
            this.settingsPanel.Controls.Add(this.italicsCheckBox);
            this.settingsPanel.Controls.Add(this.boldCheckBox);
            this.settingsPanel.Controls.Add(this.outlineSizeLabel);
            this.settingsPanel.Controls.Add(this.colorLabel2);
            this.settingsPanel.Controls.Add(this.outlineColorButton);
            this.settingsPanel.Controls.Add(this.holdTimeUnitLabel);
            this.settingsPanel.Controls.Add(this.speedUnitLabel);
            this.settingsPanel.Controls.Add(this.holdTimeTextBox);
            this.settingsPanel.Controls.Add(this.holdTimeLabel);
            this.settingsPanel.Controls.Add(this.scrollWaitTrackBar);
            this.settingsPanel.Controls.Add(this.outlineCheckBox);
            this.settingsPanel.Controls.Add(this.backAndForthCheckBox);
            this.settingsPanel.Controls.Add(this.speedTextBox);
            this.settingsPanel.Controls.Add(this.speedLabel);
            this.settingsPanel.Controls.Add(this.scrollSpeedTrackBar);
            this.settingsPanel.Controls.Add(this.verticalRadioButton);
            this.settingsPanel.Controls.Add(this.horizontalRadioButton);
            this.settingsPanel.Controls.Add(this.scrollCheckBox);
            this.settingsPanel.Location = new System.Drawing.Point(17, 255);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new System.Windows.Forms.Padding(14);
            this.settingsPanel.Size = new System.Drawing.Size(397, 159);
            this.settingsPanel.TabIndex = 12;
            // 
            // outlineSizeNumericUpDown
            // 
            this.outlineSizeNumericUpDown.DecimalPlaces = 2;
            this.outlineSizeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.outlineSizeNumericUpDown.Location = new System.Drawing.Point(263, 127);
            this.outlineSizeNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.outlineSizeNumericUpDown.Name = "outlineSizeNumericUpDown";
            this.outlineSizeNumericUpDown.Size = new System.Drawing.Size(49, 23);
            this.outlineSizeNumericUpDown.TabIndex = 24;
            this.toolTip1.SetToolTip(this.outlineSizeNumericUpDown, "Specify text outline size here.");
            this.outlineSizeNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.outlineSizeNumericUpDown.ValueChanged += new System.EventHandler(this.outlineSizeNumericUpDown_ValueChanged);
            this.outlineSizeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.outlineSizeNumericUpDown_KeyPress);
            // 
            // italicsCheckBox
            // 
            this.italicsCheckBox.AutoSize = true;
            this.italicsCheckBox.Location = new System.Drawing.Point(73, 128);
            this.italicsCheckBox.Name = "italicsCheckBox";
            this.italicsCheckBox.Size = new System.Drawing.Size(51, 19);
            this.italicsCheckBox.TabIndex = 23;
            this.italicsCheckBox.Text = "Italic";
            this.toolTip1.SetToolTip(this.italicsCheckBox, "Set italic text style.");
            this.italicsCheckBox.UseVisualStyleBackColor = true;
            this.italicsCheckBox.CheckedChanged += new System.EventHandler(this.italicsCheckBox_CheckedChanged);
            // 
            // boldCheckBox
            // 
            this.boldCheckBox.AutoSize = true;
            this.boldCheckBox.Location = new System.Drawing.Point(17, 128);
            this.boldCheckBox.Name = "boldCheckBox";
            this.boldCheckBox.Size = new System.Drawing.Size(50, 19);
            this.boldCheckBox.TabIndex = 22;
            this.boldCheckBox.Text = "Bold";
            this.toolTip1.SetToolTip(this.boldCheckBox, "Set bold text style.");
            this.boldCheckBox.UseVisualStyleBackColor = true;
            this.boldCheckBox.CheckedChanged += new System.EventHandler(this.boldCheckBox_CheckedChanged);
            // 
            // outlineSizeLabel
            // 
            this.outlineSizeLabel.AutoSize = true;
            this.outlineSizeLabel.Location = new System.Drawing.Point(227, 129);
            this.outlineSizeLabel.Name = "outlineSizeLabel";
            this.outlineSizeLabel.Size = new System.Drawing.Size(30, 15);
            this.outlineSizeLabel.TabIndex = 21;
            this.outlineSizeLabel.Text = "Size:";
            // 
            // colorLabel2
            // 
            this.colorLabel2.AutoSize = true;
            this.colorLabel2.Location = new System.Drawing.Point(318, 130);
            this.colorLabel2.Name = "colorLabel2";
            this.colorLabel2.Size = new System.Drawing.Size(39, 15);
            this.colorLabel2.TabIndex = 20;
            this.colorLabel2.Text = "Color:";
            // 
            // outlineColorButton
            // 
            this.outlineColorButton.BackColor = System.Drawing.Color.Black;
            this.outlineColorButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.outlineColorButton.FlatAppearance.BorderSize = 0;
            this.outlineColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.outlineColorButton.Location = new System.Drawing.Point(361, 125);
            this.outlineColorButton.Name = "outlineColorButton";
            this.outlineColorButton.Size = new System.Drawing.Size(25, 25);
            this.outlineColorButton.TabIndex = 20;
            this.outlineColorButton.Text = " ";
            this.toolTip1.SetToolTip(this.outlineColorButton, "Select text outline color.");
            this.outlineColorButton.UseVisualStyleBackColor = false;
            this.outlineColorButton.Click += new System.EventHandler(this.outlineColorButton_Click);
            // 
            // holdTimeUnitLabel
            // 
            this.holdTimeUnitLabel.AutoSize = true;
            this.holdTimeUnitLabel.Location = new System.Drawing.Point(363, 91);
            this.holdTimeUnitLabel.Name = "holdTimeUnitLabel";
            this.holdTimeUnitLabel.Size = new System.Drawing.Size(23, 15);
            this.holdTimeUnitLabel.TabIndex = 15;
            this.holdTimeUnitLabel.Text = "ms";
            // 
            // speedUnitLabel
            // 
            this.speedUnitLabel.AutoSize = true;
            this.speedUnitLabel.Location = new System.Drawing.Point(362, 52);
            this.speedUnitLabel.Name = "speedUnitLabel";
            this.speedUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.speedUnitLabel.TabIndex = 14;
            this.speedUnitLabel.Text = "px/s";
            // 
            // holdTimeTextBox
            // 
            this.holdTimeTextBox.Location = new System.Drawing.Point(310, 88);
            this.holdTimeTextBox.MaxLength = 7;
            this.holdTimeTextBox.Name = "holdTimeTextBox";
            this.holdTimeTextBox.Size = new System.Drawing.Size(47, 23);
            this.holdTimeTextBox.TabIndex = 13;
            this.holdTimeTextBox.Text = "2000";
            this.toolTip1.SetToolTip(this.holdTimeTextBox, "Type hold time manually.");
            this.holdTimeTextBox.TextChanged += new System.EventHandler(this.holdTimeTextBox_TextChanged);
            this.holdTimeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.holdTimeTextBox_KeyPress);
            this.holdTimeTextBox.Leave += new System.EventHandler(this.holdTimeTextBox_Leave);
            this.holdTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.holdTimeTextBox_Validating);
            // 
            // holdTimeLabel
            // 
            this.holdTimeLabel.AutoSize = true;
            this.holdTimeLabel.Location = new System.Drawing.Point(17, 91);
            this.holdTimeLabel.Name = "holdTimeLabel";
            this.holdTimeLabel.Size = new System.Drawing.Size(66, 15);
            this.holdTimeLabel.TabIndex = 12;
            this.holdTimeLabel.Text = "Hold Time:";
            // 
            // scrollWaitTrackBar
            // 
            this.scrollWaitTrackBar.AutoSize = false;
            this.scrollWaitTrackBar.LargeChange = 1;
            this.scrollWaitTrackBar.Location = new System.Drawing.Point(89, 88);
            this.scrollWaitTrackBar.Maximum = 40;
            this.scrollWaitTrackBar.Name = "scrollWaitTrackBar";
            this.scrollWaitTrackBar.Size = new System.Drawing.Size(212, 25);
            this.scrollWaitTrackBar.TabIndex = 11;
            this.scrollWaitTrackBar.TickFrequency = 10;
            this.toolTip1.SetToolTip(this.scrollWaitTrackBar, "Specify hold time used on back and forth scrolling. Scrolling will pause for this period of time after reaching the other end.");
            this.scrollWaitTrackBar.Value = 20;
            this.scrollWaitTrackBar.Scroll += new System.EventHandler(this.scrollWaitTrackBar_Scroll);
            // 
            // outlineCheckBox
            // 
            this.outlineCheckBox.AutoSize = true;
            this.outlineCheckBox.Checked = true;
            this.outlineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.outlineCheckBox.Location = new System.Drawing.Point(135, 128);
            this.outlineCheckBox.Name = "outlineCheckBox";
            this.outlineCheckBox.Size = new System.Drawing.Size(93, 19);
            this.outlineCheckBox.TabIndex = 10;
            this.outlineCheckBox.Text = "Text Outline:";
            this.toolTip1.SetToolTip(this.outlineCheckBox, "Enable outline effect for the text.");
            this.outlineCheckBox.UseVisualStyleBackColor = true;
            this.outlineCheckBox.CheckedChanged += new System.EventHandler(this.outlineCheckBox_CheckedChanged);
            // 
            // backAndForthCheckBox
            // 
            this.backAndForthCheckBox.AutoSize = true;
            this.backAndForthCheckBox.Enabled = false;
            this.backAndForthCheckBox.Location = new System.Drawing.Point(273, 16);
            this.backAndForthCheckBox.Name = "backAndForthCheckBox";
            this.backAndForthCheckBox.Size = new System.Drawing.Size(103, 19);
            this.backAndForthCheckBox.TabIndex = 9;
            this.backAndForthCheckBox.Text = "Back and forth";
            this.toolTip1.SetToolTip(this.backAndForthCheckBox, "Scroll text back and forth (Songticker style).");
            this.backAndForthCheckBox.UseVisualStyleBackColor = true;
            this.backAndForthCheckBox.CheckedChanged += new System.EventHandler(this.backAndForthCheckBox_CheckedChanged);
            // 
            // speedTextBox
            // 
            this.speedTextBox.Location = new System.Drawing.Point(310, 49);
            this.speedTextBox.MaxLength = 7;
            this.speedTextBox.Name = "speedTextBox";
            this.speedTextBox.Size = new System.Drawing.Size(46, 23);
            this.speedTextBox.TabIndex = 5;
            this.speedTextBox.Text = "0.0";
            this.toolTip1.SetToolTip(this.speedTextBox, "Type scroll speed manually.");
            this.speedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.speedTextBox_KeyPress);
            this.speedTextBox.Leave += new System.EventHandler(this.speedTextBox_Leave);
            this.speedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.speedTextBox_Validating);
            // 
            // speedLabel
            // 
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new System.Drawing.Point(41, 52);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(42, 15);
            this.speedLabel.TabIndex = 4;
            this.speedLabel.Text = "Speed:";
            // 
            // scrollSpeedTrackBar
            // 
            this.scrollSpeedTrackBar.AutoSize = false;
            this.scrollSpeedTrackBar.Location = new System.Drawing.Point(89, 49);
            this.scrollSpeedTrackBar.Minimum = -10;
            this.scrollSpeedTrackBar.Name = "scrollSpeedTrackBar";
            this.scrollSpeedTrackBar.Size = new System.Drawing.Size(212, 25);
            this.scrollSpeedTrackBar.TabIndex = 3;
            this.scrollSpeedTrackBar.TickFrequency = 5;
            this.toolTip1.SetToolTip(this.scrollSpeedTrackBar, "Specify scrolling speed.");
            this.scrollSpeedTrackBar.Scroll += new System.EventHandler(this.scrollSpeedTrackBar_Scroll);
            // 
            // verticalRadioButton
            // 
            this.verticalRadioButton.AutoSize = true;
            this.verticalRadioButton.Location = new System.Drawing.Point(180, 16);
            this.verticalRadioButton.Name = "verticalRadioButton";
            this.verticalRadioButton.Size = new System.Drawing.Size(64, 19);
            this.verticalRadioButton.TabIndex = 2;
            this.verticalRadioButton.TabStop = true;
            this.verticalRadioButton.Text = "Vertical";
            this.toolTip1.SetToolTip(this.verticalRadioButton, "Scroll text vertically.");
            this.verticalRadioButton.UseVisualStyleBackColor = true;
            this.verticalRadioButton.CheckedChanged += new System.EventHandler(this.verticalRadioButton_CheckedChanged);
            // 
            // horizontalRadioButton
            // 
            this.horizontalRadioButton.AutoSize = true;
            this.horizontalRadioButton.Checked = true;
            this.horizontalRadioButton.Location = new System.Drawing.Point(89, 16);
            this.horizontalRadioButton.Name = "horizontalRadioButton";
            this.horizontalRadioButton.Size = new System.Drawing.Size(80, 19);
            this.horizontalRadioButton.TabIndex = 1;
            this.horizontalRadioButton.TabStop = true;
            this.horizontalRadioButton.Text = "Horizontal";
            this.toolTip1.SetToolTip(this.horizontalRadioButton, "Scroll text horizontally.");
            this.horizontalRadioButton.UseVisualStyleBackColor = true;
            this.horizontalRadioButton.CheckedChanged += new System.EventHandler(this.horizontalRadioButton_CheckedChanged);
            // 
            // scrollCheckBox
            // 
            this.scrollCheckBox.AutoSize = true;
            this.scrollCheckBox.Checked = true;
            this.scrollCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scrollCheckBox.Location = new System.Drawing.Point(17, 17);
            this.scrollCheckBox.Name = "scrollCheckBox";
            this.scrollCheckBox.Size = new System.Drawing.Size(58, 19);
            this.scrollCheckBox.TabIndex = 0;
            this.scrollCheckBox.Text = "Scroll:";
            this.toolTip1.SetToolTip(this.scrollCheckBox, "Enable text scrolling.");
            this.scrollCheckBox.UseVisualStyleBackColor = true;
            this.scrollCheckBox.CheckedChanged += new System.EventHandler(this.scrollCheckBox_CheckedChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.refreshButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.refreshButton.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.refreshButton.Location = new System.Drawing.Point(327, 115);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(87, 27);
            this.refreshButton.TabIndex = 13;
            this.refreshButton.Text = "Refresh";
            this.toolTip1.SetToolTip(this.refreshButton, "Press here to reload the text file content to layer.");
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // updateCheckBox
            // 
            this.updateCheckBox.AutoSize = true;
            this.updateCheckBox.Location = new System.Drawing.Point(17, 119);
            this.updateCheckBox.Name = "updateCheckBox";
            this.updateCheckBox.Size = new System.Drawing.Size(123, 19);
            this.updateCheckBox.TabIndex = 6;
            this.updateCheckBox.Text = "Reload interval (s):";
            this.toolTip1.SetToolTip(this.updateCheckBox, "Reload text file context automatically every X seconds.");
            this.updateCheckBox.UseVisualStyleBackColor = true;
            this.updateCheckBox.CheckedChanged += new System.EventHandler(this.updateCheckBox_CheckedChanged);
            // 
            // updateTextBox
            // 
            this.updateTextBox.Location = new System.Drawing.Point(146, 117);
            this.updateTextBox.Name = "updateTextBox";
            this.updateTextBox.Size = new System.Drawing.Size(60, 23);
            this.updateTextBox.TabIndex = 14;
            this.updateTextBox.Text = "1";
            this.updateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updateTextBox.TextChanged += new System.EventHandler(this.updateTextBox_TextChanged);
            // 
            // sourceTextBox
            // 
            this.sourceTextBox.Location = new System.Drawing.Point(17, 85);
            this.sourceTextBox.Name = "sourceTextBox";
            this.sourceTextBox.Size = new System.Drawing.Size(397, 23);
            this.sourceTextBox.TabIndex = 15;
            this.toolTip1.SetToolTip(this.sourceTextBox, "Type text URL here.");
            this.sourceTextBox.TextChanged += new System.EventHandler(this.sourceTextBox_TextChanged);
            this.sourceTextBox.Leave += new System.EventHandler(this.sourceTextBox_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 15);
            this.label1.TabIndex = 16;
            this.label1.Text = "Font:";
            // 
            // fontComboBox
            // 
            this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontComboBox.FormattingEnabled = true;
            this.fontComboBox.Location = new System.Drawing.Point(54, 21);
            this.fontComboBox.Name = "fontComboBox";
            this.fontComboBox.Size = new System.Drawing.Size(273, 23);
            this.fontComboBox.TabIndex = 17;
            this.toolTip1.SetToolTip(this.fontComboBox, "Select text font here. Text size can be automatically changed by resizing the layer on canvas.");
            this.fontComboBox.SelectedIndexChanged += new System.EventHandler(this.fontComboBox_SelectedIndexChanged);
            // 
            // colorButton
            // 
            this.colorButton.BackColor = System.Drawing.Color.White;
            this.colorButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.colorButton.FlatAppearance.BorderSize = 0;
            this.colorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorButton.ForeColor = System.Drawing.Color.White;
            this.colorButton.Location = new System.Drawing.Point(389, 19);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(25, 25);
            this.colorButton.TabIndex = 18;
            this.colorButton.Text = " ";
            this.toolTip1.SetToolTip(this.colorButton, "Select text primary color.");
            this.colorButton.UseVisualStyleBackColor = false;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // colorLabel
            // 
            this.colorLabel.AutoSize = true;
            this.colorLabel.Location = new System.Drawing.Point(344, 24);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(39, 15);
            this.colorLabel.TabIndex = 19;
            this.colorLabel.Text = "Color:";
            // 
            // LayerTextControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.fontComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sourceTextBox);
            this.Controls.Add(this.updateTextBox);
            this.Controls.Add(this.updateCheckBox);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.textField);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.urlRadioButton);
            this.Controls.Add(this.typeTextRadioButton);
            this.Controls.Add(this.fileRadioButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(432, 450);
            this.MinimumSize = new System.Drawing.Size(432, 421);
            this.Name = "LayerTextControl";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(432, 421);
            this.Load += new System.EventHandler(this.LayerTextControl_Load);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollWaitTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollSpeedTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Owns toolTip1; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton fileRadioButton;
        private System.Windows.Forms.RadioButton typeTextRadioButton;
        private System.Windows.Forms.RadioButton urlRadioButton;
        private System.Windows.Forms.Button browseButton;
        /// <summary>
        /// Typed text in text mode. In file mode it is also the preview of the loaded file, and its
        /// colours preview the chosen text colour.
        /// </summary>
        private System.Windows.Forms.RichTextBox textField;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.TextBox speedTextBox;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.TrackBar scrollSpeedTrackBar;
        private System.Windows.Forms.RadioButton verticalRadioButton;
        private System.Windows.Forms.RadioButton horizontalRadioButton;
        private System.Windows.Forms.CheckBox scrollCheckBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.CheckBox updateCheckBox;
        private System.Windows.Forms.TextBox updateTextBox;
        private System.Windows.Forms.CheckBox backAndForthCheckBox;
        private System.Windows.Forms.TextBox sourceTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox fontComboBox;
        private System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.Button outlineColorButton;
        private System.Windows.Forms.Label holdTimeUnitLabel;
        private System.Windows.Forms.Label speedUnitLabel;
        private System.Windows.Forms.TextBox holdTimeTextBox;
        private System.Windows.Forms.Label holdTimeLabel;
        /// <summary>
        /// Hold time in units of 100 ms; the box beside it holds the exact millisecond value.
        /// </summary>
        private System.Windows.Forms.TrackBar scrollWaitTrackBar;
        private System.Windows.Forms.CheckBox outlineCheckBox;
        private System.Windows.Forms.Label outlineSizeLabel;
        private System.Windows.Forms.Label colorLabel2;
        private System.Windows.Forms.CheckBox italicsCheckBox;
        private System.Windows.Forms.CheckBox boldCheckBox;
        private System.Windows.Forms.NumericUpDown outlineSizeNumericUpDown;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
