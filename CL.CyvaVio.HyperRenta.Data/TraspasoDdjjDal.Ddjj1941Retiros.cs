/*
 * Builds the rows for the 1941 sworn-statement annex from two sources and returns them as one list
 * of Ddjj1941Dto. Each withdrawal distribution row has its amounts summed in pairs and divided by
 * the IPC factor for its month in the commercial year. The rows are then inner-joined with the
 * person list to add Rut, check digit and name. Excess-balance rows of the given contributor are
 * appended next, dated 31 December two years before the tax year and divided by one factor looked
 * up with month 0. Any failure passes through the "DAL" exception policy and is rethrown as
 * SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = CL.CyvaVio.HyperRenta.Entity;
using Data = CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;


namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// IdContribuyente filters only the excess rows, AnnioTributario only sets the excess rows'
        /// date, and AnnioComercial picks the factor year for both parts. The result holds the
        /// joined withdrawal rows first and the excess rows after them, and it is empty when
        /// neither table yields a row.
        /// </summary>
        public static List<Entity.Ddjj1941Dto> Traspaso1941DistribucionRetiroAnexo(int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            try
            {
                // Stays empty unless the join below replaces it, so when there are no withdrawal
                // rows the result holds only excess rows.
                List<Entity.Ddjj1941Dto> ListaDdjjRetorno = new List<Entity.Ddjj1941Dto>();
                List<Entity.Ddjj1941Dto> ListaDdjj = new List<Entity.Ddjj1941Dto>();
                // Persons are loaded once, before the unit of work opens, and serve only the join
                // that supplies Rut, Dv and Nombre for withdrawal rows.
                List<Entity.PersonaDto> ListaPersona = PersonaDal.ObtenerPersona(new Entity.FiltroDto(), false);
                // Shared by both parts: reassigned for each withdrawal row, then reset and set
                // once for all excess rows.
                decimal Factor = 0;
                using (UnitOfWork uOW = new UnitOfWork())
                {
                    IEnumerable<Modelo.ShrT_DistribucionRetiro> rowRetiro = null;
                    IEnumerable<Modelo.ShrT_SaldoExcesoRetiro> rowExceso = null;
                    Entity.Ddjj1941Dto Ddjj = new Entity.Ddjj1941Dto();

                    // Reads every withdrawal distribution row with no contributor filter, unlike
                    // the excess query further down.
                    rowRetiro = uOW.ShrT_DistribucionRetiro.GetAll();
                    if (rowRetiro.Any())
                    {

                        foreach (Modelo.ShrT_DistribucionRetiro item in rowRetiro)
                        {
                            Entity.Ddjj1941Dto ddj1941 = new Entity.Ddjj1941Dto();
                            int Mes = item.Dtr_Fecha.Month;
                            // The factor depends on the withdrawal's month, so it is looked up
                            // again for each row; a withdrawal dated in March uses the IPC factor
                            // of AnnioComercial, month 3. SingleOrDefault throws if more than one
                            // factor matches, and when none matches factorRetiro is null and the
                            // next line's dereference ends in the catch block.
                            Entity.FactorDto factorRetiro = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, Mes).SingleOrDefault();
                            Factor = factorRetiro.Valor;

                            ddj1941.FechaRetiro = item.Dtr_Fecha;
                            ddj1941.SacId = item.Sac_Id;
                            ddj1941.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            ddj1941.Monto = item.Dtr_MontoHistorico;
                            // Each credit column is the sum of its Ddan and NoImp parts, with null
                            // as 0, divided by the factor and rounded by Math.Round, which sends
                            // midpoints to the even integer. Example: Ddan 1000 and NoImp 50 with
                            // a factor of 1.05 give 1050 / 1.05 = 1000. A factor of 0 throws
                            // DivideByZeroException.
                            ddj1941.ConCredito01 = (long)Math.Round((Convert.ToDecimal(item.Dtr_ConCredito01Ddan ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito01NoImp ?? 0)) / Factor);
                            ddj1941.ConCredito31 = (long)Math.Round((Convert.ToDecimal(item.Dtr_ConCredito31Ddan ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito31NoImp ?? 0)) / Factor);
                            ddj1941.ConCreditoIdpcVoluntario = (long)Math.Round((Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioNoImp ?? 0)) / Factor);
                            ddj1941.SinCredito = (long)Math.Round((Convert.ToDecimal(item.Dtr_SinCreditoDdan ?? 0) + Convert.ToDecimal(item.Dtr_SinCreditoNoImp ?? 0)) / Factor);
                            // Single-column amounts skip Math.Round because Convert.ToInt64 rounds
                            // the decimal quotient itself, also sending midpoints to the even
                            // value, so both forms give the same result.
                            ddj1941.RentasExentas = Convert.ToInt64((item.Dtr_RentasExentas ?? 0) / Factor);
                            ddj1941.Inr = Convert.ToInt64((item.Dtr_INR ?? 0) / Factor);
                            // RentasRAP combines three columns: RAP imputations, RAP rents and
                            // other rents, all divided by the same factor.
                            ddj1941.RentasRAP = (long)Math.Round((Convert.ToDecimal(item.Dtr_ImputacionesRap ?? 0) + Convert.ToDecimal(item.Dtr_RentasRAP ?? 0) + Convert.ToDecimal(item.Dtr_OtrasRentas ?? 0)) / Factor);
                            ddj1941.RentasIsfut = Convert.ToInt64((item.Dtr_RentasIsFut ?? 0) / Factor);
                            ddj1941.AcumNoRestSinDev01 = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevNoImp ?? 0)) / Factor);
                            ddj1941.AcumNoRestConDev01 = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum01NoRestConDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestConDevNoImp ?? 0)) / Factor);
                            ddj1941.AcumRestSinDev01 = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum01RestSinDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevNoImp ?? 0)) / Factor);
                            ddj1941.AcumRestConDev01 = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum01RestConDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestConDevNoImp ?? 0)) / Factor);
                            ddj1941.Acum31ConDev = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31ConDevNoImp ?? 0)) / Factor);
                            ddj1941.Acum31SinDev = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31SinDevNoImp ?? 0)) / Factor);
                            ddj1941.Acum31CreditoIpe = (long)Math.Round((Convert.ToDecimal(item.Dtr_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPENoImp ?? 0)) / Factor);
                            ddj1941.CredImpTasaEx21Lir = (long)Math.Round((Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirNoImp ?? 0)) / Factor);
                            ddj1941.DevCapitalArt17 = Convert.ToInt64((item.Dtr_DevCapitalArt17 ?? 0) / Factor);
                            ddj1941.CantAcciones = item.ShrT_SocioAccionista.Sac_CantAcciones;
                            // An owner type that is null or empty defaults to "2"; any other value
                            // is copied unchanged.
                            string valor = item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            if (valor == "")
                            {
                                ddj1941.TipoPropietario = "2";
                            }
                            else
                            {
                                ddj1941.TipoPropietario = item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }

                            ListaDdjj.Add(ddj1941);
                        }

                        // The inner join keeps only withdrawals whose IdPersona matches a person
                        // Id, so a withdrawal with no such person is left out, and a person Id
                        // listed twice yields the withdrawal twice. Amounts are copied as computed
                        // above, while Rut, Dv and Nombre come from the person.
                        ListaDdjjRetorno = (from com in ListaDdjj
                                            join per in ListaPersona on com.IdPersona equals per.Id
                                            select new Entity.Ddjj1941Dto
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
                                            }).ToList();

                    }
                    // Reset so the excess section reads its own factor instead of keeping the last
                    // withdrawal row's monthly factor; with Factor at 0 here, the check below
                    // performs the lookup whenever excess rows exist.
                    Factor = 0;
                    // Only excess rows whose Cnt_Id equals the given contributor are taken.
                    rowExceso = uOW.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    if (rowExceso.Any())
                    {
                        int AnnioAtras = AnnioTributario - 2;
                        // The date is built from its parts, so the current culture does not
                        // affect it. For example, AnnioTributario 2020 gives 31/12/2018.
                        DateTime dt = new DateTime(AnnioAtras, 12, 31);
                        int Mes = dt.Month;

                        if (Factor == 0)
                        {
                            // Month 0 is passed instead of a real month, so one factor of
                            // AnnioComercial serves every excess row. As in the withdrawal part, a
                            // missing factor makes the next line fail inside the try.
                            Entity.FactorDto factorExceso = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                            Factor = factorExceso.Valor;
                        }

                        foreach (Modelo.ShrT_SaldoExcesoRetiro item in rowExceso)
                        {
                            // Sums the excess amount and ten other columns, each converted to long
                            // with null as 0. Because montoRetiroTotal below adds the same ten
                            // columns, this total equals Exc_MontoExceso plus montoRetiroTotal.
                            long montoExcesoTotal = Convert.ToInt64(item.Exc_MontoExceso ?? 0) + Convert.ToInt64(item.Exc_RentasExentas ?? 0) + Convert.ToInt64(item.Exc_INR ?? 0) + Convert.ToInt64(item.Exc_OtrasRentas ?? 0) +
                                Convert.ToInt64(item.Exc_RentasRAP ?? 0) + Convert.ToInt64(item.Exc_RentasIsFut ?? 0) + Convert.ToInt64(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCredito31Ddan ?? 0) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToInt64(item.Exc_SinCreditoDdan ?? 0) + Convert.ToInt64(item.Exc_ImputacionesRap ?? 0);

                            // Rows with a total of 0 or less, such as rows whose columns are all
                            // null, add nothing to the result.
                            if (montoExcesoTotal > 0)
                            {
                                long montoRetiroTotal = Convert.ToInt64(item.Exc_RentasExentas ?? 0) + Convert.ToInt64(item.Exc_INR ?? 0) + Convert.ToInt64(item.Exc_OtrasRentas ?? 0) +
                                Convert.ToInt64(item.Exc_RentasRAP ?? 0) + Convert.ToInt64(item.Exc_RentasIsFut ?? 0) + Convert.ToInt64(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToInt64(item.Exc_ConCredito31Ddan ?? 0) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToInt64(item.Exc_SinCreditoDdan ?? 0) + Convert.ToInt64(item.Exc_ImputacionesRap ?? 0);

                                // The excess amount is multiplied by the factor, whereas every
                                // other column here is divided by it.
                                long montoExcesoHistorico = (long)Math.Round(Convert.ToDecimal(item.Exc_MontoExceso ?? 0) * Factor);

                                Entity.Ddjj1941Dto ddj1941 = new Entity.Ddjj1941Dto();

                                ddj1941.FechaRetiro = dt;
                                // Example: Exc_MontoExceso 1000 with a factor of 1.1 gives 1100,
                                // and if the ten other columns sum to 300, MontoExceso is 800. The
                                // value is negative when those columns add up to more than the
                                // scaled excess.
                                ddj1941.MontoExceso = (long)(montoExcesoHistorico - montoRetiroTotal);
                                ddj1941.ConCredito01 = (long)Math.Round((Convert.ToDecimal(item.Exc_ConCredito01Ddan ?? 0) + Convert.ToDecimal(item.Exc_ConCredito01NoImp ?? 0)) / Factor);
                                ddj1941.ConCredito31 = (long)Math.Round((Convert.ToDecimal(item.Exc_ConCredito31Ddan ?? 0) + Convert.ToDecimal(item.Exc_ConCredito31NoImp ?? 0)) / Factor);
                                ddj1941.ConCreditoIdpcVoluntario = (long)Math.Round((Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioNoImp ?? 0)) / Factor);
                                ddj1941.SinCredito = (long)Math.Round((Convert.ToDecimal(item.Exc_SinCreditoDdan ?? 0) + Convert.ToDecimal(item.Exc_SinCreditoNoImp ?? 0)) / Factor);
                                ddj1941.RentasExentas = Convert.ToInt64((item.Exc_RentasExentas ?? 0) / Factor);
                                ddj1941.Inr = Convert.ToInt64((item.Exc_INR ?? 0) / Factor);
                                // RentasRAP combines imputations and RAP rents, each with null as
                                // 0, divided by the single excess factor.
                                ddj1941.RentasRAP = (long)Math.Round((Convert.ToDecimal(item.Exc_ImputacionesRap ?? 0) + Convert.ToDecimal(item.Exc_RentasRAP ?? 0)) / Factor);
                                ddj1941.RentasIsfut = Convert.ToInt64((item.Exc_RentasIsFut ?? 0) / Factor);
                                ddj1941.AcumNoRestSinDev01 = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum01NoRestSinDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevNoImp ?? 0)) / Factor);
                                ddj1941.AcumNoRestConDev01 = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum01NoRestConDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestConDevNoImp ?? 0)) / Factor);
                                ddj1941.AcumRestSinDev01 = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum01RestSinDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestSinDevNoImp ?? 0)) / Factor);
                                ddj1941.AcumRestConDev01 = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum01RestConDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestConDevNoImp ?? 0)) / Factor);
                                ddj1941.Acum31ConDev = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum31ConDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31ConDevNoImp ?? 0)) / Factor);
                                ddj1941.Acum31SinDev = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum31SinDevDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31SinDevNoImp ?? 0)) / Factor);
                                ddj1941.Acum31CreditoIpe = (long)Math.Round((Convert.ToDecimal(item.Exc_Acum31CreditoIPEDdan ?? 0) + Convert.ToDecimal(item.Exc_Acum31CreditoIPENoImp ?? 0)) / Factor);
                                ddj1941.CredImpTasaEx21Lir = (long)Math.Round((Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirDdan ?? 0) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirNoImp ?? 0)) / Factor);
                                ddj1941.DevCapitalArt17 = Convert.ToInt64((item.Exc_DevCapitalArt17 ?? 0) / Factor);

                                // A null Exc_ImputacionesRap compares as false and takes the else
                                // branch. With RAP imputations above 0, the Rut goes into Rut/Dv,
                                // and into RutTC/DvTC as well only when MontoExceso is positive. A
                                // Rut of 0 or less leaves all four unset.
                                if (item.Exc_ImputacionesRap > 0)
                                {
                                    if (item.Exc_Rut > 0)
                                    {
                                        // The check digit is computed from the number with
                                        // ValidacionRut.Digito, since the excess row supplies only
                                        // the number.
                                        string Dv = ValidacionRut.Digito(item.Exc_Rut);
                                        ddj1941.Rut = item.Exc_Rut;
                                        ddj1941.Dv = Dv;
                                        if (ddj1941.MontoExceso > 0)
                                        {
                                            ddj1941.RutTC = item.Exc_Rut;
                                            ddj1941.DvTC = Dv;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without RAP imputations, a positive Rut fills only
                                    // RutTC/DvTC and leaves Rut and Dv unset, whatever the sign of
                                    // MontoExceso.
                                    if (item.Exc_Rut > 0)
                                    {
                                        string Dv = ValidacionRut.Digito(item.Exc_Rut);
                                        ddj1941.RutTC = item.Exc_Rut;
                                        ddj1941.DvTC = Dv;
                                    }
                                }
                                // Excess rows are not joined with the person list, so the name
                                // comes straight from the row, and IdPersona, SacId, Monto,
                                // CantAcciones and TipoPropietario keep their defaults.
                                ddj1941.Nombre = item.Exc_NombreSocio;

                                // Appended after the joined withdrawal rows, so the result keeps
                                // withdrawals first and then excess rows in the order they were
                                // read.
                                ListaDdjjRetorno.Add(ddj1941);
                            }
                        }
                    }
                }
                // Returned after the using block has disposed the unit of work; the list holds
                // only the DTOs built above.
                return ListaDdjjRetorno;
            }
            catch (Exception ex)
            {
                // Runs the "DAL" exception policy first, then always rethrows the error wrapped in
                // SelnoRixException with the same message.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
