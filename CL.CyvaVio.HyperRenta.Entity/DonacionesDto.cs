/*
 * Holds one donation's amounts as historical and Act pairs, with read-only totals for each set. It
 * also carries a partner imputation list, counts, percentages, caps and ordering values, all
 * stored as given.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DonacionesDto
    {
        public int Id { get; set; }

        public string Descripcion { get; set; }

        /// <summary>
        /// Adds the three historical amounts, counting null as 0. For example, 100, null and 50
        /// give 150, and all null gives 0. Int64 addition wraps on overflow unless checked
        /// arithmetic is on.
        /// </summary>
        public Int64 MontoTotalDonacion { get { return (MontoGastoAceptado ?? 0) + (MontoGastoAfecto ?? 0) + (MontoGastoNoAfecto ?? 0); } }

        /// <summary>
        /// Does the same sum over the three Act fields. It is worked out again on every read and
        /// has no setter, so change the parts rather than the total.
        /// </summary>
        public Int64 MontoTotalDonacionAct { get { return (MontoGastoAceptadoAct ?? 0) + (MontoGastoAfectoAct ?? 0) + (MontoGastoNoAfectoAct ?? 0); } }

        public Int64? MontoGastoAceptado { get; set; }

        public Int64? MontoGastoAceptadoAct { get; set; }

        public Int64? MontoGastoAfecto { get; set; }

        public Int64? MontoGastoAfectoAct { get; set; }

        public Int64? MontoGastoNoAfecto { get; set; }

        public Int64? MontoGastoNoAfectoAct { get; set; }

        public List<CompSocietDto> ListaImputacionSocios { get; set; }

        public Int32? TipoModificador { get; set; }

        public Int64? CantTrabajadores { get; set; }

        public Int64 PsTotalHistorico { get; set; }

        public Int64 PsTotalActualizado { get; set; }

        public decimal PsPorcentajeTotal { get; set; }

        public Int64 PsTopeGastoCred { get; set; }

        public bool Asignable { get; set; }

        public Int64? GrNoAfectoActCalc { get; set; }

        public Int64? GrNoAfectoActSit { get; set; }

        public Int32 OrdenSitTrib { get; set; }
    }
}
