using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Extensions for the items of the main menu.
    /// </summary>
    public static class ToolStripItemExtension
    {
        /// <summary>
        /// Hides the menu item and keeps the caller's reason code ("NA", "CE", or none) in its Tag,
        /// which MenuToList prints. ReactivarTodosMenus shows the item again.
        /// </summary>
        public static void Oculto(this ToolStripItem item, string motivo = null)
        {
            item.Visible = false;
            item.Tag = motivo;
        }
    }
}
