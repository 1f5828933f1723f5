using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Totals of one received reinvestment: amounts by register, source company, certificate and
    /// dates. The detail, balance and share rows hang from it. Rdt_IdDetalleTotales is the key.
    /// </summary>
    public class ShrT_FurReinversionDetalleTotales
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_FurReinversionDetalleTotales()
        {
            this.ShrT_FurAccionesCompradasSdo = new HashSet<ShrT_FurAccionesCompradasSdo>();
            this.ShrT_FurReinversionDetalleExento = new HashSet<ShrT_FurReinversionDetalleExento>();
            this.ShrT_FurReinversionDetalleAfecto = new HashSet<ShrT_FurReinversionDetalleAfecto>();
            this.ShrT_FurReinversionDetalleNoRenta = new HashSet<ShrT_FurReinversionDetalleNoRenta>();
        }

        /// <summary>Obtiene o establece el valor de Rdt_IdDetalleTotales.</summary>
        /// <value>Rdt_IdDetalleTotales.</value>
        public int Rdt_IdDetalleTotales { set; get; }
        /// <summary>Obtiene o establece el valor de Mdi_Id.</summary>
        /// <value>Mdi_Id.</value>
        public int? Mdi_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnr_Id.</summary>
        /// <value>Cnr_Id.</value>
        public int? Cnr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblMontoRetiroIngNoRtaAis.</summary>
        /// <value>Rdt_DblMontoRetiroIngNoRtaAis.</value>
        public long? Rdt_DblMontoRetiroIngNoRtaAis { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblAccionesCompradas.</summary>
        /// <value>Rdt_DblAccionesCompradas.</value>
        public long? Rdt_DblAccionesCompradas { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblMontoRtaAfectaIgc.</summary>
        /// <value>Rdt_DblMontoRtaAfectaIgc.</value>
        public long? Rdt_DblMontoRtaAfectaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblMontoRtaExentaIgc.</summary>
        /// <value>Rdt_DblMontoRtaExentaIgc.</value>
        public long? Rdt_DblMontoRtaExentaIgc { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblMontoRetiroIngNoRta.</summary>
        /// <value>Rdt_DblMontoRetiroIngNoRta.</value>
        public long? Rdt_DblMontoRetiroIngNoRta { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblExcesoDeRetiros.</summary>
        /// <value>Rdt_DblExcesoDeRetiros.</value>
        public long? Rdt_DblExcesoDeRetiros { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblIncrementoIdpc.</summary>
        /// <value>Rdt_DblIncrementoIdpc.</value>
        public long? Rdt_DblIncrementoIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblImpto1raCcDerecho.</summary>
        /// <value>Rdt_DblImpto1raCcDerecho.</value>
        public long? Rdt_DblImpto1raCcDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblImpto1raCsDerecho.</summary>
        /// <value>Rdt_DblImpto1raCsDerecho.</value>
        public long? Rdt_DblImpto1raCsDerecho { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblCreditoImptoExterno.</summary>
        /// <value>Rdt_DblCreditoImptoExterno.</value>
        public long? Rdt_DblCreditoImptoExterno { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblImptoArt21.</summary>
        /// <value>Rdt_DblImptoArt21.</value>
        public long? Rdt_DblImptoArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblUtilNetaCCredito.</summary>
        /// <value>Rdt_DblUtilNetaCCredito.</value>
        public long? Rdt_DblUtilNetaCCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DblUtilNetaSCredito.</summary>
        /// <value>Rdt_DblUtilNetaSCredito.</value>
        public long? Rdt_DblUtilNetaSCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Emf_SRutEmpresaFuente.</summary>
        /// <value>Emf_SRutEmpresaFuente.</value>
        public string Emf_SRutEmpresaFuente { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_IdCertificado.</summary>
        /// <value>Rdt_IdCertificado.</value>
        public int? Rdt_IdCertificado { set; get; }
        /// <summary>Obtiene o establece el valor de Rdt_DFechaRecepcionFondos.</summary>
        /// <value>Rdt_DFechaRecepcionFondos.</value>
        public DateTime? Rdt_DFechaRecepcionFondos { set; get; }
        /// <summary>Obtiene o establece el valor de Com_IAnnioEjercicio.</summary>
        /// <value>Com_IAnnioEjercicio.</value>
        public int? Com_IAnnioEjercicio { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_SRutContribuyente.</summary>
        /// <value>Cnt_SRutContribuyente.</value>
        public string Cnt_SRutContribuyente { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_SRutSocioAccionista.</summary>
        /// <value>Sac_SRutSocioAccionista.</value>
        public string Sac_SRutSocioAccionista { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Mdi_Id to the
        /// ShrT_FurModalidadInversion row.
        /// </summary>
        public virtual ShrT_FurModalidadInversion ShrT_FurModalidadInversion { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Cnr_Id to the
        /// ShrT_FurConceptoRecibido row.
        /// </summary>
        public virtual ShrT_FurConceptoRecibido ShrT_FurConceptoRecibido { set; get; }
        /// <summary>
        /// The ShrT_FurAccionesCompradasSdo rows whose Rdt_IdDetalleTotales points to this row.
        /// </summary>
        public virtual ICollection<ShrT_FurAccionesCompradasSdo> ShrT_FurAccionesCompradasSdo { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleExento rows whose Rdt_IdDetalleTotales points to this row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleExento> ShrT_FurReinversionDetalleExento { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleAfecto rows whose Rdt_IdDetalleTotales points to this row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleAfecto> ShrT_FurReinversionDetalleAfecto { set; get; }
        /// <summary>
        /// The ShrT_FurReinversionDetalleNoRenta rows whose Rdt_IdDetalleTotales points to this
        /// row.
        /// </summary>
        public virtual ICollection<ShrT_FurReinversionDetalleNoRenta> ShrT_FurReinversionDetalleNoRenta { set; get; }
    }
}
