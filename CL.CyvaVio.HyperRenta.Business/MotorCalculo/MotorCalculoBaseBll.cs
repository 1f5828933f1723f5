/*
 * Loads the input data for one taxpayer calculation, derives the credit rates, splits withdrawals
 * or dividends at a cut-off date into an IsFut part and a normal part, and saves the resulting
 * books and rates. ObtieneDatosCalculo must run first. It fills the data fields in parallel and
 * creates the accumulators and the TasaCreditoIPE objects that CalculaTasas writes into. It also
 * sets OrigenDistribucion, which every Distribuir method reads to choose its source. The
 * Distribuir methods pass amounts to DistribuirIsFut and DistribuirNormales, and the provisional
 * variants also add to montoProvisorioReajustado. GuardarLibros then writes the flattened books,
 * the rate row and two context variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorCalculoBaseBll : IDisposable
    {
        /// <summary>
        /// Data sources, each assigned on its own parallel branch in ObtieneDatosCalculo; they stay
        /// null until that method has run, so every Distribuir method depends on it.
        /// </summary>
        public RLIData rliData;
        public RetirosData retirosData;
        public DividendosData dividendoData;
        public PercepcionesData percepcionData;
        public SaldosInicialesData saldosInicialesData;
        public DdanData ddanData;
        public CreditoTerminoGiroData creditoTerminoGiroData;
        public RetirosExcesoData retirosExcesoData;
        public GastosProvisionadosData gastosProvisionadosData;
        public EjecucionBienesData ejecucionBienesData;

        /// <summary>
        /// Read by GuardarLibros, which removes duplicates before saving; it must be non-null when
        /// GuardarLibros takes its book-saving branch.
        /// </summary>
        public List<SecuenciaDto> listSecuenciaDto;
        public List<RegEmpDto> listRegEmpDto;

        public decimal reajusteAnual;
        /// <summary>
        /// Set by CalculaTasas as the IDPC rate divided by one minus itself, truncated to six
        /// decimals; GuardarLibros saves it as TasaCreditoVigente.
        /// </summary>
        public decimal TasaVigente;
        public decimal TasaEfectiva;
        public decimal TasaEfectivaInicial;
        public decimal TasaEfectivaFinal;
        public decimal TasaCreditoTotalDisponible;
        /// <summary>
        /// Created fresh in ObtieneDatosCalculo and filled by CalculaTasas, which writes three
        /// values into V2 and the full set into V1.
        /// </summary>
        public TasaCreditoIPE TasaCreditoIpeV1;
        public TasaCreditoIPE TasaCreditoIpeV2;

        /// <summary>
        /// GuardarLibros flattens and saves six of these books, all but libroRapBll, so those six
        /// must be assigned before it is called.
        /// </summary>
        public LibroControlBll libroControlBll;
        public LibroDDANBll libroDdanBll;
        public LibroRAPBll libroRapBll;
        public LibroSTUTBll libroStutBll;
        public LibroREXBll libroRexBll;
        public LibroSACBll libroSacBll;
        public LibroRAIBll libroRaiBll;

        public long saldoRetDivIsFutNoImp = 0;
        public long saldoRetDivImpNormalNoImp = 0;
        private long saldoRetExcesoNoImp = 0;

        /// <summary>
        /// Replaced with new empty instances on each ObtieneDatosCalculo call, so totals gathered
        /// in an earlier run are not carried over.
        /// </summary>
        public ComposionRetDivAcumDto composionAcumRetDivDdan;
        public ComposionRetDivAcumDto composionAcumRetDivNoImp;
        public ComposionRetDivAcumDto composionAcumRetDivRai;

        public ComposionRetDivAcumDto composionAcumRetDivDdanAnio;
        public ComposionRetDivAcumDto composionAcumRetDivRaiAnio;
        public ComposionRetDivAcumDto composionAcumRetDiv;

        public ContribuyenteDto contribuyenteDto;
        public List<SecuenciaDto> listSecuenciaRegimenB;

        string tipoContribuyente = String.Empty;
        int idContrib;

        /// <summary>
        /// Loaded in ObtieneDatosCalculo by VariacionBll.ObtenerVariacion, called with two null
        /// arguments and true.
        /// </summary>
        public List<VarIpcDto> listVariacionIpcBase;
        private List<RetirosDto> retiroSinCred;
        private List<DividendoDto> dividendoSinCred;
        public DateTime FechaFinalBase;
        /// <summary>
        /// Running total of the IPC-adjusted provisional amounts. Only the provisional Distribuir
        /// methods add to it, and nothing here resets it, so calls for several cut-off dates add
        /// up: 300 on one date and 50 on the next give 350.
        /// </summary>
        public long montoProvisorioReajustado = 0;
        public long ImpoRenta;
        /// <summary>
        /// Holds "RETIROS", "DIVIDENDOS" or empty; while it is empty the Distribuir methods do
        /// nothing.
        /// </summary>
        public string OrigenDistribucion = String.Empty;

        bool disposed = false;

        /// <summary>
        /// Effects: Constructor
        /// </summary>
        public MotorCalculoBaseBll(ContribuyenteDto contribuyente)
        {

        }

        public MotorCalculoBaseBll()
        {
        }

        public void ObtieneDatosCalculo(string tipoContribuyente, int idContrib)
        {
            // Read before the parallel block because RetirosExcesoData's constructor needs it;
            // SingleOrDefault throws InvalidOperationException if more than one factor matches.
            decimal reajusteAnualReajuste = FactorBll.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, 0).SingleOrDefault().Valor;

            // Parallel.Invoke returns only after every branch has finished. Each branch writes a
            // different field. An exception in any branch surfaces as an AggregateException.
            Parallel.Invoke(
                () => rliData = new RLIData(tipoContribuyente),
                () => retirosData = new RetirosData(),
                () => dividendoData = new DividendosData(),
                () => percepcionData = new PercepcionesData(idContrib),
                () => saldosInicialesData = new SaldosInicialesData(tipoContribuyente),
                () => ddanData = new DdanData(idContrib),
                () => creditoTerminoGiroData = new CreditoTerminoGiroData(idContrib),
                () => retirosExcesoData = new RetirosExcesoData(reajusteAnualReajuste),
                () => gastosProvisionadosData = new GastosProvisionadosData(),
                () => ejecucionBienesData = new EjecucionBienesData(),
                () => listVariacionIpcBase = VariacionBll.ObtenerVariacion(null, null, true)
            );

            composionAcumRetDiv = new ComposionRetDivAcumDto();
            composionAcumRetDivDdan = new ComposionRetDivAcumDto();
            composionAcumRetDivNoImp = new ComposionRetDivAcumDto();
            composionAcumRetDivRai = new ComposionRetDivAcumDto();
            composionAcumRetDivDdanAnio = new ComposionRetDivAcumDto();
            composionAcumRetDivRaiAnio = new ComposionRetDivAcumDto();

            TasaCreditoIpeV1 = new TasaCreditoIPE();
            TasaCreditoIpeV2 = new TasaCreditoIPE();
            

            // Withdrawals take precedence: dividends plus asset executions are checked only when
            // the withdrawal total is not positive. For example, withdrawals 0 and dividends 500
            // give "DIVIDENDOS". If neither total is positive, OrigenDistribucion keeps its
            // previous value.
            if (retirosData.TotalRetirosSociosImpNormal + retirosData.TotalRetirosSociosIsFut > 0)
                this.OrigenDistribucion = "RETIROS";
            else if (dividendoData.TotalDividendosSociosImpNormal + dividendoData.TotalDividendosSociosIsFut + ejecucionBienesData.TotalEjecucionBienes > 0)
                this.OrigenDistribucion = "DIVIDENDOS";
        }

        public void GuardarLibros(int tipoAnexo)
        {
            if (tipoAnexo.In(2, 2, 2))
            {
                // Distinct removes duplicates using SecuenciaDto's own equality.
                var listaSecuecncia = listSecuenciaDto.Distinct().ToList();

                // Deletion runs before insertion, so the stored sequences for this annex are
                // replaced rather than appended to.
                SecuenciaDal.EliminarSecuenciasCiclo(tipoAnexo);
                SecuenciaDal.EliminarSecuencias();
                SecuenciaDal.InsertaSecuenciaCiclo(listaSecuecncia, tipoAnexo);

                // Flattening must finish before the parallel inserts below, because each insert
                // reads the list that AplanaLibro produces.
                libroControlBll.AplanaLibro();
                libroDdanBll.AplanaLibro();
                libroRexBll.AplanaLibro();
                libroSacBll.AplanaLibro();
                libroStutBll.AplanaLibro();
                libroRaiBll.AplanaLibro();

                // The six inserts run concurrently, each on a different book's list, and the block
                // waits until all are done.
                Parallel.Invoke(
                    () => SecuenciaDal.InsertarLibroControl(libroControlBll.ListaLibroDto),
                    () => SecuenciaDal.InsertarLibroDDAN(libroDdanBll.ListaLibroDto),
                    () => SecuenciaDal.InsertarLibroREX(libroRexBll.ListaRexDto),
                    () => SecuenciaDal.InsertarLibroSAC(libroSacBll.ListaSacDto),
                    () => SecuenciaDal.InsertarLibroSTUT(libroStutBll.ListaLibroDto),
                    () => SecuenciaDal.InsertarLibroRAI(libroRaiBll.ListaLibroDto)
                );
            }

            //--------------- Guardar Tasas

            var listaTasasDto = new List<TasasDto>();

            // The rates are saved whatever the tipoAnexo, after the books when the book branch has
            // run.
            var tasasDto = new TasasDto();

            tasasDto.TasaCreditoVigente = TasaVigente;
            tasasDto.TasaEfectiva = TasaEfectiva;
            tasasDto.TasaIpe = TasaCreditoTotalDisponible;
            listaTasasDto.Add(tasasDto);

            SecuenciaDal.InsertarTasasRegB(tasasDto);

            var varTasaEfectivaInicial = new VarContextoDto()
            {
                Id = 4,
                ValorDecimal = TasaEfectivaInicial
            };

            // Id 4 carries TasaEfectivaInicial and Id 5 below carries TasaEfectivaFinal.
            VariableContextoDal.GuardarVariableContexto(varTasaEfectivaInicial);

            var varTasaEfectivaFinal = new VarContextoDto()
            {
                Id = 5,
                ValorDecimal = TasaEfectivaFinal
            };

            VariableContextoDal.GuardarVariableContexto(varTasaEfectivaFinal);

        }

        /// <summary>
        /// Needs ObtieneDatosCalculo to have created TasaCreditoIpeV1 and V2, otherwise the
        /// assignments below throw NullReferenceException.
        /// </summary>
        public void CalculaTasas(int tipoRegimen, int anioComercial)
        {
            decimal varTasaSacAntiguoIPE = 0;

            decimal varTasaSacNuevoIPE = 0;
            decimal varTasaSacNuevoIDPC = 0;

            var listTasa = TasaDal.ObtieneTasa();

            // Adds up the rows matching this regime, the IDPC type and the year. With no match the
            // result is 0, and null rates count as 0.
            varTasaSacNuevoIDPC = listTasa.Where(x => (x.TipoRegimen == tipoRegimen && x.Tipo == (int)Nemonicos.Tasa.IDPC && x.AnnioComercial == anioComercial)).Sum(x => x.Tasa.GetValueOrDefault());

            // Truncated, not rounded: IDPC 0.25 gives 0.25 / 0.75 = 0.333333. An IDPC sum of
            // exactly 1 makes the divisor zero and throws DivideByZeroException.
            TasaVigente = Funciones.Truncate(varTasaSacNuevoIDPC / (1m - varTasaSacNuevoIDPC), 6);

            // The partial regime uses fixed IPE rates of 0.25 for both new and old. Other regimes
            // take the new rate from rows with null TipoRegimen, for any year, and the old rate at
            // 0.08.
            if (tipoRegimen == (int)Nemonicos.TipoRegimen.Parcial)
            {
                varTasaSacNuevoIPE = 0.250000m;
                varTasaSacAntiguoIPE = 0.250000m;
            }
            else
            {
                varTasaSacNuevoIPE = listTasa.Where(x => (x.TipoRegimen == null && x.Tipo == (int)Nemonicos.Tasa.IPE)).Sum(x => x.Tasa.GetValueOrDefault());
                varTasaSacAntiguoIPE = 0.080000m;
            }

            TasaCreditoIpeV1.TasaSacNuevoIDPC = varTasaSacNuevoIDPC;
            TasaCreditoIpeV1.FactorSacNuevoIDPC = TasaVigente;
            TasaCreditoIpeV1.TasaSacNuevoIPE = varTasaSacNuevoIPE;
            // These factors keep full decimal precision: a rate of 0.08 gives 0.08 / 0.92 ≈
            // 0.0869565.
            TasaCreditoIpeV1.FactorSacNuevoIPE = varTasaSacNuevoIPE / (1m - varTasaSacNuevoIPE);
            TasaCreditoIpeV1.TasaSacNuevoIDPCIPE = varTasaSacNuevoIDPC + varTasaSacNuevoIPE;
            // Combined rate, e.g. IDPC 0.27 plus IPE 0.08 = 0.35, giving 0.35 / 0.65 ≈ 0.538462.
            TasaCreditoIpeV1.FactorSacNuevoIDPCIPE = TasaCreditoIpeV1.TasaSacNuevoIDPCIPE / (1m - TasaCreditoIpeV1.TasaSacNuevoIDPCIPE);
            TasaCreditoIpeV1.TasaSacAntiguoIDPC = 0m;
            TasaCreditoIpeV1.TasaSacAntiguoIPE = varTasaSacAntiguoIPE;
            TasaCreditoIpeV1.FactorSacAntiguoIPE = varTasaSacAntiguoIPE / (1m - varTasaSacAntiguoIPE);
            TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE = 0m;
            TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE = 0m;

            // Divides IDPC by one minus both rates and rounds to six places: 0.27 / 0.65 =
            // 0.415385. It throws if the two rates sum to 1.
            TasaCreditoIpeV2.FactorSacNuevoIDPC = Math.Round(varTasaSacNuevoIDPC / (1m - varTasaSacNuevoIDPC - varTasaSacNuevoIPE), 6);
            // Uses the V1 combined factor: (1 + 0.538462) × 0.08 ≈ 0.123077.
            TasaCreditoIpeV2.FactorSacNuevoIPE = (1m + TasaCreditoIpeV1.FactorSacNuevoIDPCIPE) * varTasaSacNuevoIPE;
            TasaCreditoIpeV2.TasaSacAntiguoIPE = varTasaSacAntiguoIPE;
        }

        /// <summary>
        /// Passes historical amounts on the cut-off date without any IPC adjustment; tipoAnexo
        /// plays no part here.
        /// </summary>
        public void DistribuirRetirosDividendos(int tipoAnexo, int? correlativo, DateTime? fechaCorte, bool SaldoInicial)
        {
            if ( this.OrigenDistribucion == "RETIROS")
            {
                // Matches by exact DateTime equality, so the time of day counts. When no rows
                // match, the sum is 0 and is still passed to both distributors.
                long retiroInteresEsperar = retirosData.ListRetirosDtoIsFutDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHistorico);

                long retiroGenerales = retirosData.ListRetirosDtoImpNormal
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHistorico);

                DistribuirIsFut(retiroInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(retiroGenerales, correlativo, fechaCorte, SaldoInicial);
                
            }
            else if (this.OrigenDistribucion == "DIVIDENDOS")
            {
                long dividendoInteresEsperar = dividendoData.ListDividendoIsFutDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHist);

                // In the dividend branch, asset-execution amounts on the same date go into the
                // normal part only, never into the IsFut part.
                long dividendoImpNormal = dividendoData.ListDividendoImpNormalDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHist)
                                            + ejecucionBienesData.ListEjecucionBienesDto
                                            .Where(x => x.Fecha == fechaCorte)
                                            .Sum(x => x.Monto);

                DistribuirIsFut(dividendoInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(dividendoImpNormal, correlativo, fechaCorte, SaldoInicial);
                
            }
        }

        /// <summary>
        /// Same selection as the overload above, but both parts are multiplied by variacionIpc
        /// before distribution.
        /// </summary>
        public void DistribuirRetirosDividendos(int tipoAnexo, int? correlativo, DateTime? fechaCorte, decimal variacionIpc, bool SaldoInicial)
        {
            if (this.OrigenDistribucion == "RETIROS")
            {
                long retiroInteresEsperar = retirosData.ListRetirosDtoIsFutDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHistorico);

                long retiroGenerales = retirosData.ListRetirosDtoImpNormal
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHistorico);

                // Math.Round on decimal rounds midpoints to even: 25 × 1.1 = 27.5 becomes 28,
                // while 15 × 1.1 = 16.5 becomes 16. A result outside the long range throws
                // OverflowException on the cast.
                retiroInteresEsperar = (long)Math.Round(Convert.ToDecimal(retiroInteresEsperar) * variacionIpc, 0);
                retiroGenerales = (long)Math.Round(Convert.ToDecimal(retiroGenerales) * variacionIpc, 0);

                DistribuirIsFut(retiroInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(retiroGenerales, correlativo, fechaCorte, SaldoInicial);
            }
            else if (this.OrigenDistribucion == "DIVIDENDOS")
            {
                long dividendoInteresEsperar = dividendoData.ListDividendoIsFutDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHist);

                long dividendoImpNormal = dividendoData.ListDividendoImpNormalDto
                                            .Where(x => (x.Fecha == fechaCorte))
                                            .Sum(x => x.MontoHist)
                                            + ejecucionBienesData.ListEjecucionBienesDto
                                            .Where(x => x.Fecha == fechaCorte)
                                            .Sum(x => x.Monto);

                dividendoInteresEsperar = (long)Math.Round(Convert.ToDecimal(dividendoInteresEsperar) * variacionIpc, 0);
                dividendoImpNormal = (long)Math.Round(Convert.ToDecimal(dividendoImpNormal) * variacionIpc, 0);

                DistribuirIsFut(dividendoInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(dividendoImpNormal, correlativo, fechaCorte, SaldoInicial);

            }

        }

        /// <summary>
        /// Uses provisional amounts instead of the dated lists, adjusts both parts by variacionIpc
        /// and adds them to montoProvisorioReajustado.
        /// </summary>
        public void DistribuirRetirosDividendosProvisorios(int tipoAnexo, int? correlativo, DateTime? fechaCorte, decimal variacionIpc, bool SaldoInicial)
        {
            if (this.OrigenDistribucion == "RETIROS")
            {
                // Carga runs on every call before the provisional amounts are read; the true
                // argument gives the amount sent to DistribuirIsFut and false the one sent to
                // DistribuirNormales.
                retirosData.Carga();

                long retiroInteresEsperar = retirosData.ObtieneRetirosProvisorios(true, fechaCorte);
                long retiroGenerales = retirosData.ObtieneRetirosProvisorios(false, fechaCorte);

                retiroInteresEsperar = (long)Math.Round(Convert.ToDecimal(retiroInteresEsperar) * variacionIpc, 0);
                retiroGenerales = (long)Math.Round(Convert.ToDecimal(retiroGenerales) * variacionIpc, 0);

                // The total is added after rounding, so it equals the sum of the two amounts that
                // are distributed.
                montoProvisorioReajustado += retiroInteresEsperar + retiroGenerales;

                DistribuirIsFut(retiroInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(retiroGenerales, correlativo, fechaCorte, SaldoInicial);
            }
            else if (this.OrigenDistribucion == "DIVIDENDOS")
            {
                dividendoData.Carga();

                long dividendoInteresEsperar = dividendoData.ObtieneDividendosProvisorios(true, fechaCorte);
                long dividendoImpNormal = dividendoData.ObtieneDividendosProvisorios(false, fechaCorte);

                dividendoInteresEsperar = (long)Math.Round(Convert.ToDecimal(dividendoInteresEsperar) * variacionIpc, 0);
                dividendoImpNormal = (long)Math.Round(Convert.ToDecimal(dividendoImpNormal) * variacionIpc, 0);

                montoProvisorioReajustado += dividendoInteresEsperar + dividendoImpNormal;

                DistribuirIsFut(dividendoInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(dividendoImpNormal, correlativo, fechaCorte, SaldoInicial);
            }

        }

        /// <summary>
        /// Like the provisional method above, except that only the IsFut part is adjusted by
        /// variacionIpc.
        /// </summary>
        public void DistribuirRetirosDividendosProvisorios14D3(int tipoAnexo, int? correlativo, DateTime? fechaCorte, decimal variacionIpc, bool SaldoInicial)
        {
            if (this.OrigenDistribucion == "RETIROS")
            {
                retirosData.Carga();

                long retiroInteresEsperar = retirosData.ObtieneRetirosProvisorios(true, fechaCorte);
                long retiroGenerales = retirosData.ObtieneRetirosProvisorios(false, fechaCorte);

                retiroInteresEsperar = (long)Math.Round(Convert.ToDecimal(retiroInteresEsperar) * variacionIpc, 0);
                // Rounding a whole number to 0 decimals leaves it unchanged, so the normal part
                // stays historical. For example, IsFut 1000 at 1.02 becomes 1020, normal 500 stays
                // 500, and 1520 is added to montoProvisorioReajustado.
                retiroGenerales = (long)Math.Round(Convert.ToDecimal(retiroGenerales), 0);

                montoProvisorioReajustado += retiroInteresEsperar + retiroGenerales;

                DistribuirIsFut(retiroInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(retiroGenerales, correlativo, fechaCorte, SaldoInicial);
            }
            else if (this.OrigenDistribucion == "DIVIDENDOS")
            {
                dividendoData.Carga();

                long dividendoInteresEsperar = dividendoData.ObtieneDividendosProvisorios(true, fechaCorte);
                long dividendoImpNormal = dividendoData.ObtieneDividendosProvisorios(false, fechaCorte);

                dividendoInteresEsperar = (long)Math.Round(Convert.ToDecimal(dividendoInteresEsperar) * variacionIpc, 0);
                // As in the withdrawal branch, the normal dividend amount is not multiplied by
                // variacionIpc.
                dividendoImpNormal = (long)Math.Round(Convert.ToDecimal(dividendoImpNormal), 0);

                montoProvisorioReajustado += dividendoInteresEsperar + dividendoImpNormal;

                DistribuirIsFut(dividendoInteresEsperar, correlativo, fechaCorte, SaldoInicial);
                DistribuirNormales(dividendoImpNormal, correlativo, fechaCorte, SaldoInicial);
            }

        }
    }
}
