/*
 * Groups optional filter values that a caller fills before a lookup: nullable numbers plus a
 * search name.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FiltroDto
    {
        public int? IdContrib { get; set; }
        public int? IdPer { get; set; }
        public int? RutPer { get; set; }
        public string NombreBusqueda { get; set; }
        public int? TipPerA { get; set; }
        public int? TipPerB { get; set; }

        /// <summary>
        /// These three values form a separate group of audit filters.
        /// </summary>
        public int? AudTipoModulo { get; set; }
        public int? AudTipoFuncionalidad { get; set; }
        public int? AudTipoAccion { get; set; }
    }
}
