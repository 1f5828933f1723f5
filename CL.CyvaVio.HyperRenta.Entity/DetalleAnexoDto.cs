using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Detalle de Agregados y deducciones del Rli (Folio 1279) - Anexo completo
    /// </summary>
    [Serializable]
    public class DetalleAnexoDto
    {
        /// <summary>
        /// Secuencia is text rather than a number, so it sorts as a string.
        /// </summary>
        public string Secuencia { get; set; }
        public int LibroOrigen { get; set; }
        public int ColumnaOrigen { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// A null Monto means the row has no amount. It is not the same as zero.
        /// </summary>
        public long? Monto { get; set; }
    }
}
