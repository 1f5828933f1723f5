/*
 * A row of amounts keyed by an Orden string and described by Glosa, with nullable long amounts and
 * nullable decimal rates (VigTasaCredito, EfeTasa, Tasa8). Null keeps an unset cell distinct from
 * zero.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class RegEmpDto
    {
        public string Orden { get; set; }
        public string Glosa { get; set; }
        public long? Control { get; set; }
        public long? RAP { get; set; }
        public long? DDAN { get; set; }
        public long? RentasExentas { get; set; }
        public long? INR { get; set; }
        public long? OtrasRentas { get; set; }
        public long? RentasRap { get; set; }
        public long? RtaIsFut { get; set; }
        public decimal? VigTasaCredito { get; set; }
        public long? VigSinDerecho { get; set; }
        public long? VigConDerecho { get; set; }
        public decimal? EfeTasa { get; set; }
        public long? EfeConDerecho { get; set; }
        public long? EfeSinDerecho { get; set; }
        public long? EfeCredTotalDisp { get; set; }
        public decimal? Tasa8 { get; set; }
        public long? STUT { get; set; }
        /// <summary>
        /// NoTotalizar is a plain bool and is false until set.
        /// </summary>
        public bool NoTotalizar { get; set; }
    }
}
