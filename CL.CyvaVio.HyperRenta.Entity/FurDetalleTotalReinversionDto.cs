/*
 * Serializable row of reinvestment totals. It carries keys for company, modality, concept, year,
 * taxpayer, shareholder and certificate, then a receipt date, nullable amounts, sale data, an
 * ordering number and text labels.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable()]
    public class FurDetalleTotalReinversionDto
    {
        public int Rdt_IdDetalleTotales { get; set; }

        public string Emf_SRutEmpresaFuente { get; set; }

        /// <summary>
        /// Mdi_Id and Cnr_Id hold ids, while Modalidad and Concepto at the end hold text. Nothing
        /// here keeps the ids and the text in step.
        /// </summary>
        public Int32? Mdi_Id { get; set; }

        public Int32? Cnr_Id { get; set; }

        public int? Com_IAnnioEjercicio { get; set; }

        public string Cnt_SRutContribuyente { get; set; }

        public string Sac_SRutAccionista { get; set; }

        public Int32? Rdt_IdCertificado { get; set; }

        public DateTime? Rdt_DFechaRecepcionFondos { get; set; }

        public Int64? Rdt_DblMontoRetiroIngNoRtaAis { get; set; }

        public Int64? Rdt_DblAccionesCompradas { get; set; }

        public Int64? Rdt_DblMontoRtaAfectaIgc { get; set; }

        public Int64? Rdt_DblMontoRtaExentaIgc { get; set; }

        public Int64? Rdt_DblMontoRetiroIngNoRta { get; set; }

        public Int64? Rdt_DblExcesoDeRetiros { get; set; }

        public Int64? Rdt_DblIncrementoIdpc { get; set; }

        public Int64? Rdt_DblImpto1raCcDerecho { get; set; }

        public Int64? Rdt_DblImpto1raCsDerecho { get; set; }

        /// <summary>
        /// Crédito Impto Externo + Impto Art 21 LIR
        /// </summary>
        public Int64? Rdt_DblCreditoImptoExterno { get; set; }

        /// <summary>
        /// Rdt_DblImptoArt21 is stored separately even though the credit field above is described
        /// as including the Art. 21 tax. Nothing here derives one from the other.
        /// </summary>
        public Int64? Rdt_DblImptoArt21 { get; set; }

        public Int64? Rdt_DblUtilNetaCCredito { get; set; }

        public Int64? Rdt_DblUtilNetaSCredito { get; set; }

        /// <summary>
        /// Saldo, VentaAcciones and FechaVenta are stored as given, and nothing here computes Saldo
        /// from the amounts.
        /// </summary>
        public Int64? Saldo { get; set; }

        public Int64? VentaAcciones { get; set; }

        public DateTime? FechaVenta { get; set; }

        /// <summary>
        /// Ordena Lista
        /// </summary>
        public Int32? Num { get; set; }

        public string Modalidad { get; set; }
        public string Concepto { get; set; }
    }
}
