namespace FFsplit.ConfigControls
{
    partial class CaptureConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.captureTopPanel = new System.Windows.Forms.Panel();
            this.captureBotPanel = new System.Windows.Forms.Panel();
            this.playbackBoostValueLabel = new System.Windows.Forms.Label();
            this.captureBoostValueLabel = new System.Windows.Forms.Label();
            this.VideoBox = new System.Windows.Forms.ListBox();
            this.PushToTalkBox = new System.Windows.Forms.CheckBox();
            this.captureBoostTrackBar = new System.Windows.Forms.TrackBar();
            this.captureBoostLabel = new System.Windows.Forms.Label();
            this.playbackBoostLabel = new System.Windows.Forms.Label();
            this.playbackBoostTrackBar = new System.Windows.Forms.TrackBar();
            this.videoAdapterComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new FFsplit.Classes.LightLabel();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.playbackTimeShiftLabel = new System.Windows.Forms.Label();
            this.MicBox = new System.Windows.Forms.ListBox();
            this.AudioShiftBox = new System.Windows.Forms.NumericUpDown();
            this.VideoShiftBox = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.AudioBox = new System.Windows.Forms.ListBox();
            this.MicShiftBox = new System.Windows.Forms.NumericUpDown();
            this.captureTimeShiftLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.playbackTimeShiftMsLabel = new System.Windows.Forms.Label();
            this.captureTimeShitfMsLabel = new System.Windows.Forms.Label();
            this.captureBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captureBoostTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playbackBoostTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).BeginInit();
            this.SuspendLayout();
            // 
            // captureTopPanel
            // 
            this.captureTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captureTopPanel.Location = new System.Drawing.Point(0, 0);
            this.captureTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureTopPanel.Name = "captureTopPanel";
            this.captureTopPanel.Size = new System.Drawing.Size(588, 29);
            this.captureTopPanel.TabIndex = 1;
            // 
            // captureBotPanel
            // 
            this.captureBotPanel.Controls.Add(this.playbackBoostValueLabel);
            this.captureBotPanel.Controls.Add(this.captureBoostValueLabel);
            this.captureBotPanel.Controls.Add(this.VideoBox);
            this.captureBotPanel.Controls.Add(this.PushToTalkBox);
            this.captureBotPanel.Controls.Add(this.captureBoostTrackBar);
            this.captureBotPanel.Controls.Add(this.captureBoostLabel);
            this.captureBotPanel.Controls.Add(this.playbackBoostLabel);
            this.captureBotPanel.Controls.Add(this.playbackBoostTrackBar);
            this.captureBotPanel.Controls.Add(this.videoAdapterComboBox);
            this.captureBotPanel.Controls.Add(this.label23);
            this.captureBotPanel.Controls.Add(this.label33);
            this.captureBotPanel.Controls.Add(this.label32);
            this.captureBotPanel.Controls.Add(this.playbackTimeShiftLabel);
            this.captureBotPanel.Controls.Add(this.MicBox);
            this.captureBotPanel.Controls.Add(this.AudioShiftBox);
            this.captureBotPanel.Controls.Add(this.VideoShiftBox);
            this.captureBotPanel.Controls.Add(this.label13);
            this.captureBotPanel.Controls.Add(this.label34);
            this.captureBotPanel.Controls.Add(this.AudioBox);
            this.captureBotPanel.Controls.Add(this.MicShiftBox);
            this.captureBotPanel.Controls.Add(this.captureTimeShiftLabel);
            this.captureBotPanel.Controls.Add(this.label6);
            this.captureBotPanel.Controls.Add(this.playbackTimeShiftMsLabel);
            this.captureBotPanel.Controls.Add(this.captureTimeShitfMsLabel);
            this.captureBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureBotPanel.Location = new System.Drawing.Point(0, 29);
            this.captureBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureBotPanel.Name = "captureBotPanel";
            this.captureBotPanel.Size = new System.Drawing.Size(588, 366);
            this.captureBotPanel.TabIndex = 62;
            // 
            // playbackBoostValueLabel
            // 
            this.playbackBoostValueLabel.AutoSize = true;
            this.playbackBoostValueLabel.Location = new System.Drawing.Point(479, 146);
            this.playbackBoostValueLabel.Name = "playbackBoostValueLabel";
            this.playbackBoostValueLabel.Size = new System.Drawing.Size(21, 13);
            this.playbackBoostValueLabel.TabIndex = 60;
            this.playbackBoostValueLabel.Text = "0%";
            // 
            // captureBoostValueLabel
            // 
            this.captureBoostValueLabel.AutoSize = true;
            this.captureBoostValueLabel.Location = new System.Drawing.Point(479, 267);
            this.captureBoostValueLabel.Name = "captureBoostValueLabel";
            this.captureBoostValueLabel.Size = new System.Drawing.Size(21, 13);
            this.captureBoostValueLabel.TabIndex = 63;
            this.captureBoostValueLabel.Text = "0%";
            // 
            // VideoBox
            // 
            this.VideoBox.Enabled = false;
            this.VideoBox.FormattingEnabled = true;
            this.VideoBox.Location = new System.Drawing.Point(288, 181);
            this.VideoBox.Name = "VideoBox";
            this.VideoBox.Size = new System.Drawing.Size(240, 43);
            this.VideoBox.TabIndex = 41;
            this.VideoBox.Visible = false;
            this.VideoBox.SelectedIndexChanged += new System.EventHandler(this.VideoBox_SelectedIndexChanged);
            // 
            // PushToTalkBox
            // 
            this.PushToTalkBox.AutoSize = true;
            this.PushToTalkBox.Location = new System.Drawing.Point(288, 300);
            this.PushToTalkBox.Name = "PushToTalkBox";
            this.PushToTalkBox.Size = new System.Drawing.Size(141, 17);
            this.PushToTalkBox.TabIndex = 39;
            this.PushToTalkBox.Text = "Use Push-to-talk Hotkey";
            this.PushToTalkBox.UseVisualStyleBackColor = true;
            this.PushToTalkBox.CheckedChanged += new System.EventHandler(this.PushToTalkBox_CheckedChanged);
            // 
            // captureBoostTrackBar
            // 
            this.captureBoostTrackBar.Location = new System.Drawing.Point(358, 267);
            this.captureBoostTrackBar.Maximum = 15;
            this.captureBoostTrackBar.Name = "captureBoostTrackBar";
            this.captureBoostTrackBar.Size = new System.Drawing.Size(123, 45);
            this.captureBoostTrackBar.TabIndex = 61;
            this.captureBoostTrackBar.Scroll += new System.EventHandler(this.micBoostTrackBar_Scroll);
            // 
            // captureBoostLabel
            // 
            this.captureBoostLabel.AutoSize = true;
            this.captureBoostLabel.Location = new System.Drawing.Point(285, 267);
            this.captureBoostLabel.Name = "captureBoostLabel";
            this.captureBoostLabel.Size = new System.Drawing.Size(67, 13);
            this.captureBoostLabel.TabIndex = 62;
            this.captureBoostLabel.Text = "Audio Boost:";
            // 
            // playbackBoostLabel
            // 
            this.playbackBoostLabel.AutoSize = true;
            this.playbackBoostLabel.Location = new System.Drawing.Point(285, 146);
            this.playbackBoostLabel.Name = "playbackBoostLabel";
            this.playbackBoostLabel.Size = new System.Drawing.Size(67, 13);
            this.playbackBoostLabel.TabIndex = 59;
            this.playbackBoostLabel.Text = "Audio Boost:";
            // 
            // playbackBoostTrackBar
            // 
            this.playbackBoostTrackBar.Location = new System.Drawing.Point(358, 146);
            this.playbackBoostTrackBar.Maximum = 15;
            this.playbackBoostTrackBar.Name = "playbackBoostTrackBar";
            this.playbackBoostTrackBar.Size = new System.Drawing.Size(123, 45);
            this.playbackBoostTrackBar.TabIndex = 58;
            this.playbackBoostTrackBar.Scroll += new System.EventHandler(this.playbackBoostTrackBar_Scroll);
            // 
            // videoAdapterComboBox
            // 
            this.videoAdapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.videoAdapterComboBox.FormattingEnabled = true;
            this.videoAdapterComboBox.Location = new System.Drawing.Point(28, 56);
            this.videoAdapterComboBox.Name = "videoAdapterComboBox";
            this.videoAdapterComboBox.Size = new System.Drawing.Size(240, 21);
            this.videoAdapterComboBox.TabIndex = 57;
            this.videoAdapterComboBox.SelectedIndexChanged += new System.EventHandler(this.videoAdapterComboBox_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Top;
            this.label23.Location = new System.Drawing.Point(0, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(588, 23);
            this.label23.TabIndex = 55;
            this.label23.Text = "FFmpeg will use the following capture devices as input sources:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(28, 40);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 13);
            this.label33.TabIndex = 40;
            this.label33.Text = "Video Adapter:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(438, 59);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 13);
            this.label32.TabIndex = 44;
            this.label32.Text = "ms";
            // 
            // playbackTimeShiftLabel
            // 
            this.playbackTimeShiftLabel.AutoSize = true;
            this.playbackTimeShiftLabel.Location = new System.Drawing.Point(285, 110);
            this.playbackTimeShiftLabel.Name = "playbackTimeShiftLabel";
            this.playbackTimeShiftLabel.Size = new System.Drawing.Size(63, 13);
            this.playbackTimeShiftLabel.TabIndex = 6;
            this.playbackTimeShiftLabel.Text = "Time Delay:";
            // 
            // MicBox
            // 
            this.MicBox.FormattingEnabled = true;
            this.MicBox.Location = new System.Drawing.Point(28, 232);
            this.MicBox.Name = "MicBox";
            this.MicBox.Size = new System.Drawing.Size(240, 95);
            this.MicBox.TabIndex = 3;
            this.MicBox.SelectedIndexChanged += new System.EventHandler(this.MicBox_SelectedIndexChanged);
            // 
            // AudioShiftBox
            // 
            this.AudioShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.AudioShiftBox.Location = new System.Drawing.Point(358, 108);
            this.AudioShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.AudioShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.AudioShiftBox.Name = "AudioShiftBox";
            this.AudioShiftBox.Size = new System.Drawing.Size(78, 20);
            this.AudioShiftBox.TabIndex = 4;
            this.AudioShiftBox.ValueChanged += new System.EventHandler(this.AudioShiftBox_ValueChanged);
            // 
            // VideoShiftBox
            // 
            this.VideoShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.VideoShiftBox.Location = new System.Drawing.Point(358, 57);
            this.VideoShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.VideoShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.VideoShiftBox.Name = "VideoShiftBox";
            this.VideoShiftBox.Size = new System.Drawing.Size(78, 20);
            this.VideoShiftBox.TabIndex = 42;
            this.VideoShiftBox.ValueChanged += new System.EventHandler(this.VideoShiftBox_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 216);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(136, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Capture Recording Device:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(285, 59);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(63, 13);
            this.label34.TabIndex = 43;
            this.label34.Text = "Time Delay:";
            // 
            // AudioBox
            // 
            this.AudioBox.FormattingEnabled = true;
            this.AudioBox.Location = new System.Drawing.Point(28, 110);
            this.AudioBox.Name = "AudioBox";
            this.AudioBox.Size = new System.Drawing.Size(240, 95);
            this.AudioBox.TabIndex = 2;
            this.AudioBox.SelectedIndexChanged += new System.EventHandler(this.AudioBox_SelectedIndexChanged);
            // 
            // MicShiftBox
            // 
            this.MicShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.MicShiftBox.Location = new System.Drawing.Point(358, 230);
            this.MicShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.MicShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.MicShiftBox.Name = "MicShiftBox";
            this.MicShiftBox.Size = new System.Drawing.Size(78, 20);
            this.MicShiftBox.TabIndex = 5;
            this.MicShiftBox.ValueChanged += new System.EventHandler(this.MicShiftBox_ValueChanged);
            // 
            // captureTimeShiftLabel
            // 
            this.captureTimeShiftLabel.AutoSize = true;
            this.captureTimeShiftLabel.Location = new System.Drawing.Point(285, 232);
            this.captureTimeShiftLabel.Name = "captureTimeShiftLabel";
            this.captureTimeShiftLabel.Size = new System.Drawing.Size(63, 13);
            this.captureTimeShiftLabel.TabIndex = 7;
            this.captureTimeShiftLabel.Text = "Time Delay:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Capture Playback Device:";
            // 
            // playbackTimeShiftMsLabel
            // 
            this.playbackTimeShiftMsLabel.AutoSize = true;
            this.playbackTimeShiftMsLabel.Location = new System.Drawing.Point(438, 110);
            this.playbackTimeShiftMsLabel.Name = "playbackTimeShiftMsLabel";
            this.playbackTimeShiftMsLabel.Size = new System.Drawing.Size(20, 13);
            this.playbackTimeShiftMsLabel.TabIndex = 10;
            this.playbackTimeShiftMsLabel.Text = "ms";
            // 
            // captureTimeShitfMsLabel
            // 
            this.captureTimeShitfMsLabel.AutoSize = true;
            this.captureTimeShitfMsLabel.Location = new System.Drawing.Point(438, 232);
            this.captureTimeShitfMsLabel.Name = "captureTimeShitfMsLabel";
            this.captureTimeShitfMsLabel.Size = new System.Drawing.Size(20, 13);
            this.captureTimeShitfMsLabel.TabIndex = 11;
            this.captureTimeShitfMsLabel.Text = "ms";
            // 
            // CaptureConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.captureBotPanel);
            this.Controls.Add(this.captureTopPanel);
            this.Name = "CaptureConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.captureBotPanel.ResumeLayout(false);
            this.captureBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captureBoostTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playbackBoostTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel captureTopPanel;
        private System.Windows.Forms.Panel captureBotPanel;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label playbackTimeShiftLabel;
        private System.Windows.Forms.ListBox MicBox;
        private System.Windows.Forms.ListBox VideoBox;
        private System.Windows.Forms.NumericUpDown AudioShiftBox;
        private System.Windows.Forms.NumericUpDown VideoShiftBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ListBox AudioBox;
        private System.Windows.Forms.CheckBox PushToTalkBox;
        private System.Windows.Forms.NumericUpDown MicShiftBox;
        private System.Windows.Forms.Label captureTimeShiftLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label playbackTimeShiftMsLabel;
        private System.Windows.Forms.Label captureTimeShitfMsLabel;
        private FFsplit.Classes.LightLabel label23;
        private System.Windows.Forms.ComboBox videoAdapterComboBox;
        private System.Windows.Forms.Label playbackBoostValueLabel;
        private System.Windows.Forms.Label playbackBoostLabel;
        private System.Windows.Forms.TrackBar playbackBoostTrackBar;
        private System.Windows.Forms.Label captureBoostValueLabel;
        private System.Windows.Forms.Label captureBoostLabel;
        private System.Windows.Forms.TrackBar captureBoostTrackBar;
    }
}
