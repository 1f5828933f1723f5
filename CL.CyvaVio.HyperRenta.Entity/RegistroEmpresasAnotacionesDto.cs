/*
 * One annotation row: id, optional date, movement description, detail text, optional control
 * number, amount and annex tree id, plus an ordering key.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    public class RegistroEmpresasAnotacionesDto
    {

        public int descSiiId { get; set; }

        public Nullable<DateTime> fecha { get; set; }

        public string descripcionMvto { get; set; }

        public string detalleSii { get; set; }

        public Nullable<int> control { get; set; }

        public Nullable<decimal> valorNotacion { get; set; }

        public Nullable<int> arbolAnexoId { get; set; }
        /// <summary>
        /// Held as text, so a plain string sort puts "10" before "9".
        /// </summary>
        public string orden { get; set; }
    }
}
