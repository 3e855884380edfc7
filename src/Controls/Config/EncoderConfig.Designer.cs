namespace FFsplit.Controls.Config
{
	partial class EncoderConfig
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.encoderTopPanel = new System.Windows.Forms.Panel();
			this.DeleteEncodeButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.EncodeProfileBox = new System.Windows.Forms.ComboBox();
			this.NewEncodeButton = new System.Windows.Forms.Button();
			this.encoderBotPanel = new System.Windows.Forms.Panel();
			this.EncodeTablessControl = new TablessControl();
			this.h264TabPage = new System.Windows.Forms.TabPage();
			this.bitrateModeLabel = new System.Windows.Forms.Label();
			this.twitchMobileLinkLabel = new System.Windows.Forms.LinkLabel();
			this.VideoBitrateBox = new System.Windows.Forms.TextBox();
			this.EnableOpenCLCheckBox = new System.Windows.Forms.CheckBox();
			this.ExpertToggle = new System.Windows.Forms.CheckBox();
			this.twitchMobileLabel = new System.Windows.Forms.Label();
			this.qualityBalanceLabel = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.DropFramesCheckBox = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.BitrateModeBox = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.QualityBox2 = new System.Windows.Forms.ComboBox();
			this.HeightBox = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.audioBitrateLabel = new System.Windows.Forms.Label();
			this.FFmpegBox = new System.Windows.Forms.TextBox();
			this.qualityBalanceExplanationLabel = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.EncodeBox = new System.Windows.Forms.ComboBox();
			this.AudioFormatBox = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.FrameRateBox = new System.Windows.Forms.ComboBox();
			this.AudioBitrateBox = new System.Windows.Forms.ComboBox();
			this.WidthBox = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.AudioChannelBox = new System.Windows.Forms.ComboBox();
			this.vp8TabPage = new System.Windows.Forms.TabPage();
			this.vp9TabPage = new System.Windows.Forms.TabPage();
			this.losslessTabPage = new System.Windows.Forms.TabPage();
			this.gifTabPage = new System.Windows.Forms.TabPage();
			this.encodeProfileLabel = new FFsplit.Core.LightLabel();
			this.encoderTopPanel.SuspendLayout();
			this.encoderBotPanel.SuspendLayout();
			this.EncodeTablessControl.SuspendLayout();
			this.h264TabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// encoderTopPanel
			// 
			this.encoderTopPanel.Controls.Add(this.DeleteEncodeButton);
			this.encoderTopPanel.Controls.Add(this.label1);
			this.encoderTopPanel.Controls.Add(this.EncodeProfileBox);
			this.encoderTopPanel.Controls.Add(this.NewEncodeButton);
			this.encoderTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.encoderTopPanel.Location = new System.Drawing.Point(0, 0);
			this.encoderTopPanel.Margin = new System.Windows.Forms.Padding(0);
			this.encoderTopPanel.Name = "encoderTopPanel";
			this.encoderTopPanel.Size = new System.Drawing.Size(588, 29);
			this.encoderTopPanel.TabIndex = 43;
			// 
			// DeleteEncodeButton
			// 
			this.DeleteEncodeButton.FlatAppearance.BorderSize = 0;
			this.DeleteEncodeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.DeleteEncodeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
			this.DeleteEncodeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DeleteEncodeButton.Location = new System.Drawing.Point(522, 2);
			this.DeleteEncodeButton.Name = "DeleteEncodeButton";
			this.DeleteEncodeButton.Size = new System.Drawing.Size(54, 23);
			this.DeleteEncodeButton.TabIndex = 38;
			this.DeleteEncodeButton.Text = "Delete";
			this.DeleteEncodeButton.Click += new System.EventHandler(this.DeleteEncodeButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(25, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 23);
			this.label1.TabIndex = 36;
			this.label1.Text = "Encoder Profile:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EncodeProfileBox
			// 
			this.EncodeProfileBox.FormattingEnabled = true;
			this.EncodeProfileBox.Location = new System.Drawing.Point(120, 2);
			this.EncodeProfileBox.Name = "EncodeProfileBox";
			this.EncodeProfileBox.Size = new System.Drawing.Size(334, 21);
			this.EncodeProfileBox.TabIndex = 40;
			this.EncodeProfileBox.SelectedIndexChanged += new System.EventHandler(this.EncodeProfileBox_SelectedIndexChanged);
			this.EncodeProfileBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EncodeProfileBox_KeyUp);
			// 
			// NewEncodeButton
			// 
			this.NewEncodeButton.FlatAppearance.BorderSize = 0;
			this.NewEncodeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
			this.NewEncodeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
			this.NewEncodeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NewEncodeButton.Location = new System.Drawing.Point(462, 2);
			this.NewEncodeButton.Name = "NewEncodeButton";
			this.NewEncodeButton.Size = new System.Drawing.Size(54, 23);
			this.NewEncodeButton.TabIndex = 39;
			this.NewEncodeButton.Text = "New";
			this.NewEncodeButton.Click += new System.EventHandler(this.NewEncodeButton_Click);
			// 
			// encoderBotPanel
			// 
			this.encoderBotPanel.Controls.Add(this.EncodeTablessControl);
			this.encoderBotPanel.Controls.Add(this.encodeProfileLabel);
			this.encoderBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.encoderBotPanel.Location = new System.Drawing.Point(0, 29);
			this.encoderBotPanel.Margin = new System.Windows.Forms.Padding(0);
			this.encoderBotPanel.Name = "encoderBotPanel";
			this.encoderBotPanel.Size = new System.Drawing.Size(588, 366);
			this.encoderBotPanel.TabIndex = 62;
			// 
			// EncodeTablessControl
			// 
			this.EncodeTablessControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.EncodeTablessControl.Controls.Add(this.h264TabPage);
			this.EncodeTablessControl.Controls.Add(this.vp8TabPage);
			this.EncodeTablessControl.Controls.Add(this.vp9TabPage);
			this.EncodeTablessControl.Controls.Add(this.losslessTabPage);
			this.EncodeTablessControl.Controls.Add(this.gifTabPage);
			this.EncodeTablessControl.Location = new System.Drawing.Point(0, 23);
			this.EncodeTablessControl.Margin = new System.Windows.Forms.Padding(0);
			this.EncodeTablessControl.Name = "EncodeTablessControl";
			this.EncodeTablessControl.SelectedIndex = 0;
			this.EncodeTablessControl.Size = new System.Drawing.Size(588, 343);
			this.EncodeTablessControl.TabIndex = 79;
			// 
			// h264TabPage
			// 
			this.h264TabPage.Controls.Add(this.bitrateModeLabel);
			this.h264TabPage.Controls.Add(this.twitchMobileLinkLabel);
			this.h264TabPage.Controls.Add(this.VideoBitrateBox);
			this.h264TabPage.Controls.Add(this.EnableOpenCLCheckBox);
			this.h264TabPage.Controls.Add(this.ExpertToggle);
			this.h264TabPage.Controls.Add(this.twitchMobileLabel);
			this.h264TabPage.Controls.Add(this.qualityBalanceLabel);
			this.h264TabPage.Controls.Add(this.label16);
			this.h264TabPage.Controls.Add(this.DropFramesCheckBox);
			this.h264TabPage.Controls.Add(this.label10);
			this.h264TabPage.Controls.Add(this.BitrateModeBox);
			this.h264TabPage.Controls.Add(this.label12);
			this.h264TabPage.Controls.Add(this.QualityBox2);
			this.h264TabPage.Controls.Add(this.HeightBox);
			this.h264TabPage.Controls.Add(this.label15);
			this.h264TabPage.Controls.Add(this.label8);
			this.h264TabPage.Controls.Add(this.audioBitrateLabel);
			this.h264TabPage.Controls.Add(this.FFmpegBox);
			this.h264TabPage.Controls.Add(this.qualityBalanceExplanationLabel);
			this.h264TabPage.Controls.Add(this.label7);
			this.h264TabPage.Controls.Add(this.label3);
			this.h264TabPage.Controls.Add(this.EncodeBox);
			this.h264TabPage.Controls.Add(this.AudioFormatBox);
			this.h264TabPage.Controls.Add(this.label9);
			this.h264TabPage.Controls.Add(this.label45);
			this.h264TabPage.Controls.Add(this.FrameRateBox);
			this.h264TabPage.Controls.Add(this.AudioBitrateBox);
			this.h264TabPage.Controls.Add(this.WidthBox);
			this.h264TabPage.Controls.Add(this.label44);
			this.h264TabPage.Controls.Add(this.AudioChannelBox);
			this.h264TabPage.Location = new System.Drawing.Point(4, 4);
			this.h264TabPage.Name = "h264TabPage";
			this.h264TabPage.Padding = new System.Windows.Forms.Padding(3);
			this.h264TabPage.Size = new System.Drawing.Size(580, 317);
			this.h264TabPage.TabIndex = 0;
			this.h264TabPage.Text = "H.264";
			this.h264TabPage.UseVisualStyleBackColor = true;
			// 
			// bitrateModeLabel
			// 
			this.bitrateModeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bitrateModeLabel.Location = new System.Drawing.Point(3, 3);
			this.bitrateModeLabel.Name = "bitrateModeLabel";
			this.bitrateModeLabel.Size = new System.Drawing.Size(105, 23);
			this.bitrateModeLabel.TabIndex = 62;
			this.bitrateModeLabel.Text = "Bitrate Mode:";
			this.bitrateModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// twitchMobileLinkLabel
			// 
			this.twitchMobileLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.twitchMobileLinkLabel.AutoSize = true;
			this.twitchMobileLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.twitchMobileLinkLabel.Location = new System.Drawing.Point(272, 296);
			this.twitchMobileLinkLabel.Name = "twitchMobileLinkLabel";
			this.twitchMobileLinkLabel.Size = new System.Drawing.Size(123, 13);
			this.twitchMobileLinkLabel.TabIndex = 78;
			this.twitchMobileLinkLabel.TabStop = true;
			this.twitchMobileLinkLabel.Text = "mobile compatible(?)";
			this.twitchMobileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.twitchMobileLinkLabel_LinkClicked);
			// 
			// VideoBitrateBox
			// 
			this.VideoBitrateBox.Location = new System.Drawing.Point(113, 100);
			this.VideoBitrateBox.Name = "VideoBitrateBox";
			this.VideoBitrateBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.VideoBitrateBox.Size = new System.Drawing.Size(112, 20);
			this.VideoBitrateBox.TabIndex = 20;
			this.VideoBitrateBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.VideoBitrateBox.TextChanged += new System.EventHandler(this.VideoBitrateBox_TextChanged);
			this.VideoBitrateBox.Enter += new System.EventHandler(this.VideoBitrateBox_Enter);
			this.VideoBitrateBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VideoBitrateBox_KeyPress);
			this.VideoBitrateBox.Leave += new System.EventHandler(this.VideoBitrateBox_Leave);
			// 
			// EnableOpenCLCheckBox
			// 
			this.EnableOpenCLCheckBox.AutoSize = true;
			this.EnableOpenCLCheckBox.Location = new System.Drawing.Point(113, 260);
			this.EnableOpenCLCheckBox.Name = "EnableOpenCLCheckBox";
			this.EnableOpenCLCheckBox.Size = new System.Drawing.Size(223, 17);
			this.EnableOpenCLCheckBox.TabIndex = 64;
			this.EnableOpenCLCheckBox.Text = "Enable OpenCL lookahead (Experimental)";
			this.EnableOpenCLCheckBox.UseVisualStyleBackColor = true;
			this.EnableOpenCLCheckBox.CheckedChanged += new System.EventHandler(this.EnableOpenCLCheckBox_CheckedChanged);
			// 
			// ExpertToggle
			// 
			this.ExpertToggle.AutoSize = true;
			this.ExpertToggle.Checked = true;
			this.ExpertToggle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ExpertToggle.FlatAppearance.BorderSize = 0;
			this.ExpertToggle.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
			this.ExpertToggle.Location = new System.Drawing.Point(113, 166);
			this.ExpertToggle.Name = "ExpertToggle";
			this.ExpertToggle.Size = new System.Drawing.Size(117, 17);
			this.ExpertToggle.TabIndex = 5;
			this.ExpertToggle.Text = "Advanced Options:";
			this.ExpertToggle.CheckedChanged += new System.EventHandler(this.ExpertToggle_CheckedChanged);
			// 
			// twitchMobileLabel
			// 
			this.twitchMobileLabel.AutoSize = true;
			this.twitchMobileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.twitchMobileLabel.ForeColor = System.Drawing.Color.Green;
			this.twitchMobileLabel.Location = new System.Drawing.Point(110, 293);
			this.twitchMobileLabel.Name = "twitchMobileLabel";
			this.twitchMobileLabel.Size = new System.Drawing.Size(160, 13);
			this.twitchMobileLabel.TabIndex = 77;
			this.twitchMobileLabel.Text = "Your Encoding settings are";
			this.twitchMobileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// qualityBalanceLabel
			// 
			this.qualityBalanceLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.qualityBalanceLabel.Location = new System.Drawing.Point(3, 131);
			this.qualityBalanceLabel.Name = "qualityBalanceLabel";
			this.qualityBalanceLabel.Size = new System.Drawing.Size(105, 23);
			this.qualityBalanceLabel.TabIndex = 6;
			this.qualityBalanceLabel.Text = "Quality Balance*:";
			this.qualityBalanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(164, 39);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(12, 13);
			this.label16.TabIndex = 19;
			this.label16.Text = "x";
			// 
			// DropFramesCheckBox
			// 
			this.DropFramesCheckBox.AutoSize = true;
			this.DropFramesCheckBox.Location = new System.Drawing.Point(275, 197);
			this.DropFramesCheckBox.Name = "DropFramesCheckBox";
			this.DropFramesCheckBox.Size = new System.Drawing.Size(220, 17);
			this.DropFramesCheckBox.TabIndex = 63;
			this.DropFramesCheckBox.Text = "Drop Frames Automatically (Experimental)";
			this.DropFramesCheckBox.UseVisualStyleBackColor = true;
			this.DropFramesCheckBox.CheckedChanged += new System.EventHandler(this.DropFramesCheckBox_CheckedChanged);
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label10.Location = new System.Drawing.Point(38, 66);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 23);
			this.label10.TabIndex = 4;
			this.label10.Text = "Frame Rate:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// BitrateModeBox
			// 
			this.BitrateModeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BitrateModeBox.FormattingEnabled = true;
			this.BitrateModeBox.Items.AddRange(new object[] {
			"Variable (VBR)",
			"Constant (CBR)"});
			this.BitrateModeBox.Location = new System.Drawing.Point(113, 3);
			this.BitrateModeBox.Name = "BitrateModeBox";
			this.BitrateModeBox.Size = new System.Drawing.Size(112, 21);
			this.BitrateModeBox.TabIndex = 61;
			this.BitrateModeBox.SelectedIndexChanged += new System.EventHandler(this.BitrateModeBox_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label12.Location = new System.Drawing.Point(3, 226);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(105, 23);
			this.label12.TabIndex = 7;
			this.label12.Text = "FFmpeg Options:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// QualityBox2
			// 
			this.QualityBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.QualityBox2.FormattingEnabled = true;
			this.QualityBox2.Items.AddRange(new object[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10"});
			this.QualityBox2.Location = new System.Drawing.Point(113, 133);
			this.QualityBox2.Name = "QualityBox2";
			this.QualityBox2.Size = new System.Drawing.Size(48, 21);
			this.QualityBox2.TabIndex = 60;
			this.QualityBox2.SelectedIndexChanged += new System.EventHandler(this.QualityBox2_SelectedIndexChanged);
			// 
			// HeightBox
			// 
			this.HeightBox.Location = new System.Drawing.Point(177, 36);
			this.HeightBox.Name = "HeightBox";
			this.HeightBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.HeightBox.Size = new System.Drawing.Size(48, 20);
			this.HeightBox.TabIndex = 18;
			this.HeightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.HeightBox.TextChanged += new System.EventHandler(this.HeightBox_TextChanged);
			this.HeightBox.Enter += new System.EventHandler(this.HeightBox_Enter);
			this.HeightBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HeightBox_KeyPress);
			this.HeightBox.Leave += new System.EventHandler(this.HeightBox_Leave);
			// 
			// label15
			// 
			this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label15.Location = new System.Drawing.Point(352, 66);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(95, 23);
			this.label15.TabIndex = 10;
			this.label15.Text = "Channels:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label8.Location = new System.Drawing.Point(3, 193);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(105, 23);
			this.label8.TabIndex = 2;
			this.label8.Text = "Encode Preset:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// audioBitrateLabel
			// 
			this.audioBitrateLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.audioBitrateLabel.Location = new System.Drawing.Point(352, 34);
			this.audioBitrateLabel.Name = "audioBitrateLabel";
			this.audioBitrateLabel.Size = new System.Drawing.Size(95, 23);
			this.audioBitrateLabel.TabIndex = 11;
			this.audioBitrateLabel.Text = "Audio Bitrate:";
			this.audioBitrateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FFmpegBox
			// 
			this.FFmpegBox.Location = new System.Drawing.Point(113, 228);
			this.FFmpegBox.Name = "FFmpegBox";
			this.FFmpegBox.Size = new System.Drawing.Size(334, 20);
			this.FFmpegBox.TabIndex = 8;
			this.FFmpegBox.TextChanged += new System.EventHandler(this.FFmpegBox_TextChanged);
			// 
			// qualityBalanceExplanationLabel
			// 
			this.qualityBalanceExplanationLabel.AutoSize = true;
			this.qualityBalanceExplanationLabel.Location = new System.Drawing.Point(18, 280);
			this.qualityBalanceExplanationLabel.Name = "qualityBalanceExplanationLabel";
			this.qualityBalanceExplanationLabel.Size = new System.Drawing.Size(460, 13);
			this.qualityBalanceExplanationLabel.TabIndex = 59;
			this.qualityBalanceExplanationLabel.Text = "* It is recommended to use higher values for 2D/strategy games [9-10], lower for 3D games [6-8].";
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label7.Location = new System.Drawing.Point(3, 98);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(105, 23);
			this.label7.TabIndex = 1;
			this.label7.Text = "Video Bitrate:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Location = new System.Drawing.Point(349, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 23);
			this.label3.TabIndex = 22;
			this.label3.Text = "Audio Format:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EncodeBox
			// 
			this.EncodeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EncodeBox.FormattingEnabled = true;
			this.EncodeBox.Items.AddRange(new object[] {
			"Default",
			"ultrafast",
			"superfast",
			"veryfast",
			"faster",
			"fast",
			"medium"});
			this.EncodeBox.Location = new System.Drawing.Point(113, 195);
			this.EncodeBox.Name = "EncodeBox";
			this.EncodeBox.Size = new System.Drawing.Size(112, 21);
			this.EncodeBox.TabIndex = 16;
			this.EncodeBox.SelectedIndexChanged += new System.EventHandler(this.EncodeBox_SelectedIndexChanged);
			// 
			// AudioFormatBox
			// 
			this.AudioFormatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AudioFormatBox.FormattingEnabled = true;
			this.AudioFormatBox.Items.AddRange(new object[] {
			"AAC",
			"MP3"});
			this.AudioFormatBox.Location = new System.Drawing.Point(453, 3);
			this.AudioFormatBox.Name = "AudioFormatBox";
			this.AudioFormatBox.Size = new System.Drawing.Size(115, 21);
			this.AudioFormatBox.TabIndex = 23;
			this.AudioFormatBox.SelectedIndexChanged += new System.EventHandler(this.AudioFormatBox_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label9.Location = new System.Drawing.Point(3, 34);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(105, 23);
			this.label9.TabIndex = 3;
			this.label9.Text = "Video Resolution:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(164, 71);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(21, 13);
			this.label45.TabIndex = 56;
			this.label45.Text = "fps";
			// 
			// FrameRateBox
			// 
			this.FrameRateBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FrameRateBox.FormattingEnabled = true;
			this.FrameRateBox.Items.AddRange(new object[] {
			"5",
			"10",
			"12",
			"15",
			"20",
			"24",
			"25",
			"30",
			"36",
			"45",
			"48",
			"60"});
			this.FrameRateBox.Location = new System.Drawing.Point(113, 68);
			this.FrameRateBox.Name = "FrameRateBox";
			this.FrameRateBox.Size = new System.Drawing.Size(48, 21);
			this.FrameRateBox.TabIndex = 12;
			this.FrameRateBox.SelectedIndexChanged += new System.EventHandler(this.FrameRateBox_SelectedIndexChanged);
			// 
			// AudioBitrateBox
			// 
			this.AudioBitrateBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AudioBitrateBox.FormattingEnabled = true;
			this.AudioBitrateBox.Items.AddRange(new object[] {
			"8",
			"16",
			"32",
			"48",
			"64",
			"96",
			"112",
			"128",
			"160",
			"192",
			"224",
			"256",
			"320"});
			this.AudioBitrateBox.Location = new System.Drawing.Point(453, 35);
			this.AudioBitrateBox.Name = "AudioBitrateBox";
			this.AudioBitrateBox.Size = new System.Drawing.Size(115, 21);
			this.AudioBitrateBox.TabIndex = 14;
			this.AudioBitrateBox.SelectedIndexChanged += new System.EventHandler(this.AudioBitrateBox_SelectedIndexChanged);
			// 
			// WidthBox
			// 
			this.WidthBox.Location = new System.Drawing.Point(113, 36);
			this.WidthBox.Name = "WidthBox";
			this.WidthBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.WidthBox.Size = new System.Drawing.Size(48, 20);
			this.WidthBox.TabIndex = 17;
			this.WidthBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.WidthBox.TextChanged += new System.EventHandler(this.WidthBox_TextChanged);
			this.WidthBox.Enter += new System.EventHandler(this.WidthBox_Enter);
			this.WidthBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WidthBox_KeyPress);
			this.WidthBox.Leave += new System.EventHandler(this.WidthBox_Leave);
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(227, 103);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(30, 13);
			this.label44.TabIndex = 55;
			this.label44.Text = "kbps";
			// 
			// AudioChannelBox
			// 
			this.AudioChannelBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AudioChannelBox.FormattingEnabled = true;
			this.AudioChannelBox.Items.AddRange(new object[] {
			"Stereo",
			"Mono"});
			this.AudioChannelBox.Location = new System.Drawing.Point(454, 68);
			this.AudioChannelBox.Name = "AudioChannelBox";
			this.AudioChannelBox.Size = new System.Drawing.Size(115, 21);
			this.AudioChannelBox.TabIndex = 13;
			this.AudioChannelBox.SelectedIndexChanged += new System.EventHandler(this.AudioChannelBox_SelectedIndexChanged);
			// 
			// vp8TabPage
			// 
			this.vp8TabPage.Location = new System.Drawing.Point(4, 4);
			this.vp8TabPage.Name = "vp8TabPage";
			this.vp8TabPage.Padding = new System.Windows.Forms.Padding(3);
			this.vp8TabPage.Size = new System.Drawing.Size(580, 317);
			this.vp8TabPage.TabIndex = 1;
			this.vp8TabPage.Text = "VP8";
			this.vp8TabPage.UseVisualStyleBackColor = true;
			// 
			// vp9TabPage
			// 
			this.vp9TabPage.Location = new System.Drawing.Point(4, 4);
			this.vp9TabPage.Name = "vp9TabPage";
			this.vp9TabPage.Size = new System.Drawing.Size(580, 317);
			this.vp9TabPage.TabIndex = 2;
			this.vp9TabPage.Text = "VP9";
			this.vp9TabPage.UseVisualStyleBackColor = true;
			// 
			// losslessTabPage
			// 
			this.losslessTabPage.Location = new System.Drawing.Point(4, 4);
			this.losslessTabPage.Name = "losslessTabPage";
			this.losslessTabPage.Size = new System.Drawing.Size(580, 317);
			this.losslessTabPage.TabIndex = 3;
			this.losslessTabPage.Text = "Lossless";
			this.losslessTabPage.UseVisualStyleBackColor = true;
			// 
			// gifTabPage
			// 
			this.gifTabPage.Location = new System.Drawing.Point(4, 4);
			this.gifTabPage.Name = "gifTabPage";
			this.gifTabPage.Size = new System.Drawing.Size(580, 317);
			this.gifTabPage.TabIndex = 4;
			this.gifTabPage.Text = "GIF";
			this.gifTabPage.UseVisualStyleBackColor = true;
			// 
			// encodeProfileLabel
			// 
			this.encodeProfileLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.encodeProfileLabel.Location = new System.Drawing.Point(0, 0);
			this.encodeProfileLabel.Name = "encodeProfileLabel";
			this.encodeProfileLabel.Size = new System.Drawing.Size(588, 23);
			this.encodeProfileLabel.TabIndex = 54;
			this.encodeProfileLabel.Text = "Encode Profile";
			this.encodeProfileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// EncoderConfig
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.encoderBotPanel);
			this.Controls.Add(this.encoderTopPanel);
			this.Name = "EncoderConfig";
			this.Size = new System.Drawing.Size(588, 395);
			this.encoderTopPanel.ResumeLayout(false);
			this.encoderBotPanel.ResumeLayout(false);
			this.EncodeTablessControl.ResumeLayout(false);
			this.h264TabPage.ResumeLayout(false);
			this.h264TabPage.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel encoderTopPanel;
		private System.Windows.Forms.Button DeleteEncodeButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox EncodeProfileBox;
		private System.Windows.Forms.Button NewEncodeButton;
		private System.Windows.Forms.Panel encoderBotPanel;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label audioBitrateLabel;
		private System.Windows.Forms.Label qualityBalanceExplanationLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox AudioFormatBox;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.ComboBox AudioBitrateBox;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.ComboBox AudioChannelBox;
		private System.Windows.Forms.TextBox WidthBox;
		private System.Windows.Forms.ComboBox FrameRateBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox EncodeBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox FFmpegBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox HeightBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label qualityBalanceLabel;
		private System.Windows.Forms.CheckBox ExpertToggle;
		private System.Windows.Forms.TextBox VideoBitrateBox;
		private FFsplit.Core.LightLabel encodeProfileLabel;
		private System.Windows.Forms.Label bitrateModeLabel;
		private System.Windows.Forms.ComboBox BitrateModeBox;
		private System.Windows.Forms.ComboBox QualityBox2;
		private System.Windows.Forms.CheckBox DropFramesCheckBox;
		private System.Windows.Forms.CheckBox EnableOpenCLCheckBox;
		private System.Windows.Forms.LinkLabel twitchMobileLinkLabel;
		private System.Windows.Forms.Label twitchMobileLabel;
		private TablessControl EncodeTablessControl;
		private System.Windows.Forms.TabPage h264TabPage;
		private System.Windows.Forms.TabPage vp8TabPage;
		private System.Windows.Forms.TabPage vp9TabPage;
		private System.Windows.Forms.TabPage losslessTabPage;
		private System.Windows.Forms.TabPage gifTabPage;
	}
}
