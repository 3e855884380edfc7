namespace FFsplit.Controls.Config {
    partial class OtherConfig {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherConfig));
            this.otherTopPanel = new System.Windows.Forms.Panel();
            this.otherBotLeftPanel = new System.Windows.Forms.Panel();
            this.videoAdapterComboBox = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.DisableAeroAutoCheckBox = new System.Windows.Forms.CheckBox();
            this.ResetSettingsButton = new System.Windows.Forms.Button();
            this.MinimizeToTrayCheckBox = new System.Windows.Forms.CheckBox();
            this.AeroExplanationLabel = new System.Windows.Forms.Label();
            this.ffmpegLocationLabel = new System.Windows.Forms.Label();
            this.ShowExitDialogsBox = new System.Windows.Forms.CheckBox();
            this.BrowseDefaultFFmpegLocationButton = new System.Windows.Forms.Button();
            this.CheckBetaUpdates = new System.Windows.Forms.CheckBox();
            this.ffmpegDefaultLocationBox = new System.Windows.Forms.TextBox();
            this.ShowDeleteDialogsBox = new System.Windows.Forms.CheckBox();
            this.DisableAeroCheckBox = new System.Windows.Forms.CheckBox();
            this.CheckUpdateButton = new System.Windows.Forms.Button();
            this.label36 = new FFsplit.Core.LightLabel();
            this.CheckStartupBox = new System.Windows.Forms.CheckBox();
            this.otherBotLeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // otherTopPanel
            // 
            this.otherTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.otherTopPanel.Location = new System.Drawing.Point(0, 0);
            this.otherTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.otherTopPanel.Name = "otherTopPanel";
            this.otherTopPanel.Size = new System.Drawing.Size(588, 29);
            this.otherTopPanel.TabIndex = 2;
            // 
            // otherBotLeftPanel
            // 
            this.otherBotLeftPanel.Controls.Add(this.videoAdapterComboBox);
            this.otherBotLeftPanel.Controls.Add(this.label33);
            this.otherBotLeftPanel.Controls.Add(this.DisableAeroAutoCheckBox);
            this.otherBotLeftPanel.Controls.Add(this.ResetSettingsButton);
            this.otherBotLeftPanel.Controls.Add(this.MinimizeToTrayCheckBox);
            this.otherBotLeftPanel.Controls.Add(this.AeroExplanationLabel);
            this.otherBotLeftPanel.Controls.Add(this.ffmpegLocationLabel);
            this.otherBotLeftPanel.Controls.Add(this.ShowExitDialogsBox);
            this.otherBotLeftPanel.Controls.Add(this.BrowseDefaultFFmpegLocationButton);
            this.otherBotLeftPanel.Controls.Add(this.CheckBetaUpdates);
            this.otherBotLeftPanel.Controls.Add(this.ffmpegDefaultLocationBox);
            this.otherBotLeftPanel.Controls.Add(this.ShowDeleteDialogsBox);
            this.otherBotLeftPanel.Controls.Add(this.DisableAeroCheckBox);
            this.otherBotLeftPanel.Controls.Add(this.CheckUpdateButton);
            this.otherBotLeftPanel.Controls.Add(this.label36);
            this.otherBotLeftPanel.Controls.Add(this.CheckStartupBox);
            this.otherBotLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.otherBotLeftPanel.Location = new System.Drawing.Point(0, 29);
            this.otherBotLeftPanel.Name = "otherBotLeftPanel";
            this.otherBotLeftPanel.Size = new System.Drawing.Size(588, 366);
            this.otherBotLeftPanel.TabIndex = 3;
            // 
            // videoAdapterComboBox
            // 
            this.videoAdapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.videoAdapterComboBox.FormattingEnabled = true;
            this.videoAdapterComboBox.Location = new System.Drawing.Point(113, 202);
            this.videoAdapterComboBox.Name = "videoAdapterComboBox";
            this.videoAdapterComboBox.Size = new System.Drawing.Size(193, 21);
            this.videoAdapterComboBox.TabIndex = 59;
            this.videoAdapterComboBox.SelectedIndexChanged += new System.EventHandler(this.videoAdapterComboBox_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(18, 205);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 13);
            this.label33.TabIndex = 58;
            this.label33.Text = "Video Adapter:";
            // 
            // DisableAeroAutoCheckBox
            // 
            this.DisableAeroAutoCheckBox.AutoSize = true;
            this.DisableAeroAutoCheckBox.Enabled = false;
            this.DisableAeroAutoCheckBox.Location = new System.Drawing.Point(21, 38);
            this.DisableAeroAutoCheckBox.Name = "DisableAeroAutoCheckBox";
            this.DisableAeroAutoCheckBox.Size = new System.Drawing.Size(273, 17);
            this.DisableAeroAutoCheckBox.TabIndex = 63;
            this.DisableAeroAutoCheckBox.Text = "Disable Windows Aero automatically (recommended)";
            this.DisableAeroAutoCheckBox.UseVisualStyleBackColor = true;
            this.DisableAeroAutoCheckBox.CheckedChanged += new System.EventHandler(this.DisableAeroAutoCheckBox_CheckedChanged);
            // 
            // ResetSettingsButton
            // 
            this.ResetSettingsButton.FlatAppearance.BorderSize = 0;
            this.ResetSettingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.ResetSettingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.ResetSettingsButton.Location = new System.Drawing.Point(398, 200);
            this.ResetSettingsButton.Name = "ResetSettingsButton";
            this.ResetSettingsButton.Size = new System.Drawing.Size(163, 23);
            this.ResetSettingsButton.TabIndex = 62;
            this.ResetSettingsButton.Text = "Reset All Settings...";
            this.ResetSettingsButton.Click += new System.EventHandler(this.ResetSettingsButton_Click);
            // 
            // MinimizeToTrayCheckBox
            // 
            this.MinimizeToTrayCheckBox.AutoSize = true;
            this.MinimizeToTrayCheckBox.Location = new System.Drawing.Point(21, 84);
            this.MinimizeToTrayCheckBox.Name = "MinimizeToTrayCheckBox";
            this.MinimizeToTrayCheckBox.Size = new System.Drawing.Size(166, 17);
            this.MinimizeToTrayCheckBox.TabIndex = 61;
            this.MinimizeToTrayCheckBox.Text = "Minimize FFsplit to system tray";
            this.MinimizeToTrayCheckBox.UseVisualStyleBackColor = true;
            this.MinimizeToTrayCheckBox.CheckedChanged += new System.EventHandler(this.MinimizeToTrayCheckBox_CheckedChanged);
            // 
            // AeroExplanationLabel
            // 
            this.AeroExplanationLabel.Location = new System.Drawing.Point(18, 307);
            this.AeroExplanationLabel.Name = "AeroExplanationLabel";
            this.AeroExplanationLabel.Size = new System.Drawing.Size(556, 50);
            this.AeroExplanationLabel.TabIndex = 60;
            this.AeroExplanationLabel.Text = resources.GetString("AeroExplanationLabel.Text");
            // 
            // ffmpegLocationLabel
            // 
            this.ffmpegLocationLabel.AutoSize = true;
            this.ffmpegLocationLabel.Location = new System.Drawing.Point(18, 246);
            this.ffmpegLocationLabel.Name = "ffmpegLocationLabel";
            this.ffmpegLocationLabel.Size = new System.Drawing.Size(226, 13);
            this.ffmpegLocationLabel.TabIndex = 13;
            this.ffmpegLocationLabel.Text = "Custom FFmpeg Location (32-bit binaries only):";
            // 
            // ShowExitDialogsBox
            // 
            this.ShowExitDialogsBox.AutoSize = true;
            this.ShowExitDialogsBox.Location = new System.Drawing.Point(378, 61);
            this.ShowExitDialogsBox.Name = "ShowExitDialogsBox";
            this.ShowExitDialogsBox.Size = new System.Drawing.Size(169, 17);
            this.ShowExitDialogsBox.TabIndex = 59;
            this.ShowExitDialogsBox.Text = "Show Exit confirmation dialogs";
            this.ShowExitDialogsBox.CheckedChanged += new System.EventHandler(this.ShowExitDialogsBox_CheckedChanged);
            // 
            // BrowseDefaultFFmpegLocationButton
            // 
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.BorderSize = 0;
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.BrowseDefaultFFmpegLocationButton.Location = new System.Drawing.Point(465, 260);
            this.BrowseDefaultFFmpegLocationButton.Name = "BrowseDefaultFFmpegLocationButton";
            this.BrowseDefaultFFmpegLocationButton.Size = new System.Drawing.Size(91, 23);
            this.BrowseDefaultFFmpegLocationButton.TabIndex = 12;
            this.BrowseDefaultFFmpegLocationButton.Text = "Browse...";
            this.BrowseDefaultFFmpegLocationButton.Click += new System.EventHandler(this.BrowseDefaultFFmpegLocationButton_Click);
            // 
            // CheckBetaUpdates
            // 
            this.CheckBetaUpdates.AutoSize = true;
            this.CheckBetaUpdates.Checked = true;
            this.CheckBetaUpdates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBetaUpdates.Enabled = false;
            this.CheckBetaUpdates.Location = new System.Drawing.Point(21, 170);
            this.CheckBetaUpdates.Name = "CheckBetaUpdates";
            this.CheckBetaUpdates.Size = new System.Drawing.Size(130, 17);
            this.CheckBetaUpdates.TabIndex = 58;
            this.CheckBetaUpdates.Text = "Opt-in for test updates";
            this.CheckBetaUpdates.CheckedChanged += new System.EventHandler(this.BetaOptIn_CheckedChanged);
            // 
            // ffmpegDefaultLocationBox
            // 
            this.ffmpegDefaultLocationBox.Location = new System.Drawing.Point(21, 262);
            this.ffmpegDefaultLocationBox.Name = "ffmpegDefaultLocationBox";
            this.ffmpegDefaultLocationBox.Size = new System.Drawing.Size(438, 20);
            this.ffmpegDefaultLocationBox.TabIndex = 11;
            this.ffmpegDefaultLocationBox.Text = "C:\\FFsplit\\FFmpeg.exe";
            this.ffmpegDefaultLocationBox.TextChanged += new System.EventHandler(this.ffmpegDefaultLocationBox_TextChanged);
            // 
            // ShowDeleteDialogsBox
            // 
            this.ShowDeleteDialogsBox.AutoSize = true;
            this.ShowDeleteDialogsBox.Location = new System.Drawing.Point(378, 38);
            this.ShowDeleteDialogsBox.Name = "ShowDeleteDialogsBox";
            this.ShowDeleteDialogsBox.Size = new System.Drawing.Size(183, 17);
            this.ShowDeleteDialogsBox.TabIndex = 57;
            this.ShowDeleteDialogsBox.Text = "Show Delete confirmation dialogs";
            this.ShowDeleteDialogsBox.ThreeState = true;
            this.ShowDeleteDialogsBox.CheckStateChanged += new System.EventHandler(this.ShowDeleteDialogsBox_CheckStateChanged);
            // 
            // DisableAeroCheckBox
            // 
            this.DisableAeroCheckBox.AutoSize = true;
            this.DisableAeroCheckBox.Location = new System.Drawing.Point(21, 61);
            this.DisableAeroCheckBox.Name = "DisableAeroCheckBox";
            this.DisableAeroCheckBox.Size = new System.Drawing.Size(137, 17);
            this.DisableAeroCheckBox.TabIndex = 22;
            this.DisableAeroCheckBox.Text = "Disable Windows Aero*";
            this.DisableAeroCheckBox.CheckedChanged += new System.EventHandler(this.DisableAeroCheckBox_CheckedChanged);
            // 
            // CheckUpdateButton
            // 
            this.CheckUpdateButton.FlatAppearance.BorderSize = 0;
            this.CheckUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.CheckUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.CheckUpdateButton.Location = new System.Drawing.Point(21, 118);
            this.CheckUpdateButton.Name = "CheckUpdateButton";
            this.CheckUpdateButton.Size = new System.Drawing.Size(205, 23);
            this.CheckUpdateButton.TabIndex = 3;
            this.CheckUpdateButton.Text = "Check for updates...";
            this.CheckUpdateButton.Click += new System.EventHandler(this.CheckUpdateButton_Click);
            // 
            // label36
            // 
            this.label36.Dock = System.Windows.Forms.DockStyle.Top;
            this.label36.Location = new System.Drawing.Point(0, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(588, 23);
            this.label36.TabIndex = 56;
            this.label36.Text = "Program Settings";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckStartupBox
            // 
            this.CheckStartupBox.AutoSize = true;
            this.CheckStartupBox.Location = new System.Drawing.Point(21, 147);
            this.CheckStartupBox.Name = "CheckStartupBox";
            this.CheckStartupBox.Size = new System.Drawing.Size(212, 17);
            this.CheckStartupBox.TabIndex = 2;
            this.CheckStartupBox.Text = "Automatically check updates on startup";
            this.CheckStartupBox.CheckedChanged += new System.EventHandler(this.CheckStartupBox_CheckedChanged);
            // 
            // OtherConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.otherBotLeftPanel);
            this.Controls.Add(this.otherTopPanel);
            this.Name = "OtherConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.otherBotLeftPanel.ResumeLayout(false);
            this.otherBotLeftPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel otherTopPanel;
        private System.Windows.Forms.Panel otherBotLeftPanel;
        private System.Windows.Forms.CheckBox ShowDeleteDialogsBox;
        private System.Windows.Forms.CheckBox DisableAeroCheckBox;
        private System.Windows.Forms.Button CheckUpdateButton;
        private System.Windows.Forms.CheckBox CheckStartupBox;
        private System.Windows.Forms.Label ffmpegLocationLabel;
        private System.Windows.Forms.Button BrowseDefaultFFmpegLocationButton;
        private System.Windows.Forms.TextBox ffmpegDefaultLocationBox;
        private System.Windows.Forms.CheckBox CheckBetaUpdates;
        private FFsplit.Core.LightLabel label36;
        private System.Windows.Forms.CheckBox ShowExitDialogsBox;
        private System.Windows.Forms.Label AeroExplanationLabel;
        private System.Windows.Forms.CheckBox MinimizeToTrayCheckBox;
        private System.Windows.Forms.Button ResetSettingsButton;
        private System.Windows.Forms.CheckBox DisableAeroAutoCheckBox;
        private System.Windows.Forms.ComboBox videoAdapterComboBox;
        private System.Windows.Forms.Label label33;
    }
}
