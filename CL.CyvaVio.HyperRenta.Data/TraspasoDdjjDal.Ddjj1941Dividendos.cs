/*
 * Builds the rows for the 1941 annex from two sources read in one unit of work: shareholder
 * dividend records with a positive historical amount, and every asset-execution record. Each row's
 * tax columns are divided by the IPC factor looked up for the commercial year and that row's
 * month, then rounded to whole numbers. The two loops fill one shared intermediate list, whose
 * rows are then inner-joined with the full person list to add RUT, check digit and name. Any
 * failure along the way is run through the "DAL" exception policy and rethrown.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    using CL.CyvaVio.HyperRenta.Entity;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Funcion que traspasa los dividendos de accionistas y las ejecuciones de bienes para el formulario 1941 anexo.
        /// </summary>
        public static List<Ddjj1941Dto> Traspaso1941DividendoAccionistaAnexo(int AnnioComercial)
        {
            // A missing or duplicated factor, a zero factor or a failed query all end in the catch
            // block below, so the caller gets an exception rather than a partial list.
            try
            {
                // This empty list is replaced by the join result, so it is what the method returns
                // only if the join is never reached.
                List<Ddjj1941Dto> listaFinal = new List<Ddjj1941Dto>();
                // Rows from both loops land here before the person data is attached; dividend rows
                // come first, then execution rows.
                List<Ddjj1941Dto> listaMontosDv = new List<Ddjj1941Dto>();
                // The whole person list is loaded with an empty filter before the unit of work
                // opens, and is used only as the lookup side of the final join.
                List<PersonaDto> listaPersonas = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                // One factor variable serves both loops; each row assigns it before any column
                // uses it, so no value carries over between rows.
                decimal factorActualizacionremDiciembreAnt = 0;

                using (UnitOfWork work = new UnitOfWork())
                {
                    IEnumerable<ShrT_DividendoAccionista> datosDividendoAccionista = null;
                    IEnumerable<ShrT_EjecucionBienes> datosEjecucionBienes = null;

                    // Only dividend records with a historical amount above zero are taken; zero or
                    // negative amounts produce no row.
                    datosDividendoAccionista = work.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoHist > 0);
                    if (datosDividendoAccionista.Any())
                    {
                        foreach (var item in datosDividendoAccionista)
                        {

                            Ddjj1941Dto custom = new Ddjj1941Dto();
                            // Only the month of the general dividend date is used; the year passed
                            // in as AnnioComercial replaces the year of the date itself.
                            int mes = item.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // SingleOrDefault gives null when no factor exists for that year and
                            // month, and then reading Valor on the next line throws; more than one
                            // match throws InvalidOperationException here.
                            var factorDiciembreAnt = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            factorActualizacionremDiciembreAnt = factorDiciembreAnt.Valor;

                            custom.FechaRetiro = item.ShrT_DividendoGeneral.Dvg_Fecha;
                            custom.SacId = item.Sac_Id;
                            custom.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // Monto keeps the historical amount as stored, while the columns below
                            // are divided by the factor.
                            custom.Monto = item.Dva_MontoHist;

                            #region Columnnas montos
                            // Each paired column adds its Ddan and NoImp parts, divides the sum by
                            // the factor and rounds to zero decimals. With the default midpoint
                            // rule for decimals, ties go to the even number. Example: parts 1000
                            // and 500 with factor 1.2 give 1500 / 1.2 = 1250. Parts 1000 and 0
                            // with factor 1.5 give 666.67, which rounds to 667. A factor of zero
                            // throws DivideByZeroException.
                            custom.ConCredito01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_ConCredito01Ddan) + Convert.ToDecimal(item.Dva_ConCredito01NoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.ConCredito31 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_ConCredito31Ddan) + Convert.ToDecimal(item.Dva_ConCredito31NoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.ConCreditoIdpcVoluntario = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.SinCredito = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_SinCreditoDdan) + Convert.ToDecimal(item.Dva_SinCreditoNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            // Single-field columns skip Math.Round; Convert.ToInt64 rounds the
                            // quotient to the nearest whole number itself.
                            custom.RentasExentas = Convert.ToInt64(item.Dva_RentasExentas / factorActualizacionremDiciembreAnt);
                            custom.Inr = Convert.ToInt64(item.Dva_INR / factorActualizacionremDiciembreAnt);
                            custom.RentasRAP = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_ImputacionesRap) + Convert.ToDecimal(item.Dva_RentasRAP)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.RentasIsfut = Convert.ToInt64(item.Dva_RentasIsFut / factorActualizacionremDiciembreAnt);
                            custom.AcumNoRestSinDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Dva_Acum01NoRestSinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumNoRestConDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum01NoRestConDevDdan) + Convert.ToDecimal(item.Dva_Acum01NoRestConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumRestSinDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Dva_Acum01RestSinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumRestConDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum01RestConDevDdan) + Convert.ToDecimal(item.Dva_Acum01RestConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31ConDev = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum31ConDevDdan) + Convert.ToDecimal(item.Dva_Acum31ConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31SinDev = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum31SinDevDdan) + Convert.ToDecimal(item.Dva_Acum31SinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31CreditoIpe = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Dva_Acum31CreditoIPENoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.CredImpTasaEx21Lir = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.DevCapitalArt17 = Convert.ToInt64(item.Dva_DevCapitalArt17 / factorActualizacionremDiciembreAnt);
                            #endregion

                            // The share count is set only for dividend rows; execution rows keep
                            // the default value of CantAcciones.
                            custom.CantAcciones = item.ShrT_SocioAccionista.Sac_CantAcciones;

                            // A null or empty owner type becomes "2"; any other value is copied
                            // unchanged.
                            if ((item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "") == "")
                            {
                                custom.TipoPropietario = "2";
                            }
                            else
                            {
                                custom.TipoPropietario = item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }

                            // The row still lacks RUT and name; those are added by the join at the
                            // end.
                            listaMontosDv.Add(custom);
                        }
                    }


                    // This reset does not change any result, because each execution row assigns
                    // the factor again before use.
                    factorActualizacionremDiciembreAnt = 0;
                    // Unlike dividends, execution records are not filtered, so rows with a zero or
                    // negative Ejb_Monto are included.
                    datosEjecucionBienes = work.ShrT_EjecucionBienes.GetAll();
                    if (datosEjecucionBienes.Any())
                    {
                        foreach (var item in datosEjecucionBienes)
                        {
                            Ddjj1941Dto custom = new Ddjj1941Dto();
                            // As with dividends, only the month of Ejb_Fecha picks the factor,
                            // paired with AnnioComercial.
                            int mes = item.Ejb_Fecha.Month;
                            // The same lookup rules apply here: no factor leads to an exception on
                            // the next line, and duplicates throw here.
                            var factorDiciembreAnt = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            factorActualizacionremDiciembreAnt = factorDiciembreAnt.Valor;

                            custom.FechaRetiro = item.Ejb_Fecha;
                            custom.SacId = item.Sac_Id;
                            custom.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // The execution amount is stored undivided, matching how Monto is
                            // handled for dividend rows.
                            custom.Monto = item.Ejb_Monto;

                            #region Columnnas montos
                            // The paired columns use the same sum, divide and round steps as the
                            // dividend loop, but read from the execution fields. Example: 300 and
                            // 0 with factor 2 gives 150.
                            custom.ConCredito01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_ConCredito01Ddan) + Convert.ToDecimal(item.Ejb_ConCredito01NoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.ConCredito31 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_ConCredito31Ddan) + Convert.ToDecimal(item.Ejb_ConCredito31NoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.ConCreditoIdpcVoluntario = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.SinCredito = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_SinCreditoDdan) + Convert.ToDecimal(item.Ejb_SinCreditoNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.RentasExentas = Convert.ToInt64(item.Ejb_RentasExentas / factorActualizacionremDiciembreAnt);
                            custom.Inr = Convert.ToInt64(item.Ejb_INR / factorActualizacionremDiciembreAnt);
                            custom.RentasRAP = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_ImputacionesRap) + Convert.ToDecimal(item.Ejb_RentasRAP)) / factorActualizacionremDiciembreAnt, 0)));
                            // Like the other single-field columns, RentasIsfut relies on
                            // Convert.ToInt64 for rounding instead of Math.Round.
                            custom.RentasIsfut = Convert.ToInt64((item.Ejb_RentasIsFut / factorActualizacionremDiciembreAnt));
                            custom.AcumNoRestSinDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumNoRestConDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum01NoRestConDevDdan) + Convert.ToDecimal(item.Ejb_Acum01NoRestConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumRestSinDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.AcumRestConDev01 = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum01RestConDevDdan) + Convert.ToDecimal(item.Ejb_Acum01RestConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31ConDev = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum31ConDevDdan) + Convert.ToDecimal(item.Ejb_Acum31ConDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31SinDev = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum31SinDevDdan) + Convert.ToDecimal(item.Ejb_Acum31SinDevNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.Acum31CreditoIpe = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPENoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.CredImpTasaEx21Lir = Convert.ToInt64((Math.Round((Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirNoImp)) / factorActualizacionremDiciembreAnt, 0)));
                            custom.DevCapitalArt17 = Convert.ToInt64((item.Ejb_DevCapitalArt17 / factorActualizacionremDiciembreAnt));
                            #endregion

                            // The owner type default "2" is applied the same way as for dividend
                            // rows.
                            if ((item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "") == "")
                            {
                                custom.TipoPropietario = "2";
                            }
                            else
                            {
                                custom.TipoPropietario = item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }

                            listaMontosDv.Add(custom);
                        }
                    }

                        // This is an inner join on the person id. A row whose IdPersona has no
                        // matching person is dropped. A person id that appears more than once in
                        // the person list repeats the row once per match. A new object is built
                        // for each pair, copying every column and adding Rut, RutDv as Dv and
                        // NombreBusqueda as Nombre. Acum01CreditoIpe is copied too, but neither
                        // loop sets it, so it carries its default value.
                        listaFinal = listaMontosDv.Join(listaPersonas,
                                                        com => com.IdPersona,
                                                        per => per.Id,
                                                        (com, per) => new Ddjj1941Dto
                                                        {
                                                            #region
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
                                                            RentasExentas = com.RentasExentas,
                                                            Inr = com.Inr,
                                                            RentasRAP = com.RentasRAP,
                                                            RentasIsfut = com.RentasIsfut,
                                                            AcumNoRestSinDev01 = com.AcumNoRestSinDev01,
                                                            AcumNoRestConDev01 = com.AcumNoRestConDev01,
                                                            AcumRestSinDev01 = com.AcumRestSinDev01,
                                                            AcumRestConDev01 = com.AcumRestConDev01,
                                                            Acum01CreditoIpe = com.Acum01CreditoIpe,
                                                            Acum31ConDev = com.Acum31ConDev,
                                                            Acum31SinDev = com.Acum31SinDev,
                                                            Acum31CreditoIpe = com.Acum31CreditoIpe,
                                                            CredImpTasaEx21Lir = com.CredImpTasaEx21Lir,
                                                            DevCapitalArt17 = com.DevCapitalArt17,
                                                            CantAcciones = com.CantAcciones,
                                                            TipoPropietario = com.TipoPropietario
                                                            #endregion
                                                        }).ToList();


                    // The list holds the rows of both branches through the join. When neither
                    // branch adds a row, the list stays empty.
                    return listaFinal;
                }
            }
            catch (Exception ex)
            {
                // The "DAL" policy runs before the wrap below, so whatever it is configured to do
                // with the exception happens first.
                ExceptionPolicy.HandleException(ex, "DAL");
                // Wraps the exception as SelnoRixException after the "DAL" policy has run, so callers
                // always get that type, with the original kept as the inner exception.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
