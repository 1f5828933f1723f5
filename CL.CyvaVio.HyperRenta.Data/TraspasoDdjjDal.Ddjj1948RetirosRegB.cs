/*
 * Builds the list of Ddjj1948Dto rows for a contributor from two sources. Each distribution row is
 * turned into a DTO whose amounts add the historical parts to the *Anio and *NoImp parts divided
 * by a monthly IPC factor. These rows are then inner-joined to the person list to pick up Rut, Dv
 * and Nombre. Excess balance rows for IdContribuyente are appended next, dated 31 December two
 * years before AnnioTributario and converted with one factor for the whole phase. Both phases
 * share the Multiplicador variable, which is reset between them, and any exception goes through
 * the "DAL" policy and is rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;


namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Returns the joined retiro rows first, in the order GetAll yields them, then the excess
        /// rows that qualify. tiporeg only sets the divisor of the retiro phase. AnnioComercial
        /// selects the factors in both phases, AnnioTributario only dates the excess rows, and
        /// IdContribuyente filters only the excess query.
        /// </summary>
        public static List<Ddjj1948Dto> Traspaso1948DistribucionRetiroAnexoRegB(int IdContribuyente, int AnnioTributario, int AnnioComercial, string tiporeg)
        {
            // Assigned only as the last step of the try block; on any exception the catch
            // rethrows, so the return below never reads it unassigned.
            List<Ddjj1948Dto> ddjj1948;

            try
            {
                // Starts empty, is replaced by the join result when distribution rows exist, and
                // then receives the excess rows.
                var pDdjj = new List<Ddjj1948Dto>();
                var lista = new List<Ddjj1948Dto>();
                // Person list loaded with an empty filter object; it is the inner side of the join
                // that attaches Rut, Dv and Nombre to each retiro row.
                var persona = PersonaDal.ObtenerPersona(new FiltroDto(), false);
				// new decimal() is 0. The retiro loop sets it for every row, and the excess phase
				// resets it and fetches it once.
				decimal Multiplicador = new decimal();

                // Both queries, including the deferred excess query, are enumerated inside this
                // block, before the unit of work is disposed.
                using (var work = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> dr = null;
                    IEnumerable<ShrT_SaldoExcesoRetiro> ser = null;
                    
                    var tipoDatosSocio = new Ddjj1941Dto();

                    // Takes every row GetAll returns. For each row the linked ShrT_SocioAccionista
                    // is read for Per_Id and Sac_TipoPropietario.
                    dr = work.ShrT_DistribucionRetiro.GetAll();
                    // When there are no rows, pDdjj stays an empty list and only excess rows can
                    // be added.
                    if (dr.Any())
                    {
                        foreach (var item in dr)
                        {
                            var obj = new Ddjj1948Dto();
                            var mes = item.Dtr_Fecha.Month;
                            // The IPC factor is looked up per row for AnnioComercial and the month
                            // of Dtr_Fecha; for example, a retiro dated in March uses month 3.
                            // SingleOrDefault throws if more than one factor matches and yields
                            // null if none does. The lookup runs even when the factor is not used.
                            var factorSocio = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();

							// When tiporeg matches "14 D3", the divisor is 1, so the *Anio and
							// *NoImp parts enter the totals unchanged.
							if (tiporeg.ToUpper().In("14 D3"))
							{
								Multiplicador = 1;
							}
							else
							{
								// A null factor here raises NullReferenceException. A factor of 0
								// makes each division below throw DivideByZeroException. Both end
								// in the catch block.
								Multiplicador = factorSocio.Valor;
							}

                            obj.FechaRetiro = item.Dtr_Fecha;
                            obj.SacId = item.Sac_Id;
                            // IdPersona, taken from the linked partner, is the join key used
                            // below.
                            obj.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // Monto is the historical amount, copied with no factor applied.
                            obj.Monto = item.Dtr_MontoHistorico;
							// Each credit bucket adds its Rai and Ddan parts as they are. It then
							// adds the sum of its RaiAnio, DdanAnio and NoImp parts, divided by
							// Multiplicador and rounded to a whole number with Math.Round's
							// default ties-to-even rule. Example: Rai 300, Ddan 200 and yearly
							// parts totalling 2,050 with a factor of 1.025 give 500 + 2,000 =
							// 2,500.
							obj.ConCredito01 = (long?)((Convert.ToInt64(item.Dtr_ConCredito01Rai) + Convert.ToInt64(item.Dtr_ConCredito01Ddan)) + Math.Round(((Convert.ToDecimal(item.Dtr_ConCredito01RaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito01DdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito01NoImp ?? 0)) / Multiplicador), 0));
							obj.ConCredito31 = (long?)((Convert.ToInt64(item.Dtr_ConCredito31Rai) + Convert.ToInt64(item.Dtr_ConCredito31Ddan)) + Math.Round(((Convert.ToDecimal(item.Dtr_ConCredito31RaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito31DdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCredito31NoImp ?? 0)) / Multiplicador), 0));
							obj.ConCreditoIdpcVoluntario = (long?)((Convert.ToInt64(item.Dtr_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(item.Dtr_ConCreditoIDPCVoluntarioDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_ConCreditoIDPCVoluntarioNoImp ?? 0)) / Multiplicador), 0));
							obj.SinCredito = (long?)((Convert.ToInt64(item.Dtr_SinCreditoRai) + Convert.ToInt64(item.Dtr_SinCreditoDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_SinCreditoNoRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_SinCreditoDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_SinCreditoNoImp ?? 0)) / Multiplicador), 0));
							// Single-part amounts take the base value, 0 when null, plus the Anio
							// value divided by Multiplicador and rounded. Example: 1,000 + 1,025 /
							// 1.025 = 2,000.
							obj.RentasRAP = (item.Dtr_RentasRAP ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasRAPAnio ?? 0) / Multiplicador, 0);
							obj.Renex14tera = (item.Dtr_OtrasRentas ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_OtrasRentasAnio ?? 0) / Multiplicador, 0);
							obj.RentasExcesoDistrD = (item.Dtr_RentasExcesoDistrD ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasExcesoDistrDAnio ?? 0) / Multiplicador, 0);
							obj.RentasIsfut = (item.Dtr_RentasIsFut ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasIsFutAnio ?? 0) / Multiplicador, 0);
							obj.Rentas1983ISFUT = (item.Dtr_RentasG31121983 ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasG31121983Anio ?? 0) / Multiplicador, 0);
							obj.RenCapPopu = (item.Dtr_RentasCapPopu ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasCapPopuAnio ?? 0) / Multiplicador, 0);
							obj.RentasExentas = (item.Dtr_RentasExentas ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_RentasExentasAnio ?? 0) / Multiplicador, 0);
							obj.Inr = (item.Dtr_INR ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Dtr_INRAnio ?? 0) / Multiplicador, 0);

							// The accumulated-balance buckets use the same three-part formula as
							// the credit buckets, each from its own group of Rai, Ddan, RaiAnio,
							// DdanAnio and NoImp columns.
							obj.AcumNoRestSinDev01 = (long?)((Convert.ToInt64(item.Dtr_Acum01NoRestSinDevRai) + Convert.ToInt64(item.Dtr_Acum01NoRestSinDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestSinDevNoImp ?? 0)) / Multiplicador), 0));
							obj.AcumNoRestConDev01 = (long?)((Convert.ToInt64(item.Dtr_Acum01NoRestConDevRai) + Convert.ToInt64(item.Dtr_Acum01NoRestConDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum01NoRestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01NoRestConDevNoImp ?? 0)) / Multiplicador), 0));
							obj.NoSujResSinDerechoDevol2020 = (long?)((Convert.ToInt64(item.Dtr_AcumNoRes2020SinDevRai) + Convert.ToInt64(item.Dtr_AcumNoRes2020SinDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_AcumNoRes2020SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_AcumNoRes2020SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_AcumNoRes2020SinDevNoImp ?? 0)) / Multiplicador), 0));
							obj.NoSujResConDerechoDevol2020 = (long?)((Convert.ToInt64(item.Dtr_AcumNoRes2020ConDevRai) + Convert.ToInt64(item.Dtr_AcumNoRes2020ConDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_AcumNoRes2020ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_AcumNoRes2020ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_AcumNoRes2020ConDevNoImp ?? 0)) / Multiplicador), 0));
							obj.AcumRestSinDev01 = (long?)((Convert.ToInt64(item.Dtr_Acum01RestSinDevRai) + Convert.ToInt64(item.Dtr_Acum01RestSinDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum01RestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestSinDevNoImp ?? 0)) / Multiplicador), 0));
							obj.AcumRestConDev01 = (long?)((Convert.ToInt64(item.Dtr_Acum01RestConDevRai) + Convert.ToInt64(item.Dtr_Acum01RestConDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum01RestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01RestConDevNoImp ?? 0)) / Multiplicador), 0));

							obj.Acum01CreditoIpe = (long?)((Convert.ToInt64(item.Dtr_Acum01CreditoIPERai) + Convert.ToInt64(item.Dtr_Acum01CreditoIPEDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum01CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum01CreditoIPENoImp ?? 0)) / Multiplicador), 0));
							obj.Acum31ConDev = (long?)((Convert.ToInt64(item.Dtr_Acum31ConDevNoRai) + Convert.ToInt64(item.Dtr_Acum31ConDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum31ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31ConDevNoImp ?? 0)) / Multiplicador), 0));
							obj.Acum31SinDev = (long?)((Convert.ToInt64(item.Dtr_Acum31SinDevNoRai) + Convert.ToInt64(item.Dtr_Acum31SinDevDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum31SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31SinDevNoImp ?? 0)) / Multiplicador), 0));
							obj.Acum31CreditoIpe = (long?)((Convert.ToInt64(item.Dtr_Acum31CreditoIPERai) + Convert.ToInt64(item.Dtr_Acum31CreditoIPEDdan)) + Math.Round(((Convert.ToDecimal(item.Dtr_Acum31CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_Acum31CreditoIPENoImp ?? 0)) / Multiplicador), 0));
							obj.CredImpTasaEx21Lir = (long?)((Convert.ToInt64(item.Dtr_CreditoImpTasaEx21LirRai) + Convert.ToInt64(item.Dtr_CreditoImpTasaEx21LirDdan)) + Math.Round((Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirRaiAnio ?? 0) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirDdanAnio ?? 0) + Convert.ToDecimal(item.Dtr_CreditoImpTasaEx21LirNoImp ?? 0)) / Multiplicador, 0));
							// A result of exactly -1 is stored as 0; any other negative value is
							// kept as computed.
							if (obj.CredImpTasaEx21Lir == -1) obj.CredImpTasaEx21Lir = 0;

							// The whole amount is divided, with no separate base part.
							// Convert.ToInt64 then rounds the decimal quotient to the nearest
							// integer, with ties going to even.
							obj.DevCapitalArt17 = Convert.ToInt64((item.Dtr_DevCapitalArt17 ?? 0) / Multiplicador);

                            // A null or empty owner type on the partner defaults to "2", the same
                            // value every excess row receives below.
                            if ((item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "") == "")
                            {
                                obj.TipoPropietario = "2";
                            }
                            else
                            {
                                obj.TipoPropietario = item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }

                            // Rows collect here without names; the join below produces the rows
                            // actually returned.
                            lista.Add(obj);
                        }
                        // This is an inner join with the person list on IdPersona. A retiro whose
                        // person is absent is dropped, and a person Id listed more than once
                        // duplicates the retiro. The projection copies the computed amounts and
                        // adds Rut, Dv and Nombre from the person. MontoExceso is not set in this
                        // phase.
                        pDdjj = (from com in lista
                                    join per in persona on com.IdPersona equals per.Id
                                    select new Ddjj1948Dto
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
                                        TipoPropietario = com.TipoPropietario,
                                        Renex14tera = com.Renex14tera,
                                        RentasExcesoDistrD = com.RentasExcesoDistrD,
                                        Rentas1983ISFUT = com.Rentas1983ISFUT,
                                        RenCapPopu = com.RenCapPopu,
                                        //Agregamos 2020
                                        NoSujResSinDerechoDevol2020 = com.NoSujResSinDerechoDevol2020,
                                        NoSujResConDerechoDevol2020 = com.NoSujResConDerechoDevol2020,
                                        SujResSinDerechoDevol2017 = com.SujResSinDerechoDevol2017,
                                        SujResConDerechoDevol2017 = com.SujResConDerechoDevol2017,
                                        SujResSinDerechoDevol2016 = com.SujResSinDerechoDevol2016,
                                        SujResConDerechoDevol2016 = com.SujResConDerechoDevol2016
                                    }).ToList();
                    }

					// Without this reset, the check below would be skipped whenever the retiro
					// loop had run. The excess rows would then be divided by the last retiro's
					// monthly factor.
					Multiplicador = 0;
                    // Only this query filters by IdContribuyente. It is deferred, so Any and the
                    // foreach each enumerate it.
                    ser = (from p in work.ShrT_SaldoExcesoRetiro.GetAll()
                           where p.Cnt_Id == IdContribuyente
                           select p);

                    if (ser.Any())
                    {

                        // Excess rows are dated 31 December of AnnioTributario minus 2, so tax
                        // year N gives 31 December of N-2.
                        var anioExceso = AnnioTributario - 2;
                        var fechaAnioExceso = new DateTime(anioExceso, 12, 31);
                        var mes = fechaAnioExceso.Month;

                        if (Multiplicador == 0)
                        {
                            // One factor serves every excess row: IPC for AnnioComercial, with 0
                            // passed as the month. A null result throws NullReferenceException
                            // inside the try block.
                            var dfactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                            Multiplicador = dfactor.Valor;
                        }

                        // Each qualifying row becomes one DTO, appended after all retiro rows.
                        foreach (var item in ser)
                        {
							// A row is emitted only when this sum is positive. The sum covers
							// Exc_MontoExceso, Exc_ImputacionesRap and the rent and credit
							// components. Columns that only feed the Acum, 2020,
							// CredImpTasaEx21Lir and DevCapitalArt17 outputs, and every NoImp
							// column, are left out. So a row holding only those amounts is
							// skipped.
							if (((item.Exc_MontoExceso ?? 0)
								+ (item.Exc_RentasExentas ?? 0)
								+ (item.Exc_INR ?? 0)
								+ (item.Exc_OtrasRentas ?? 0)
								+ (item.Exc_RentasRAP ?? 0)
								+ (item.Exc_RentasIsFut ?? 0)
								+ (item.Exc_ConCredito01Ddan ?? 0)
								+ (item.Exc_ConCredito31Ddan ?? 0)
								+ (item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0)
								+ (item.Exc_SinCreditoDdan ?? 0)
								+ (item.Exc_ImputacionesRap ?? 0)
								+ (item.Exc_ConCredito01DdanAnio ?? 0)
								+ (item.Exc_ConCredito31DdanAnio ?? 0)
								+ (item.Exc_ConCreditoIDPCVoluntarioDdanAnio ?? 0)
								+ (item.Exc_SinCreditoDdanAnio ?? 0)

								+ (item.Exc_ConCredito01RaiAnio ?? 0)
								+ (item.Exc_ConCredito31RaiAnio ?? 0)
								+ (item.Exc_ConCreditoIDPCVoluntarioRaiAnio ?? 0)
								+ (item.Exc_SinCreditoNoRaiAnio ?? 0)

								+ (item.Exc_ConCredito01Rai ?? 0)
								+ (item.Exc_ConCredito31Rai ?? 0)
								+ (item.Exc_ConCreditoIDPCVoluntarioRai ?? 0)
								+ (item.Exc_SinCreditoRai ?? 0)

								+ (item.Exc_RentasExentasAnio ?? 0)
								+ (item.Exc_INRAnio ?? 0)
								+ (item.Exc_OtrasRentasAnio ?? 0)
								+ (item.Exc_RentasRAPAnio ?? 0)
								+ (item.Exc_RentasIsFutAnio ?? 0)
								+ (item.Exc_RentasExcesoDistrD ?? 0)
								+ (item.Exc_RentasExcesoDistrDAnio ?? 0)
								+ (item.Exc_RentasG31121983 ?? 0)
								+ (item.Exc_RentasG31121983Anio ?? 0)
								+ (item.Exc_RentasCapPopu ?? 0)
								+ (item.Exc_RentasCapPopuAnio ?? 0)
								) > 0)
							{

								// Adds the same components as the test above, minus
								// Exc_MontoExceso and Exc_ImputacionesRap, at face value. Unlike
								// the DTO fields below, its Anio columns are not divided by
								// Multiplicador.
								var anioExcesoRentasExentas = (item.Exc_RentasExentas ?? 0)
									+ (item.Exc_INR ?? 0)
									+ (item.Exc_OtrasRentas ?? 0)
									+ (item.Exc_RentasRAP ?? 0)
									+ (item.Exc_RentasIsFut ?? 0)
									+ (item.Exc_RentasExentasAnio ?? 0)
									+ (item.Exc_INRAnio ?? 0)
									+ (item.Exc_OtrasRentasAnio ?? 0)
									+ (item.Exc_RentasRAPAnio ?? 0)
									+ (item.Exc_RentasIsFutAnio ?? 0)
									+ (item.Exc_ConCredito01Ddan ?? 0)
									+ (item.Exc_ConCredito31Ddan ?? 0)
									+ (item.Exc_ConCreditoIDPCVoluntarioDdan ?? 0)
									+ (item.Exc_SinCreditoDdan ?? 0)

									+ (item.Exc_ConCredito01Rai ?? 0)
									+ (item.Exc_ConCredito31Rai ?? 0)
									+ (item.Exc_ConCreditoIDPCVoluntarioRai ?? 0)
									+ (item.Exc_SinCreditoRai ?? 0)

									+ (item.Exc_ConCredito01RaiAnio ?? 0)
									+ (item.Exc_ConCredito31RaiAnio ?? 0)
									+ (item.Exc_ConCreditoIDPCVoluntarioRaiAnio ?? 0)
									+ (item.Exc_SinCreditoNoRaiAnio ?? 0)
									+ (item.Exc_ConCredito01DdanAnio ?? 0)
									+ (item.Exc_ConCredito31DdanAnio ?? 0)
									+ (item.Exc_ConCreditoIDPCVoluntarioDdanAnio ?? 0)
									+ (item.Exc_SinCreditoDdanAnio ?? 0)

									+ (item.Exc_RentasExcesoDistrD ?? 0)
									+ (item.Exc_RentasExcesoDistrDAnio ?? 0)

									+ (item.Exc_RentasG31121983 ?? 0)
									+ (item.Exc_RentasG31121983Anio ?? 0)
									+ (item.Exc_RentasCapPopu ?? 0)
									+ (item.Exc_RentasCapPopuAnio ?? 0);

								// The excess amount is multiplied, not divided, by the factor and
								// rounded to a whole number with ties to even, and the components
								// are then subtracted. Example: an excess of 10,000 with a factor
								// of 1.05 gives 10,500, and components totalling 3,000 leave
								// MontoExceso at 7,500. The result can also be zero or negative.
								var montoExceso = (long)Math.Round((item.Exc_MontoExceso ?? 0) * Multiplicador);
								var obj = new Ddjj1948Dto();
								obj.FechaRetiro = fechaAnioExceso;
								obj.MontoExceso = montoExceso - anioExcesoRentasExentas;
								// The amounts use the same formulas as the retiro phase, now
								// divided by the single factor fetched above.
								obj.ConCredito01 = (long?)((Convert.ToInt64(item.Exc_ConCredito01Rai) + Convert.ToInt64(item.Exc_ConCredito01Ddan)) + Math.Round((Convert.ToDecimal(item.Exc_ConCredito01RaiAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCredito01DdanAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCredito01NoImp ?? 0)) / Multiplicador, 0));
								obj.ConCredito31 = (long?)((Convert.ToInt64(item.Exc_ConCredito31Rai) + Convert.ToInt64(item.Exc_ConCredito31Ddan)) + Math.Round((Convert.ToDecimal(item.Exc_ConCredito31RaiAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCredito31DdanAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCredito31NoImp ?? 0)) / Multiplicador, 0));
								obj.ConCreditoIdpcVoluntario = (long?)((Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(item.Exc_ConCreditoIDPCVoluntarioDdan)) + Math.Round((Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_ConCreditoIDPCVoluntarioNoImp ?? 0)) / Multiplicador, 0));
								obj.SinCredito = (long?)((Convert.ToInt64(item.Exc_SinCreditoRai) + Convert.ToInt64(item.Exc_SinCreditoDdan)) + Math.Round((Convert.ToDecimal(item.Exc_SinCreditoNoRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_SinCreditoDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_SinCreditoNoImp ?? 0)) / Multiplicador, 0));
								obj.RentasRAP = (item.Exc_RentasRAP ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasRAPAnio ?? 0) / Multiplicador, 0);
								obj.Renex14tera = (item.Exc_OtrasRentas ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_OtrasRentasAnio ?? 0) / Multiplicador, 0);
								obj.RentasExcesoDistrD = (item.Exc_RentasExcesoDistrD ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasExcesoDistrDAnio ?? 0) / Multiplicador, 0);
								obj.RentasIsfut = (item.Exc_RentasIsFut ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasIsFutAnio ?? 0) / Multiplicador, 0); ;
								obj.Rentas1983ISFUT = (item.Exc_RentasG31121983 ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasG31121983Anio ?? 0) / Multiplicador, 0); ;
								obj.RenCapPopu = (item.Exc_RentasCapPopu ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasCapPopuAnio ?? 0) / Multiplicador, 0); ;
								obj.RentasExentas = (item.Exc_RentasExentas ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_RentasExentasAnio ?? 0) / Multiplicador, 0);
								obj.Inr = (item.Exc_INR ?? 0) + (long)Math.Round(Convert.ToDecimal(item.Exc_INRAnio ?? 0) / Multiplicador, 0);

								obj.NoSujResSinDerechoDevol2020 = (long?)((Convert.ToInt64(item.Exc_AcumNoRes2020SinDevRai) + Convert.ToInt64(item.Exc_AcumNoRes2020SinDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_AcumNoRes2020SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_AcumNoRes2020SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_AcumNoRes2020SinDevNoImp ?? 0)) / Multiplicador, 0));
								obj.NoSujResConDerechoDevol2020 = (long?)((Convert.ToInt64(item.Exc_AcumNoRes2020ConDevRai) + Convert.ToInt64(item.Exc_AcumNoRes2020ConDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_AcumNoRes2020ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_AcumNoRes2020ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_AcumNoRes2020ConDevNoImp ?? 0)) / Multiplicador, 0));
								obj.AcumNoRestSinDev01 = (long?)((Convert.ToInt64(item.Exc_Acum01NoRestSinDevRai) + Convert.ToInt64(item.Exc_Acum01NoRestSinDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum01NoRestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestSinDevNoImp ?? 0)) / Multiplicador, 0));
								obj.AcumNoRestConDev01 = (long?)((Convert.ToInt64(item.Exc_Acum01NoRestConDevRai) + Convert.ToInt64(item.Exc_Acum01NoRestConDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum01NoRestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01NoRestConDevNoImp ?? 0)) / Multiplicador, 0));
								obj.AcumRestSinDev01 = (long?)((Convert.ToInt64(item.Exc_Acum01RestSinDevRai) + Convert.ToInt64(item.Exc_Acum01RestSinDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum01RestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestSinDevNoImp ?? 0)) / Multiplicador, 0));
								obj.AcumRestConDev01 = (long?)((Convert.ToInt64(item.Exc_Acum01RestConDevRai) + Convert.ToInt64(item.Exc_Acum01RestConDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum01RestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01RestConDevNoImp ?? 0)) / Multiplicador, 0));
								obj.Acum01CreditoIpe = (long?)((Convert.ToInt64(item.Exc_Acum01CreditoIPERai) + Convert.ToInt64(item.Exc_Acum01CreditoIPEDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum01CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum01CreditoIPENoImp ?? 0)) / Multiplicador, 0));
								obj.Acum31ConDev = (long?)((Convert.ToInt64(item.Exc_Acum31ConDevNoRai) + Convert.ToInt64(item.Exc_Acum31ConDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum31ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31ConDevNoImp ?? 0)) / Multiplicador, 0));
								obj.Acum31SinDev = (long?)((Convert.ToInt64(item.Exc_Acum31SinDevNoRai) + Convert.ToInt64(item.Exc_Acum31SinDevDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum31SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31SinDevNoImp ?? 0)) / Multiplicador, 0));
								obj.Acum31CreditoIpe = (long?)((Convert.ToInt64(item.Exc_Acum31CreditoIPERai) + Convert.ToInt64(item.Exc_Acum31CreditoIPEDdan)) + Math.Round((Convert.ToDecimal(item.Exc_Acum31CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_Acum31CreditoIPENoImp ?? 0)) / Multiplicador, 0));
								// In this phase a -1 result is kept, with no replacement by 0.
								obj.CredImpTasaEx21Lir = (long?)((Convert.ToInt64(item.Exc_CreditoImpTasaEx21LirRai) + Convert.ToInt64(item.Exc_CreditoImpTasaEx21LirDdan)) + Math.Round((Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirRaiAnio ?? 0) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirDdanAnio ?? 0) + Convert.ToDecimal(item.Exc_CreditoImpTasaEx21LirNoImp ?? 0)) / Multiplicador, 0));
								// As in the retiro phase, the whole amount is divided and
								// Convert.ToInt64 rounds ties to even.
								obj.DevCapitalArt17 = Convert.ToInt64((item.Exc_DevCapitalArt17 ?? 0) / Multiplicador); //se deja de agregar el año no hay mayor detalle

								// Owner type is always "2" for excess rows, since there is no
								// partner record to read it from.
								obj.TipoPropietario = "2";
								// The check digit is computed from Exc_Rut by
								// ValidacionRut.Digito. When Exc_Rut is 0 or less, Rut and Dv stay
								// unset. RutTC and DvTC repeat the same Rut only when MontoExceso
								// is positive.
								if (item.Exc_Rut > 0)
								{
									var dv = ValidacionRut.Digito(item.Exc_Rut);
									obj.Rut = item.Exc_Rut;
									obj.Dv = dv;
									if (obj.MontoExceso > 0)
									{
										obj.RutTC = item.Exc_Rut;
										obj.DvTC = dv;
									}
								}
								// The name comes from the excess row itself, because these rows
								// are never joined with the person list.
								obj.Nombre = item.Exc_NombreSocio;
								pDdjj.Add(obj);
							}
                        }
                    }
                }
                // When neither phase adds a row, the empty list created at the start is returned
                // rather than null.
                ddjj1948 = pDdjj;
            }
            catch (Exception ex)
            {
                // The exception is handed to the Enterprise Library policy named "DAL". It is then
                // rethrown as SelnoRixException with the original message and the original
                // exception as inner. Callers therefore see that type for any failure here,
                // including factor lookups and divisions by zero.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            return ddjj1948;
        }

    }
}
