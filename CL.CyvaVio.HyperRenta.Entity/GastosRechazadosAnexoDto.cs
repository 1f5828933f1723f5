/*
 * Holds one rejected-expense row together with person, item and status data, as plain properties
 * with no logic.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO de Gastos rechazados en Anexo LT
    /// </summary>
    public class GastosRechazadosAnexoDto
    {
        public int ImsId { get; set; }
        public int SacId { get; set; }
        /// <summary>
        /// ltvid here and ltvId below are separate properties that differ only in letter case and
        /// nullability, so each must be referenced by its exact spelling.
        /// </summary>
        public int? ltvid { get; set; }
        public long? ImsMonto { get; set; }
        public DateTime? ImsFecha { get; set; }
        /// <summary>
        /// Percentages are nullable decimals; nothing here limits them to a range or relates them
        /// to ImsMonto.
        /// </summary>
        public decimal? ImsPorcentSuscrito { get; set; }
        public decimal? ImsPorcentPagado { get; set; }
        public decimal? ImsPorcentAsignado { get; set; }
        public int? GprId { get; set; }
        public int lpnId { get; set; }
        public int EcoId { get; set; }
        public string ltvValor { get; set; }
        public int? DndId { get; set; }
        public int? DnnId { get; set; }
        public int EstId { get; set; }
        public int ltvId { get; set; }
        public DateTime? ltvImsFecha { get; set; }
        public string EstItem { get; set; }
        public string EstDescripcion { get; set; }
        public long? MontoNominal { get; set; }
        public long? MontoActualizado { get; set; }
        public long? MontoItemValor { get; set; }
        /// <summary>
        /// Non-nullable, so an unset factor reads 0; nothing here applies it to MontoActualizado.
        /// </summary>
        public decimal ValFactor { get; set; }
        public DateTime? Fecha { get; set; }
        public int IdPersona { get; set; }
        public int Rut { get; set; }
        public string Dv { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string TipoContribuyente { get; set; }
        public long? PartidasN1Art22Lir { get; set; }
        public int TipoPersona { get; set; }
    }
}
