using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;


namespace CL.CyvaVio.HyperRenta.Data
{
    public class FurDetalleReinversionDal
    {
        /// <summary>
        /// Returns the totals rows for the partner in the filter that have at least one of five
        /// amounts non-zero. Each row carries the modality and concept descriptions.
        /// </summary>
        public static List<FurRemanenteDetTotalesDto> ObtieneRemanteAntDetalleTotales(FiltroPrincFurDto dtoFiltro)
        {
            try
            {
                List<FurRemanenteDetTotalesDto> listado = new List<FurRemanenteDetTotalesDto>();
                // Both catalogues are loaded in full, each through its own UnitOfWork, and are
                // then matched in memory for every row.
                List<FurModalidadDto> listadoMod = ObtieneListaModalidadInversion();
                List<FurConceptoRecibidoDto> listadoConceptoRecibido = ObtieneListaConceptoRecibido();
                FurRemanenteDetTotalesDto malibu;
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    // The lambda compares against dtoFiltro.RutSoc, so a null filter throws when
                    // the query first runs, not on this line.
                    IEnumerable<ShrT_FurReinversionDetalleTotales> tmpLista = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                    .Where(p => p.Sac_SRutSocioAccionista == dtoFiltro.RutSoc
                        && (p.Rdt_DblMontoRetiroIngNoRtaAis != 0 || p.Rdt_DblAccionesCompradas != 0 || p.Rdt_DblMontoRtaAfectaIgc != 0 || p.Rdt_DblMontoRtaExentaIgc != 0 || p.Rdt_DblMontoRetiroIngNoRta != 0));

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            malibu = new FurRemanenteDetTotalesDto();
                            malibu.Rdt_IdDetalleTotales = item.Rdt_IdDetalleTotales;
                            malibu.Emf_SRutEmpresaFuente = item.Emf_SRutEmpresaFuente;
                            malibu.Mdi_Id = item.Mdi_Id;
                            malibu.Cnr_Id = item.Cnr_Id;
                            malibu.Com_IAnnioEjercicio = item.Com_IAnnioEjercicio;
                            malibu.Cnt_SRutContribuyente = item.Cnt_SRutContribuyente;
                            malibu.Sac_SRutSocioAccionista = item.Sac_SRutSocioAccionista;
                            malibu.Rdt_IdCertificado = item.Rdt_IdCertificado;
                            malibu.Rdt_DFechaRecepcionFondos = item.Rdt_DFechaRecepcionFondos;
                            // Convert.ToInt64 rounds to the nearest whole number, with halves
                            // going to the even neighbour, so fractional amounts are lost here.
                            // For example, 2.5 becomes 2 and 3.5 becomes 4.
                            malibu.Rdt_DblMontoRetiroIngNoRtaAis = Convert.ToInt64(item.Rdt_DblMontoRetiroIngNoRtaAis);
                            malibu.Rdt_DblAccionesCompradas = Convert.ToInt64(item.Rdt_DblAccionesCompradas);
                            malibu.Rdt_DblMontoRtaAfectaIgc = Convert.ToInt64(item.Rdt_DblMontoRtaAfectaIgc);
                            malibu.Rdt_DblMontoRtaExentaIgc = Convert.ToInt64(item.Rdt_DblMontoRtaExentaIgc);
                            malibu.Rdt_DblMontoRetiroIngNoRta = Convert.ToInt64(item.Rdt_DblMontoRetiroIngNoRta);
                            malibu.Rdt_DblExcesoDeRetiros = Convert.ToInt64(item.Rdt_DblExcesoDeRetiros);
                            malibu.Rdt_DblIncrementoIdpc = Convert.ToInt64(item.Rdt_DblIncrementoIdpc);
                            malibu.Rdt_DblImpto1raCcDerecho = Convert.ToInt64(item.Rdt_DblImpto1raCcDerecho);
                            malibu.Rdt_DblImpto1raCsDerecho = Convert.ToInt64(item.Rdt_DblImpto1raCsDerecho);
                            malibu.Rdt_DblCreditoImptoExterno = Convert.ToInt64(item.Rdt_DblCreditoImptoExterno);
                            malibu.Rdt_DblImptoArt21 = Convert.ToInt64(item.Rdt_DblImptoArt21);
                            malibu.Rdt_DblUtilNetaCCredito = Convert.ToInt64(item.Rdt_DblUtilNetaCCredito);
                            malibu.Rdt_DblUtilNetaSCredito = Convert.ToInt64(item.Rdt_DblUtilNetaSCredito);
                            // SingleOrDefault followed by .StrDescripcion assumes exactly one
                            // catalogue entry per id. A missing id throws NullReferenceException,
                            // and a duplicate id throws InvalidOperationException; either aborts
                            // the whole list.
                            malibu.GlosaModalidad = listadoMod.Where(p=> p.MdiId == item.Mdi_Id).SingleOrDefault().StrDescripcion;
                            malibu.GlosaConcepto = listadoConceptoRecibido.Where(p => p.CnrId == item.Cnr_Id).SingleOrDefault().StrDescripcion;
                            listado.Add(malibu);
                        }
                    }
                    // Save runs in read-only methods like this one too. With no tracked changes it
                    // writes nothing.
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                // The error is passed to the "DAL" exception policy first. The original exception
                // is then always wrapped in SelnoRixException and rethrown, whatever the policy
                // decides.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<FurModalidadDto> ObtieneListaModalidadInversion()
        {
            try
            {
                List<FurModalidadDto> listado = new List<FurModalidadDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    // All modalities are read without a filter, so the result follows the table
                    // contents in database order.
                    IEnumerable<ShrT_FurModalidadInversion> tmpLista = unitOfWork.ShrT_FurModalidadInversion.GetAll();

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurModalidadDto malibu = new FurModalidadDto();
                            malibu.MdiId = item.Mdi_Id;
                            malibu.IdModalidadInversion = item.Mdi_IdModalidadInversion;
                            malibu.StrDescripcion = item.Mdi_StrDescripcion;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<FurConceptoRecibidoDto> ObtieneListaConceptoRecibido()
        {
            try
            {
                List<FurConceptoRecibidoDto> listado = new List<FurConceptoRecibidoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurConceptoRecibido> tmpLista = unitOfWork.ShrT_FurConceptoRecibido.GetAll();

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurConceptoRecibidoDto malibu = new FurConceptoRecibidoDto();
                            malibu.CnrId = item.Cnr_Id;
                            malibu.IdConceptoRecibido = item.Cnr_IdConceptoRecibido;
                            malibu.StrDescripcion = item.Cnr_StrDescripcion;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the header fields of one totals row, or an empty list when the id does not
        /// exist. Only the share count is converted to a whole number.
        /// </summary>
        public static List<FurDetalleTotalReinversionDto> ObtieneDatosReinversionDetalle(int IdDetalleTotales)
        {
            try
            {
                List<FurDetalleTotalReinversionDto> listado = new List<FurDetalleTotalReinversionDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleTotales> tmpLista = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleTotalReinversionDto malibu = new FurDetalleTotalReinversionDto();
                            malibu.Emf_SRutEmpresaFuente = item.Emf_SRutEmpresaFuente;
                            malibu.Rdt_IdCertificado = item.Rdt_IdCertificado;
                            malibu.Rdt_DFechaRecepcionFondos = item.Rdt_DFechaRecepcionFondos;
                            malibu.Mdi_Id = item.Mdi_Id;
                            malibu.Cnr_Id = item.Cnr_Id;
                            malibu.Rdt_DblAccionesCompradas = Convert.ToInt64(item.Rdt_DblAccionesCompradas);
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<FurDetalleReinversionAfectoDto> ObtieneDetalleAfecto(int IdDetalleTotales)
        {
            try
            {
                List<FurDetalleReinversionAfectoDto> listado = new List<FurDetalleReinversionAfectoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleAfecto> tmpLista = unitOfWork.ShrT_FurReinversionDetalleAfecto.GetAll()
                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionAfectoDto malibu = new FurDetalleReinversionAfectoDto();
                            malibu.IAnnioOrigen = item.Ejc_IAnnioOrigen;
                            malibu.DblTasa = item.Rda_DblTasa;
                            malibu.DblUtilidadBruta = item.Rda_DblUtilidadBruta;
                            malibu.DblUtilidadNetaConCredito = item.Rda_DblUtilidadNetaConCredito;
                            malibu.DblUtilidadNetaSinCredito = item.Rda_DblUtilidadNetaSinCredito;
                            malibu.DblIncremento = item.Rda_DblIncremento;
                            malibu.DblCreditoConDerecho = item.Rda_DblCreditoConDerecho;
                            malibu.DblCreditoSinDerecho = item.Rda_DblCreditoSinDerecho;
                            malibu.DblCreditoImpuestoExterior = item.Rda_DblCreditoImpuestoExterior;
                            malibu.DblCreditoExterior21 = item.Rda_DblCreditoExteriorArt21;
                            malibu.IdDetalleAfecto = item.Rda_IdDetalleAfecto;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Despite the DTO type, only the balance amounts are filled in. The year, rate and ids
        /// keep their defaults.
        /// </summary>
        public static List<FurDetalleReinversionAfectoDto> ObtieneDetalleSdoAfecto(int IdAfecto)
        {
            try
            {
                List<FurDetalleReinversionAfectoDto> listado = new List<FurDetalleReinversionAfectoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleSdoAfecto> tmpLista = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll()
                    .Where(p => p.Rda_IdDetalleAfecto == IdAfecto);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionAfectoDto malibu = new FurDetalleReinversionAfectoDto();
                            malibu.DblUtilidadBruta = item.Sda_DblUtilidadBruta;
                            malibu.DblUtilidadNetaConCredito = item.Sda_DblUtilidadNetaConCredito;
                            malibu.DblUtilidadNetaSinCredito = item.Sda_DblUtilidadNetaSinCredito;
                            malibu.DblIncremento = item.Sda_DblIncremento;
                            malibu.DblCreditoConDerecho = item.Sda_DblCreditoConDerecho;
                            malibu.DblCreditoSinDerecho = item.Sda_DblCreditoSinDerecho;
                            malibu.DblCreditoImpuestoExterior = item.Sda_DblCreditoImpuestoExterior;
                            malibu.DblCreditoExterior21 = item.Sda_DblCreditoExteriorArt21;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the exempt details of a totals row. Each one is enriched from the non-income
        /// balance whose own key equals the exempt id.
        /// </summary>
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleExento(int IdDetalleTotales)
        {
            try
            {
                List<FurDetalleReinversionExentoDto> listado = new List<FurDetalleReinversionExentoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    IEnumerable<ShrT_FurReinversionDetalleExento> tmpLista = unitOfWork.ShrT_FurReinversionDetalleExento.GetAll()
                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);
                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionExentoDto malibu = new FurDetalleReinversionExentoDto();
                            malibu.IdDetalleExento = item.Rda_IdDetalleExento;
                            malibu.DblUtilidadBruta = item.Rde_DblUtilidadBruta;
                            malibu.DblIncremento = item.Rde_DblIncremento;
                            malibu.DblCreditoConDerecho = item.Rde_DblCreditoConDerecho;
                            malibu.DblCreditoSinDerecho = item.Rde_DblCreditoSinDerecho;
                            malibu.DblCreditoImpuestoExterior = item.Rde_DblCreditoImpuestoExterior;
                            malibu.DblCreditoExterior21 = item.Rde_DblCreditoExteriorArt21;
                            malibu.DblIngresoNoRenta = item.Rde_DblIngresoNoRenta;
                            malibu.DblExcesoRetiros = item.Rde_DblExcesoRetiros;

                            // The nested query runs against the same UnitOfWork while the outer
                            // results are still being enumerated.
                            IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> tmpLista2 = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                .Where(p => p.Sdd_IdDetalleNoRenta == malibu.IdDetalleExento);

                            if (tmpLista2.Any())
                            {
                                // When several balances match, the last one read supplies the
                                // three values.
                                foreach (var items in tmpLista2)
                                {
                                    malibu.IdDetalleNoRenta = items.Rdd_IdDetalleNoRenta.GetValueOrDefault();
                                    malibu.INRAcogido = items.Sdd_DbIngresoNoRenta;
                                    malibu.INRNoAcogido = items.Rdd_DbMontoRetiroIngNoRtaAis;
                                }

                            }
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// The DTOs built here carry IdExento as IdDetalleExento, so the inner look-up matches
        /// non-income balances against IdExento.
        /// </summary>
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleSdoExento(int IdExento)
        {
            try
            {
                List<FurDetalleReinversionExentoDto> listado = new List<FurDetalleReinversionExentoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleSdoExento> tmpLista = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll()
                    .Where(p => p.Rda_IdDetalleExento == IdExento);


                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionExentoDto malibu = new FurDetalleReinversionExentoDto();
                            malibu.IdDetalleExento = IdExento;
                            malibu.DblUtilidadBruta = item.Sde_DblUtilidadBruta;
                            malibu.DblIncremento = item.Sde_DblIncremento;
                            malibu.DblCreditoConDerecho = item.Sde_DblCreditoConDerecho;
                            malibu.DblCreditoSinDerecho = item.Sde_DblCreditoSinDerecho;
                            malibu.DblCreditoImpuestoExterior = item.Sde_DblCreditoImpuestoExterior;
                            malibu.DblCreditoExterior21 = item.Sde_DblCreditoExteriorArt21;
                            malibu.DblIngresoNoRenta = item.Sde_DblIngresoNoRenta;
                            malibu.DblExcesoRetiros = item.Sde_DblExcesoRetiros;

                            IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> tmpLista2 = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                .Where(p => p.Sdd_IdDetalleNoRenta == malibu.IdDetalleExento);


                            if (tmpLista2.Any())
                            {
                                foreach (var items in tmpLista2)
                                {
                                    malibu.IdDetalleNoRenta = items.Rdd_IdDetalleNoRenta.GetValueOrDefault();
                                    malibu.INRAcogido = items.Sdd_DbIngresoNoRenta;
                                    malibu.INRNoAcogido = items.Rdd_DbMontoRetiroIngNoRtaAis;
                                }

                            }
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the non-income rows for a totals id. DblExcesoRetiros is taken from the row's
        /// excess-withdrawal income field.
        /// </summary>
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleNoRenta(int IdDetalle)
        {
            try
            {
                List<FurDetalleReinversionExentoDto> listado = new List<FurDetalleReinversionExentoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleNoRenta> tmpLista = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalle);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionExentoDto malibu = new FurDetalleReinversionExentoDto();
                            malibu.IdDetalleNoRenta = item.Rda_IdDetalleNoRenta;
                            malibu.DblIngresoNoRenta = item.Rdd_DbIngresoNoRenta;
                            malibu.INRNoAcogido = item.Rdd_DbMontoRetiroIngNoRtaAis;
                            malibu.DblExcesoRetiros = item.Rdd_DbIngresoExcesoRetiros;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Reads the non-income balances that belong to one non-income row.
        /// </summary>
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleSdoNoRenta(int IdNoRenta)
        {
            try
            {
                List<FurDetalleReinversionExentoDto> listado = new List<FurDetalleReinversionExentoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> tmpLista = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                    .Where(p => p.Rdd_IdDetalleNoRenta == IdNoRenta);


                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurDetalleReinversionExentoDto malibu = new FurDetalleReinversionExentoDto();
                            malibu.DblIngresoNoRenta = item.Sdd_DbIngresoNoRenta;
                            malibu.INRNoAcogido = item.Rdd_DbMontoRetiroIngNoRtaAis;
                            malibu.DblExcesoRetiros = item.Sdd_DbIngresoExcesoRetiros;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the later of two dates as a yyyyMMdd integer: the most recent sale and the most
        /// recent return for the partner and year in the filter. When either kind has no row, 1
        /// January 1992 stands in for it. For example, a sale on 2021-03-05 and a return on
        /// 2020-11-30 give 20210305.
        /// </summary>
        public static int ObtieneFechaReinversion(string TipoRegimen, FiltroPrincFurDto dto)
        {
            try
            {
                int resultado;
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // Day and month are equal in this literal, so it parses to the same date
                    // whichever day/month order the current culture uses.
                    DateTime fechaEnajenacion = Convert.ToDateTime("01-01-1992");
                    ShrT_FurEnajenacionesCalculadasDs tmpLista = unitOfWork.ShrT_FurEnajenacionesCalculadasDs.GetAll()
                        .Where(p => p.Sac_SRutSocioAccionista == dto.RutSoc && p.Com_IAnnioEjercicio == dto.IAnnioEjercicio)
                        .OrderByDescending(p => p.Ecd_DFechaVenta).FirstOrDefault();

                    // .Value throws if the newest row has a null sale date. Only a missing row
                    // falls back to the default date.
                    fechaEnajenacion = tmpLista == null ? Convert.ToDateTime("01-01-1992") : tmpLista.Ecd_DFechaVenta.Value;
                    DateTime fechaDevolucion = Convert.ToDateTime("01-01-1992");

                    ShrT_FurDevolucionesCalculadas tmpLista2 = unitOfWork.ShrT_FurDevolucionesCalculadas.GetAll()
                        .Where(p => p.XXX_SRutSocioAccionista == dto.RutSoc && p.Com_IAnnioEjercicio == dto.IAnnioEjercicio)
                        .OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();

                    // As with the sale date, a row whose return date is null throws here instead
                    // of falling back.
                    fechaDevolucion = tmpLista2 == null ? Convert.ToDateTime("01-01-1992") : tmpLista2.Cld_DFechaDevolucion.Value;

                    String mesE; String diaE; String mesD; String diaD;

                    mesE = "";
                    diaE = "";
                    mesD = "";
                    diaD = "";

                    // Month and day are padded to two digits so the concatenated number sorts in
                    // date order. Without padding, 2021-1-15 would become 2021115, which is
                    // smaller than 2021-12-1 → 2021121 even though it does not sort the same way
                    // as the dates.
                    if (fechaEnajenacion.Month.ToString().Length < 2) { mesE = "0" + fechaEnajenacion.Month.ToString(); } else { mesE = fechaEnajenacion.Month.ToString(); }
                    if (fechaEnajenacion.Day.ToString().Length < 2) { diaE = "0" + fechaEnajenacion.Day.ToString(); } else { diaE = fechaEnajenacion.Day.ToString(); }
                    if (fechaDevolucion.Month.ToString().Length < 2) { mesD = "0" + fechaDevolucion.Month.ToString(); } else { mesD = fechaDevolucion.Month.ToString(); }
                    if (fechaDevolucion.Day.ToString().Length < 2) { diaD = "0" + fechaDevolucion.Day.ToString(); } else { diaD = fechaDevolucion.Day.ToString(); }

                    // yyyyMMdd fits in an int for any four-digit year, for example 99991231.
                    int fe = int.Parse(fechaEnajenacion.Year.ToString() + mesE + diaE);
                    int fd = int.Parse(fechaDevolucion.Year.ToString() + mesD + diaD);

                    // The integer comparison matches date order only because both values have the
                    // same yyyyMMdd width. On a tie the return date is used, which has the same
                    // value.
                    if (fe > fd)
                    { resultado = fe; }
                    else { resultado = fd; }

                }
                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Inserts the totals rows, their taxable, exempt and non-income details, and a balance row
        /// for each, all in one serializable transaction. After the commit it writes the
        /// inflation-adjusted copies. It returns the id of the last totals row inserted, or 0 when
        /// DtoTotales is empty.
        /// </summary>
        public static Int32 GuardaReinversiones(List<FurDetalleTotalReinversionDto> DtoTotales,List<FurDetalleReinversionAfectoDto> dtoAfecto, List<FurDetalleReinversionExentoDto> dtoExento)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation holds range locks, so concurrent readers of these
                    // tables wait until Commit or dispose. Disposing without Commit rolls every
                    // insert back.
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        int IdTotales = 0;
                        int IdAfecto = 0;
                        int IdExento = 0;
                        int IdNoRenta = 0;
                        int IdDetalleAfecto = 0;
                        List<FurEmpresaFuenteDto> listados;

                        #region Guarda reinversiones

                        foreach (FurDetalleTotalReinversionDto detalle in DtoTotales)
                        {
                            // This lookup uses its own UnitOfWork, outside this method's
                            // transaction. The source company row is created only when that lookup
                            // finds nothing with the same RUT.
                            listados = ObtieneEmpresaFuente(detalle.Emf_SRutEmpresaFuente);
                            if (!listados.Any())
                            {
                                ShrT_FurEmpresaFuente empresaFuente = new ShrT_FurEmpresaFuente();
                                empresaFuente.Emf_SRutEmpresaFuente = detalle.Emf_SRutEmpresaFuente;
                                unitOfWork.ShrT_FurEmpresaFuente.Add(empresaFuente);
                                unitOfWork.Save();
                            }

                            ShrT_FurReinversionDetalleTotales reinvTotales = new ShrT_FurReinversionDetalleTotales();

                            reinvTotales.Emf_SRutEmpresaFuente = detalle.Emf_SRutEmpresaFuente;
                            reinvTotales.Mdi_Id = detalle.Mdi_Id;
                            reinvTotales.Cnr_Id = detalle.Cnr_Id;
                            reinvTotales.Com_IAnnioEjercicio = detalle.Com_IAnnioEjercicio;
                            reinvTotales.Cnt_SRutContribuyente = detalle.Cnt_SRutContribuyente;
                            reinvTotales.Sac_SRutSocioAccionista = detalle.Sac_SRutAccionista;
                            reinvTotales.Rdt_IdCertificado = detalle.Rdt_IdCertificado;
                            reinvTotales.Rdt_DFechaRecepcionFondos = detalle.Rdt_DFechaRecepcionFondos;
                            reinvTotales.Rdt_DblMontoRetiroIngNoRtaAis = detalle.Rdt_DblMontoRetiroIngNoRtaAis;
                            reinvTotales.Rdt_DblAccionesCompradas = detalle.Rdt_DblAccionesCompradas;
                            reinvTotales.Rdt_DblMontoRtaAfectaIgc = detalle.Rdt_DblMontoRtaAfectaIgc;
                            reinvTotales.Rdt_DblMontoRtaExentaIgc = detalle.Rdt_DblMontoRtaExentaIgc;
                            reinvTotales.Rdt_DblMontoRetiroIngNoRta = detalle.Rdt_DblMontoRetiroIngNoRta;
                            reinvTotales.Rdt_DblExcesoDeRetiros = detalle.Rdt_DblExcesoDeRetiros;
                            reinvTotales.Rdt_DblIncrementoIdpc = detalle.Rdt_DblIncrementoIdpc;
                            reinvTotales.Rdt_DblImpto1raCcDerecho = detalle.Rdt_DblImpto1raCcDerecho;
                            reinvTotales.Rdt_DblImpto1raCsDerecho = detalle.Rdt_DblImpto1raCsDerecho;
                            reinvTotales.Rdt_DblCreditoImptoExterno = detalle.Rdt_DblCreditoImptoExterno;
                            reinvTotales.Rdt_DblImptoArt21 = detalle.Rdt_DblImptoArt21;
                            reinvTotales.Rdt_DblUtilNetaCCredito = detalle.Rdt_DblUtilNetaCCredito;
                            reinvTotales.Rdt_DblUtilNetaSCredito = detalle.Rdt_DblUtilNetaSCredito;

                            // Save runs right after Add so the database assigns
                            // Rdt_IdDetalleTotales before it is read on the next line. The detail
                            // rows below depend on that id.
                            unitOfWork.ShrT_FurReinversionDetalleTotales.Add(reinvTotales);
                            unitOfWork.Save();

                            // IdTotales keeps only the last value from the loop. Every taxable,
                            // exempt and non-income row below links to the last totals row saved,
                            // not to each one in turn.
                            IdTotales = reinvTotales.Rdt_IdDetalleTotales;

                            // A share-balance row is created only when shares were bought. With
                            // zero shares no row exists until ActualizaReinversiones sets a
                            // non-zero count for that totals id.
                            if (detalle.Rdt_DblAccionesCompradas!=0)
                            {
                                ShrT_FurAccionesCompradasSdo acciones = new ShrT_FurAccionesCompradasSdo();
                                acciones.Rdt_IdDetalleTotales = IdTotales;
                                acciones.Asd_TotalSaldoAcciones = detalle.Rdt_DblAccionesCompradas;

                                unitOfWork.ShrT_FurAccionesCompradasSdo.Add(acciones);
                                unitOfWork.Save();
                            }
                        }


                        #endregion

                        // These lists collect, per inserted detail row, the amounts and new ids
                        // needed for the adjusted copies. They are passed on only after the main
                        // transaction commits.
                        List<FurReinversionDetalleAfectoReaDto> ReinverAfectoRea = new List<FurReinversionDetalleAfectoReaDto>();
                        FurReinversionDetalleAfectoReaDto afectoRea = new FurReinversionDetalleAfectoReaDto();

                        List<FurReinversionDetalleExentoReaDto> ReinverExentoRea = new List<FurReinversionDetalleExentoReaDto>();
                        FurReinversionDetalleExentoReaDto exentoRea = new FurReinversionDetalleExentoReaDto();

                        List<FurReinversionDetalleNoRentaReaDto> ReinverNoRentaRea = new List<FurReinversionDetalleNoRentaReaDto>();
                        FurReinversionDetalleNoRentaReaDto noRentaRea = new FurReinversionDetalleNoRentaReaDto();


                        #region Guarda Detalle Reinversion Afecto
                        foreach (var detalleReinAfecto in dtoAfecto)
                        {
                            ShrT_FurReinversionDetalleAfecto detReinAfecto = new ShrT_FurReinversionDetalleAfecto();
                            // A fresh DTO is needed on every pass. Reusing the one created above
                            // would put the same object into the list several times, all holding
                            // the last row's values.
                            afectoRea = new FurReinversionDetalleAfectoReaDto();

                            detReinAfecto.Rdt_IdDetalleTotales = IdTotales;
                            afectoRea.RdtIdDetalleTotalesRea = IdTotales;

                            detReinAfecto.Ejc_IAnnioOrigen = detalleReinAfecto.IAnnioOrigen;
                            // The explicit int cast throws InvalidOperationException when
                            // IAnnioOrigen is null, before anything is added for this row.
                            afectoRea.EjcIAnnioOrigenRea = (Int32)detalleReinAfecto.IAnnioOrigen;

                            detReinAfecto.Rda_DblTasa = detalleReinAfecto.DblTasa;
                            afectoRea.RdaDblTasaRea = detalleReinAfecto.DblTasa;

                            // ToString on a null nullable number returns an empty string, so this
                            // condition is a null test. Null becomes 0 in the stored row, while
                            // the adjusted DTO field stays null and is read later with
                            // GetValueOrDefault, which also gives 0.
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadBruta.ToString()))
                            {
                                detReinAfecto.Rda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                                afectoRea.RdaDblUtilidadBrutaRea = detalleReinAfecto.DblUtilidadBruta;
                            }
                            else
                                detReinAfecto.Rda_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaConCredito.ToString()))
                            {
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                                afectoRea.RdaDblUtilidadNetaConCreditoRea = detalleReinAfecto.DblUtilidadNetaConCredito;
                            }
                            else
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaSinCredito.ToString()))
                            {
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                afectoRea.RdaDblUtilidadNetaSinCreditoRea = detalleReinAfecto.DblUtilidadNetaSinCredito;
                            }
                            else
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblIncremento.ToString()))
                            {
                                detReinAfecto.Rda_DblIncremento = detalleReinAfecto.DblIncremento;
                                afectoRea.RdaDblIncrementoRea = detalleReinAfecto.DblIncremento;
                            }
                            else
                                detReinAfecto.Rda_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoConDerecho.ToString()))
                            {
                                detReinAfecto.Rda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                                afectoRea.RdaDblCreditoConDerechoRea = detalleReinAfecto.DblCreditoConDerecho;
                            }
                            else
                                detReinAfecto.Rda_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoSinDerecho.ToString()))
                            {
                                detReinAfecto.Rda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                                afectoRea.RdaDblCreditoSinDerechoRea = detalleReinAfecto.DblCreditoSinDerecho;
                            }
                            else
                                detReinAfecto.Rda_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoImpuestoExterior.ToString()))
                            {
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                                afectoRea.RdaDblCreditoImpuestoExteriorRea = detalleReinAfecto.DblCreditoImpuestoExterior;
                            }
                            else
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoExterior21.ToString()))
                            {
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                                afectoRea.RdaDblCreditoExteriorArt21Rea = detalleReinAfecto.DblCreditoExterior21;
                            }
                            else
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = 0;

                            unitOfWork.ShrT_FurReinversionDetalleAfecto.Add(detReinAfecto);
                            // Saving here assigns Rda_IdDetalleAfecto. Both the adjusted DTO and
                            // the balance row below need that key.
                            unitOfWork.Save();

                            IdAfecto = detReinAfecto.Rda_IdDetalleAfecto;
                            afectoRea.RdaIdDetalleAfecto = detReinAfecto.Rda_IdDetalleAfecto;
                            ReinverAfectoRea.Add(afectoRea);

                            // The balance row starts as a copy of the detail amounts. Later
                            // operations read balances from this table, not from the detail row.
                            ShrT_FurReinversionDetalleSdoAfecto detSaldoReinAfecto = new ShrT_FurReinversionDetalleSdoAfecto();

                            detSaldoReinAfecto.Rda_IdDetalleAfecto = IdAfecto;
                            detSaldoReinAfecto.Sda_DblTasa = detalleReinAfecto.DblTasa;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadBruta.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaConCredito.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaSinCredito.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblIncremento.ToString()))
                                detSaldoReinAfecto.Sda_DblIncremento = detalleReinAfecto.DblIncremento;
                            else
                                detSaldoReinAfecto.Sda_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoConDerecho.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoSinDerecho.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoImpuestoExterior.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoExterior21.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = 0;

