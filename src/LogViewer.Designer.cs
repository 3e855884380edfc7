using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;

namespace FFsplit
{
    partial class LogViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            CloseButton = new Button();
            LogTextBox = new RichTextBox();
            button1 = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.DimGray;
            panel1.Controls.Add(button1);
            panel1.Controls.Add(CloseButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 261);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(693, 28);
            panel1.TabIndex = 1;
            // 
            // CloseButton
            // 
            CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            CloseButton.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            CloseButton.FlatAppearance.BorderSize = 0;
            CloseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            CloseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            CloseButton.FlatStyle = FlatStyle.Flat;
            CloseButton.ForeColor = System.Drawing.Color.White;
            CloseButton.Location = new System.Drawing.Point(584, 3);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(103, 23);
            CloseButton.TabIndex = 0;
            CloseButton.Text = "Close";
            CloseButton.UseVisualStyleBackColor = false;
            CloseButton.Click += new System.EventHandler(CloseButton_Click);
            // 
            // LogTextBox
            // 
            LogTextBox.Dock = DockStyle.Fill;
            LogTextBox.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LogTextBox.Location = new System.Drawing.Point(0, 0);
            LogTextBox.Name = "LogTextBox";
            LogTextBox.ReadOnly = true;
            LogTextBox.Size = new System.Drawing.Size(693, 261);
            LogTextBox.TabIndex = 1;
            LogTextBox.Text = "";
            // 
            // button1
            // 
            button1.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            button1.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            button1.FlatStyle = FlatStyle.Flat;
            button1.ForeColor = System.Drawing.Color.White;
            button1.Location = new System.Drawing.Point(475, 3);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(103, 23);
            button1.TabIndex = 1;
            button1.Text = "Create Debug Log";
            button1.UseVisualStyleBackColor = false;
            button1.Click += new System.EventHandler(button1_Click_1);
            // 
            // LogViewer
            // 
            AcceptButton = CloseButton;
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(693, 289);
            Controls.Add(LogTextBox);
            Controls.Add(panel1);
            Name = "LogViewer";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "LogViewer";
            Load += new System.EventHandler(LogViewer_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        private void button1_Click_1(object sender, System.EventArgs e)
        {
            Clipboard.SetText(Log.CreateDebugLog());
            var alert = new DialogBox("Debuglog", "Debug Log copied to clipboard");
            alert.ShowDialog(Global.Main);
        }

        #endregion

        private async void LogUpdater()
        {
            try
            {
                var i = 0;
                while (Visible)
                {
                    for (; i < Log.LogList.Count; i++)
                    {
                        var entry = Log.LogList[i];
                        if (entry == null || entry.Message.Contains("rtmp"))
                            continue;
                        foreach (var msg in entry.Message.Split('\n'))
                        {
                            LogTextBox.AppendText($"[{entry.LogTime}] \t {msg} \n");
                        }
                    }
                    await Task.Delay(1000);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(@"Logwriter Crahsed" + '\n' + e);
            }

        }
        private Panel panel1;
        private Button CloseButton;
        private RichTextBox LogTextBox;
        private Button button1;

    }
}
