namespace FFsplit.Forms
{
	partial class SceneSwitcherForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.ListBox CanvasListBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox WindowCheckedListBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button EnabledButton;
		private System.Windows.Forms.NumericUpDown UpdateIntervalCounter;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.OkButton = new System.Windows.Forms.Button();
			this.CanvasListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.WindowCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.EnabledButton = new System.Windows.Forms.Button();
			this.UpdateIntervalCounter = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.UpdateIntervalCounter)).BeginInit();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(376, 352);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(178, 27);
			this.OkButton.TabIndex = 10;
			this.OkButton.Text = "Close";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CanvasListBox
			// 
			this.CanvasListBox.FormattingEnabled = true;
			this.CanvasListBox.IntegralHeight = false;
			this.CanvasListBox.ItemHeight = 15;
			this.CanvasListBox.Location = new System.Drawing.Point(14, 27);
			this.CanvasListBox.Name = "CanvasListBox";
			this.CanvasListBox.Size = new System.Drawing.Size(178, 319);
			this.CanvasListBox.TabIndex = 12;
			this.CanvasListBox.SelectedIndexChanged += new System.EventHandler(this.CanvasListBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 15);
			this.label1.TabIndex = 13;
			this.label1.Text = "Switch to this canvas:";
			// 
			// WindowCheckedListBox
			// 
			this.WindowCheckedListBox.CheckOnClick = true;
			this.WindowCheckedListBox.FormattingEnabled = true;
			this.WindowCheckedListBox.IntegralHeight = false;
			this.WindowCheckedListBox.Location = new System.Drawing.Point(198, 27);
			this.WindowCheckedListBox.Name = "WindowCheckedListBox";
			this.WindowCheckedListBox.Size = new System.Drawing.Size(356, 319);
			this.WindowCheckedListBox.TabIndex = 14;
			this.WindowCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.WindowCheckedListBox_ItemCheck);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(198, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(207, 15);
			this.label2.TabIndex = 15;
			this.label2.Text = "When this/these window(s) are active:";
			// 
			// EnabledButton
			// 
			this.EnabledButton.Location = new System.Drawing.Point(198, 352);
			this.EnabledButton.Name = "EnabledButton";
			this.EnabledButton.Size = new System.Drawing.Size(172, 27);
			this.EnabledButton.TabIndex = 16;
			this.EnabledButton.Text = "Switcher: ENABLED";
			this.EnabledButton.UseVisualStyleBackColor = true;
			this.EnabledButton.Click += new System.EventHandler(this.EnabledButton_Click);
			// 
			// UpdateIntervalCounter
			// 
			this.UpdateIntervalCounter.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.UpdateIntervalCounter.Location = new System.Drawing.Point(91, 354);
			this.UpdateIntervalCounter.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.UpdateIntervalCounter.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.UpdateIntervalCounter.Name = "UpdateIntervalCounter";
			this.UpdateIntervalCounter.Size = new System.Drawing.Size(72, 23);
			this.UpdateIntervalCounter.TabIndex = 17;
			this.UpdateIntervalCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.UpdateIntervalCounter.Value = new decimal(new int[] { 250, 0, 0, 0 });
			this.UpdateIntervalCounter.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 358);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 15);
			this.label3.TabIndex = 18;
			this.label3.Text = "Check every";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(169, 358);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 15);
			this.label4.TabIndex = 19;
			this.label4.Text = "ms";
			// 
			// SceneSwitcherForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 377);
			this.ControlBox = false;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.UpdateIntervalCounter);
			this.Controls.Add(this.EnabledButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.WindowCheckedListBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CanvasListBox);
			this.Controls.Add(this.OkButton);
			this.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SceneSwitcherForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Canvas Switcher";
			this.Load += new System.EventHandler(this.SceneSwitcherForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.UpdateIntervalCounter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
