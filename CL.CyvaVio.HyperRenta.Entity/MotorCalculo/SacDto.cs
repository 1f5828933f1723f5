/*
 * One row of nullable amounts and rates keyed by the Orden string, with a SubTotal flag and an
 * optional date. Rates are nullable decimals and amounts are nullable longs, so a row can leave
 * any cell empty.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class SacDto
    {
        public string Orden { get; set; }
        public Nullable<long> RentasExentas { get; set; }
        public Nullable<decimal> TasaCreditoVigente { get; set; }
        public Nullable<decimal> TasaEfectiva { get; set; }
        public Nullable<decimal> TasaIpe { get; set; }
        public Nullable<long> Acum01NoRestSinDerechoDev { get; set; }
        public Nullable<long> Acum01NoRestConDerechoDev { get; set; }

        /// <summary>
        /// This RegBNoRes2020 pair mirrors the pair of the same name on SaldoInicialRegEmpDto.
        /// </summary>
        public Nullable<long> RegBNoRes2020SinDev { get; set; }
        public Nullable<long> RegBNoRes2020ConDev { get; set; }

        public Nullable<long> Acum01RestSinDerechoDev { get; set; }
        public Nullable<long> Acum01RestConDerechoDev { get; set; }
        public Nullable<long> Credito01Ipe { get; set; }
        public Nullable<long> Acum01SinDerechoDev { get; set; }
        public Nullable<long> Acum01ConDerechoDev { get; set; }
        public Nullable<long> Acum31ConDerechoDev { get; set; }
        public Nullable<long> Acum31SinDerechoDev { get; set; }
        public Nullable<long> Credito31Ipe { get; set; }
        public Nullable<long> CreditoTasaAdic { get; set; }
        /// <summary>
        /// SubTotal is the one bool here and is false until set.
        /// </summary>
        public bool SubTotal { get; set; }
        public Nullable<long> Credito21 { get; set; }
        /// <summary>
        /// Tasa1 to Tasa3 pair by number with MontoTasa1 to MontoTasa3. Both sides are nullable,
        /// and nothing here keeps them consistent.
        /// </summary>
        public Nullable<decimal> Tasa1 { get; set; }
        public Nullable<decimal> Tasa2 { get; set; }
        public Nullable<decimal> Tasa3 { get; set; }
        public Nullable<long> MontoTasa1 { get; set; }
        public Nullable<long> MontoTasa2 { get; set; }
        public Nullable<long> MontoTasa3 { get; set; }
        public Nullable<long> CreditoArt21 { get; set; }
        public Nullable<DateTime> Fecha { get; set; }
    }
}
