namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Audit modules of the parameter screens that AuditoriaDal.DebeReCalculoMotor watches. No
    /// screen of this program writes them (its modules are ConstantesAuditoria.TipoModulo), so
    /// they are numbered apart from those codes and never match one of its entries.
    /// </summary>
    public enum TipoModuloAuditoria
    {
        ParametrosGenerales = 101,
        RetencionPorcentaje = 102,
        ParticipacionSociedades = 103,
        Direccion = 104,
        Honorario = 105,
        DiasSubsidio = 106,
        RemuneracionRetroactiva = 107,
        Movilizacion = 108,
        Colacion = 109,
        CargaSimple = 110,
        ParametrizacionRenta = 111,
        UnidadTributariaAnual = 112
    }

    /// <summary>
    /// Audit functionalities of those parameter screens, numbered apart from
    /// ConstantesAuditoria.TipoFuncionalidad for the same reason.
    /// </summary>
    public enum TipoFuncionalidadAuditoria
    {
        ParametrosRentaEmpl = 101,
        ParametrosMenorCuantia = 102,
        MasivaComplementaria = 103,
        UnidadTributariaMensual = 104
    }
}
