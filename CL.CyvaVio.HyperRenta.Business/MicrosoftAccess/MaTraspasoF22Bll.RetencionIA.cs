/*
 * Writes F-22 tax form lines through MaTraspasoF22Dal, as general lines (CargaF22) and per-partner
 * lines (CargaF22Socios). CargarF22RetencionIA gets totals and detail lists from the retention
 * business classes, turns positive amounts into coded lines (911, 923, 833, and 1051 for the "14
 * D8" regime) and writes each batch only when it is non-empty.
 * DeterminaImpuestoVoluntarioRetirosF22 adjusts withdrawals without credit by a variation factor
 * and sums the adjusted amounts per person. The Recuadro 14 and 9 loaders copy fixed sets of codes
 * from Recuadro14() and Recuadro9() and write them unfiltered. VarGlobal supplies the regime and
 * contributor id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        #region F-22 - Retención IA

        /// <summary>
        /// Método que permite cargar las líneas del F-22 para Retención de IA
        /// </summary>
        /// <param name="tipoContribuyente"></param>
        /// <param name="rut"></param>
        /// <param name="idContribuyente"></param>
        /// <param name="annioTributario"></param>
        /// <param name="tipoRegimen"></param>
        /// <param name="annioComercial"></param>
        public static void CargarF22RetencionIA(int tipoContribuyente, int rut, int idContribuyente, int annioTributario, string tipoRegimen,int annioComercial)
        {
            long totRetGastRechazados = 0;
            long totDifIAenF22porIDPC = 0;
            List<F22Dto> lstF22Generales = new List<F22Dto>();
            List<F22Dto> lstF22Socios = new List<F22Dto>();

            // The same flag goes to both ObtenerDiferenciaIATotal and ObtenerDiferenciaIA, so the
            // general total and the per-partner detail are built under the same condition.
            bool bExisteRetUsuario = RetencionIARegBBll.ExisteRetUsuario();
            totDifIAenF22porIDPC = RetencionIARegBBll.ObtenerDiferenciaIATotal(tipoContribuyente, rut, idContribuyente,
                annioTributario, annioComercial, bExisteRetUsuario);

            // This total is read by annioTributario, while the per-partner gastos rechazados
            // detail further down is read by annioComercial.
            totRetGastRechazados = RetencionIARegABll.ObtenerRetencionGastosRechazadosTotal(idContribuyente,
                annioTributario);

            if (totDifIAenF22porIDPC > 0)
            {
                F22Dto dif = new F22Dto { Codigo = 911, Linea = 64, Monto = totDifIAenF22porIDPC };
                lstF22Generales.Add(dif);
            }
            if (totRetGastRechazados > 0)
            {
                F22Dto gasto = new F22Dto { Codigo = 923, Linea = 65, Monto = totRetGastRechazados };
                lstF22Generales.Add(gasto);
            }
            // Skips the data call when neither total is positive.
            if (lstF22Generales.Any()) MaTraspasoF22Dal.CargaF22(lstF22Generales);

            if (tipoContribuyente != 2
                && tipoContribuyente != 4
                && tipoContribuyente != 5
                && tipoContribuyente != 9)
            {

                List<RetencionF50Dto> lstIpc = RetencionIARegBBll.ObtenerDiferenciaIA(tipoContribuyente, rut, idContribuyente,
                annioTributario, annioComercial, bExisteRetUsuario);
                if (lstIpc.Any())
                {
                    // These variables only hold the most recent line, because each line is added
                    // to lstF22Socios as soon as it is created.
                    F22Dto ddusLinea2 = null;
                    F22Dto ddusLinea1 = null;
                    foreach (var item in lstIpc)
                    {
                        if (item.DifIAenF22porIDPC > 0)
                        {
                            // Replace strips every dot from the formatted RUT, so "12.345.678" is
                            // stored as "12345678".
                            ddusLinea2 = new F22Dto { Codigo = 833, Rut = item.RutFormat.Replace(".", ""), Linea = 2, Monto = item.DifIAenF22porIDPC.GetValueOrDefault() };
                            lstF22Socios.Add(ddusLinea2);

                            if (item.RetIAActenF50 > 0)
                            {
                                ddusLinea1 = new F22Dto { Codigo = 833, Rut = item.RutFormat.Replace(".", ""), Linea = 1, Monto = item.RetIAActenF50.GetValueOrDefault() };
                                lstF22Socios.Add(ddusLinea1);
                            }
                        }
                    }
                }
            }

            List<RetencionIARegAGastosRechazadosDto> lstGastosRechazados = RetencionIARegABll.ObtenerRetencionGastosRechazados(idContribuyente, annioComercial);
            if (lstGastosRechazados.Any())
            {
                F22Dto ddusGastRechazados = null;
                foreach (var item in lstGastosRechazados)
                {
                    if (item.TasaRetencion > 0)
                    {
                        ddusGastRechazados = new F22Dto { Codigo = 833, Rut = item.RutFormat.Replace(".", ""), Linea = 3, Monto = item.TasaRetencion.GetValueOrDefault() };
                        lstF22Socios.Add(ddusGastRechazados);
                    }
                }
            }

            if (lstF22Socios.Any()) MaTraspasoF22Dal.CargaF22Socios(lstF22Socios);

            // The regime is read from VarGlobal rather than from the tipoRegimen parameter and
            // must match "14 D8" exactly.
            if(VarGlobal.TipoRegimenContribuyente == "14 D8")
            {
                var listRetIA_14D8 = new Ddjj1947Bll().ObtenerListRetencionIA_14D8();
                if (listRetIA_14D8.Count > 0)
                {
                    // Writes one general line, code 1051, with the sum of ImpAdicRe over all
                    // records; for example, records of 100 and 250 give 350.
                    MaTraspasoF22Dal.CargaF22(new List<F22Dto>
                                          {
                                              new F22Dto(
                                                  Convert.ToInt32(1051),
                                                  listRetIA_14D8.Sum(p => p.ImpAdicRe),                                           
                                                  "Retención IA 14D8")
                                          });

                    List<F22Dto> lstF22SociosDjj = new List<F22Dto>();

                    foreach (var item in listRetIA_14D8)
                        lstF22SociosDjj.Add(new F22Dto(833, 6, item.RutFormat, item.ImpAdicRe));

                    //PASO A F22SOCIO
                    if (lstF22SociosDjj.Any()) MaTraspasoF22Dal.CargaF22Socios(lstF22SociosDjj);
                }
            }
        }
        #endregion

        #region Método privado que permite obtener el Detalle de IDPC Voluntario Sin Incremento al Registro RAP-FUT
        /// <summary>
        /// Método privado que permite obtener el Detalle de IDPC Voluntario Sin Incremento al Registro RAP-FUT
        /// </summary>
        /// <param name="tipoRegimen"></param>
        /// <returns></returns>
        private static List<DetIdpcVolDto> DeterminaImpuestoVoluntarioRetirosF22(string tipoRegimen)
        {
            // Can return null; both the adjustment loop and the person grouping check for that.
            var retirosSinCredito = RetirosDal.CargaRetirosSinCreditoSinCri(tipoRegimen);
            var objContribuyenteDto = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
            // Finds the last day of the termination month by taking the first day of the next
            // month and subtracting a day. For example, 6 becomes 7, and 2022-07-01 minus one day
            // is 2022-06-30. A value of 12 becomes 13, which goes to 2022-12-31.
            int MesTerminoActividad = objContribuyenteDto.MesTerminoActividad + 1;
            DateTime fchUltimoDia = (MesTerminoActividad) > 12 ? new DateTime(2022, 12, 31) : new DateTime(2022, MesTerminoActividad, 1).AddDays(-1);
            // Declared outside the loop on purpose: when no variation is found for a withdrawal
            // date, the factor from the previous (earlier-dated) withdrawal is reused, and before
            // any match it is 1, which leaves the amounts unadjusted.
            decimal pcVariacion = 1;
            //Se determina el valor incremento al actual
            if (retirosSinCredito != null)
            {
                /*Se recorre la lista de retiros sin credito que se requieren incrementar entre el mes en que los retiros se realizaron y el
                 * ultimo dia del mes del año del ano tributario en curso*/
                foreach (var rsc in retirosSinCredito.OrderBy(x => x.Fecha))
                {
                    // Withdrawals are taken in date order, so when no variation is found the
                    // factor reused is the one from the nearest earlier withdrawal.
                    DateTime fchActual = rsc.Fecha;
                    // SingleOrDefault gives null when no variation comes back and throws when more
                    // than one does.
                    VarIpcDto objActAnterior =
                       VariacionBll.ObtenerVariacion(rsc.Fecha, fchUltimoDia, false).SingleOrDefault();

                    if (objActAnterior != null)
                        pcVariacion = objActAnterior.Valor;

                    // Each amount is multiplied by the factor and rounded to a whole number with
                    // Math.Round, which rounds halves to even by default: 1000 × 1.0345 = 1034.5
                    // gives 1034. A null amount is converted to 0 first, so it is stored as 0.
                    rsc.SinCreditoDdan = (long?)Math.Round((Convert.ToDecimal(rsc.SinCreditoDdan) * pcVariacion), 0);
                    rsc.SinCreditoRai = (long?)Math.Round((Convert.ToDecimal(rsc.SinCreditoRai) * pcVariacion), 0);
                    rsc.SinCreditoRaiAnio = (long?)Math.Round((Convert.ToDecimal(rsc.SinCreditoRaiAnio) * pcVariacion), 0);
                    rsc.SinCreditoDdanAnio = (long?)Math.Round((Convert.ToDecimal(rsc.SinCreditoDdanAnio) * pcVariacion), 0);
                    rsc.SinCreditoNoImp = (long?)Math.Round((Convert.ToDecimal(rsc.SinCreditoNoImp) * pcVariacion), 0);
                }
            }

            List<DetIdpcVolDto> listDet = new List<DetIdpcVolDto>();

            // Holds one PerId for each withdrawal, so it can repeat; the Distinct below handles
            // each person once.
            List<int> persona = new List<int>();

            if (retirosSinCredito != null && retirosSinCredito.Any())
            {
                var lstListadoIdporid = retirosSinCredito.Select(x => x.PerId).ToList();

                foreach (var idPor in lstListadoIdporid)
                {
                    persona.Add(idPor);

                }
            }

            if (persona != null && persona.Any())
            {
                foreach (var perId in persona.Distinct())
                {
                    // Adds the five adjusted amounts over all of this person's withdrawals,
                    // counting null as 0. For example, two withdrawals with a Ddan of 100 and 200
                    // and other amounts of 0 give 300.
                    long valoresAfectos = retirosSinCredito.Where(x => x.PerId == perId).Sum(x => x.SinCreditoDdan.GetValueOrDefault() + x.SinCreditoRai.GetValueOrDefault() + x.SinCreditoRaiAnio.GetValueOrDefault() + x.SinCreditoDdanAnio.GetValueOrDefault() + x.SinCreditoNoImp.GetValueOrDefault());
                    FiltroDto filtro = new FiltroDto { IdPer = perId };
                    var personaF = PersonaBll.ObtenerPersona(filtro);

                    // If the lookup returns no record, the person gets no row. If it returns
                    // several, each gets its own row carrying the same total.
                    if (personaF != null && personaF.Any())
                    {
                        foreach (var persons in personaF)
                        {
                            DetIdpcVolDto idpcVol = new DetIdpcVolDto();
                            idpcVol.Rut = persons.Rut;
                            idpcVol.RutDv = persons.RutDv;
                            idpcVol.MontoCredAfectosSin = valoresAfectos;
                            idpcVol.NombrePersona = persons.NombreBusqueda;
                            idpcVol.PerId = perId;
                            listDet.Add(idpcVol);
                        }
                    }
                }
            }
            // The result is empty when there are no withdrawals.
            return listDet;
        }
        #endregion

        #region Recuadro 14
        public static void CargarF22Recuadro14()
        {
            // Every line below takes its amount from one property of this object and pairs the
            // same leading 14 with a form code and a description.
            Recuadro14Dto objrecu14 = Recuadro14();

            List<F22Dto> listado = new List<F22Dto> {
            new F22Dto(14, 1145, objrecu14.Cod1145,  "Capital propio tributario positivo inicial"),
            new F22Dto(14, 1146, objrecu14.Cod1146,  "Capital propio tributario negativo inicial"),
            new F22Dto(14, 1177, objrecu14.Cod1177,  "Corrección monetaria capital propio tributario inicial"),
            new F22Dto(14,  893, objrecu14.Cod893,   "Aumentos (efectivos) de capital del ejercicio, actualizados"),
            new F22Dto(14,  894, objrecu14.Cod894,   "Disminuciones (efectivas) de capital del ejercicio, actualizadas"),
            new F22Dto(14, 1694, objrecu14.Cod1694,  "Renta líquida imponible afecta a IDPC del ejercicio"),
            new F22Dto(14, 1695, objrecu14.Cod1695,  "Pérdida tributaria del ejercicio al 31 de diciembre "),
            new F22Dto(14, 1696, objrecu14.Cod1696,  "Pérdidas de ejercicios anteriores (art. 31 N° 3 LIR)"),
            new F22Dto(14, 1178, objrecu14.Cod1178,  "Rentas exentas e ingresos no renta (positivo), generados por la empresa en el ejercicio"),
            new F22Dto(14, 1179, objrecu14.Cod1179,  "Pérdida por rentas exentas e ingresos no renta del ejercicio"),
            new F22Dto(14, 1180, objrecu14.Cod1180,  "Retiros o dividendos percibidos en el ejercicio por participaciones en otras empresas"),
            new F22Dto(14, 1181, objrecu14.Cod1181,  "Utilidades percibidas afectas a impuestos finales imputadas a la pérdida tributaria del ejercicio"),
            new F22Dto(14, 1182, objrecu14.Cod1182,  "Remesas, retiros o dividendos distribuidos en el ejercicio, reajustados"),
            new F22Dto(14, 1697, objrecu14.Cod1697,  "Partidas del inciso primero no afectas al IU de tasa 40% y del inciso segundo, del art. 21 LIR, reajustados"),
            new F22Dto(14, 1186, objrecu14.Cod1186,  "Aumentos del ejercicio (por reorganizaciones)"),
            new F22Dto(14, 1187, objrecu14.Cod1187,  "Disminuciones del ejercicio (por reorganizaciones)"),
            new F22Dto(14, 1700, objrecu14.Cod1700,  "Ingreso diferido por cambio de régimen"),
            new F22Dto(14, 1188, objrecu14.Cod1188,  "Crédito total disponible imputable contra impuestos finales (IPE), del ejercicio"),
            new F22Dto(14, 1701, objrecu14.Cod1701,  "Incentivo al ahorro según art. 14 letra E) LIR"),
            new F22Dto(14, 1702, objrecu14.Cod1702,  "Base del IDPC voluntario según  art. 14 letra A) N°  6 LIR"),
            new F22Dto(14, 1189, objrecu14.Cod1189,  "Otras partidas a agregar"),
            new F22Dto(14, 1190, objrecu14.Cod1190,  "Otras partidas a deducir"),
            new F22Dto(14,  645, objrecu14.Cod645,   "Capital propio tributario positivo"),
            new F22Dto(14,  646, objrecu14.Cod646,   "Capital propio tributario negativo")};
            // All 24 codes are written whatever their values, zeros included, since nothing
            // filters them.
            MaTraspasoF22Dal.CargaF22(listado);
        }
        #endregion

        #region Recuadro 09
        public static void CargarF22Recuadro9()
        {
            // The 14 lines below get their amounts from this object and are paired with the
            // leading 09 in the same way.
            Recuadro9Dto objrecu9 = Recuadro9();

            List<F22Dto> listado = new List<F22Dto> {        
            new F22Dto(09, 1160, objrecu9.COD1160, "Remanente FUR ejercicio anterior debidamente reajustado"),
            new F22Dto(09, 1161, objrecu9.COD1161, "FUR afectado con IS"), 
            new F22Dto(09, 1162, objrecu9.COD1162, "IS pagado que afectó al FUR"),
            new F22Dto(09, 1163, objrecu9.COD1163, "Rebaja FUR por devolución de capital, enajenación de acciones o derechos sociales y reorganización empresarial, debidamente reajustados"),
            new F22Dto(09, 1164, objrecu9.COD1164, "Rebaja FUR acogido a IS por devolución de capital, enajenación de acciones o derechos sociales y reorganización empresarial, debidamente reajustados") ,
            new F22Dto(09, 1166, objrecu9.COD1166, "Aumento FUR por reorganización empresarial debidamente reajustado"),
            new F22Dto(09, 1167, objrecu9.COD1167, "Reclasificación FUR por rentas afectadas IS"),
            new F22Dto(09, 1168, objrecu9.COD1168, "Remanente para el ejercicio siguiente de rentas afectadas con IS"),
            new F22Dto(09, 1169, objrecu9.COD1169, "Remanente FUR para el ejercicio siguiente afectos a impuestos finales"),
            new F22Dto(09, 1170, objrecu9.COD1170, "Remanente FUR para el ejercicio siguiente exentos e INR"),
            new F22Dto(09, 1171, objrecu9.COD1171, "Remanente CIDPC ejercicio anterior debidamente reajustado"),
            new F22Dto(09, 1172, objrecu9.COD1172, "CIDPC utilizado en el ejercicio"),
            new F22Dto(09, 1173, objrecu9.COD1173, "CIDPC recibido en el ejercicio"),
            new F22Dto(09, 1174, objrecu9.COD1174, "Remanente CIDPC para el ejercicio siguiente")};
            // Writes all 14 codes in one batch without filtering.
            MaTraspasoF22Dal.CargaF22(listado);
        }
        #endregion
    }
}
