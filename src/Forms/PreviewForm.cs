using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Forms
{
    /// <summary>
    /// The pop-out window of the second preview; the renderer draws into previewPanel.
    /// </summary>
    public class PreviewForm : Form
    {
        public readonly Panel previewPanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.Black };

        public PreviewForm()
        {
            Text = Global.Name + " Preview";
            Icon = Global.Icon;
            ClientSize = new Size(640, 360);
            Controls.Add(previewPanel);
            previewPanel.Resize += (sender, e) => FFsource.SetSecondaryPreviewSize(previewPanel.Width, previewPanel.Height);
        }

        /// <summary>
        /// Closing only hides the window: the renderer keeps drawing into the panel's handle.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
