namespace CL.CyvaVio.HyperRenta.Win.UControls
{
    /// <summary>
    /// Style numbers of ControlUtilities.ChangeHotItemStyle.
    /// </summary>
    public static class HotItemStyles
    {
        /// <summary>No hot tracking.</summary>
        public const int None = 0;
        /// <summary>Light text on a dark row.</summary>
        public const int InitByFrontColor = 1;
    }
}
