/*
 * Gathers, for one shareholder and fiscal year, the data a capital return calculation needs, and
 * reports it by changing the passed DTO and adding to three caller-owned lists. It first reads the
 * latest calculated sale date and the latest calculated return date and copies them onto the DTO.
 * Then, for each reinvestment total, it works out an IPC percentage from the month before funds
 * were received to the month before FechaDevCap. Each total's exempt, taxable and non-income
 * details are copied into new DTOs stamped with that percentage. Any failure goes through the
 * "DAL" exception policy and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Reads Sac_SRutAccionista, Com_IAnnioEjercicio and FechaDevCap from DtoToT and sets its
        /// FechaVenta and possibly UtimaFecha. It appends to listaNoRenta, listaAfecta and
        /// listaExenta without clearing them, so entries from earlier calls stay ahead of the new
        /// ones.
        /// </summary>
        public static FurEnajenacionesDsoAccDto ObtenerDevolucionCAptital(FurEnajenacionesDsoAccDto DtoToT,
        List<FurEnajenacionesDsoAccDto> listaNoRenta, List<FurEnajenacionesDsoAccDto> listaAfecta,
        List<FurEnajenacionesDsoAccDto> listaExenta)
		{
            // Holds the percentage for the total being processed; it is recomputed at the start of
            // each total's iteration and copied into that total's detail DTOs.
            decimal PorcentajeIPC = 0;

            try
            {
                // All three queries and the navigation reads below run inside this unit of work,
                // which is disposed when the block ends.
                using (var dbContext = new UnitOfWork())
                {
                    // Picks the shareholder's most recent calculated sale for the year; with no
                    // rows FirstOrDefault yields null and the fallback on the next line is used.
                    var EnajenacionCalculada = dbContext.ShrT_FurEnajenacionesCalculadasDs.GetAll().Where
                    (p => p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista &&
                    p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio).OrderByDescending(p=> p.Ecd_DFechaVenta).FirstOrDefault();

                    // With no calculated sale a fixed fallback date is stored; otherwise
                    // Ecd_DFechaVenta must have a value, since .Value on an empty nullable throws.
                    DtoToT.FechaVenta = (EnajenacionCalculada == null) ? Convert.ToDateTime("01-01-1992") : EnajenacionCalculada.Ecd_DFechaVenta.Value;

                    var DevolucionCalculada = dbContext.ShrT_FurDevolucionesCalculadas.GetAll().Where
                    (p => p.XXX_SRutSocioAccionista == DtoToT.Sac_SRutAccionista
                 && p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio).OrderByDescending(p => p.Cld_DFechaDevolucion).FirstOrDefault();

                    // UtimaFecha is overwritten only when a calculated return exists, so the
                    // caller's value survives when there is none.
                    DtoToT.UtimaFecha = DevolucionCalculada == null ? DtoToT.UtimaFecha : DevolucionCalculada.Cld_DFechaDevolucion.Value;

                    var Totales = dbContext.ShrT_FurReinversionDetalleTotales.GetAll().Where
                    (p => p.Sac_SRutSocioAccionista == DtoToT.Sac_SRutAccionista
                 && p.Com_IAnnioEjercicio == DtoToT.Com_IAnnioEjercicio);

                    // With no reinvestment totals the lists are left untouched and only the two
                    // dates above change.
                    if (Totales.Any()) //IPC
                    {
                        // The IPC table is loaded once and reused for every total.
                        var entTablaIPC = ObtieneTablaIPC();
                        foreach (var total in Totales)
                        {
                            var dto = new TablaIPCdto();
                            // Both dates step back one month, and January wraps to December of the
                            // previous year. Funds received in January 2015 look up month 12 of
                            // 2014, while a return in March 2015 looks up month 2 of 2015.
                            int MesIni = total.Rdt_DFechaRecepcionFondos.Value.Month == 1 ? 12
                                : total.Rdt_DFechaRecepcionFondos.Value.Month - 1;
                            int AnioIni = total.Rdt_DFechaRecepcionFondos.Value.Month == 1 ? total.Rdt_DFechaRecepcionFondos.Value.Year - 1
                                : total.Rdt_DFechaRecepcionFondos.Value.Year;

                            int MesFin = DtoToT.FechaDevCap.Month == 1 ? 12
                                : DtoToT.FechaDevCap.Month - 1;
                            int AnioFin = DtoToT.FechaDevCap.Month == 1 ? DtoToT.FechaDevCap.Year - 1
                                : DtoToT.FechaDevCap.Year;

                            // SingleOrDefault throws if the table holds more than one row for the
                            // same month and year.
                            dto = entTablaIPC.Where(p => p.nMes == MesIni & p.nAnio == AnioIni).SingleOrDefault();
                            decimal IPCIni = dto.nIPC;
                            var dto2 = entTablaIPC.Where(p => p.nMes == MesFin & p.nAnio == AnioFin).SingleOrDefault();
                            decimal IPCFin = dto2.nIPC;
                            // For funds received before 2010, a formula with two fixed factors is
                            // used and the ratio is rounded to three decimals before scaling.
                            // Later funds use the plain ratio of the end index to the start index.
                            if (total.Rdt_DFechaRecepcionFondos.Value.Year < 2010)
                            {
                                PorcentajeIPC = Math.Round((Math.Round(((Convert.ToDecimal(98.62) / IPCIni) * (IPCFin / Convert.ToDecimal(76.06)) - 1), 3)) * 100, 1);
                            }
                            else
                            {
                                // Example: IPCIni 100 and IPCFin 104.567 give (1.04567 − 1) × 100
                                // = 4.567, which the next line rounds to 4.6.
                                PorcentajeIPC = Math.Round(((IPCFin / IPCIni) - 1) * 100, 3);
                            }
                            // Math.Round without a mode rounds midpoints to even, so 4.45 becomes
                            // 4.4. In the pre-2010 branch the value already has one decimal and is
                            // unchanged.
                            PorcentajeIPC = Math.Round(PorcentajeIPC, 1);

                            // Each exempt detail becomes one DTO whose amounts come from its
                            // single Sdo row; GetValueOrDefault turns missing amounts into zero.
                            var Exentos = total.ShrT_FurReinversionDetalleExento.ToList();
                            foreach (var Exenta in Exentos)
                            {
                                var exen = new FurEnajenacionesDsoAccDto();
                                exen.Rdt_DblMontoRtaExentaIgc = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblUtilidadBruta.GetValueOrDefault();
                                exen.Rdt_DblIncrementoIdpcEX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblIncremento.GetValueOrDefault();
                                exen.DblImpto1raCcDerechoEX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblCreditoConDerecho.GetValueOrDefault();
                                exen.DblImpto1raCsDerechoEX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblCreditoSinDerecho.GetValueOrDefault();
                                exen.Rdt_DblImptoArt21EX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblCreditoExteriorArt21.GetValueOrDefault();
                                exen.Rdt_DblCreditoImptoExternoEX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_DblCreditoImpuestoExterior.GetValueOrDefault();
                                exen.ID_EX = Exenta.ShrT_FurReinversionDetalleSdoExento.
                                    SingleOrDefault().Sde_IdDetalleExento;
                                exen.PorcentajeIPC = PorcentajeIPC;
                                listaExenta.Add(exen);
                            }
                            // Taxable details are added in ascending Ejc_IAnnioOrigen order, while
                            // exempt and non-income details keep their collection order.
                            var Afectos = total.ShrT_FurReinversionDetalleAfecto.OrderBy(p=>p.Ejc_IAnnioOrigen);
                            foreach (var Afecto in Afectos)
                            {
                                var afecto = new FurEnajenacionesDsoAccDto();
                                afecto.Rdt_DblMontoRtaAfectaIgc = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblUtilidadBruta.GetValueOrDefault();
                                afecto.Rdt_DblUtilNetaCCreditoAF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblUtilidadNetaConCredito.GetValueOrDefault();
                                afecto.Rdt_DblUtilNetaSCreditoAF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblUtilidadNetaSinCredito.GetValueOrDefault();
                                afecto.Rdt_DblIncrementoIdpcAF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblIncremento.GetValueOrDefault();
                                afecto.DblImpto1raCcDerechoAF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblCreditoConDerecho.GetValueOrDefault();
                                afecto.DblImpto1raCsDerechoAF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblCreditoSinDerecho.GetValueOrDefault();
                                afecto.Rdt_DblImptoArt21AF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblCreditoExteriorArt21.GetValueOrDefault();
                                afecto.Rdt_DblCreditoImptoExternoAF  = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_DblCreditoImpuestoExterior.GetValueOrDefault();
                                afecto.ID_AF = Afecto.ShrT_FurReinversionDetalleSdoAfecto.
                                    SingleOrDefault().Sda_IdDetalleAfecto;
                                afecto.PorcentajeIPC = PorcentajeIPC;
                                listaAfecta.Add(afecto);
                            }
                            // Each non-income detail gives one DTO with excess withdrawals, the
                            // non-income withdrawal and its Ais variant, plus the Sdo row id,
                            // again with nulls read as zero.
                            var NoRentas = total.ShrT_FurReinversionDetalleNoRenta.ToList();
                            foreach (var NoRenta in NoRentas)
                            {
                                var norenta = new FurEnajenacionesDsoAccDto();
                                norenta.Rdt_DblExcesoDeRetiros = NoRenta.ShrT_FurReinversionDetalleSdoNoRenta.
                                    SingleOrDefault().Sdd_DbIngresoExcesoRetiros.GetValueOrDefault();
                                norenta.Rdt_DblMontoRetiroIngNoRta = NoRenta.ShrT_FurReinversionDetalleSdoNoRenta.
                                    SingleOrDefault().Sdd_DbIngresoNoRenta.GetValueOrDefault();
                                norenta.Rdt_DblMontoRetiroIngNoRtaAis = NoRenta.ShrT_FurReinversionDetalleSdoNoRenta.
                                    SingleOrDefault().Rdd_DbMontoRetiroIngNoRtaAis.GetValueOrDefault();
                                norenta.ID_NoRe = NoRenta.ShrT_FurReinversionDetalleSdoNoRenta.
                                    SingleOrDefault().Sdd_IdDetalleNoRenta;
                                norenta.PorcentajeIPC = PorcentajeIPC;
                                listaNoRenta.Add(norenta);
                            }
                      }
                    }
                }
            }
            catch (Exception ex)
            {
                // The policy named "DAL" handles the error first, then it is always rethrown
                // wrapped in SelnoRixException, so no partial result is returned; the lists may still
                // hold entries added before the failure.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

            return null;
        }
	}
}
