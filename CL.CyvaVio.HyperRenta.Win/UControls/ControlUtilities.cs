/*
 * Sets how an ObjectListView highlights the row under the mouse, picking one of six looks from an
 * integer code (0 to 5) and then repainting the list.
 */
using System;
using System.Drawing;
using BrightIdeasSoftware;

namespace CL.CyvaVio.HyperRenta.Win.UControls
{
    public class ControlUtilities
    {

        /// <summary>
        /// Metodo estatico para cambiar el estilo del elemento activo de la lista
        /// </summary>
        public static void ChangeHotItemStyle(ObjectListView olv, Int32 cb)
        {
            // These resets run before the switch so that each code starts from the same base:
            // translucent highlight off, hot item on, Explorer theme off.
            olv.UseTranslucentHotItem = false;
            olv.UseHotItem = true;
            olv.UseExplorerTheme = false;

            // A code outside 0 to 5 matches no case and keeps the reset base, with whatever
            // HotItemStyle the list already had.
            switch (cb)
            {
                case 0:
                    // None
                    olv.UseHotItem = false;
                    break;
                case 1:
                    // Style1
                    HotItemStyle hs1 = new HotItemStyle();
                    hs1.ForeColor = Color.AliceBlue;
                    hs1.BackColor = Color.FromArgb(0xFF, 64, 64, 64);
                    olv.HotItemStyle = hs1;
                    break;
                case 2:
                    // Style2
                    RowBorderDecoration border = new RowBorderDecoration();
                    // Draws a 2-pixel sea-green outline with no fill and corners rounded by 4.
                    border.BorderPen = new Pen(Color.SeaGreen, 2);
                    border.FillBrush = null;
                    border.CornerRounding = 4.0f;
                    HotItemStyle hs2 = new HotItemStyle();
                    hs2.Decoration = border;
                    olv.HotItemStyle = hs2;
                    break;
                case 3:
                    // Style3
                    olv.UseTranslucentHotItem = true;
                    break;
                case 4:
                    // Style4
                    HotItemStyle hs3 = new HotItemStyle();
                    hs3.Decoration = new LightBoxDecoration();
                    olv.HotItemStyle = hs3;
                    break;
                case 5:
                    // Style5
                    olv.FullRowSelect = true;
                    olv.UseHotItem = false;
                    olv.UseExplorerTheme = true;
                    break;
            }

            // Invalidate repaints the list so the new style shows at once.
            olv.Invalidate();
        }


    }
}
