/*
 * Tab control whose tab headers are hidden at run time but still shown in the designer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FFsplit.Controls
{
    [ToolboxBitmap(typeof(TabControl))]
    public sealed class TablessControl : TabControl
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        protected override void WndProc(ref Message m)
        {
            // Returning 1 without base handling lets the pages fill the whole control.
            if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
                m.Result = (System.IntPtr)1;
            else
                base.WndProc(ref m);
        }
    }
}
