using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Nearly every amount on this entity is a nullable long, so a receipt can be stored with only
    /// some columns filled in. Pcp_Fecha and the company identifiers are not nullable, so they must
    /// always hold a value. The columns ending in Ppua mirror the unsuffixed columns of the same
    /// name, and the two sets should be edited together.
    /// </summary>
    public class ShrT_Percepciones
    {
        /// <summary>Obtiene o establece el valor de Pcp_Id.</summary>
        /// <value>Pcp_Id.</value>
        public int Pcp_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_Fecha.</summary>
        /// <value>Pcp_Fecha.</value>
        public DateTime Pcp_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_NumCertificado.</summary>
        /// <value>Pcp_NumCertificado.</value>
        public long Pcp_NumCertificado { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_RutEmpresa.</summary>
        /// <value>Pcp_RutEmpresa.</value>
        public int Pcp_RutEmpresa { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_DvEmpresa.</summary>
        /// <value>Pcp_DvEmpresa.</value>
        public string Pcp_DvEmpresa { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_RegimenEmpresa.</summary>
        /// <value>Pcp_RegimenEmpresa.</value>
        public int Pcp_RegimenEmpresa { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_Contabilizacion.</summary>
        /// <value>Pcp_Contabilizacion.</value>
        public int? Pcp_Contabilizacion { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_TasaCredTef.</summary>
        /// <value>Pcp_TasaCredTef.</value>
        public decimal? Pcp_TasaCredTef { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecCredAnio.</summary>
        /// <value>Pcp_AfecCredAnio.</value>
        public long? Pcp_AfecCredAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecCredAnioAnt.</summary>
        /// <value>Pcp_AfecCredAnioAnt.</value>
        public long? Pcp_AfecCredAnioAnt { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecIdpcVol.</summary>
        /// <value>Pcp_AfecIdpcVol.</value>
        public long? Pcp_AfecIdpcVol { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecSinCred.</summary>
        /// <value>Pcp_AfecSinCred.</value>
        public long? Pcp_AfecSinCred { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_RtaEx.</summary>
        /// <value>Pcp_RtaEx.</value>
        public long? Pcp_RtaEx { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_IngNoRta.</summary>
        /// <value>Pcp_IngNoRta.</value>
        public long? Pcp_IngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_IngRtaPerc.</summary>
        /// <value>Pcp_IngRtaPerc.</value>
        public long? Pcp_IngRtaPerc { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_IngRtaAtribRap.</summary>
        /// <value>Pcp_IngRtaAtribRap.</value>
        public long? Pcp_IngRtaAtribRap { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_IngRtaAtribIsfut.</summary>
        /// <value>Pcp_IngRtaAtribIsfut.</value>
        public long? Pcp_IngRtaAtribIsfut { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacNsrSinDev.</summary>
        /// <value>Pcp_SacNsrSinDev.</value>
        public long? Pcp_SacNsrSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacNsrConDev.</summary>
        /// <value>Pcp_SacNsrConDev.</value>
        public long? Pcp_SacNsrConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacSrSinDev.</summary>
        /// <value>Pcp_SacSrSinDev.</value>
        public long? Pcp_SacSrSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacSrConDev.</summary>
        /// <value>Pcp_SacSrConDev.</value>
        public long? Pcp_SacSrConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacCredIpe.</summary>
        /// <value>Pcp_SacCredIpe.</value>
        public long? Pcp_SacCredIpe { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntConDev.</summary>
        /// <value>Pcp_SacAnioAntConDev.</value>
        public long? Pcp_SacAnioAntConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntSinDev.</summary>
        /// <value>Pcp_SacAnioAntSinDev.</value>
        public long? Pcp_SacAnioAntSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntCredIpe.</summary>
        /// <value>Pcp_SacAnioAntCredIpe.</value>
        public long? Pcp_SacAnioAntCredIpe { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacCredImpTasaAdic.</summary>
        /// <value>Pcp_SacCredImpTasaAdic.</value>
        public long? Pcp_SacCredImpTasaAdic { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_DevCapital.</summary>
        /// <value>Pcp_DevCapital.</value>
        public long? Pcp_DevCapital { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecCredAnioPpua.</summary>
        /// <value>Pcp_AfecCredAnioPpua.</value>
        public long? Pcp_AfecCredAnioPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecCredAnioAntPpua.</summary>
        /// <value>Pcp_AfecCredAnioAntPpua.</value>
        public long? Pcp_AfecCredAnioAntPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecIdpcVolPpua.</summary>
        /// <value>Pcp_AfecIdpcVolPpua.</value>
        public long? Pcp_AfecIdpcVolPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AfecSinCredPpua.</summary>
        /// <value>Pcp_AfecSinCredPpua.</value>
        public long? Pcp_AfecSinCredPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacNsrSinDevPpua.</summary>
        /// <value>Pcp_SacNsrSinDevPpua.</value>
        public long? Pcp_SacNsrSinDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacNsrConDevPpua.</summary>
        /// <value>Pcp_SacNsrConDevPpua.</value>
        public long? Pcp_SacNsrConDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacSrSinDevPpua.</summary>
        /// <value>Pcp_SacSrSinDevPpua.</value>
        public long? Pcp_SacSrSinDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacSrConDevPpua.</summary>
        /// <value>Pcp_SacSrConDevPpua.</value>
        public long? Pcp_SacSrConDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacCredIpePpua.</summary>
        /// <value>Pcp_SacCredIpePpua.</value>
        public long? Pcp_SacCredIpePpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntConDevPpua.</summary>
        /// <value>Pcp_SacAnioAntConDevPpua.</value>
        public long? Pcp_SacAnioAntConDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntSinDevPpua.</summary>
        /// <value>Pcp_SacAnioAntSinDevPpua.</value>
        public long? Pcp_SacAnioAntSinDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_SacAnioAntCredIpePpua.</summary>
        /// <value>Pcp_SacAnioAntCredIpePpua.</value>
        public long? Pcp_SacAnioAntCredIpePpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_PorcentAbsorbidoPpua.</summary>
        /// <value>Pcp_PorcentAbsorbidoPpua.</value>
        public decimal? Pcp_PorcentAbsorbidoPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_ExeDisDespro.</summary>
        /// <value>Pcp_ExeDisDespro.</value>
        public long? Pcp_ExeDisDespro { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_Ren1983AfecISFUT.</summary>
        /// <value>Pcp_Ren1983AfecISFUT.</value>
        public long? Pcp_Ren1983AfecISFUT { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_RenExeIGC.</summary>
        /// <value>Pcp_RenExeIGC.</value>
        public long? Pcp_RenExeIGC { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AcumNoSujetoSDDev.</summary>
        /// <value>Pcp_AcumNoSujetoSDDev.</value>
        public long? Pcp_AcumNoSujetoSDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AcumNoSujetoCDDev.</summary>
        /// <value>Pcp_AcumNoSujetoCDDev.</value>
        public long? Pcp_AcumNoSujetoCDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_CredRX2017SujetoSDDev.</summary>
        /// <value>Pcp_CredRX2017SujetoSDDev.</value>
        public long? Pcp_CredRX2017SujetoSDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_CredRX2017SujetoCDDev.</summary>
        /// <value>Pcp_CredRX2017SujetoCDDev.</value>
        public long? Pcp_CredRX2017SujetoCDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_CredRX2016SDDev.</summary>
        /// <value>Pcp_CredRX2016SDDev.</value>
        public long? Pcp_CredRX2016SDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_CredRX2016CDDev.</summary>
        /// <value>Pcp_CredRX2016CDDev.</value>
        public long? Pcp_CredRX2016CDDev { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_TasaCredTex.</summary>
        /// <value>Pcp_TasaCredTex.</value>
        public decimal? Pcp_TasaCredTex { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AcumNoSujetoSDDevPpua.</summary>
        /// <value>Pcp_AcumNoSujetoSDDevPpua.</value>
        public long? Pcp_AcumNoSujetoSDDevPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Pcp_AcumNoSujetoCDDevPpua.</summary>
        /// <value>Pcp_AcumNoSujetoCDDevPpua.</value>
        public long? Pcp_AcumNoSujetoCDDevPpua { set; get; }
        /// <summary>
        /// Entity Framework can lazily load this navigation property because it is virtual, so
        /// reading it can issue a database query. It is paired with Cnt_Id, which is the foreign
        /// key this reference follows. Every amount above is a whole-number long and most of them
        /// are nullable. A null amount and a zero amount are different values, so code that sums
        /// these fields has to decide how to treat null. The two rate fields are decimal? because
        /// they carry fractions.
        /// </summary>
        public virtual ShrT_Contribuyente ShrT_Contribuyente { set; get; }
    }
}
