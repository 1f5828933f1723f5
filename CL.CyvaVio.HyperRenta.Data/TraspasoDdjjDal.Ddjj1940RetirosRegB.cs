/*
 * Builds the rows of the 1940 Anexo Reg B from two stored sources: distribution-of-withdrawal rows
 * and excess-withdrawal balance rows. Each distribution row has its credit and accumulation
 * buckets summed over their parts and divided by the IPC factor of the row's month. The rows are
 * then inner-joined with the person list to pick up Rut, Dv and name. Excess rows for
 * IdContribuyente with a positive field total use one shared factor instead, and their Monto is
 * the adjusted exceso less the split amounts. They are appended after the joined rows, and any
 * exception goes to the "DAL" policy and is rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Obtiene los datos para traspaso desde Shr_DistribucionRetiro 
        ///                                      + Shr_SaldoExcesoRetiro Al AnexoRegB
        /// Especifico 1940
        /// </summary>
        /// <param name="IdContribuyente"></param>
        /// <param name="AnnioTributario"></param>
        /// <returns></returns>
        public static List<Ddjj1940Dto> Traspaso1940DistribucionRetiroAnexoRegB(int IdContribuyente,
            int AnnioTributario, int AnnioComercial)
        {
            // Declared outside the try so it can be returned at the end. It stays empty when
            // neither source yields rows. When distribution rows exist, it is replaced wholesale
            // by the join result before the excess rows are appended.
            List<Ddjj1940Dto> listaDatosFiltrados = new List<Ddjj1940Dto>();
            try
            {
                List<Ddjj1940Dto> listaDatos = new List<Ddjj1940Dto>();
                // All persons are loaded up front with an empty filter, and this list is used only
                // by the join below. A distribution row whose person Id is absent from it is
                // dropped, and a person Id listed twice would yield that row twice.
                List<PersonaDto> listaPersonas = PersonaDal.ObtenerPersona(new FiltroDto(), false);

                // Shared by both loops: it is first set per distribution row, then reset and set
                // once for all excess rows. Every bucket below divides by it, so a zero Valor
                // makes the decimal division throw DivideByZeroException, which the catch wraps.
                decimal factor = 0;

                // The unit of work is disposed when the block ends, also when a lookup throws,
                // because the exception leaves the using before the catch runs.
                using (UnitOfWork work = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> listaPago = null;
                    IEnumerable<ShrT_SaldoExcesoRetiro> listaExceso = null;
                    // Each row GetAll returns becomes one dto in listaDatos, and the join runs
                    // only after all of them are built.
                    listaPago = work.ShrT_DistribucionRetiro.GetAll();
                    if (listaPago.Any())
                    {
                        foreach (ShrT_DistribucionRetiro item in listaPago)
                        {
                            Ddjj1940Dto dto = new Ddjj1940Dto();
                            // The IPC factor is looked up per row, for AnnioComercial and the
                            // month of the row's date, so rows from different months are divided
                            // by different factors. SingleOrDefault throws if more than one factor
                            // comes back, and a null result for a missing month makes .Valor
                            // throw; either way the catch below wraps the error.
                            int mesFactorIpc = item.Dtr_Fecha.Month;
                            FactorDto factorIpcMes = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesFactorIpc).SingleOrDefault();
                            factor = factorIpcMes.Valor;

                            // Date, Sac_Id, the socio's Per_Id and the historical amount are
                            // copied unchanged; Monto is not divided by the factor.
                            dto.FechaRetiro = item.Dtr_Fecha;
                            dto.SacId = item.Sac_Id;
                            dto.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            dto.Monto = item.Dtr_MontoHistorico;
                            // Each bucket adds its five parts (Rai, Ddan, RaiAnio, DdanAnio,
                            // NoImp), divides by factor and rounds to whole units with
                            // Math.Round's default to-even midpoint rule. Example: parts
                            // 600+451+0+0+0 = 1051 with factor 2 give 525.5, which rounds to 526,
                            // while 1049 gives 524.5, which rounds to 524.
                            dto.ConCredito01 = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_ConCredito01Rai) + Convert.ToDecimal(item.Dtr_ConCredito01Ddan) + Convert.ToDecimal(item.Dtr_ConCredito01RaiAnio) + Convert.ToDecimal(item.Dtr_ConCredito01DdanAnio) + Convert.ToDecimal(item.Dtr_ConCredito01NoImp)) / factor, 0));
                            dto.ConCredito31 = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_ConCredito31Rai) + Convert.ToDecimal(item.Dtr_ConCredito31Ddan) + Convert.ToDecimal(item.Dtr_ConCredito31RaiAnio) + Convert.ToDecimal(item.Dtr_ConCredito31DdanAnio) + Convert.ToDecimal(item.Dtr_ConCredito31NoImp)) / factor, 0));
                            dto.ConCreditoIdpcVoluntario = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioRai) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioNoImp)) / factor, 0));
                            dto.SinCredito = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_SinCreditoRai) + Convert.ToDecimal(item.Dtr_SinCreditoDdan) + Convert.ToDecimal(item.Dtr_SinCreditoNoRaiAnio) + Convert.ToDecimal(item.Dtr_SinCreditoDdanAnio) + Convert.ToDecimal(item.Dtr_SinCreditoNoImp)) / factor, 0));
                            // These three amounts are copied as stored, without applying the
                            // factor.
                            dto.RentasExentasIgc = item.Dtr_RentasExentas;
                            dto.Inr = item.Dtr_INR;
                            // RAP and other incomes are merged into one figure and rounded, but
                            // not divided by the factor.
                            dto.RentasRAP = Convert.ToInt64(Math.Round(Convert.ToDecimal(item.Dtr_RentasRAP) + Convert.ToDecimal(item.Dtr_OtrasRentas), 0));
                            dto.RentasIsfut = item.Dtr_RentasIsFut;
                            dto.Acum01SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevRai) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevNoImp)) / factor, 0));
                            dto.Acum01ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_Acum01RestSinDevRai) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevNoImp)) / factor, 0));
                            dto.Acum31ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_Acum31ConDevNoRai) + Convert.ToDecimal(item.Dtr_Acum31ConDevDdan) + Convert.ToDecimal(item.Dtr_Acum31ConDevRaiAnio) + Convert.ToDecimal(item.Dtr_Acum31ConDevDdanAnio) + Convert.ToDecimal(item.Dtr_Acum31ConDevNoImp)) / factor, 0));
                            dto.Acum31SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_Acum31SinDevNoRai) + Convert.ToDecimal(item.Dtr_Acum31SinDevDdan) + Convert.ToDecimal(item.Dtr_Acum31SinDevRaiAnio) + Convert.ToDecimal(item.Dtr_Acum31SinDevDdanAnio) + Convert.ToDecimal(item.Dtr_Acum31SinDevNoImp)) / factor, 0));
                            dto.Acum31CreditoIpe = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_Acum31CreditoIPERai) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPENoImp)) / factor, 0));
                            dto.CredImpTasaEx21Lir = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirRai) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirNoImp)) / factor, 0));
                            // Divided by factor like the buckets above, but with no explicit
                            // Math.Round; Convert.ToInt64 on the decimal quotient rounds to the
                            // nearest whole number, ties to even.
                            dto.DevCapitalArt17 = Convert.ToInt64((item.Dtr_DevCapitalArt17 / factor));
                            listaDatos.Add(dto);
                        }
                        // Inner join on IdPersona = person Id adds Rut, Dv and NombreBusqueda as
                        // Nombre, and keeps listaDatos order. Every other field is copied by name
                        // into a new dto, so a field added to the dto above must also be listed
                        // here or it is lost.
                        listaDatosFiltrados = listaDatos.Join(listaPersonas,
                                                com => com.IdPersona,
                                                per => per.Id,
                                                (com, per) => new Ddjj1940Dto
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
                                                    DevCapitalArt17 = com.DevCapitalArt17,
                                                }).ToList();
                    }

                    // new decimal() is zero, so the last distribution row's factor is discarded
                    // and the check below always fetches a fresh one.
                    factor = new decimal();
                    // Only excess rows whose Cnt_Id matches IdContribuyente are taken. The Where
                    // is lazy, so Any and the foreach each enumerate it.
                    listaExceso = work.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);

                    if (listaExceso.Any())
                    {
                        // For AnnioTributario N this holds N - 2, the year whose last day becomes
                        // the date of every excess row.
                        int mesAux = AnnioTributario - 2;
                        // The date is built from its parts, so it does not depend on the current culture.
                        var fechaActual = new DateTime(mesAux, 12, 31);

                        if (factor == 0)
                        {
                            // A single factor for AnnioComercial is requested with month argument
                            // 0 and serves every excess row. As above, a missing result makes
                            // .Valor throw.
                            FactorDto factorIpcMes = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                            factor = factorIpcMes.Valor;
                        }

                        // A row is processed only when the sum of its exceso amount and the listed
                        // renta, Ddan, Anio, Rai and imputation fields, each converted to long, is
                        // positive. All-zero or net-negative rows add nothing. MontoSplit then
                        // adds ten of those fields: the renta types, the four Ddan credits and
                        // ImputacionesRap.
                        foreach (ShrT_SaldoExcesoRetiro item in listaExceso)
                        {
                            //Se reliza el split para el exceso de retiro
                            if ((Convert.ToInt64(item.Exc_MontoExceso) +
                                Convert.ToInt64(item.Exc_RentasExentas) +
                                Convert.ToInt64(item.Exc_INR) +
                                Convert.ToInt64(item.Exc_OtrasRentas) +
                                Convert.ToInt64(item.Exc_RentasRAP) +
                                Convert.ToInt64(item.Exc_RentasIsFut) +
                                Convert.ToInt64(item.Exc_ConCredito01Ddan) +
                                Convert.ToInt64(item.Exc_ConCredito31Ddan) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan) +
                                Convert.ToInt64(item.Exc_SinCreditoDdan) +
                                Convert.ToInt64(item.Exc_ImputacionesRap) +
                                Convert.ToInt64(item.Exc_ConCredito01DdanAnio) +
                                Convert.ToInt64(item.Exc_ConCredito31DdanAnio) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdanAnio) +
                                Convert.ToInt64(item.Exc_SinCreditoDdanAnio) +
                                Convert.ToInt64(item.Exc_ConCredito01RaiAnio) +
                                Convert.ToInt64(item.Exc_ConCredito31RaiAnio) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioRaiAnio) +
                                Convert.ToInt64(item.Exc_SinCreditoNoRaiAnio) +
                                Convert.ToInt64(item.Exc_ConCredito01Rai) +
                                Convert.ToInt64(item.Exc_ConCredito31Rai) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioRai) +
                                Convert.ToInt64(item.Exc_SinCreditoRai) +
                                Convert.ToInt64(item.Exc_RentasExentasAnio) +
                                Convert.ToInt64(item.Exc_INRAnio) +
                                Convert.ToInt64(item.Exc_OtrasRentasAnio) +
                                Convert.ToInt64(item.Exc_RentasRAPAnio) +
                                Convert.ToInt64(item.Exc_RentasIsFutAnio)) > 0)
                            {
                                //Se realizan todas las multiplicaciones del split dentro del BE 
                                //para poder calcular el monto del retiro y luego llevarlo al AnexoRegB
                                    long MontoSplit = Convert.ToInt64(item.Exc_RentasExentas) +
                                Convert.ToInt64(item.Exc_INR) +
                                Convert.ToInt64(item.Exc_OtrasRentas) +
                                Convert.ToInt64(item.Exc_RentasRAP) +
                                Convert.ToInt64(item.Exc_RentasIsFut) +
                                Convert.ToInt64(item.Exc_ConCredito01Ddan) +
                                Convert.ToInt64(item.Exc_ConCredito31Ddan) +
                                Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan) +
                                Convert.ToInt64(item.Exc_SinCreditoDdan) +
                                Convert.ToInt64(item.Exc_ImputacionesRap);

                                
                                // Here the factor multiplies rather than divides. Monto is the
                                // adjusted exceso less MontoSplit and can be negative. Example:
                                // MontoExceso 1000 and factor 1.02 give 1020, and with MontoSplit
                                // 300, Monto is 720.
                                long totalRetiro = (long) Math.Round(Convert.ToDecimal(item.Exc_MontoExceso)*factor);
                                Ddjj1940Dto datos = new Ddjj1940Dto();
                                // IdPersona and SacId keep their defaults, since these rows never
                                // pass through the person join.
                                datos.FechaRetiro = fechaActual;
                                datos.Monto = totalRetiro - MontoSplit;
                                // Same five-part sum, division by factor and to-even rounding as
                                // the distribution buckets.
                                datos.ConCredito01 = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_ConCredito01Rai) + Convert.ToDecimal(item.Exc_ConCredito01Ddan) + Convert.ToDecimal(item.Exc_ConCredito01RaiAnio) + Convert.ToDecimal(item.Exc_ConCredito01DdanAnio) + Convert.ToDecimal(item.Exc_ConCredito01NoImp)) / factor, 0));
                                datos.ConCredito31 = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_ConCredito31Rai) + Convert.ToDecimal(item.Exc_ConCredito31Ddan) + Convert.ToDecimal(item.Exc_ConCredito31RaiAnio) + Convert.ToDecimal(item.Exc_ConCredito31DdanAnio) + Convert.ToDecimal(item.Exc_ConCredito31NoImp)) / factor, 0));
                                datos.ConCreditoIdpcVoluntario = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioDdan) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioNoImp)) / factor, 0));
                                datos.SinCredito = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_SinCreditoRai) + Convert.ToDecimal(item.Exc_SinCreditoDdan) + Convert.ToDecimal(item.Exc_SinCreditoNoRaiAnio) + Convert.ToDecimal(item.Exc_SinCreditoDdanAnio) + Convert.ToDecimal(item.Exc_SinCreditoNoImp)) / factor, 0));
                                // Copied as stored; unlike the distribution rows, RentasRAP here
                                // does not include OtrasRentas.
                                datos.RentasExentasIgc = item.Exc_RentasExentas;
                                datos.Inr = item.Exc_INR;
                                datos.RentasRAP = item.Exc_RentasRAP;
                                datos.RentasIsfut = item.Exc_RentasIsFut;
                                datos.Acum01SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_Acum01NoRestSinDevRai) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevDdan) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevNoImp)) / factor, 0));
                                datos.Acum01ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_Acum01RestSinDevRai) + Convert.ToDecimal(item.Exc_Acum01RestSinDevDdan) + Convert.ToDecimal(item.Exc_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(item.Exc_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(item.Exc_Acum01RestSinDevNoImp)) / factor, 0));
                                datos.Acum31ConDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_Acum31ConDevNoRai) + Convert.ToDecimal(item.Exc_Acum31ConDevDdan) + Convert.ToDecimal(item.Exc_Acum31ConDevRaiAnio) + Convert.ToDecimal(item.Exc_Acum31ConDevDdanAnio) + Convert.ToDecimal(item.Exc_Acum31ConDevNoImp)) / factor, 0));
                                datos.Acum31SinDev = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_Acum31SinDevNoRai) + Convert.ToDecimal(item.Exc_Acum31SinDevDdan) + Convert.ToDecimal(item.Exc_Acum31SinDevRaiAnio) + Convert.ToDecimal(item.Exc_Acum31SinDevDdanAnio) + Convert.ToDecimal(item.Exc_Acum31SinDevNoImp)) / factor, 0));
                                datos.Acum31CreditoIpe = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_Acum31CreditoIPERai) + Convert.ToDecimal(item.Exc_Acum31CreditoIPEDdan) + Convert.ToDecimal(item.Exc_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(item.Exc_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(item.Exc_Acum31CreditoIPENoImp)) / factor, 0));
                                datos.CredImpTasaEx21Lir = Convert.ToInt64(Math.Round((Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirRai) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirDdan) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirNoImp)) / factor, 0));
                                datos.DevCapitalArt17 = Convert.ToInt64((item.Exc_DevCapitalArt17 / factor));
                                
                                
                                // Rut and its check digit from ValidacionRut.Digito are set only
                                // for a positive Exc_Rut. RutTC and DvTC also need a positive
                                // Monto, so a row with Monto zero or below carries the Rut but
                                // leaves them unset.
                                if (item.Exc_Rut > 0)
                                {
                                    string dv = ValidacionRut.Digito(item.Exc_Rut);
                                    datos.Rut = item.Exc_Rut;
                                    datos.Dv = dv;
                                    if (datos.Monto > 0)
                                    {
                                        datos.RutTC = item.Exc_Rut;
                                        datos.DvTC = dv;
                                    }
                                }
                                // The name comes from the excess row itself and is set whether or
                                // not a Rut was present.
                                datos.Nombre = item.Exc_NombreSocio;
                                // Appended after the joined distribution rows, so the result holds
                                // those first, then the excess rows in query order.
                                listaDatosFiltrados.Add(datos);
                            }
                        }
                    }
                }
               
            }
            catch (Exception exp)
            {
                // The policy runs first, under the "DAL" name. The original exception is then
                // wrapped in SelnoRixException, so callers always see that type, never the raw one.
                ExceptionPolicy.HandleException(exp, "DAL");
                throw new SelnoRixException(exp.Message, exp, "DAL");
            }
            // Reached only when no exception was thrown; a failure never returns a partly filled
            // list.
            return listaDatosFiltrados;
        }
    }
}
