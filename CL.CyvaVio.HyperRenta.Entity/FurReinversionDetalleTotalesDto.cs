/*
 * Header row whose RdtIdDetalleTotales key appears by name in the Afecto, Exento and NoRenta
 * detail types and in FurEnajenacionesCalculadasDto. It identifies the source company,
 * contributor, partner, optional MdiId and CnrId, fiscal year, certificate and fund receipt date.
 * It then carries nullable totals for shares bought, affected and exempt income, withdrawals
 * including Ais, excess withdrawals, increment, taxes, credits, and net profit with and without
 * credit.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReinversionDetalleTotalesDto
    {
        public int RdtIdDetalleTotales { get; set; }
        public string EmfSRutEmpresaFuente { get; set; }
        public int? MdiId { get; set; }
        public int? CnrId { get; set; }
        public int? ComIAnnioEjercicio { get; set; }
        public string CntSRutContribuyente { get; set; }
        public string SacSRutSocioAccionista { get; set; }
        public int? RdtIdCertificado { get; set; }
        public DateTime RdtDFechaRecepcionFondos { get; set; }
        public long? RdtDblMontoRetiroIngNoRtaAis { get; set; }
        public long? RdtDblAccionesCompradas { get; set; }        
        public long? RdtDblMontoRtaAfectaIgc { get; set; }        
        public long? RdtDblMontoRtaExentaIgc { get; set; }        
        public long? RdtDblMontoRetiroIngNoRta { get; set; }        
        public long? RdtDblExcesoDeRetiros { get; set; }        
        public long? RdtDblIncrementoIdpc { get; set; }        
        public long? RdtDblImpto1raCcDerecho { get; set; }        
        public long? RdtDblImpto1raCsDerecho { get; set; }        
        public long? RdtDblCreditoImptoExterno { get; set; }        
        public long? RdtDblImptoArt21 { get; set; }
        public long? RdtDblUtilNetaCCredito { get; set; }
        public long? RdtDblUtilNetaSCredito { get; set; }
    }
}
