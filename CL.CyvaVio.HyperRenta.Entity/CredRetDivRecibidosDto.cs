/*
 * Carries one row keyed by Id and IdContrib, with an optional date, a text detail and two nullable
 * long amounts that stay null until set.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class CredRetDivRecibidosDto
    {
        public int Id { get; set; }
        public int IdContrib { get; set; }
        public DateTime? Fecha { get; set; }
        public string Detalle { get; set; }
        public long? MontoContraIdpc { get; set; }
        public long? MontoContraIf { get; set; }
    }
}
