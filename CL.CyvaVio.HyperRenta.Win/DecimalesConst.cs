namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Numbers of decimals the rates are cut to.
    /// </summary>
    public static class DecimalesConst
    {
        public const int Dec6 = 6;
    }
}
