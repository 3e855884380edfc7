using System.Drawing;
using System.Windows.Forms;

namespace FFsplit.Controls
{
    /// <summary>
    /// The session status text, where a part can be written in its own colour.
    /// </summary>
    public class SessionTextBox : RichTextBox
    {
        public void AppendText(string text, Color color)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionColor = color;
            AppendText(text);
            SelectionColor = ForeColor;
        }
    }
}
