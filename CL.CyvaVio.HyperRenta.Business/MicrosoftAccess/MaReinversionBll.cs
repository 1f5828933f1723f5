/*
 * Copies reinvestment FUR detail rows read from an Access database and passes them to
 * FurDetalleReinversionBll for saving. ObtenerDatosAccessFur loads the total, afecto and exento
 * rows, and two lookup lists for modality and concept. For each total row it builds a copy with
 * the lookup ids resolved and the caller's RUT. It then gathers the afecto and exento rows that
 * share that row's certificate id and saves the three lists together. EliminarCargaFur is a
 * separate entry point that hands deletion of the Access load to ReinversionMdbDal.
 */
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes a el Fur Detalle de Reinversiones
    /// </summary>
    public static class MaReinversionBll
    {
        /// <summary>
        /// Método encargado de recuperar detalles de Reinversión de Ms-Access
        /// </summary>
        public static void ObtenerDatosAccessFur(string RutContribuyente)
        {
            List<FurDetalleTotalReinversionDto> ListaDetalleTotal = new List<FurDetalleTotalReinversionDto>();
            ListaDetalleTotal = ReinversionMdbDal.ObtenerDatosAccessFur_DetalleTotal();

            List<FurDetalleReinversionAfectoDto> ListaDetalleAfecto = new List<FurDetalleReinversionAfectoDto>();
            ListaDetalleAfecto = ReinversionMdbDal.ObtenerDatosAccessFur_DetalleAfecto();

            List<FurDetalleReinversionExentoDto> ListaDetalleExento = new List<FurDetalleReinversionExentoDto>();
            ListaDetalleExento = ReinversionMdbDal.ObtenerDatosAccessFur_DetalleExento();

            // These lists turn Access codes into ids: Modalidad is matched on IdModalidadInversion
            // and Concepto on IdConceptoRecibido. They are loaded once, before the loop, instead
            // of once per row.
            List<FurModalidadDto> ListaModalidad = FurDetalleReinversionDal.ObtieneListaModalidadInversion();
            List<FurConceptoRecibidoDto> ListaConcepto = FurDetalleReinversionDal.ObtieneListaConceptoRecibido();

            // Each total row is saved on its own. With totals for certificates 7 and 9,
            // GuardaReinversiones runs twice, and each call gets one total plus only that
            // certificate's afecto and exento rows.
            foreach (FurDetalleTotalReinversionDto detTotal in ListaDetalleTotal)
            {
                List<FurDetalleTotalReinversionDto> guarDetTotal = new List<FurDetalleTotalReinversionDto>();
                List<FurDetalleReinversionAfectoDto> guarDetAfecto = new List<FurDetalleReinversionAfectoDto>();
                List<FurDetalleReinversionExentoDto> guarDetExento = new List<FurDetalleReinversionExentoDto>();

                FurDetalleTotalReinversionDto furDetTotal = new FurDetalleTotalReinversionDto();

                furDetTotal.Emf_SRutEmpresaFuente = detTotal.Emf_SRutEmpresaFuente;
                // SingleOrDefault needs exactly one modality entry per code. With no match it
                // returns null, so reading MdiId throws, and two matches throw as well. Either way
                // the loop stops after earlier rows were already saved. The concept lookup on the
                // next line follows the same rule.
                furDetTotal.Mdi_Id = ListaModalidad.Where(p => p.IdModalidadInversion == detTotal.Modalidad).SingleOrDefault().MdiId;
                furDetTotal.Cnr_Id = ListaConcepto.Where(p => p.IdConceptoRecibido == detTotal.Concepto).SingleOrDefault().CnrId;
                furDetTotal.Com_IAnnioEjercicio = detTotal.Com_IAnnioEjercicio;
                // The RUT comes from the parameter, not from the Access row, so every saved total
                // carries the contribuyente passed in.
                furDetTotal.Cnt_SRutContribuyente = RutContribuyente;
                furDetTotal.Sac_SRutAccionista = detTotal.Sac_SRutAccionista;
                furDetTotal.Rdt_IdCertificado = detTotal.Rdt_IdCertificado;

                furDetTotal.Rdt_DFechaRecepcionFondos = detTotal.Rdt_DFechaRecepcionFondos;
                furDetTotal.Rdt_DblMontoRetiroIngNoRtaAis = detTotal.Rdt_DblMontoRetiroIngNoRtaAis;
                furDetTotal.Rdt_DblAccionesCompradas = detTotal.Rdt_DblAccionesCompradas == 0 ? (long?)0 : detTotal.Rdt_DblAccionesCompradas;
                furDetTotal.Rdt_DblMontoRtaAfectaIgc = detTotal.Rdt_DblMontoRtaAfectaIgc;
                furDetTotal.Rdt_DblMontoRtaExentaIgc = detTotal.Rdt_DblMontoRtaExentaIgc;
                furDetTotal.Rdt_DblMontoRetiroIngNoRta = detTotal.Rdt_DblMontoRetiroIngNoRta;
                furDetTotal.Rdt_DblExcesoDeRetiros = detTotal.Rdt_DblExcesoDeRetiros;
                furDetTotal.Rdt_DblIncrementoIdpc = detTotal.Rdt_DblIncrementoIdpc;
                furDetTotal.Rdt_DblImpto1raCcDerecho = detTotal.Rdt_DblImpto1raCcDerecho;
                furDetTotal.Rdt_DblImpto1raCsDerecho = detTotal.Rdt_DblImpto1raCsDerecho;
                furDetTotal.Rdt_DblCreditoImptoExterno = detTotal.Rdt_DblCreditoImptoExterno;
                furDetTotal.Rdt_DblImptoArt21 = detTotal.Rdt_DblImptoArt21;
                furDetTotal.Rdt_DblUtilNetaCCredito = detTotal.Rdt_DblUtilNetaCCredito;
                furDetTotal.Rdt_DblUtilNetaSCredito = detTotal.Rdt_DblUtilNetaSCredito;

                guarDetTotal.Add(furDetTotal);

                // The whole afecto list is scanned again for every total row. Only rows whose
                // IdCertificadoAccessAfecto equals this total's certificate are copied, and a
                // total with no matches gets an empty list.
                foreach (FurDetalleReinversionAfectoDto afecto in ListaDetalleAfecto)
                {
                    FurDetalleReinversionAfectoDto furDetAfecto = new FurDetalleReinversionAfectoDto();

                    if (afecto.IdCertificadoAccessAfecto == detTotal.Rdt_IdCertificado)
                    {
                        furDetAfecto.IAnnioOrigen = afecto.IAnnioOrigen;
                        furDetAfecto.DblTasa = afecto.DblTasa;
                        furDetAfecto.DblUtilidadBruta = afecto.DblUtilidadBruta;
                        furDetAfecto.DblUtilidadNetaConCredito = afecto.DblUtilidadNetaConCredito;
                        furDetAfecto.DblUtilidadNetaSinCredito = afecto.DblUtilidadNetaSinCredito;
                        furDetAfecto.DblIncremento = afecto.DblIncremento;
                        furDetAfecto.DblCreditoConDerecho = afecto.DblCreditoConDerecho;
                        furDetAfecto.DblCreditoSinDerecho = afecto.DblCreditoSinDerecho;
                        furDetAfecto.DblCreditoImpuestoExterior = afecto.DblCreditoImpuestoExterior;
                        furDetAfecto.DblCreditoExterior21 = afecto.DblCreditoExterior21;
                        
                        // The copy does not carry the certificate id. It is linked to its total
                        // only because both are passed in the same GuardaReinversiones call.
                        guarDetAfecto.Add(furDetAfecto);
                    }
                }

                // Exempt rows are matched the same way, on IdCertificadoAccessExento, and a total
                // with no match also gets an empty list here.
                foreach (FurDetalleReinversionExentoDto exento in ListaDetalleExento)
                {
                    FurDetalleReinversionExentoDto furDetExento = new FurDetalleReinversionExentoDto();

                    if (exento.IdCertificadoAccessExento == detTotal.Rdt_IdCertificado)
                    {
                        furDetExento.DblUtilidadBruta = exento.DblUtilidadBruta;
                        furDetExento.DblIncremento = exento.DblIncremento;
                        furDetExento.DblCreditoConDerecho = exento.DblCreditoConDerecho;
                        furDetExento.DblCreditoSinDerecho = exento.DblCreditoSinDerecho;
                        furDetExento.DblCreditoImpuestoExterior = exento.DblCreditoImpuestoExterior;
                        furDetExento.DblCreditoExterior21 = exento.DblCreditoExterior21;
                        furDetExento.INRAcogido = exento.INRAcogido;
                        furDetExento.INRNoAcogido = exento.INRNoAcogido;
                        furDetExento.DblExcesoRetiros = exento.DblExcesoRetiros;
                        
                        guarDetExento.Add(furDetExento);
                    }
                }

                // The call gets a one-element total list and the afecto and exento lists built for
                // it in this pass. The lists are recreated at the top of each iteration, so rows
                // never carry over between certificates.
                FurDetalleReinversionBll.GuardaReinversiones(guarDetTotal, guarDetAfecto, guarDetExento);
            }
        }

        /// <summary>
        /// Método encargo de eliminar por general la carga fur de la base Ms-Access
        /// </summary>
        public static void EliminarCargaFur()
        {
            // Nothing in this class links this call to ObtenerDatosAccessFur, so callers decide
            // whether deletion runs before or after a load.
            ReinversionMdbDal.EliminaGeneralReinversion();
        }  
    }
}
