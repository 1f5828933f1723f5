/*
 * TabPage that keeps its current scroll position when a child control gets focus, instead of
 * scrolling that control into view.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win
{
    public class CustomTabPage : TabPage
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            Point p = DisplayRectangle.Location;
            // Moves the current scroll origin left by the left padding and up by the bottom
            // padding.
            p.Offset(new Point(-1 * Padding.Left, -1 * Padding.Bottom));
            return p;
        }
    }
}
