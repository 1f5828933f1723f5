/*
 * Works out the voluntary IDPC step for withdrawals and dividends that carry no credit, grouped
 * per person, and then splits the payment and credit back across the source items.
 * DeterminaImpuestoVoluntario reads the dependency flags from RreeBll and loads the uncredited
 * withdrawals, dividends, or both. It indexes each item by a variation factor between the item's
 * date and the last day of the contributor's month MesTerminoActividad, then returns one
 * DetIdpcVolDto per person with the summed amount. ProcesoImpuestoVoluntario takes such a list,
 * stores the overall record through IdpcVoluntarioBll and writes audit entries. When rows exist,
 * it runs the per-person composition that splits each row's paid amount and credit over the source
 * items in proportion to their indexed totals and saves them with adjustment entries. All methods
 * are static; the contributor comes from VarGlobal.IdContribuyente and each public method reads
 * the flags itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// Holds only static methods and no fields, so every call works from data loaded through the
    /// DAL and BLL classes and from the global contributor id.
    /// </summary>
    public class SubCalculoMotorBll
    {
        #region Impuesto Voluntario UTT
        /// <summary>
        /// Metodo que busca los datos ingresados Impuesto Voluntario (Valores de Actualizacion)
        /// </summary>
        /// <param name="tipoRegimen"></param>
        /// <returns></returns>
        public static List<DetIdpcVolDto> DeterminaImpuestoVoluntario(string tipoRegimen)
        {
            // Starts empty, so a call with both flags unset returns an empty list rather than
            // null.
            List<DetIdpcVolDto> listImptoVol = new List<DetIdpcVolDto>();
            var dependencias = RreeBll.CheckDependencias();
            // Only a true ChkRetiro replaces the empty list with the withdrawal rows; when it is
            // off, the dividend rows alone end up in the starting list. A person found in both
            // sources ends with one row from each, not a merged row.
            if (dependencias.ChkRetiro == true) listImptoVol = SubCalculoMotorBll.DeterminaImpuestoVoluntarioRetiros(tipoRegimen);
            // When both flags are set, the dividend rows are appended to the withdrawal rows.
            if (dependencias.ChkDividendo == true) listImptoVol.AddRange(SubCalculoMotorBll.DeterminaImpuestoVoluntarioDividendos(tipoRegimen));
            // Returning early skips the total below when neither source produced a row.
            if (!listImptoVol.Any()) return listImptoVol;
            // Total of the per-person amounts across both sources, with a null amount counting as
            // 0.
            long montoTotalSinCredito = listImptoVol.Sum(p => p.MontoCredAfectosSin.GetValueOrDefault());
            // When the total is nonzero, MontoCredIdpcSinResConDev is set to 0 on every row; with
            // a zero total the rows keep whatever value a new DetIdpcVolDto starts with. Example:
            // row amounts 100 and -100 sum to 0, so the field is left untouched.
            if (montoTotalSinCredito != 0)
                foreach (var imp in listImptoVol) imp.MontoCredIdpcSinResConDev = 0;
            return listImptoVol;
        }
        /// <summary>
        /// Metodo que busca los datos ingresados Impuesto Voluntario
        /// </summary>
        /// <param name="tipoRegimen"></param>
        /// <returns></returns>
        private static List<DetIdpcVolDto> DeterminaImpuestoVoluntarioRetiros(string tipoRegimen)
        {    
            // Loads every uncredited withdrawal with no regime or person filter, unlike the
            // overload used during composition. A null result skips both loops below and yields an
            // empty list.
            List<RetirosDto> listRetiros = RetirosDal.CargaRetirosSinCredito();
            ContribuyenteDto contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
            // fecha is the last day of month MesTerminoActividad in the fixed year: with 6,
            // inicioMes is 7 and the day before the 1st of month 7 is the last day of month 6. A
            // value of 12 gives 13 and takes the year-end branch; 0 gives the last day of the
            // preceding year, and anything below 0 makes the DateTime constructor throw.
            int inicioMes = contrib.MesTerminoActividad + 1;
            DateTime fecha = inicioMes > 12 ? new DateTime(2022, 12, 31) : new DateTime(2022, inicioMes, 1).AddDays(-1);
            // Declared outside the loop, so when no variation is found for an item it keeps the
            // factor of the previous item, and stays 0 for the first one.
            decimal ipcUf = 0;
            if(listRetiros!=null)
            foreach (RetirosDto item in listRetiros.OrderBy(x => x.Fecha))
            {
                // SingleOrDefault gives null when the lookup returns nothing and throws when it
                // returns more than one entry.
                VarIpcDto VarUf = VariacionBll.ObtenerVariacion(item.Fecha, fecha, false).SingleOrDefault();
                if (VarUf!=null) ipcUf = VarUf.Valor;
                
                // For regimes 14 A and 14 G only the Ddan and Rai amounts are indexed; the Anio
                // and NoImp amounts are just rounded to whole units. Example with ipcUf 1.05: Rai
                // 1000 becomes 1050 while RaiAnio 1000 stays 1000.
                if (tipoRegimen.In("14 A", "14 G"))
                {
                    // Convert.ToDecimal turns a null amount into 0, so after this step every field
                    // holds a value. Items are changed in place and only feed the per-person sums
                    // below; nothing is saved here.
                    item.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdan) * ipcUf, 0));
                    item.SinCreditoRai = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRai) * ipcUf, 0));
                    item.SinCreditoRaiAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRaiAnio), 0));
                    item.SinCreditoDdanAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdanAnio), 0));
                    item.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoNoImp), 0));
                }
                else
                {
                    // Any other regime indexes all five amounts. Example with ipcUf 1.05: RaiAnio
                    // 1000 becomes 1050. With a factor of 0, every amount becomes 0.
                    item.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdan) * ipcUf, 0));
                    item.SinCreditoRai = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRai) * ipcUf, 0));
                    item.SinCreditoRaiAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRaiAnio) * ipcUf, 0));
                    item.SinCreditoDdanAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdanAnio) * ipcUf, 0));
                    item.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoNoImp) * ipcUf, 0));
                }
            }            

            List<DetIdpcVolDto> listImptoVol = new List<DetIdpcVolDto>();
            // Collects the PerId of every withdrawal, repeats included; Distinct in the loop below
            // leaves one pass per person.
            var listPersona = new List<int>();
            if (listRetiros != null && listRetiros.Any())
            {
                var listRetirosPer = listRetiros.Select(x => x.PerId).ToList();                
                foreach (int item in listRetirosPer) listPersona.Add(item);
            }
            if (listPersona != null && listPersona.Any())
            {
                foreach (var perId in listPersona.Distinct())
                {
                    // Sum of the five indexed amounts over all of that person's withdrawals.
                    // Example: two items whose amounts add to 1050 and 300 give 1350.
                    long credIdpcVolSuma = listRetiros.Where(x => x.PerId == perId).Sum(x => x.SinCreditoDdan.GetValueOrDefault() + x.SinCreditoRai.GetValueOrDefault() + x.SinCreditoRaiAnio.GetValueOrDefault() + x.SinCreditoDdanAnio.GetValueOrDefault() + x.SinCreditoNoImp.GetValueOrDefault());

                    FiltroDto filtroPer = new FiltroDto();
                    filtroPer.IdPer = perId;
                    // The lookup may return several PersonaDto entries; each becomes its own row
                    // carrying the same sum. A person with no entry produces no row, so that
                    // person's amount does not reach the result.
                    List<PersonaDto> listPersonaLeg = PersonaBll.ObtenerPersona(filtroPer);

                    if (listPersonaLeg != null && listPersonaLeg.Any())
                        foreach (var per in listPersonaLeg)
                        {
                            DetIdpcVolDto detImpVol = new DetIdpcVolDto();
                            detImpVol.Rut = per.Rut;
                            detImpVol.RutDv = per.RutDv;
                            detImpVol.NombrePersona = per.NombreBusqueda;
                            // This per-person total is what DeterminaImpuestoVoluntario adds up to
                            // decide whether to clear the credit field.
                            detImpVol.MontoCredAfectosSin = credIdpcVolSuma;
                            detImpVol.TipoPersonaGlosa = per.TipoPersonaGlosa;
                            detImpVol.TipoPersona = per.TipoPersona;
                            // PerId ties the row back to its source items when the composition
                            // methods reload them by person.
                            detImpVol.PerId = perId;
                            listImptoVol.Add(detImpVol);
                        }
                }
            }
            return listImptoVol;
        }
        /// <summary>
        /// Metodo que busca los datos ingresados Impuesto Voluntario
        /// </summary>
        /// <param name="tipoRegimen"></param>
        /// <returns></returns>
        private static List<DetIdpcVolDto> DeterminaImpuestoVoluntarioDividendos(string tipoRegimen)
        {
            // Same flow as the withdrawal version, but over uncredited dividends loaded with no
            // regime or person filter.
            List<DividendoDto> listDividendo = DividendosDal.CargaDividendoSinCredito();
            ContribuyenteDto contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
            int inicioMes = contrib.MesTerminoActividad + 1;
            // Same month rule as for withdrawals, recomputed from a fresh contributor load.
            DateTime fecha = inicioMes > 12 ? new DateTime(2022, 12, 31) : new DateTime(2022, inicioMes, 1).AddDays(-1);
            // As with withdrawals, the factor carries over to an item whose variation is missing,
            // and starts at 0.
            decimal ipcUf = 0;
            if(listDividendo!=null)
            foreach (DividendoDto item in listDividendo.OrderBy(x => x.Fecha))
            {
                VarIpcDto VarUf = VariacionBll.ObtenerVariacion(item.Fecha, fecha, false).SingleOrDefault();
                if (VarUf != null) ipcUf = VarUf.Valor;
                // Same split as for withdrawals: under 14 A and 14 G only Ddan and Rai are
                // indexed, and the other three amounts are only rounded.
                if (tipoRegimen.In("14 A", "14 G"))
                {
                    item.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdan) * ipcUf, 0));
                    item.SinCreditoRai = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRai) * ipcUf, 0));
                    item.SinCreditoRaiAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRaiAnio), 0));
                    item.SinCreditoDdanAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdanAnio), 0));
                    item.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoNoImp), 0));
                }
                else
                {
                    item.SinCreditoDdan = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdan) * ipcUf, 0));
                    item.SinCreditoRai = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRai) * ipcUf, 0));
                    item.SinCreditoRaiAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoRaiAnio) * ipcUf, 0));
                    item.SinCreditoDdanAnio = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoDdanAnio) * ipcUf, 0));
                    item.SinCreditoNoImp = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.SinCreditoNoImp) * ipcUf, 0));
                }
            }

            List<DetIdpcVolDto> listImptoVol = new List<DetIdpcVolDto>();
            var listPersona = new List<int>();
            if (listDividendo != null && listDividendo.Any())
            {
                var listDividendoPer = listDividendo.Select(x => x.PerId).ToList();
                // Gathers every dividend's PerId; repeats are removed by Distinct in the loop
                // below.
                foreach (int item in listDividendoPer) listPersona.Add(item);
            }
            if (listPersona != null && listPersona.Any())
            {
                foreach (var perId in listPersona.Distinct())
                {
                    // Per-person dividend total, kept as a separate row from any withdrawal row
                    // for the same person.
                    long credIdpcVolSuma = listDividendo.Where(x => x.PerId == perId).Sum(x => x.SinCreditoDdan.GetValueOrDefault() + x.SinCreditoRai.GetValueOrDefault() + x.SinCreditoRaiAnio.GetValueOrDefault() + x.SinCreditoDdanAnio.GetValueOrDefault() + x.SinCreditoNoImp.GetValueOrDefault());
                    FiltroDto filtroPer = new FiltroDto();
                    filtroPer.IdPer = perId;
                    List<PersonaDto> listPersonaLeg = PersonaBll.ObtenerPersona(filtroPer);

                    // Each PersonaDto found yields one row with the same sum; if none is found,
                    // that person's dividends yield no row.
                    if (listPersonaLeg != null && listPersonaLeg.Any())
                        foreach (var per in listPersonaLeg)
                        {
                            DetIdpcVolDto detImpVol = new DetIdpcVolDto();
                            detImpVol.Rut = per.Rut;
                            detImpVol.RutDv = per.RutDv;
                            detImpVol.NombrePersona = per.NombreBusqueda;
                            detImpVol.MontoCredAfectosSin = credIdpcVolSuma;
                            detImpVol.TipoPersonaGlosa = per.TipoPersonaGlosa;
                            detImpVol.TipoPersona = per.TipoPersona;
                            detImpVol.PerId = perId;
                            listImptoVol.Add(detImpVol);
                        }
                }
            }
            return listImptoVol;
        }

        /// <summary>
        /// Metodo que guarda los datos ingresados Impuesto Voluntario
        /// </summary>
        /// <param name="listImptoVol"></param>
        /// <param name="usrConectado"></param><param name="tipoRegimen"></param>
        public static void ProcesoImpuestoVoluntario(List<DetIdpcVolDto> listImptoVol, UsuarioDto usrConectado, string tipoRegimen)
        {
            // listImptoVol must not be null, since Any throws on null. An empty list sets the
            // stored base and payment to 0 and logs one PROCESO audit entry, without running any
            // composition.
            if (!listImptoVol.Any())
            {
                // Reads the stored record first, so the fields not set here are saved back as they
                // were.
                DetIdpcVolDto idpcVol = IdpcVoluntarioBll.ObtenerIdpcVol(false);
                idpcVol.CivBaseIdpcAnioActual = 0;
                idpcVol.MontoPago = 0;
                IdpcVoluntarioBll.GuardarIdpcVol(idpcVol);

                AuditoriaDto auditoria = new AuditoriaDto();
                auditoria.TipoModulo = (int)ModuloGeneral.INFORME_DDJJ;
                auditoria.TipoFuncionalidad = (int)FuncionalidadModGeneral.IDPC_VOL;
                auditoria.TipoAccion = (int)TipoAccion.PROCESO;
                // The audit entry takes the user id and login from usrConectado, so it must not be
                // null.
                auditoria.IdUsuario = usrConectado.UsrIdUsuario;
                auditoria.Usuario = usrConectado.UsrLogin;
                auditoria.NodoDescripcion = null;
                AuditoriaBll.GuardarAuditoria(auditoria);
            }
            else
            {
                DetIdpcVolDto idpcVol = IdpcVoluntarioBll.ObtenerIdpcVol(false);
                // The payment total is the sum of MontoPagoDistribuido over all rows. It is set
                // before CalculoPagoIdpc, which receives the record by ref.
                idpcVol.MontoPago = listImptoVol.Sum(p => p.MontoPagoDistribuido);
                // The list and the record pass through local copies to CalculoPagoIdpc by ref and
                // are read back. If it replaces either object, the save and the composition below
                // use the replacement.
                var listImptoVol2 = listImptoVol;
                var idpcVol2 = idpcVol;
                IdpcVoluntarioBll.CalculoPagoIdpc(ref listImptoVol2, ref idpcVol2, tipoRegimen);
                listImptoVol = listImptoVol2;
                idpcVol = idpcVol2;
                // The stored base takes the MontoBaseImponible that CalculoPagoIdpc left on the
                // record.
                idpcVol.CivBaseIdpcAnioActual = idpcVol.MontoBaseImponible;
                IdpcVoluntarioBll.GuardarIdpcVol(idpcVol);

                AuditoriaDto auditoria = new AuditoriaDto();
                auditoria.TipoModulo = (int)ModuloGeneral.INFORME_DDJJ;
                auditoria.TipoFuncionalidad = (int)FuncionalidadModGeneral.IDPC_VOL;
                auditoria.TipoAccion = (int)TipoAccion.PROCESO;
                auditoria.IdUsuario = usrConectado.UsrIdUsuario;
                auditoria.Usuario = usrConectado.UsrLogin;
                auditoria.NodoDescripcion = null;
                AuditoriaBll.GuardarAuditoria(auditoria);

                //process y save data UTT
                var dependencias = RreeBll.CheckDependencias();
                // Composition runs after the save and reads MontoPagoDistribuido and
                // MontoCredIdpcSinResConDev from each row as CalculoPagoIdpc left them. Each
                // composition method walks every row in the list, whichever source built it.
                if (dependencias.ChkRetiro == true) DeterminaComposicionImptoVoluntarioRetiros(listImptoVol, tipoRegimen);
                if (dependencias.ChkDividendo== true) DeterminaComposicionImptoVoluntarioDividendos(listImptoVol, tipoRegimen);
                // A second audit entry, for COMPOSICION_UTT with action GUARDAR, is written only
                // when at least one composition ran.
                if (dependencias.ChkRetiro == true || dependencias.ChkDividendo == true)
                {
                    AuditoriaDto auditoriaUtt = new AuditoriaDto();
                    auditoriaUtt.TipoModulo = (int)ModuloGeneral.INFORME_DDJJ;
                    auditoriaUtt.TipoFuncionalidad = (int)FuncionalidadModGeneral.COMPOSICION_UTT;
                    auditoriaUtt.TipoAccion = (int)TipoAccion.GUARDAR;
                    auditoriaUtt.IdUsuario = usrConectado.UsrIdUsuario;
                    auditoriaUtt.Usuario = usrConectado.UsrLogin;
                    auditoriaUtt.NodoDescripcion = null;
                    AuditoriaBll.GuardarAuditoria(auditoriaUtt);
                }
            }
        }

        /// <summary>
        /// Splits each row's paid amount and credit across that person's withdrawals and saves
        /// them. It makes two passes per row: the first sets each item's indexed SinCredito and the
        /// person total, and the second turns each item's share of that total into credit figures
        /// for the whole item and for each component.
        /// </summary>
        private static void DeterminaComposicionImptoVoluntarioRetiros(List<DetIdpcVolDto> listImptoVol, string tipoRegimen)
        {
            // Created once per call, so adjustment entries pile up across rows, and each save
            // below receives every entry gathered so far.
            List<AjusteSituacionTributariaDto> listAjSitTriIdpc = new List<AjusteSituacionTributariaDto>();

            // Null or empty input returns before any loading or saving.
            if (listImptoVol == null || !listImptoVol.Any()) return;
            foreach (DetIdpcVolDto item in listImptoVol)
            {
                decimal montoCruceDdanSuma = 0;
                // Reloaded for every row by regime and person, so these items come fresh from the
                // store; they are not the ones indexed in DeterminaImpuestoVoluntarioRetiros.
                List<RetirosDto> listRetiros = RetirosDal.CargaRetirosSinCredito(tipoRegimen, item.PerId);
                // The contributor and fecha are reloaded for every row and follow the same month
                // rule as in the determination step.
                ContribuyenteDto contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                int inicioMes = contrib.MesTerminoActividad + 1;
                DateTime fecha = inicioMes > 12 ? new DateTime(2022, 12, 31) : new DateTime(2022, inicioMes, 1).AddDays(-1);
                // In this first pass the factor carries over between items as in the determination
                // step, but here the items are visited in load order, not sorted by date.
                decimal ipcUf = 0;
                if (listRetiros != null && listRetiros.Any())
                {
                    foreach (RetirosDto item2 in listRetiros)
                    {
                        VarIpcDto VarUf = VariacionBll.ObtenerVariacion(item2.Fecha, fecha, false).SingleOrDefault();
                        if (VarUf != null) ipcUf = VarUf.Valor;
                        // An item is skipped while the factor is 0: it keeps its loaded SinCredito
                        // and adds nothing to montoCruceDdanSuma.
                        if (ipcUf != 0)
                        {
                            // The indexed Rai and Ddan go into the separate Calculo fields, so
                            // SinCreditoRai and SinCreditoDdan keep their loaded amounts for the
                            // second pass.
                            item2.SinCreditoRaiCalculo = Convert.ToInt64(Math.Round(Convert.ToDecimal(item2.SinCreditoRai) * ipcUf, 0));
                            item2.SinCreditoDdanCalculo = Convert.ToInt64(Math.Round(Convert.ToDecimal(item2.SinCreditoDdan) * ipcUf, 0));
                            //I.Valor Total Determinado por Retiros
                            if (Extensiones.In(tipoRegimen.ToUpper(), "14 A", "14 G"))
                            {
                                item2.SinCredito = (item2.SinCreditoRaiCalculo.GetValueOrDefault() + item2.SinCreditoRaiAnio.GetValueOrDefault() + item2.SinCreditoDdanCalculo.GetValueOrDefault() + item2.SinCreditoDdanAnio.GetValueOrDefault() + item2.SinCreditoNoImp.GetValueOrDefault());
                                montoCruceDdanSuma = montoCruceDdanSuma + (item2.SinCreditoRaiCalculo.GetValueOrDefault() + item2.SinCreditoRaiAnio.GetValueOrDefault() + item2.SinCreditoDdanCalculo.GetValueOrDefault() + item2.SinCreditoDdanAnio.GetValueOrDefault() + item2.SinCreditoNoImp.GetValueOrDefault());
                            }
                            else
                            {
                                // Outside "14 A" and "14 G", the nominal amounts are summed and
                                // multiplied by ipcUf once.
                                item2.SinCredito = Convert.ToInt64(Math.Round(Convert.ToDecimal(item2.SinCreditoRai.GetValueOrDefault() + item2.SinCreditoRaiAnio.GetValueOrDefault() + item2.SinCreditoDdan.GetValueOrDefault() + item2.SinCreditoDdanAnio.GetValueOrDefault() + item2.SinCreditoNoImp.GetValueOrDefault()) * ipcUf, 0));
                                // The person total rounds each item's product separately before
                                // adding. Example with ipcUf 1.02: item sums 1000 and 500 add 1020
                                // and 510, for 1530.
                                montoCruceDdanSuma = montoCruceDdanSuma + Math.Round(((item2.SinCreditoRai.GetValueOrDefault() + item2.SinCreditoRaiAnio.GetValueOrDefault() + item2.SinCreditoDdan.GetValueOrDefault() + item2.SinCreditoDdanAnio.GetValueOrDefault() + item2.SinCreditoNoImp.GetValueOrDefault())*ipcUf), 0);
                            }                            
                        }
                    }
                }

                if (listRetiros != null && listRetiros.Any())
                {
                    foreach (RetirosDto item2 in listRetiros)
                    {
                            // The factor is reset for every item in this pass, so a missing
                            // variation gives 0 and selects the else branch instead of reusing a
                            // previous value.
                            ipcUf = 0;
                            VarIpcDto VarUf = VariacionBll.ObtenerVariacion(item2.Fecha, fecha, false).SingleOrDefault();
                            if (VarUf != null) ipcUf = VarUf.Valor;
                            decimal porcientoSinCredito = 0;
                            // An item's share is its SinCredito over the person total. A total of
                            // 0 or less leaves every share at 0, so no payment or credit is
                            // assigned. Example: SinCredito 600 and 400 of 1000 give shares 0.6
                            // and 0.4.
                            if (montoCruceDdanSuma > 0) porcientoSinCredito = (decimal)item2.SinCredito / montoCruceDdanSuma;
                            // The row's paid amount and credit are split by that share and rounded
                            // per item. Example: MontoPagoDistribuido 250 gives 150 and 100; a
                            // credit of 75 gives 45 and 30. Because each item is rounded
                            // separately, the parts can differ from the row figure by a unit.
                            long creditoPropSuma = (long)Math.Round((porcientoSinCredito * Convert.ToDecimal(item.MontoPagoDistribuido)), 0);
                            long creditoSinRealIdpc = (long)Math.Round((porcientoSinCredito * Convert.ToDecimal(item.MontoCredIdpcSinResConDev)), 0);                            

                            decimal porDdan = 0;
                            decimal porRai = 0;
                            decimal porDdanAnio = 0;
                            decimal porRaiAnio = 0;
                            decimal porNoImp = 0;
                            // Component ratios divide each stored component by the item's
                            // SinCredito. A component of 0 or below, or a SinCredito of 0 or
                            // below, keeps its ratio at 0 and so receives no part of the payment
                            // or credit.
                            if (Convert.ToDecimal(item2.SinCredito) > 0)
                            {
                                if (item2 != null && item2.SinCreditoDdan > 0) porDdan = (decimal)item2.SinCreditoDdan / Convert.ToDecimal(item2.SinCredito);
                                if (item2 != null && item2.SinCreditoRai > 0) porRai = (decimal)item2.SinCreditoRai / Convert.ToDecimal(item2.SinCredito);
                                if (item2 != null && item2.SinCreditoDdanAnio > 0) porDdanAnio = (decimal)item2.SinCreditoDdanAnio / Convert.ToDecimal(item2.SinCredito);
                                if (item2 != null && item2.SinCreditoRaiAnio > 0) porRaiAnio = (decimal)item2.SinCreditoRaiAnio / Convert.ToDecimal(item2.SinCredito);
                                if (item2 != null && item2.SinCreditoNoImp > 0) porNoImp = (decimal)item2.SinCreditoNoImp / Convert.ToDecimal(item2.SinCredito);
                            }
                            // Both branches assign the same totals and the same Rai and Ddan
                            // figures; only this nonzero-factor branch also sets
                            // Acum01NoRestConDevDdan.
                            if (ipcUf != 0)
                            {
                                // The paid share lowers SinCredito. ConCreditoIDPCVoluntario and
                                // CreditoIdpc are overwritten, while AcumNoRestConDev2020 adds the
                                // credit share to its loaded value.
                                item2.SinCredito = item2.SinCredito - (long)Math.Round(Convert.ToDecimal(creditoPropSuma), 0);
                                item2.CreditoIdpc = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc), 0);
                                item2.AcumNoRestConDev2020 = item2.AcumNoRestConDev2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc), 0);
                                item2.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(creditoPropSuma), 0);
                                //RAI
                                item2.SinCreditoRai = item2.SinCreditoRai + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0) * -1;
                                item2.CreditoIdpcRai = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                                item2.AcumNoRestConDevRai2020 = item2.AcumNoRestConDevRai2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                                item2.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0);
                                //DDAN
                                item2.SinCreditoDdan = item2.SinCreditoDdan + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0) * -1;
                                item2.CreditoIdpcDdan = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                                item2.Acum01NoRestConDevDdan = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                                item2.AcumNoRestConDevDdan2020 = item2.AcumNoRestConDevDdan2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                                item2.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0);
                            }
                            else
                            {
                                item2.SinCredito = item2.SinCredito - creditoPropSuma;                                
                                item2.AcumNoRestConDev2020 = item2.AcumNoRestConDev2020 + creditoSinRealIdpc;
                                item2.ConCreditoIDPCVoluntario = creditoPropSuma;
                                item2.CreditoIdpc = creditoSinRealIdpc;
                                //RAI
                                item2.SinCreditoRai = item2.SinCreditoRai + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0) * -1;
                                item2.AcumNoRestConDevRai2020 = item2.AcumNoRestConDevRai2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                                item2.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0);
                                item2.CreditoIdpcRai = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                                //DDAN
                                item2.SinCreditoDdan = item2.SinCreditoDdan + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0) * -1;
                                item2.AcumNoRestConDevDdan2020 = item2.AcumNoRestConDevDdan2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                                item2.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0);
                                item2.CreditoIdpcDdan = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                            }
                            //DDAN Año
                            item2.SinCreditoDdanAnio = item2.SinCreditoDdanAnio + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdanAnio, 0) * -1;
                            item2.AcumNoRestConDevDdanAnio2020 = item2.AcumNoRestConDevDdanAnio2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdanAnio, 0);                                           
                            item2.CreditoIdpcDdanAnio = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdanAnio, 0);
                            item2.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdanAnio, 0);
                            //RAI Año
                            item2.SinCreditoRaiAnio = item2.SinCreditoRaiAnio + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRaiAnio, 0) * -1;
                            item2.AcumNoRestConDevRaiAnio2020 = item2.AcumNoRestConDevRaiAnio2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRaiAnio, 0);
                            item2.CreditoIdpcRaiAnio = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRaiAnio, 0);
                            item2.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRaiAnio, 0);
                            //NoImp
                            item2.SinCreditoNoImp = item2.SinCreditoNoImp + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porNoImp, 0) * -1;
                            item2.CreditoIdpcNoImp = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porNoImp, 0);
                            item2.AcumNoRestConDevNoImp2020 = item2.AcumNoRestConDevNoImp2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porNoImp, 0);
                            item2.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porNoImp, 0);
                            /*--------Agregado de credito a Otro Exceso--------*/
                            if (creditoSinRealIdpc > 0)
                            {
                                AjusteSituacionTributariaDto checkAuxOtroExceso = new AjusteSituacionTributariaDto
                                {
                                    Id = item2.DtrId,
                                    MontoInicial = item2.CreditoIdpcDdan.GetValueOrDefault() + item2.CreditoIdpcRai.GetValueOrDefault(),
                                    MontoFinal = item2.CreditoIdpcDdanAnio.GetValueOrDefault() + item2.CreditoIdpcRaiAnio.GetValueOrDefault() + item2.CreditoIdpcNoImp.GetValueOrDefault(),
                                    Origen = 1
                                };
                                listAjSitTriIdpc.Add(checkAuxOtroExceso);
                            }
                    }
                }

                // Saved once per row, with this row's items and the adjustment list built up so
                // far; the call is made even when the reload returned no items.
                RetirosDal.GuardarRetirosIdpc(listRetiros, tipoRegimen, listAjSitTriIdpc);
            }
        }

        /// <summary>
        /// Same two-pass split as for withdrawals, applied to that person's dividends and saved
        /// through DividendosDal.
        /// </summary>
        private static void DeterminaComposicionImptoVoluntarioDividendos(List<DetIdpcVolDto> listImptoVol, string tipoRegimen)
        {
            List<AjusteSituacionTributariaDto> listAjSitTriIdpc = new List<AjusteSituacionTributariaDto>();
            if (listImptoVol == null || !listImptoVol.Any()) return;
            foreach (DetIdpcVolDto item in listImptoVol)
            {
                // Kept as a long; each item's product is rounded before it is added, as in the
                // withdrawal version.
                long montoCruceDdanSuma = 0;
                List<DividendoDto> listDiv = DividendosDal.CargaDividendoSinCredito(tipoRegimen, item.PerId);
                ContribuyenteDto contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                int inicioMes = contrib.MesTerminoActividad + 1;
                DateTime fecha = inicioMes > 12 ? new DateTime(2022, 12, 31) : new DateTime(2022, inicioMes, 1).AddDays(-1);
                decimal ipcUf = 0;
                if (listDiv != null && listDiv.Any())
                {
                    foreach (DividendoDto itemd in listDiv)
                    {
                        VarIpcDto VarUf = VariacionBll.ObtenerVariacion(itemd.Fecha, fecha, false).SingleOrDefault();
                        if (VarUf != null) ipcUf = VarUf.Valor;
                        // Unlike withdrawals, only the Calculo fields depend on a nonzero factor;
                        // the total below is computed for every item.
                        if (ipcUf != 0)
                        {
                            itemd.SinCreditoRaiCalculo = Convert.ToInt64(Math.Round(Convert.ToDecimal(itemd.SinCreditoRai) * ipcUf, 0));
                            itemd.SinCreditoDdanCalculo = Convert.ToInt64(Math.Round(Convert.ToDecimal(itemd.SinCreditoDdan) * ipcUf, 0));
                        }
                        //I.Valor Total Determinado por Dividendos
                        if (Extensiones.In(tipoRegimen, "14 A", "14 G"))
                        {
                            itemd.SinCredito = (itemd.SinCreditoRaiCalculo.GetValueOrDefault() + itemd.SinCreditoRaiAnio.GetValueOrDefault() + itemd.SinCreditoDdanCalculo.GetValueOrDefault() + itemd.SinCreditoDdanAnio.GetValueOrDefault() + itemd.SinCreditoNoImp.GetValueOrDefault());
                            montoCruceDdanSuma = montoCruceDdanSuma + (itemd.SinCreditoRaiCalculo.GetValueOrDefault() + itemd.SinCreditoRaiAnio.GetValueOrDefault() + itemd.SinCreditoDdanCalculo.GetValueOrDefault() + itemd.SinCreditoDdanAnio.GetValueOrDefault() + itemd.SinCreditoNoImp.GetValueOrDefault());
                        }
                        else
                        {
                            // For other regimes a factor of 0 makes SinCredito 0, so the item gets
                            // no share of the payment or credit.
                            itemd.SinCredito = Convert.ToInt64(Math.Round(Convert.ToDecimal(itemd.SinCreditoRai.GetValueOrDefault() + itemd.SinCreditoRaiAnio.GetValueOrDefault() + itemd.SinCreditoDdan.GetValueOrDefault() + itemd.SinCreditoDdanAnio.GetValueOrDefault() + itemd.SinCreditoNoImp.GetValueOrDefault()) * ipcUf, 0));
                            montoCruceDdanSuma = montoCruceDdanSuma + Convert.ToInt64(Math.Round(((itemd.SinCreditoRai.GetValueOrDefault() + itemd.SinCreditoRaiAnio.GetValueOrDefault() + itemd.SinCreditoDdan.GetValueOrDefault() + itemd.SinCreditoDdanAnio.GetValueOrDefault() + itemd.SinCreditoNoImp.GetValueOrDefault())*ipcUf), 0));
                        }
                    }
                }

                if (listDiv != null && listDiv.Any())
                {
                    foreach (DividendoDto itemd1 in listDiv)
                    {
                        // Reset for every item, so a missing variation selects the else branch
                        // below.
                        ipcUf = 0;
                        VarIpcDto VarUf = VariacionBll.ObtenerVariacion(itemd1.Fecha, fecha, false).SingleOrDefault();
                        if (VarUf != null) ipcUf = VarUf.Valor;
                        decimal porcientoSinCredito = 0;
                        // Share of the person total, 0 when the total is 0 or less.
                        if (montoCruceDdanSuma > 0) porcientoSinCredito = (decimal)itemd1.SinCredito / montoCruceDdanSuma;
                        // Example: MontoPagoDistribuido 300 with shares 0.5 and 0.5 gives 150 to
                        // each item.
                        long creditoPropSuma = (long)Math.Round((Convert.ToDecimal(item.MontoPagoDistribuido) * porcientoSinCredito), 0);
                        long creditoSinRealIdpc = (long)Math.Round((Convert.ToDecimal(item.MontoCredIdpcSinResConDev) * porcientoSinCredito), 0);

                        decimal porDdan = 0;
                        decimal porRai = 0;
                        decimal porDdanAnio = 0;
                        decimal porRaiAnio = 0;
                        decimal porNoImp = 0;
                        if (Convert.ToDecimal(itemd1.SinCredito) > 0)
                        {
                            if (itemd1 != null && itemd1.SinCreditoDdan > 0) porDdan = (decimal)itemd1.SinCreditoDdan / Convert.ToDecimal(itemd1.SinCredito);
                            if (itemd1 != null && itemd1.SinCreditoRai > 0) porRai = (decimal)itemd1.SinCreditoRai / Convert.ToDecimal(itemd1.SinCredito);
                            if (itemd1 != null && itemd1.SinCreditoDdanAnio > 0) porDdanAnio = (decimal)itemd1.SinCreditoDdanAnio / Convert.ToDecimal(itemd1.SinCredito);
                            if (itemd1 != null && itemd1.SinCreditoRaiAnio > 0) porRaiAnio = (decimal)itemd1.SinCreditoRaiAnio / Convert.ToDecimal(itemd1.SinCredito);
                            if (itemd1 != null && itemd1.SinCreditoNoImp > 0) porNoImp = (decimal)itemd1.SinCreditoNoImp / Convert.ToDecimal(itemd1.SinCredito);
                        }
                        // The two branches give the same values here: creditoPropSuma and
                        // creditoSinRealIdpc are already whole, so the rounding in this branch
                        // leaves them unchanged.
                        if (ipcUf != 0)
                        {
                            itemd1.SinCredito = itemd1.SinCredito - (long)Math.Round(Convert.ToDecimal(creditoPropSuma), 0);
                            itemd1.CreditoIdpc = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc), 0);
                            itemd1.AcumNoRestConDev2020 = itemd1.AcumNoRestConDev2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc), 0);
                            itemd1.ConCreditoIDPCVoluntario = (long)Math.Round(Convert.ToDecimal(creditoPropSuma), 0);
                            //RAI
                            itemd1.SinCreditoRai = itemd1.SinCreditoRai + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0) * -1;
                            itemd1.CreditoIdpcRai = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                            itemd1.AcumNoRestConDevRai2020 = itemd1.AcumNoRestConDevRai2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                            itemd1.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0);
                            //DDAN
                            itemd1.SinCreditoDdan = itemd1.SinCreditoDdan + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0) * -1;
                            itemd1.CreditoIdpcDdan = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                            itemd1.AcumNoRestConDevDdan2020 = itemd1.AcumNoRestConDevDdan2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                            itemd1.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0);
                        }
                        else
                        {
                            itemd1.SinCredito = itemd1.SinCredito - creditoPropSuma;
                            itemd1.AcumNoRestConDev2020 = itemd1.AcumNoRestConDev2020 + creditoSinRealIdpc;
                            itemd1.ConCreditoIDPCVoluntario = creditoPropSuma;
                            itemd1.CreditoIdpc = creditoSinRealIdpc;
                            //DDAN
                            itemd1.SinCreditoDdan = itemd1.SinCreditoDdan + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0) * -1;
                            itemd1.AcumNoRestConDevDdan2020 = itemd1.AcumNoRestConDevDdan2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                            itemd1.ConCreditoIDPCVoluntarioDdan = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdan, 0);
                            itemd1.CreditoIdpcDdan = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdan, 0);
                            //RAI
                            itemd1.SinCreditoRai = itemd1.SinCreditoRai + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0) * -1;
                            itemd1.AcumNoRestConDevRai2020 = itemd1.AcumNoRestConDevRai2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                            itemd1.ConCreditoIDPCVoluntarioRai = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRai, 0);
                            itemd1.CreditoIdpcRai = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRai, 0);
                        }

                        //DDAN Año
                        itemd1.SinCreditoDdanAnio = itemd1.SinCreditoDdanAnio + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdanAnio, 0) * -1;
                        itemd1.AcumNoRestConDevDdanAnio2020 = itemd1.AcumNoRestConDevDdanAnio2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdanAnio, 0);
                        itemd1.ConCreditoIDPCVoluntarioDdanAnio = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porDdanAnio, 0);
                        itemd1.CreditoIdpcDdanAnio = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porDdanAnio, 0);
                        //RAI Año
                        itemd1.SinCreditoRaiAnio = itemd1.SinCreditoRaiAnio + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRaiAnio, 0) * -1;
                        itemd1.CreditoIdpcRaiAnio = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRaiAnio, 0);
                        itemd1.AcumNoRestConDevRaiAnio2020 = itemd1.AcumNoRestConDevRaiAnio2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porRaiAnio, 0);
                        itemd1.ConCreditoIDPCVoluntarioRaiAnio = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porRaiAnio, 0);
                        //NoImp
                        itemd1.SinCreditoNoImp = itemd1.SinCreditoNoImp + (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porNoImp, 0) * -1;
                        itemd1.CreditoIdpcNoImp = (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porNoImp, 0);
                        itemd1.AcumNoRestConDevNoImp2020 = itemd1.AcumNoRestConDevNoImp2020 + (long)Math.Round(Convert.ToDecimal(creditoSinRealIdpc) * porNoImp, 0);
                        itemd1.ConCreditoIDPCVoluntarioNoImp = (long)Math.Round(Convert.ToDecimal(creditoPropSuma) * porNoImp, 0);
                        //Agregado de credito a Otro Exceso
                        if (creditoSinRealIdpc > 0)
                        {
                            AjusteSituacionTributariaDto checkAuxOtroExceso = new AjusteSituacionTributariaDto
                            {
                                Id = itemd1.DvaId,
                                MontoInicial = itemd1.CreditoIdpcDdan.GetValueOrDefault() + itemd1.CreditoIdpcRai.GetValueOrDefault(),
                                MontoFinal = itemd1.CreditoIdpcDdanAnio.GetValueOrDefault() + itemd1.CreditoIdpcRaiAnio.GetValueOrDefault() + itemd1.CreditoIdpcNoImp.GetValueOrDefault(),
                                Origen = 2
                            };
                            listAjSitTriIdpc.Add(checkAuxOtroExceso);
                        }
                        
                    }
                }

                // Saved once per row, with that person's dividends and the adjustments gathered
                // across all rows so far.
                DividendosDal.GuardarComposionIdpc(listDiv, tipoRegimen, listAjSitTriIdpc);
            }
        }

        #endregion
    }
}
