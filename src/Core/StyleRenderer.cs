/*
 * Menu renderer whose color table returns Style.LightBackColor, read at draw time, for the
 * selected menu item and both ends of its gradient.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FFsplit.Core
{
    public class StyledToolStripRenderer : ToolStripProfessionalRenderer
    {
        public StyledToolStripRenderer()
            : base(new StyleColors())
        {
        }
    }

    public class StyleColors : ProfessionalColorTable
    {
        public override Color MenuItemSelected => Style.LightBackColor;
        public override Color MenuItemSelectedGradientBegin => Style.LightBackColor;

        public override Color MenuItemSelectedGradientEnd => Style.LightBackColor;
    }
}
