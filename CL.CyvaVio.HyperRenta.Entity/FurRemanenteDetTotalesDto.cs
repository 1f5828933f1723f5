/*
 * Serializable flat record for one detail row: integer keys, string identifiers, a receipt date,
 * nullable long amounts and two text labels. It holds no logic. Apart from Rdt_IdDetalleTotales,
 * every key and amount is nullable, so null means not set rather than zero.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable()]
    public class FurRemanenteDetTotalesDto
    {
        /// <summary>
        /// Non-nullable, so a new instance reads 0 until it is set.
        /// </summary>
        public int Rdt_IdDetalleTotales { get; set; }

        public string Emf_SRutEmpresaFuente { get; set; }

        public int? Mdi_Id { get; set; }

        public int? Cnr_Id { get; set; }

        public int? Com_IAnnioEjercicio { get; set; }

        public string Cnt_SRutContribuyente { get; set; }

        public string Sac_SRutSocioAccionista { get; set; }

        public int? Rdt_IdCertificado { get; set; }

        public DateTime? Rdt_DFechaRecepcionFondos { get; set; }

        public long? Rdt_DblMontoRetiroIngNoRtaAis { get; set; }

        public long? Rdt_DblAccionesCompradas { get; set; }

        public long? Rdt_DblMontoRtaAfectaIgc { get; set; }

        public long? Rdt_DblMontoRtaExentaIgc { get; set; }

        public long? Rdt_DblMontoRetiroIngNoRta { get; set; }

        public long? Rdt_DblExcesoDeRetiros { get; set; }

        public long? Rdt_DblIncrementoIdpc { get; set; }

        public long? Rdt_DblImpto1raCcDerecho { get; set; }

        public long? Rdt_DblImpto1raCsDerecho { get; set; }

        public long? Rdt_DblCreditoImptoExterno { get; set; }

        public long? Rdt_DblImptoArt21 { get; set; }

        public long? Rdt_DblUtilNetaCCredito { get; set; }

        public long? Rdt_DblUtilNetaSCredito { get; set; }

        /// <summary>
        /// The two text labels sit beside the numeric Mdi_Id and Cnr_Id keys. Nothing in this class
        /// keeps the text and the keys in step.
        /// </summary>
        public string GlosaModalidad { get; set; }

        public string GlosaConcepto { get; set; }
    }
}
