/*
 * Builds the rows of the annual 1940 declaration for one commercial year by merging two sources
 * into one list of Ddjj1940Dto. Shareholder dividend rows and asset-execution rows dated in the
 * year are each mapped to a DTO. Most credit and accumulation buckets are summed from five
 * components and divided by the IPC factor that FactorDal returns for the row's month. The mapped
 * rows are then inner-joined in memory to the persons from PersonaDal, which adds the tax ID,
 * check digit and name. Everything runs inside one try block, and any exception passes through the
 * DAL exception policy before it is rethrown wrapped.
 */
#region Directivas

using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Builds the annual declaration rows for AnnioComercial from dividend rows and
        /// asset-execution rows, each joined to its shareholder's tax ID, check digit and name. Any
        /// failure surfaces to the caller as a SelnoRixException.
        /// </summary>
        public static List<Ddjj1940Dto> Traspaso1940DividendoAccionistaAnexoRegB(int AnnioComercial)
        {
            // Assigned only after the whole build succeeds; because the catch always throws, every
            // path that reaches the return has set it.
            List<Ddjj1940Dto> lDDJJ;
            var lDDJJ_respu = new List<Ddjj1940Dto>();
            try
            {
                // Collects mapped rows from both sources before the person join. Dividend rows are
                // added first, then execution rows, and that order carries into the result because
                // the join keeps the order of this outer list.
                var DvaLisJoin = new List<Ddjj1940Dto>();
                // Persons are read with a default FiltroDto before the unit of work opens. The
                // join later matches on their Id, so a mapped row whose shareholder has no person
                // here is dropped from the result.
                var sociosAccionistas = PersonaDal.ObtenerPersona(new FiltroDto(),false);

                // Holds the IPC factor of the row being mapped and is overwritten for every row,
                // so a factor is never reused across months.
                decimal factor = 0;
                using (var context = new UnitOfWork())
                {
                    IEnumerable<ShrT_DividendoAccionista> listaDvaDetalle = null;
                    IEnumerable<ShrT_EjecucionBienes> listaejec = null;
                    Ddjj1940Dto objInputJoin;
                    // Takes only shareholder dividend rows with a positive historic amount whose
                    // parent general dividend is dated in AnnioComercial. The query and its
                    // navigation properties must be enumerated before the using block disposes the
                    // context.
                    listaDvaDetalle = context.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoHist > 0 && p.ShrT_DividendoGeneral.Dvg_Fecha.Year == AnnioComercial);

                    if (listaDvaDetalle.Any())
                    {
                        foreach (var item in listaDvaDetalle)
                        {
                            objInputJoin = new Ddjj1940Dto();
                            var mes = item.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // Each row fetches the IPC factor for AnnioComercial and the month of
                            // its dividend date. SingleOrDefault expects at most one factor per
                            // type, year and month; if more than one matches, it throws and the
                            // catch takes over.
                            var rFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial,mes).SingleOrDefault();
                            factor = rFactor.Valor;
                            objInputJoin.FechaRetiro = item.ShrT_DividendoGeneral.Dvg_Fecha;
                            // SacId is set only for dividend rows; execution rows leave it at its
                            // default.
                            objInputJoin.SacId = item.Sac_Id;
                            objInputJoin.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // The historic amount is kept as stored, without dividing by the
                            // factor.
                            objInputJoin.Monto = item.Dva_MontoHist;
                            // Each bucket adds its five components (Rai, Ddan, RaiAnio, DdanAnio,
                            // NoImp) in decimal, divides the sum by the month's factor and rounds
                            // to a whole number. Decimal Math.Round with no mode rounds halves to
                            // even. Example: components 500, 300, 200, 0, 0 with factor 1.25 give
                            // 1000 / 1.25 = 800, and a quotient of 52.5 becomes 52. A factor of 0
                            // throws DivideByZeroException, which reaches the catch.
                            objInputJoin.ConCredito01 = (long)Math.Round(((Convert.ToDecimal(item.Dva_ConCredito01Rai) + Convert.ToDecimal(item.Dva_ConCredito01Ddan) + Convert.ToDecimal(item.Dva_ConCredito01RaiAnio) + Convert.ToDecimal(item.Dva_ConCredito01DdanAnio) + Convert.ToDecimal(item.Dva_ConCredito01NoImp)) / factor), 0);
                            objInputJoin.ConCredito31 = (long)Math.Round(((Convert.ToDecimal(item.Dva_ConCredito31Rai) + Convert.ToDecimal(item.Dva_ConCredito31Ddan) + Convert.ToDecimal(item.Dva_ConCredito31RaiAnio) + Convert.ToDecimal(item.Dva_ConCredito31DdanAnio) + Convert.ToDecimal(item.Dva_ConCredito31NoImp)) / factor), 0);
                            objInputJoin.ConCreditoIdpcVoluntario = (long)Math.Round(((Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioRai) + Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(item.Dva_ConCreditoIDPCVoluntarioNoImp)) / factor), 0);
                            objInputJoin.SinCredito = (long)Math.Round(((Convert.ToDecimal(item.Dva_SinCreditoRai) + Convert.ToDecimal(item.Dva_SinCreditoDdan) + Convert.ToDecimal(item.Dva_SinCreditoNoRaiAnio) + Convert.ToDecimal(item.Dva_SinCreditoDdanAnio) + Convert.ToDecimal(item.Dva_SinCreditoNoImp)) / factor), 0);
                            // Exempt income, INR and ISFUT amounts are copied without factor
                            // adjustment.
                            objInputJoin.RentasExentasIgc = item.Dva_RentasExentas;
                            objInputJoin.Inr = item.Dva_INR;
                            // RentasRAP adds OtrasRentas to the RAP amount and rounds the total,
                            // but does not divide it by the factor.
                            objInputJoin.RentasRAP = (long)Math.Round(Convert.ToDecimal(item.Dva_RentasRAP) + Convert.ToDecimal(item.Dva_OtrasRentas), 0);
                            objInputJoin.RentasIsfut = item.Dva_RentasIsFut;
                            objInputJoin.Acum01SinDev = (long)Math.Round(((Convert.ToDecimal(item.Dva_Acum01NoRestSinDevRai) + Convert.ToDecimal(item.Dva_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Dva_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(item.Dva_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(item.Dva_Acum01NoRestSinDevNoImp)) / factor), 0);
                            objInputJoin.Acum01ConDev = (long)Math.Round(((Convert.ToDecimal(item.Dva_Acum01RestSinDevRai) + Convert.ToDecimal(item.Dva_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Dva_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(item.Dva_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(item.Dva_Acum01RestSinDevNoImp)) / factor), 0);
                            objInputJoin.Acum31ConDev = (long)Math.Round(((Convert.ToDecimal(item.Dva_Acum31ConDevNoRai) + Convert.ToDecimal(item.Dva_Acum31ConDevDdan) + Convert.ToDecimal(item.Dva_Acum31ConDevRaiAnio) + Convert.ToDecimal(item.Dva_Acum31ConDevDdanAnio) + Convert.ToDecimal(item.Dva_Acum31ConDevNoImp)) / factor), 0);
                            objInputJoin.Acum31SinDev = (long)Math.Round(((Convert.ToDecimal(item.Dva_Acum31SinDevNoRai) + Convert.ToDecimal(item.Dva_Acum31SinDevDdan) + Convert.ToDecimal(item.Dva_Acum31SinDevRaiAnio) + Convert.ToDecimal(item.Dva_Acum31SinDevDdanAnio) + Convert.ToDecimal(item.Dva_Acum31SinDevNoImp)) / factor), 0);
                            objInputJoin.Acum31CreditoIpe = (long)Math.Round(((Convert.ToDecimal(item.Dva_Acum31CreditoIPERai) + Convert.ToDecimal(item.Dva_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Dva_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(item.Dva_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(item.Dva_Acum31CreditoIPENoImp)) / factor), 0);
                            objInputJoin.CredImpTasaEx21Lir = (long)Math.Round(((Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirRai) + Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(item.Dva_CreditoImpTasaEx21LirNoImp)) / factor), 0);
                            // Convert.ToInt64 rounds the quotient to the nearest whole number,
                            // halves to even, rather than truncating it.
                            objInputJoin.DevCapitalArt17 = Convert.ToInt64(item.Dva_DevCapitalArt17 / factor);

                            DvaLisJoin.Add(objInputJoin);
                        }
                    }

                    factor = 0;

                    // Only execution rows dated in AnnioComercial are included. Their factor month
                    // comes from Ejb_Fecha instead of a parent record.
                    listaejec = context.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Fecha.Year == AnnioComercial);
                    if (listaejec.Any())
                    {
                        foreach (var item in listaejec)
                        {
                            // Unlike the dividend branch, this branch has no positive-amount
                            // filter, so execution rows with a zero Ejb_Monto are mapped too.
                            Ddjj1940Dto objInputEja = new Ddjj1940Dto();
                            var mes = item.Ejb_Fecha.Month;
                            // Uses the same one-factor-per-month lookup as the dividend rows,
                            // keyed on the month of Ejb_Fecha.
                            var rFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            factor = rFactor.Valor;
                            objInputEja.FechaRetiro = item.Ejb_Fecha;
                            objInputEja.Monto = item.Ejb_Monto;
                            // Buckets use the same five-component sum, division by the factor and
                            // half-to-even rounding as the dividend rows.
                            objInputEja.ConCredito01 = (long)Math.Round(((Convert.ToDecimal(item.Ejb_ConCredito01Rai) + Convert.ToDecimal(item.Ejb_ConCredito01Ddan) + Convert.ToDecimal(item.Ejb_ConCredito01RaiAnio) + Convert.ToDecimal(item.Ejb_ConCredito01DdanAnio) + Convert.ToDecimal(item.Ejb_ConCredito01NoImp)) / factor), 0);
                            objInputEja.ConCredito31 = (long)Math.Round(((Convert.ToDecimal(item.Ejb_ConCredito31Rai) + Convert.ToDecimal(item.Ejb_ConCredito31Ddan) + Convert.ToDecimal(item.Ejb_ConCredito31RaiAnio) + Convert.ToDecimal(item.Ejb_ConCredito31DdanAnio) + Convert.ToDecimal(item.Ejb_ConCredito31NoImp)) / factor), 0);
                            objInputEja.ConCreditoIdpcVoluntario = (long)Math.Round(((Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioRai) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioNoImp)) / factor), 0);
                            objInputEja.SinCredito = (long)Math.Round(((Convert.ToDecimal(item.Ejb_SinCreditoRai) + Convert.ToDecimal(item.Ejb_SinCreditoDdan) + Convert.ToDecimal(item.Ejb_SinCreditoNoRaiAnio) + Convert.ToDecimal(item.Ejb_SinCreditoDdanAnio) + Convert.ToDecimal(item.Ejb_SinCreditoNoImp)) / factor), 0);
                            objInputEja.RentasExentasIgc = item.Ejb_RentasExentas;
                            objInputEja.Inr = item.Ejb_INR;
                            // RentasRAP is taken as stored here, with no OtrasRentas term and no
                            // rounding step.
                            objInputEja.RentasRAP = item.Ejb_RentasRAP;
                            objInputEja.RentasIsfut = item.Ejb_RentasIsFut;
                            objInputEja.Acum01SinDev = (long)Math.Round(((Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevRai) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevNoImp)) / factor), 0);
                            objInputEja.Acum01ConDev = (long)Math.Round(((Convert.ToDecimal(item.Ejb_Acum01RestSinDevRai) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevNoImp)) / factor), 0);
                            objInputEja.Acum31ConDev = (long)Math.Round(((Convert.ToDecimal(item.Ejb_Acum31ConDevNoRai) + Convert.ToDecimal(item.Ejb_Acum31ConDevDdan) + Convert.ToDecimal(item.Ejb_Acum31ConDevRaiAnio) + Convert.ToDecimal(item.Ejb_Acum31ConDevDdanAnio) + Convert.ToDecimal(item.Ejb_Acum31ConDevNoImp)) / factor), 0);
                            objInputEja.Acum31SinDev = (long)Math.Round(((Convert.ToDecimal(item.Ejb_Acum31SinDevNoRai) + Convert.ToDecimal(item.Ejb_Acum31SinDevDdan) + Convert.ToDecimal(item.Ejb_Acum31SinDevRaiAnio) + Convert.ToDecimal(item.Ejb_Acum31SinDevDdanAnio) + Convert.ToDecimal(item.Ejb_Acum31SinDevNoImp)) / factor), 0);
                            objInputEja.Acum31CreditoIpe = (long)Math.Round(((Convert.ToDecimal(item.Ejb_Acum31CreditoIPERai) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPENoImp)) / factor), 0);
                            objInputEja.CredImpTasaEx21Lir = (long)Math.Round(((Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirRai) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirNoImp)) / factor), 0);
                            objInputEja.DevCapitalArt17 = Convert.ToInt64(item.Ejb_DevCapitalArt17 / factor);
                            // The shareholder's Per_Id becomes the key for the join with the
                            // person list below.
                            objInputEja.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            DvaLisJoin.Add(objInputEja);
                        }
                    }

                    // An in-memory inner join pairs each mapped row with every person whose Id
                    // equals its IdPersona. Rows without a matching person drop out, and a person
                    // Id that appears twice in the list would duplicate the rows. The projection
                    // copies all amounts unchanged and adds Rut, RutDv and NombreBusqueda.
                    lDDJJ_respu = (from com in DvaLisJoin
                                   join per in sociosAccionistas on com.IdPersona equals per.Id
                                   select new Ddjj1940Dto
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

                // Reached only when the join has completed inside the using block.
                lDDJJ = lDDJJ_respu;
            }
            catch (Exception ex)
            {
                // The policy named DAL runs first, and its return value is not consulted, so the
                // wrapping throw below follows unless the policy itself throws.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The original exception is kept as the inner exception and its message is reused,
                // with the same DAL name passed along.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            // Returns an empty list when neither source has rows for the year or when none of the
            // mapped rows matches a person.
            return lDDJJ;
        }
    }
}
