/*
 * Accumulated dividend totals for one PerId: a decimal share amount, whole-number historical and
 * current amounts, a percentage and an optional date.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class DividendoAcumDto
    {
        public int PerId { get; set; }
        public decimal MontoAccionAcum { get; set; }
        public long MontoHistAcum { get; set; }
        public long MontoActAcum { get; set; }
        public bool ImputarIsFut { get; set; }
        public decimal Porcentaje { get; set; }
        public Nullable<DateTime> Fecha { get; set; }
    }
}
