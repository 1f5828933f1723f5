/*
 * Reads a shareholder's stored return-of-capital, readjustment and share-sale calculations and
 * copies them into DTO lists for the caller. Every public method takes the same filter DTO and
 * matches rows on its RutSoc value, and some methods also match on IAnnioEjercicio. The return and
 * sale readers pass each other a reference date. The capital-return list carries the latest sale
 * date, and both sale lists carry the latest return date. Each falls back to a fixed default date
 * when the other table has no rows for the shareholder. No method keeps state between calls, so
 * they can be called in any order.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Static read helpers for a shareholder's stored calculations. Each method opens its own
    /// UnitOfWork and disposes it before returning. Any failure is passed to the "DAL" exception
    /// policy and then rethrown wrapped in SelnoRixException.
    /// </summary>
    public static partial class FurPrincipalDal
    {

        /// <summary>
        ///Obtiene la reposicion/reajuste y devolcapital resultado de las consultas
        /// </summary>
        public static List<FurDevolucCapRepReaConsDto> ObtenerReposicionReajConsDevolucion(FiltroPrincFurDto dtoDevolCap)
        {
            try
            {
                var listConsultaRespReaj = new List<FurDevolucCapRepReaConsDto>();

                using (var unit = new UnitOfWork())
                {
                    // Both the shareholder and the exercise year must match, so rows from other
                    // years are ignored here, unlike ObtenerFurDevolucionCapital, which reads
                    // returns from every year.
                    var furDevolBD = unit.ShrT_FurDevolucionesCalculadas.GetAll().
                             Where(p => p.XXX_SRutSocioAccionista == dtoDevolCap.RutSoc && p.Com_IAnnioEjercicio == dtoDevolCap.IAnnioEjercicio);
                    // When nothing matches, the loops are skipped and the method returns an empty
                    // list rather than null.
                    if (furDevolBD.Any())
                    {
                        foreach (var listFurDevol in furDevolBD)
                        {
                            // Readjustment rows are looked up separately for each return, keyed by
                            // the return's id, so a return with no readjustment rows adds nothing
                            // to the result.
                            var listFurReajusteDev = unit.ShrT_FurReajusteDevoluciones.GetAll().Where(p => p.Dlc_IdDevolucionCalculadas == listFurDevol.Dlc_IdDevolucionCalculadas);

                            if (listFurReajusteDev.Any())
                            {
                                foreach (var reajusteDevol in listFurReajusteDev)
                                {
                                    // One DTO is produced per readjustment row, not per return. A
                                    // return with three readjustment rows yields three entries,
                                    // each with its own readjustment amounts but the same
                                    // return-level amount.
                                    FurDevolucCapRepReaConsDto y = new FurDevolucCapRepReaConsDto();
                                    // TotReaj adds two gross profit amounts and the Nais reduction
                                    // from the readjustment row to the Nois reduction from the
                                    // parent return, reading each null as zero. For example, 100 +
                                    // 50 + 30 from the readjustment and 20 from the return give
                                    // 200; if the exempt profit is null, the total is 150.
                                    y.TotReaj = reajusteDevol.Rjd_NutilidaAfectaBruta.GetValueOrDefault() +
                                                      reajusteDevol.Rjd_NutilidadExentaBruta.GetValueOrDefault() + listFurDevol.Dlc_DblMontoRebajaRasIrNois.GetValueOrDefault() +
                                           reajusteDevol.Rjd_DblMontoRebajaRasIrNais.GetValueOrDefault();
                                    listConsultaRespReaj.Add(y);

                                }
                            }
                        }
                    }
                    unit.Save();
                }
                return listConsultaRespReaj;
            }
            catch (Exception ex)
            {
                // The configured DAL policy runs first, then the original exception becomes the
                // inner exception of the new one, with its message copied.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }



        /// <summary>
        /// Lists every reinversion detail total for the shareholder across all years, with no year
        /// filter. Entries are numbered 1, 2, 3 in the order the query yields them; the query sets
        /// no ordering, so the numbering follows whatever order the store returns.
        /// </summary>
        public static List<FurEnajenacionesDsoAccDto> ObtenerAccionesEnajenadas(FiltroPrincFurDto dtoDevolCap)
        {
            int numerador = 1;
            var listaEnajenDsoAcc = new List<FurEnajenacionesDsoAccDto>();
            try
            {
                using (var unit = new UnitOfWork())
                {
                    var enajenacionesBD = unit.ShrT_FurReinversionDetalleTotales.GetAll().
                                         Where(
                                             p => p.Sac_SRutSocioAccionista == dtoDevolCap.RutSoc);
                    if (enajenacionesBD.Any())
                    {
                        foreach (var listEnajeAcciones in enajenacionesBD)
                        {
                            var enajenacionesDs = new FurEnajenacionesDsoAccDto()
                            {
                                Com_IAnnioEjercicio = listEnajeAcciones.Com_IAnnioEjercicio.GetValueOrDefault(),
                                Rdt_DFechaRecepcionFondos = listEnajeAcciones.Rdt_DFechaRecepcionFondos,
                                Emf_SRutEmpresaFuente = listEnajeAcciones.Emf_SRutEmpresaFuente,
                                Rdt_IdDetalleTotales = listEnajeAcciones.Rdt_IdDetalleTotales




                            };

                            // Saldo first receives the purchased-share count. Only when that count
                            // is non-zero is Rdt_DblAccionesCompradas filled, and it then takes
                            // the total balance from the related balance row. With zero purchased
                            // shares, Rdt_DblAccionesCompradas keeps the DTO's default.
                            enajenacionesDs.Saldo = listEnajeAcciones.Rdt_DblAccionesCompradas.GetValueOrDefault();
                            if (enajenacionesDs.Saldo != 0)
                            {
                                // SingleOrDefault throws when more than one balance row is linked,
                                // and that exception ends in the catch block below.
                                enajenacionesDs.Rdt_DblAccionesCompradas = listEnajeAcciones.ShrT_FurAccionesCompradasSdo.SingleOrDefault().Asd_TotalSaldoAcciones.GetValueOrDefault(); ;

                            }
                            // numerador starts at 1 and advances once per added row, so Num is
                            // each entry's 1-based position in the returned list.
                            enajenacionesDs.Num = numerador;
                            numerador = numerador + 1;
                            listaEnajenDsoAcc.Add(enajenacionesDs);



                        }
                    }
                }

                return listaEnajenDsoAcc;


            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Reads the same reinversion detail rows as ObtenerAccionesEnajenadas, for all years, but
        /// copies only the id and the fund-reception date. Every other DTO field stays at its
        /// default.
        /// </summary>
        public static List<FurEnajenacionesDsoAccDto> ObteneListaDs(FiltroPrincFurDto dto)
        {
            var listaEnajenDsDto = new List<FurEnajenacionesDsoAccDto>();
            try
            {
                using (var unit = new UnitOfWork())
                {
                    var ListaVentA = unit.ShrT_FurReinversionDetalleTotales.GetAll().
                         Where(
                             p =>
                                    p.Sac_SRutSocioAccionista == dto.RutSoc);



                    if (ListaVentA.Any())
                    {
                        foreach (var lista in ListaVentA)
                        {
                            var lisAux = new FurEnajenacionesDsoAccDto
                            {

                                Rdt_IdDetalleTotales = lista.Rdt_IdDetalleTotales,
                                Rdt_DFechaRecepcionFondos = lista.Rdt_DFechaRecepcionFondos,


                            };
                            listaEnajenDsDto.Add(lisAux);
                        }


                    }
                }
                return listaEnajenDsDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        ///<summary>
        ///Obtener la devolución de socio
        ///</summary>
        public static List<FurDevolucionCapitalDto> ObtenerFurDevolucionCapital(FiltroPrincFurDto dtoDevolCap)
        {
            try
            {
                var dtaA1992 = Convert.ToDateTime("01-01-1992");
                var listFurDevolCapital = new List<FurDevolucionCapitalDto>();

                using (var unit = new UnitOfWork())
                {

                    // The reference date is the latest sale date among the shareholder's DS sale
                    // calculations for any year. It mirrors the latest-return date used by the two
                    // sale readers below.
                    var fechaDevol = unit.ShrT_FurEnajenacionesCalculadasDs.GetAll()
                           .Where(p => p.Sac_SRutSocioAccionista == dtoDevolCap.RutSoc)
                           .OrderByDescending(p => p.Ecd_DFechaVenta).FirstOrDefault();

                     // With no sale rows the fixed fallback date is used; when a row exists,
                     // .Value throws if its sale date is null.
                     dtaA1992 = fechaDevol == null ? Convert.ToDateTime("01-01-1992") : fechaDevol.Ecd_DFechaVenta.Value;


                    // All of the shareholder's returns are read here, with no year filter.
                    var furDevolBD = unit.ShrT_FurDevolucionesCalculadas.GetAll().
                             Where(p => p.XXX_SRutSocioAccionista == dtoDevolCap.RutSoc);
                    if (furDevolBD.Any())
                    {
                        foreach (var listFurDevol in furDevolBD)
                        {
                            // Fields are copied without GetValueOrDefault, so a nullable source
                            // value such as Dlc_DblMontoRebajaRasIrNois reaches the caller as null
                            // instead of zero.
                            FurDevolucionCapitalDto lisAux = new FurDevolucionCapitalDto();
                            lisAux.Dlc_IdDevolucionCalculadas = listFurDevol.Dlc_IdDevolucionCalculadas;
                            lisAux.Cld_DFechaDevolucion = listFurDevol.Cld_DFechaDevolucion;
                            lisAux.Dlc_DblMontoADevol = listFurDevol.Dlc_DblMontoADevol;
                            lisAux.Dlc_DblPorcImputado = listFurDevol.Dlc_DblPorcImputado;
                            lisAux.Dlc_NutilidaAfectaBruta = listFurDevol.Dlc_NutilidaAfectaBruta;
                            lisAux.Dlc_NutilidadExentaBruta = listFurDevol.Dlc_NutilidadExentaBruta;
                            lisAux.Dlc_DblMontoRebajaRasIrNois =
                                listFurDevol.Dlc_DblMontoRebajaRasIrNois;
                            lisAux.Dlc_DblMontoRebajaRasIrNais =
                               listFurDevol.Dlc_DblMontoRebajaRasIrNais;
                            lisAux.Dlc_DblMontoRebajaRasImpFut = listFurDevol.Dlc_DblMontoRebajaRasImpFut;

                            lisAux.Dlc_DblPorcImputado = listFurDevol.Dlc_DblPorcImputado;

                            lisAux.Dlc_DblMontoRebajaRasInIdpc =
                                listFurDevol.Dlc_DblMontoRebajaRasInIdpc;
                            lisAux.Dlc_DblMontoRebajaRasImpCdd =
                               listFurDevol.Dlc_DblMontoRebajaRasImpCdd;
                            lisAux.Dlc_DblMontoRebajaRasImpSdd = listFurDevol.Dlc_DblMontoRebajaRasImpSdd;
                            lisAux.Dlc_DblMontoRebajaRasImpExt = listFurDevol.Dlc_DblMontoRebajaRasImpExt;
                            lisAux.Dlc_DblMontoRebajaRasImpA21 = listFurDevol.Dlc_DblMontoRebajaRasImpA21;

                            // Every entry gets the same FechaEnaje, the shareholder-wide latest
                            // sale date found above, not a date tied to this particular return.
                            lisAux.FechaEnaje = dtaA1992;


                            listFurDevolCapital.Add(lisAux);
                        }




                    }

                }
                return listFurDevolCapital;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }


        /// <summary>
        /// //Obtiene las enajenaciones del calculado en base DS ShrT_FurEnajenacionesCalculadasDs
        /// </summary>
        /// <param name="dtoDevolCap"></param>
        /// <returns></returns>
        public static List<FurEnajenacionesDsoAccDto> ObtenerEnagenacionesDScal(FiltroPrincFurDto dtoDevolCap)

        {
            try
            {
                DateTime fechaDevCapital;
                var listFurEnajenacion = new List<FurEnajenacionesDsoAccDto>();


              using (var unit = new UnitOfWork())


              {
                    // The latest capital-return date for the shareholder is taken across all
                    // years, with the same fixed fallback when there are no returns. Each DTO
                    // receives it in FechaDevCap.
                    var fechaD = unit.ShrT_FurDevolucionesCalculadas.GetAll()
                               .Where(p => p.XXX_SRutSocioAccionista == dtoDevolCap.RutSoc)
                               .OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();

                    fechaDevCapital = fechaD == null ? Convert.ToDateTime("01-01-1992") : fechaD.Cld_DFechaDevolucion.Value;


                    // Sales are filtered by exercise year and shareholder but not ordered, unlike
                    // ObtenerEnagenacionesAccCal, which sorts by sale date.
                    var devDtoPh = unit.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where(p => p.Com_IAnnioEjercicio == dtoDevolCap.IAnnioEjercicio && p.Sac_SRutSocioAccionista == dtoDevolCap.RutSoc);
                    if (devDtoPh.Any())
                    {
                        foreach (var listEnajenDVendiada in devDtoPh)
                        {
                                FurEnajenacionesDsoAccDto liBdbss = new FurEnajenacionesDsoAccDto();
                                // The DS columns land in the same DTO fields that
                                // ObtenerEnagenacionesAccCal fills from its own table, so both
                                // lists have one shape.
                                liBdbss.FechaVenta = listEnajenDVendiada.Ecd_DFechaVenta.GetValueOrDefault();

                                // Only this reader sets IPorcentaje; the share-sale reader sets
                                // VentaAcciones instead.
                                liBdbss.IPorcentaje = listEnajenDVendiada.Ecd_IPorcentajeDsSocio.GetValueOrDefault();

                                liBdbss.Rdt_DblMontoRtaAfectaIgc = listEnajenDVendiada.Ecd_DblMontoRtaAfectaIgc.GetValueOrDefault();
                                liBdbss.Rdt_DblMontoRtaExentaIgc = listEnajenDVendiada.Ecd_DblMontoRtaExentaIgc.GetValueOrDefault();
                                liBdbss.Rdt_DblMontoRetiroIngNoRta = listEnajenDVendiada.Ecd_DblMontoRetiroIngNoRta.GetValueOrDefault();
                                liBdbss.Rdt_DblMontoRetiroIngNoRtaAis = listEnajenDVendiada.Ecd_DblMontoRetiroIngNoRtaAis.GetValueOrDefault();
                                liBdbss.Rdt_DblExcesoDeRetiros = listEnajenDVendiada.Ecd_DblExcesoDeRetiros.GetValueOrDefault();
                                liBdbss.Rdt_DblIncrementoIdpcToT = listEnajenDVendiada.Ecd_DblIncrementoIdpc.GetValueOrDefault();
                                liBdbss.DblImpto1raCcDerechoToT = listEnajenDVendiada.Ecd_DblImpto1raCcDerecho.GetValueOrDefault();
                                liBdbss.DblImpto1raCsDerechoToT = listEnajenDVendiada.Ecd_DblImpto1raCsDerecho.GetValueOrDefault();
                                liBdbss.Rdt_DblCreditoImptoExternoToT = listEnajenDVendiada.Ecd_DblCreditoImptoExterno.GetValueOrDefault();
                                liBdbss.Rdt_DblImptoArt21ToT = listEnajenDVendiada.Ecd_DblImptoArt21.GetValueOrDefault();
                                // Ejc_IdEnajenacionCalculada holds the DS sale id here, so this
                                // DTO field carries keys from a different table depending on which
                                // method built the entry.
                                liBdbss.Ejc_IdEnajenacionCalculada = listEnajenDVendiada.Ecd_IdEnajenacionCalculadaDs;
                                liBdbss.FechaDevCap = fechaDevCapital;

                                listFurEnajenacion.Add(liBdbss);

                        }
                    }
                    unit.Save();
                 }
                return listFurEnajenacion;
                
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

           
        }


        /// <summary>
        /// //Obtiene las enajenaciones calculada acciones
        /// </summary>
        /// <param name="dtoDevolCap"></param>
        /// <returns></returns>
        public static List<FurEnajenacionesDsoAccDto> ObtenerEnagenacionesAccCal(FiltroPrincFurDto dtoDevolCap)

        {


            try
            {
                DateTime fechaDevCapital;
                var listFurEnajenacion = new List<FurEnajenacionesDsoAccDto>();


                using (var unit = new UnitOfWork())


                {
                    // The reference date is the latest return for this shareholder.
                    var fechaD = unit.ShrT_FurDevolucionesCalculadas.GetAll()
                     .Where(p => p.XXX_SRutSocioAccionista == dtoDevolCap.RutSoc)
                     .OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();

                    // With no return rows the fixed fallback date is used; a latest row with a
                    // null return date makes .Value throw.
                    fechaDevCapital = fechaD == null ? Convert.ToDateTime("01-01-1992") : fechaD.Cld_DFechaDevolucion.Value;


                    // This reads the shareholder's calculated share sales for the year, ordered by
                    // sale date so that callers get them in chronological order.
                    var devDtoPh = unit.ShrT_FurEnajenacionesCalculadas.GetAll().Where(p => p.Com_IAnnioEjercicio == dtoDevolCap.IAnnioEjercicio && p.Sac_SRutSocioAccionista == dtoDevolCap.RutSoc).OrderBy(p => p.Ejc_DFechaVenta);
                    if (devDtoPh.Any())
                    {
                        foreach (var listEnajenDVendiada in devDtoPh)
                        {
                            FurEnajenacionesDsoAccDto liBdbss = new FurEnajenacionesDsoAccDto();
                            liBdbss.FechaVenta = listEnajenDVendiada.Ejc_DFechaVenta.GetValueOrDefault();
                            // VentaAcciones carries the number of shares sold in this sale, or
                            // zero when the column is null.
                            liBdbss.VentaAcciones = listEnajenDVendiada.Ejc_IAccionesVendidas.GetValueOrDefault();
                            liBdbss.Rdt_DblMontoRtaAfectaIgc = listEnajenDVendiada.Ejc_DblMontoRtaAfectaIgc.GetValueOrDefault();
                            liBdbss.Rdt_DblMontoRtaExentaIgc = listEnajenDVendiada.Ejc_DblMontoRtaExentaIgc.GetValueOrDefault();
                            liBdbss.Rdt_DblMontoRetiroIngNoRta = listEnajenDVendiada.Ejc_DblMontoRetiroIngNoRta.GetValueOrDefault();
                            liBdbss.Rdt_DblMontoRetiroIngNoRtaAis = listEnajenDVendiada.Ejc_DblMontoRetiroIngNoRtaAis.GetValueOrDefault();
                            liBdbss.Rdt_DblExcesoDeRetiros = listEnajenDVendiada.Ejc_DblExcesoDeRetiros.GetValueOrDefault();
                            liBdbss.Rdt_DblIncrementoIdpcToT = listEnajenDVendiada.Ejc_DblIncrementoIdpc.GetValueOrDefault();
                            liBdbss.DblImpto1raCcDerechoToT = listEnajenDVendiada.Ejc_DblImpto1raCcDerecho.GetValueOrDefault();
                            liBdbss.DblImpto1raCsDerechoToT = listEnajenDVendiada.Ejc_DblImpto1raCsDerecho.GetValueOrDefault();
                            liBdbss.Rdt_DblCreditoImptoExternoToT = listEnajenDVendiada.Ejc_DblCreditoImptoExterno.GetValueOrDefault();
                            liBdbss.Ejc_IdEnajenacionCalculada = listEnajenDVendiada.Ejc_IdEnajenacionCalculada;
                            liBdbss.Rdt_DblMontoRetiroIngNoRta = listEnajenDVendiada.Ejc_DblMontoRetiroIngNoRta.GetValueOrDefault();
                            liBdbss.Rdt_DblMontoRetiroIngNoRtaAis = listEnajenDVendiada.Ejc_DblMontoRetiroIngNoRtaAis.GetValueOrDefault();
                            liBdbss.Rdt_DblImptoArt21ToT = listEnajenDVendiada.Ejc_DblImptoArt21.GetValueOrDefault();
                            // Rdt_IdDetalleTotales links the sale to a reinversion detail row,
                            // matching the id that ObtenerAccionesEnajenadas and ObteneListaDs put
                            // in the same field.
                            liBdbss.Rdt_IdDetalleTotales = listEnajenDVendiada.Rdt_IdDetalleTotales;
                            liBdbss.FechaDevCap = fechaDevCapital;

                            listFurEnajenacion.Add(liBdbss);

                        }
                    }
                }
                // As in the other readers, an empty match still returns an empty list, never null.
                return listFurEnajenacion;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }



        }


    }
}
