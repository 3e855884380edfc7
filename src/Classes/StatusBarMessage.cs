/*
 * Immutable pairing of a control with a message string; both readonly fields are set only by the
 * constructor.
 */
namespace FFsplit.Classes
{
    public class StatusBarMessage
    {
        public readonly System.Windows.Forms.Control Control;
        public readonly string Message;

        public StatusBarMessage(System.Windows.Forms.Control control, string message)
        {
            this.Control = control;
            this.Message = message;
        }
    }
}
