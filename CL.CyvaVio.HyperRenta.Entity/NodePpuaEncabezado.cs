/*
 * Holds header totals as nullable long amounts with one decimal percentage; no logic.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class NodePpuaEncabezado
    {
        public Nullable<long> MontoPercibidoTotal { get; set; }
        public Nullable<long> MontoPercibidoPorcentual { get; set; }
        public Nullable<long> MontoAbsorbido { get; set; }
        /// <summary>
        /// The only decimal member; it is stored independently, not derived from MontoAbsorbido and
        /// the totals.
        /// </summary>
        public Nullable<decimal> PorcentajeAbsorbido { get; set; }
        public Nullable<long> Saldo { get; set; }
        public Nullable<long> MontoPpuaSinDev { get; set; }
        public Nullable<long> MontoPpuaConDev { get; set; }
       }
}
