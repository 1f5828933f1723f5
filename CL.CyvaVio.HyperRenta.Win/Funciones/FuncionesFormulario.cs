/*
 * Refreshes the yearly UF, UTM and IPC indicator series from a SOAP parameters service and derives
 * IPC-adjusted amounts and factors from the stored values. ActualizarParametros is the entry
 * point. It updates each series in turn and saves an audit record after each one, then runs the
 * general automations, the balance and donation recalculations, and the FUR table refresh. For
 * each series, ActualizaIndicadores fetches the months, falls back to a built-in list when the
 * call fails, and repeats the last month's value through December before saving. For IPC it also
 * rebuilds the year's IPC factors through GenerarFactorIpc. Errors are routed to the "WIN"
 * exception policy and shown in a message box instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Win.WsParametros;

namespace CL.CyvaVio.HyperRenta.Win.Funciones
{
    /// <summary>
    /// Stateless helpers that read shared state from Program and VarGlobal and delegate storage to
    /// the Bll classes.
    /// </summary>
    static class FuncionesFormulario
    {
        #region Funciones
        /// <summary>
        /// Returns 0 when either argument is null or renders as an empty string. Otherwise it
        /// multiplies the amount by the IPC factor for the date's year and month, rounding half
        /// away from zero. Example: amount 1000 with factor 1.0235 gives 1023.5, which rounds to
        /// 1024.
        /// </summary>
        public static Int64 MontoActualizadoIPC(Object fecha, Object monto)
        {
            if (fecha == null || monto == null)
                return 0;
            if (string.IsNullOrEmpty(fecha.ToString()))
                return 0;
            if (string.IsNullOrEmpty(monto.ToString()))
                return 0;
            var fec = Convert.ToDateTime(fecha);
            var mo = Convert.ToInt64(monto);
            // SingleOrDefault throws if the factor lookup returns more than one row for that year
            // and month.
            var FactorIpc = FactorBll.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, fec.Year, fec.Month).SingleOrDefault();
            var valor = (Convert.ToDecimal(mo) * Convert.ToDecimal(FactorIpc.Valor));
            var str = (Int64)Math.Round(valor, 0, MidpointRounding.AwayFromZero);
            return str;
        }

        /// <summary>
        /// Same guards, arithmetic and rounding as MontoActualizadoIPC, but the factor comes from
        /// ObtenerFactorInicioCert61.
        /// </summary>
        public static Int64 MontoActualizadoIPCCert61(Object fecha, Object monto)
        {
            if (fecha == null || monto == null)
                return 0;
            if (string.IsNullOrEmpty(fecha.ToString()))
                return 0;
            if (string.IsNullOrEmpty(monto.ToString()))
                return 0;
            var fec = Convert.ToDateTime(fecha);
            var mo = Convert.ToInt64(monto);
            var FactorIpc = FactorBll.ObtenerFactorInicioCert61((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, fec.Year, fec.Month).SingleOrDefault();
            var valor = (Convert.ToDecimal(mo) * Convert.ToDecimal(FactorIpc.Valor));
            var str = (Int64)Math.Round(valor, 0, MidpointRounding.AwayFromZero);
            return str;
        }

        /// <summary>
        /// Returns "Accionista" when the connected taxpayer's type id is 2, 4, 5 or 9 and "Socio"
        /// otherwise. The value tested is read from Program.Contribuyente, not from the argument.
        /// </summary>
        public static string ContextoAccionistaSocio(int tipoContrib)
        {
            return (Program.Contribuyente.TipoContrib.IdTipoContrib == 2 ||
                    Program.Contribuyente.TipoContrib.IdTipoContrib == 4 ||
                    Program.Contribuyente.TipoContrib.IdTipoContrib == 5 ||
                    Program.Contribuyente.TipoContrib.IdTipoContrib == 9) ? "Accionista" : "Socio";
        }

        /// <summary>
        /// Type 1 handles UF, 2 handles UTM and 3 handles IPC. Any other value only creates and
        /// closes the client. Any exception escaping the branches is logged and reported as a
        /// parameters-service connection error.
        /// </summary>
        public static void ActualizaIndicadores(int tipoIndicador)
        {
            WsParametros.ServiceSoapClient wsParametro = null;
            try
            {
                // The binding and endpoint are built in code rather than read from configuration.
                // Expect100Continue is a process-wide ServicePointManager setting, so later HTTP
                // requests also skip waiting for a 100-Continue reply.
                var binding = new BasicHttpBinding { Name = "ServiceSoap" };
                ServicePointManager.Expect100Continue = false;
                wsParametro = new WsParametros.ServiceSoapClient(binding, new EndpointAddress("http://parametros.example/webservice/wsparametros/Service.asmx"));
                var lsDto = new List<IndicadorDto>();
                if (tipoIndicador == 1)
                {
                    //UF
                    LstParam lstParam = new LstParam();
                    try
                    {
                        // The request covers months 1 through 12 of 2022 for the series code
                        // passed as the last argument.
                        lstParam = wsParametro.TraerLstTipoParam(1, 2022, 12, 2022, "UF");
                    }
                    catch (Exception ex)
                    {
                        // A service failure is logged and replaced by the built-in list below, so
                        // the update still proceeds with those months.
                        ExceptionPolicy.HandleException(ex, "WIN");
                        var ltsParam = new List<Parametro>
                        {
                            new Parametro {Anio = 2022, Mes = 1, Valor = 31212.65},
                            new Parametro {Anio = 2022, Mes = 2, Valor = 31539.20},
                            new Parametro {Anio = 2022, Mes = 3, Valor = 31727.74},
                            new Parametro {Anio = 2022, Mes = 4, Valor = 32176.49},
                            new Parametro {Anio = 2022, Mes = 5, Valor = 32679.54}
                        };

                        lstParam.Items = ltsParam.ToArray();
                    }
                    if (lstParam.Items.Any())
                    {
                        // The entry with the highest month supplies the value repeated for every
                        // later month of the year.
                        var last = lstParam.Items.OrderBy(p => p.Mes).LastOrDefault();
                        foreach (Parametro t in lstParam.Items)
                        {
                            var dto = WsEntityParametroToDto(t, 1);
                            lsDto.Add(dto);
                        }
                        // Example: if the last month received is 5, months 6 to 12 get copies of
                        // month 5's value, so 12 rows are saved in all.
                        for (int j = last.Mes + 1; j <= 12; j++)
                        {
                            var item = WsEntityParametroToDto(last, 1);
                            item.Mes = j;
                            lsDto.Add(item);
                        }
                        // The received months and the padded months are sent to storage in a
                        // single call.
                        IndicadorBll.ActualizaIndicador(lsDto);
                    }
                    return;
                }
                if (tipoIndicador == 2)
                {
                    //UTM
                    LstParam lstParam = new LstParam();
                    try
                    {
                        // Same fetch, fallback and padding flow as the UF branch, tagged as type
                        // 2.
                        lstParam = wsParametro.TraerLstTipoParam(1, 2022, 12, 2022, "UTM");
                    }
                    catch (Exception ex)
                    {
                        ExceptionPolicy.HandleException(ex, "WIN");
                        var ltsParam = new List<Parametro>
                        {
                            new Parametro {Anio = 2022, Mes = 1, Valor = 54442.00},
                            new Parametro {Anio = 2022, Mes = 2, Valor = 54878.00},
                            new Parametro {Anio = 2022, Mes = 3, Valor = 55537.00},
                            new Parametro {Anio = 2022, Mes = 4, Valor = 55704.00},
                            new Parametro {Anio = 2022, Mes = 5, Valor = 56762.00},
                            new Parametro {Anio = 2022, Mes = 6, Valor = 57557.00}
                        };

                        lstParam.Items = ltsParam.ToArray();
                    }
                    if (lstParam.Items.Any())
                    {
                        var last = lstParam.Items.OrderBy(p => p.Mes).LastOrDefault();
                        foreach (Parametro t in lstParam.Items)
                        {
                            var dto = WsEntityParametroToDto(t, 2);
                            lsDto.Add(dto);
                        }
                        for (int j = last.Mes + 1; j <= 12; j++)
                        {
                            var item = WsEntityParametroToDto(last, 2);
                            item.Mes = j;
                            lsDto.Add(item);
                        }
                        IndicadorBll.ActualizaIndicador(lsDto);
                    }
                    return;
                }

                if (tipoIndicador == 3)
                {
                    //IPC
                    LstParam lstParam = new LstParam();
                    try
                    {
                        // Same flow again, tagged as type 3, with extra steps after saving.
                        lstParam = wsParametro.TraerLstTipoParam(1, 2022, 12, 2022, "IPC");
                    }
                    catch (Exception ex)
                    {
                        ExceptionPolicy.HandleException(ex, "WIN");
                        var ltsParam = new List<Parametro>
                        {
                            new Parametro {Anio = 2022, Mes = 1, Valor = 115.770},
                            new Parametro {Anio = 2022, Mes = 2, Valor = 116.100},
                            new Parametro {Anio = 2022, Mes = 3, Valor = 118.260},
                            new Parametro {Anio = 2022, Mes = 4, Valor = 119.910}         
                        };

                        lstParam.Items = ltsParam.ToArray();
                    }
                    if (lstParam.Items.Any())
                    {
                        var last = lstParam.Items.OrderBy(p => p.Mes).LastOrDefault();
                        foreach (Parametro t in lstParam.Items)
                        {
                            var dto = WsEntityParametroToDto(t, 3);
                            lsDto.Add(dto);
                        }
                        for (int j = last.Mes + 1; j <= 12; j++)
                        {
                            var item = WsEntityParametroToDto(last, 3);
                            item.Mes = j;
                            lsDto.Add(item);
                        }
                        IndicadorBll.ActualizaIndicador(lsDto);
                        // IPC rows are also written to the client-specific indicator store, using
                        // the same padded list.
                        IndicadorBll.ActualizaIndicadorIPCCliente(lsDto);
                    }
                    // This step runs even when no IPC rows were received. It loads the 2022 IPC
                    // factors and recomputes them over the activity months of the taxpayer in
                    // VarGlobal.IdContribuyente, then saves them.
                    var factores = FactorBll.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022);
                    var cont = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                    var tmpFac = GenerarFactorIpc(factores.ToList(), cont.MesInicioActividad, cont.MesTerminoActividad);
                    tmpFac = FactorBll.GuardarFactor(tmpFac, cont.MesInicioActividad, cont.MesTerminoActividad, null, true);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                MessageBox.Show(ResourceSelnoRix.ErrorConexionWsParametro, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Close can itself throw if the channel is faulted; the channel is then aborted
                // instead.
                if (wsParametro != null)
                {
                    // Closing inside finally releases the client on every path, including the
                    // early returns of the UF and UTM branches.
                    try
                    {
                        wsParametro.Close();
                    }
                    catch (Exception)
                    {
                        wsParametro.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Pads the stored series without calling the web service. It reads the type's 2022 rows
        /// and saves copies of the last month's value for each later month. Nothing is written when
        /// no rows are stored, and errors show the same connection message.
        /// </summary>
        public static void ActualizaIndicadoresIniciales(int tipoIndicador)
        {
            try
            {
                var entList = IndicadorBll.ObtenerIndicador(tipoIndicador, 2022);
                if (entList.Any())
                {
                    var lsDto = new List<IndicadorDto>();
                    var last = entList.OrderBy(p => p.Mes).LastOrDefault();
                    for (int j = last.Mes + 1; j <= 12; j++)
                    {
                        var item = new IndicadorDto();
                        item.Tipo = tipoIndicador;
                        item.Anio = last.Anio;
                        item.Mes = j;
                        item.Valor = Convert.ToDecimal(last.Valor);
                        lsDto.Add(item);
                    }
                    IndicadorBll.ActualizaIndicador(lsDto);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                MessageBox.Show(ResourceSelnoRix.ErrorConexionWsParametro, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies year, month and value from a service row into an IndicadorDto, converting the
        /// value to decimal.
        /// </summary>
        static IndicadorDto WsEntityParametroToDto(Parametro ent, int tipoIndicador)
        {
            var dto = new IndicadorDto();
            dto.Tipo = tipoIndicador;
            dto.Anio = ent.Anio;
            dto.Mes = ent.Mes;
            dto.Valor = Convert.ToDecimal(ent.Valor);
            return dto;
        }

        /// <summary>
        /// Mutates the given factors in place and returns the same list. The base is the IPC
        /// indicator for December 2021. The current IPC is the 2022 indicator for the month before
        /// mesTermino, or 1.000 if that month is missing. Every factor is rounded to 3 decimals
        /// half away from zero and floored at 1.000.
        /// </summary>
        public static List<FactorDto> GenerarFactorIpc(List<FactorDto> list, int mesInicio, int mesTermino)
        {
            var factorIpcGen = IndicadorBll.ObtenerIndicador(3, 2021, 12).SingleOrDefault().Valor;
            // Example: with mesTermino 12 the current IPC is November's value. With mesTermino 1
            // the month is 0, no row matches, and the current IPC stays 1.000.
            var mesTerDesfasado = mesTermino - 1;
            var indicadorAnioActual = IndicadorBll.ObtenerIndicador(3, 2022);
            var ipcActual = 1.000m;
            // SingleOrDefault throws if two stored rows share that month.
            var tmpData = indicadorAnioActual.Where(p => p.Mes == mesTerDesfasado).SingleOrDefault();
            if (tmpData != null)
                ipcActual = tmpData.Valor;
            foreach (var item in list.OrderBy(p => p.Mes))
            {
                // Month 1 compares the current IPC against the December 2021 base.
                if (item.Mes == 1)
                {
                    var valor = ipcActual / factorIpcGen;
                    if (valor < 1.000m)
                        valor = 1.000m;
                    item.Valor = Decimal.Round(valor, 3, MidpointRounding.AwayFromZero);
                }
                // Months 2 up to mesTermino, from mesInicio on, divide the current IPC by the
                // previous month's IPC. Example: 125.000 / 119.910 = 1.04245, stored as 1.042.
                if (item.Mes > 1 && item.Mes <= mesTermino && item.Mes >= mesInicio)
                {
                    var out1 = 1.000m;
                    // When the previous month has no indicator, the factor stays at 1.000.
                    var fa = indicadorAnioActual.Where(p => p.Mes == item.Mes - 1).SingleOrDefault();
                    if (fa != null)
                        out1 = ipcActual / fa.Valor;
                    if (out1 < 1.000m)
                        out1 = 1.000m;
                    item.Valor = Decimal.Round(out1, 3, MidpointRounding.AwayFromZero);
                }
                // These checks run after the month 1 branch, so they override it. When mesInicio
                // is above 1, month 1 also ends at 1.000, as do all months outside the activity
                // range.
                if (item.Mes > mesTermino)
                    item.Valor = 1.000m;
                if (item.Mes < mesInicio)
                    item.Valor = 1.000m;
                
            }
            return list;
        }

        /// <summary>
        /// The order matters: indicators are refreshed before the automations and recalculations
        /// that read them. ActualizaIndicadores catches its own errors, so each audit row is saved
        /// even when its update failed.
        /// </summary>
        public static void ActualizarParametros()
        {
            // Ingresa tres Indicadores (UF, UTM, IPC) y auditoria correspondiente
            ActualizaIndicadores(1);
            // Each audit row uses module 5 and action 2, with the connected user's id and login.
            // Only the functionality code changes between the three rows.
            var auditoria1 = new AuditoriaDto();
            auditoria1.TipoModulo = 5;
            auditoria1.TipoFuncionalidad = 43; //TipoFuncionalidad UF
            auditoria1.TipoAccion = 2;
            auditoria1.IdUsuario = Program.UsrConectado.UsrIdUsuario;
            auditoria1.Usuario = Program.UsrConectado.UsrLogin;
            auditoria1.NodoDescripcion = null;
            AuditoriaBll.GuardarAuditoria(auditoria1);


            ActualizaIndicadores(2);
            var auditoria2 = new AuditoriaDto();
            auditoria2.TipoModulo = 5;
            auditoria2.TipoFuncionalidad = 55; //TipoFuncionalidad UTM
            auditoria2.TipoAccion = 2;
            auditoria2.IdUsuario = Program.UsrConectado.UsrIdUsuario;
            auditoria2.Usuario = Program.UsrConectado.UsrLogin;
            auditoria2.NodoDescripcion = null;
            AuditoriaBll.GuardarAuditoria(auditoria2);


            ActualizaIndicadores(3);
            var auditoria3 = new AuditoriaDto();
            auditoria3.TipoModulo = 5;
            auditoria3.TipoFuncionalidad = 26; //TipoFuncionalidad IPC
            auditoria3.TipoAccion = 2;
            auditoria3.IdUsuario = Program.UsrConectado.UsrIdUsuario;
            auditoria3.Usuario = Program.UsrConectado.UsrLogin;
            auditoria3.NodoDescripcion = null;
            AuditoriaBll.GuardarAuditoria(auditoria3);


            //Automatizaciones
            Automatizacion.ActualizacionGeneral();

            //Actualizaciones disponibles si contribuyente utiliza Donaciones Plus
            if (VarGlobal.DonacionesPlus)
            {
                //Actualiza Res Balance
                ResBalanceBll.ActualizarResBalance();

                //Calculo de donaciones tipo Plus
                DonacionBll.CalculoDonacionesFull(new DonacionesCalculoDto());
            }
            else
            {
                //Actualiza Res Balance
                ResBalanceBll.ActualizarResBalance();
                //Calculo de donaciones tipo Basica
                DonacionBll.CalculoDonacionesBasico();
            }

            // FUR tables are cleared and their detail rebuilt for every regime except "14 D8".
            // Deletion comes first, so the update starts from empty tables.
            if (VarGlobal.TipoRegimenContribuyente != "14 D8")
            {
                CargaInicialFurBll.EliminaTablasFurRea();
                CargaInicialFurBll.ActualizaDetallesRea();
            }

        }
        #endregion
    }
}
