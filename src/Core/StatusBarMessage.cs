using System.Windows.Forms;

namespace FFsplit.Core
{
    public class StatusBarMessage
    {
        public readonly Control Control;
        public readonly string Message;

        public StatusBarMessage(Control control, string message)
        {
            Control = control;
            Message = message;
        }
    }
}
