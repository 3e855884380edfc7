/*
 * Edits the settings of an image layer whose image comes either from a local file chosen in a
 * dialog or from a URL that RemoteFileFetcher loads into a local copy. LoadControl attaches the
 * owning LayerControl, and until it runs UpdateLayer returns without doing anything. Most user
 * actions end in UpdateLayer, which checks the source, asks the parent to rebuild the layer and
 * turns the parent's add button on or off from the result code. In URL mode, each load first
 * removes the URL kept in _remoteUrlLast and then stores the returned local path in
 * RemoteSourceInLocal, which UpdateLayer needs before it rebuilds a URL layer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Controls.Layer
{
    public class LayerImageControl : UserControl
    {
        /// <summary>
        /// Local path returned by RemoteFileFetcher.RemoteFileLoad for the current URL. While it is
        /// null or empty, the add button stays disabled in URL mode.
        /// </summary>
        public string RemoteSourceInLocal;
        private LayerControl _parent;
        /// <summary>
        /// URL last passed to RemoteFileLoad. It is handed to RemoteFileFetcher.Remove before each
        /// new load and is null until the first load.
        /// </summary>
        private string _remoteUrlLast;

        /// <summary>
        /// Designer container that owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private CheckBox ignoreAlphaCheckBox;
        private TextBox updateTextBox;
        private CheckBox updateCheckBox;
        private Button refreshButton;
        private Button browseButton;
        private TextBox sourceTextBox;
        private RadioButton urlRadioButton;
        private RadioButton fileRadioButton;
        private Panel panel1;
        private ToolTip toolTip1;

        public LayerImageControl()
        {
            InitializeComponent();
        }

        public string FileLocation
        {
            get { return sourceTextBox.Text; }
            set { sourceTextBox.Text = value; }
        }

        public bool IgnoreAlpha
        {
            get { return ignoreAlphaCheckBox.Checked; }
            set { ignoreAlphaCheckBox.Checked = value; }
        }

        public bool UpdateImage
        {
            get { return updateCheckBox.Checked; }
            set { updateCheckBox.Checked = value; }
        }

        /// <summary>
        /// Seconds between reloads, where empty text reads as 1. Callers multiply the value by
        /// 1000, so 5 becomes 5000 when passed to RemoteFileLoad.
        /// </summary>
        public int UpdateInterval
        {
            get
            {
                if (updateTextBox.Text == "")
                    return 1;
                
                return Convert.ToInt32(updateTextBox.Text);
            }
            set { updateTextBox.Text = value.ToString(); }
        }

        /// <summary>
        /// Source mode as a number: 1 for file, 2 for URL, and 0 if neither radio button is
        /// checked. The setter ignores any other value and leaves the current selection as it is.
        /// </summary>
        public int Type
        {
            get
            {
                var result = 0;
                if (fileRadioButton.Checked)
                    result = 1;
                else if (urlRadioButton.Checked)
                    result = 2;

                return result;
            }
            set
            {
                switch (value)
                {
                    case 1:
                        fileRadioButton.Checked = true;
                        break;
                    case 2:
                        urlRadioButton.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Empty source text, or URL mode without a local copy, disables the add button without
        /// calling the parent. Otherwise the parent's result decides: 1 enables the button, -3 and
        /// -1 show an error box, and any other code only disables it.
        /// </summary>
        private void UpdateLayer()
        {
            if (_parent == null)
                return;

            if (sourceTextBox.Text == "")
            {
                _parent.AddLayerButton.Enabled = false;
                return;
            }

            if (Type == 2 && string.IsNullOrEmpty(RemoteSourceInLocal))
            {
                _parent.AddLayerButton.Enabled = false;
                return;
            }

            var r = _parent.UpdateLayer();
            if (r == 1)
            {
                _parent.AddLayerButton.Enabled = true;
            }
            else
            {
                _parent.AddLayerButton.Enabled = false;
                if (r == -3)
                {
                    MessageBox.Show("Error: File not found.");
                }
                else if (r == -1)
                {
                    MessageBox.Show("Error: Unsupported file type.");
                }
            }
        }

        /// <summary>
        /// The event handlers use _parent, so this call has to come first. It sets the default name
        /// and keeps the add button off until a source has been checked.
        /// </summary>
        public void LoadControl(LayerControl parent)
        {
            _parent = parent;
            parent.LayerName = "Image Layer";
            _parent.AddLayerButton.Enabled = false;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // The dialog starts in the folder of the current path when that folder exists, and
            // otherwise in the user's Personal folder. If GetDirectoryName throws on a malformed
            // path, the error is logged and the default folder is kept.
            var lastDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            try
            {
                var dir = System.IO.Path.GetDirectoryName(sourceTextBox.Text);
                if (System.IO.Directory.Exists(dir))
                    lastDir = dir;
            }
            catch (Exception ex)
            {
                Log.Add("Error!", ex, Log.Type.Error);
            }

            var dialog = new OpenFileDialog
            {
                Title = "Open Image File...",
                InitialDirectory = lastDir,
                Filter = @"Image files (*.bmp, *.jpg, *.jpeg, *.png, *.dds, *.tiff, *.tif, *.gif, *.hdp, *.jxr, *.wdp) | *.bmp; *.jpg; *.jpeg; *.png; *.dds; *.tiff; *.tif; *.gif; *.hdp; *.jxr; *.wdp",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (dialog.ShowDialog(Global.Main) != DialogResult.OK)
                return;

            sourceTextBox.Text = dialog.FileName;
            // The layer name takes the text after the last backslash, so C:\img\a.png gives "Image
            // Layer: a.png".
            _parent.LayerName = "Image Layer: " + sourceTextBox.Text.Substring(sourceTextBox.Text.LastIndexOf('\\') + 1);
            UpdateLayer();
        }

        private void ignoreAlphaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void sourceTextBox_TextChanged(object sender, EventArgs e)
        {
            // This only reflects whether any text is present. Whether the source is valid is
            // decided later in UpdateLayer.
            _parent.AddLayerButton.Enabled = sourceTextBox.Text.Length > 0;
        }

        private void updateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The handler runs on both checking and unchecking, and an interval below 1 skips the
            // reload.
            if (UpdateInterval < 1)
                return;

            if (Type == 1)
            {
                UpdateLayer();
            }
            else if (Type == 2)
            {
                if (_remoteUrlLast != null)
                    RemoteFileFetcher.Remove(_remoteUrlLast);

                RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                _remoteUrlLast = sourceTextBox.Text;

                if (RemoteSourceInLocal != null)
                    UpdateLayer();
            }
        }

        private void updateTextBox_TextChanged(object sender, EventArgs e)
        {
            // Non-numeric text such as "abc" is written back as "1" through the UpdateInterval
            // setter before the reload.
            int n;
            if (!int.TryParse(updateTextBox.Text, out n))
                n = 1;
            UpdateInterval = n;

            if (Type == 1)
            {
                UpdateLayer();
            }
            else if (Type == 2)
            {
                if (_remoteUrlLast != null)
                    RemoteFileFetcher.Remove(_remoteUrlLast);

                RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                _remoteUrlLast = sourceTextBox.Text;

                if (RemoteSourceInLocal != null)
                    UpdateLayer();
            }
        }

        private void urlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the controls of URL mode and clears the source, so a file path is not reused
            // as a URL.
            browseButton.Enabled = !urlRadioButton.Checked;
            refreshButton.Enabled = urlRadioButton.Checked;
            updateCheckBox.Enabled = urlRadioButton.Checked;
            updateTextBox.Enabled = urlRadioButton.Checked;
            sourceTextBox.Enabled = urlRadioButton.Checked;
            sourceTextBox.Text = "";
            _parent.AddLayerButton.Enabled = sourceTextBox.Text.Length > 0;

            if (_parent != null)
                _parent.LayerName = "Remote Image Layer";
        }

        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The source box is disabled in file mode, so the user supplies the path through the
            // browse dialog.
            browseButton.Enabled = fileRadioButton.Checked;
            refreshButton.Enabled = fileRadioButton.Checked;
            updateCheckBox.Enabled = fileRadioButton.Checked;
            updateTextBox.Enabled = fileRadioButton.Checked;
            sourceTextBox.Enabled = !fileRadioButton.Checked;
            sourceTextBox.Text = "";
            _parent.AddLayerButton.Enabled = sourceTextBox.Text.Length > 0;

            if (_parent != null)
                _parent.LayerName = "Image Layer";
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // A manual refresh is ignored while automatic reloading is on. A failed fetch is
            // logged, and UpdateLayer still runs with whatever local path was stored before.
            if (updateCheckBox.Checked)
                return;

            try
            {
                if (urlRadioButton.Checked)
                {
                    if (_remoteUrlLast != null)
                        RemoteFileFetcher.Remove(_remoteUrlLast);
                    RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                    _remoteUrlLast = sourceTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                Log.Add("RemoteFileFetcher Error", ex, Log.Type.Error);
            }

            UpdateLayer();
        }

        private void sourceTextBox_Leave(object sender, EventArgs e)
        {
            // In URL mode, leaving the box starts loading the typed URL. UpdateLayer runs only if
            // a local path comes back.
            if (urlRadioButton.Checked)
            {
                if (_remoteUrlLast != null)
                    RemoteFileFetcher.Remove(_remoteUrlLast);

                RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                _remoteUrlLast = sourceTextBox.Text;

                if (RemoteSourceInLocal != null)
                    UpdateLayer();
            }
        }

        /// <summary>
        /// Disposing components also disposes toolTip1, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// File mode is preselected, with the source box disabled and the interval set to "1". The
        /// control is 432 wide and 178 to 292 high.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ignoreAlphaCheckBox = new CheckBox();
            updateTextBox = new TextBox();
            updateCheckBox = new CheckBox();
            refreshButton = new Button();
            browseButton = new Button();
            sourceTextBox = new TextBox();
            urlRadioButton = new RadioButton();
            fileRadioButton = new RadioButton();
            panel1 = new Panel();
            toolTip1 = new ToolTip(components);
            panel1.SuspendLayout();
            SuspendLayout();

            // ignoreAlphaCheckBox
            ignoreAlphaCheckBox.AutoSize = true;
            ignoreAlphaCheckBox.Location = new Point(17, 17);
            ignoreAlphaCheckBox.Name = "ignoreAlphaCheckBox";
            ignoreAlphaCheckBox.Size = new Size(94, 19);
            ignoreAlphaCheckBox.TabIndex = 11;
            ignoreAlphaCheckBox.Text = "Ignore Alpha";
            toolTip1.SetToolTip(ignoreAlphaCheckBox, "Ignore alpha channels from image.");
            ignoreAlphaCheckBox.UseVisualStyleBackColor = true;
            ignoreAlphaCheckBox.CheckedChanged += ignoreAlphaCheckBox_CheckedChanged;

            // updateTextBox
            updateTextBox.Location = new Point(146, 76);
            updateTextBox.Name = "updateTextBox";
            updateTextBox.Size = new Size(60, 23);
            updateTextBox.TabIndex = 21;
            updateTextBox.Text = "1";
            updateTextBox.TextChanged += updateTextBox_TextChanged;

            // updateCheckBox
            updateCheckBox.AutoSize = true;
            updateCheckBox.Location = new Point(17, 78);
            updateCheckBox.Name = "updateCheckBox";
            updateCheckBox.Size = new Size(123, 19);
            updateCheckBox.TabIndex = 18;
            updateCheckBox.Text = "Reload interval (s):";
            toolTip1.SetToolTip(updateCheckBox, "Reload image file context automatically every X seconds.");
            updateCheckBox.UseVisualStyleBackColor = true;
            updateCheckBox.CheckedChanged += updateCheckBox_CheckedChanged;

            // refreshButton
            refreshButton.BackColor = Color.FromArgb(47, 54, 63);
            refreshButton.FlatAppearance.BorderSize = 0;
            refreshButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            refreshButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            refreshButton.FlatStyle = FlatStyle.Flat;
            refreshButton.Location = new Point(327, 73);
            refreshButton.Name = "refreshButton";
            refreshButton.Size = new Size(87, 27);
            refreshButton.TabIndex = 20;
            refreshButton.Text = "Refresh";
            toolTip1.SetToolTip(refreshButton, "Press here to reload the image to layer.");
            refreshButton.UseVisualStyleBackColor = false;
            refreshButton.Click += refreshButton_Click;

            // browseButton
            browseButton.BackColor = Color.FromArgb(47, 54, 63);
            browseButton.FlatAppearance.BorderSize = 0;
            browseButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            browseButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            browseButton.FlatStyle = FlatStyle.Flat;
            browseButton.Location = new Point(327, 13);
            browseButton.Name = "browseButton";
            browseButton.Size = new Size(87, 27);
            browseButton.TabIndex = 19;
            browseButton.Text = "Browse...";
            toolTip1.SetToolTip(browseButton, "Browse image file location from local computer.");
            browseButton.UseVisualStyleBackColor = false;
            browseButton.Click += browseButton_Click;

            // sourceTextBox
            sourceTextBox.Enabled = false;
            sourceTextBox.HideSelection = false;
            sourceTextBox.Location = new Point(17, 44);
            sourceTextBox.Name = "sourceTextBox";
            sourceTextBox.Size = new Size(397, 23);
            sourceTextBox.TabIndex = 17;
            toolTip1.SetToolTip(sourceTextBox, "Type image URL here.");
            sourceTextBox.TextChanged += sourceTextBox_TextChanged;
            sourceTextBox.Leave += sourceTextBox_Leave;

            // urlRadioButton
            urlRadioButton.AutoSize = true;
            urlRadioButton.Location = new Point(146, 17);
            urlRadioButton.Name = "urlRadioButton";
            urlRadioButton.Size = new Size(109, 19);
            urlRadioButton.TabIndex = 16;
            urlRadioButton.Text = "Load From URL:";
            toolTip1.SetToolTip(urlRadioButton, "Load image file from remote source. HTTP only.");
            urlRadioButton.UseVisualStyleBackColor = true;
            urlRadioButton.CheckedChanged += urlRadioButton_CheckedChanged;

            // fileRadioButton
            fileRadioButton.AutoSize = true;
            fileRadioButton.Checked = true;
            fileRadioButton.Location = new Point(17, 17);
            fileRadioButton.Name = "fileRadioButton";
            fileRadioButton.Size = new Size(106, 19);
            fileRadioButton.TabIndex = 15;
            fileRadioButton.TabStop = true;
            fileRadioButton.Text = "Load From File:";
            toolTip1.SetToolTip(fileRadioButton, "Load image from file.");
            fileRadioButton.UseVisualStyleBackColor = true;
            fileRadioButton.CheckedChanged += fileRadioButton_CheckedChanged;

            // panel1
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(ignoreAlphaCheckBox);
            panel1.Location = new Point(17, 110);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(14);
            panel1.Size = new Size(397, 51);
            panel1.TabIndex = 22;

            // LayerImageControl
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.DimGray;
            Controls.Add(panel1);
            Controls.Add(updateTextBox);
            Controls.Add(updateCheckBox);
            Controls.Add(refreshButton);
            Controls.Add(browseButton);
            Controls.Add(sourceTextBox);
            Controls.Add(urlRadioButton);
            Controls.Add(fileRadioButton);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.White;
            MaximumSize = new Size(432, 292);
            MinimumSize = new Size(432, 178);
            Name = "LayerImageControl";
            Padding = new Padding(14);
            Size = new Size(432, 178);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
