/*
 * Window that shows the shared log: loading it starts a polling updater that appends new entries
 * while the form stays visible.
 */
using System;
using System.Windows.Forms;

namespace FFsplit
{
    public partial class LogViewer : Form
    {
        public LogViewer()
        {
            InitializeComponent();
            FFsplit.Core.Style.ApplyDpiCorrection(this);
        }

        private void LogViewer_Load(object sender, EventArgs e)
        {
            // Not awaited: the async updater returns at its first delay, so loading goes on while
            // it keeps polling.
            LogUpdater();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
