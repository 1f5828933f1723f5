/*
 * Produces the rows of the annual declaration as one list, using a single UnitOfWork for both data
 * sources. Stored withdrawals are first collected in an auxiliary list, where each is scaled and
 * corrected for rounding, and are then inner-joined to the person list to gain identity fields.
 * Excess-withdrawal rows are built afterwards and appended straight to the joined list, taking
 * their identity from the balance record itself. The local factor is shared by both phases: each
 * withdrawal sets it from its month, and it is zeroed between the phases so the excess phase
 * fetches its own value.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Builds the rows for the annual declaration. First it takes every stored withdrawal and
        /// converts it by month. Then it adds this taxpayer's excess-withdrawal balances, converted
        /// with the year factor. Any exception is logged under the "DAL" policy and thrown again as
        /// SelnoRixException.
        /// </summary>
        public static List<Ddjj1940Dto> Traspaso1940DistribucionRetiroAnexo(int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            try
            {
                // This list is replaced by the result of the join further down, so rows added
                // before the join would be lost.
                List<Ddjj1940Dto> datos = new List<Ddjj1940Dto>();
                List<Ddjj1940Dto> datosAux = new List<Ddjj1940Dto>();
                // Every person is loaded with an empty filter before the unit of work opens; the
                // join below needs this list to name each withdrawal.
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(new FiltroDto(), false);

                decimal factor = 0;
                long suma = 0;
                bool primero = true;

                using (var trans = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> resultado = null;
                    // Holds the current excess row; each qualifying excess record gets a fresh
                    // instance, so rows already added are not overwritten.
                    Ddjj1940Dto distri = new Ddjj1940Dto();

                    // All stored withdrawals are read, with no filter on IdContribuyente or
                    // AnnioTributario; only the later excess-balance query is limited to the
                    // taxpayer.
                    resultado = trans.ShrT_DistribucionRetiro.GetAll();

                    if (resultado.Any())
                    {
                        foreach (var item in resultado)
                        {
                            // Reset for each withdrawal, so a withdrawal receives at most one
                            // rounding correction, placed in the first nonzero field.
                            primero = true;
                            Ddjj1940Dto distriDto = new Ddjj1940Dto();

                            var mesretiro = item.Dtr_Fecha.Month;
                            // The factor depends on the withdrawal's month within AnnioComercial.
                            // SingleOrDefault throws if several rows match, and .Valor fails if
                            // none does; either error ends in the catch block below.
                            factor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesretiro).SingleOrDefault().Valor;

                            distriDto.FechaRetiro = item.Dtr_Fecha;
                            distriDto.SacId = item.Sac_Id;
                            distriDto.Monto = item.Dtr_MontoHistorico;
                            // Each paired field adds its Ddan and NoImp parts, treating null as 0,
                            // then divides by the factor and rounds half to even. Example: 1000 +
                            // 500 with factor 1.5 gives 1000. A factor of 0 raises
                            // DivideByZeroException.
                            distriDto.ConCredito01 = (long)Math.Round(((Convert.ToDecimal(item.Dtr_ConCredito01Ddan ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito01NoImp ?? 0)) / factor), 0);
                            distriDto.ConCredito31 = (long)Math.Round(((Convert.ToDecimal(item.Dtr_ConCredito31Ddan ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito31NoImp ?? 0)) / factor), 0);
                            distriDto.ConCreditoIdpcVoluntario = (long)Math.Round(((Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factor), 0);
                            distriDto.SinCredito = (long)Math.Round(((Convert.ToDecimal(item.Dtr_SinCreditoDdan ?? 0) + Convert.ToDecimal(item.Dtr_SinCreditoNoImp ?? 0)) / factor), 0);
                            // A null source value stays null after the division, and
                            // Convert.ToInt64 of a null object returns 0. Otherwise the quotient
                            // is rounded half to even, matching the Math.Round lines.
                            distriDto.RentasExentasIgc = Convert.ToInt64((decimal?)item.Dtr_RentasExentas / factor);
                            distriDto.Inr = Convert.ToInt64((decimal?)item.Dtr_INR / factor);
                            // RentasRAP combines three source amounts: imputations, RAP rents and
                            // other rents, all divided by the factor together.
                            distriDto.RentasRAP = (long)Math.Round((((Convert.ToDecimal(item.Dtr_ImputacionesRap ?? 0) + Convert.ToDecimal(item.Dtr_RentasRAP ?? 0)) + Convert.ToDecimal(item.Dtr_OtrasRentas ?? 0)) / factor), 0);
                            distriDto.RentasIsfut = Convert.ToInt64((decimal?)item.Dtr_RentasIsFut / factor);
                            distriDto.Acum01SinDev = (long)Math.Round(((Convert.ToDecimal(item.Dtr_Acum01SinDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01SinDevNoImp ?? 0)) / factor), 0);
                            distriDto.Acum01ConDev = (long)Math.Round(((Convert.ToDecimal(item.Dtr_Acum01ConDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01ConDevNoImp ?? 0)) / factor), 0);
                            distriDto.Acum31ConDev = (long)Math.Round(((Convert.ToDecimal(item.Dtr_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31ConDevNoImp ?? 0)) / factor), 0);
                            distriDto.Acum31SinDev = (long)Math.Round(((Convert.ToDecimal(item.Dtr_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31SinDevNoImp ?? 0)) / factor), 0);
                            distriDto.Acum31CreditoIpe = (long)Math.Round(((Convert.ToDecimal(item.Dtr_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPENoImp ?? 0)) / factor), 0);
                            distriDto.CredImpTasaEx21Lir = (long)Math.Round(((Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirNoImp ?? 0)) / factor), 0);
                            distriDto.DevCapitalArt17 = Convert.ToInt64((decimal?)item.Dtr_DevCapitalArt17 / factor);
                            // The person id comes from the withdrawal's linked shareholder and is
                            // the key for the join below.
                            distriDto.IdPersona = item.ShrT_SocioAccionista.Per_Id;

                            // Only these eight fields are checked against the historical amount;
                            // the Acum, credit-rate and capital-return fields are left out of this
                            // check.
                            suma = Convert.ToInt64(distriDto.RentasRAP) + Convert.ToInt64(distriDto.RentasExentasIgc) + Convert.ToInt64(distriDto.Inr) + Convert.ToInt64(distriDto.RentasIsfut) + Convert.ToInt64(distriDto.ConCredito01) +
                                Convert.ToInt64(distriDto.ConCredito31) + Convert.ToInt64(distriDto.ConCreditoIdpcVoluntario) + Convert.ToInt64(distriDto.SinCredito);

                            // Independent rounding of the eight fields can leave them short of or
                            // over Dtr_MontoHistorico. The whole difference goes into one field so
                            // that the eight fields add up to it exactly.
                            if (item.Dtr_MontoHistorico != suma)
                            {
                                // Example: an amount of 10000 split into converted parts of 6667
                                // and 3334 gives a sum of 10001, so dif is -1.
                                long dif = item.Dtr_MontoHistorico - suma;

                                // The fields are tried in a fixed order: RentasRAP,
                                // RentasExentasIgc, Inr, RentasIsfut, ConCredito01, ConCredito31,
                                // ConCreditoIdpcVoluntario, SinCredito. The first nonzero one
                                // takes dif and clears primero, so the later checks are skipped.
                                // If all eight are zero, no correction is made.
                                if (distriDto.RentasRAP != 0 && primero)
                                {
                                    distriDto.RentasRAP = distriDto.RentasRAP + dif;
                                    primero = false;
                                }

                                if (distriDto.RentasExentasIgc != 0 && primero)
                                {
                                    distriDto.RentasExentasIgc = distriDto.RentasExentasIgc + dif;
                                    primero = false;
                                }

                                if (distriDto.Inr != 0 && primero)
                                {
                                    distriDto.Inr = distriDto.Inr + dif;
                                    primero = false;
                                }

                                if (distriDto.RentasIsfut != 0 && primero)
                                {
                                    distriDto.RentasIsfut = distriDto.RentasIsfut + dif;
                                    primero = false;
                                }

                                if (distriDto.ConCredito01 != 0 && primero)
                                {
                                    distriDto.ConCredito01 = distriDto.ConCredito01 + dif;
                                    primero = false;
                                }

                                if (distriDto.ConCredito31 != 0 && primero)
                                {
                                    distriDto.ConCredito31 = distriDto.ConCredito31 + dif;
                                    primero = false;
                                }

                                if (distriDto.ConCreditoIdpcVoluntario != 0 && primero)
                                {
                                    distriDto.ConCreditoIdpcVoluntario = distriDto.ConCreditoIdpcVoluntario + dif;
                                    primero = false;
                                }

                                if (distriDto.SinCredito != 0 && primero)
                                {
                                    distriDto.SinCredito = distriDto.SinCredito + dif;
                                    primero = false;
                                }

                            }
                            // The row still lacks Rut, Dv and Nombre; the join supplies them.
                            datosAux.Add(distriDto);
                        }
                    }

                    // This is an inner join on person id, so a withdrawal whose person is missing
                    // from personas is dropped. A person id repeated in personas would repeat the
                    // withdrawal. Fields not listed in the projection, such as Monto, keep their
                    // defaults in the joined rows.
                    datos = (from com in datosAux
                             join per in personas on com.IdPersona equals per.Id
                             select new Ddjj1940Dto
                             {
                                 FechaRetiro = com.FechaRetiro,
                                 IdPersona = com.IdPersona,
                                 SacId = com.SacId,
                                 Rut = per.Rut,
                                 Dv = per.RutDv,
                                 Nombre = per.NombreBusqueda,
                                 ConCredito01 = com.ConCredito01,
                                 ConCredito31 = com.ConCredito31,
                                 ConCreditoIdpcVoluntario = com.ConCreditoIdpcVoluntario,
                                 SinCredito = com.SinCredito,
                                 RentasExentasIgc = com.RentasExentasIgc,
                                 Inr = com.Inr,
                                 RentasRAP = com.RentasRAP,
                                 RentasIsfut = com.RentasIsfut,
                                 Acum01SinDev = com.Acum01SinDev,
                                 Acum01ConDev = com.Acum01ConDev,
                              Acum31ConDev = com.Acum31ConDev,
                                 Acum31SinDev = com.Acum31SinDev,
                                 Acum31CreditoIpe = com.Acum31CreditoIpe,
                                 CredImpTasaEx21Lir = com.CredImpTasaEx21Lir,
                                 DevCapitalArt17 = com.DevCapitalArt17
                             }).ToList();

                              // Zeroing here makes the check below fetch the year factor, instead
                              // of reusing the factor left by the last withdrawal's month.
                              factor = 0;

                    // Only excess-balance records whose Cnt_Id equals IdContribuyente are used.
                    var retiros = trans.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);

                    if (retiros.Any())
                    {
                        // Llenamos la entidad con la información necesaria para el traspaso.

                        //Calculo la fecha de cierre comercial
                        int anocierres = AnnioTributario - 2;
                        // The closing date is December 31 of AnnioTributario minus 2, and every
                        // excess row is dated with it.
                        DateTime cierreComercial = new DateTime(anocierres, 12, 31);


                        if (factor == decimal.Zero)
                        {
                            // Month 0 is passed for the excess balances, unlike the month-based
                            // lookup for withdrawals. The same SingleOrDefault and .Valor failure
                            // cases apply.
                            factor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault().Valor;
                        }

                        foreach (var item in retiros)
                        {
                            // Ddan es DDJJ NO Aceptada, NoImp es DDJJ Aceptada
                            if (Convert.ToInt64(item.Exc_MontoExceso ?? 0) + Convert.ToInt64(item.Exc_RentasExentas ?? 0) + Convert.ToInt64(item.Exc_INR ?? 0) + Convert.ToInt64(item.Exc_OtrasRentas ?? 0) + Convert.ToInt64(item.Exc_RentasRAP ?? 0) + Convert.ToInt64(item.Exc_RentasIsFut ?? 0) + Convert.ToInt64(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCredito31Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToInt64(item.Exc_SinCreditoDdan ?? 0) + Convert.ToInt64(item.Exc_ImputacionesRap ?? 0) > 0)
                            {
                                // This is the same sum as the condition above but without
                                // Exc_MontoExceso, so it can be subtracted from the scaled excess.
                                long sumDdan = Convert.ToInt64(item.Exc_RentasExentas ?? 0) + Convert.ToInt64(item.Exc_INR ?? 0) + Convert.ToInt64(item.Exc_OtrasRentas ?? 0) + Convert.ToInt64(item.Exc_RentasRAP ?? 0) + Convert.ToInt64(item.Exc_RentasIsFut ?? 0) + Convert.ToInt64(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCredito31Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToInt64(item.Exc_SinCreditoDdan ?? 0) + Convert.ToInt64(item.Exc_ImputacionesRap ?? 0);
                                // Here the excess is multiplied by the factor, while every other
                                // amount in this method is divided by it. Example: 1000 with
                                // factor 1.2 gives 1200.
                                long excedente = (long)Math.Round((Convert.ToDecimal(item.Exc_MontoExceso ?? 0) * factor));

                                distri = new Ddjj1940Dto();

                                distri.FechaRetiro = cierreComercial;
                                // Continuing the example, with sumDdan of 300, Monto is 1200 - 300
                                // = 900. Monto can be negative or zero, which affects the RutTC
                                // choice below.
                                distri.Monto = excedente - sumDdan;
                                // The per-field conversions repeat the withdrawal formulas on the
                                // Exc_ columns. No rounding correction is applied to excess rows.
                                distri.ConCredito01 = (long)Math.Round(((Convert.ToDecimal(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToDecimal(item.Exc_ConCredito01NoImp ?? 0)) / factor), 0);
                                distri.ConCredito31 = (long)Math.Round(((Convert.ToDecimal(item.Exc_ConCredito31Ddan ?? 0) + Convert.ToDecimal(item.Exc_ConCredito31NoImp ?? 0)) / factor), 0);
                                distri.ConCreditoIdpcVoluntario = (long)Math.Round(((Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factor), 0);
                                distri.SinCredito = (long)Math.Round(((Convert.ToDecimal(item.Exc_SinCreditoDdan ?? 0) + Convert.ToDecimal(item.Exc_SinCreditoNoImp ?? 0)) / factor), 0);
                                distri.RentasExentasIgc = Convert.ToInt64((decimal?)item.Exc_RentasExentas / factor);
                                distri.Inr = Convert.ToInt64((decimal?)item.Exc_INR / factor);
                                distri.RentasRAP = (long)Math.Round((((Convert.ToDecimal(item.Exc_ImputacionesRap ?? 0) + Convert.ToDecimal(item.Exc_RentasRAP ?? 0)) + Convert.ToDecimal(item.Exc_OtrasRentas ?? 0)) / factor), 0);
                                distri.RentasIsfut = Convert.ToInt64((decimal?)item.Exc_RentasIsFut / factor);
                                distri.Acum01SinDev = (long)Math.Round(((Convert.ToDecimal(item.Exc_Acum01SinDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01SinDevNoImp ?? 0)) / factor), 0);
                                distri.Acum01ConDev = (long)Math.Round(((Convert.ToDecimal(item.Exc_Acum01ConDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01ConDevNoImp ?? 0)) / factor), 0);
                                distri.Acum31ConDev = (long)Math.Round(((Convert.ToDecimal(item.Exc_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31ConDevNoImp ?? 0)) / factor), 0);
                                distri.Acum31SinDev = (long)Math.Round(((Convert.ToDecimal(item.Exc_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31SinDevNoImp ?? 0)) / factor), 0);
                                distri.Acum31CreditoIpe = (long)Math.Round(((Convert.ToDecimal(item.Exc_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31CreditoIPENoImp ?? 0)) / factor), 0);
                                distri.CredImpTasaEx21Lir = (long)Math.Round(((Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirNoImp ?? 0)) / factor), 0);
                                distri.DevCapitalArt17 = Convert.ToInt64((decimal?)item.Exc_DevCapitalArt17 / factor);

                                // A null Exc_ImputacionesRap compares as not greater than 0 and
                                // falls to the else branch.
                                if (item.Exc_ImputacionesRap > 0)
                                {
                                    // With RAP imputations, Rut and Dv are always set for a
                                    // positive Exc_Rut. RutTC and DvTC are set as well only when
                                    // Monto is positive.
                                    if (item.Exc_Rut > 0)
                                    {
                                        string dv = ValidacionRut.Digito(item.Exc_Rut);
                                        distri.Rut = item.Exc_Rut;
                                        distri.Dv = dv;

                                        if (distri.Monto > 0)
                                        {
                                            distri.RutTC = item.Exc_Rut;
                                            distri.DvTC = dv;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without RAP imputations, only RutTC and DvTC are set; Rut
                                    // and Dv stay at their defaults.
                                    if (item.Exc_Rut > 0)
                                    {
                                        string dv = ValidacionRut.Digito(item.Exc_Rut);
                                        distri.RutTC = item.Exc_Rut;
                                        distri.DvTC = dv;
                                    }
                                }

                                // The name comes from the excess record itself, since these rows
                                // never pass through the person join.
                                distri.Nombre = item.Exc_NombreSocio;

                                // Excess rows are appended after all joined withdrawal rows, so
                                // the returned list holds withdrawals first, then excess balances
                                // in query order.
                                datos.Add(distri);
                            }
                        }
                    }

                }
                // An empty list is returned when there are no withdrawals with matching persons
                // and no qualifying excess records.
                return datos;
            }
            catch (Exception ex)
            {
                // The return value of HandleException is ignored, so the exception is always
                // rethrown after the policy runs.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The wrapper keeps the original message and inner exception and tags the layer as
                // "DAL" for callers.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
