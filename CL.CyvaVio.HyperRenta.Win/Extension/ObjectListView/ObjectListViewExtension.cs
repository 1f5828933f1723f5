using CL.CyvaVio.HyperRenta.Win.UControls;

namespace CL.CyvaVio.HyperRenta.Win.Extension.ObjectListView
{
    /// <summary>
    /// How the row under the mouse is shown in a list view; the value is the style number
    /// ControlUtilities.ChangeHotItemStyle takes.
    /// </summary>
    public enum HighlightStyle
    {
        None = HotItemStyles.None,
        Hot = HotItemStyles.InitByFrontColor
    }

    /// <summary>
    /// Extensions of the list views of the screens.
    /// </summary>
    public static class ObjectListViewExtension
    {
        /// <summary>
        /// Sets how the row under the mouse is shown.
        /// </summary>
        public static void ChangeHotItemStyle(this BrightIdeasSoftware.ObjectListView olv, HighlightStyle estilo)
        {
            ControlUtilities.ChangeHotItemStyle(olv, (int)estilo);
        }
    }
}
