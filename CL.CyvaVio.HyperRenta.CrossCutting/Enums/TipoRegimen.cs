namespace CL.CyvaVio.HyperRenta.CrossCutting.Enums
{
    /// <summary>
    /// Regime of a third-party company that attributes income (Rat_TipoRegimen), in the order the
    /// attributed-income certificate adds them up.
    /// </summary>
    public enum TipoRegimen
    {
        ParcialIntegrado = 1,
        Atribuido = 2,
        Semi_Integrado = 3,
        ProPyme14D3 = 4
    }
}
