/*
 * Forms a tree of rows in which each monetary column of a node is its own stored value, or the sum
 * of its children's values once any child has a value for that column. The six aggregate getters
 * recurse through Children on every read and cache nothing, so changing a leaf immediately changes
 * every ancestor's total. Paired Column properties turn each value into a display string, and
 * Clone makes a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class NodePpua : ICloneable
    {
        public NodePpua()
        {
            // Children must stay non-null: every aggregate getter enumerates it, and those getters
            // throw if it is replaced with null.
            Children = new List<NodePpua>();
        }

        public int TipoEmpFuente { get; set; }
        public int Id { get; set; }
        public int Nivel { get; set; }
        public int NivelAux { get; set; }
        public int Orden { get; set; }
        public int IdMapeo { get; set; }
        public int IdPercepcion { get; set; }
        public bool NodoHoja { get; set; }
        public int Parent { get; set; }
        public string Descripcion { get; set; }

        private long? _montoPercibidoTotal;
        /// <summary>
        /// The stored value is returned only while no child has a non-null MontoPercibidoTotal.
        /// Once one does, the value set here is hidden but kept in the backing field.
        /// </summary>
        public long? MontoPercibidoTotal
        {
            get
            {
                // Children whose Descripcion is exactly "Crédito IPE" count toward the test but
                // are left out of the sum. So a node whose only valued child is such a row returns
                // 0, the sum over nothing, instead of its own value. For example, children with
                // 100, null and 250 give 350.
                return Children.Where(p => p.MontoPercibidoTotal != null).Count() > 0
                    ? Children.Where(p => p.MontoPercibidoTotal != null && p.Descripcion != "Crédito IPE").Sum(p => p.MontoPercibidoTotal)
                    : _montoPercibidoTotal;
            }
            set { _montoPercibidoTotal = value; }
        }

        private long? _montoPercibidoPorcentual;
        /// <summary>
        /// MontoPercibidoPorcentual, MontoAbsorbido, Saldo, MontoPpuaSinDev and MontoPpuaConDev
        /// follow the same rule and the same "Crédito IPE" exclusion. Each read walks Children
        /// twice, once to count and once to sum, and each child recurses in turn.
        /// </summary>
        public long? MontoPercibidoPorcentual
        {
            get
            {
                return Children.Where(p => p.MontoPercibidoPorcentual != null).Count() > 0
                    ? Children.Where(p => p.MontoPercibidoPorcentual != null && p.Descripcion != "Crédito IPE").Sum(p => p.MontoPercibidoPorcentual)
                    : _montoPercibidoPorcentual;
            }
            set { _montoPercibidoPorcentual = value; }
        }

        private long? _montoAbsorbido;
        public long? MontoAbsorbido
        {
            get
            {
                return Children.Where(p => p.MontoAbsorbido != null).Count() > 0
                    ? Children.Where(p => p.MontoAbsorbido != null && p.Descripcion != "Crédito IPE").Sum(p => p.MontoAbsorbido)
                    : _montoAbsorbido;
            }
            set { _montoAbsorbido = value; }
        }
        /// <summary>
        /// This one is not aggregated: it always returns the node's own value, even when children
        /// have percentages.
        /// </summary>
        public decimal? PorcentajeAbsorbido { get; set; }

        private long? _saldo;
        public long? Saldo
        {
            get
            {
                return Children.Where(p => p.Saldo != null).Count() > 0
                    ? Children.Where(p => p.Saldo != null && p.Descripcion != "Crédito IPE").Sum(p => p.Saldo)
                    : _saldo;
            }
            set { _saldo = value; }
        }

        private long? _montoPpuaSinDev;
        public long? MontoPpuaSinDev
        {
            get
            {
                return Children.Where(p => p.MontoPpuaSinDev != null).Count() > 0
                    ? Children.Where(p => p.MontoPpuaSinDev != null && p.Descripcion != "Crédito IPE").Sum(p => p.MontoPpuaSinDev)
                    : _montoPpuaSinDev;
            }
            set { _montoPpuaSinDev = value; }
        }

        private long? _montoPpuaConDev;
        public long? MontoPpuaConDev
        {
            get
            {
                return Children.Where(p => p.MontoPpuaConDev != null).Count() > 0
                    ? Children.Where(p => p.MontoPpuaConDev != null && p.Descripcion != "Crédito IPE").Sum(p => p.MontoPpuaConDev)
                    : _montoPpuaConDev;
            }
            set { _montoPpuaConDev = value; }
        }
        /// <summary>
        /// Replacing this list changes what the aggregates read. Parent is a separate integer and
        /// is never checked against the list.
        /// </summary>
        public List<NodePpua> Children { get; set; }

        public string MontoPercibidoTotalColumn
        {
            get
            {
                // Null gives an empty string. Non-negative values use N0, so 1234567 shows as
                // 1,234,567 under en-US. Negative values take the second section of
                // "#,##0;(#,##0)", so -1234567 shows as (1,234,567) with no minus sign.
                return MontoPercibidoTotal == null ? string.Empty : MontoPercibidoTotal >= 0 ? MontoPercibidoTotal.Value.ToString("N0") : MontoPercibidoTotal.Value.ToString("#,##0;(#,##0)");
            }
        }

        public string MontoPercibidoPorcentualColumn
        {
            get
            {
                return MontoPercibidoPorcentual == null ? string.Empty : MontoPercibidoPorcentual >= 0 ? MontoPercibidoPorcentual.Value.ToString("N0") : MontoPercibidoPorcentual.Value.ToString("#,##0;(#,##0)");
            }
        }
        public string MontoAbsorbidoColumn
        {
            get
            {
                return MontoAbsorbido == null ? string.Empty : MontoAbsorbido >= 0 ? MontoAbsorbido.Value.ToString("N0") : MontoAbsorbido.Value.ToString("#,##0;(#,##0)");
            }
        }
        public string PorcentajeAbsorbidoColumn
        {
            get
            {
                // Six decimals, then a space and a percent sign: 12.5 shows as 12.500000 %. Unlike
                // the P format, the value is not multiplied by 100.
                return PorcentajeAbsorbido == null ? string.Empty : PorcentajeAbsorbido.Value.ToString("N6") + " %";
            }
        }
        public string SaldoColumn
        {
            get
            {
                return Saldo == null ? string.Empty : Saldo >= 0 ? Saldo.Value.ToString("N0") : Saldo.Value.ToString("#,##0;(#,##0)");
            }
        }
        public string MontoPpuaSinDevColumn
        {
            get
            {
                return MontoPpuaSinDev == null ? string.Empty : MontoPpuaSinDev >= 0 ? MontoPpuaSinDev.Value.ToString("N0") : MontoPpuaSinDev.Value.ToString("#,##0;(#,##0)");
            }
        }
        public string MontoPpuaConDevColumn
        {
            get
            {
                return MontoPpuaConDev == null ? string.Empty : MontoPpuaConDev >= 0 ? MontoPpuaConDev.Value.ToString("N0") : MontoPpuaConDev.Value.ToString("#,##0;(#,##0)");
            }
        }

        public object Clone()
        {
            // MemberwiseClone is shallow. The copy shares the same Children list, so adding or
            // removing a child through either node changes both, while the backing fields are
            // copied by value.
            return MemberwiseClone();
        }
    }
}
