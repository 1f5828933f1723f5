/*
 * Holds one nullable long per category, with the breakdown repeated under the suffixes Ddan,
 * NoImp, Rai, RaiAnio and DdanAnio, along with the int ids that place the row. AjusteDto reuses
 * these property names with a dif prefix, and ComposionRetDivAcumDto reuses the unsuffixed ones as
 * non-nullable values. Adding two long? values with + gives null when either side is null (100 +
 * null is null), so a missing value counts as zero only if the caller applies ?? 0.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class ComposicionRetDivDto
    {
        /// <summary>
        /// DtrId, DvaId, IdPersona and Origen are plain ints, so an unset id reads 0 rather than
        /// null.
        /// </summary>
        public int DtrId { get; set; }
        public int DvaId { get; set; }
        public int IdPersona { get; set; }
        public int Origen { get; set; }
        /// <summary>
        /// Total, TotalDdan and TotalNoImp are stored values that nothing here recomputes; there
        /// are no Rai, RaiAnio or DdanAnio totals.
        /// </summary>
        public long? Total { get; set; }
        public long? TotalDdan { get; set; }
        public long? TotalNoImp { get; set; }
        public long? ConCredito01 { get; set; }
        public long? ConCredito31 { get; set; }
        public long? ConCreditoIDPCVoluntario { get; set; }
        public long? SinCredito { get; set; }
        public long? RentasExentas { get; set; }
        public long? INR { get; set; }
        public long? OtrasRentas { get; set; }
        public long? RentasRAP { get; set; }
        public long? RentasIsFut { get; set; }
        public long? RentasIsFutNormal { get; set; }
        public long? RentasExcesoDistrD { get; set; }
        public long? RentasG31121983 { get; set; }
        public long? RentasCapPopu { get; set; }

        public long? RentasExcesoDistrDAnio { get; set; }
        public long? RentasG31121983Anio { get; set; }
        public long? RentasCapPopuAnio { get; set; }

        public long? AcumNoRestSinDev01 { get; set; }
        public long? AcumNoRestConDev01 { get; set; }
        public long? AcumRestSinDev01 { get; set; }
        public long? AcumRestConDev01 { get; set; }
        public long? Acum01SinDev { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Acum01CreditoIPE { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDev { get; set; }
        public long? Acum31CreditoIPE { get; set; }
        /// <summary>
        /// CreditoImpTasaEx21Lir and DevCapitalArt17 are the only non-nullable longs, so they read
        /// 0 when unset, while the suffixed copies of CreditoImpTasaEx21Lir read null.
        /// </summary>
        public long CreditoImpTasaEx21Lir { get; set; }
        public long DevCapitalArt17 { get; set; }
        /// <summary>
        /// These have the same names and int type as Rut, CntId and ExcId on RetirosExcesoDto.
        /// </summary>
        public int Rut { get; set; }
        public int CntId { get; set; }
        public int ExcId { get; set; }

        /// <summary>
        /// This Ddan block holds four credit values, six Acum values and CreditoImpTasaEx21LirDdan;
        /// the NoRest/Rest Ddan values are declared separately further down.
        /// </summary>
        public long? ConCredito01Ddan { get; set; }
        public long? ConCredito31Ddan { get; set; }
        public long? ConCreditoIDPCVoluntarioDdan { get; set; }
        public long? SinCreditoDdan { get; set; }

        public long? Acum01SinDevDdan { get; set; }
        public long? Acum01ConDevDdan { get; set; }
        public long? Acum01CreditoIPEDdan { get; set; }
        public long? Acum31ConDevDdan { get; set; }
        public long? Acum31SinDevDdan { get; set; }
        public long? Acum31CreditoIPEDdan { get; set; }
        public long? CreditoImpTasaEx21LirDdan { get; set; }

        public long? ConCredito01NoImp { get; set; }
        public long? ConCredito31NoImp { get; set; }
        public long? ConCreditoIDPCVoluntarioNoImp { get; set; }
        public long? SinCreditoNoImp { get; set; }
        public long? Acum01SinDevNoImp { get; set; }
        public long? Acum01ConDevNoImp { get; set; }
        public long? Acum01CreditoIPENoImp { get; set; }
        public long? Acum31ConDevNoImp { get; set; }
        public long? Acum31SinDevNoImp { get; set; }
        public long? Acum31CreditoIPENoImp { get; set; }
        /// <summary>
        /// ImputacionesRap and CreditoImpVoluntarioNoImp have no unsuffixed or other suffixed
        /// counterparts in this type.
        /// </summary>
        public long? ImputacionesRap { get; set; }
        public long? CreditoImpVoluntarioNoImp { get; set; }
        public long? CreditoImpTasaEx21LirNoImp { get; set; }

        public long? Acum01NoRestSinDevDdan { get; set; }
        public long? Acum01NoRestConDevDdan { get; set; }
        public long? Acum01RestSinDevDdan { get; set; }
        public long? Acum01RestConDevDdan { get; set; }
     
        public long? Acum01NoRestSinDevNoImp { get; set; }
        public long? Acum01NoRestConDevNoImp { get; set; }
        public long? Acum01RestSinDevNoImp { get; set; }
        public long? Acum01RestConDevNoImp { get; set; }

        /// <summary>
        /// The Rai block is complete in one place: four credit values, four NoRest/Rest values, six
        /// Acum values and CreditoImpTasaEx21LirRai.
        /// </summary>
        public long? ConCredito01Rai { get; set; }
        public long? ConCredito31Rai { get; set; }
        public long? ConCreditoIDPCVoluntarioRai { get; set; }
        public long? SinCreditoRai { get; set; }
        public long? Acum01NoRestSinDevRai { get; set; }
        public long? Acum01NoRestConDevRai { get; set; }
        public long? Acum01RestSinDevRai { get; set; }
        public long? Acum01RestConDevRai { get; set; }
        public long? Acum01CreditoIPERai { get; set; }
        public long? Acum01SinDevRai { get; set; }
        public long? Acum01ConDevRai { get; set; }
        public long? Acum31ConDevRai { get; set; }
        public long? Acum31SinDevRai { get; set; }
        public long? Acum31CreditoIPERai { get; set; }
        public long? CreditoImpTasaEx21LirRai { get; set; }

        /// <summary>
        /// The RaiAnio values are split over two places. This block names its SinCredito entry
        /// SinCreditoNoRaiAnio and has only the Rest pair. The block that starts at
        /// SinCreditoRaiAnio adds SinCreditoRaiAnio and the NoRest pair. SinCreditoNoRaiAnio and
        /// SinCreditoRaiAnio are separate properties.
        /// </summary>
        public long? ConCredito01RaiAnio { get; set; }
        public long? ConCredito31RaiAnio { get; set; }
        public long? ConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public long? SinCreditoNoRaiAnio { get; set; }
        public long? Acum01RestSinDevRaiAnio { get; set; }
        public long? Acum01RestConDevRaiAnio { get; set; }
        public long? Acum01CreditoIPERaiAnio { get; set; }
        public long? Acum01SinDevRaiAnio { get; set; }
        public long? Acum01ConDevRaiAnio { get; set; }
        public long? Acum31ConDevRaiAnio { get; set; }
        public long? Acum31SinDevRaiAnio { get; set; }
        public long? Acum31CreditoIPERaiAnio { get; set; }
        public long? CreditoImpTasaEx21LirRaiAnio { get; set; }

        /// <summary>
        /// The DdanAnio block is complete in one place: four credit values, four NoRest/Rest
        /// values, six Acum values and CreditoImpTasaEx21LirDdanAnio.
        /// </summary>
        public long? ConCredito01DdanAnio { get; set; }
        public long? ConCredito31DdanAnio { get; set; }
        public long? ConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public long? SinCreditoDdanAnio { get; set; }
        public long? Acum01NoRestSinDevDdanAnio { get; set; }
        public long? Acum01NoRestConDevDdanAnio { get; set; }
        public long? Acum01RestSinDevDdanAnio { get; set; }
        public long? Acum01RestConDevDdanAnio { get; set; }
        public long? Acum01CreditoIPEDdanAnio { get; set; }
        public long? Acum01SinDevDdanAnio { get; set; }
        public long? Acum01ConDevDdanAnio { get; set; }
        public long? Acum31ConDevDdanAnio { get; set; }
        public long? Acum31SinDevDdanAnio { get; set; }
        public long? Acum31CreditoIPEDdanAnio { get; set; }
        public long? CreditoImpTasaEx21LirDdanAnio { get; set; }

        /// <summary>
        /// These are the Anio copies of the Rentas categories. RentasExcesoDistrD, RentasG31121983
        /// and RentasCapPopu have theirs declared earlier, and RentasIsFutNormal has none.
        /// </summary>
        public long? RentasExentasAnio { get; set; }
        public long? INRAnio { get; set; }
        public long? OtrasRentasAnio { get; set; }
        public long? RentasRAPAnio { get; set; }
        public long? RentasIsFutAnio { get; set; }

        public long? SinCreditoRaiAnio { get; set; }
        public long? Acum01NoRestConDevRaiAnio { get; set; }
        public long? Acum01NoRestSinDevRaiAnio { get; set; }
        /// <summary>
        /// AcumRestConDev01Anio, AcumRestSinDev01Anio and Acum01CreditoIPEAnio are plain Anio
        /// copies, distinct from the RaiAnio and DdanAnio versions above.
        /// </summary>
        public long? AcumRestConDev01Anio { get; set; }
        public long? AcumRestSinDev01Anio { get; set; }
        public long? Acum01CreditoIPEAnio { get; set; }

        /// <summary>
        /// This block holds the AcumNoRes2020 SinDev and ConDev pair with NoImp, RaiAnio, DdanAnio,
        /// Rai and Ddan copies, in the same order as the dif-prefixed block in AjusteDto.
        /// </summary>
        public long? AcumNoRes2020SinDev { get; set; }
        public long? AcumNoRes2020ConDev  { get; set; }
        public long? AcumNoRes2020SinDevNoImp { get; set; }
        public long? AcumNoRes2020ConDevNoImp { get; set; }
        public long? AcumNoRes2020SinDevRaiAnio { get; set; }
        public long? AcumNoRes2020ConDevRaiAnio { get; set; }
        public long? AcumNoRes2020SinDevDdanAnio { get; set; }
        public long? AcumNoRes2020ConDevDdanAnio { get; set; }
        public long? AcumNoRes2020SinDevRai { get; set; }
        public long? AcumNoRes2020ConDevRai { get; set; }
        public long? AcumNoRes2020SinDevDdan { get; set; }
        public long? AcumNoRes2020ConDevDdan { get; set; }

        /// <summary>
        /// SaldoIsFut is stored beside RentasIsFut and RentasIsFutNormal, and nothing in this type
        /// links their values.
        /// </summary>
        public long? SaldoIsFut { get; set; }
    }
}
