/*
 * Collects, for one taxpayer and tax year, the reinvestment detail rows that a share-disposal
 * calculation needs, and sorts them into exempt, taxed and non-income lists. The method first
 * stamps the DTO with the latest capital-return date and the latest recorded sale date. For the
 * "DerechoSocial" type it also stamps the highest stored sale percentage. It then walks the
 * reinvestment totals by fund receipt date, computing an index-adjustment percentage when the type
 * is "DevolucionCApital", and copies one row per detail into the caller's lists. All reads share
 * one UnitOfWork, and every exception leaves through the single catch.
 */
using CL.CyvaVio.HyperRenta.Entity;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data.Common;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Results travel only through side effects: DtoToT is mutated and rows are appended to the
        /// three caller-owned lists, which keep any rows already in them. The return value is null.
        /// A null list makes the call fail on the first row added to it.
        /// </summary>
        public static FurEnajenacionesDsoAccDto ObtenerAccionesEnajenadasCalculo(FurEnajenacionesDsoAccDto DtoToT, List<FurEnajenacionesDsoAccDto> listaNoRenta, List<FurEnajenacionesDsoAccDto> listaAfecta, List<FurEnajenacionesDsoAccDto> listaExenta)
        {
            // Stays 0 unless Tipo is "DevolucionCApital"; then it is recomputed for each totals
            // row and stamped on every detail row built from that total.
            decimal porcentaje = 0;
            try
            {
                // The unit of work is disposed when this block ends, also when an exception leaves
                // it, so disposal happens before the catch below runs.
                using (UnitOfWork IUdT = new UnitOfWork())
                {
                    // Tipo selects which sale table is read: "DerechoSocial" uses the Ds table and
                    // also sets UltimoPorcentaje, while any other value uses the plain table and
                    // leaves UltimoPorcentaje untouched.
                    if (DtoToT.Tipo == "DerechoSocial")
                    {
                        var FurDevolucionesCalculadas = IUdT.ShrT_FurDevolucionesCalculadas.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.XXX_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();
                        // With no capital return on file the date falls back to a fixed 1992 date,
                        // which is before 2010 and so sends the percentage calculation below into
                        // its first formula.
                        DtoToT.FechaDevCap = FurDevolucionesCalculadas == null ? Convert.ToDateTime("01-01-1992") : FurDevolucionesCalculadas.Cld_DFechaDevolucion.Value;
                       
                        var FurEnajenacionesCalculadas = IUdT.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderByDescending(p => p.Ecd_DFechaVenta).FirstOrDefault();
                        // When no sale exists, the value already on the DTO is kept rather than
                        // reset.
                        DtoToT.UtimaFecha = FurEnajenacionesCalculadas == null ? DtoToT.UtimaFecha : FurEnajenacionesCalculadas.Ecd_DFechaVenta.Value;

                        // Ordered by percentage, not by date, so this picks the largest stored
                        // percentage rather than the latest one; with no record it becomes 0.
                        var FurEnajenacionesCalculadasUltPrc = IUdT.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderByDescending(p => p.Ecd_IPorcentajeEnaj).FirstOrDefault();
                        DtoToT.UltimoPorcentaje = FurEnajenacionesCalculadasUltPrc == null ? 0 : FurEnajenacionesCalculadasUltPrc.Ecd_IPorcentajeEnaj.GetValueOrDefault();
                    }
                    else {
                       // Same capital-return lookup as the DerechoSocial branch; only the sale
                       // table read next differs.
                       var FurDevolucionesCalculadas = IUdT.ShrT_FurDevolucionesCalculadas.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.XXX_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();
                       DtoToT.FechaDevCap = FurDevolucionesCalculadas == null ? Convert.ToDateTime("01-01-1992") : FurDevolucionesCalculadas.Cld_DFechaDevolucion.Value;

                       var FurEnajenacionesCalculadas = IUdT.ShrT_FurEnajenacionesCalculadas.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderByDescending(p => p.Ejc_DFechaVenta).FirstOrDefault();
                       DtoToT.UtimaFecha = FurEnajenacionesCalculadas == null ? DtoToT.UtimaFecha : FurEnajenacionesCalculadas.Ejc_DFechaVenta.Value;

                    }
                    // The query is deferred, so Any() and the foreach below each enumerate it.
                    // OrderBy fixes the order in which detail rows reach the output lists.
                    var fur = IUdT.ShrT_FurReinversionDetalleTotales.GetAll().Where(p => p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio && p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista).OrderBy(p => p.Rdt_DFechaRecepcionFondos);

                    if (fur.Any())
                    {
                        foreach (ShrT_FurReinversionDetalleTotales t in fur)
                        {
                            if (DtoToT.Tipo == "DevolucionCApital")
                            {
                                TablaIPCdto TablaIPC = new TablaIPCdto();
                                // The index table is fetched again for each totals row, and the
                                // lookups below match on its nMes and nAnio fields.
                                List<TablaIPCdto> lstTablaIPC = ObtieneTablaIPC();

                                // The index of the month before each date is used, and January
                                // wraps to December of the prior year. A January date in year Y
                                // reads month 12 of Y-1, while a July date reads month 6 of the
                                // same year.
                                int MesIni = DtoToT.FechaDevCap.Month == 1 ? 12 : DtoToT.FechaDevCap.Month - 1;
                                int AnioIni = DtoToT.FechaDevCap.Month == 1 ? DtoToT.FechaDevCap.Year - 1 : DtoToT.FechaDevCap.Year;
                                int MesFin = t.Rdt_DFechaRecepcionFondos.Value.Month == 1 ? 12 : t.Rdt_DFechaRecepcionFondos.Value.Month - 1;
                                int AnioFin = t.Rdt_DFechaRecepcionFondos.Value.Month == 1 ? t.Rdt_DFechaRecepcionFondos.Value.Year - 1 : t.Rdt_DFechaRecepcionFondos.Value.Year;

                                // If either month is missing from the index table, SingleOrDefault
                                // yields null and reading nIPC throws. The catch below turns that
                                // into a SelnoRixException, so the whole call fails. SingleOrDefault
                                // also throws when a month appears more than once.
                                var TablaIPCIni = lstTablaIPC.Where(p => p.nMes == MesIni && p.nAnio == AnioIni).SingleOrDefault();
                                decimal ipcdevcapital = TablaIPCIni.nIPC;
                                var TablaIPCFin = lstTablaIPC.Where(p => p.nMes == MesFin && p.nAnio == AnioFin).SingleOrDefault();
                                decimal ipcajustado = TablaIPCFin.nIPC;
                                // The branch depends only on the capital-return year, not on the
                                // receipt date of the total.
                                if (DtoToT.FechaDevCap.Year < 2010)
                                {
                                    // Unlike the branch below, this result is neither rounded nor
                                    // reduced by 1 and multiplied by 100.
                                    porcentaje = Convert.ToDecimal(98.62) / ipcdevcapital * (ipcajustado / Convert.ToDecimal(76.06));
                                }
                                else {
                                    // Percent change between the two months, rounded to three
                                    // decimals: indexes 100 and 105.5 give (1.055 - 1) * 100 =
                                    // 5.500. A zero starting index throws DivideByZeroException,
                                    // which the catch below rethrows.
                                    porcentaje = Math.Round((ipcajustado / ipcdevcapital - 1) * 100, 3);
                                }
                            }
                            // The three detail groups are read independently, so one total can add
                            // rows to any combination of the lists, and a total with no details
                            // adds nothing.
                            if (t.ShrT_FurReinversionDetalleExento.Any())
                            {
                                var DetalleExento = t.ShrT_FurReinversionDetalleExento.ToList();
                                foreach (ShrT_FurReinversionDetalleExento x in DetalleExento)
                                {
                                    // Each detail becomes one fresh row holding only the exempt
                                    // fields, with the rest left at their defaults. The balance
                                    // collection is read through SingleOrDefault on every line, so
                                    // a detail with no balance row, or with several, fails the
                                    // whole call through the catch.
                                    var fila = new FurEnajenacionesDsoAccDto();
                                    //Agregando a fila FURExento   
                                    fila.Rdt_DblMontoRtaExentaIgc = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblUtilidadBruta.GetValueOrDefault(); //Utilidad Bruta
                                    fila.Rdt_DblIncrementoIdpcEX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblIncremento.GetValueOrDefault(); //Incremento
                                    fila.DblImpto1raCcDerechoEX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblCreditoConDerecho.GetValueOrDefault(); //Credito Con Derecho
                                    fila.DblImpto1raCsDerechoEX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblCreditoSinDerecho.GetValueOrDefault(); //Credito Sin Derecho
                                    fila.Rdt_DblImptoArt21EX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblCreditoExteriorArt21.GetValueOrDefault(); //Credito Exterior Art. 21
                                    fila.Rdt_DblCreditoImptoExternoEX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_DblCreditoImpuestoExterior.GetValueOrDefault(); //Impuesto Exterior
                                    fila.ID_EX = x.ShrT_FurReinversionDetalleSdoExento.SingleOrDefault().Sde_IdDetalleExento; //Id
                                    fila.PorcentajeIPC = porcentaje; //porcentaje ipc dev capital

                                    listaExenta.Add(fila);
                                }

                            }
                            if (t.ShrT_FurReinversionDetalleAfecto.Any())
                            {
                                // Unlike the exempt and non-income groups, taxed details are
                                // sorted by origin year first. listaAfecta is therefore ordered by
                                // the receipt date of the total and then by origin year.
                                var DetalleAfecto = t.ShrT_FurReinversionDetalleAfecto.OrderBy(p => p.Ejc_IAnnioOrigen);
                                foreach (ShrT_FurReinversionDetalleAfecto x in DetalleAfecto)
                                {
                                    // Same one-row-per-detail mapping as the exempt case, filling
                                    // only the taxed fields from the detail's single balance row.
                                    var fila = new FurEnajenacionesDsoAccDto();
                                    //Agregando a fila FURAfecto
                                    fila.Rdt_DblMontoRtaAfectaIgc = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblUtilidadBruta.GetValueOrDefault(); //Utilidad Bruta
                                    fila.Rdt_DblUtilNetaCCreditoAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblUtilidadNetaConCredito.GetValueOrDefault(); //Utilidad Con Credito
                                    fila.Rdt_DblUtilNetaSCreditoAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblUtilidadNetaSinCredito.GetValueOrDefault(); //Utilidad Sin Credito
                                    fila.Rdt_DblIncrementoIdpcAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblIncremento.GetValueOrDefault(); //Incremento
                                    fila.DblImpto1raCcDerechoAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblCreditoConDerecho.GetValueOrDefault(); //Credito Con Derecho
                                    fila.DblImpto1raCsDerechoAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblCreditoSinDerecho.GetValueOrDefault(); //Credito Sin Derecho
                                    fila.Rdt_DblImptoArt21AF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblCreditoExteriorArt21.GetValueOrDefault(); //Credito Exterior Art. 21
                                    fila.Rdt_DblCreditoImptoExternoAF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_DblCreditoImpuestoExterior.GetValueOrDefault(); //Impuesto Exterior
                                    fila.ID_AF = x.ShrT_FurReinversionDetalleSdoAfecto.SingleOrDefault().Sda_IdDetalleAfecto; //Id
                                    fila.PorcentajeIPC = porcentaje; //porcentaje ipc dev capital

                                    listaAfecta.Add(fila);
                                }

                            }
                            if (t.ShrT_FurReinversionDetalleNoRenta.Any())
                            {
                                var DetalleNoRenta = t.ShrT_FurReinversionDetalleNoRenta.ToList();
                                foreach (ShrT_FurReinversionDetalleNoRenta x in DetalleNoRenta)
                                {
                                    // Non-income rows carry the plain amount, the Ais amount and
                                    // the excess of withdrawals, again read from exactly one
                                    // balance row per detail.
                                    var fila = new FurEnajenacionesDsoAccDto();
                                    //Agregando a fila FURNoRenta
                                    fila.Rdt_DblMontoRetiroIngNoRta = x.ShrT_FurReinversionDetalleSdoNoRenta.SingleOrDefault().Sdd_DbIngresoNoRenta.GetValueOrDefault(); //Monto
                                    fila.Rdt_DblMontoRetiroIngNoRtaAis = x.ShrT_FurReinversionDetalleSdoNoRenta.SingleOrDefault().Rdd_DbMontoRetiroIngNoRtaAis.GetValueOrDefault(); //Monto Ais
                                    fila.Rdt_DblExcesoDeRetiros = x.ShrT_FurReinversionDetalleSdoNoRenta.SingleOrDefault().Sdd_DbIngresoExcesoRetiros.GetValueOrDefault(); //Excesos de Retiros
                                    fila.ID_NoRe = x.ShrT_FurReinversionDetalleSdoNoRenta.SingleOrDefault().Sdd_IdDetalleNoRenta; //Id
                                    fila.PorcentajeIPC = porcentaje; //porcentaje ipc dev capital
                                    listaNoRenta.Add(fila);
                                }
                            }
                        }
                    }
                }
                // Reached both after filling the lists and when no totals exist, so callers read
                // results from DtoToT and the lists, never from the return value.
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, including the lookup errors above, is first passed to the "DAL"
                // policy and then rethrown wrapped as SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }
    }
}
