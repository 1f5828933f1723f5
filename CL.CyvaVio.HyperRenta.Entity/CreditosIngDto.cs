using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Determinacion del Credito por Impuestos Pagados en el Exterior o en Zonas Francas (Art. 41 y 60) y Memo 33
    /// </summary>
    public class CreditosIngDto
    {
        /// <summary>
        /// constructor clase
        /// </summary>
        public CreditosIngDto()
        {
            // Monto reads Children on every call, so Children must never be set to null or Monto
            // will throw.
            Children = new List<CreditosIngDto>();
        }
        public int? IdPlantilla { get; set; }
        public int Id { get; set; }
        public int Orden { get; set; }
        public bool NodoHoja { get; set; }
        public int Parent { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Monto Original de la base de datos
        /// </summary>
        public long? MontoNodoArbol { get; set; }

        /// <summary>
        /// The backing value only counts when no child has a non-null Monto.
        /// </summary>
        private long? _monto= null;
        /// <summary>
        /// Monto de acuerdo a la adicion de sus hijos o el monto del nodo para los que no tienen hijos.
        /// </summary>
        public long? Monto { get
            {
                // This is a recursive sum over the subtree. Children with a null Monto are
                // skipped. For example, children with 100, null and 50 give 150. If every child is
                // null or there are no children, the node's own _monto is returned. While any
                // child has a value, the setter has no visible effect. Each read walks the whole
                // subtree.
                return Children.Where(p => p.Monto != null).Count() > 0 ? Children.Where(p => p.Monto != null).Sum(p => p.Monto) : _monto;
            }
            set
            {
                _monto = value;
            }
        }
        /// <summary>
        /// Callers may replace this list, but it must stay non-null.
        /// </summary>
        public List<CreditosIngDto> Children { get; set; }

        public string MontoColumn
        {
            get
            {
                // An empty cell shows for null. Negative values are shown in parentheses, so -1500
                // gives "(1,500)" under en-US. Both paths use the current culture's group
                // separator.
                return Monto == null ? string.Empty : Monto >= 0 ? Monto.Value.ToString("N0") : Monto.Value.ToString("#,##0;(#,##0)");
            }
        }
        /// <summary>
        /// TasaIdpc, ModoConsulta and VersionBasica are carried on every node of the tree.
        /// </summary>
        public decimal TasaIdpc { get; set; }
        public bool ModoConsulta { get; set; }
        public bool VersionBasica { get; set; }

    }
}
