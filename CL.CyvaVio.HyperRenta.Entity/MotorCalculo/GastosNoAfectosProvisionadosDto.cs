/*
 * Holds ids (Gnd_Id, Cnt_Id, Gna_Id and a nullable Agr_Id), a decimal AnnioProv, a description and
 * SaldoProv. It also holds a payment amount with its date, MontoPagadoAct, and non-nullable Acum,
 * credit, Stut and ImpuestoRentaReaj amounts.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class GastosNoAfectosProvisionadosDto
    {        
        public int Gnd_Id { get; set; }
        public int? Agr_Id { get; set; }
        public int Cnt_Id { get; set; }
        public int Gna_Id { get; set; }
        /// <summary>
        /// AnnioProv is decimal, so comparing it with an int year relies on the implicit
        /// int-to-decimal conversion.
        /// </summary>
        public decimal AnnioProv { get; set; }
        public string Descripcion { get; set; }
        public long SaldoProv { get; set; }
        public long MontoPagado { get; set; }
        /// <summary>
        /// FechaPago is a non-nullable DateTime, so an unset value reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime FechaPago { get; set; }
        public long MontoPagadoAct { get; set; }
        public long AcumNoRestSinDev01 { get; set; }
        public long AcumNoRestConDev01 { get; set; }
        public long AcumRestSinDev01 { get; set; }
        public long AcumRestConDev01 { get; set; }
        public long Acum01SinDev1 { get; set; }
        public long Acum01ConDev { get; set; }
        public long Acum01CreditoIPE { get; set; }
        public long Acum31ConDev { get; set; }
        public long Acum31SinDev { get; set; }
        public long Acum31CreditoIPE { get; set; }
        public long CreditoImpTasaEx21Lir { get; set; }
        public long DevCapitalArt17 { get; set; }
        public long Stut { get; set; }
        public long ImpuestoRentaReaj { get; set; }
    }
}
