namespace CL.CyvaVio.HyperRenta.Business
{
    #region Motor de calculo

    /// <summary>
    /// Codes of the calculation engine's lookup tables. The regime codes are those
    /// Gen.TipoRegimenInt returns (1 = 14 A, 2 = 14 D3, 3 = 14 D8).
    /// </summary>
    public static class Nemonicos
    {
        /// <summary>
        /// Factor types of ShrT_Factor; 1 is the CPI readjustment factor.
        /// </summary>
        public enum Factor
        {
            ReajusteAnual = 1
        }

        /// <summary>
        /// Context variable ids; 5 holds the final effective rate.
        /// </summary>
        public enum VarContextual
        {
            TasaEfectiva = 5
        }

        public enum TipoRegimen
        {
            Semi = 1,
            Parcial = 2,
            Atribuido = 3
        }

        /// <summary>
        /// Rate types of ShrT_Tasa (Tas_Tipo).
        /// </summary>
        public enum Tasa
        {
            IDPC = 1,
            IPE = 2
        }
    }

    /// <summary>
    /// Month argument of the factor lookups: 0 asks for the factor of the whole year.
    /// </summary>
    public static class TipoCalculo
    {
        public const int FINAL = 0;
    }

    /// <summary>
    /// Context variable ids read by the engine that have no entry in Constantes.TablaVariableContexto.
    /// </summary>
    public static class ParamContexto
    {
        public const int SigCreditoSTUT = 20;
    }

    /// <summary>
    /// Header ids (Gna_Id) of the provisioned non-deductible expenses, after the tax headers
    /// 1 to 8 of Constantes.TablaGastProvNoAfecto.
    /// </summary>
    public enum EnumProvisiones
    {
        GastosPorRetenciones = 9,
        RetiroUtilidadesPorTerceros = 10
    }

    public enum EstructuraNegativos
    {
        PagosImpGastosRechazados = 11
    }

    public enum GpNaCodigoGastoPendiente
    {
        GastosDesvinculados = 12,
        GtosProvRegimenParcial = 13,
        GtosProvRepArt31 = 14,
        CorCreProvNIIF = 15,
        MayProvOtroNIIF = 16,
        MenProvRepNIIF = 17,
        GtosProvPendientes = 18,
        MenProvOtroNIIF = 19
    }

    /// <summary>
    /// Codes of ShrT_Recuadro14; each is the form 22 code the amount goes to.
    /// </summary>
    public enum Recuadro12And14
    {
        Rtl_Pos_Tributaria_sgte_ejercicio = 893,
        Rtl_Neg_Tributaria_sgte_ejercicio = 894,
        Utilidades_ajustada_disminuida_en_refut = 1186,
        Rtl_Pos_Perd_Ejer = 1187,
        Cre_Imp_Art42n2_Inc6_Lir_Dis3_Ley_21210 = 1189,
        Cre_Banco_Terceros_Exterior_Art42n2_Inc7_Lir_21210 = 1190
    }

    #endregion

    #region Auditoria

    /// <summary>
    /// Audit codes; each value is a key of the ConstantesAuditoria label lists, so audit rows
    /// written with them can be shown.
    /// </summary>
    public enum ModuloGeneral
    {
        INFORME_DDJJ = 6
    }

    public enum FuncionalidadModGeneral
    {
        COMPOSICION_UTT = 28,
        IDPC_VOL = 29
    }

    public enum TipoAccion
    {
        GUARDAR = 1,
        PROCESO = 4
    }

    #endregion

    #region Traspasos DDJJ

    /// <summary>
    /// Kind of source of a DDJJ 1926 annex line (Asd_TipoOrigen), stored with its IdOrigen so the
    /// line can be traced back.
    /// </summary>
    public enum Ddjj1926TipoOrigen
    {
        GenericoNodo = 1,
        Ajustabilidad = 2,
        PPUAAccionista = 3,
        PPUAEmpresa = 4,
        IsfutPagado = 5,
        Depreciaciones = 6,
        Percepciones = 7,
        GastosProvisionados = 8,
        Donaciones = 9,
        GastoRebaja = 10,
        GastosAfectos = 11,
        PPUAPercepciones = 12
    }

    /// <summary>
    /// IdOrigen of the depreciation lines (TipoOrigen Depreciaciones).
    /// </summary>
    public enum Ddjj1926IdOrigenDep
    {
        DepAccTercio = 1,
        DepAccDecimo = 2,
        DepInst50Art20TerLey21210 = 3,
        DepInst100Art21Ley21210 = 4
    }

    /// <summary>
    /// IdOrigen of the lines absorbed by the tax loss (TipoOrigen PPUAPercepciones).
    /// </summary>
    public enum Ddjj1926IdOrigenPPuaAbs
    {
        DividendosAbs = 1,
        IncrementoEmpAbs = 2
    }

    /// <summary>
    /// Template ids (templates 1 to 6 and 19) whose item grid holds the amount, description and
    /// date columns that TraspasosBll maps.
    /// </summary>
    public enum HrPlantilla
    {
        PasivoExigible = 1,
        CapPropioInicial = 2,
        ActivoAjustable = 3,
        AumentoCapitalPagado = 4,
        ActivoFijo = 5,
        PasivoVario = 6,
        PasivoVarioAgregado = 19
    }

    /// <summary>
    /// Regime of the company a perception comes from (Pcp_RegimenEmpresa).
    /// </summary>
    public enum TipoRegimenUsuario
    {
        RegimenGeneralVenta = 1,
        RegimenGeneralRenta = 2,
        PropyPGA = 3,
        Prop14a = 4,
        Mixta = 5,
        Fuente14 = 6,
        InmoAgricola = 7
    }

    /// <summary>
    /// Accounting of a perception (Pcp_Contabilizacion), after MenorActivo = 1 and
    /// IngresoContable = 2 of Constantes.TipoContabilizacion.
    /// </summary>
    public enum HrRegimen
    {
        RegistroSeguimiento = 2
    }

    public enum TipoContabilizacion
    {
        Efectivo = 3
    }

    /// <summary>
    /// Person types as numbered in Constantes.TablaTipoPersona; SociedadEmpresaMunicipal has no
    /// entry there.
    /// </summary>
    public enum TipoPersona
    {
        PersonaNatural = 1,
        NRUF = 2,
        Jurídico = 3,
        SociedadDeHecho = 9,
        Comunidad = 10,
        SociedadEmpresaMunicipal = 14
    }

    #endregion
}
