/*
 * Holds one withdrawal distribution row for one person in the annex as a flat set of settable
 * properties, and the only computed member is RutFormat. The base amount columns repeat under
 * several suffix families so that one object carries every column of the row. Every long in the
 * class is nullable, so an unset column stays null instead of 0. The [Serializable] attribute lets
 * runtime serialization copy the object's field values, so renaming or retyping members changes
 * what such serialized data holds.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de distribución de retiros en Anexo LT
    /// </summary>
    [Serializable]
    public class DistribucionRetiroAnexoDto
    {
        /// <summary>
        /// Non-nullable, so a row built without setting it reads 0; the same holds for IdPersona,
        /// SacId and the other int fields.
        /// </summary>
        public int DtrId { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no date at all.
        /// </summary>
        public DateTime? DtrFecha { get; set; }
        public int IdPersona { get; set; }
        public int SacId { get; set; }
        public string Secuencia { get; set; }
        /// <summary>
        /// An int code; this class keeps no matching text for it.
        /// </summary>
        public int AfectoExento { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// Read-only and rebuilt on each read from Rut and DvRut, so it always matches them and
        /// cannot be assigned.
        /// </summary>
        public string RutFormat
        {
            // N0 groups digits with the current culture's separator and drops decimals. Rut
            // 76543210 with DvRut "K" gives 76,543,210-K under en-US and 76.543.210-K under es-CL.
            // A null DvRut leaves a trailing hyphen, because string concatenation treats null as
            // empty.
            get { return Rut.ToString("N0") + "-" + DvRut; }
        }
        public string Nombre { get; set; }
        public int DtrConcepto { get; set; }
        /// <summary>
        /// The historic and updated amounts sit side by side; nothing here derives one from the
        /// other.
        /// </summary>
        public long? DtrMontoHistorico { get; set; }
        public long? DtrMontoActualizado { get; set; }
        public bool DtrImputarIsfut { get; set; }

        /// <summary>
        /// DtrMonto and DtrTotal are stored values; the class never sums the breakdown columns into
        /// them or checks them against those columns.
        /// </summary>
        public long? DtrMonto { get; set; }
        public long? DtrTotal { get; set; }

        public long? DtrConCredito01 { get; set; }
        public long? DtrConCredito31 { get; set; }
        public long? DtrConCreditoIDPCVoluntario { get; set; }

        public long? DtrSinCredito { get; set; }
        public long? DtrRentasExentas { get; set; }

        public long? DtrINR { get; set; }
        public long? DtrOtrasRentas { get; set; }
        public long? DtrRentasRAP { get; set; }
        public long? DtrRentasIsFut { get; set; }

        public long? DtrAcumNoRestSinDev01 { get; set; }
        public long? DtrAcumNoRestConDev01 { get; set; }
        public long? DtrAcumRestSinDev01 { get; set; }
        public long? DtrAcumRestConDev01 { get; set; }
        public long? DtrAcum01SinDev { get; set; }
        public long? DtrAcum01ConDev { get; set; }
        public long? DtrAcum01CreditoIPE { get; set; }
        public long? DtrAcum31ConDev { get; set; }
        public long? DtrAcum31SinDev { get; set; }
        public long? DtrAcum31CreditoIPE { get; set; }
        public long? DtrCreditoImpTasaEx21Lir { get; set; }
        public long? DtrDevCapitalArt17 { get; set; }

        /// <summary>
        /// From here the base columns repeat under the suffixes Ddan, NoImp, Rai, RaiAnio, DdanAnio
        /// and Anio. Each copy is separate auto-property storage, so setting one member never
        /// changes its siblings, and code that fills a row must set every family it needs.
        /// </summary>
        public long? DtrConCredito01Ddan { get; set; }
        public long? DtrConCredito31Ddan { get; set; }
        public long? DtrConCreditoIDPCVoluntarioDdan { get; set; }
        public long? DtrSinCreditoDdan { get; set; }
        public long? DtrAcum01SinDevDdan { get; set; }
        public long? DtrAcum01ConDevDdan { get; set; }
        public long? DtrAcum31ConDevDdan { get; set; }
        public long? DtrAcum31SinDevDdan { get; set; }
        public long? DtrAcum31CreditoIPEDdan { get; set; }
        public long? DtrCreditoImpTasaEx21LirDdan { get; set; }

        public long? DtrConCredito01NoImp { get; set; }
        public long? DtrConCredito31NoImp { get; set; }
        public long? DtrConCreditoIDPCVoluntarioNoImp { get; set; }
        public long? DtrSinCreditoNoImp { get; set; }
        public long? DtrAcum01SinDevNoImp { get; set; }
        public long? DtrAcum01ConDevNoImp { get; set; }
        public long? DtrAcum31ConDevNoImp { get; set; }
        public long? DtrAcum31SinDevNoImp { get; set; }
        public long? DtrAcum31CreditoIPENoImp { get; set; }
        public long? DtrCreditoImpTasaEx21LirNoImp { get; set; }
        public long? DtrImputacionesRap { get; set; }

        /// <summary>
        /// Members from here on use a Dtr_ prefix with an underscore, unlike the Dtr members above.
        /// Any code that reads or sets them by name has to use this exact spelling.
        /// </summary>
        public long? Dtr_Acum01NoRestSinDevDdan { get; set; }
        public long? Dtr_Acum01NoRestConDevDdan { get; set; }
        public long? Dtr_Acum01RestSinDevDdan { get; set; }
        public long? Dtr_Acum01RestConDevDdan { get; set; }
        public long? Dtr_Acum01CreditoIPEDdan { get; set; }
        public long? Dtr_Acum01NoRestSinDevNoImp { get; set; }
        public long? Dtr_Acum01NoRestConDevNoImp { get; set; }
        public long? Dtr_Acum01RestSinDevNoImp { get; set; }
        public long? Dtr_Acum01RestConDevNoImp { get; set; }
        public long? Dtr_Acum01CreditoIPENoImp { get; set; }

        public long? Dtr_ConCredito01Rai { get; set; }
        public long? Dtr_ConCredito31Rai { get; set; }
        public long? Dtr_ConCreditoIDPCVoluntarioRai { get; set; }
        public long? Dtr_SinCreditoRai { get; set; }
        public long? Dtr_Acum01NoRestSinDevRai { get; set; }
        public long? Dtr_Acum01NoRestConDevRai { get; set; }
        public long? Dtr_Acum01RestSinDevRai { get; set; }
        public long? Dtr_Acum01RestConDevRai { get; set; }
        public long? Dtr_Acum01CreditoIPERai { get; set; }
        public long? Dtr_Acum01SinDevNoRai { get; set; }
        public long? Dtr_Acum01ConDevNoRai { get; set; }
        public long? Dtr_Acum31ConDevNoRai { get; set; }
        public long? Dtr_Acum31SinDevNoRai { get; set; }
        public long? Dtr_Acum31CreditoIPERai { get; set; }
        public long? Dtr_CreditoImpTasaEx21LirRai { get; set; }

        /// <summary>
        /// The Anio variants are further independent copies; filling the RaiAnio set does not fill
        /// the Rai set above.
        /// </summary>
        public long? Dtr_ConCredito01RaiAnio { get; set; }
        public long? Dtr_ConCredito31RaiAnio { get; set; }
        public long? Dtr_ConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public long? Dtr_SinCreditoNoRaiAnio { get; set; }
        public long? Dtr_Acum01NoRestSinDevRaiAnio { get; set; }
        public long? Dtr_Acum01NoRestConDevRaiAnio { get; set; }
        public long? Dtr_Acum01RestSinDevRaiAnio { get; set; }
        public long? Dtr_Acum01RestConDevRaiAnio { get; set; }
        public long? Dtr_Acum01CreditoIPERaiAnio { get; set; }
        public long? Dtr_Acum01SinDevRaiAnio { get; set; }
        public long? Dtr_Acum01ConDevRaiAnio { get; set; }
        public long? Dtr_Acum31ConDevRaiAnio { get; set; }
        public long? Dtr_Acum31SinDevRaiAnio { get; set; }
        public long? Dtr_Acum31CreditoIPERaiAnio { get; set; }
        public long? Dtr_CreditoImpTasaEx21LirRaiAnio { get; set; }

        public long? Dtr_ConCredito01DdanAnio { get; set; }
        public long? Dtr_ConCredito31DdanAnio { get; set; }
        public long? Dtr_ConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public long? Dtr_SinCreditoDdanAnio { get; set; }
        public long? Dtr_Acum01NoRestSinDevDdanAnio { get; set; }
        public long? Dtr_Acum01NoRestConDevDdanAnio { get; set; }
        public long? Dtr_Acum01RestSinDevDdanAnio { get; set; }
        public long? Dtr_Acum01RestConDevDdanAnio { get; set; }
        public long? Dtr_Acum01CreditoIPEDdanAnio { get; set; }
        public long? Dtr_Acum01SinDevDdanAnio { get; set; }
        public long? Dtr_Acum01ConDevDdanAnio { get; set; }
        public long? Dtr_Acum31ConDevDdanAnio { get; set; }
        public long? Dtr_Acum31SinDevDdanAnio { get; set; }
        public long? Dtr_Acum31CreditoIPEDdanAnio { get; set; }
        public long? Dtr_CreditoImpTasaEx21LirDdanAnio { get; set; }

        public long? Dtr_RentasExentasAnio { get; set; }
        public long? Dtr_INRAnio { get; set; }
        public long? Dtr_OtrasRentasAnio { get; set; }
        public long? Dtr_RentasRAPAnio { get; set; }
        public long? Dtr_RentasIsFutAnio { get; set; }

        public long? Dtr_ExeDisDespro { get; set; }
        public long? Dtr_Ren1983AfecISFUT { get; set; }
        public long? Dtr_RenExeIGC { get; set; }
        public long? Dtr_ExeDisDesproAnio { get; set; }
        public long? Dtr_Ren1983AfecISFUTAnio { get; set; }
        public long? Dtr_RenExeIGCAnio { get; set; }

        /// <summary>
        /// A group of SinDev and ConDev pairs repeated for the base, NoImp, RaiAnio and DdanAnio
        /// suffixes.
        /// </summary>
        public long? Dtr_AcumNoRes2020SinDev { get; set; }
        public long? Dtr_AcumNoRes2020ConDev { get; set; }
        public long? Dtr_AcumNoRes2020SinDevNoImp { get; set; }
        public long? Dtr_AcumNoRes2020ConDevNoImp { get; set; }
        public long? Dtr_AcumNoRes2020SinDevRaiAnio { get; set; }
        public long? Dtr_AcumNoRes2020ConDevRaiAnio { get; set; }
        public long? Dtr_AcumNoRes2020SinDevDdanAnio { get; set; }
        public long? Dtr_AcumNoRes2020ConDevDdanAnio { get; set; }

        /// <summary>
        /// Both flags read false when not set.
        /// </summary>
        public bool DivEjecBienes { get; set; }
        public bool RetExceso { get; set; }

        public string GlsConcepto { get; set; }
        public string GlsTipoTabla { get; set; }
        /// <summary>
        /// Rates are nullable decimals, kept apart from the long amounts so that fractional values
        /// survive. A null rate stays absent instead of reading 0.
        /// </summary>
        public decimal? TasaFija { get; set; }
        public decimal? TasaTefInicial { get; set; }
        public decimal? TasaTefFinal { get; set; }
        /// <summary>
        /// A plain int sort position; rows with no order set all read 0 and so tie.
        /// </summary>
        public int Orden { get; set; }
        /// <summary>
        /// An optional int stored beside the text in AperturaGlosa1; nothing here keeps the two in
        /// step.
        /// </summary>
        public int? Apertura1 { get; set; }
        public string AperturaGlosa1 { get; set; }
    }
}
