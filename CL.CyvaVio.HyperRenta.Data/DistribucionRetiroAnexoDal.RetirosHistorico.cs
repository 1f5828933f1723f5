/*
 * Builds a report of partners' withdrawals, with amounts scaled by an IPC factor and labelled by
 * concept. The first source is the ShrT_DistribucionRetiro records, each divided by the factor for
 * its own month. The second source is the ShrT_SaldoExcesoRetiro balances, all divided by a single
 * start factor. Both kinds of row go into one working list and share one running Orden counter.
 * The list is then joined with the persons loaded up front, which adds Rut, check digit and name.
 * The result comes back sorted by SacId.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    using CL.CyvaVio.HyperRenta.Entity;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class DistribucionRetiroAnexoDal
    {
        /// <summary>
        /// Numbers the queries below compare with: 0, and -1 as the IdSocio that selects every
        /// partner.
        /// </summary>
        private static class Constantes
        {
            public const int CeroEntero = 0;
            public const int NumeroMenosUno = -1;
        }

        /// <summary>
        /// Returns one row per withdrawal record and per excess balance with a positive total, each
        /// matched to a known person. IdSocio −1 takes every partner, and any other value filters
        /// withdrawals by partner Per_Id. Rut and IdContribuyente only narrow the excess balances.
        /// AnnioComercial picks the IPC factors, and AnnioTributario fixes the date shown on the
        /// excess rows.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoHistorico(Int32 IdSocio, Int32 Rut, Int32 IdContribuyente, Int32 AnnioTributario, Int32 AnnioComercial)
        {
            try
            {
                List<DistribucionRetiroAnexoDto> ListaDistribucion = new List<DistribucionRetiroAnexoDto>();
                // Rows are gathered here without person data; the join at the end builds the final
                // list from them.
                List<DistribucionRetiroAnexoDto> ListaDistribucionAux = new List<DistribucionRetiroAnexoDto>();
                // Shared by both loops and overwritten before use: once per withdrawal record,
                // then once for all excess rows.
                Decimal Factor = new Decimal();
                // Holds the sum of the rounded components of the current withdrawal, which is
                // compared with the stored historic amount.
                Int64 DtrMontoHistorico = new Int64();
                // Lets the rounding difference be added to at most one component; each withdrawal
                // record resets it to true.
                Boolean EsPrimerRegistro = true;

                // Numbers rows across both sources, so excess rows carry on after the last
                // withdrawal. With 5 withdrawals, the first excess row gets Orden 6.
                Int16 Contador = 0;
                // Loaded before the unit of work opens; the final join uses it as the only source
                // of Rut, check digit and name.
                List<PersonaDto> ListaPersonas = PersonaDal.ObtenerPersona(new FiltroDto(), false);

                // Both queries, the per-row lookups and the join all run inside this scope, so the
                // entities are read while the context is alive.
                using (var context = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> epdistance = null;

                    // −1 means no partner filter, so every withdrawal record is read.
                    if (IdSocio == Constantes.NumeroMenosUno)
                    {
                        epdistance = context.ShrT_DistribucionRetiro.GetAll().OrderBy(x => x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.Dtr_Fecha);
                    }
                    else
                    {
                        // The filter is by the partner's person id (Per_Id), not by the Rut
                        // parameter; records come back in date order.
                        epdistance = context.ShrT_DistribucionRetiro.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.Dtr_Fecha);
                    }

                    if (epdistance.Any())
                    {
                        foreach (var objEnt in epdistance)
                        {
                            // Reset for each record, so a difference already placed on an earlier
                            // record does not stop this one from being adjusted.
                            EsPrimerRegistro = true;

                            // Counted before the row is built, so Orden starts at 1.
                            Contador++;

                            DistribucionRetiroAnexoDto objEntAux = new DistribucionRetiroAnexoDto();

                            var Mes = objEnt.Dtr_Fecha.Month;

                            // The factor is chosen by the record's month paired with
                            // AnnioComercial, not with the record's own year. SingleOrDefault
                            // throws if several factors match. If none match, Fac is null and
                            // reading Valor throws, and control passes to the catch block.
                            FactorDto Fac = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, Mes).SingleOrDefault();

                            // Every amount of this record below is divided by this value. A zero
                            // factor would throw DivideByZeroException in the first division.
                            Factor = Fac.Valor;

                            // Orden takes the counter before any sorting, so it shows the order in
                            // which rows were read.
                            objEntAux.Orden = Convert.ToInt32(Contador);
                            objEntAux.DtrId = objEnt.Dtr_Id;
                            objEntAux.SacId = objEnt.Sac_Id;
                            objEntAux.DtrFecha = objEnt.Dtr_Fecha;
                            objEntAux.DtrConcepto = objEnt.Dtr_Concepto;

                            // Only concepts 2 and 3 get a label; any other concept leaves
                            // GlsConcepto unset.
                            if (objEntAux.DtrConcepto == 2)
                            {
                                objEntAux.GlsConcepto = "Prestamos";
                            }

                            if (objEntAux.DtrConcepto == 3)
                            {
                                objEntAux.GlsConcepto = "Ejecución Bs. En Gtia.";
                            }

                            // The historic and updated amounts are copied as stored, without
                            // division by the factor.
                            objEntAux.DtrMontoHistorico = objEnt.Dtr_MontoHistorico;
                            objEntAux.DtrMontoActualizado = objEnt.Dtr_MontoActualizado;
                            objEntAux.DtrImputarIsfut = objEnt.Dtr_ImputarIsfut;



                            // Each component is divided by the factor and rounded to a whole
                            // number by Convert.ToInt64, which rounds halves to the even
                            // neighbour. For example, 1,050,000 / 1.05 gives 1,000,000, and a
                            // quotient of 2.5 becomes 2.
                            objEntAux.DtrTotal = Convert.ToInt64((objEnt.Dtr_Total / Factor));

                            objEntAux.DtrConCredito01 = Convert.ToInt64((objEnt.Dtr_ConCredito01 / Factor));
                            objEntAux.DtrConCredito31 = Convert.ToInt64((objEnt.Dtr_ConCredito31 / Factor));
                            objEntAux.DtrConCreditoIDPCVoluntario = Convert.ToInt64((objEnt.Dtr_ConCreditoIDPCVoluntario / Factor));
                            objEntAux.DtrSinCredito = Convert.ToInt64((objEnt.Dtr_SinCredito / Factor));
                            objEntAux.DtrRentasExentas = Convert.ToInt64((objEnt.Dtr_RentasExentas / Factor));
                            objEntAux.DtrINR = Convert.ToInt64((objEnt.Dtr_INR / Factor));
                            objEntAux.DtrOtrasRentas = Convert.ToInt64((objEnt.Dtr_OtrasRentas / Factor));
                            objEntAux.DtrRentasRAP = Convert.ToInt64((objEnt.Dtr_RentasRAP / Factor));
                            objEntAux.DtrRentasIsFut = Convert.ToInt64((objEnt.Dtr_RentasIsFut / Factor));
                            objEntAux.DtrAcum01SinDev = Convert.ToInt64((objEnt.Dtr_Acum01SinDev / Factor));
                            objEntAux.DtrAcum01ConDev = Convert.ToInt64((objEnt.Dtr_Acum01ConDev / Factor));
                            objEntAux.DtrAcum01CreditoIPE = Convert.ToInt64((objEnt.Dtr_Acum01CreditoIPE / Factor));
                            objEntAux.DtrAcum31ConDev = Convert.ToInt64((objEnt.Dtr_Acum31ConDev / Factor));
                            objEntAux.DtrAcum31SinDev = Convert.ToInt64((objEnt.Dtr_Acum31SinDev / Factor));
                            objEntAux.DtrAcum31CreditoIPE = Convert.ToInt64((objEnt.Dtr_Acum31CreditoIPE / Factor));
                            objEntAux.DtrCreditoImpTasaEx21Lir = Convert.ToInt64((objEnt.Dtr_CreditoImpTasaEx21Lir / Factor));
                            objEntAux.DtrDevCapitalArt17 = Convert.ToInt64((objEnt.Dtr_DevCapitalArt17 / Factor));



                            // The join at the end matches rows to persons on this value; a row
                            // whose id has no person is left out of the result.
                            objEntAux.IdPersona = objEnt.ShrT_SocioAccionista.Per_Id;

                            objEntAux.DtrConCredito01Ddan = Convert.ToInt64((objEnt.Dtr_ConCredito01Ddan / Factor));
                            objEntAux.DtrConCredito31Ddan = Convert.ToInt64((objEnt.Dtr_ConCredito31Ddan / Factor));
                            objEntAux.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64((objEnt.Dtr_ConCreditoIDPCVoluntarioDdan / Factor));
                            objEntAux.DtrSinCreditoDdan = Convert.ToInt64((objEnt.Dtr_SinCreditoDdan / Factor));
                            objEntAux.DtrAcum01SinDevDdan = Convert.ToInt64((objEnt.Dtr_Acum01SinDevDdan / Factor));
                            objEntAux.DtrAcum01ConDevDdan = Convert.ToInt64((objEnt.Dtr_Acum01ConDevDdan / Factor));
                            objEntAux.DtrAcum31ConDevDdan = Convert.ToInt64((objEnt.Dtr_Acum31ConDevDdan / Factor));
                            objEntAux.DtrAcum31SinDevDdan = Convert.ToInt64((objEnt.Dtr_Acum31SinDevDdan / Factor));
                            objEntAux.DtrAcum31CreditoIPEDdan = Convert.ToInt64((objEnt.Dtr_Acum31CreditoIPEDdan / Factor));
                            objEntAux.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64((objEnt.Dtr_CreditoImpTasaEx21LirDdan / Factor));

                            objEntAux.DtrConCredito01NoImp = Convert.ToInt64((objEnt.Dtr_ConCredito01NoImp / Factor));
                            objEntAux.DtrConCredito31NoImp = Convert.ToInt64((objEnt.Dtr_ConCredito31NoImp / Factor));
                            objEntAux.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64((objEnt.Dtr_ConCreditoIDPCVoluntarioNoImp / Factor));
                            objEntAux.DtrSinCreditoNoImp = Convert.ToInt64((objEnt.Dtr_SinCreditoNoImp / Factor));
                            objEntAux.DtrAcum01SinDevNoImp = Convert.ToInt64((objEnt.Dtr_Acum01SinDevNoImp / Factor));
                            objEntAux.DtrAcum01ConDevNoImp = Convert.ToInt64((objEnt.Dtr_Acum01ConDevNoImp / Factor));
                            objEntAux.DtrAcum31ConDevNoImp = Convert.ToInt64((objEnt.Dtr_Acum31ConDevNoImp / Factor));
                            objEntAux.DtrAcum31SinDevNoImp = Convert.ToInt64((objEnt.Dtr_Acum31SinDevNoImp / Factor));
                            objEntAux.DtrAcum31CreditoIPENoImp = Convert.ToInt64((objEnt.Dtr_Acum31CreditoIPENoImp / Factor));
                            objEntAux.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64((objEnt.Dtr_CreditoImpTasaEx21LirNoImp / Factor));
                            objEntAux.DtrImputacionesRap = Convert.ToInt64((objEnt.Dtr_ImputacionesRap / Factor));


                            // Only withdrawal rows get this label; excess rows leave GlsTipoTabla
                            // unset.
                            objEntAux.GlsTipoTabla = "Retiro";

                            // Context variables 4 and 5 are read again for every record, so every
                            // row gets the values current at that moment.
                            objEntAux.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4, false).ValorDecimal;
                            objEntAux.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5, false).ValorDecimal;

                            // These locals repeat the rounded values already stored on the row,
                            // and they stay unchanged when one row field is adjusted below. The 14
                            // of them make up the component sum.
                            Int64 DtrImputacionesRap = Convert.ToInt64((objEnt.Dtr_ImputacionesRap / Factor));
                            Int64 DtrRentasExentas = Convert.ToInt64((objEnt.Dtr_RentasExentas / Factor));
                            Int64 DtrINR = Convert.ToInt64((objEnt.Dtr_INR / Factor));
                            Int64 DtrOtrasRentas = Convert.ToInt64((objEnt.Dtr_OtrasRentas / Factor));
                            Int64 DtrRentasRAP = Convert.ToInt64((objEnt.Dtr_RentasRAP / Factor));
                            Int64 DtrRentasIsFut = Convert.ToInt64((objEnt.Dtr_RentasIsFut / Factor));

                            Int64 DtrConCredito01Ddan = Convert.ToInt64((objEnt.Dtr_ConCredito01Ddan / Factor));
                            Int64 DtrConCredito31Ddan = Convert.ToInt64((objEnt.Dtr_ConCredito31Ddan / Factor));
                            Int64 DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64((objEnt.Dtr_ConCreditoIDPCVoluntarioDdan / Factor));
                            Int64 DtrSinCreditoDdan = Convert.ToInt64((objEnt.Dtr_SinCreditoDdan / Factor));

                            Int64 DtrConCredito01NoImp = Convert.ToInt64(objEnt.Dtr_ConCredito01NoImp / Factor);
                            Int64 DtrConCredito31NoImp = Convert.ToInt64(objEnt.Dtr_ConCredito31NoImp / Factor);
                            Int64 DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(objEnt.Dtr_ConCreditoIDPCVoluntarioNoImp / Factor);
                            Int64 DtrSinCreditoNoImp = Convert.ToInt64(objEnt.Dtr_SinCreditoNoImp / Factor);

                            // Adds 14 components: ImputacionesRap, RentasExentas, INR,
                            // OtrasRentas, RentasRAP and RentasIsFut, plus the four
                            // ConCredito/SinCredito values in their Ddan and NoImp forms. The
                            // other divided fields, such as DtrTotal or the Acum values, are not
                            // part of this check.
                            DtrMontoHistorico = DtrImputacionesRap + DtrRentasExentas + DtrINR + DtrOtrasRentas + DtrRentasRAP + DtrRentasIsFut + DtrConCredito01Ddan + DtrConCredito31Ddan + DtrConCreditoIDPCVoluntarioDdan + DtrSinCreditoDdan + DtrConCredito01NoImp + DtrConCredito31NoImp + DtrConCreditoIDPCVoluntarioNoImp + DtrSinCreditoNoImp;
                            // Rounding each component on its own can leave the sum off from the
                            // stored historic amount. For example, three parts of 333.33 round to
                            // 333 each and sum to 999 against a stored 1000.
                            if (objEnt.Dtr_MontoHistorico != DtrMontoHistorico)
                            {
                                // May be positive or negative. In the example above it is 1, so
                                // the first non-zero component, say ImputacionesRap 333, becomes
                                // 334, and the row again adds up to 1000.
                                Int64 Diferencia = objEnt.Dtr_MontoHistorico - DtrMontoHistorico;

                                // Checks the 14 components in a fixed priority order, the same
                                // order as the sum. Only the first non-zero one gets the
                                // difference. If all are zero, nothing is adjusted and the
                                // mismatch remains.
                                if (objEntAux.DtrImputacionesRap != 0 && EsPrimerRegistro == true)
                                {
                                    objEntAux.DtrImputacionesRap = objEntAux.DtrImputacionesRap + Diferencia;

                                    EsPrimerRegistro = false;
                                }
                                else
                                {
                                    if (objEntAux.DtrRentasExentas != 0 && EsPrimerRegistro == true)
                                    {
                                        objEntAux.DtrRentasExentas = objEntAux.DtrRentasExentas + Diferencia;

                                        EsPrimerRegistro = false;
                                    }
                                    else
                                    {
                                        if (objEntAux.DtrINR != 0 && EsPrimerRegistro == true)
                                        {
                                            objEntAux.DtrINR = objEntAux.DtrINR + Diferencia;

                                            EsPrimerRegistro = false;
                                        }
                                        else
                                        {
                                            if (objEntAux.DtrOtrasRentas != 0 && EsPrimerRegistro == true)
                                            {
                                                objEntAux.DtrOtrasRentas = objEntAux.DtrOtrasRentas + Diferencia;

                                                EsPrimerRegistro = false;
                                            }
                                            else
                                            {
                                                if (objEntAux.DtrRentasRAP != 0 && EsPrimerRegistro == true)
                                                {
                                                    objEntAux.DtrRentasRAP = objEntAux.DtrRentasRAP + Diferencia;

                                                    EsPrimerRegistro = false;
                                                }
                                                else
                                                {
                                                    if (objEntAux.DtrRentasIsFut != 0 && EsPrimerRegistro == true)
                                                    {
                                                        objEntAux.DtrRentasIsFut = objEntAux.DtrRentasIsFut + Diferencia;

                                                        EsPrimerRegistro = false;
                                                    }
                                                    else
                                                    {
                                                        if (objEntAux.DtrConCredito01Ddan != 0 && EsPrimerRegistro == true)
                                                        {
                                                            objEntAux.DtrConCredito01Ddan = objEntAux.DtrConCredito01Ddan + Diferencia;

                                                            EsPrimerRegistro = false;
                                                        }
                                                        else
                                                        {
                                                            if (objEntAux.DtrConCredito31Ddan != 0 && EsPrimerRegistro == true)
                                                            {
                                                                objEntAux.DtrConCredito31Ddan = objEntAux.DtrConCredito31Ddan + Diferencia;

                                                                EsPrimerRegistro = false;
                                                            }
                                                            else
                                                            {
                                                                if (objEntAux.DtrConCreditoIDPCVoluntarioDdan != 0 && EsPrimerRegistro == true)
                                                                {
                                                                    objEntAux.DtrConCreditoIDPCVoluntarioDdan = objEntAux.DtrConCreditoIDPCVoluntarioDdan + Diferencia;

                                                                    EsPrimerRegistro = false;
                                                                }
                                                                else
                                                                {
                                                                    if (objEntAux.DtrSinCreditoDdan != 0 && EsPrimerRegistro == true)
                                                                    {
                                                                        objEntAux.DtrSinCreditoDdan = objEntAux.DtrSinCreditoDdan + Diferencia;

                                                                        EsPrimerRegistro = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        // The NoImp components come last, so they take the
                                                                        // difference only when every earlier component is
                                                                        // zero.
                                                                        if (objEntAux.DtrConCredito01NoImp != 0 && EsPrimerRegistro == true)
                                                                        {
                                                                            objEntAux.DtrConCredito01NoImp = objEntAux.DtrConCredito01NoImp + Diferencia;

                                                                            EsPrimerRegistro = false;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (objEntAux.DtrConCredito31NoImp != 0 && EsPrimerRegistro == true)
                                                                            {
                                                                                objEntAux.DtrConCredito31NoImp = objEntAux.DtrConCredito31NoImp + Diferencia;

                                                                                EsPrimerRegistro = false;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (objEntAux.DtrConCreditoIDPCVoluntarioNoImp != 0 && EsPrimerRegistro == true)
                                                                                {
                                                                                    objEntAux.DtrConCreditoIDPCVoluntarioNoImp = objEntAux.DtrConCreditoIDPCVoluntarioNoImp + Diferencia;

                                                                                    EsPrimerRegistro = false;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (objEntAux.DtrSinCreditoNoImp != 0 && EsPrimerRegistro == true)
                                                                                    {
                                                                                        objEntAux.DtrSinCreditoNoImp = objEntAux.DtrSinCreditoNoImp + Diferencia;

                                                                                        EsPrimerRegistro = false;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                            }

                            // Withdrawal rows go into the list before any excess row, which keeps
                            // their Orden values lower.
                            ListaDistribucionAux.Add(objEntAux);
                        }
                    }




                    // The second source holds excess balances. They are filtered by contributor,
                    // not by the partner id used above.
                    IEnumerable<ShrT_SaldoExcesoRetiro> epSaldoExceso = null;

                    if (IdSocio == Constantes.NumeroMenosUno)
                    {
                        // With −1, every excess balance of the contributor is read, whatever its
                        // Rut.
                        epSaldoExceso = context.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    }
                    else
                    {
                        // For a single partner, the balances are narrowed by the Rut parameter.
                        // IdSocio itself is not checked against these rows.
                        epSaldoExceso = context.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente && p.Exc_Rut == Rut);
                    }

                    if (epSaldoExceso.Any())
                    {
                        // Excess rows are dated at the close of the year two before the tax year,
                        // so a tax year T gives December 31 of T − 2. A value below 3 makes the
                        // DateTime constructor throw ArgumentOutOfRangeException.
                        Int32 AnnioSaldoExceso = AnnioTributario - 2;

                        // The date is built from its parts, so the current culture does not affect it.
                        DateTime Fecha = new DateTime(AnnioSaldoExceso, 12, 31);
                        Int32 Mes = Fecha.Month;

                        // A single start factor for AnnioComercial, with 0 as the third argument,
                        // is used for every excess row. It is not chosen per month as for
                        // withdrawals. The same null and duplicate cases as for the monthly factor
                        // apply.
                        FactorDto Fac = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, Constantes.CeroEntero, false).SingleOrDefault();

                        Factor = Fac.Valor;

                        foreach (var objEnt in epSaldoExceso)
                        {
                            // Adds ten stored components before any division by the factor. This
                            // total only decides whether the balance is reported.
                            Int64 DtrMonto = Convert.ToInt64(objEnt.Exc_RentasExentas) + Convert.ToInt64(objEnt.Exc_INR) + Convert.ToInt64(objEnt.Exc_OtrasRentas)
                                + Convert.ToInt64(objEnt.Exc_RentasRAP) + Convert.ToInt64(objEnt.Exc_RentasIsFut) + Convert.ToInt64(objEnt.Exc_ConCredito01Ddan) +
                                Convert.ToInt64(objEnt.Exc_ConCredito31Ddan) + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan)
                                + Convert.ToInt64(objEnt.Exc_SinCreditoDdan) + Convert.ToInt64(objEnt.Exc_ImputacionesRap);

                            // Balances whose raw total is zero or negative are skipped and do not
                            // use up an Orden number.
                            if (DtrMonto > Constantes.CeroEntero)
                            {
                                Contador++;

                                DistribucionRetiroAnexoDto objEntAux = new DistribucionRetiroAnexoDto();
                                // RetExceso marks the row as an excess balance rather than a
                                // withdrawal; the projection below copies the flag to the result.
                                objEntAux.RetExceso = true;
                                objEntAux.Orden = Convert.ToInt32(Contador);
                                objEntAux.DtrId = objEnt.Exc_Id;
                                // Every excess row gets the same date, built above from the tax
                                // year.
                                objEntAux.DtrFecha = Fecha;

                                // DtrTotal is copied as stored, unlike the components below.
                                objEntAux.DtrTotal = objEnt.Exc_Total;



                                // Components are divided by the start factor and rounded as for
                                // withdrawals. No correction against a stored total is made here.
                                objEntAux.DtrConCredito01 = Convert.ToInt64(objEnt.Exc_ConCredito01 / Factor);
                                objEntAux.DtrConCredito31 = Convert.ToInt64(objEnt.Exc_ConCredito31 / Factor);
                                objEntAux.DtrConCreditoIDPCVoluntario = Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntario / Factor);
                                objEntAux.DtrSinCredito = Convert.ToInt64(objEnt.Exc_SinCredito / Factor);
                                objEntAux.DtrRentasExentas = Convert.ToInt64(objEnt.Exc_RentasExentas / Factor);
                                objEntAux.DtrINR = Convert.ToInt64(objEnt.Exc_INR / Factor);
                                objEntAux.DtrOtrasRentas = Convert.ToInt64(objEnt.Exc_OtrasRentas / Factor);
                                objEntAux.DtrRentasRAP = Convert.ToInt64(objEnt.Exc_RentasRAP / Factor);
                                objEntAux.DtrRentasIsFut = Convert.ToInt64(objEnt.Exc_RentasIsFut / Factor);
                                // The excess table's AcumNoRest…Dev01 columns feed the DTO's
                                // Acum01 fields.
                                objEntAux.DtrAcum01SinDev = Convert.ToInt64(objEnt.Exc_AcumNoRestSinDev01 / Factor);
                                objEntAux.DtrAcum01ConDev = Convert.ToInt64(objEnt.Exc_AcumNoRestConDev01 / Factor);
                                objEntAux.DtrAcum01CreditoIPE = Convert.ToInt64(objEnt.Exc_Acum01CreditoIPE / Factor);
                                objEntAux.DtrAcum31ConDev = Convert.ToInt64(objEnt.Exc_Acum31ConDev / Factor);
                                objEntAux.DtrAcum31SinDev = Convert.ToInt64(objEnt.Exc_Acum31SinDev / Factor);
                                objEntAux.DtrAcum31CreditoIPE = Convert.ToInt64(objEnt.Exc_Acum31CreditoIPE / Factor);
                                objEntAux.DtrCreditoImpTasaEx21Lir = Convert.ToInt64(objEnt.Exc_CreditoImpTasaEx21Lir / Factor);
                                objEntAux.DtrDevCapitalArt17 = Convert.ToInt64(objEnt.Exc_DevCapitalArt17 / Factor);



                                // A separate unit of work is opened and disposed for each reported
                                // balance in order to find the person by Rut.
                                using (var context2 = new UoWBdRabCc())
                                {
                                    // SingleOrDefault throws if more than one person has this Rut,
                                    // and the exception reaches the catch block.
                                    var dto = context2.ShrT_Persona.GetAll().Where(p => p.Per_Rut == objEnt.Exc_Rut).SingleOrDefault();

                                    // If no person has the Rut, IdPersona keeps the value set by
                                    // the DTO's construction, and the join decides whether the row
                                    // survives.
                                    if (dto != null)
                                    {
                                        objEntAux.IdPersona = dto.Per_Id;
                                    }
                                }

                                objEntAux.DtrConCredito01Ddan = Convert.ToInt64(objEnt.Exc_ConCredito01Ddan / Factor);
                                objEntAux.DtrConCredito31Ddan = Convert.ToInt64(objEnt.Exc_ConCredito31Ddan / Factor);
                                objEntAux.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan / Factor);
                                objEntAux.DtrSinCreditoDdan = Convert.ToInt64(objEnt.Exc_SinCreditoDdan / Factor);
                                objEntAux.DtrAcum01SinDevDdan = Convert.ToInt64(objEnt.Exc_Acum01SinDevDdan / Factor);
                                objEntAux.DtrAcum01ConDevDdan = Convert.ToInt64(objEnt.Exc_Acum01ConDevDdan / Factor);
                                objEntAux.DtrAcum31ConDevDdan = Convert.ToInt64(objEnt.Exc_Acum31ConDevDdan / Factor);
                                objEntAux.DtrAcum31SinDevDdan = Convert.ToInt64(objEnt.Exc_Acum31SinDevDdan / Factor);
                                objEntAux.DtrAcum31CreditoIPEDdan = Convert.ToInt64(objEnt.Exc_Acum31CreditoIPEDdan / Factor);
                                objEntAux.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64(objEnt.Exc_CreditoImpTasaEx21LirDdan / Factor);


                                // Excess rows carry no NoImp amounts, so all of these are set to
                                // zero.
                                objEntAux.DtrConCredito01NoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrConCredito31NoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrSinCreditoNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrAcum01SinDevNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrAcum01ConDevNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrAcum31ConDevNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrAcum31SinDevNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrAcum31CreditoIPENoImp = Convert.ToInt64(Constantes.CeroEntero);
                                objEntAux.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64(Constantes.CeroEntero);
                                // ImputacionesRap is the one amount in this group taken from the
                                // balance, divided by the factor like the others.
                                objEntAux.DtrImputacionesRap = Convert.ToInt64(objEnt.Exc_ImputacionesRap / Factor);

                                // Read per row with the same context ids as the withdrawal rows.
                                objEntAux.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4, false).ValorDecimal;
                                objEntAux.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5, false).ValorDecimal;


                                ListaDistribucionAux.Add(objEntAux);
                            }
                        }
                    }
                    // This is an inner join: rows with no matching person Id are dropped, and a
                    // person Id listed more than once repeats the row. The new DTOs take Rut,
                    // check digit and NombreBusqueda from the person and every other value from
                    // the working row.
                    ListaDistribucion = (from com in ListaDistribucionAux
                                         join per in ListaPersonas on com.IdPersona equals per.Id
                                         select new DistribucionRetiroAnexoDto
                                         {
                                             // Fields are copied one by one. Any field added to
                                             // the DTO must also be listed here, or it is lost
                                             // from the result.
                                             Orden = com.Orden,
                                             DtrId = com.DtrId,
                                             DtrFecha = com.DtrFecha,
                                             IdPersona = com.IdPersona,
                                             SacId = com.SacId,
                                             Secuencia = com.Secuencia,
                                             Rut = per.Rut,
                                             DvRut = per.RutDv,
                                             Nombre = per.NombreBusqueda,

                                             DtrConcepto = com.DtrConcepto,
                                             GlsConcepto = com.GlsConcepto,

                                             DtrMontoHistorico = com.DtrMontoHistorico,
                                             DtrMontoActualizado = com.DtrMontoActualizado,
                                             DtrImputarIsfut = com.DtrImputarIsfut,

                                             DtrTotal = com.DtrTotal,

                                             DtrConCredito01 = com.DtrConCredito01,
                                             DtrConCredito31 = com.DtrConCredito31,
                                             DtrConCreditoIDPCVoluntario = com.DtrConCreditoIDPCVoluntario,
                                             DtrSinCredito = com.DtrSinCredito,
                                             DtrRentasExentas = com.DtrRentasExentas ?? Convert.ToInt64(Constantes.CeroEntero),
                                             DtrINR = com.DtrINR ?? Convert.ToInt64(Constantes.CeroEntero),
                                             DtrOtrasRentas = com.DtrOtrasRentas ?? Convert.ToInt64(Constantes.CeroEntero),
                                             DtrRentasRAP = com.DtrRentasRAP,
                                             DtrRentasIsFut = com.DtrRentasIsFut ?? Convert.ToInt64(Constantes.CeroEntero),
                                             DtrAcum01SinDev = com.DtrAcum01SinDev,
                                             DtrAcum01ConDev = com.DtrAcum01ConDev,
                                             DtrAcum01CreditoIPE = com.DtrAcum01CreditoIPE,
                                             DtrAcum31ConDev = com.DtrAcum31ConDev,
                                             DtrAcum31SinDev = com.DtrAcum31SinDev,
                                             DtrAcum31CreditoIPE = com.DtrAcum31CreditoIPE,
                                             DtrCreditoImpTasaEx21Lir = com.DtrCreditoImpTasaEx21Lir,
                                             DtrDevCapitalArt17 = com.DtrDevCapitalArt17,

                                             DtrConCredito01Ddan = com.DtrConCredito01Ddan,
                                             DtrConCredito31Ddan = com.DtrConCredito31Ddan,
                                             DtrConCreditoIDPCVoluntarioDdan = com.DtrConCreditoIDPCVoluntarioDdan,
                                             DtrSinCreditoDdan = com.DtrSinCreditoDdan,
                                             DtrAcum01SinDevDdan = com.DtrAcum01SinDevDdan,
                                             DtrAcum01ConDevDdan = com.DtrAcum01ConDevDdan,
                                             DtrAcum31ConDevDdan = com.DtrAcum31ConDevDdan,
                                             DtrAcum31SinDevDdan = com.DtrAcum31SinDevDdan,
                                             DtrAcum31CreditoIPEDdan = com.DtrAcum31CreditoIPEDdan,
                                             DtrCreditoImpTasaEx21LirDdan = com.DtrCreditoImpTasaEx21LirDdan,

                                             DtrConCredito01NoImp = com.DtrConCredito01NoImp,
                                             DtrConCredito31NoImp = com.DtrConCredito31NoImp,
                                             DtrConCreditoIDPCVoluntarioNoImp = com.DtrConCreditoIDPCVoluntarioNoImp,
                                             DtrSinCreditoNoImp = com.DtrSinCreditoNoImp,
                                             DtrAcum01SinDevNoImp = com.DtrAcum01SinDevNoImp,
                                             DtrAcum01ConDevNoImp = com.DtrAcum01ConDevNoImp,
                                             DtrAcum31ConDevNoImp = com.DtrAcum31ConDevNoImp,
                                             DtrAcum31SinDevNoImp = com.DtrAcum31SinDevNoImp,
                                             DtrAcum31CreditoIPENoImp = com.DtrAcum31CreditoIPENoImp,
                                             DtrCreditoImpTasaEx21LirNoImp = com.DtrCreditoImpTasaEx21LirNoImp,
                                             DtrImputacionesRap = com.DtrImputacionesRap,

                                             GlsTipoTabla = com.GlsTipoTabla,

                                             TasaTefInicial = com.TasaTefInicial,
                                             TasaTefFinal = com.TasaTefFinal,
                                             RetExceso = com.RetExceso

                                         }).ToList();

                }
                // The second OrderBy sorts the whole list by SacId. OrderBy is stable, so rows
                // with the same SacId stay in date order.
                return ListaDistribucion.OrderBy(p => p.DtrFecha).OrderBy(p => p.SacId).ToList();
            }
            catch (Exception ex)
            {
                // The exception is first passed to the "DAL" policy. It is then always rethrown
                // wrapped, so callers receive SelnoRixException with the original as the inner
                // exception.
                ExceptionPolicy.HandleException(ex, "DAL");

                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
