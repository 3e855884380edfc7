#pragma warning disable 1591

namespace FFsplit.Controls.Config
{
    partial class SessionConfig
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sessionBotPanel = new System.Windows.Forms.Panel();
            this.encodeSettingsValueLabel = new System.Windows.Forms.Label();
            this.encodeSettingsLabel = new System.Windows.Forms.Label();
            this.RetryCounter = new System.Windows.Forms.NumericUpDown();
            this.twitchMobileLinkLabel = new System.Windows.Forms.LinkLabel();
            this.twitchMobileLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.AutoReconnectCheckBox = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label49 = new System.Windows.Forms.Label();
            this.totalBitrateLabel = new System.Windows.Forms.Label();
            this.sessionAddServiceButton = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.smartLabel1 = new FFsplit.Core.LightLabel();
            this.sessionAddEncodeButton = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.sessionEncoderBox = new System.Windows.Forms.ComboBox();
            this.delayBox = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.label39 = new FFsplit.Core.LightLabel();
            this.sessionTopPanel = new System.Windows.Forms.Panel();
            this.sessionBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RetryCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayBox)).BeginInit();
            this.SuspendLayout();
            // 
            // sessionBotPanel
            // 
            this.sessionBotPanel.Controls.Add(this.encodeSettingsValueLabel);
            this.sessionBotPanel.Controls.Add(this.encodeSettingsLabel);
            this.sessionBotPanel.Controls.Add(this.RetryCounter);
            this.sessionBotPanel.Controls.Add(this.twitchMobileLinkLabel);
            this.sessionBotPanel.Controls.Add(this.twitchMobileLabel);
            this.sessionBotPanel.Controls.Add(this.label1);
            this.sessionBotPanel.Controls.Add(this.AutoReconnectCheckBox);
            this.sessionBotPanel.Controls.Add(this.linkLabel1);
            this.sessionBotPanel.Controls.Add(this.label49);
            this.sessionBotPanel.Controls.Add(this.totalBitrateLabel);
            this.sessionBotPanel.Controls.Add(this.sessionAddServiceButton);
            this.sessionBotPanel.Controls.Add(this.checkedListBox1);
            this.sessionBotPanel.Controls.Add(this.smartLabel1);
            this.sessionBotPanel.Controls.Add(this.sessionAddEncodeButton);
            this.sessionBotPanel.Controls.Add(this.label41);
            this.sessionBotPanel.Controls.Add(this.sessionEncoderBox);
            this.sessionBotPanel.Controls.Add(this.delayBox);
            this.sessionBotPanel.Controls.Add(this.label26);
            this.sessionBotPanel.Controls.Add(this.label39);
            this.sessionBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionBotPanel.Location = new System.Drawing.Point(0, 29);
            this.sessionBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.sessionBotPanel.Name = "sessionBotPanel";
            this.sessionBotPanel.Size = new System.Drawing.Size(588, 366);
            this.sessionBotPanel.TabIndex = 62;
            // 
            // encodeSettingsValueLabel
            // 
            this.encodeSettingsValueLabel.Location = new System.Drawing.Point(129, 65);
            this.encodeSettingsValueLabel.Name = "encodeSettingsValueLabel";
            this.encodeSettingsValueLabel.Size = new System.Drawing.Size(405, 23);
            this.encodeSettingsValueLabel.TabIndex = 78;
            this.encodeSettingsValueLabel.Text = "h264, 1280x720, 30fps, 2000kbps (CBR), 128kbps AAC, veryhigh Preset";
            this.encodeSettingsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // encodeSettingsLabel
            // 
            this.encodeSettingsLabel.Location = new System.Drawing.Point(17, 65);
            this.encodeSettingsLabel.Name = "encodeSettingsLabel";
            this.encodeSettingsLabel.Size = new System.Drawing.Size(106, 23);
            this.encodeSettingsLabel.TabIndex = 77;
            this.encodeSettingsLabel.Text = "Encoding Settings:";
            this.encodeSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // encodeSettingsValueLabel
            // 
            this.encodeSettingsValueLabel.Location = new System.Drawing.Point(129, 65);
            this.encodeSettingsValueLabel.Name = "encodeSettingsValueLabel";
            this.encodeSettingsValueLabel.Size = new System.Drawing.Size(405, 23);
            this.encodeSettingsValueLabel.TabIndex = 78;
            this.encodeSettingsValueLabel.Text = "h264, 1280x720, 30fps, 2000kbps (CBR), 128kbps AAC, veryhigh Preset";
            this.encodeSettingsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // encodeSettingsLabel
            // 
            this.encodeSettingsLabel.Location = new System.Drawing.Point(17, 65);
            this.encodeSettingsLabel.Name = "encodeSettingsLabel";
            this.encodeSettingsLabel.Size = new System.Drawing.Size(106, 23);
            this.encodeSettingsLabel.TabIndex = 77;
            this.encodeSettingsLabel.Text = "Encoding Settings:";
            this.encodeSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RetryCounter
            // 
            this.RetryCounter.Location = new System.Drawing.Point(365, 289);
            this.RetryCounter.Name = "RetryCounter";
            this.RetryCounter.Size = new System.Drawing.Size(43, 20);
            this.RetryCounter.TabIndex = 73;
            this.RetryCounter.ValueChanged += new System.EventHandler(this.RetryCounter_ValueChanged);
            // 
            // twitchMobileLinkLabel
            // 
            this.twitchMobileLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.twitchMobileLinkLabel.AutoSize = true;
            this.twitchMobileLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.twitchMobileLinkLabel.Location = new System.Drawing.Point(292, 321);
            this.twitchMobileLinkLabel.Name = "twitchMobileLinkLabel";
            this.twitchMobileLinkLabel.Size = new System.Drawing.Size(123, 13);
            this.twitchMobileLinkLabel.TabIndex = 76;
            this.twitchMobileLinkLabel.TabStop = true;
            this.twitchMobileLinkLabel.Text = "mobile compatible(?)";
            this.twitchMobileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.twitchMobileLinkLabel_LinkClicked);
            // 
            // twitchMobileLabel
            // 
            this.twitchMobileLabel.AutoSize = true;
            this.twitchMobileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.twitchMobileLabel.ForeColor = System.Drawing.Color.Green;
            this.twitchMobileLabel.Location = new System.Drawing.Point(117, 321);
            this.twitchMobileLabel.Name = "twitchMobileLabel";
            this.twitchMobileLabel.Size = new System.Drawing.Size(160, 13);
            this.twitchMobileLabel.TabIndex = 75;
            this.twitchMobileLabel.Text = "Your Encoding settings are";
            this.twitchMobileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(261, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 74;
            this.label1.Text = "Reconnect retries:";
            // 
            // AutoReconnectCheckBox
            // 
            this.AutoReconnectCheckBox.AutoSize = true;
            this.AutoReconnectCheckBox.Location = new System.Drawing.Point(33, 292);
            this.AutoReconnectCheckBox.Name = "AutoReconnectCheckBox";
            this.AutoReconnectCheckBox.Size = new System.Drawing.Size(177, 17);
            this.AutoReconnectCheckBox.TabIndex = 72;
            this.AutoReconnectCheckBox.Text = "Automatically reconnect session";
            this.AutoReconnectCheckBox.UseVisualStyleBackColor = true;
            this.AutoReconnectCheckBox.CheckedChanged += new System.EventHandler(this.AutoReconnectCheckBox_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(166, 265);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(71, 13);
            this.linkLabel1.TabIndex = 60;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "speedtest.net";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(33, 265);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(127, 13);
            this.label49.TabIndex = 61;
            this.label49.Text = "Test Your Upload Speed:";
            // 
            // totalBitrateLabel
            // 
            this.totalBitrateLabel.AutoSize = true;
            this.totalBitrateLabel.Location = new System.Drawing.Point(33, 241);
            this.totalBitrateLabel.Name = "totalBitrateLabel";
            this.totalBitrateLabel.Size = new System.Drawing.Size(177, 13);
            this.totalBitrateLabel.TabIndex = 57;
            this.totalBitrateLabel.Text = "Required Upload Speed: 2128 kbps";
            // 
            // sessionAddServiceButton
            // 
            this.sessionAddServiceButton.FlatAppearance.BorderSize = 0;
            this.sessionAddServiceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.sessionAddServiceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.sessionAddServiceButton.Location = new System.Drawing.Point(392, 132);
            this.sessionAddServiceButton.Name = "sessionAddServiceButton";
            this.sessionAddServiceButton.Size = new System.Drawing.Size(142, 23);
            this.sessionAddServiceButton.TabIndex = 71;
            this.sessionAddServiceButton.Text = "Add";
            this.sessionAddServiceButton.Click += new System.EventHandler(this.sessionAddServiceButton_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(36, 132);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(350, 94);
            this.checkedListBox1.TabIndex = 69;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.checkedListBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseClick);
            // 
            // smartLabel1
            // 
            this.smartLabel1.Location = new System.Drawing.Point(0, 97);
            this.smartLabel1.Name = "smartLabel1";
            this.smartLabel1.Size = new System.Drawing.Size(588, 23);
            this.smartLabel1.TabIndex = 70;
            this.smartLabel1.Text = "Durr";
            this.smartLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sessionAddEncodeButton
            // 
            this.sessionAddEncodeButton.FlatAppearance.BorderSize = 0;
            this.sessionAddEncodeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.sessionAddEncodeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.sessionAddEncodeButton.Location = new System.Drawing.Point(392, 35);
            this.sessionAddEncodeButton.Name = "sessionAddEncodeButton";
            this.sessionAddEncodeButton.Size = new System.Drawing.Size(142, 23);
            this.sessionAddEncodeButton.TabIndex = 69;
            this.sessionAddEncodeButton.Text = "Add";
            this.sessionAddEncodeButton.Click += new System.EventHandler(this.sessionAddEncodeButton_Click);
            // 
            // label41
            // 
            this.label41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label41.Location = new System.Drawing.Point(20, 34);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(103, 25);
            this.label41.TabIndex = 60;
            this.label41.Text = "Encoder Profile:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sessionEncoderBox
            // 
            this.sessionEncoderBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sessionEncoderBox.FormattingEnabled = true;
            this.sessionEncoderBox.Location = new System.Drawing.Point(128, 35);
            this.sessionEncoderBox.Name = "sessionEncoderBox";
            this.sessionEncoderBox.Size = new System.Drawing.Size(258, 21);
            this.sessionEncoderBox.TabIndex = 61;
            this.sessionEncoderBox.SelectedIndexChanged += new System.EventHandler(this.sessionEncoderBox_SelectedIndexChanged);
            this.sessionEncoderBox.Click += new System.EventHandler(this.sessionEncoderBox_Click);
            // 
            // delayBox
            // 
            this.delayBox.Location = new System.Drawing.Point(481, 167);
            this.delayBox.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.delayBox.Name = "delayBox";
            this.delayBox.Size = new System.Drawing.Size(53, 20);
            this.delayBox.TabIndex = 57;
            this.delayBox.ValueChanged += new System.EventHandler(this.delayBox_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label26.Location = new System.Drawing.Point(389, 169);
            this.label26.Name = "label26";
            this.label26.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label26.Size = new System.Drawing.Size(86, 13);
            this.label26.TabIndex = 56;
            this.label26.Text = "Delay (seconds):";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label39
            // 
            this.label39.Dock = System.Windows.Forms.DockStyle.Top;
            this.label39.Location = new System.Drawing.Point(0, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(588, 23);
            this.label39.TabIndex = 55;
            this.label39.Text = "Durr";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sessionTopPanel
            // 
            this.sessionTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sessionTopPanel.Location = new System.Drawing.Point(0, 0);
            this.sessionTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.sessionTopPanel.Name = "sessionTopPanel";
            this.sessionTopPanel.Size = new System.Drawing.Size(588, 29);
            this.sessionTopPanel.TabIndex = 1;
            // 
            // SessionConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.sessionBotPanel);
            this.Controls.Add(this.sessionTopPanel);
            this.Name = "SessionConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.sessionBotPanel.ResumeLayout(false);
            this.sessionBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RetryCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel sessionBotPanel;
        private System.Windows.Forms.Label totalBitrateLabel;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button sessionAddEncodeButton;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox sessionEncoderBox;
        private System.Windows.Forms.NumericUpDown delayBox;
        private System.Windows.Forms.Label label26;
        private Core.LightLabel label39;
        private System.Windows.Forms.Panel sessionTopPanel;
        private Core.LightLabel smartLabel1;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Button sessionAddServiceButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown RetryCounter;
        private System.Windows.Forms.CheckBox AutoReconnectCheckBox;
        private System.Windows.Forms.LinkLabel twitchMobileLinkLabel;
        private System.Windows.Forms.Label twitchMobileLabel;
        private System.Windows.Forms.Label encodeSettingsValueLabel;
        private System.Windows.Forms.Label encodeSettingsLabel;
    }
}

#pragma warning restore 1591
