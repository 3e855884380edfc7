using System.ComponentModel;
using System.Windows.Forms;

namespace FFsplit
{
    partial class FFmpegForm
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
            components = new Container();
            panel1 = new Panel();
            CancelButton = new Button();
            AcceptButton = new Button();
            progressBar = new ProgressBar();
            bindingSource1 = new BindingSource(components);
            FFmpegInfoTextBox = new RichTextBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(bindingSource1)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(CancelButton);
            panel1.Controls.Add(AcceptButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 192);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(258, 44);
            panel1.TabIndex = 11;
            // 
            // CancelButton
            // 
            CancelButton.Location = new System.Drawing.Point(132, 7);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(120, 30);
            CancelButton.TabIndex = 2;
            CancelButton.Text = "Cancel";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += new System.EventHandler(CancelButton_Click);
            // 
            // AcceptButton
            // 
            AcceptButton.Location = new System.Drawing.Point(6, 7);
            AcceptButton.Name = "AcceptButton";
            AcceptButton.Size = new System.Drawing.Size(120, 30);
            AcceptButton.TabIndex = 1;
            AcceptButton.Text = "OK";
            AcceptButton.UseVisualStyleBackColor = true;
            AcceptButton.Click += new System.EventHandler(AcceptButton_Click);
            // 
            // progressBar
            // 
            progressBar.BackColor = System.Drawing.SystemColors.WindowText;
            progressBar.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            progressBar.Location = new System.Drawing.Point(6, 163);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(246, 30);
            progressBar.TabIndex = 14;
            progressBar.Visible = false;
            // 
            // FFmpegInfoTextBox
            // 
            FFmpegInfoTextBox.BorderStyle = BorderStyle.None;
            FFmpegInfoTextBox.Location = new System.Drawing.Point(6, 6);
            FFmpegInfoTextBox.Name = "FFmpegInfoTextBox";
            FFmpegInfoTextBox.ReadOnly = true;
            FFmpegInfoTextBox.Size = new System.Drawing.Size(246, 151);
            FFmpegInfoTextBox.TabIndex = 15;
            FFmpegInfoTextBox.Text = "";
            // 
            // FFmpegForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(258, 236);
            ControlBox = false;
            Controls.Add(FFmpegInfoTextBox);
            Controls.Add(progressBar);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FFmpegForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FFmpegForm";
            panel1.ResumeLayout(false);
            ((ISupportInitialize)(bindingSource1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Button CancelButton;
        private Button AcceptButton;
        private ProgressBar progressBar;
        private BindingSource bindingSource1;
        private RichTextBox FFmpegInfoTextBox;
    }
}
