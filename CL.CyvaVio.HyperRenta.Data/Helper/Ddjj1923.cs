using Regimen = CL.CyvaVio.HyperRenta.CrossCutting.Enums.TipoRegimen;

namespace CL.CyvaVio.HyperRenta.Data.Helper
{
    /// <summary>
    /// Concept codes of the 1923 sworn-statement rows (Ddjj1923Dto.Concepto), numbered in the order
    /// TraspasoDdjjDal.Traspaso1923 builds them. The suffix of each name is the legal reference of
    /// the concept.
    /// </summary>
    public enum Concepto1923
    {
        /// <summary>
        /// Values start at 1, so default(Concepto1923), which is 0, matches no concept. The numbers
        /// are stored as Ddjj1923Dto.Concepto, so renumbering or reordering members changes the
        /// meaning of rows already built.
        /// </summary>
        IngresosGiroPerdidaDevengada_48XV1F573 = 1,
        RentasFuenteExtranjera_48XV1F574 = 2,
        InteresesPerdidosDevengados_48XV1F575 = 3,
        OtrosIngresosPerdiDevengads_48XV1F576 = 4,
        CostoDirectoBienesServicios_48XV1F577 = 5,
        Remuneraciones_48XV1F578 = 6,
        InteresesPagadosAdeudados_48XV1F580 = 7,
        OtrosGastosFinancieros_48XV1F582 = 8,
        /// <summary>
        /// The value follows build order, not the suffix: F579 gets 9, after F580 and F582.
        /// </summary>
        DepreciacionFinanciera_48XV1F579 = 9,
        GastosInvestDesaCertificadoFontec_48XV1F583 = 10,
        Donaciones_48XV1F581 = 11,
        GastosInvestDesaNoCertificadoFontec_48XV1F584 = 12,
        CostosGastRentasFuenteExtranjera_48XV1F585 = 13,
        GastImpRentImDifer_48XV1F586 = 14,
        GastosAdquisicionSuperavitNegocios_48XV389 = 15,
        OtrosGastosDeducCalculoRentaLiquida_48XV1F587 = 16,
        IngresosGiroPerdidaDevengada01_48Numero2IncisoAXV1us439 = 17,
        RentasAtribExEnt36_48OtrAn18XV = 18,
        VentaBienRaiz01_48num3AsXlus448 = 19,
        GastosAdqSupNeg_48NumModSoc24_2 = 20,
        GastosAdqSupNeg_48NumModSoc24_1 = 21,
        RechazosARenta_48Numero5Lct_am926x1c3a = 22,
        VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1 = 23,
        RetirosOtrosEmpresarios_48Num6d = 24,
        RetirosDesproporcionados_48Num6e = 25,
        PartidasAgregar_Linea33 = 26,
        RetiroEmpresarios_48Num6a6bc_is222x1c3a = 27,
        PartidasAgregar_Linea34 = 28,
        GastosRechazados_48Num13AIncisoFVius440 = 29,
        GastosNoAceptados_48Num13BIncisoAlBno_rs222x1c3a = 30,
        DonacionesRealizadas_48Num9Lir_he11x2 = 31,
        CorrecMonetaria_48Num11qmRLRius636 = 32,
        GastosAbonadosFONTEC_48Num15FONTECc_rtFONTECc_raix7 = 33,
        OtrasPartidasAgregar_48Num23 = 34,
        DeterminacionCreditoMedioAmbiente_48cme = 35,
        IncumpSenUtilidades_48Num21_39x1c3aII = 36,
        IncumpReinvUti_48Num21_40x1c3aIII = 37,
        RentasAtribuidasRetiroPerdidaDevengada_n48AIncisoFien39 = 38,
        SumaLineas31o37A_n48AIncisoFien40 = 39,
        RtaAtribPropiasyTercerosTotalTerceros01_n41a45 = 40,
        RtaAtribPropiasyTercerosTotalTerceros02_n41a45 = 41,
        CreditoPagImpTasaAdicNoAbonarCasoRtaAtribPropAccionistExterior01_byn41a45 = 42,
        RtaAtribPropiasyTercerosTotalTerceros04_n41a45 = 43
    }

    /// <summary>
    /// Regime of a company that attributes income to the taxpayer (Rat_TipoRegimen), under the
    /// names the 1923 statement uses; the values are those of CrossCutting.Enums.TipoRegimen.
    /// </summary>
    public enum RegimenTributario
    {
        /// <summary>
        /// Each value is cast from TipoRegimen, so a cast between the two enums keeps the same
        /// regime. Renumbering TipoRegimen silently renumbers these.
        /// </summary>
        AplicanArtSemIntegrado = (int)Regimen.ParcialIntegrado,
        TransRtaAtribDelExterior = (int)Regimen.Atribuido,
        SemiIntegradoConTasa100PorcConCredit = (int)Regimen.Semi_Integrado,
        AplicanArtSemiIntegradoInc2l3Numeral3Art14 = (int)Regimen.ProPyme14D3
    }
}
