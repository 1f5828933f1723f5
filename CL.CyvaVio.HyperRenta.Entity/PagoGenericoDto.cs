/*
 * Holds one payment row: an optional date, a text detail, and a historical and an updated amount.
 * The two-argument constructor sets only the detail and the historical amount, so the date and the
 * updated amount stay null.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class PagoGenericoDto
    {
        public DateTime? Fecha { get; set; }
        public string Detalle { get; set; }
        public long? MontoHistorico { get; set; }
        public long? MontoActualizado { get; set; }
        public PagoGenericoDto() {}
        public PagoGenericoDto(string d,long m)
        {
            this.Detalle = d;
            this.MontoHistorico = m;
        }
    }
}
