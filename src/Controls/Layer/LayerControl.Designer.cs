using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FFsplit.Controls.Layer
{
    partial class LayerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bottomPanel = new Panel();
            AddLayerButton = new Button();
            cancelButton = new Button();
            MiddlePanel = new Panel();
            layerTextNP = new LayerTextNowPlayingControl();
            layerText = new LayerTextControl();
            layerDShow = new LayerDirectshowControl();
            layerScreen = new LayerScreenControl();
            layerImage = new LayerImageControl();
            button1 = new Button();
            TopPanel = new Panel();
            layerTypeLabel = new Label();
            layerNameLabel = new Label();
            layerTypeComboBox = new ComboBox();
            LayerNameBox = new TextBox();
            toolTip1 = new ToolTip(components);
            layerTextNowPlayingControl1 = new LayerTextNowPlayingControl();
            bottomPanel.SuspendLayout();
            MiddlePanel.SuspendLayout();
            TopPanel.SuspendLayout();
            SuspendLayout();
            // 
            // bottomPanel
            // 
            bottomPanel.BackColor = Color.DimGray;
            bottomPanel.BorderStyle = BorderStyle.FixedSingle;
            bottomPanel.Controls.Add(AddLayerButton);
            bottomPanel.Controls.Add(cancelButton);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(0, 858);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(875, 24);
            bottomPanel.TabIndex = 0;
            // 
            // AddLayerButton
            // 
            AddLayerButton.BackColor = Color.FromArgb(47, 54, 63);
            AddLayerButton.Enabled = false;
            AddLayerButton.FlatAppearance.BorderSize = 0;
            AddLayerButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            AddLayerButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            AddLayerButton.FlatStyle = FlatStyle.Flat;
            AddLayerButton.Location = new Point(220, 1);
            AddLayerButton.Name = "AddLayerButton";
            AddLayerButton.Size = new Size(218, 22);
            AddLayerButton.TabIndex = 0;
            AddLayerButton.Text = "Add Layer / Apply";
            AddLayerButton.UseVisualStyleBackColor = false;
            AddLayerButton.Click += new EventHandler(AddLayerButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.BackColor = Color.FromArgb(47, 54, 63);
            cancelButton.FlatAppearance.BorderSize = 0;
            cancelButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            cancelButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            cancelButton.FlatStyle = FlatStyle.Flat;
            cancelButton.Location = new Point(0, 1);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(218, 22);
            cancelButton.TabIndex = 1;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = false;
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // MiddlePanel
            // 
            MiddlePanel.AutoScroll = true;
            MiddlePanel.AutoSize = true;
            MiddlePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MiddlePanel.BackColor = Color.FromArgb(47, 54, 63);
            MiddlePanel.BorderStyle = BorderStyle.FixedSingle;
            MiddlePanel.Controls.Add(layerTextNP);
            MiddlePanel.Controls.Add(layerText);
            MiddlePanel.Controls.Add(layerDShow);
            MiddlePanel.Controls.Add(layerScreen);
            MiddlePanel.Controls.Add(layerImage);
            MiddlePanel.Dock = DockStyle.Fill;
            MiddlePanel.Location = new Point(0, 79);
            MiddlePanel.Name = "MiddlePanel";
            MiddlePanel.Size = new Size(875, 779);
            MiddlePanel.TabIndex = 2;
            // 
            // layerTextNP
            // 
            layerTextNP.BackColor = Color.DimGray;
            layerTextNP.BackForth = false;
            layerTextNP.Font = new Font("Segoe UI", 9F);
            layerTextNP.FontBold = false;
            layerTextNP.FontColor = -1;
            layerTextNP.FontItalic = false;
            layerTextNP.FontName = null;
            layerTextNP.ForeColor = Color.White;
            layerTextNP.HoldTime = 2000;
            layerTextNP.Location = new Point(3, 482);
            layerTextNP.MaximumSize = new Size(432, 292);
            layerTextNP.MediaPlayer = 0;
            layerTextNP.MinimumSize = new Size(432, 292);
            layerTextNP.Name = "layerTextNP";
            layerTextNP.OutlineColor = -16777216;
            layerTextNP.OutlineEnabled = true;
            layerTextNP.OutlineSize = 1D;
            layerTextNP.Padding = new Padding(4);
            layerTextNP.ScrollDirection = false;
            layerTextNP.ScrollEnabled = true;
            layerTextNP.ScrollSpeed = 0D;
            layerTextNP.Size = new Size(432, 292);
            layerTextNP.TabIndex = 3;
            layerTextNP.TextFormatting = "Now Playing: %np%";
            layerTextNP.UseTextFormatting = false;
            // 
            // layerText
            // 
            layerText.BackColor = Color.DimGray;
            layerText.BackForth = false;
            layerText.Font = new Font("Segoe UI", 9F);
            layerText.FontBold = false;
            layerText.FontColor = -1;
            layerText.FontItalic = false;
            layerText.FontName = "";
            layerText.ForeColor = Color.White;
            layerText.HoldTime = 2000;
            layerText.Location = new Point(438, 3);
            layerText.MaximumSize = new Size(432, 450);
            layerText.MinimumSize = new Size(432, 421);
            layerText.Name = "layerText";
            layerText.OutlineColor = -16777216;
            layerText.OutlineEnabled = true;
            layerText.OutlineSize = 1D;
            layerText.Padding = new Padding(4);
            layerText.ScrollDirection = false;
            layerText.ScrollEnabled = true;
            layerText.ScrollSpeed = 0D;
            layerText.Size = new Size(432, 421);
            layerText.Source = "";
            layerText.TabIndex = 0;
            layerText.Type = 1;
            layerText.UpdateInterval = 1;
            layerText.UpdateText = false;
            layerText.UserText = "";
            // 
            // layerDShow
            // 
            layerDShow.BackColor = Color.DimGray;
            layerDShow.FlipHorizontal = false;
            layerDShow.FlipVertical = false;
            layerDShow.Font = new Font("Segoe UI", 9F);
            layerDShow.ForeColor = Color.White;
            layerDShow.Location = new Point(438, 430);
            layerDShow.MaximumSize = new Size(432, 266);
            layerDShow.MinimumSize = new Size(432, 169);
            layerDShow.Name = "layerDShow";
            layerDShow.Padding = new Padding(14);
            layerDShow.Size = new Size(432, 266);
            layerDShow.SourceFramerate = new decimal(new int[] { 30, 0, 0, 0 });
            layerDShow.SourceHeight = 720;
            layerDShow.SourceInputPin = 0;
            layerDShow.SourceName = "Dxtory Video 1";
            layerDShow.SourceOutputPin = 0;
            layerDShow.SourcePixelFormat = "";
            layerDShow.SourceWidth = 1280;
            layerDShow.TabIndex = 0;
            // 
            // layerScreen
            // 
            layerScreen.AutoValidate = AutoValidate.EnableAllowFocusChange;
            layerScreen.BackColor = Color.DimGray;
            layerScreen.CaptureBottom = 0;
            layerScreen.CaptureLayeredWindow = false;
            layerScreen.CaptureLeft = 0;
            layerScreen.CaptureMouse = false;
            layerScreen.CaptureRight = 0;
            layerScreen.CaptureTop = 0;
            layerScreen.Font = new Font("Segoe UI", 9F);
            layerScreen.ForeColor = Color.White;
            layerScreen.Location = new Point(3, 3);
            layerScreen.MaximumSize = new Size(432, 318);
            layerScreen.MinimumSize = new Size(432, 289);
            layerScreen.Name = "layerScreen";
            layerScreen.Padding = new Padding(14);
            layerScreen.Size = new Size(432, 289);
            layerScreen.TabIndex = 2;
            layerScreen.Type = 3;
            layerScreen.WindowAsRegion = false;
            layerScreen.WindowClientArea = true;
            layerScreen.WindowName = null;
            layerScreen.WindowProcess = null;
            // 
            // layerImage
            // 
            layerImage.BackColor = Color.DimGray;
            layerImage.FileLocation = "";
            layerImage.Font = new Font("Segoe UI", 9F);
            layerImage.ForeColor = Color.White;
            layerImage.IgnoreAlpha = false;
            layerImage.Location = new Point(3, 298);
            layerImage.MaximumSize = new Size(432, 292);
            layerImage.MinimumSize = new Size(432, 178);
            layerImage.Name = "layerImage";
            layerImage.Padding = new Padding(14);
            layerImage.Size = new Size(432, 178);
            layerImage.TabIndex = 1;
            layerImage.Type = 1;
            layerImage.UpdateImage = false;
            layerImage.UpdateInterval = 1;
            // 
            // button1
            // 
            button1.Location = new Point(726, 11);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 0;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // 
            // TopPanel
            // 
            TopPanel.BorderStyle = BorderStyle.FixedSingle;
            TopPanel.Controls.Add(layerTypeLabel);
            TopPanel.Controls.Add(layerNameLabel);
            TopPanel.Controls.Add(layerTypeComboBox);
            TopPanel.Controls.Add(LayerNameBox);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new Point(0, 0);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new Size(875, 79);
            TopPanel.TabIndex = 4;
            // 
            // layerTypeLabel
            // 
            layerTypeLabel.AutoSize = true;
            layerTypeLabel.Location = new Point(29, 43);
            layerTypeLabel.Name = "layerTypeLabel";
            layerTypeLabel.Size = new Size(67, 15);
            layerTypeLabel.TabIndex = 3;
            layerTypeLabel.Text = "Layer Type:";
            // 
            // layerNameLabel
            // 
            layerNameLabel.AutoSize = true;
            layerNameLabel.Location = new Point(23, 15);
            layerNameLabel.Name = "layerNameLabel";
            layerNameLabel.Size = new Size(73, 15);
            layerNameLabel.TabIndex = 2;
            layerNameLabel.Text = "Layer Name:";
            // 
            // layerTypeComboBox
            // 
            layerTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            layerTypeComboBox.FormattingEnabled = true;
            layerTypeComboBox.Items.AddRange(new object[] { "Screen", "Text", "Text - Now Playing", "Image", "Video Capture Device" });
            layerTypeComboBox.Location = new Point(111, 40);
            layerTypeComboBox.Name = "layerTypeComboBox";
            layerTypeComboBox.Size = new Size(244, 23);
            layerTypeComboBox.TabIndex = 1;
            toolTip1.SetToolTip(layerTypeComboBox, "Select different layer type here.");
            layerTypeComboBox.SelectedIndexChanged += new EventHandler(layerTypeComboBox_SelectedIndexChanged);
            // 
            // LayerNameBox
            // 
            LayerNameBox.Location = new Point(111, 12);
            LayerNameBox.Name = "LayerNameBox";
            LayerNameBox.Size = new Size(244, 23);
            LayerNameBox.TabIndex = 0;
            toolTip1.SetToolTip(LayerNameBox, "Type unique name for this layer or program will generate one automatically.");
            LayerNameBox.TextChanged += new EventHandler(LayerNameBox_TextChanged);
            // 
            // layerTextNowPlayingControl1
            // 
            layerTextNowPlayingControl1.BackColor = Color.DimGray;
            layerTextNowPlayingControl1.BackForth = true;
            layerTextNowPlayingControl1.Font = new Font("Segoe UI", 9F);
            layerTextNowPlayingControl1.FontBold = false;
            layerTextNowPlayingControl1.FontColor = -1;
            layerTextNowPlayingControl1.FontItalic = false;
            layerTextNowPlayingControl1.FontName = null;
            layerTextNowPlayingControl1.ForeColor = Color.White;
            layerTextNowPlayingControl1.HoldTime = 2000;
            layerTextNowPlayingControl1.Location = new Point(205, 216);
            layerTextNowPlayingControl1.Margin = new Padding(4);
            layerTextNowPlayingControl1.MaximumSize = new Size(432, 450);
            layerTextNowPlayingControl1.MediaPlayer = 0;
            layerTextNowPlayingControl1.MinimumSize = new Size(432, 0);
            layerTextNowPlayingControl1.Name = "layerTextNowPlayingControl1";
            layerTextNowPlayingControl1.OutlineColor = -16777216;
            layerTextNowPlayingControl1.OutlineEnabled = true;
            layerTextNowPlayingControl1.OutlineSize = 1D;
            layerTextNowPlayingControl1.Padding = new Padding(4);
            layerTextNowPlayingControl1.ScrollDirection = false;
            layerTextNowPlayingControl1.ScrollEnabled = true;
            layerTextNowPlayingControl1.ScrollSpeed = 0D;
            layerTextNowPlayingControl1.Size = new Size(432, 335);
            layerTextNowPlayingControl1.TabIndex = 3;
            layerTextNowPlayingControl1.TextFormatting = "Now Playing: %np%";
            layerTextNowPlayingControl1.UseTextFormatting = false;
            // 
            // LayerControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoValidate = AutoValidate.Disable;
            BackColor = Color.FromArgb(47, 54, 63);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(MiddlePanel);
            Controls.Add(TopPanel);
            Controls.Add(bottomPanel);
            Font = new Font("Segoe UI", 9F);
            ForeColor = Color.White;
            MinimumSize = new Size(439, 2);
            Name = "LayerControl";
            Size = new Size(875, 882);
            Load += new EventHandler(LayerForm_Load);
            bottomPanel.ResumeLayout(false);
            MiddlePanel.ResumeLayout(false);
            TopPanel.ResumeLayout(false);
            TopPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Panel bottomPanel;
        private Panel MiddlePanel;
        private LayerScreenControl layerScreen;
        private LayerImageControl layerImage;
        private LayerDirectshowControl layerDShow;
        private Button button1;
        private LayerTextControl layerText;
        public Button AddLayerButton;
        private Button cancelButton;
        private Panel TopPanel;
        private ComboBox layerTypeComboBox;
        private TextBox LayerNameBox;
        private LayerTextNowPlayingControl layerTextNP;
        private LayerTextNowPlayingControl layerTextNowPlayingControl1;
        private Label layerTypeLabel;
        private Label layerNameLabel;
        private ToolTip toolTip1;
    }
}
