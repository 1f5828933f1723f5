/*
 * Holds one annex row for a person: identity and sequence fields, a concept with historic and
 * updated amounts, and many nullable amount columns. One base set of columns repeats under
 * suffixes (none, Ddan, NoImp, Rai, RaiAnio, DdanAnio, Anio), so each bucket appears once per
 * suffix group. Apart from RutFormat every member is plain storage. No group is derived from
 * another, so filling one group leaves the rest null.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class EjecucionBienesAnexoDto
    {
        public int EjbId { get; set; }
        public DateTime? EjbFecha { get; set; }
        public int IdPersona { get; set; }
        public int SacId { get; set; }
        public string Secuencia { get; set; }
        /// <summary>
        /// AfectoExento and Concepto are plain ints, so an unset value reads 0 and cannot be told
        /// apart from a stored 0.
        /// </summary>
        public int AfectoExento { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// Same "N0" formatting as the other RutFormat getters: Rut 76543210 with DvRut "5" gives
        /// "76,543,210-5" under en-US, and a null DvRut leaves a trailing dash.
        /// </summary>
        public string RutFormat { get { return Rut.ToString("N0") + "-" + DvRut; } }
        public string Nombre { get; set; }
        public int Concepto { get; set; }
        public long? MontoHistorico { get; set; }
        public long? MontoActualizado { get; set; }
        /// <summary>
        /// ImputarIsfut is a plain bool and is false unless set.
        /// </summary>
        public bool ImputarIsfut { get; set; }
        /// <summary>
        /// EjbMonto and EjbTotal are stored independently; nothing in this class sums the breakdown
        /// columns into either one.
        /// </summary>
        public long? EjbMonto { get; set; }
        public long? EjbTotal { get; set; }
        /// <summary>
        /// This is the base group, with one nullable column per credit or accumulation bucket.
        /// Adding a bucket here does not add it to any suffixed group below.
        /// </summary>
        public long? EjbConCredito01 { get; set; }
        public long? EjbConCredito31 { get; set; }
        public long? EjbConCreditoIDPCVoluntario { get; set; }
        public long? EjbSinCredito { get; set; }
        public long? EjbRentasExentas { get; set; }
        public long? EjbINR { get; set; }
        public long? EjbOtrasRentas { get; set; }
        public long? EjbRentasRAP { get; set; }
        public long? EjbRentasIsFut { get; set; }
        /// <summary>
        /// In the base group the 01 accumulations are spelled EjbAcumNoRest...01 and
        /// EjbAcumRest...01, while the region below puts 01 right after Acum, so mapping code has
        /// to match each spelling on its own.
        /// </summary>
        public long? EjbAcumNoRestSinDev01 { get; set; }
        public long? EjbAcumNoRestConDev01 { get; set; }
        public long? EjbAcumRestSinDev01 { get; set; }
        public long? EjbAcumRestConDev01 { get; set; }
        public long? EjbAcum01CreditoIPE { get; set; }
        public long? EjbAcum31ConDev { get; set; }
        public long? EjbAcum31SinDev { get; set; }
        public long? EjbAcum31CreditoIPE { get; set; }
        public long? EjbCreditoImpTasaEx21Lir { get; set; }
        public long? EjbDevCapitalArt17 { get; set; }

        /// <summary>
        /// The Ddan group mirrors the base columns but holds only two 01 accumulations; its
        /// four-way 01 split sits in the region below.
        /// </summary>
        public long? EjbConCredito01Ddan { get; set; }
        public long? EjbConCredito31Ddan { get; set; }
        public long? EjbConCreditoIDPCVoluntarioDdan { get; set; }
        public long? EjbSinCreditoDdan { get; set; }
        public long? EjbAcum01SinDevDdan { get; set; }
        public long? EjbAcum01ConDevDdan { get; set; }
        public long? EjbAcum31ConDevDdan { get; set; }
        public long? EjbAcum31SinDevDdan { get; set; }
        public long? EjbAcum31CreditoIPEDdan { get; set; }
        public long? EjbCreditoImpTasaEx21LirDdan { get; set; }

        /// <summary>
        /// The NoImp group has the same ten columns as the Ddan group, with the NoImp suffix.
        /// </summary>
        public long? EjbConCredito01NoImp { get; set; }
        public long? EjbConCredito31NoImp { get; set; }
        public long? EjbConCreditoIDPCVoluntarioNoImp { get; set; }
        public long? EjbSinCreditoNoImp { get; set; }
        public long? EjbAcum01SinDevNoImp { get; set; }
        public long? EjbAcum01ConDevNoImp { get; set; }
        public long? EjbAcum31ConDevNoImp { get; set; }
        public long? EjbAcum31SinDevNoImp { get; set; }
        public long? EjbAcum31CreditoIPENoImp { get; set; }
        public long? EjbCreditoImpTasaEx21LirNoImp { get; set; }

        /// <summary>
        /// EjbImputacionesRap is a single column with no counterpart in any suffixed group.
        /// </summary>
        public long? EjbImputacionesRap { get; set; }


        #region EJB PDD 2019
        /// <summary>
        /// These two give the base group a two-way 01 split beside the four-way one above, and both
        /// can be filled for the same row.
        /// </summary>
        public Int64? EjbAcum01SinDev { get; set; }
        public Int64? EjbAcum01ConDev { get; set; }

        /// <summary>
        /// Completes the Ddan group with its four-way 01 split and IPE column.
        /// </summary>
        public Int64? EjbAcum01NoRestSinDevDdan { get; set; }
        public Int64? EjbAcum01NoRestConDevDdan { get; set; }
        public Int64? EjbAcum01RestSinDevDdan { get; set; }
        public Int64? EjbAcum01RestConDevDdan { get; set; }
        public Int64? EjbAcum01CreditoIPEDdan { get; set; }

        /// <summary>
        /// Completes the NoImp group in the same way.
        /// </summary>
        public Int64? EjbAcum01NoRestSinDevNoImp { get; set; }
        public Int64? EjbAcum01NoRestConDevNoImp { get; set; }
        public Int64? EjbAcum01RestSinDevNoImp { get; set; }
        public Int64? EjbAcum01RestConDevNoImp { get; set; }
        public Int64? EjbAcum01CreditoIPENoImp { get; set; }

        /// <summary>
        /// The Rai group mixes suffixes: most columns end in Rai, but the two-way 01 and the 31
        /// SinDev/ConDev columns end in NoRai, so a lookup by suffix has to accept both.
        /// </summary>
        public Int64? EjbConCredito01Rai { get; set; }
        public Int64? EjbConCredito31Rai { get; set; }
        public Int64? EjbConCreditoIDPCVoluntarioRai { get; set; }
        public Int64? EjbSinCreditoRai { get; set; }
        public Int64? EjbAcum01NoRestSinDevRai { get; set; }
        public Int64? EjbAcum01NoRestConDevRai { get; set; }
        public Int64? EjbAcum01RestSinDevRai { get; set; }
        public Int64? EjbAcum01RestConDevRai { get; set; }
        public Int64? EjbAcum01CreditoIPERai { get; set; }
        public Int64? EjbAcum01SinDevNoRai { get; set; }
        public Int64? EjbAcum01ConDevNoRai { get; set; }
        public Int64? EjbAcum31ConDevNoRai { get; set; }
        public Int64? EjbAcum31SinDevNoRai { get; set; }
        public Int64? EjbAcum31CreditoIPERai { get; set; }
        public Int64? EjbCreditoImpTasaEx21LirRai { get; set; }

        /// <summary>
        /// The RaiAnio group holds fifteen columns, and its no-credit column is named
        /// EjbSinCreditoNoRaiAnio.
        /// </summary>
        public Int64? EjbConCredito01RaiAnio { get; set; }
        public Int64? EjbConCredito31RaiAnio { get; set; }
        public Int64? EjbConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public Int64? EjbSinCreditoNoRaiAnio { get; set; }
        public Int64? EjbAcum01NoRestSinDevRaiAnio { get; set; }
        public Int64? EjbAcum01NoRestConDevRaiAnio { get; set; }
        public Int64? EjbAcum01RestSinDevRaiAnio { get; set; }
        public Int64? EjbAcum01RestConDevRaiAnio { get; set; }
        public Int64? EjbAcum01CreditoIPERaiAnio { get; set; }
        public Int64? EjbAcum01SinDevRaiAnio { get; set; }
        public Int64? EjbAcum01ConDevRaiAnio { get; set; }
        public Int64? EjbAcum31ConDevRaiAnio { get; set; }
        public Int64? EjbAcum31SinDevRaiAnio { get; set; }
        public Int64? EjbAcum31CreditoIPERaiAnio { get; set; }
        public Int64? EjbCreditoImpTasaEx21LirRaiAnio { get; set; }

        /// <summary>
        /// The DdanAnio group holds the same fifteen buckets with the DdanAnio suffix.
        /// </summary>
        public Int64? EjbConCredito01DdanAnio { get; set; }
        public Int64? EjbConCredito31DdanAnio { get; set; }
        public Int64? EjbConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public Int64? EjbSinCreditoDdanAnio { get; set; }
        public Int64? EjbAcum01NoRestSinDevDdanAnio { get; set; }
        public Int64? EjbAcum01NoRestConDevDdanAnio { get; set; }
        public Int64? EjbAcum01RestSinDevDdanAnio { get; set; }
        public Int64? EjbAcum01RestConDevDdanAnio { get; set; }
        public Int64? EjbAcum01CreditoIPEDdanAnio { get; set; }
        public Int64? EjbAcum01SinDevDdanAnio { get; set; }
        public Int64? EjbAcum01ConDevDdanAnio { get; set; }
        public Int64? EjbAcum31ConDevDdanAnio { get; set; }
        public Int64? EjbAcum31SinDevDdanAnio { get; set; }
        public Int64? EjbAcum31CreditoIPEDdanAnio { get; set; }
        public Int64? EjbCreditoImpTasaEx21LirDdanAnio { get; set; }

        /// <summary>
        /// The Anio columns cover the exentas, INR, otras, RAP and IsFut amounts, which none of the
        /// other suffixed groups repeat.
        /// </summary>
        public long? EjbRentasExentasAnio { get; set; }
        public long? EjbINRAnio { get; set; }
        public long? EjbOtrasRentasAnio { get; set; }
        public long? EjbRentasRAPAnio { get; set; }
        public long? EjbRentasIsFutAnio { get; set; }

        #endregion

        // Para validacion de Glosa
        public string GlsConcepto { get; set; }
        /// <summary>
        /// TasaFija is a nullable decimal, so a missing rate stays null rather than 0.
        /// </summary>
        public string GlsTipoTabla { get; set; }
        public decimal? TasaFija { get; set; }
    }
}
