namespace CL.CyvaVio.HyperRenta.Util.DrareNor
{
    /// <summary>
    /// Utilities of the income screens, named by FrmCompIngreso; none of its members is called yet.
    /// </summary>
    public static class TrUtil
    {
    }
}
