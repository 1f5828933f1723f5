using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Detalle de Agregados y deducciones del Rli (Folio 1279) - Anexo completo
    /// </summary>
    [Serializable]
    public class DetalleRLICompleto
    {
        /// <summary>
        /// This is a flat row of a tree. Parent holds the IdNodo of the parent node and is null for
        /// a root. Orden sets the order among siblings, and Nivel gives the depth.
        /// </summary>
        public int IdNodo { get; set; }
        public int Nivel { get; set; }
        public int? Parent { get; set; }
        public int Orden { get; set; }
        public string NodoDesc { get; set; }
        /// <summary>
        /// Only nodes with Imputable set take part in the imputation. EsDetalle marks detail rows
        /// as opposed to grouping nodes.
        /// </summary>
        public bool Imputable { get; set; }
        public bool EsDetalle { get; set; }
        public DateTime? Fecha { get; set; }
        public string Descripcion { get; set; }
        public long? Monto { get; set; }
    }
}
