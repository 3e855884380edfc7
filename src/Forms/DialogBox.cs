using System;
using System.Drawing;
using System.Windows.Forms;
using FFsplit.Core;

namespace FFsplit.Forms
{
    /// <summary>
    /// The program's message box. With allowInvisible it shows a "Don't ask again" box, and a
    /// ticked box turns a Yes or OK into Ignore. With textInput it asks for a line of text, which
    /// UserText returns.
    /// </summary>
    public class DialogBox : Form
    {
        /// <summary>
        /// Buttons that MessageBoxButtons does not offer.
        /// </summary>
        public enum MessageBoxButtons2
        {
            Cancel
        }

        private readonly Label _messageLabel = new Label { Dock = DockStyle.Fill };
        private readonly TextBox _textBox = new TextBox { Dock = DockStyle.Bottom };
        private readonly CheckBox _dontAskCheckBox = new CheckBox { Text = "Don't ask again", AutoSize = true };
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel
        {
            Dock = DockStyle.Bottom,
            FlowDirection = FlowDirection.RightToLeft,
            Height = 40,
            Padding = new Padding(5)
        };

        public DialogBox(string title, string message, MessageBoxButtons buttons = MessageBoxButtons.OK,
            bool allowInvisible = false, bool textInput = false, int defaultButton = 0)
            : this(title, message, allowInvisible, textInput)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButtons(defaultButton, DialogResult.OK, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButtons(defaultButton, DialogResult.Yes, DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButtons(defaultButton, DialogResult.Yes, DialogResult.No, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButtons(defaultButton, DialogResult.Retry, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButtons(defaultButton, DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore);
                    break;
                default:
                    AddButtons(defaultButton, DialogResult.OK);
                    break;
            }
        }

        public DialogBox(string title, string message, MessageBoxButtons2 buttons, bool allowInvisible = false,
            bool textInput = false, int defaultButton = 0)
            : this(title, message, allowInvisible, textInput)
        {
            AddButtons(defaultButton, DialogResult.Cancel);
        }

        private DialogBox(string title, string message, bool allowInvisible, bool textInput)
        {
            Text = title;
            Icon = Global.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 160);
            Message = message;
            MessageAlignment = ContentAlignment.MiddleCenter;

            Controls.Add(_messageLabel);
            if (textInput) Controls.Add(_textBox);
            Controls.Add(_buttonPanel);
            _dontAskCheckBox.Visible = allowInvisible;

            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
        }

        private void AddButtons(int defaultButton, params DialogResult[] results)
        {
            // Right to left: the last control added stands leftmost, so the first result is added
            // last, and the "don't ask again" box after it.
            for (var i = results.Length - 1; i >= 0; i--)
            {
                var button = new Button { Text = results[i].ToString(), DialogResult = results[i] };
                button.Click += Button_Click;
                _buttonPanel.Controls.Add(button);
                if (i == Math.Min(defaultButton, results.Length - 1)) AcceptButton = button;
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
                    CancelButton = button;
            }
            _buttonPanel.Controls.Add(_dontAskCheckBox);
        }

        private void Button_Click(object sender, EventArgs e)
        {
            var result = ((Button)sender).DialogResult;
            if (_dontAskCheckBox.Checked && (result == DialogResult.Yes || result == DialogResult.OK))
                result = DialogResult.Ignore;
            DialogResult = result;
            if (!Modal) Close();
        }

        public string Message
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        public ContentAlignment MessageAlignment
        {
            get { return _messageLabel.TextAlign; }
            set { _messageLabel.TextAlign = value; }
        }

        public Padding MessagePadding
        {
            get { return _messageLabel.Padding; }
            set { _messageLabel.Padding = value; }
        }

        public string UserText
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }
    }
}
