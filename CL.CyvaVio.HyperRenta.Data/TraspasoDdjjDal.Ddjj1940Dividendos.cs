/*
 * Builds the rows of an annex that lists dividends paid to shareholders and executions or
 * partitions of goods for one commercial year, with amounts divided by an IPC factor. The single
 * method first loads every person. It then opens a unit of work and turns each paid dividend and
 * each execution record into a Ddjj1940Dto, summing each pair of components and dividing it by the
 * factor for the record's month. Finally it inner-joins those rows with the persons to add RUT,
 * check digit and name. Any failure goes through the "DAL" exception policy and is rethrown
 * wrapped.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
      



        /// <summary>
        /// Returns one row per paid dividend and per execution record whose person id matches a
        /// loaded person. Dividend rows come first because LINQ Join keeps the outer order. Each
        /// record triggers its own factor lookup for AnnioComercial and the record's month, so
        /// every month in which a record falls needs an IPC factor.
        /// </summary>
        public static List<Ddjj1940Dto> Traspaso1940DividendoAccionistaAnexo(int AnnioComercial)
        {
            try
            {
                List<Ddjj1940Dto> lstDdjj1940 = new List<Ddjj1940Dto>();
                List<Ddjj1940Dto> lstDividendoConDatosPersonaPropietaria = new List<Ddjj1940Dto>();
                // Persons loaded with an empty filter supply Rut, RutDv and NombreBusqueda for the
                // final join. A record whose person id is absent from this list is dropped, and an
                // id present twice yields two rows.
                List<PersonaDto> lstPersonaPropietaria = PersonaDal.ObtenerPersona(new FiltroDto(), false);

                decimal factorActualizacion = 0;
                using (var unitOfWork = new UnitOfWork())
                {
                    // Recuperar datos de dividendos pagados
                    IEnumerable<Data.Modelo.ShrT_DividendoAccionista> dividendoPagado = null;

                    IEnumerable<Data.Modelo.ShrT_EjecucionBienes> EjecucionBienes = null;
                    
                    Ddjj1940Dto ddjj1940Dto = new Ddjj1940Dto();
                    // Only dividends with Dva_MontoHist above zero are taken. No filter on
                    // AnnioComercial is applied here; the year only selects the factor.
                    dividendoPagado = unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p=>p.Dva_MontoHist>0);

                    if (dividendoPagado.Any())
                    {
                        
                        // Each dividend reads its date from the related ShrT_DividendoGeneral and
                        // its person from ShrT_SocioAccionista, so both related objects are needed
                        // for every row.
                        foreach (var div in dividendoPagado)
                        {
                                        Ddjj1940Dto ddjj = new Ddjj1940Dto();

                                        var mes = div.ShrT_DividendoGeneral.Dvg_Fecha.Month;

                                        // Recuperar el factor
                                        var factorRetiro = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial,mes).SingleOrDefault();
                                        // SingleOrDefault throws if the lookup returns more than
                                        // one factor for the type, year and month. A factor of
                                        // zero makes each division below throw
                                        // DivideByZeroException, which ends in the catch block.
                                        factorActualizacion = factorRetiro.Valor;

                                        ddjj.FechaRetiro = div.ShrT_DividendoGeneral.Dvg_Fecha;
                                        ddjj.IdPersona = div.ShrT_SocioAccionista.Per_Id;
                                        ddjj.SacId = div.Sac_Id;
                                        // Dividend rows carry no Monto; only execution rows set
                                        // it.
                                        ddjj.Monto = 0;
                                        // The Ddan and NoImp parts are summed, with nulls counted
                                        // as zero, then divided by the factor and rounded to whole
                                        // units; Math.Round with no mode rounds halves to even.
                                        // Example: 1000 + 50 with factor 1.05 gives 1000, and 100
                                        // + 0 with factor 1.5 gives 66.67, stored as 67.
                                        ddjj.ConCredito01 = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_ConCredito01Ddan ?? 0) + Convert.ToDecimal(div.Dva_ConCredito01NoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.ConCredito31 = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_ConCredito31Ddan ?? 0) + Convert.ToDecimal(div.Dva_ConCredito31NoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.ConCreditoIdpcVoluntario = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(div.Dva_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.SinCredito = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_SinCreditoDdan ?? 0) + Convert.ToDecimal(div.Dva_SinCreditoNoImp ?? 0)) / factorActualizacion, 0));
                                        // Single-field amounts skip Math.Round, but
                                        // Convert.ToInt64 of a decimal also rounds to the nearest
                                        // integer with halves to even, so 2.5 becomes 2 and 3.5
                                        // becomes 4.
                                        ddjj.RentasExentasIgc = Convert.ToInt64(div.Dva_RentasExentas / factorActualizacion);
                                        ddjj.Inr = Convert.ToInt64(div.Dva_INR / factorActualizacion);
                                        // RentasRAP merges three sources (imputations, RAP income
                                        // and other income) before the single division and
                                        // rounding.
                                        ddjj.RentasRAP = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_ImputacionesRap ?? 0) + Convert.ToDecimal(div.Dva_RentasRAP ?? 0) + Convert.ToDecimal(div.Dva_OtrasRentas ?? 0)) / factorActualizacion, 0));
                                        ddjj.RentasIsfut = Convert.ToInt64(div.Dva_RentasIsFut / factorActualizacion);

                                        ddjj.Acum01SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_Acum01SinDevDdan ?? 0) + Convert.ToDecimal(div.Dva_Acum01SinDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum01ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_Acum01ConDevDdan ?? 0) + Convert.ToDecimal(div.Dva_Acum01ConDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(div.Dva_Acum31ConDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(div.Dva_Acum31SinDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31CreditoIpe = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(div.Dva_Acum31CreditoIPENoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.CredImpTasaEx21Lir = Convert.ToInt64(Math.Round((Convert.ToDecimal(div.Dva_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(div.Dva_CreditoImpTasaEx21LirNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.DevCapitalArt17 = Convert.ToInt64(div.Dva_DevCapitalArt17 / factorActualizacion); 


                                        // Rows hold only the person id at this point; name and RUT
                                        // are added by the join after both loops.
                                        lstDividendoConDatosPersonaPropietaria.Add(ddjj);
                        }
                    }
                    factorActualizacion = 0;

                    // Execution and partition records are read without any filter. They use the
                    // same per-month factor lookup, keyed on the month of Ejb_Fecha.
                    EjecucionBienes = unitOfWork.ShrT_EjecucionBienes.GetAll();

                    // Recupera datos de ejecución / Partición de bienes
                    if (EjecucionBienes.Any())
                    {
                        foreach (var ejecucionBien in EjecucionBienes)
                        {
                                        Ddjj1940Dto ddjj = new Ddjj1940Dto();

                                        var mes = ejecucionBien.Ejb_Fecha.Month;

                                        // Recuperar el factor
                                        var factorRetiro = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial,mes).SingleOrDefault();
                                        factorActualizacion = factorRetiro.Valor;

                                        // SacId is left at its default for these rows, unlike
                                        // dividend rows.
                                        ddjj.FechaRetiro = ejecucionBien.Ejb_Fecha;
                                        ddjj.IdPersona = ejecucionBien.ShrT_SocioAccionista.Per_Id;
                                        // Monto is copied as stored and is not divided by the
                                        // factor, unlike every other amount on the row.
                                        ddjj.Monto = ejecucionBien.Ejb_Monto;

                                        // Same summing, division and half-to-even rounding as the
                                        // dividend branch, applied to the Ejb_ columns.
                                        ddjj.ConCredito01 = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_ConCredito01Ddan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_ConCredito01NoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.ConCredito31 = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_ConCredito31Ddan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_ConCredito31NoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.ConCreditoIdpcVoluntario = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.SinCredito = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_SinCreditoDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_SinCreditoNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.RentasExentasIgc = Convert.ToInt64(ejecucionBien.Ejb_RentasExentas / factorActualizacion);
                                        ddjj.Inr = Convert.ToInt64(ejecucionBien.Ejb_INR / factorActualizacion);
                                        ddjj.RentasRAP = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_ImputacionesRap ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_RentasRAP ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_OtrasRentas ?? 0)) / factorActualizacion, 0));
                                        ddjj.RentasIsfut = Convert.ToInt64(ejecucionBien.Ejb_RentasIsFut / factorActualizacion);

                                        ddjj.Acum01SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_Acum01SinDevDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_Acum01SinDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum01ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_Acum01ConDevDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_Acum01ConDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_Acum31ConDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_Acum31SinDevNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.Acum31CreditoIpe = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_Acum31CreditoIPENoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.CredImpTasaEx21Lir = Convert.ToInt64(Math.Round((Convert.ToDecimal(ejecucionBien.Ejb_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(ejecucionBien.Ejb_CreditoImpTasaEx21LirNoImp ?? 0)) / factorActualizacion, 0));
                                        ddjj.DevCapitalArt17 = Convert.ToInt64(ejecucionBien.Ejb_DevCapitalArt17 / factorActualizacion); 


                                        // Appended to the same list as the dividends, so a single
                                        // join enriches both kinds of row.
                                        lstDividendoConDatosPersonaPropietaria.Add(ddjj);

                        }

                    }

                    // Inner join of IdPersona to the person Id, building new DTOs that copy each
                    // computed field and add Rut, Dv and Nombre. Any field added to Ddjj1940Dto
                    // must also be copied here or it is lost from the result.
                    lstDdjj1940 = lstDividendoConDatosPersonaPropietaria.Join(lstPersonaPropietaria
                        ,com => com.IdPersona
                        ,per => per.Id
                        , (com, per) => new Ddjj1940Dto
                        {
                            FechaRetiro = com.FechaRetiro,
                            IdPersona = com.IdPersona,
                            SacId = com.SacId,
                            Monto = com.Monto,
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
                }

                // Empty when no records exist or none match a loaded person; the list itself is
                // never null.
                return lstDdjj1940;
            }
            catch (Exception exDal)
            {
                // The exception is passed to the "DAL" policy first and is always rethrown as a
                // SelnoRixException that wraps the original.
                ExceptionPolicy.HandleException(exDal, "DAL");
                throw new SelnoRixException(exDal.Message, exDal, "DAL");
            }
        }

    }
}
