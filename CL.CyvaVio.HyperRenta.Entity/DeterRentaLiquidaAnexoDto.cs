/*
 * Holds one annex row with a grouping key, an optional Est id, a name, amounts and ordering
 * fields, all plain storage with no computed members.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DeterRentaLiquidaAnexoDto
    {

        /// <summary>
        /// Agrupa is the only number that is not nullable, so it reads 0 when unset, while every
        /// other number reads null.
        /// </summary>
        public int Agrupa { get; set; }
        public int? EstId { get; set; }
        public string Nombre { get; set; }
        public Int64? Monto { get; set; }
        public Int32? TipoEst { get; set; }
        /// <summary>
        /// MontoTotal is stored as given; nothing here sums Monto or the item amounts into it.
        /// </summary>
        public Int64? MontoTotal { get; set; }
        public Int32? Orden { get; set; }
        public Int32? EstParent { get; set; }

        public Int64? MontoRentasItem6 { get; set; }
        public Int64? MontoIncrementoItem6 { get; set; }

        #region I.D 4788
        public Int64? MontoUtilidadItemB { get; set; }
        #endregion

        public Int32? EstNivel { get; set; }
    }
}
