/*
 * Holds one opening-balance row: an Id, an optional CntId, Concepto and Origen each beside a code
 * string, two int periods and a long list of nullable amounts and rates. Amount fields are long?,
 * so an absent balance stays null instead of 0, while the rates are decimal?. No field is computed
 * or validated here.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class SaldoInicialRegEmpDto
    {
        public int Id { get; set; }
        public int? CntId { get; set; }
        /// <summary>
        /// Concepto is a short and Origen an int, each beside a separate code string, and nothing
        /// here keeps the number and the code in step.
        /// </summary>
        public short? Concepto { get; set; }
        public string ConceptoCodigo { get; set; }
        public int? Origen { get; set; }
        public string OrigenCodigo { get; set; }
        /// <summary>
        /// Both periods are plain ints, so an unset period reads as 0.
        /// </summary>
        public int PeriodoOrigen { get; set; }
        public int PeriodoPercepcion { get; set; }
        public long? Control { get; set; }
        public long? RentasExentas { get; set; }
        public long? Inr { get; set; }
        public long? RtaIsFut { get; set; }
        /// <summary>
        /// DDAN here and Ddan further down are different properties because C# names are
        /// case-sensitive. The same holds for STUT/Stut and STUTSinImpto/StutSinImpto.
        /// </summary>
        public long? DDAN { get; set; }
        public long? EfeConDerecho { get; set; }
        public long? EfeSinDerecho { get; set; }
        public long? EfeCredTotalDisp { get; set; }
        public decimal? Tasa8 { get; set; }
        public long? STUT { get; set; }
        public long? STUTSinImpto { get; set; }
        public long? CreditoArt21 { get; set; }
        /// <summary>
        /// Each TasaN is a decimal rate paired with MontoTasaN, the same layout as on SacDto.
        /// </summary>
        public decimal? Tasa1 { get; set; }
        public long? MontoTasa1 { get; set; }
        public decimal? Tasa2 { get; set; }
        public long? MontoTasa2 { get; set; }
        public decimal? Tasa3 { get; set; }
        public long? MontoTasa3 { get; set; }
        public long? RapInicial { get; set; }
        public long? Rap { get; set; }
        public long? Rai { get; set; }
        public long? UtilAcum { get; set; }
        public long? FutPositivo { get; set; }
        public long? Ddan { get; set; }
        public long? Stut { get; set; }
        public long? RentaExenta { get; set; }
        public long? OtrasRentas { get; set; }
        public long? RentasRap { get; set; }
        public long? RentasRapMasOtras { get; set; }
        public long? RentasIsFut { get; set; }
        public long? Acum01NoRestDev { get; set; }
        public long? Acum01NoRestConDev { get; set; }
        public long? Acum01RestSinDev { get; set; }
        public long? Acum01RestConDev { get; set; }
        public long? Acum01SinDev { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Credito01Ipe { get; set; }
        public long? Acum31ConDev { get; set; }
        public long? Acum31SinDev { get; set; }
        public long? Credito31Ipe { get; set; }
        public long? CreditoImptoExArt21 { get; set; }
        /// <summary>
        /// The three effective rates and TasaVigente are separate nullable decimals, with no link
        /// kept between them.
        /// </summary>
        public decimal? TasaEfectiva { get; set; }
        public decimal? TasaEfectivaInicial { get; set; }
        public decimal? TasaEfectivaFinal { get; set; }
        public decimal? TasaVigente { get; set; }
        public long? StutSinImpto { get; set; }
        public long? CreditoImptoExArt2140 { get; set; }
        public long? CreditoImptoExArt2130 { get; set; }
        public long? CreditoImptoExArt2115 { get; set; }
        public long? RegBRentasExcesoDistrD { get; set; }
        public long? RegBRentasG31121983 { get; set; }
        public long? RenCapPopu { get; set; }
        public long? RegBNoRes2020SinDev { get; set; }
        public long? RegBNoRes2020ConDev { get; set; }
    }
}
