/*
 * Holds one record for a contributor: date, certificate number, issuing company RUT and regime,
 * then nullable amounts. It also has a Ppua series parallel to the Afec and Sac amounts and
 * further credit fields. Only RutEmpFormat is computed, and everything else is stored as given.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class PercepcionDto
    {
        public Int32 Id { get; set; }

        public Int32 IdContrib { get; set; }

        public DateTime Fecha { get; set; }

        public long NumCertificado { get; set; }

        /// <summary>
        /// RutEmpresa holds the number without its check digit, which lives in DvEmpresa.
        /// </summary>
        public Int32 RutEmpresa { get; set; }

        public string DvEmpresa { get; set; }

        /// <summary>
        /// Formats with N0 in the current culture. RutEmpresa 76123456 with DvEmpresa "K" gives
        /// 76.123.456-K under es-CL and 76,123,456-K under the invariant culture. A null DvEmpresa
        /// leaves a trailing hyphen.
        /// </summary>
        public string RutEmpFormat { get { return RutEmpresa.ToString("N0") + "-" + DvEmpresa; } }

        public Int32 TipoRegimenEmpresa { get; set; }

        /// <summary>
        /// The regime text is set separately from the regime code, and nothing here derives one
        /// from the other.
        /// </summary>
        public string TipoRegimenEmpresaGlosa { get; set; }

        /// <summary>
        /// Both rates, this one and TasaEfecCredTex at the end, are nullable decimals with no range
        /// check.
        /// </summary>
        public Decimal? TasaEfecCredTef { get; set; }

        public Int64? AfecCredAnio { get; set; }

        public Int64? AfecCredAnioAnt { get; set; }

        public Int64? AfecIdpcVol { get; set; }

        public Int64? AfecSinCred { get; set; }

        public Int64? RtaEx { get; set; }

        public Int64? IngNoRta { get; set; }

        public Int64? IngRtaPerc { get; set; }

        public Int64? IngRtaAtribRap { get; set; }

        public Int64? IngRtaAtribIsfut { get; set; }

        public Int64? SacNsrSinDev { get; set; }

        public Int64? SacNsrConDev { get; set; }

        public Int64? SacSrSinDev { get; set; }

        public Int64? SacSrConDev { get; set; }

        public Int64? SacCredIpe { get; set; }

        public Int64? SacAnioAntConDev { get; set; }

        public Int64? SacAnioAntSinDev { get; set; }

        public Int64? SacAnioAntCredIpe { get; set; }

        public Int64? SacCredImpTasaAdic { get; set; }

        public Int64? DevCapital { get; set; }

        public Int32? TipoContabilizacion { get; set; }

        /// <summary>
        /// Like the regime text, this text is not derived from TipoContabilizacion, so both must be
        /// filled together.
        /// </summary>
        public string TipoContabilizacionGlosa { get; set; }

        /// <summary>
        /// Starts the Ppua series, which repeats the Afec and Sac stems one for one except
        /// SacCredImpTasaAdic. RtaEx, the Ing fields and DevCapital have no Ppua version.
        /// </summary>
        public Int64? AfecCredAnioPpua { get; set; }

        public Int64? AfecCredAnioAntPpua { get; set; }

        public Int64? AfecIdpcVolPpua { get; set; }

        public Int64? AfecSinCredPpua { get; set; }

        public Int64? SacNsrSinDevPpua { get; set; }

        public Int64? SacNsrConDevPpua { get; set; }

        public Int64? SacSrSinDevPpua { get; set; }

        public Int64? SacSrConDevPpua { get; set; }

        public Int64? SacCredIpePpua { get; set; }

        public Int64? SacAnioAntConDevPpua { get; set; }

        public Int64? SacAnioAntSinDevPpua { get; set; }

        public Int64? SacAnioAntCredIpePpua { get; set; }

        /// <summary>
        /// PorcentAbsorbidoPpua is stored as given, and no Ppua amount is scaled by it here.
        /// </summary>
        public Decimal? PorcentAbsorbidoPpua { get; set; }

        public Int64? ExeDisDespro { get; set; }

        public Int64? Ren1983AfecISFUT { get; set; }

        public Int64? RenExeIGC { get; set; }

        /// <summary>
        /// NoSujeto and CredRX come in SDDev/CDDev pairs. Only the NoSujeto pair has a Ppua
        /// version.
        /// </summary>
        public Int64? NoSujetoSDDev { get; set; }

        public Int64? NoSujetoCDDev { get; set; }

        public Int64? CredRX2017SujetoSDDev { get; set; }

        public Int64? CredRX2017SujetoCDDev { get; set; }

        public Int64? CredRX2016SDDev { get; set; }

        public Int64? CredRX2016CDDev { get; set; }

        public Int64? NoSujetoSDDevPpua { get; set; }

        public Int64? NoSujetoCDDevPpua { get; set; }

        public Decimal? TasaEfecCredTex { get; set; }
    }
}
