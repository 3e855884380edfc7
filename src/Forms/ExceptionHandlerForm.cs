using System;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Forms
{
    /// <summary>
    /// Shows an unhandled exception with its stack trace, which can be copied for a bug report.
    /// </summary>
    public class ExceptionHandlerForm : Form
    {
        public ExceptionHandlerForm(Exception exception)
        {
            Text = Global.Name + " Error";
            Icon = Global.Icon;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 320);

            var label = new Label
            {
                Dock = DockStyle.Top,
                Height = 40,
                Padding = new Padding(8),
                Text = "An unexpected error occurred. See the debug log for more information."
            };
            var details = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Text = exception.ToString()
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.OK };
            var copyButton = new Button { Text = "Copy", AutoSize = true };
            copyButton.Click += (sender, e) => Clipboard.SetText(details.Text);
            buttons.Controls.Add(closeButton);
            buttons.Controls.Add(copyButton);

            Controls.Add(details);
            Controls.Add(label);
            Controls.Add(buttons);
            AcceptButton = closeButton;

            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
        }
    }
}
