/*
 * Control row for a share sale, with sale and acquisition dates, and shares acquired, to sell and
 * left as decimals. It carries the same detail, group, certificate and shareholder key fields as
 * FurCtrlDsEnajenacionesDto.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurCtrlEnajenacionesDto
    {
        public int CteIdCtrlEnajenaciones { get; set; }
        public int CldIAnnioEjercicio { get; set; }
        public DateTime ArrDFechaVenta { get; set; }
        public DateTime CteDFechaAdquisicion { get; set; }
        public decimal CteIAccionesAdquiridas { get; set; }
        public decimal CteIAccionesVender { get; set; }
        public decimal CteISaldo { get; set; }
        public int CdeIdDetalleAfectoExento { get; set; }
        public int CdeIdGrupoEnajenacion { get; set; }
        public int ArrIdNroCertificado { get; set; }
        public string ArrIdAccionista { get; set; }
    }
}
