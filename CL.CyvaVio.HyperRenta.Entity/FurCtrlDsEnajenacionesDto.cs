/*
 * Control row for a sale linked to a certificate, contributor and year. It holds the sale date,
 * the source company, nullable percentages to sell and the partner total, and integer and string
 * keys for detail, group, certificate number and shareholder.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurCtrlDsEnajenacionesDto
    {
        public int CdeIdCtrlEnajenaciones { get; set; }
        public int CerIdCertificado { get; set; }
        public string CldSRutContribuyente { get; set; }
        public int CldIAnnioEjercicio { get; set; }
        public DateTime ArrDFechaVenta { get; set; }
        public string EmfSRutEmpresaFuente { get; set; }
        public decimal? CdePorcentDsEnajenar { get; set; }
        public decimal? CdeITotalPorcentDsSocio { get; set; }
        public int CdeIdDetalleAfectoExento { get; set; }
        public int CdeIdGrupoEnajenacion { get; set; }
        public int ArrIdNroCertificado { get; set; }
        public string ArrIdAccionista { get; set; }
    }
}
