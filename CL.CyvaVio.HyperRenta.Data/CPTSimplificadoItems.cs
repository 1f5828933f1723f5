using Item = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes.CPTMetodoItem;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Lines of the simplified tax-equity summary (CPT_Id in ShrT_CPTSimplificado). Each line is
    /// the CPTMetodoItem of the "variación manual" method with the same meaning, so the ids read
    /// and written here are the ones the rest of the program uses.
    /// </summary>
    public enum ITEMSCPT
    {
        MAS_MENOS_CPT_AL_INICIO_EJERCICIO = (int)Item.MACPTinicioejercicio,
        MAS_APORTES_POSTERIORES_CAPITAL = (int)Item.MAAumentosposterioresCapital,
        REPOSICION_PERDIDAS_ARRASTRE = (int)Item.MAReposicionperdidasarrastre,
        BASE_IMPONIBLE = (int)Item.MABaseImponibleejercicio,
        RENTAS_PERCIBIDAS_PARTICIPACIONES = (int)Item.MARentaspercibidasparticipaciones,
        DISMINUCIONES_FORMALES_CAPITAL = (int)Item.MADisminucionesformalescapital,
        GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR = (int)Item.MAGastospagadosnogravados,
        RETIROS_O_DIVIDENDOS_REPARTIDOS = (int)Item.MARetirosdividendospropietarios,
        MAS_OTROS_AJUSTES_CPT = (int)Item.MAMasotrosajustes,
        MENOS_OTROS_AJUSTES_CPT = (int)Item.MAMenosotrosajustes,
        CPT_SIMPLIFICADO_AL_CIERRE_DEL_ANIO = (int)Item.MACPTSimplificadocierre,
        CAPITAL_APORTADO = (int)Item.CapitalAportado,
        RENTAS_E_INGRESOS_NO_RTA_PROPIOS = (int)Item.RentasExentasIngresosNoRentaPropios,
        RENTAS_E_INGRESOS_NO_RTA_PROPIOS_EJERCICIO = (int)Item.PerdidaRentasExentasingresosNoRentaEjercicio,
        UTILIDADES_PERCIBIDAS_IMPUTADAS_A_PERDIDA = (int)Item.UtPercibidasImputadasPerdidaEjercicio,
        INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO = (int)Item.IngresoDiferidoIncrementadoA,
        CTD_IMPUTABLE_CONTRA_IPE = (int)Item.CTDImputableImpuestosFinalesIPE,
        INCENTIVO_AHORRO_ART_14_LETRA_E = (int)Item.IncentivoAhorroSegunLIR,
        BASE_IDPC_VOLUNTARIO_ART_14_LETRA_A_NUM_6 = (int)Item.BaseIDPCVoluntarioLIR
    }

    /// <summary>
    /// Sources of the summary lines that CPTSimplificadoDal.ObtenerDatosRLI reads from the RLI
    /// tree; each one is the number of the line it feeds (see the item comments there).
    /// </summary>
    public enum ORIGENES
    {
        DETALLE_REPOSICION_PERDIDAS_ARRASTRE = (int)ITEMSCPT.REPOSICION_PERDIDAS_ARRASTRE,
        GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR = (int)ITEMSCPT.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR,
        DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA = (int)ITEMSCPT.UTILIDADES_PERCIBIDAS_IMPUTADAS_A_PERDIDA,
        INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO = (int)ITEMSCPT.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO,
        CTD_IMPUTABLE_CONTRA_IPE = (int)ITEMSCPT.CTD_IMPUTABLE_CONTRA_IPE,
        INCENTIVO_AHORRO = (int)ITEMSCPT.INCENTIVO_AHORRO_ART_14_LETRA_E,
        BASE_IDPC_VOLUNTARIO = (int)ITEMSCPT.BASE_IDPC_VOLUNTARIO_ART_14_LETRA_A_NUM_6
    }
}
