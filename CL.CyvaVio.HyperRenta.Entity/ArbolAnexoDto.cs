/*
 * Tree node for annex amounts in which each node owns its Children list, Monto rolls child amounts
 * up recursively, and MontoColumn formats the rolled-up value for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ArbolAnexoDto
    {
        private long? _monto;

        public ArbolAnexoDto()
        {
            Children = new List<ArbolAnexoDto>(); 
        }

        #region Agregandola duplicada propiedad Id de B.D -> Para permitir Linq buscar en Tree
        #region Propiedades Arbol Anexo

        public int Id { get; set; }
        public int Orden { get; set; }
        public int Parent { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// When any child has a non-null Monto, the getter returns the sum of those children,
        /// recursing through their own rollups and ignoring the stored _monto; only a node with no
        /// valued children returns _monto, so children 100, null and -30 give 70.
        /// </summary>
        public long? Monto
        {
            get
            {
                var childCount = Children.Where(p => p.Monto != null).Count();
                return childCount > 0 ? Children.Where(p => p.Monto != null).Sum(p => p.Monto) : _monto;
            }
            set
            {
                _monto = value;
            }
        }

        public List<ArbolAnexoDto> Children { get; set; }
        
        #endregion

        #region Propiedades Tipo Vista

        /// <summary>
        /// Null gives an empty string, a non-negative value uses N0 grouping, and a negative one
        /// uses the parenthesised pattern, so -1500 shows as (1,500) with the current culture's
        /// separator.
        /// </summary>
        public string MontoColumn
        {
            get { return this.Monto == null ? String.Empty : this.Monto >= 0 ? this.Monto?.ToString("N0") : this.Monto?.ToString("#,##0;(#,##0)"); }
        }

        public int TipoVista { get; set; }

        #endregion
        #endregion

    }
}
