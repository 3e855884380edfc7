namespace FFsplit.ConfigControls
{
    partial class ServiceConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.serviceTopPanel = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.DeleteServiceButton = new System.Windows.Forms.Button();
            this.ServiceProfileBox = new System.Windows.Forms.ComboBox();
            this.NewServiceButton = new System.Windows.Forms.Button();
            this.serviceProfileBotPanel = new System.Windows.Forms.Panel();
            this.ConnectTwitchButton = new System.Windows.Forms.Button();
            this.StreamInfoLabel = new System.Windows.Forms.Label();
            this.ServerTextBox = new System.Windows.Forms.TextBox();
            this.verifyLabel = new System.Windows.Forms.Label();
            this.VerifyButton = new System.Windows.Forms.Button();
            this.OutputTypeLabel = new System.Windows.Forms.Label();
            this.outputTypeComboBox = new System.Windows.Forms.ComboBox();
            this.serviceProfileLabel = new FFsplit.Classes.LightLabel();
            this.ServerListBox = new System.Windows.Forms.ComboBox();
            this.UserEmailLabel = new System.Windows.Forms.Label();
            this.FMLEButton = new System.Windows.Forms.Button();
            this.GetKeyButton = new System.Windows.Forms.Button();
            this.StreamServiceBox = new System.Windows.Forms.ComboBox();
            this.StreamKeyLabel = new System.Windows.Forms.Label();
            this.BestServerButton = new System.Windows.Forms.Button();
            this.StreamKeyBox = new System.Windows.Forms.TextBox();
            this.ServerLabel = new System.Windows.Forms.Label();
            this.StreamServiceLabel = new System.Windows.Forms.Label();
            this.UserEmailBox = new System.Windows.Forms.TextBox();
            this.PingCheckThread = new System.ComponentModel.BackgroundWorker();
            this.VerifyThread = new System.ComponentModel.BackgroundWorker();
            this.serviceTopPanel.SuspendLayout();
            this.serviceProfileBotPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serviceTopPanel
            // 
            this.serviceTopPanel.Controls.Add(this.label19);
            this.serviceTopPanel.Controls.Add(this.DeleteServiceButton);
            this.serviceTopPanel.Controls.Add(this.ServiceProfileBox);
            this.serviceTopPanel.Controls.Add(this.NewServiceButton);
            this.serviceTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.serviceTopPanel.Location = new System.Drawing.Point(0, 0);
            this.serviceTopPanel.Name = "serviceTopPanel";
            this.serviceTopPanel.Size = new System.Drawing.Size(588, 29);
            this.serviceTopPanel.TabIndex = 39;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(29, 2);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label19.Size = new System.Drawing.Size(86, 23);
            this.label19.TabIndex = 56;
            this.label19.Text = "Service Profile:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DeleteServiceButton
            // 
            this.DeleteServiceButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.DeleteServiceButton.FlatAppearance.BorderSize = 0;
            this.DeleteServiceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.DeleteServiceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.DeleteServiceButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.DeleteServiceButton.Location = new System.Drawing.Point(522, 2);
            this.DeleteServiceButton.Name = "DeleteServiceButton";
            this.DeleteServiceButton.Size = new System.Drawing.Size(54, 23);
            this.DeleteServiceButton.TabIndex = 33;
            this.DeleteServiceButton.Text = "Delete";
            this.DeleteServiceButton.Click += new System.EventHandler(this.DeleteServiceButton_Click);
            // 
            // ServiceProfileBox
            // 
            this.ServiceProfileBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.ServiceProfileBox.FormattingEnabled = true;
            this.ServiceProfileBox.Location = new System.Drawing.Point(120, 2);
            this.ServiceProfileBox.Name = "ServiceProfileBox";
            this.ServiceProfileBox.Size = new System.Drawing.Size(334, 21);
            this.ServiceProfileBox.TabIndex = 35;
            this.ServiceProfileBox.SelectedIndexChanged += new System.EventHandler(this.ServiceProfileBox_SelectedIndexChanged);
            this.ServiceProfileBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ServiceProfileBox_KeyUp);
            // 
            // NewServiceButton
            // 
            this.NewServiceButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.NewServiceButton.FlatAppearance.BorderSize = 0;
            this.NewServiceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.NewServiceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.NewServiceButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.NewServiceButton.Location = new System.Drawing.Point(462, 2);
            this.NewServiceButton.Name = "NewServiceButton";
            this.NewServiceButton.Size = new System.Drawing.Size(54, 23);
            this.NewServiceButton.TabIndex = 34;
            this.NewServiceButton.Text = "New";
            this.NewServiceButton.Click += new System.EventHandler(this.NewServiceButton_Click);
            // 
            // serviceProfileBotPanel
            // 
            this.serviceProfileBotPanel.Controls.Add(this.ConnectTwitchButton);
            this.serviceProfileBotPanel.Controls.Add(this.StreamInfoLabel);
            this.serviceProfileBotPanel.Controls.Add(this.ServerTextBox);
            this.serviceProfileBotPanel.Controls.Add(this.verifyLabel);
            this.serviceProfileBotPanel.Controls.Add(this.VerifyButton);
            this.serviceProfileBotPanel.Controls.Add(this.OutputTypeLabel);
            this.serviceProfileBotPanel.Controls.Add(this.outputTypeComboBox);
            this.serviceProfileBotPanel.Controls.Add(this.serviceProfileLabel);
            this.serviceProfileBotPanel.Controls.Add(this.ServerListBox);
            this.serviceProfileBotPanel.Controls.Add(this.UserEmailLabel);
            this.serviceProfileBotPanel.Controls.Add(this.FMLEButton);
            this.serviceProfileBotPanel.Controls.Add(this.GetKeyButton);
            this.serviceProfileBotPanel.Controls.Add(this.StreamServiceBox);
            this.serviceProfileBotPanel.Controls.Add(this.StreamKeyLabel);
            this.serviceProfileBotPanel.Controls.Add(this.BestServerButton);
            this.serviceProfileBotPanel.Controls.Add(this.StreamKeyBox);
            this.serviceProfileBotPanel.Controls.Add(this.ServerLabel);
            this.serviceProfileBotPanel.Controls.Add(this.StreamServiceLabel);
            this.serviceProfileBotPanel.Controls.Add(this.UserEmailBox);
            this.serviceProfileBotPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.serviceProfileBotPanel.Location = new System.Drawing.Point(0, 29);
            this.serviceProfileBotPanel.Name = "serviceProfileBotPanel";
            this.serviceProfileBotPanel.Size = new System.Drawing.Size(588, 366);
            this.serviceProfileBotPanel.TabIndex = 40;
            // 
            // ConnectTwitchButton
            // 
            this.ConnectTwitchButton.AutoSize = true;
            this.ConnectTwitchButton.BackColor = System.Drawing.Color.Transparent;
            this.ConnectTwitchButton.BackgroundImage = global::FFsplit.Properties.Resources.ConnectWithTwitch;
            this.ConnectTwitchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ConnectTwitchButton.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.ConnectTwitchButton.FlatAppearance.BorderSize = 0;
            this.ConnectTwitchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.ConnectTwitchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.ConnectTwitchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConnectTwitchButton.Location = new System.Drawing.Point(284, 156);
            this.ConnectTwitchButton.Margin = new System.Windows.Forms.Padding(0);
            this.ConnectTwitchButton.Name = "ConnectTwitchButton";
            this.ConnectTwitchButton.Size = new System.Drawing.Size(170, 32);
            this.ConnectTwitchButton.TabIndex = 61;
            this.ConnectTwitchButton.UseVisualStyleBackColor = false;
            this.ConnectTwitchButton.Click += new System.EventHandler(this.ConnectTwitchButton_Click);
            this.ConnectTwitchButton.MouseEnter += new System.EventHandler(this.ConnectTwitchButton_MouseEnter);
            this.ConnectTwitchButton.MouseLeave += new System.EventHandler(this.ConnectTwitchButton_MouseLeave);
            // 
            // StreamInfoLabel
            // 
            this.StreamInfoLabel.AutoSize = true;
            this.StreamInfoLabel.Location = new System.Drawing.Point(117, 166);
            this.StreamInfoLabel.Name = "StreamInfoLabel";
            this.StreamInfoLabel.Size = new System.Drawing.Size(129, 13);
            this.StreamInfoLabel.TabIndex = 60;
            this.StreamInfoLabel.Text = "Enter Stream Key or Auth:";
            // 
            // ServerTextBox
            // 
            this.ServerTextBox.Enabled = false;
            this.ServerTextBox.Location = new System.Drawing.Point(120, 60);
            this.ServerTextBox.Name = "ServerTextBox";
            this.ServerTextBox.Size = new System.Drawing.Size(334, 20);
            this.ServerTextBox.TabIndex = 59;
            this.ServerTextBox.Visible = false;
            this.ServerTextBox.TextChanged += new System.EventHandler(this.ServerTextBox_TextChanged);
            // 
            // verifyLabel
            // 
            this.verifyLabel.AutoSize = true;
            this.verifyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.verifyLabel.ForeColor = System.Drawing.Color.FromArgb(147, 23, 23);
            this.verifyLabel.Location = new System.Drawing.Point(117, 133);
            this.verifyLabel.Name = "verifyLabel";
            this.verifyLabel.Size = new System.Drawing.Size(135, 13);
            this.verifyLabel.TabIndex = 58;
            this.verifyLabel.Text = "Service is not verified.";
            // 
            // VerifyButton
            // 
            this.VerifyButton.Enabled = false;
            this.VerifyButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.VerifyButton.FlatAppearance.BorderSize = 0;
            this.VerifyButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.VerifyButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.VerifyButton.Location = new System.Drawing.Point(462, 106);
            this.VerifyButton.Margin = new System.Windows.Forms.Padding(0);
            this.VerifyButton.Name = "VerifyButton";
            this.VerifyButton.Size = new System.Drawing.Size(115, 23);
            this.VerifyButton.TabIndex = 57;
            this.VerifyButton.Text = "Verify...";
            this.VerifyButton.Click += new System.EventHandler(this.VerifyButton_Click);
            // 
            // OutputTypeLabel
            // 
            this.OutputTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OutputTypeLabel.Location = new System.Drawing.Point(3, 249);
            this.OutputTypeLabel.Name = "OutputTypeLabel";
            this.OutputTypeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.OutputTypeLabel.Size = new System.Drawing.Size(112, 23);
            this.OutputTypeLabel.TabIndex = 56;
            this.OutputTypeLabel.Text = "Output Type:";
            this.OutputTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // outputTypeComboBox
            // 
            this.outputTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputTypeComboBox.FormattingEnabled = true;
            this.outputTypeComboBox.Items.AddRange(new object[] {
            "Video and Audio",
            "Video Only",
            "Audio Only"});
            this.outputTypeComboBox.Location = new System.Drawing.Point(120, 251);
            this.outputTypeComboBox.Name = "outputTypeComboBox";
            this.outputTypeComboBox.Size = new System.Drawing.Size(334, 21);
            this.outputTypeComboBox.TabIndex = 0;
            this.outputTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.outputTypeComboBox_SelectedIndexChanged);
            // 
            // serviceProfileLabel
            // 
            this.serviceProfileLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.serviceProfileLabel.Location = new System.Drawing.Point(0, 0);
            this.serviceProfileLabel.Name = "serviceProfileLabel";
            this.serviceProfileLabel.Size = new System.Drawing.Size(588, 23);
            this.serviceProfileLabel.TabIndex = 31;
            this.serviceProfileLabel.Text = "Service Profile";
            this.serviceProfileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ServerListBox
            // 
            this.ServerListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ServerListBox.FormattingEnabled = true;
            this.ServerListBox.Location = new System.Drawing.Point(120, 69);
            this.ServerListBox.Name = "ServerListBox";
            this.ServerListBox.Size = new System.Drawing.Size(334, 21);
            this.ServerListBox.TabIndex = 34;
            this.ServerListBox.SelectedIndexChanged += new System.EventHandler(this.ServerListBox_SelectedIndexChanged);
            // 
            // UserEmailLabel
            // 
            this.UserEmailLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UserEmailLabel.Location = new System.Drawing.Point(3, 213);
            this.UserEmailLabel.Name = "UserEmailLabel";
            this.UserEmailLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.UserEmailLabel.Size = new System.Drawing.Size(112, 23);
            this.UserEmailLabel.TabIndex = 33;
            this.UserEmailLabel.Text = "Username:";
            this.UserEmailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FMLEButton
            // 
            this.FMLEButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.FMLEButton.FlatAppearance.BorderSize = 0;
            this.FMLEButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.FMLEButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.FMLEButton.Location = new System.Drawing.Point(462, 31);
            this.FMLEButton.Name = "FMLEButton";
            this.FMLEButton.Size = new System.Drawing.Size(115, 23);
            this.FMLEButton.TabIndex = 44;
            this.FMLEButton.Text = "Import FMLE XML";
            this.FMLEButton.Click += new System.EventHandler(this.FMLEButton_Click);
            // 
            // GetKeyButton
            // 
            this.GetKeyButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.GetKeyButton.FlatAppearance.BorderSize = 0;
            this.GetKeyButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.GetKeyButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.GetKeyButton.Location = new System.Drawing.Point(315, 161);
            this.GetKeyButton.Margin = new System.Windows.Forms.Padding(0);
            this.GetKeyButton.Name = "GetKeyButton";
            this.GetKeyButton.Size = new System.Drawing.Size(114, 23);
            this.GetKeyButton.TabIndex = 45;
            this.GetKeyButton.Text = "Retrieve Key";
            this.GetKeyButton.Click += new System.EventHandler(this.GetKeyButton_Click);
            // 
            // StreamServiceBox
            // 
            this.StreamServiceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StreamServiceBox.FormattingEnabled = true;
            this.StreamServiceBox.Location = new System.Drawing.Point(120, 31);
            this.StreamServiceBox.Name = "StreamServiceBox";
            this.StreamServiceBox.Size = new System.Drawing.Size(334, 21);
            this.StreamServiceBox.TabIndex = 30;
            this.StreamServiceBox.SelectedIndexChanged += new System.EventHandler(this.StreamServiceBox_SelectedIndexChanged);
            // 
            // StreamKeyLabel
            // 
            this.StreamKeyLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StreamKeyLabel.Location = new System.Drawing.Point(3, 104);
            this.StreamKeyLabel.Name = "StreamKeyLabel";
            this.StreamKeyLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StreamKeyLabel.Size = new System.Drawing.Size(112, 23);
            this.StreamKeyLabel.TabIndex = 32;
            this.StreamKeyLabel.Text = "Stream Name/Key:";
            this.StreamKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BestServerButton
            // 
            this.BestServerButton.Enabled = false;
            this.BestServerButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.BestServerButton.FlatAppearance.BorderSize = 0;
            this.BestServerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BestServerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.BestServerButton.Location = new System.Drawing.Point(462, 69);
            this.BestServerButton.Name = "BestServerButton";
            this.BestServerButton.Size = new System.Drawing.Size(115, 23);
            this.BestServerButton.TabIndex = 43;
            this.BestServerButton.Text = "Find Best Server";
            this.BestServerButton.Click += new System.EventHandler(this.BestServerButton_Click);
            // 
            // StreamKeyBox
            // 
            this.StreamKeyBox.Location = new System.Drawing.Point(120, 106);
            this.StreamKeyBox.Name = "StreamKeyBox";
            this.StreamKeyBox.Size = new System.Drawing.Size(334, 20);
            this.StreamKeyBox.TabIndex = 35;
            this.StreamKeyBox.TextChanged += new System.EventHandler(this.StreamKeyBox_TextChanged);
            // 
            // ServerLabel
            // 
            this.ServerLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ServerLabel.Location = new System.Drawing.Point(3, 68);
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ServerLabel.Size = new System.Drawing.Size(112, 23);
            this.ServerLabel.TabIndex = 31;
            this.ServerLabel.Text = "Server:";
            this.ServerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StreamServiceLabel
            // 
            this.StreamServiceLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StreamServiceLabel.Location = new System.Drawing.Point(3, 30);
            this.StreamServiceLabel.Name = "StreamServiceLabel";
            this.StreamServiceLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StreamServiceLabel.Size = new System.Drawing.Size(112, 23);
            this.StreamServiceLabel.TabIndex = 29;
            this.StreamServiceLabel.Text = "Streaming Service:";
            this.StreamServiceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserEmailBox
            // 
            this.UserEmailBox.Location = new System.Drawing.Point(120, 215);
            this.UserEmailBox.Name = "UserEmailBox";
            this.UserEmailBox.Size = new System.Drawing.Size(334, 20);
            this.UserEmailBox.TabIndex = 36;
            this.UserEmailBox.TextChanged += new System.EventHandler(this.UserEmailBox_TextChanged);
            // 
            // PingCheckThread
            // 
            this.PingCheckThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PingCheckThread_DoWork);
            this.PingCheckThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PingCheckThread_RunWorkerCompleted);
            // 
            // VerifyThread
            // 
            this.VerifyThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.VerifyThread_DoWork);
            this.VerifyThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.VerifyThread_RunWorkerCompleted);
            // 
            // ServiceConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.serviceProfileBotPanel);
            this.Controls.Add(this.serviceTopPanel);
            this.Name = "ServiceConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.serviceTopPanel.ResumeLayout(false);
            this.serviceProfileBotPanel.ResumeLayout(false);
            this.serviceProfileBotPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel serviceTopPanel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button DeleteServiceButton;
        private System.Windows.Forms.ComboBox ServiceProfileBox;
        private System.Windows.Forms.Button NewServiceButton;
        private System.Windows.Forms.Panel serviceProfileBotPanel;
        private System.Windows.Forms.Button VerifyButton;
        private System.Windows.Forms.Label OutputTypeLabel;
        private System.Windows.Forms.ComboBox outputTypeComboBox;
        private System.Windows.Forms.ComboBox ServerListBox;
        private System.Windows.Forms.Label UserEmailLabel;
        private System.Windows.Forms.Button FMLEButton;
        private System.Windows.Forms.Button GetKeyButton;
        private System.Windows.Forms.ComboBox StreamServiceBox;
        private System.Windows.Forms.Label StreamKeyLabel;
        private System.Windows.Forms.Button BestServerButton;
        private System.Windows.Forms.TextBox StreamKeyBox;
        private System.Windows.Forms.Label ServerLabel;
        private System.Windows.Forms.Label StreamServiceLabel;
        private System.Windows.Forms.TextBox UserEmailBox;
        private System.ComponentModel.BackgroundWorker PingCheckThread;
        private System.ComponentModel.BackgroundWorker VerifyThread;
        private FFsplit.Classes.LightLabel serviceProfileLabel;
        private System.Windows.Forms.Label verifyLabel;
        private System.Windows.Forms.TextBox ServerTextBox;
        private System.Windows.Forms.Label StreamInfoLabel;
        private System.Windows.Forms.Button ConnectTwitchButton;
    }
}
