using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Forms
{
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Text = "About " + Global.Name;
            Icon = Global.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 160);

            var label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = Global.NameDecorate + "\n\nLive streaming and recording.\n\n" + Global.Url
            };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(label);
            Controls.Add(okButton);
            AcceptButton = okButton;

            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
        }
    }
}
