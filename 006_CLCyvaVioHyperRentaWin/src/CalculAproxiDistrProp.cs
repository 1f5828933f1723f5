namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// How a dividend is split among shareholders (value of context variable
    /// DistribucionDividendos, set by the dividend-distribution configuration): by each holding of
    /// shares over the dividend's total shares, or by each shareholder's share of capital.
    /// </summary>
    public enum CalculAproxiDistrProp
    {
        Acciones = 1,
        Capital = 2
    }
}
