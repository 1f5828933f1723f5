/*
 * Holds one partner's excess withdrawals: who the partner is, a total, and a breakdown into many
 * nullable long amounts. The breakdown repeats the same name stems (ConCredito01, ConCredito31,
 * Acum01, Acum31, CreditoImpTasaEx21Lir and others) in parallel series told apart by suffixes such
 * as Ddan, NoImp, Rai, RaiAnio and DdanAnio. Only RutFormat is derived. Every amount stays null
 * until a caller sets it.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ExcesoRetiroDto
    {
        public int CntId { get; set; }

        /// <summary>
        /// Rut holds the number without its check digit. The check digit lives in Dv.
        /// </summary>
        public int Rut { get; set; }

        public string Dv { get; set; }

        /// <summary>
        /// Formats with N0 in the current culture. Rut 12345678 with Dv "9" gives 12.345.678-9
        /// under es-CL and 12,345,678-9 under the invariant culture. A null Dv leaves a trailing
        /// hyphen.
        /// </summary>
        public string RutFormat { get { return Rut.ToString("N0") + "-" + Dv; } }

        public string NombreSocio { get; set; }

        /// <summary>
        /// MontoExceso is set on its own, and nothing here checks that the breakdown below adds up
        /// to it.
        /// </summary>
        public long? MontoExceso { get; set; }

        /// <summary>
        /// RutLegacy is a free string that RutFormat never reads and that nothing here ties to Rut
        /// or Dv.
        /// </summary>
        public string RutLegacy { get; set; }

        /// <summary>
        /// Starts the series with no suffix. A stem added here gets no counterpart in the suffixed
        /// series unless one is added to each of them.
        /// </summary>
        public long? ExcConCredito01 { get; set; }

        public long? ExcConCredito31 { get; set; }

        public long? ExcConCreditoIDPCVoluntario { get; set; }

        public long? ExcSinCredito { get; set; }

        public long? ExcRentasExentas { get; set; }

        public long? ExcINR { get; set; }

        public long? ExcOtrasRentas { get; set; }

        public long? ExcRentasRAP { get; set; }

        public long? ExcRentasIsFut { get; set; }

        /// <summary>
        /// Acum01 has two shapes: NoRest/Rest crossed with SinDev/ConDev, and a plain SinDev/ConDev
        /// pair just below. Acum31 has only the plain shape plus CreditoIPE.
        /// </summary>
        public long? ExcAcumNoRestSinDev01 { get; set; }

        public long? ExcAcumNoRestConDev01 { get; set; }

        public long? ExcAcumRestSinDev01 { get; set; }

        public long? ExcAcumRestConDev01 { get; set; }

        public long? ExcAcum01SinDev { get; set; }

        public long? ExcAcum01ConDev { get; set; }

        public long? ExcAcum01CreditoIPE { get; set; }

        public long? ExcAcum31ConDev { get; set; }

        public long? ExcAcum31SinDev { get; set; }

        public long? ExcAcum31CreditoIPE { get; set; }

        public long? ExcCreditoImpTasaEx21Lir { get; set; }

        public long? ExcDevCapitalArt17 { get; set; }

        /// <summary>
        /// Starts the Ddan series. Its Acum01 NoRest/Rest and CreditoIPE entries come later, after
        /// ExcImputacionesRap.
        /// </summary>
        public long? ExcConCredito01Ddan { get; set; }

        public long? ExcConCredito31Ddan { get; set; }

        public long? ExcConCreditoIDPCVoluntarioDdan { get; set; }

        public long? ExcSinCreditoDdan { get; set; }

        public long? ExcAcum01SinDevDdan { get; set; }

        public long? ExcAcum01ConDevDdan { get; set; }

        public long? ExcAcum31ConDevDdan { get; set; }

        public long? ExcAcum31SinDevDdan { get; set; }

        public long? ExcAcum31CreditoIPEDdan { get; set; }

        public long? ExcCreditoImpTasaEx21LirDdan { get; set; }

        /// <summary>
        /// Starts the NoImp series, split the same way. Its Acum01 NoRest/Rest and CreditoIPE
        /// entries also come after ExcImputacionesRap.
        /// </summary>
        public long? ExcConCredito01NoImp { get; set; }

        public long? ExcConCredito31NoImp { get; set; }

        public long? ExcConCreditoIDPCVoluntarioNoImp { get; set; }

        public long? ExcSinCreditoNoImp { get; set; }

        public long? ExcAcum01SinDevNoImp { get; set; }

        public long? ExcAcum01ConDevNoImp { get; set; }

        public long? ExcAcum31ConDevNoImp { get; set; }

        public long? ExcAcum31SinDevNoImp { get; set; }

        public long? ExcAcum31CreditoIPENoImp { get; set; }

        public long? ExcCreditoImpTasaEx21LirNoImp { get; set; }

        /// <summary>
        /// ExcImputacionesRap stands alone, with no suffixed counterpart in any series.
        /// </summary>
        public long? ExcImputacionesRap { get; set; }

        public long? ExcAcum01NoRestSinDevDdan { get; set; }

        public long? ExcAcum01NoRestConDevDdan { get; set; }

        public long? ExcAcum01RestSinDevDdan { get; set; }

        public long? ExcAcum01RestConDevDdan { get; set; }

        public long? ExcAcum01CreditoIPEDdan { get; set; }

        public long? ExcAcum01NoRestSinDevNoImp { get; set; }

        public long? ExcAcum01NoRestConDevNoImp { get; set; }

        public long? ExcAcum01RestSinDevNoImp { get; set; }

        public long? ExcAcum01RestConDevNoImp { get; set; }

        public long? ExcAcum01CreditoIPENoImp { get; set; }

        /// <summary>
        /// Starts the Rai series. Some names in this block end in NoRai rather than Rai, so match
        /// both spellings when mapping fields.
        /// </summary>
        public long? ExcConCredito01Rai { get; set; }

        public long? ExcConCredito31Rai { get; set; }

        public long? ExcConCreditoIDPCVoluntarioRai { get; set; }

        public long? ExcSinCreditoRai { get; set; }

        public long? ExcAcum01NoRestSinDevRai { get; set; }

        public long? ExcAcum01NoRestConDevRai { get; set; }

        public long? ExcAcum01RestSinDevRai { get; set; }

        public long? ExcAcum01RestConDevRai { get; set; }

        public long? ExcAcum01CreditoIPERai { get; set; }

        public long? ExcAcum01SinDevNoRai { get; set; }

        public long? ExcAcum01ConDevNoRai { get; set; }

        public long? ExcAcum31ConDevNoRai { get; set; }

        public long? ExcAcum31SinDevNoRai { get; set; }

        public long? ExcAcum31CreditoIPERai { get; set; }

        public long? ExcCreditoImpTasaEx21LirRai { get; set; }

        /// <summary>
        /// Starts the RaiAnio series, which repeats the stems again with the RaiAnio suffix.
        /// </summary>
        public long? ExcConCredito01RaiAnio { get; set; }

        public long? ExcConCredito31RaiAnio { get; set; }

        public long? ExcConCreditoIDPCVoluntarioRaiAnio { get; set; }

        public long? ExcSinCreditoNoRaiAnio { get; set; }

        public long? ExcAcum01NoRestSinDevRaiAnio { get; set; }

        public long? ExcAcum01NoRestConDevRaiAnio { get; set; }

        public long? ExcAcum01RestSinDevRaiAnio { get; set; }

        public long? ExcAcum01RestConDevRaiAnio { get; set; }

        public long? ExcAcum01CreditoIPERaiAnio { get; set; }

        public long? ExcAcum01SinDevRaiAnio { get; set; }

        public long? ExcAcum01ConDevRaiAnio { get; set; }

        public long? ExcAcum31ConDevRaiAnio { get; set; }

        public long? ExcAcum31SinDevRaiAnio { get; set; }

        public long? ExcAcum31CreditoIPERaiAnio { get; set; }

        public long? ExcCreditoImpTasaEx21LirRaiAnio { get; set; }

        /// <summary>
        /// Starts the DdanAnio series, which repeats the same stems with the DdanAnio suffix.
        /// </summary>
        public long? ExcConCredito01DdanAnio { get; set; }

        public long? ExcConCredito31DdanAnio { get; set; }

        public long? ExcConCreditoIDPCVoluntarioDdanAnio { get; set; }

        public long? ExcSinCreditoDdanAnio { get; set; }

        public long? ExcAcum01NoRestSinDevDdanAnio { get; set; }

        public long? ExcAcum01NoRestConDevDdanAnio { get; set; }

        public long? ExcAcum01RestSinDevDdanAnio { get; set; }

        public long? ExcAcum01RestConDevDdanAnio { get; set; }

        public long? ExcAcum01CreditoIPEDdanAnio { get; set; }

        public long? ExcAcum01SinDevDdanAnio { get; set; }

        public long? ExcAcum01ConDevDdanAnio { get; set; }

        public long? ExcAcum31ConDevDdanAnio { get; set; }

        public long? ExcAcum31SinDevDdanAnio { get; set; }

        public long? ExcAcum31CreditoIPEDdanAnio { get; set; }

        public long? ExcCreditoImpTasaEx21LirDdanAnio { get; set; }

        /// <summary>
        /// Gives Anio versions of the base-only stems RentasExentas, INR, OtrasRentas, RentasRAP
        /// and RentasIsFut. These stems have no Ddan, NoImp or Rai versions.
        /// </summary>
        public long? ExcRentasExentasAnio { get; set; }

        public long? ExcINRAnio { get; set; }

        public long? ExcOtrasRentasAnio { get; set; }

        public long? ExcRentasRAPAnio { get; set; }

        public long? ExcRentasIsFutAnio { get; set; }

        /// <summary>
        /// MesTermino is a non-nullable int, so an unset value reads as 0. Nothing here checks its
        /// range.
        /// </summary>
        public int MesTermino { get; set; }
    }
}
