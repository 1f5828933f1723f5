/*
 * Holds one value in nullable slots for an amount, a decimal or a date, plus a creation date, an
 * optional Contexto and an optional Flag.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class VarContextoDto
    {
        public int Id { get; set; }
        public long? ValorMonto { get; set; }
        public decimal? ValorDecimal { get; set; }
        public DateTime? ValorFecha { get; set; }
        public DateTime FechaCreacion { get; set; }
        public int? Contexto { get; set; }
        public bool? Flag { get; set; }
    }
}