                            unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.Add(detSaldoReinAfecto);
                            unitOfWork.Save();

                            // This id is kept but not read again in this method.
                            IdDetalleAfecto = detSaldoReinAfecto.Sda_IdDetalleAfecto;
                        }
                        #endregion

                        #region Guarda Detalle Reinversion Exento


                        // For each exempt entry, four rows are written in order: the exempt
                        // detail, its balance, a non-income detail, and that row's balance. Each
                        // row is saved before the next so the next one can use its generated key.
                        foreach (var detalleReinExento in dtoExento)
                        {
                            ShrT_FurReinversionDetalleExento detReinExento = new ShrT_FurReinversionDetalleExento();
                            exentoRea = new FurReinversionDetalleExentoReaDto();

                            detReinExento.Rdt_IdDetalleTotales = IdTotales;
                            exentoRea.RdtIdDetalleTotalesRea = IdTotales;

                            if (!String.IsNullOrEmpty(detalleReinExento.DblUtilidadBruta.ToString()))
                            {
                                detReinExento.Rde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                                exentoRea.RdeDblUtilidadBrutaRea = detalleReinExento.DblUtilidadBruta;
                            }
                            else
                                detReinExento.Rde_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblIncremento.ToString()))
                            {
                                detReinExento.Rde_DblIncremento = detalleReinExento.DblIncremento;
                                exentoRea.RdeDblIncrementoRea = detalleReinExento.DblIncremento;
                            }
                            else
                                detReinExento.Rde_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoConDerecho.ToString()))
                            {
                                detReinExento.Rde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                                exentoRea.RdeDblCreditoConDerechoRea = detalleReinExento.DblCreditoConDerecho;
                            }
                            else
                                detReinExento.Rde_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoSinDerecho.ToString()))
                            {
                                detReinExento.Rde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                                exentoRea.RdeDblCreditoSinDerechoRea = detalleReinExento.DblCreditoSinDerecho;
                            }
                            else
                                detReinExento.Rde_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoImpuestoExterior.ToString()))
                            {
                                detReinExento.Rde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                                exentoRea.RdeDblCreditoImpuestoExteriorRea = detalleReinExento.DblCreditoImpuestoExterior;
                            }
                            else
                                detReinExento.Rde_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoExterior21.ToString()))
                            {
                                detReinExento.Rde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                                exentoRea.RdeDblCreditoExteriorArt21Rea = detalleReinExento.DblCreditoExterior21;
                            }
                            else
                                detReinExento.Rde_DblCreditoExteriorArt21 = 0;
                            // INRAcogido is stored both as the exempt row's non-income amount and,
                            // further down, as the non-income row's income amount. Those two
                            // copies must stay in step.
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                            {
                                detReinExento.Rde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                                exentoRea.RdeDblIngresoNoRentaRea = detalleReinExento.INRAcogido;
                            }
                            else
                                detReinExento.Rde_DblIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                            {
                                detReinExento.Rde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                exentoRea.RdeDblExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;
                            }
                            else
                                detReinExento.Rde_DblExcesoRetiros = 0;

                            unitOfWork.ShrT_FurReinversionDetalleExento.Add(detReinExento);
                            unitOfWork.Save();

                            IdExento = detReinExento.Rda_IdDetalleExento;
                            exentoRea.RdaIdDetalleExento = detReinExento.Rda_IdDetalleExento;

                            ReinverExentoRea.Add(exentoRea);

                            ShrT_FurReinversionDetalleSdoExento detSaldoReinExento = new ShrT_FurReinversionDetalleSdoExento();

                            detSaldoReinExento.Rda_IdDetalleExento = IdExento;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblUtilidadBruta.ToString()))
                                detSaldoReinExento.Sde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                            else
                                detSaldoReinExento.Sde_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblIncremento.ToString()))
                                detSaldoReinExento.Sde_DblIncremento = detalleReinExento.DblIncremento;
                            else
                                detSaldoReinExento.Sde_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoConDerecho.ToString()))
                                detSaldoReinExento.Sde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                            else
                                detSaldoReinExento.Sde_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoSinDerecho.ToString()))
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                            else
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoImpuestoExterior.ToString()))
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                            else
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoExterior21.ToString()))
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                            else
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detSaldoReinExento.Sde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detSaldoReinExento.Sde_DblIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detSaldoReinExento.Sde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else
                                detSaldoReinExento.Sde_DblExcesoRetiros = 0;

                            unitOfWork.ShrT_FurReinversionDetalleSdoExento.Add(detSaldoReinExento);
                            unitOfWork.Save();


                            // The non-income row links to the totals row, not to the exempt row.
                            // The link between an exempt entry and its non-income entry rests only
                            // on the two being created together.
                            ShrT_FurReinversionDetalleNoRenta detReinNoRenta = new ShrT_FurReinversionDetalleNoRenta();
                            noRentaRea = new FurReinversionDetalleNoRentaReaDto();

                            detReinNoRenta.Rdt_IdDetalleTotales = IdTotales;
                            noRentaRea.RdtIdDetalleTotalesRea = IdTotales;

                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                            {
                                detReinNoRenta.Rdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                                noRentaRea.RddDbIngresoNoRentaRea = detalleReinExento.INRAcogido;
                            }
                            else
                                detReinNoRenta.Rdd_DbIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                            {
                                detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                                noRentaRea.RddDbMontoRetiroIngNoRtaAisRea = detalleReinExento.INRNoAcogido;
                            }
                            else
                                detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                            {
                                detReinNoRenta.Rdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                noRentaRea.RddDbIngresoExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;
                            }
                            else
                                detReinNoRenta.Rdd_DbIngresoExcesoRetiros = 0;

                            unitOfWork.ShrT_FurReinversionDetalleNoRenta.Add(detReinNoRenta);
                            unitOfWork.Save();

                            IdNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;
                            noRentaRea.RdaIdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;

                            ReinverNoRentaRea.Add(noRentaRea);

                            ShrT_FurReinversionDetalleSdoNoRenta detSaldoReinNoRenta = new ShrT_FurReinversionDetalleSdoNoRenta();

                            detSaldoReinNoRenta.Rdd_IdDetalleNoRenta = IdNoRenta;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                                detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                            else
                                detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = 0;

                            unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.Add(detSaldoReinNoRenta);
                            unitOfWork.Save();

                        }
                        #endregion

                        // The commit happens before the adjusted copies are written. Those inserts
                        // use SqlZ, not this context, so they are outside the transaction. If one
                        // fails, the exception still reaches the catch, but the committed rows
                        // remain.
                        transaccion.Commit();
                        // Each list holds exactly the rows inserted above, so the copies use the
                        // ids generated in this transaction.
                        GuardaReinversionesRea(ReinverAfectoRea, ReinverExentoRea, ReinverNoRentaRea);

                        // This returns from inside both using blocks. The transaction and the
                        // context are still disposed, and after Commit disposal does not roll
                        // anything back.
                        return IdTotales;

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns only the inflation increase, not the adjusted amount: valor × factor − valor.
        /// With valor 1000 and factor 1.05 the result is 50. Convert.ToInt64 on a decimal rounds
        /// halves to the even neighbour, so 1000 × 1.0525 − 1000 = 52.5 gives 52, and 53.5 would
        /// give 54.
        /// </summary>
        public static long ReajusteFurInicial(long valor)
        {
            long retorno = 0;

            // The factor is looked up again on every call, with the year fixed at 2022.
            // SingleOrDefault throws if the lookup returns more than one row.
            decimal factor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, 0, false).SingleOrDefault().Valor;
            // The product is decimal, so no precision is lost before the final rounding to a whole
            // amount.
            retorno = Convert.ToInt64((valor * factor) - valor);

            return retorno;
        }

        /// <summary>
        /// Inserts one adjusted row per taxable, exempt and non-income entry. Each stored amount is
        /// the increase from ReajusteFurInicial, not the adjusted total. A null amount counts as 0
        /// and is stored as 0.
        /// </summary>
        public static void GuardaReinversionesRea(List<FurReinversionDetalleAfectoReaDto> entReajuste, List<FurReinversionDetalleExentoReaDto> entExeReajuste, List<FurReinversionDetalleNoRentaReaDto> entNoRenReajuste)
        {
            try
            {
                // This local factor is not used. Each amount gets its factor inside
                // ReajusteFurInicial.
                decimal factor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, 0, false).SingleOrDefault().Valor;
                
                foreach (var detReajuste in entReajuste)
                {
                    // Parameters accumulate on SqlZ until Insert consumes them. All AddPar calls
                    // for a row must come before its Insert, and nothing else may add parameters
                    // in between.
                    SqlZ.AddPar("Rdt_IdDetalleTotales", detReajuste.RdtIdDetalleTotalesRea);
                    SqlZ.AddPar("Rda_IdDetalleAfecto", detReajuste.RdaIdDetalleAfecto);
                    SqlZ.AddPar("Ejc_IAnnioOrigen", detReajuste.EjcIAnnioOrigenRea);
                    // The rate is copied as is, without adjustment.
                    SqlZ.AddPar("Rea_DblTasa", detReajuste.RdaDblTasaRea);
                    SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial(detReajuste.RdaDblUtilidadBrutaRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblUtilidadNetaConCredito", ReajusteFurInicial(detReajuste.RdaDblUtilidadNetaConCreditoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblUtilidadNetaSinCredito", ReajusteFurInicial(detReajuste.RdaDblUtilidadNetaSinCreditoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial(detReajuste.RdaDblIncrementoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial(detReajuste.RdaDblCreditoConDerechoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial(detReajuste.RdaDblCreditoSinDerechoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial(detReajuste.RdaDblCreditoImpuestoExteriorRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial(detReajuste.RdaDblCreditoExteriorArt21Rea.GetValueOrDefault()));
                    SqlZ.Insert("ShrT_FurReinversionDetalleAfectoRea");
                }

                foreach (var detReajusteE in entExeReajuste)
                {

                    SqlZ.AddPar("Rdt_IdDetalleTotales", detReajusteE.RdtIdDetalleTotalesRea);
                    SqlZ.AddPar("Rda_IdDetalleExento", detReajusteE.RdaIdDetalleExento);
                    SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial(detReajusteE.RdeDblUtilidadBrutaRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial(detReajusteE.RdeDblIncrementoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial(detReajusteE.RdeDblCreditoConDerechoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial(detReajusteE.RdeDblCreditoSinDerechoRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial(detReajusteE.RdeDblCreditoImpuestoExteriorRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial(detReajusteE.RdeDblCreditoExteriorArt21Rea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblIngresoNoRenta", ReajusteFurInicial(detReajusteE.RdeDblIngresoNoRentaRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DblExcesoRetiros", ReajusteFurInicial(detReajusteE.RdeDblExcesoRetirosRea.GetValueOrDefault()));
                    SqlZ.Insert("ShrT_FurReinversionDetalleExentoRea");
                }

                foreach (var detReajusteN in entNoRenReajuste)
                {
                    SqlZ.AddPar("Rdt_IdDetalleTotales", detReajusteN.RdtIdDetalleTotalesRea);
                    SqlZ.AddPar("Rda_IdDetalleNoRenta", detReajusteN.RdaIdDetalleNoRenta);
                    SqlZ.AddPar("Rea_DbIngresoNoRenta", ReajusteFurInicial(detReajusteN.RddDbIngresoNoRentaRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DbMontoRetiroIngNoRtaAis", ReajusteFurInicial(detReajusteN.RddDbMontoRetiroIngNoRtaAisRea.GetValueOrDefault()));
                    SqlZ.AddPar("Rea_DbIngresoExcesoRetiros", ReajusteFurInicial(detReajusteN.RddDbIngresoExcesoRetirosRea.GetValueOrDefault()));
                    SqlZ.Insert("ShrT_FurReinversionDetalleNoRentaRea");
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Returns matching source companies with only the RUT filled in. The save methods treat an
        /// empty list as "company not registered yet".
        /// </summary>
        public static List<FurEmpresaFuenteDto> ObtieneEmpresaFuente(string sRut)
        {
            try
            {
                List<FurEmpresaFuenteDto> listado = new List<FurEmpresaFuenteDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    IEnumerable<ShrT_FurEmpresaFuente> tmpLista = unitOfWork.ShrT_FurEmpresaFuente.GetAll()
                        .Where(p => p.Emf_SRutEmpresaFuente == sRut);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurEmpresaFuenteDto malibu = new FurEmpresaFuenteDto();
                            malibu.Emf_SRutEmpresaFuente = item.Emf_SRutEmpresaFuente;

                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Finds the key of the adjusted row that matches a totals id and a detail id in one of the
        /// three adjusted tables. It returns 0 for an unknown table name or when no row matches;
        /// callers read 0 as "insert instead of update".
        /// </summary>
        public static long BuscaIdReajuste(Int64 IdDetalleTotales, Int64 IdDetalle, String tabla)
        {
            Int64 resultado = 0;
            string campo = "";
            string campo1 = "";
            string campo2 = "";
            // The table name selects which key columns the query uses. Only the three names listed
            // are accepted, so the table name placed in the query always comes from this set.
            switch (tabla)
            {
                case "ShrT_FurReinversionDetalleAfectoRea":
                    campo = "Rea_IdDetalleAfecto";
                    campo1 = "Rdt_IdDetalleTotales";
                    campo2 = "Rda_IdDetalleAfecto";
                    break;
                case "ShrT_FurReinversionDetalleExentoRea":
                    campo = "Rea_IdDetalleExento";
                    campo1 = "Rdt_IdDetalleTotales";
                    campo2 = "Rda_IdDetalleExento";
                    break;
                case "ShrT_FurReinversionDetalleNoRentaRea":
                    campo = "Rea_IdDetalleNoRenta";
                    campo1 = "Rdt_IdDetalleTotales";
                    campo2 = "Rda_IdDetalleNoRenta";
                    break;
                default:
                    return resultado;
            }
            // Both ids are Int64 values turned into digit strings, so only numbers reach the query
            // text.
            SqlRows rrToDo = SqlZ.ExcQry("select " + campo + " valor from " + tabla + " where " + campo1 + " = " + IdDetalleTotales.ToString() + " and " + campo2 + " = " + IdDetalle.ToString(), true);
            if (rrToDo != null)
                        foreach (SqlRow r in rrToDo)
                        {
                            // When several rows match, the last one read wins. Rows with a null
                            // key are skipped and leave the result unchanged.
                            if (r.GetLngN("valor").HasValue) {resultado = (Int64)r.GetLngN("valor"); }
                        }
            return resultado;
        }

        /// <summary>
        /// Upserts the adjusted rows. Where a row exists for the totals/detail pair, only the
        /// amounts are rewritten. Otherwise a full row is inserted. Each amount is the increase
        /// returned by ReajusteFurInicial.
        /// </summary>
        public static void ActualizaReinversionesRea(List<FurReinversionDetalleAfectoReaDto> entReajuste, List<FurReinversionDetalleExentoReaDto> entExeReajuste, List<FurReinversionDetalleNoRentaReaDto> entNoRenReajuste)
        {
            try
            {
                decimal factor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, 0, false).SingleOrDefault().Valor;
                Int64 ultimoId = 0;
                foreach (var detReajuste in entReajuste)
                {
                    // The explicit Int64 casts throw InvalidOperationException if an id is null.
                    // The update branch counts a null amount as 0, as GuardaReinversionesRea
                    // does; the insert branch does not turn null amounts into 0.
                    ultimoId = BuscaIdReajuste((Int64)detReajuste.RdtIdDetalleTotalesRea, (Int64)detReajuste.RdaIdDetalleAfecto, "ShrT_FurReinversionDetalleAfectoRea");
                    if (ultimoId!=0)
                    {
                        SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial(detReajuste.RdaDblUtilidadBrutaRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblUtilidadNetaConCredito", ReajusteFurInicial(detReajuste.RdaDblUtilidadNetaConCreditoRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblUtilidadNetaSinCredito", ReajusteFurInicial(detReajuste.RdaDblUtilidadNetaSinCreditoRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial(detReajuste.RdaDblIncrementoRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial(detReajuste.RdaDblCreditoConDerechoRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial(detReajuste.RdaDblCreditoSinDerechoRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial(detReajuste.RdaDblCreditoImpuestoExteriorRea.GetValueOrDefault()));
                        SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial(detReajuste.RdaDblCreditoExteriorArt21Rea.GetValueOrDefault()));
                        // The update leaves Ejc_IAnnioOrigen and Rea_DblTasa as they were. Only
                        // the insert branch writes them.
                        SqlZ.Update("ShrT_FurReinversionDetalleAfectoRea", "Rea_IdDetalleAfecto", ultimoId);
                    }
                    else
                    {
                        SqlZ.AddPar("Rdt_IdDetalleTotales", detReajuste.RdtIdDetalleTotalesRea);
                        SqlZ.AddPar("Rda_IdDetalleAfecto", detReajuste.RdaIdDetalleAfecto);
                        // In the update flow, EjcIAnnioOrigenRea is filled only for newly created
                        // rows. For existing rows it keeps the DTO's default, but existing rows
                        // never reach this insert branch, because their adjusted row is found
                        // first.
                        SqlZ.AddPar("Ejc_IAnnioOrigen", detReajuste.EjcIAnnioOrigenRea);
                        SqlZ.AddPar("Rea_DblTasa", detReajuste.RdaDblTasaRea);
                        SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial((Int64)detReajuste.RdaDblUtilidadBrutaRea));
                        SqlZ.AddPar("Rea_DblUtilidadNetaConCredito", ReajusteFurInicial((Int64)detReajuste.RdaDblUtilidadNetaConCreditoRea));
                        SqlZ.AddPar("Rea_DblUtilidadNetaSinCredito", ReajusteFurInicial((Int64)detReajuste.RdaDblUtilidadNetaSinCreditoRea));
                        SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial((Int64)detReajuste.RdaDblIncrementoRea));
                        SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial((Int64)detReajuste.RdaDblCreditoConDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial((Int64)detReajuste.RdaDblCreditoSinDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial((Int64)detReajuste.RdaDblCreditoImpuestoExteriorRea));
                        SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial((Int64)detReajuste.RdaDblCreditoExteriorArt21Rea));
                        SqlZ.Insert("ShrT_FurReinversionDetalleAfectoRea");
                    }
                }

                // Resetting here has no effect on the result, since every pass assigns ultimoId
                // before reading it.
                ultimoId = 0;
                foreach (var detReajusteE in entExeReajuste)
                {
                    ultimoId = BuscaIdReajuste((Int64)detReajusteE.RdtIdDetalleTotalesRea, (Int64)detReajusteE.RdaIdDetalleExento, "ShrT_FurReinversionDetalleExentoRea");
                    if (ultimoId != 0)
                    {
                        SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial((Int64)detReajusteE.RdeDblUtilidadBrutaRea));
                        SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial((Int64)detReajusteE.RdeDblIncrementoRea));
                        SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoConDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoSinDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoImpuestoExteriorRea));
                        SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoExteriorArt21Rea));
                        SqlZ.AddPar("Rea_DblIngresoNoRenta", ReajusteFurInicial((Int64)detReajusteE.RdeDblIngresoNoRentaRea));
                        SqlZ.AddPar("Rea_DblExcesoRetiros", ReajusteFurInicial((Int64)detReajusteE.RdeDblExcesoRetirosRea));
                        SqlZ.Update("ShrT_FurReinversionDetalleExentoRea", "Rea_IdDetalleExento", ultimoId);
                    }
                    else {
                        SqlZ.AddPar("Rdt_IdDetalleTotales", detReajusteE.RdtIdDetalleTotalesRea);
                        SqlZ.AddPar("Rda_IdDetalleExento", detReajusteE.RdaIdDetalleExento);
                        SqlZ.AddPar("Rea_DblUtilidadBruta", ReajusteFurInicial((Int64)detReajusteE.RdeDblUtilidadBrutaRea));
                        SqlZ.AddPar("Rea_DblIncremento", ReajusteFurInicial((Int64)detReajusteE.RdeDblIncrementoRea));
                        SqlZ.AddPar("Rea_DblCreditoConDerecho", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoConDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoSinDerecho", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoSinDerechoRea));
                        SqlZ.AddPar("Rea_DblCreditoImpuestoExterior", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoImpuestoExteriorRea));
                        SqlZ.AddPar("Rea_DblCreditoExteriorArt21", ReajusteFurInicial((Int64)detReajusteE.RdeDblCreditoExteriorArt21Rea));
                        SqlZ.AddPar("Rea_DblIngresoNoRenta", ReajusteFurInicial((Int64)detReajusteE.RdeDblIngresoNoRentaRea));
                        SqlZ.AddPar("Rea_DblExcesoRetiros", ReajusteFurInicial((Int64)detReajusteE.RdeDblExcesoRetirosRea));
                        SqlZ.Insert("ShrT_FurReinversionDetalleExentoRea");
                    }
                }

                ultimoId = 0;
                foreach (var detReajusteN in entNoRenReajuste)
                {
                    ultimoId = BuscaIdReajuste((Int64)detReajusteN.RdtIdDetalleTotalesRea, (Int64)detReajusteN.RdaIdDetalleNoRenta, "ShrT_FurReinversionDetalleNoRentaRea");
                    if (ultimoId!=0)
                    {
                        SqlZ.AddPar("Rea_DbIngresoNoRenta", ReajusteFurInicial((Int64)detReajusteN.RddDbIngresoNoRentaRea));
                        SqlZ.AddPar("Rea_DbMontoRetiroIngNoRtaAis", ReajusteFurInicial((Int64)detReajusteN.RddDbMontoRetiroIngNoRtaAisRea));
                        SqlZ.AddPar("Rea_DbIngresoExcesoRetiros", ReajusteFurInicial((Int64)detReajusteN.RddDbIngresoExcesoRetirosRea));
                        SqlZ.Update("ShrT_FurReinversionDetalleNoRentaRea", "Rea_IdDetalleNoRenta", ultimoId);
                    }
                    else {
                        SqlZ.AddPar("Rea_DbIngresoNoRenta", ReajusteFurInicial((Int64)detReajusteN.RddDbIngresoNoRentaRea));
                        SqlZ.AddPar("Rea_DbMontoRetiroIngNoRtaAis", ReajusteFurInicial((Int64)detReajusteN.RddDbMontoRetiroIngNoRtaAisRea));
                        SqlZ.AddPar("Rea_DbIngresoExcesoRetiros", ReajusteFurInicial((Int64)detReajusteN.RddDbIngresoExcesoRetirosRea));
                        // The parameter order differs from the other inserts. SqlZ adds by name,
                        // so the column mapping is unaffected.
                        SqlZ.AddPar("Rdt_IdDetalleTotales", detReajusteN.RdtIdDetalleTotalesRea);
                        SqlZ.AddPar("Rda_IdDetalleNoRenta", detReajusteN.RdaIdDetalleNoRenta);
                        SqlZ.Insert("ShrT_FurReinversionDetalleNoRentaRea");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Updates existing totals and details, and inserts details whose id is 0, all in one
        /// serializable transaction. The adjusted copies are upserted after the commit.
        /// </summary>
        public static void ActualizaReinversiones(List<FurDetalleTotalReinversionDto> DtoTotales, List<FurDetalleReinversionAfectoDto> dtoAfecto, List<FurDetalleReinversionExentoDto> dtoExento)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        int IdTotales = 0;
                        int IdAfecto = 0;
                        int IdExento = 0;
                        int IdDetalleNoRenta = 0;
                        List<FurReinversionDetalleAfectoReaDto> ReinverAfectoRea = new List<FurReinversionDetalleAfectoReaDto>();
                        FurReinversionDetalleAfectoReaDto afectoRea = new FurReinversionDetalleAfectoReaDto();

                        List<FurReinversionDetalleExentoReaDto> ReinverExentoRea = new List<FurReinversionDetalleExentoReaDto>();
                        FurReinversionDetalleExentoReaDto exentoRea = new FurReinversionDetalleExentoReaDto();

                        List<FurReinversionDetalleNoRentaReaDto> ReinverNoRentaRea = new List<FurReinversionDetalleNoRentaReaDto>();
                        FurReinversionDetalleNoRentaReaDto noRentaRea = new FurReinversionDetalleNoRentaReaDto();

                        #region Guarda reinversiones

                        foreach (FurDetalleTotalReinversionDto detalleTotales in DtoTotales)
                        {
                            // SingleOrDefault returns null when the id is missing, and the next
                            // assignment then throws. Each DTO must carry the id of an existing
                            // totals row.
                            ShrT_FurReinversionDetalleTotales reinvTotales = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                                .Where(p => p.Rdt_IdDetalleTotales == detalleTotales.Rdt_IdDetalleTotales).SingleOrDefault();
                            // Only the amounts are updated. Company, modality, concept, year,
                            // RUTs, certificate and receipt date stay as first saved.
                            reinvTotales.Rdt_DblMontoRetiroIngNoRtaAis = detalleTotales.Rdt_DblMontoRetiroIngNoRtaAis;
                            long accionesAnteriores = reinvTotales.Rdt_DblAccionesCompradas.GetValueOrDefault();
                            reinvTotales.Rdt_DblAccionesCompradas = detalleTotales.Rdt_DblAccionesCompradas;
                            reinvTotales.Rdt_DblMontoRtaAfectaIgc = detalleTotales.Rdt_DblMontoRtaAfectaIgc;
                            reinvTotales.Rdt_DblMontoRtaExentaIgc = detalleTotales.Rdt_DblMontoRtaExentaIgc;
                            reinvTotales.Rdt_DblMontoRetiroIngNoRta = detalleTotales.Rdt_DblMontoRetiroIngNoRta;
                            reinvTotales.Rdt_DblExcesoDeRetiros = detalleTotales.Rdt_DblExcesoDeRetiros;
                            reinvTotales.Rdt_DblIncrementoIdpc = detalleTotales.Rdt_DblIncrementoIdpc;
                            reinvTotales.Rdt_DblImpto1raCcDerecho = detalleTotales.Rdt_DblImpto1raCcDerecho;
                            reinvTotales.Rdt_DblImpto1raCsDerecho = detalleTotales.Rdt_DblImpto1raCsDerecho;
                            reinvTotales.Rdt_DblCreditoImptoExterno = detalleTotales.Rdt_DblCreditoImptoExterno;
                            reinvTotales.Rdt_DblImptoArt21 = detalleTotales.Rdt_DblImptoArt21;
                            reinvTotales.Rdt_DblUtilNetaCCredito = detalleTotales.Rdt_DblUtilNetaCCredito;
                            reinvTotales.Rdt_DblUtilNetaSCredito = detalleTotales.Rdt_DblUtilNetaSCredito;

                            // As in GuardaReinversiones, only the last totals id in the list is
                            // kept. Details inserted below attach to that row.
                            IdTotales = detalleTotales.Rdt_IdDetalleTotales;

                            unitOfWork.Save();

                            // The share balance moves by the change in the count, so shares already
                            // sold stay off it. When no row exists yet, one is created for a non-zero
                            // count and starts from the count; a zero count with no row needs none.
                            ShrT_FurAccionesCompradasSdo acciones = unitOfWork.ShrT_FurAccionesCompradasSdo.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == detalleTotales.Rdt_IdDetalleTotales).SingleOrDefault();
                            if (acciones == null && detalleTotales.Rdt_DblAccionesCompradas != 0)
                            {
                                acciones = new ShrT_FurAccionesCompradasSdo();
                                acciones.Rdt_IdDetalleTotales = detalleTotales.Rdt_IdDetalleTotales;
                                unitOfWork.ShrT_FurAccionesCompradasSdo.Add(acciones);
                            }
                            if (acciones != null)
                            {
                                acciones.Asd_TotalSaldoAcciones = (acciones.Asd_TotalSaldoAcciones ?? accionesAnteriores) + detalleTotales.Rdt_DblAccionesCompradas.GetValueOrDefault() - accionesAnteriores;
                                unitOfWork.Save();
                            }
                        }

                        #endregion
                        

                        #region Guarda Detalle Reinversion Afecto
                        foreach (FurDetalleReinversionAfectoDto detalleReinAfecto in dtoAfecto)
                        {
                            afectoRea = new FurReinversionDetalleAfectoReaDto();
                            // An id of 0 marks a detail added in this edit, so it is inserted. Any
                            // other value must match an existing row.
                            if (detalleReinAfecto.IdDetalleAfecto != 0)
                            {
                                ShrT_FurReinversionDetalleAfecto detReinAfecto = unitOfWork.ShrT_FurReinversionDetalleAfecto.GetAll()
                                .Where(p => p.Rda_IdDetalleAfecto == detalleReinAfecto.IdDetalleAfecto).SingleOrDefault();

                                // The year of origin is not updated. It can only be set on insert.
                                detReinAfecto.Rda_DblTasa = detalleReinAfecto.DblTasa;
                                detReinAfecto.Rda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                detReinAfecto.Rda_DblIncremento = detalleReinAfecto.DblIncremento;
                                detReinAfecto.Rda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                                detReinAfecto.Rda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                                unitOfWork.Save();

                                // On the update path the adjusted DTO gets no year of origin. That
                                // is fine only because the matching adjusted row already exists
                                // and its update does not touch the year.
                                afectoRea.RdtIdDetalleTotalesRea = IdTotales;
                                afectoRea.RdaDblTasaRea = detalleReinAfecto.DblTasa;
                                afectoRea.RdaDblUtilidadBrutaRea = detalleReinAfecto.DblUtilidadBruta;
                                afectoRea.RdaDblUtilidadNetaConCreditoRea = detalleReinAfecto.DblUtilidadNetaConCredito;
                                afectoRea.RdaDblUtilidadNetaSinCreditoRea = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                afectoRea.RdaDblIncrementoRea = detalleReinAfecto.DblIncremento;
                                afectoRea.RdaDblCreditoConDerechoRea = detalleReinAfecto.DblCreditoConDerecho;
                                afectoRea.RdaDblCreditoSinDerechoRea = detalleReinAfecto.DblCreditoSinDerecho;
                                afectoRea.RdaDblCreditoImpuestoExteriorRea = detalleReinAfecto.DblCreditoImpuestoExterior;
                                afectoRea.RdaDblCreditoExteriorArt21Rea = detalleReinAfecto.DblCreditoExterior21;
                                afectoRea.RdaIdDetalleAfecto = detReinAfecto.Rda_IdDetalleAfecto;
                                ReinverAfectoRea.Add(afectoRea);

                                // The balance row is overwritten with the new detail amounts, so
                                // any balance consumed since the first save is replaced by the
                                // full amounts.
                                ShrT_FurReinversionDetalleSdoAfecto detSaldoReinAfecto = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll()
                                .Where(p => p.Rda_IdDetalleAfecto == detalleReinAfecto.IdDetalleAfecto).SingleOrDefault();
                                detSaldoReinAfecto.Sda_DblTasa = detalleReinAfecto.DblTasa;
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                detSaldoReinAfecto.Sda_DblIncremento = detalleReinAfecto.DblIncremento;
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                                // Unlike the insert path, these assignments have no null-to-0
                                // fallback. A null amount is stored as null, if the column allows
                                // it.
                                unitOfWork.Save();

                            }
                            else
                            {
                                // Guardar
                                ShrT_FurReinversionDetalleAfecto detReinAfecto = new ShrT_FurReinversionDetalleAfecto();

                                detReinAfecto.Rdt_IdDetalleTotales = IdTotales;
                                detReinAfecto.Ejc_IAnnioOrigen = detalleReinAfecto.IAnnioOrigen;
                                detReinAfecto.Rda_DblTasa = detalleReinAfecto.DblTasa;
                                detReinAfecto.Rda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                detReinAfecto.Rda_DblIncremento = detalleReinAfecto.DblIncremento;
                                detReinAfecto.Rda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                                detReinAfecto.Rda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                                unitOfWork.ShrT_FurReinversionDetalleAfecto.Add(detReinAfecto);
                                unitOfWork.Save();

                                IdAfecto = detReinAfecto.Rda_IdDetalleAfecto;
                                afectoRea.RdtIdDetalleTotalesRea = IdTotales;
                                afectoRea.EjcIAnnioOrigenRea = (Int32)detalleReinAfecto.IAnnioOrigen;
                                afectoRea.RdaDblTasaRea = detalleReinAfecto.DblTasa;
                                afectoRea.RdaDblUtilidadBrutaRea = detalleReinAfecto.DblUtilidadBruta;
                                afectoRea.RdaDblUtilidadNetaConCreditoRea = detalleReinAfecto.DblUtilidadNetaConCredito;
                                afectoRea.RdaDblUtilidadNetaSinCreditoRea = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                afectoRea.RdaDblIncrementoRea = detalleReinAfecto.DblIncremento;
                                afectoRea.RdaDblCreditoConDerechoRea = detalleReinAfecto.DblCreditoConDerecho;
                                afectoRea.RdaDblCreditoSinDerechoRea = detalleReinAfecto.DblCreditoSinDerecho;
                                afectoRea.RdaDblCreditoImpuestoExteriorRea = detalleReinAfecto.DblCreditoImpuestoExterior;
                                afectoRea.RdaDblCreditoExteriorArt21Rea = detalleReinAfecto.DblCreditoExterior21;
                                afectoRea.RdaIdDetalleAfecto = detReinAfecto.Rda_IdDetalleAfecto;
                                ReinverAfectoRea.Add(afectoRea);

                                ShrT_FurReinversionDetalleSdoAfecto detSaldoReinAfecto = new ShrT_FurReinversionDetalleSdoAfecto();

                                detSaldoReinAfecto.Rda_IdDetalleAfecto = IdAfecto;
                                detSaldoReinAfecto.Sda_DblTasa = detalleReinAfecto.DblTasa;
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                                detSaldoReinAfecto.Sda_DblIncremento = detalleReinAfecto.DblIncremento;
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                                unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.Add(detSaldoReinAfecto);
                                unitOfWork.Save();
                            }
                        }
                        #endregion
                        #region Guarda Detalle Reinversion Exento

                        foreach (FurDetalleReinversionExentoDto detalleReinExento in dtoExento)
                        {
                            exentoRea = new FurReinversionDetalleExentoReaDto();
                            noRentaRea = new FurReinversionDetalleNoRentaReaDto();
                            if (detalleReinExento.IdDetalleExento != 0)
                            {
                                ShrT_FurReinversionDetalleExento detReinExento = unitOfWork.ShrT_FurReinversionDetalleExento.GetAll()
                                .Where(p => p.Rda_IdDetalleExento == detalleReinExento.IdDetalleExento).SingleOrDefault();

                                detReinExento.Rde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                                detReinExento.Rde_DblIncremento = detalleReinExento.DblIncremento;
                                detReinExento.Rde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                                detReinExento.Rde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                                detReinExento.Rde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                                detReinExento.Rde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                                // The exempt non-income amount, Rde_DblIngresoNoRenta, is not
                                // updated here. Only the non-income row below receives the new
                                // INRAcogido.
                                detReinExento.Rde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;

                                unitOfWork.Save();

                                exentoRea.RdtIdDetalleTotalesRea = IdTotales;
                                exentoRea.RdeDblUtilidadBrutaRea = detalleReinExento.DblUtilidadBruta;
                                exentoRea.RdeDblIncrementoRea = detalleReinExento.DblIncremento;
                                exentoRea.RdeDblCreditoConDerechoRea = detalleReinExento.DblCreditoConDerecho;
                                exentoRea.RdeDblCreditoSinDerechoRea = detalleReinExento.DblCreditoSinDerecho;
                                exentoRea.RdeDblCreditoImpuestoExteriorRea = detalleReinExento.DblCreditoImpuestoExterior;
                                exentoRea.RdeDblCreditoExteriorArt21Rea = detalleReinExento.DblCreditoExterior21;
                                exentoRea.RdeDblIngresoNoRentaRea = detalleReinExento.INRAcogido;
                                exentoRea.RdeDblExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;
                                exentoRea.RdaIdDetalleExento = detReinExento.Rda_IdDetalleExento;
                                ReinverExentoRea.Add(exentoRea);

                                ShrT_FurReinversionDetalleSdoExento detSaldoReinExento = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll()
                                .Where(p => p.Rda_IdDetalleExento == detalleReinExento.IdDetalleExento).SingleOrDefault();

                                detSaldoReinExento.Sde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                                detSaldoReinExento.Sde_DblIncremento = detalleReinExento.DblIncremento;
                                detSaldoReinExento.Sde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                                detSaldoReinExento.Sde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;

                                unitOfWork.Save();

                                // This look-up uses IdDetalleNoRenta from the DTO, which must hold
                                // the key of an existing non-income row. If no row matches, the
                                // next assignment throws on null.
                                ShrT_FurReinversionDetalleNoRenta detReinNoRenta = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                                .Where(p => p.Rda_IdDetalleNoRenta == detalleReinExento.IdDetalleNoRenta).SingleOrDefault();

                                if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                    detReinNoRenta.Rdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                                else
                                    detReinNoRenta.Rdd_DbIngresoNoRenta = 0;
                                if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                                    detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                                else
                                    detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                                if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                    detReinNoRenta.Rdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                else
                                    detReinNoRenta.Rdd_DbIngresoExcesoRetiros = 0;
                                unitOfWork.Save();

                                IdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;

                                noRentaRea.RdtIdDetalleTotalesRea = IdTotales;
                                noRentaRea.RdaIdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;
                                noRentaRea.RddDbIngresoNoRentaRea = detalleReinExento.INRAcogido;
                                noRentaRea.RddDbMontoRetiroIngNoRtaAisRea = detalleReinExento.INRNoAcogido;
                                noRentaRea.RddDbIngresoExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;

                                ReinverNoRentaRea.Add(noRentaRea);

                                // The balance is found by the non-income id just read back from
                                // the row, not by the DTO value.
                                ShrT_FurReinversionDetalleSdoNoRenta detSaldoReinNoRenta = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                    .Where(p => p.Rdd_IdDetalleNoRenta == IdDetalleNoRenta).SingleOrDefault();

                                if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                    detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                                else
                                    detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = 0;
                                if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                                    detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                                else
                                    detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                                if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                    detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                else
                                    detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = 0;
                                unitOfWork.Save();

                            }
                            else
                            {
                                // Guardar
                                ShrT_FurReinversionDetalleExento detReinExento = new ShrT_FurReinversionDetalleExento();

                                detReinExento.Rdt_IdDetalleTotales = IdTotales;
                                detReinExento.Rde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                                detReinExento.Rde_DblIncremento = detalleReinExento.DblIncremento;
                                detReinExento.Rde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                                detReinExento.Rde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                                detReinExento.Rde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                                detReinExento.Rde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                                detReinExento.Rde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                                detReinExento.Rde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                unitOfWork.ShrT_FurReinversionDetalleExento.Add(detReinExento);
                                unitOfWork.Save();

                                IdExento = detReinExento.Rda_IdDetalleExento;
                                exentoRea.RdtIdDetalleTotalesRea = IdTotales;
                                exentoRea.RdeDblUtilidadBrutaRea = detalleReinExento.DblUtilidadBruta;
                                exentoRea.RdeDblIncrementoRea = detalleReinExento.DblIncremento;
                                exentoRea.RdeDblCreditoConDerechoRea = detalleReinExento.DblCreditoConDerecho;
                                exentoRea.RdeDblCreditoSinDerechoRea = detalleReinExento.DblCreditoSinDerecho;
                                exentoRea.RdeDblCreditoImpuestoExteriorRea = detalleReinExento.DblCreditoImpuestoExterior;
                                exentoRea.RdeDblCreditoExteriorArt21Rea = detalleReinExento.DblCreditoExterior21;
                                exentoRea.RdeDblIngresoNoRentaRea = detalleReinExento.INRAcogido;
                                exentoRea.RdeDblExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;
                                exentoRea.RdaIdDetalleExento = detReinExento.Rda_IdDetalleExento;
                                ReinverExentoRea.Add(exentoRea);

                                ShrT_FurReinversionDetalleSdoExento detSaldoReinExento = new ShrT_FurReinversionDetalleSdoExento();

                                detSaldoReinExento.Rda_IdDetalleExento = IdExento;
                                detSaldoReinExento.Sde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                                detSaldoReinExento.Sde_DblIncremento = detalleReinExento.DblIncremento;
                                detSaldoReinExento.Sde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                                detSaldoReinExento.Sde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                                detSaldoReinExento.Sde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                                unitOfWork.ShrT_FurReinversionDetalleSdoExento.Add(detSaldoReinExento);
                                unitOfWork.Save();

                                // In this insert path the values are copied without null checks,
                                // unlike GuardaReinversiones.
                                ShrT_FurReinversionDetalleNoRenta detReinNoRenta = new ShrT_FurReinversionDetalleNoRenta();

                                detReinNoRenta.Rdt_IdDetalleTotales = IdTotales;
                                detReinNoRenta.Rdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                                detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                                detReinNoRenta.Rdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;

                                unitOfWork.ShrT_FurReinversionDetalleNoRenta.Add(detReinNoRenta);
                                unitOfWork.Save();

                                IdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;

                                noRentaRea.RdtIdDetalleTotalesRea = IdTotales;
                                noRentaRea.RdaIdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;
                                noRentaRea.RddDbIngresoNoRentaRea = detalleReinExento.INRAcogido;
                                noRentaRea.RddDbMontoRetiroIngNoRtaAisRea = detalleReinExento.INRNoAcogido;
                                noRentaRea.RddDbIngresoExcesoRetirosRea = detalleReinExento.DblExcesoRetiros;
                                noRentaRea.RdaIdDetalleNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;
                                ReinverNoRentaRea.Add(noRentaRea);

                                ShrT_FurReinversionDetalleSdoNoRenta detSaldoReinNoRenta = new ShrT_FurReinversionDetalleSdoNoRenta();

                                detSaldoReinNoRenta.Rdd_IdDetalleNoRenta = IdDetalleNoRenta;

                                detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                                detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                                detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;

                                unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.Add(detSaldoReinNoRenta);
                                unitOfWork.Save();
                            }
                        }
                        #endregion

                        // As in the insert flow, the adjusted upsert runs after the commit and
                        // outside the transaction.
                        transaccion.Commit();
                        ActualizaReinversionesRea(ReinverAfectoRea, ReinverExentoRea, ReinverNoRentaRea);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Reads a person by id through the UoWBdRabCc context, not through UnitOfWork like the
        /// rest of this class.
        /// </summary>
        public static List<PersonaDto> ObtenerRutSocioAccionistaFur(Int32 IdPersona)
        {
            try
            {
                List<PersonaDto> listado = new List<PersonaDto>();
                using (UoWBdRabCc unitOfWork = new UoWBdRabCc())
                {

                    IEnumerable<ShrT_Persona> tmpLista = unitOfWork.ShrT_Persona.GetAll()
                    .Where(p => p.Per_Id == IdPersona);

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            PersonaDto malibu = new PersonaDto();
                            malibu.Id = item.Per_Id;
                            malibu.Nombres = item.Per_Nombres;
                            malibu.ApePaterno = item.Per_ApePaterno;
                            malibu.ApeMaterno = item.Per_ApeMaterno;
                            malibu.RazSocial = item.Per_RazSocial;
                            malibu.NombreBusqueda = item.Per_NombreBusqueda;
                            malibu.Rut = item.Per_Rut;
                            malibu.RutDv = item.Per_DvRut;
                            malibu.AcogidoDL = item.Per_AcogidoDl;
                            malibu.TipoPersona = item.Per_TipoPersona;

                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes one adjusted row. op 1 targets the taxable table, 2 the exempt table and 3 the
        /// non-income table. Any other op does nothing. Both ids are ints rendered as digits, so
        /// only numbers reach the query.
        /// </summary>
        public static void EliminaDetalleRea(Int32 id, Int32 IdDetalleTotales, Int32 op)
        {
            try
            {
                switch (op) {
                    case 1:
                        SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleAfectoRea where Rda_IdDetalleAfecto =" + id.ToString() + " and  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
                        break;
                    case 2:
                        SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleExentoRea where Rda_IdDetalleExento =" + id.ToString() + " and  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
                        break;
                    case 3:
                        SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleNoRentaRea where Rda_IdDetalleNoRenta =" + id.ToString() + " and  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
                        break;
                }
                
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Removes one taxable detail and its balance in a serializable transaction. Before that,
        /// it subtracts the detail's amounts from the given totals row so the totals stay equal to
        /// the sum of their remaining details.
        /// </summary>
        public static void EliminaDetalleAfecto(Int32 idAfecto, Int32 IdDetalleTotales)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        IEnumerable<ShrT_FurReinversionDetalleAfecto> lisRow = unitOfWork.ShrT_FurReinversionDetalleAfecto.GetAll()
                            .Where(p => p.Rda_IdDetalleAfecto == idAfecto);

                        // Any() runs the query once, and the foreach below runs it again. Each
                        // enumeration of lisRow is a fresh query until the row is deleted.
                        if (lisRow.Any())
                        {
                            foreach (ShrT_FurReinversionDetalleAfecto item in lisRow)
                            {
                                //resta montos a totales
                                ShrT_FurReinversionDetalleTotales detTot = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales).SingleOrDefault();
                                // If the detail amount is null, the nullable subtraction makes the
                                // total null, not unchanged.
                                detTot.Rdt_DblMontoRtaAfectaIgc = detTot.Rdt_DblMontoRtaAfectaIgc- item.Rda_DblUtilidadBruta;
                                detTot.Rdt_DblIncrementoIdpc = detTot.Rdt_DblIncrementoIdpc - item.Rda_DblIncremento;
                                detTot.Rdt_DblImpto1raCcDerecho = detTot.Rdt_DblImpto1raCcDerecho - item.Rda_DblCreditoConDerecho;
                                detTot.Rdt_DblImpto1raCsDerecho = detTot.Rdt_DblImpto1raCsDerecho - item.Rda_DblCreditoSinDerecho;
                                detTot.Rdt_DblCreditoImptoExterno = detTot.Rdt_DblCreditoImptoExterno - item.Rda_DblCreditoImpuestoExterior;
                                detTot.Rdt_DblImptoArt21 = detTot.Rdt_DblImptoArt21 - item.Rda_DblCreditoExteriorArt21;
                                detTot.Rdt_DblUtilNetaCCredito = detTot.Rdt_DblUtilNetaCCredito - item.Rda_DblUtilidadNetaConCredito;
                                detTot.Rdt_DblUtilNetaSCredito = detTot.Rdt_DblUtilNetaSCredito - item.Rda_DblUtilidadNetaSinCredito;
                                unitOfWork.Save();
                            }
                        }

                        // The balance row is deleted before its parent detail row, in
                        // child-before-parent order.
                        IEnumerable<ShrT_FurReinversionDetalleSdoAfecto> lisRow2 = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll()
                        .Where(p => p.Rda_IdDetalleAfecto == idAfecto);

                        if (lisRow2.Any())
                        {
                            ShrT_FurReinversionDetalleSdoAfecto row = lisRow2.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.Delete(row);
                            unitOfWork.Save();
                        }

                        // This check runs the query again. The detail row still exists, since only
                        // its balance was deleted above.
                        if (lisRow.Any())
                        {
                            ShrT_FurReinversionDetalleAfecto row = lisRow.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleAfecto.Delete(row);
                            unitOfWork.Save();
                        }
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Removes an exempt detail together with the non-income row given by IdNoRenta, including
        /// both balances. The exempt and non-income amounts are subtracted from the totals row
        /// first. The caller must pass the non-income id that belongs to this exempt entry, because
        /// nothing here links the two.
        /// </summary>
        public static void EliminaDetalleExento(Int32 IdExento, Int32 IdNoRenta, Int32 IdDetalleTotales)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        IEnumerable<ShrT_FurReinversionDetalleExento> lisRow = unitOfWork.ShrT_FurReinversionDetalleExento.GetAll()
                            .Where(p => p.Rda_IdDetalleExento == IdExento);

                        if (lisRow.Any())
                        {
                            foreach (ShrT_FurReinversionDetalleExento item in lisRow)
                            {
                                //resta montos a totales
                                ShrT_FurReinversionDetalleTotales detTot = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                                    .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales).SingleOrDefault();
                                // Only gross profit and excess withdrawals are subtracted. The
                                // other exempt amounts stay counted in the totals.
                                detTot.Rdt_DblMontoRtaExentaIgc = detTot.Rdt_DblMontoRtaExentaIgc - item.Rde_DblUtilidadBruta;
                                detTot.Rdt_DblExcesoDeRetiros = detTot.Rdt_DblExcesoDeRetiros - item.Rde_DblExcesoRetiros;
                                unitOfWork.Save();

                                IEnumerable<ShrT_FurReinversionDetalleNoRenta> lisRow3 = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                                    .Where(p => p.Rda_IdDetalleNoRenta == IdNoRenta);

                                if (lisRow3.Any())
                                {
                                    foreach (ShrT_FurReinversionDetalleNoRenta item2 in lisRow3)
                                    {
                                        ShrT_FurReinversionDetalleTotales detTotINRA = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                                            .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales).SingleOrDefault();
                                        // No Save follows this change inside the loop. It is
                                        // written by the next Save, the one after the balance
                                        // delete, if that branch runs. Both totals variables refer
                                        // to the same tracked entity, so the earlier subtraction
                                        // is kept.
                                        detTotINRA.Rdt_DblMontoRetiroIngNoRtaAis = detTotINRA.Rdt_DblMontoRetiroIngNoRtaAis - item2.Rdd_DbMontoRetiroIngNoRtaAis;

                                    }
                                }
                            }
                        }

                        // Deletion order: non-income balance, non-income row, exempt balance,
                        // exempt row, so children always go before their parents.
                        IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> lisRow2 = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                            .Where(p => p.Rdd_IdDetalleNoRenta == IdNoRenta);

                        if (lisRow2.Any())
                        {
                            ShrT_FurReinversionDetalleSdoNoRenta row = lisRow2.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.Delete(row);
                            unitOfWork.Save();
                        }


                        IEnumerable<ShrT_FurReinversionDetalleNoRenta> lisRow4 = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                            .Where(p => p.Rda_IdDetalleNoRenta == IdNoRenta);

                        if (lisRow4.Any())
                        {
                            ShrT_FurReinversionDetalleNoRenta row = lisRow4.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleNoRenta.Delete(row);
                            unitOfWork.Save();
                        }

                        IEnumerable<ShrT_FurReinversionDetalleSdoExento> lisRow5 = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll()
                            .Where(p => p.Rda_IdDetalleExento == IdExento);

                        if (lisRow5.Any())
                        {
                            ShrT_FurReinversionDetalleSdoExento row = lisRow5.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleSdoExento.Delete(row);
                            unitOfWork.Save();
                        }

                        if (lisRow.Any())
                        {
                            ShrT_FurReinversionDetalleExento row = lisRow.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleExento.Delete(row);
                            unitOfWork.Save();
                        }
                        transaccion.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Reads the balance of one taxable detail by its detail id. The result is empty when no
        /// balance exists.
        /// </summary>
        public static List<FurReinversionSdoAfectoDto> ObtieneAfectoSegunId(Int32 IdAfecto)
        {
            try
            {
                List<FurReinversionSdoAfectoDto> listado = new List<FurReinversionSdoAfectoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleSdoAfecto> tmpLista = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll()
                    .Where(p => p.Rda_IdDetalleAfecto == IdAfecto);


                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurReinversionSdoAfectoDto malibu = new FurReinversionSdoAfectoDto();
                            malibu.DblTasa = item.Sda_DblTasa;
                            malibu.DblUtilidadBruta = item.Sda_DblUtilidadBruta;
                            malibu.DblUtilidadNetaConCredito = item.Sda_DblUtilidadNetaConCredito;
                            malibu.DblUtilidadNetaSinCredito = item.Sda_DblUtilidadNetaSinCredito;
                            malibu.DblIncremento = item.Sda_DblIncremento;
                            malibu.DblCreditoConDerecho = item.Sda_DblCreditoConDerecho;
                            malibu.DblCreditoSinDerecho = item.Sda_DblCreditoSinDerecho;
                            malibu.DblCreditoImpuestoExterior = item.Sda_DblCreditoImpuestoExterior;
                            malibu.DblCreditoExterior21 = item.Sda_DblCreditoExteriorArt21;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Reads the balance of one exempt detail. Filtering is by the balance row's own key,
        /// Sde_IdDetalleExento, not by the parent key Rda_IdDetalleExento used elsewhere, so the
        /// caller must pass the balance id.
        /// </summary>
        public static List<FurReinversionSdoExentoDto> ObtieneExentoSegunId(Int32 IdExento)
        {
            try
            {
                List<FurReinversionSdoExentoDto> listado = new List<FurReinversionSdoExentoDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {

                    IEnumerable<ShrT_FurReinversionDetalleSdoExento> tmpLista = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll()
                    .Where(p => p.Sde_IdDetalleExento == IdExento);


                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurReinversionSdoExentoDto malibu = new FurReinversionSdoExentoDto();
                            // As in the save paths, converting to a string and testing for empty
                            // is a null test. Null amounts come back as 0.
                            if (!String.IsNullOrEmpty(item.Sde_DblUtilidadBruta.ToString()))
                                malibu.DblUtilidadBruta = item.Sde_DblUtilidadBruta;
                            else
                                malibu.DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblIncremento.ToString()))
                                malibu.DblIncremento = item.Sde_DblIncremento;
                            else
                                malibu.DblIncremento = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblCreditoConDerecho.ToString()))
                                malibu.DblCreditoConDerecho = item.Sde_DblCreditoConDerecho;
                            else
                                malibu.DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblCreditoSinDerecho.ToString()))
                                malibu.DblCreditoSinDerecho = item.Sde_DblCreditoSinDerecho;
                            else
                                malibu.DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblCreditoImpuestoExterior.ToString()))
                                malibu.DblCreditoImpuestoExterior = item.Sde_DblCreditoImpuestoExterior;
                            else
                                malibu.DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblCreditoExteriorArt21.ToString()))
                                malibu.DblCreditoExterior21 = item.Sde_DblCreditoExteriorArt21;
                            else
                                malibu.DblCreditoExterior21 = 0;
                            if (!String.IsNullOrEmpty(item.Sde_DblExcesoRetiros.ToString()))
                                malibu.DblExcesoRetiros = item.Sde_DblExcesoRetiros;
                            else
                                malibu.DblExcesoRetiros = 0;

                            // As in ObtieneDetalleExento, non-income balances are matched by their own
                            // key against the balance's exempt row id. When several match, the last
                            // one read supplies both non-income amounts.
                            IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> tmpLista2 = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                .Where(p => p.Sdd_IdDetalleNoRenta == item.Rda_IdDetalleExento);


                            if (tmpLista2.Any())
                            {
                                foreach (var items in tmpLista2)
                                {
                                    malibu.INRAcogido = items.Sdd_DbIngresoNoRenta;
                                    malibu.INRNoAcogido = items.Rdd_DbMontoRetiroIngNoRtaAis;
                                }

                            }

                            listado.Add(malibu);

                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Deletes every adjusted row for a totals id from all three adjusted tables. It has no
        /// catch of its own, so errors propagate unchanged to the caller.
        /// </summary>
        public static void EliminaGeneralReinversionRea(Int32 IdDetalleTotales)
        {
            SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleAfectoRea where  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
            SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleExentoRea where  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
            SqlZ.ExcQry("delete from ShrT_FurReinversionDetalleNoRentaRea where  Rdt_IdDetalleTotales = " + IdDetalleTotales.ToString(), true);
        }

        /// <summary>
        /// Deletes a whole reinvestment: balances and details of every taxable and exempt entry,
        /// the non-income rows, the share balance and the totals row, child rows first, in one
        /// serializable transaction. The adjusted copies are deleted after the commit.
        /// </summary>
        public static void EliminaGeneralReinversion(Int32 IdDetalleTotales)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        IEnumerable<ShrT_FurReinversionDetalleAfecto> lisRow = unitOfWork.ShrT_FurReinversionDetalleAfecto.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                        if (lisRow.Any())
                        {
                            foreach (ShrT_FurReinversionDetalleAfecto item in lisRow)
                            {
                                Int32 IdAfecto = item.Rda_IdDetalleAfecto;
                                IEnumerable<ShrT_FurReinversionDetalleSdoAfecto> lisRow3 = unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.GetAll()
                                .Where(p => p.Rda_IdDetalleAfecto == IdAfecto);

                                if (lisRow3.Any())
                                {
                                    ShrT_FurReinversionDetalleSdoAfecto row3 = lisRow3.SingleOrDefault();
                                    unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.Delete(row3);
                                    unitOfWork.Save();
                                }
                            }

                        }

                        // Detail rows are deleted in a second pass so every balance is removed
                        // before any parent. Each detail is fetched again by key because lisRow
                        // re-runs its query on every enumeration.
                        if (lisRow.Any())
                        {
                            foreach (ShrT_FurReinversionDetalleAfecto item in lisRow)
                            {
                                Int32 idAfec = item.Rda_IdDetalleAfecto;
                                IEnumerable<ShrT_FurReinversionDetalleAfecto> lisRow4 = unitOfWork.ShrT_FurReinversionDetalleAfecto.GetAll()
                                .Where(p => p.Rda_IdDetalleAfecto == idAfec);
                                ShrT_FurReinversionDetalleAfecto row4 = lisRow4.SingleOrDefault();
                                unitOfWork.ShrT_FurReinversionDetalleAfecto.Delete(row4);
                                unitOfWork.Save();

                            }

                        }

                        IEnumerable<ShrT_FurReinversionDetalleExento> lisRow2 = unitOfWork.ShrT_FurReinversionDetalleExento.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                        if (lisRow2.Any())
                        {
                            foreach (ShrT_FurReinversionDetalleExento item in lisRow2)
                            {
                                Int32 IdExento = item.Rda_IdDetalleExento;
                                IEnumerable<ShrT_FurReinversionDetalleSdoExento> lisRow3 = unitOfWork.ShrT_FurReinversionDetalleSdoExento.GetAll()
                                .Where(p => p.Rda_IdDetalleExento == IdExento);

                                if (lisRow3.Any())
                                {
                                    ShrT_FurReinversionDetalleSdoExento row3 = lisRow3.SingleOrDefault();
                                    unitOfWork.ShrT_FurReinversionDetalleSdoExento.Delete(row3);
                                    unitOfWork.Save();
                                }


                                // The non-income rows are selected by the totals id, not by the
                                // exempt id. The first exempt entry processed removes all of them,
                                // and later passes find none.
                                IEnumerable<ShrT_FurReinversionDetalleNoRenta> lisRow4 = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                                .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                                if (lisRow4.Any())
                                {
                                    foreach (ShrT_FurReinversionDetalleNoRenta item2 in lisRow4)
                                    {

                                        Int32 IdNoRenta = item2.Rda_IdDetalleNoRenta;
                                        IEnumerable<ShrT_FurReinversionDetalleSdoNoRenta> lisRow5 = unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.GetAll()
                                        .Where(p => p.Rdd_IdDetalleNoRenta == IdNoRenta);

                                        if (lisRow5.Any())
                                        {
                                            ShrT_FurReinversionDetalleSdoNoRenta row5 = lisRow5.SingleOrDefault();
                                            unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.Delete(row5);
                                            unitOfWork.Save();
                                        }
                                    }

                                    if (lisRow4.Any())
                                    {
                                        foreach (ShrT_FurReinversionDetalleNoRenta item2 in lisRow4)
                                        {
                                            Int32 idNRenta = item2.Rda_IdDetalleNoRenta;
                                            IEnumerable<ShrT_FurReinversionDetalleNoRenta> lisRow6 = unitOfWork.ShrT_FurReinversionDetalleNoRenta.GetAll()
                                            .Where(p => p.Rda_IdDetalleNoRenta == idNRenta);
                                            ShrT_FurReinversionDetalleNoRenta row6 = lisRow6.SingleOrDefault();
                                            unitOfWork.ShrT_FurReinversionDetalleNoRenta.Delete(row6);
                                            unitOfWork.Save();
                                        }

                                    }

                                }


                            }


                            // This block sits inside the check on lisRow2, so exempt rows are
                            // deleted only after all their balances and the non-income rows are
                            // gone.
                            if (lisRow2.Any())
                            {
                                foreach (ShrT_FurReinversionDetalleExento item in lisRow2)
                                {
                                    Int32 idExen = item.Rda_IdDetalleExento;
                                    IEnumerable<ShrT_FurReinversionDetalleExento> lisRow6 = unitOfWork.ShrT_FurReinversionDetalleExento.GetAll()
                                    .Where(p => p.Rda_IdDetalleExento == idExen);
                                    ShrT_FurReinversionDetalleExento row6 = lisRow6.SingleOrDefault();
                                    unitOfWork.ShrT_FurReinversionDetalleExento.Delete(row6);
                                    unitOfWork.Save();
                                }
                            }
                        }

                        // At most one share-balance row per totals id is expected. SingleOrDefault
                        // throws if there are more.
                        IEnumerable<ShrT_FurAccionesCompradasSdo> lisRow7 = unitOfWork.ShrT_FurAccionesCompradasSdo.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                        if (lisRow7.Any())
                        {
                            ShrT_FurAccionesCompradasSdo row7 = lisRow7.SingleOrDefault();
                            unitOfWork.ShrT_FurAccionesCompradasSdo.Delete(row7);
                            unitOfWork.Save();
                        }


                        IEnumerable<ShrT_FurReinversionDetalleTotales> lisRow8 = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll()
                            .Where(p => p.Rdt_IdDetalleTotales == IdDetalleTotales);

                        if (lisRow8.Any())
                        {
                            ShrT_FurReinversionDetalleTotales row8 = lisRow8.SingleOrDefault();
                            unitOfWork.ShrT_FurReinversionDetalleTotales.Delete(row8);
                            unitOfWork.Save();
                        }


                        transaccion.Commit();
                    }
                }
                // This runs outside the transaction and after it commits, so the adjusted rows are
                // removed only once the main delete has succeeded.
                EliminaGeneralReinversionRea(IdDetalleTotales);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Inserts totals, details and balances in the same way as GuardaReinversiones, but writes
        /// no adjusted copies. It returns the id of the last totals row, or 0 for an empty list.
        /// </summary>
        public static Int32 ObtieneDataSqlAnteriorParaSqlNew(List<FurDetalleTotalReinversionDto> DtoTotales, List<FurDetalleReinversionAfectoDto> dtoAfecto, List<FurDetalleReinversionExentoDto> dtoExento)
        {
            DbContextTransaction transaccion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (transaccion = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        int IdTotales = 0;
                        int IdAfecto = 0;
                        int IdExento = 0;
                        int IdNoRenta = 0;
                        int IdDetalleAfecto = 0;
                        List<FurEmpresaFuenteDto> listados;

                        #region Guarda reinversiones

                        foreach (FurDetalleTotalReinversionDto detalle in DtoTotales)
                        {
                            listados = ObtieneEmpresaFuente(detalle.Emf_SRutEmpresaFuente);
                            if (!listados.Any())
                            {
                                ShrT_FurEmpresaFuente empresaFuente = new ShrT_FurEmpresaFuente();
                                empresaFuente.Emf_SRutEmpresaFuente = detalle.Emf_SRutEmpresaFuente;
                                unitOfWork.ShrT_FurEmpresaFuente.Add(empresaFuente);
                                unitOfWork.Save();
                            }

                            ShrT_FurReinversionDetalleTotales reinvTotales = new ShrT_FurReinversionDetalleTotales();

                            reinvTotales.Emf_SRutEmpresaFuente = detalle.Emf_SRutEmpresaFuente;
                            reinvTotales.Mdi_Id = detalle.Mdi_Id;
                            reinvTotales.Cnr_Id = detalle.Cnr_Id;
                            reinvTotales.Com_IAnnioEjercicio = detalle.Com_IAnnioEjercicio;
                            reinvTotales.Cnt_SRutContribuyente = detalle.Cnt_SRutContribuyente;
                            reinvTotales.Sac_SRutSocioAccionista = detalle.Sac_SRutAccionista;
                            reinvTotales.Rdt_IdCertificado = detalle.Rdt_IdCertificado;
                            reinvTotales.Rdt_DFechaRecepcionFondos = detalle.Rdt_DFechaRecepcionFondos;
                            reinvTotales.Rdt_DblMontoRetiroIngNoRtaAis = detalle.Rdt_DblMontoRetiroIngNoRtaAis;
                            reinvTotales.Rdt_DblAccionesCompradas = detalle.Rdt_DblAccionesCompradas;
                            reinvTotales.Rdt_DblMontoRtaAfectaIgc = detalle.Rdt_DblMontoRtaAfectaIgc;
                            reinvTotales.Rdt_DblMontoRtaExentaIgc = detalle.Rdt_DblMontoRtaExentaIgc;
                            reinvTotales.Rdt_DblMontoRetiroIngNoRta = detalle.Rdt_DblMontoRetiroIngNoRta;
                            reinvTotales.Rdt_DblExcesoDeRetiros = detalle.Rdt_DblExcesoDeRetiros;
                            reinvTotales.Rdt_DblIncrementoIdpc = detalle.Rdt_DblIncrementoIdpc;
                            reinvTotales.Rdt_DblImpto1raCcDerecho = detalle.Rdt_DblImpto1raCcDerecho;
                            reinvTotales.Rdt_DblImpto1raCsDerecho = detalle.Rdt_DblImpto1raCsDerecho;
                            reinvTotales.Rdt_DblCreditoImptoExterno = detalle.Rdt_DblCreditoImptoExterno;
                            reinvTotales.Rdt_DblImptoArt21 = detalle.Rdt_DblImptoArt21;
                            reinvTotales.Rdt_DblUtilNetaCCredito = detalle.Rdt_DblUtilNetaCCredito;
                            reinvTotales.Rdt_DblUtilNetaSCredito = detalle.Rdt_DblUtilNetaSCredito;

                            unitOfWork.ShrT_FurReinversionDetalleTotales.Add(reinvTotales);
                            unitOfWork.Save();

                            IdTotales = reinvTotales.Rdt_IdDetalleTotales;

                            if (detalle.Rdt_DblAccionesCompradas != 0)
                            {
                                ShrT_FurAccionesCompradasSdo acciones = new ShrT_FurAccionesCompradasSdo();
                                acciones.Rdt_IdDetalleTotales = IdTotales;
                                acciones.Asd_TotalSaldoAcciones = detalle.Rdt_DblAccionesCompradas;

                                unitOfWork.ShrT_FurAccionesCompradasSdo.Add(acciones);
                                unitOfWork.Save();
                            }
                        }


                        #endregion

                        #region Guarda Detalle Reinversion Afecto
                        // As in GuardaReinversiones, every detail here links to the last totals id
                        // from the loop above.
                        foreach (var detalleReinAfecto in dtoAfecto)
                        {
                            ShrT_FurReinversionDetalleAfecto detReinAfecto = new ShrT_FurReinversionDetalleAfecto();

                            detReinAfecto.Rdt_IdDetalleTotales = IdTotales;
                            detReinAfecto.Ejc_IAnnioOrigen = detalleReinAfecto.IAnnioOrigen;
                            detReinAfecto.Rda_DblTasa = detalleReinAfecto.DblTasa;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadBruta.ToString()))
                                detReinAfecto.Rda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                            else
                                detReinAfecto.Rda_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaConCredito.ToString()))
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                            else
                                detReinAfecto.Rda_DblUtilidadNetaConCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaSinCredito.ToString()))
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                            else
                                detReinAfecto.Rda_DblUtilidadNetaSinCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblIncremento.ToString()))
                                detReinAfecto.Rda_DblIncremento = detalleReinAfecto.DblIncremento;
                            else
                                detReinAfecto.Rda_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoConDerecho.ToString()))
                                detReinAfecto.Rda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                            else
                                detReinAfecto.Rda_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoSinDerecho.ToString()))
                                detReinAfecto.Rda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                            else
                                detReinAfecto.Rda_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoImpuestoExterior.ToString()))
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                            else
                                detReinAfecto.Rda_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoExterior21.ToString()))
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                            else
                                detReinAfecto.Rda_DblCreditoExteriorArt21 = 0;
                            unitOfWork.ShrT_FurReinversionDetalleAfecto.Add(detReinAfecto);
                            unitOfWork.Save();

                            IdAfecto = detReinAfecto.Rda_IdDetalleAfecto;

                            ShrT_FurReinversionDetalleSdoAfecto detSaldoReinAfecto = new ShrT_FurReinversionDetalleSdoAfecto();

                            detSaldoReinAfecto.Rda_IdDetalleAfecto = IdAfecto;
                            detSaldoReinAfecto.Sda_DblTasa = detalleReinAfecto.DblTasa;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadBruta.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = detalleReinAfecto.DblUtilidadBruta;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaConCredito.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = detalleReinAfecto.DblUtilidadNetaConCredito;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadNetaConCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblUtilidadNetaSinCredito.ToString()))
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = detalleReinAfecto.DblUtilidadNetaSinCredito;
                            else
                                detSaldoReinAfecto.Sda_DblUtilidadNetaSinCredito = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblIncremento.ToString()))
                                detSaldoReinAfecto.Sda_DblIncremento = detalleReinAfecto.DblIncremento;
                            else
                                detSaldoReinAfecto.Sda_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoConDerecho.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = detalleReinAfecto.DblCreditoConDerecho;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoSinDerecho.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = detalleReinAfecto.DblCreditoSinDerecho;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoImpuestoExterior.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = detalleReinAfecto.DblCreditoImpuestoExterior;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinAfecto.DblCreditoExterior21.ToString()))
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = detalleReinAfecto.DblCreditoExterior21;
                            else
                                detSaldoReinAfecto.Sda_DblCreditoExteriorArt21 = 0;

                            unitOfWork.ShrT_FurReinversionDetalleSdoAfecto.Add(detSaldoReinAfecto);
                            unitOfWork.Save();

                            IdDetalleAfecto = detSaldoReinAfecto.Sda_IdDetalleAfecto;
                        }
                        #endregion

                        #region Guarda Detalle Reinversion Exento


                        foreach (var detalleReinExento in dtoExento)
                        {
                            ShrT_FurReinversionDetalleExento detReinExento = new ShrT_FurReinversionDetalleExento();

                            detReinExento.Rdt_IdDetalleTotales = IdTotales;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblUtilidadBruta.ToString()))
                                detReinExento.Rde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                            else
                                detReinExento.Rde_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblIncremento.ToString()))
                                detReinExento.Rde_DblIncremento = detalleReinExento.DblIncremento;
                            else
                                detReinExento.Rde_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoConDerecho.ToString()))
                                detReinExento.Rde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                            else
                                detReinExento.Rde_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoSinDerecho.ToString()))
                                detReinExento.Rde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                            else
                                detReinExento.Rde_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoImpuestoExterior.ToString()))
                                detReinExento.Rde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                            else
                                detReinExento.Rde_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoExterior21.ToString()))
                                detReinExento.Rde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                            else
                                detReinExento.Rde_DblCreditoExteriorArt21 = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detReinExento.Rde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detReinExento.Rde_DblIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detReinExento.Rde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else
                                detReinExento.Rde_DblExcesoRetiros = 0;
                            unitOfWork.ShrT_FurReinversionDetalleExento.Add(detReinExento);
                            unitOfWork.Save();

                            IdExento = detReinExento.Rda_IdDetalleExento;

                            ShrT_FurReinversionDetalleSdoExento detSaldoReinExento = new ShrT_FurReinversionDetalleSdoExento();

                            detSaldoReinExento.Rda_IdDetalleExento = IdExento;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblUtilidadBruta.ToString()))
                                detSaldoReinExento.Sde_DblUtilidadBruta = detalleReinExento.DblUtilidadBruta;
                            else
                                detSaldoReinExento.Sde_DblUtilidadBruta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblIncremento.ToString()))
                                detSaldoReinExento.Sde_DblIncremento = detalleReinExento.DblIncremento;
                            else
                                detSaldoReinExento.Sde_DblIncremento = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoConDerecho.ToString()))
                                detSaldoReinExento.Sde_DblCreditoConDerecho = detalleReinExento.DblCreditoConDerecho;
                            else
                                detSaldoReinExento.Sde_DblCreditoConDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoSinDerecho.ToString()))
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = detalleReinExento.DblCreditoSinDerecho;
                            else
                                detSaldoReinExento.Sde_DblCreditoSinDerecho = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoImpuestoExterior.ToString()))
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = detalleReinExento.DblCreditoImpuestoExterior;
                            else
                                detSaldoReinExento.Sde_DblCreditoImpuestoExterior = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblCreditoExterior21.ToString()))
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = detalleReinExento.DblCreditoExterior21;
                            else
                                detSaldoReinExento.Sde_DblCreditoExteriorArt21 = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detSaldoReinExento.Sde_DblIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detSaldoReinExento.Sde_DblIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detSaldoReinExento.Sde_DblExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else
                                detSaldoReinExento.Sde_DblExcesoRetiros = 0;

                            unitOfWork.ShrT_FurReinversionDetalleSdoExento.Add(detSaldoReinExento);
                            unitOfWork.Save();


                            ShrT_FurReinversionDetalleNoRenta detReinNoRenta = new ShrT_FurReinversionDetalleNoRenta();

                            detReinNoRenta.Rdt_IdDetalleTotales = IdTotales;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detReinNoRenta.Rdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detReinNoRenta.Rdd_DbIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                                detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                            else
                                detReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detReinNoRenta.Rdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else
                                detReinNoRenta.Rdd_DbIngresoExcesoRetiros = 0;
                            unitOfWork.ShrT_FurReinversionDetalleNoRenta.Add(detReinNoRenta);
                            unitOfWork.Save();

                            IdNoRenta = detReinNoRenta.Rda_IdDetalleNoRenta;

                            ShrT_FurReinversionDetalleSdoNoRenta detSaldoReinNoRenta = new ShrT_FurReinversionDetalleSdoNoRenta();

                            detSaldoReinNoRenta.Rdd_IdDetalleNoRenta = IdNoRenta;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRAcogido.ToString()))
                                detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = detalleReinExento.INRAcogido;
                            else
                                detSaldoReinNoRenta.Sdd_DbIngresoNoRenta = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.INRNoAcogido.ToString()))
                                detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = detalleReinExento.INRNoAcogido;
                            else
                                detSaldoReinNoRenta.Rdd_DbMontoRetiroIngNoRtaAis = 0;
                            if (!String.IsNullOrEmpty(detalleReinExento.DblExcesoRetiros.ToString()))
                                detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = detalleReinExento.DblExcesoRetiros;
                            else
                                detSaldoReinNoRenta.Sdd_DbIngresoExcesoRetiros = 0;
                            unitOfWork.ShrT_FurReinversionDetalleSdoNoRenta.Add(detSaldoReinNoRenta);
                            unitOfWork.Save();

                        }
                        #endregion

                        // No adjusted rows are written after this commit. Any copies have to be
                        // created by another call.
                        transaccion.Commit();

                        return IdTotales;

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns every source company with its RUT and name. The list is empty when the table has
        /// no rows.
        /// </summary>
        public static List<FurEmpresaFuenteDto> ObtieneEmpresaFuenteSqlNew()
        {
            try
            {
                List<FurEmpresaFuenteDto> listado = new List<FurEmpresaFuenteDto>();
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    IEnumerable<ShrT_FurEmpresaFuente> tmpLista = unitOfWork.ShrT_FurEmpresaFuente.GetAll();

                    if (tmpLista.Any())
                    {
                        foreach (var item in tmpLista)
                        {
                            FurEmpresaFuenteDto malibu = new FurEmpresaFuenteDto();
                            malibu.Emf_SRutEmpresaFuente = item.Emf_SRutEmpresaFuente;
                            malibu.Emf_SNombreEmpresaFuente = item.Emf_SNombreEmpresaFuente;
                            listado.Add(malibu);
                        }
                    }
                    unitOfWork.Save();
                }
                return listado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
