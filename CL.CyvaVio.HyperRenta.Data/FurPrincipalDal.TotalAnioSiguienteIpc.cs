/*
 * Reads a shareholder's reinvestment totals and the IPC table through a UnitOfWork and maps them
 * into DTOs. ObtineTotalAñoSiguiente filters totals rows by RUT, then for each row sums the saldo
 * rows under its afecto, exento and no-renta details. To each sum it adds the matching Rea figure
 * returned by the ObtineTotalAñoSiguiente…Rea methods for that row's Rdt_IdDetalleTotales. The
 * credit, article 21, external credit and increment fields build up across afecto, then exento.
 * ObtieneTablaIPC copies every IPC row. In both methods any failure goes through the "DAL"
 * exception policy and is rethrown as a SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

//-----------------------------------------------------------------------
// Descripción   : Archivo para el código C# que accede a la base de datos para las tablas del FUR
//-----------------------------------------------------------------------
namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {
        /// <summary>
        /// Returns one DTO per qualifying totals row of dto.RutSoc, or an empty list when no row
        /// qualifies.
        /// </summary>
        public static List<FurEnajenacionesDsoAccDto> ObtineTotalAñoSiguiente(FiltroPrincFurDto dto)
        {
            List<FurEnajenacionesDsoAccDto> lisFinal = new List<FurEnajenacionesDsoAccDto>();
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // A row is kept when any of the five amounts is nonzero. For example, a row
                    // with 10 acciones compradas and every other amount at 0 is kept. A row with
                    // all five amounts at 0 is dropped.
                    var enajenDetalleLicitacionSdoTotales = unitOfWork.ShrT_FurReinversionDetalleTotales.GetAll().Where(p =>p.Sac_SRutSocioAccionista == dto.RutSoc &&
                                                                                                     !((p.Rdt_DblMontoRetiroIngNoRtaAis == 0) &&
                                                                                                     (p.Rdt_DblAccionesCompradas == 0) &&
                                                                                                     (p.Rdt_DblMontoRtaAfectaIgc == 0) &&
                                                                                                     (p.Rdt_DblMontoRtaExentaIgc == 0) &&
                                                                                                     (p.Rdt_DblMontoRetiroIngNoRta == 0)));

                    foreach (var iEnajenDetalleLicitacionSdoTotales in enajenDetalleLicitacionSdoTotales)
                    {
                        // Each detail's saldo rows are flattened into one sequence per category,
                        // so the sums below cover all detail records of this totals row.
                        List<ShrT_FurReinversionDetalleAfecto> sdD = iEnajenDetalleLicitacionSdoTotales.ShrT_FurReinversionDetalleAfecto.ToList();
                        var sdoAfectos = sdD.SelectMany(p => p.ShrT_FurReinversionDetalleSdoAfecto.ToList());

                        List<ShrT_FurReinversionDetalleExento> sdE=iEnajenDetalleLicitacionSdoTotales.ShrT_FurReinversionDetalleExento.ToList();
                        var sdoExento = sdE.SelectMany(p => p.ShrT_FurReinversionDetalleSdoExento.ToList());

                        List<ShrT_FurReinversionDetalleNoRenta> sdN =iEnajenDetalleLicitacionSdoTotales.ShrT_FurReinversionDetalleNoRenta.ToList();
                        var sdoNoRenta = sdN.SelectMany(p => p.ShrT_FurReinversionDetalleSdoNoRenta.ToList());

                        FurEnajenacionesDsoAccDto edsoacc = new FurEnajenacionesDsoAccDto();
    
                        // A missing reception date becomes default(DateTime), that is
                        // DateTime.MinValue, rather than null.
                        edsoacc.Rdt_DFechaRecepcionFondos = iEnajenDetalleLicitacionSdoTotales.Rdt_DFechaRecepcionFondos.GetValueOrDefault();
                        // Modalidad and Concepto hold the ids of the related entities as text, not
                        // descriptions.
                        edsoacc.Modalidad = iEnajenDetalleLicitacionSdoTotales.ShrT_FurModalidadInversion.Mdi_IdModalidadInversion.ToString();
                        edsoacc.Concepto = iEnajenDetalleLicitacionSdoTotales.ShrT_FurConceptoRecibido.Cnr_IdConceptoRecibido.ToString();
                        edsoacc.Emf_SRutEmpresaFuente = iEnajenDetalleLicitacionSdoTotales.Emf_SRutEmpresaFuente;

                        // Any() avoids dereferencing a null from SingleOrDefault when there are no
                        // rows. If more than one row exists, SingleOrDefault throws, and the catch
                        // below wraps that exception.
                        if (iEnajenDetalleLicitacionSdoTotales.ShrT_FurAccionesCompradasSdo.Any())
                            edsoacc.Rdt_DblAccionesCompradas = iEnajenDetalleLicitacionSdoTotales.ShrT_FurAccionesCompradasSdo.SingleOrDefault().Asd_TotalSaldoAcciones.GetValueOrDefault();    

                        FurReinversionDetalleAfectoReaDto calcAfectos=ObtineTotalAñoSiguienteAfecRea(iEnajenDetalleLicitacionSdoTotales.Rdt_IdDetalleTotales);
                        
                        // Each afecto total is the saldo sum plus the Rea figure. For example,
                        // saldo rows of 100 and 50 with a Rea of 25 give 175.
                        edsoacc.Rdt_DblMontoRtaAfectaIgc = sdoAfectos.Sum(p => p.Sda_DblUtilidadBruta) + calcAfectos.RdaDblUtilidadBrutaRea;
                        edsoacc.DblImpto1raCcDerechoToT = sdoAfectos.Sum(p => p.Sda_DblCreditoConDerecho) + calcAfectos.RdaDblCreditoConDerechoRea;
                        edsoacc.DblImpto1raCsDerechoToT = sdoAfectos.Sum(p => p.Sda_DblCreditoSinDerecho) + calcAfectos.RdaDblCreditoSinDerechoRea;
                        edsoacc.Rdt_DblImptoArt21ToT = sdoAfectos.Sum(p => p.Sda_DblCreditoExteriorArt21) + calcAfectos.RdaDblCreditoExteriorArt21Rea;
                        edsoacc.Rdt_DblCreditoImptoExternoToT = sdoAfectos.Sum(p => p.Sda_DblCreditoImpuestoExterior) + calcAfectos.RdaDblCreditoImpuestoExteriorRea;
                        edsoacc.Rdt_DblIncrementoIdpcToT = sdoAfectos.Sum(p => p.Sda_DblIncremento) + calcAfectos.RdaDblIncrementoRea;

                        // Exento figures come from the Rea method for the same totals id.
                        FurReinversionDetalleExentoReaDto calcExentos =ObtineTotalAñoSiguienteExRea(iEnajenDetalleLicitacionSdoTotales.Rdt_IdDetalleTotales);

                        edsoacc.Rdt_DblMontoRtaExentaIgc = sdoExento.Sum(p => p.Sde_DblUtilidadBruta) + calcExentos.RdeDblUtilidadBrutaRea;
                        // The exento amounts are added on top of the afecto value already stored,
                        // with null treated as 0. For example, an afecto credit of 30, exento
                        // saldos of 20 and an exento Rea of 5 give 55. The exempt income amount
                        // itself stays separate in Rdt_DblMontoRtaExentaIgc.
                        edsoacc.DblImpto1raCcDerechoToT = edsoacc.DblImpto1raCcDerechoToT.GetValueOrDefault() + sdoExento.Sum(p => p.Sde_DblCreditoConDerecho) + calcExentos.RdeDblCreditoConDerechoRea;
                        edsoacc.DblImpto1raCsDerechoToT = edsoacc.DblImpto1raCsDerechoToT.GetValueOrDefault() + sdoExento.Sum(p => p.Sde_DblCreditoSinDerecho) + calcExentos.RdeDblCreditoSinDerechoRea;
                        edsoacc.Rdt_DblImptoArt21ToT = edsoacc.Rdt_DblImptoArt21ToT.GetValueOrDefault() + sdoExento.Sum(p => p.Sde_DblCreditoExteriorArt21) + calcExentos.RdeDblCreditoExteriorArt21Rea;
                        edsoacc.Rdt_DblCreditoImptoExternoToT = edsoacc.Rdt_DblCreditoImptoExternoToT.GetValueOrDefault() + sdoExento.Sum(p => p.Sde_DblCreditoImpuestoExterior) + calcExentos.RdeDblCreditoImpuestoExteriorRea;
                        edsoacc.Rdt_DblIncrementoIdpcToT = edsoacc.Rdt_DblIncrementoIdpcToT.GetValueOrDefault() + sdoExento.Sum(p => p.Sde_DblIncremento) + calcExentos.RdeDblIncrementoRea;

                        FurReinversionDetalleNoRentaReaDto calcNoRenta=ObtineTotalAñoSiguienteNoRenRea(iEnajenDetalleLicitacionSdoTotales.Rdt_IdDetalleTotales);

                        // .Value throws when the combined nullable amount is null, and the catch
                        // below then wraps that exception.
                        edsoacc.Rdt_DblMontoRetiroIngNoRta = (sdoNoRenta.Sum(p => p.Sdd_DbIngresoNoRenta) + calcNoRenta.RddDbIngresoNoRentaRea).Value;
                        edsoacc.Rdt_DblMontoRetiroIngNoRtaAis = (sdoNoRenta.Sum(p => p.Rdd_DbMontoRetiroIngNoRtaAis) + calcNoRenta.RddDbMontoRetiroIngNoRtaAisRea).Value;
                        // Excess withdrawals keep the nullable result and do not call .Value.
                        edsoacc.Rdt_DblExcesoDeRetiros = sdoNoRenta.Sum(p => p.Sdd_DbIngresoExcesoRetiros) + calcNoRenta.RddDbIngresoExcesoRetirosRea;

                        edsoacc.Mdi_Id = iEnajenDetalleLicitacionSdoTotales.Mdi_Id;
                        edsoacc.Cnr_Id = iEnajenDetalleLicitacionSdoTotales.Cnr_Id;
                        
                        lisFinal.Add(edsoacc);
                    }
                }

                // The UnitOfWork is disposed before the list is returned.
                return lisFinal;
            }
            catch (Exception e)
            {
                // The policy handles the error first. The error is then always rethrown wrapped in
                // a SelnoRixException tagged "DAL", so callers only see that type.
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Maps every IPC table row to a TablaIPCdto in the order GetAll yields them. An empty
        /// table gives an empty list.
        /// </summary>
        public static List<TablaIPCdto> ObtieneTablaIPC()
        {
            List<TablaIPCdto> lisFinal = new List<TablaIPCdto>();
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    var tablaIPCs = unitOfWork.ShrT_TablaIPC.GetAll();
                    if (tablaIPCs.Any())
                    {
                        foreach (var tablaIPC in tablaIPCs)
                        {
                            TablaIPCdto dto = new TablaIPCdto();
                            // Null year, IPC or month values become 0, so callers cannot tell a
                            // missing value from a real zero.
                            dto.nAnio = tablaIPC.nAnio.GetValueOrDefault();
                            dto.nIPC = tablaIPC.nIPC.GetValueOrDefault();
                            dto.nMes = tablaIPC.nMes.GetValueOrDefault();
                            lisFinal.Add(dto);
                        }
                    }

                    // Returning inside the using block still disposes the UnitOfWork first.
                    return lisFinal;
                }
            }
            catch (Exception e)
            {
                // As above, the handled exception is always rethrown as a SelnoRixException.
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
