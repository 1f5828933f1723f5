/*
 * Computed share sale result for one contributor and partner. It holds the sale date, origin year,
 * shareholder, fund receipt date, shares bought and sold, and a percentage. It then carries the
 * same ten nullable income, withdrawal, tax and credit amounts as FurEnajenacionesCalculadasDsDto,
 * with an Ejc prefix.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurEnajenacionesCalculadasDto
    {
        public int EjcIdEnajenacionCalculada { get; set; }
        /// <summary>
        /// Shares its name with the key of FurReinversionDetalleTotalesDto.
        /// </summary>
        public int RdtIdDetalleTotales { get; set; }
        public string CntSRutContribuyente { get; set; }
        public string SacSRutSocioAccionista { get; set; }
        public int ComIAnnioEjercicio { get; set; }
        public DateTime Ejc_DFechaVenta { get; set; }

        public int EjcIAnnioOrigen { get; set; }
        public string EjcSRutAccionista { get; set; }

        public DateTime EjcDFechaRecepcionFondos { get; set; }
        public long? EjcDblAccionesCompradas { get; set; }
        public long? EjcIAccionesVendidas { get; set; }
        public decimal? EjcIPorcentaje { get; set; }
        public long? EjcDblMontoRtaAfectaIgc { get; set; }
        public long? EjcDblMontoRtaExentaIgc { get; set; }
        public long? EjcDblMontoRetiroIngNoRta { get; set; }
        public long? EjcDblExcesoDeRetiros { get; set; }
        public long? EjcDblIncrementoIdpc { get; set; }
        public long? EjcDblImpto1raCcDerecho { get; set; }
        public long? EjcDblImpto1raCsDerecho { get; set; }
        public long? EjcDblCreditoImptoExterno { get; set; }
        public long? EjcDblImptoArt21 { get; set; }
        public long? EjcDblMontoRetiroIngNoRtaAis { get; set; }
    }
}
