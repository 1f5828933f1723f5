/*
 * Runs one contributor's calculation. The constructor loads reference factors and ten data sets in
 * parallel, decides whether distributions come from withdrawals or dividends, and creates the rate
 * holders. CalculaTasas fills the current and credit rates for a regime and commercial year.
 * DistribuirRetirosDividendos imputes the distributions, IsFut part first, against balances held
 * by the REX, RAP and DDAN book objects, and mirrors each imputation in the control book; amounts
 * no balance absorbs accumulate in private fields. GuardarLibros then persists six books, the
 * rates and the effective rate.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
        private bool disposed = false;

        #region Variables

        /// <summary>
        /// Loaders for the calculation inputs. Each is built on its own Parallel.Invoke branch in
        /// ObtieneDatosCalculo, so all are set once that method returns. The origin choice there
        /// reads the withdrawal, dividend and EjecucionBienes totals from them.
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

        public List<SecuenciaDto> listSecuenciaDto;
        public List<RegEmpDto> listRegEmpDto;
        /// <summary>
        /// Year factor loaded by ObtieneDatosCalculo; it stays 0 when no final factor row exists.
        /// </summary>
        public decimal reajusteAnual;
        /// <summary>
        /// Gross-up factor t / (1 - t) of the regime's IDPC rate, truncated to six decimals by
        /// CalculaTasas and saved as TasaCreditoVigente by GuardarLibros. It keeps its previous
        /// value when the regime matches none of the three handled.
        /// </summary>
        public decimal TasaVigente;
        /// <summary>
        /// GuardarLibros saves this twice: once in the rates record and once as the TasaEfectiva
        /// context variable.
        /// </summary>
        public decimal TasaEfectiva;
        public decimal TasaEfectivaInicial;
        /// <summary>
        /// GuardarLibros persists this as TasaIpe in the rates record.
        /// </summary>
        public decimal TasaCreditoTotalDisponible;
        /// <summary>
        /// Rate and factor sets filled by CalculaTasas. Both are created in ObtieneDatosCalculo, so
        /// CalculaTasas must run after it; the constructor guarantees that order.
        /// </summary>
        public TasaCreditoIPE TasaCreditoIpeV1;
        public TasaCreditoIPE TasaCreditoIpeV2; 

        /// <summary>
        /// Book objects that the distribution methods read balances from and post into, and whose
        /// lists GuardarLibros inserts. The constructor does not create them, so they must be
        /// assigned before DistribuirRetirosDividendos or GuardarLibros runs.
        /// </summary>
        public LibroControlBll libroControlBll;
        public LibroDDANBll libroDdanBll;
        public LibroRAPBll libroRapBll;
        public LibroSTUTBll libroStutBll;
        public LibroREXBll libroRexBll;
        public LibroSACBll libroSacBll;
        /// <summary>
        /// Replaced with fresh instances on every ObtieneDatosCalculo call.
        /// </summary>
        public ComposionRetDivAcumDto composionAcumRetDivDdan;
        public ComposionRetDivAcumDto composionAcumRetDivNoImp;
        public ComposionRetDivAcumDto composionAcumRetDiv;

        public ContribuyenteDto contribuyenteDto;
        private int idContrib;
        /// <summary>
        /// Holds "RETIROS", "DIVIDENDOS" or null. ObtieneDatosCalculo sets it and
        /// DistribuirRetirosDividendos reads it; that method does nothing while it is null.
        /// </summary>
        private string OrigenDistribucion;
        /// <summary>
        /// Part of the IsFut distributions that the REX SaldoRtaIsFut balance did not absorb.
        /// DistribuirNormales adds it to the normal amount it imputes.
        /// </summary>
        private long saldoRetDivIsFutNoImp = 0;
        /// <summary>
        /// Part of the normal distributions left over after the whole DistribuirNormales cascade.
        /// </summary>
        private long saldoRetDivImpNormalNoImp = 0;
        private long saldoRetExcesoNoImp = 0;
        private List<RetirosDto> retiroSinCred;
        private List<DividendoDto> dividendoSinCred;
        private string tipoContribuyente = string.Empty;

        #endregion

        #region Metodos

        /// <summary>
        /// Stores the contributor and loads everything at once, so a new instance already has its
        /// data sets, accumulators and distribution origin.
        /// </summary>
        public OrquestadorBll(ContribuyenteDto contribuyente)
        {
            contribuyenteDto = contribuyente;
            ObtieneDatosCalculo(contribuyente.TipoRegimen, contribuyente.Id);
        }

        /// <summary>
        /// Inside this method tipoContribuyente and idContrib are the parameters, which hide the
        /// private fields of the same names; those fields are not assigned here. The regime text
        /// goes to RLIData and SaldosInicialesData, and the id goes to PercepcionesData, DdanData
        /// and CreditoTerminoGiroData.
        /// </summary>
        public void ObtieneDatosCalculo(string tipoContribuyente, int idContrib)
        {

            // Reset first, so a missing factor gives 0 rather than a value left by an earlier
            // call.
            reajusteAnual = 0;

            // SingleOrDefault throws if the lookup returns more than one row and returns null for
            // none; the check below turns null into a 0 factor.
            FactorDto reajusteAnualString = FactorBll.ObtenerFactor((int)Nemonicos.Factor.ReajusteAnual, 2022, TipoCalculo.FINAL).SingleOrDefault();
            if (reajusteAnualString != null)
                reajusteAnual = reajusteAnualString.Valor;

            // No null check comes before .Valor, so exactly one start factor row must exist or
            // this line throws. The value is handed to RetirosExcesoData.
            decimal reajusteAnualReajuste = FactorBll.ObtenerFactorInicio((int)Nemonicos.Factor.ReajusteAnual, 2022, TipoCalculo.FINAL).SingleOrDefault().Valor;

            // Each branch assigns a different field, so the loaders can run at the same time.
            // Parallel.Invoke returns only after every branch finishes and wraps any loader
            // exception in an AggregateException, so the code below sees every field set.
            Parallel.Invoke(
                () =>
               {
                   rliData = new RLIData(tipoContribuyente);

               },

           () =>
           {
               retirosData = new RetirosData();

           },

           () =>
           {
               dividendoData = new DividendosData();

           },
           () =>
           {
               percepcionData = new PercepcionesData(idContrib);

           },
           () =>
           {
               saldosInicialesData = new SaldosInicialesData(tipoContribuyente);

           },
                   () =>
           {
               ddanData = new DdanData(idContrib);

           },
                   () =>
           {
               creditoTerminoGiroData = new CreditoTerminoGiroData(idContrib);

           },

           () =>
           {
               retirosExcesoData = new RetirosExcesoData(reajusteAnualReajuste);

           },
           () =>
           {
               gastosProvisionadosData = new GastosProvisionadosData();

           },
               () =>
               {
                   ejecucionBienesData = new EjecucionBienesData();
               }

           );

            // Created after the parallel block. CalculaTasas writes into the two TasaCreditoIPE
            // instances, so it depends on this step.
            composionAcumRetDiv = new ComposionRetDivAcumDto();
            composionAcumRetDivDdan = new ComposionRetDivAcumDto();
            composionAcumRetDivNoImp = new ComposionRetDivAcumDto();
            TasaCreditoIpeV1 = new TasaCreditoIPE();
            TasaCreditoIpeV2 = new TasaCreditoIPE();

            // Withdrawals take precedence: when the withdrawal totals are positive the origin is
            // RETIROS even if dividends exist. Example: withdrawals 0 + 0, dividends 500 and
            // EjecucionBienes 0 give DIVIDENDOS; all zero leaves the origin null.
            if (retirosData.TotalRetirosSociosImpNormal + retirosData.TotalRetirosSociosIsFut > 0)
                OrigenDistribucion = "RETIROS";
            else if (dividendoData.TotalDividendosSociosImpNormal + dividendoData.TotalDividendosSociosIsFut + ejecucionBienesData.TotalEjecucionBienes > 0)
                OrigenDistribucion = "DIVIDENDOS";

        }

        /// <summary>
        /// Persists the books and rates as they stand. Nothing is recalculated here, so every book
        /// list and rate field must already hold its final value.
        /// </summary>
        public void GuardarLibros()
        {

            // The six inserts run concurrently, and the method continues only when all have
            // finished. A failing insert surfaces as an AggregateException before the rates are
            // written.
            Parallel.Invoke(
           () =>
          {
              SecuenciaDal.InsertarLibroControl(libroControlBll.ListaLibroDto);

          },

           () =>
           {
               SecuenciaDal.InsertarLibroDDAN(libroDdanBll.ListaLibroDto);

           },

           () =>
           {
               SecuenciaDal.InsertarLibroRAP(libroRapBll.ListaLibroDto);

           },
            () =>
            {
                SecuenciaDal.InsertarLibroREX(libroRexBll.ListaRexDto);

            },
           () =>
           {
               SecuenciaDal.InsertarLibroSAC(libroSacBll.ListaSacDto);

           },
           () =>
           {
               SecuenciaDal.InsertarLibroSTUT(libroStutBll.ListaLibroDto);

           });


            List<TasasDto> ListaTasasDto = new List<TasasDto>();
            TasasDto tasasDto = new TasasDto();

            // TasaCreditoTotalDisponible is stored under TasaIpe.
            tasasDto.TasaCreditoVigente = TasaVigente;
            tasasDto.TasaEfectiva = TasaEfectiva;
            tasasDto.TasaIpe = TasaCreditoTotalDisponible;

            ListaTasasDto.Add(tasasDto);
            SecuenciaDal.InsertarTasas(tasasDto);

            // The effective rate is also kept as a context variable under the TasaEfectiva
            // identifier.
            var TasaEfectivaDto = new Entity.VarContextoDto();
            TasaEfectivaDto.Id = (int)Nemonicos.VarContextual.TasaEfectiva;
            TasaEfectivaDto.ValorDecimal = TasaEfectiva;
            VariableContextoDal.GuardarVariableContexto(TasaEfectivaDto);

        }

        #region Metodos distribucion

        /// <summary>
        /// Sets TasaVigente and the two TasaCreditoIPE sets from the rate table. The IDPC rate t is
        /// the sum of the rows matching the regime, the IDPC type and the commercial year, so
        /// several matching rows add up and none gives 0. Each factor is t / (1 - t), which throws
        /// DivideByZeroException when the rate is exactly 1.
        /// </summary>
        public void CalculaTasas(int tipoRegimen, int anioComercial)
        {
            decimal tasaIpe = 0, tasaDcp = 0, tasaIpePropyme = 0;
            List<TasaDto> tasaDto = TasaDal.ObtieneTasa();

            // The three regime blocks differ only in the regime filter. An unmatched regime leaves
            // tasaDcp at 0 and TasaVigente unchanged.
            if (tipoRegimen == (int)Nemonicos.TipoRegimen.Parcial)
            {
                tasaDcp = (from x in tasaDto where x.TipoRegimen == (int)Nemonicos.TipoRegimen.Parcial && x.Tipo == (int)Nemonicos.Tasa.IDPC && x.AnnioComercial == anioComercial select x.Tasa).Sum() ?? 0;
                // Example: t = 0.25 gives 0.25 / 0.75 = 0.3333333..., truncated to 0.333333.
                TasaVigente = Funciones.Truncate((tasaDcp / (1 - (tasaDcp))),6);
            }
            if (tipoRegimen == (int)Nemonicos.TipoRegimen.Atribuido)
            {
                tasaDcp = (from x in tasaDto where x.TipoRegimen == (int)Nemonicos.TipoRegimen.Atribuido && x.Tipo == (int)Nemonicos.Tasa.IDPC && x.AnnioComercial == anioComercial select x.Tasa).Sum() ?? 0;
                TasaVigente = Funciones.Truncate((tasaDcp / (1 - (tasaDcp))),6);
            }
            if (tipoRegimen == (int)Nemonicos.TipoRegimen.Semi)
            {
                tasaDcp = (from x in tasaDto where x.TipoRegimen == (int)Nemonicos.TipoRegimen.Semi && x.Tipo == (int)Nemonicos.Tasa.IDPC && x.AnnioComercial == anioComercial select x.Tasa).Sum() ?? 0;
                TasaVigente = Funciones.Truncate((tasaDcp / (1 - (tasaDcp))),6);
            }
            // Atribuido uses fixed IPE rates. Every other regime sums the IPE rows that have no
            // regime, with no year filter, and sets tasaIpePropyme to 0.0008.
            if (tipoRegimen == (int)Nemonicos.TipoRegimen.Atribuido)
            {
                tasaIpe = 0.00025M;
                tasaIpePropyme = 0.00025M;
            }
            else
            {
                tasaIpe = (from x in tasaDto where (x.TipoRegimen == null && x.Tipo == (int)Nemonicos.Tasa.IPE) select x.Tasa).Sum() ?? 0;
                tasaIpePropyme = 0.0008M;
            }

            TasaCreditoIpeV1.TasaSacNuevoIDPC = tasaDcp;
            TasaCreditoIpeV1.FactorSacNuevoIDPC = TasaVigente;
            TasaCreditoIpeV1.TasaSacNuevoIPE = tasaIpe;
            // Truncated like TasaVigente; the combined factor two lines below and
            // FactorSacAntiguoIPE are not truncated. Example with tasaDcp 0.25 and tasaIpe
            // 0.00025: the combined rate is 0.25025, and 0.25025 / 0.74975 ≈ 0.3337787.
            TasaCreditoIpeV1.FactorSacNuevoIPE = Funciones.Truncate((tasaIpe / (1 - (tasaIpe))),6);
            TasaCreditoIpeV1.TasaSacNuevoIDPCIPE = tasaDcp + tasaIpe;
            TasaCreditoIpeV1.FactorSacNuevoIDPCIPE = TasaCreditoIpeV1.TasaSacNuevoIDPCIPE / (1 - TasaCreditoIpeV1.TasaSacNuevoIDPCIPE);
            TasaCreditoIpeV1.TasaSacAntiguoIDPC = 0;
            TasaCreditoIpeV1.TasaSacAntiguoIPE = tasaIpePropyme;
            TasaCreditoIpeV1.FactorSacAntiguoIPE = tasaIpePropyme / (1 - tasaIpePropyme);
            TasaCreditoIpeV1.TasaSacAntiguoIDPCIPE = 0;
            TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE = 0;
            // This V2 factor subtracts both rates from 1 and rounds instead of truncating: 0.25 /
            // (1 - 0.25 - 0.00025) = 0.25 / 0.74975 ≈ 0.3334445, rounded to 0.333445.
            TasaCreditoIpeV2.FactorSacNuevoIDPC = Math.Round((tasaDcp / (1 - tasaDcp - tasaIpe)),6);
            // Scales the IPE rate by one plus the unrounded V1 combined factor. With the figures
            // above, 1.3337787 × 0.00025 ≈ 0.00033344.
            TasaCreditoIpeV2.FactorSacNuevoIPE = (1 + TasaCreditoIpeV1.FactorSacNuevoIDPCIPE) * tasaIpe;
            TasaCreditoIpeV2.TasaSacAntiguoIPE = tasaIpePropyme;
        }

        /// <summary>
        /// Takes the IsFut and normal totals for the origin set in ObtieneDatosCalculo and
        /// distributes them. DistribuirIsFut must run first, because DistribuirNormales adds the
        /// IsFut amount it could not impute.
        /// </summary>
        public void DistribuirRetirosDividendos()
        {
            if (OrigenDistribucion == "RETIROS")
            {
                var auxTotalRetDivIsFut = retirosData.TotalRetirosSociosIsFut;
                var auxTotalRetDivImpNormal = retirosData.TotalRetirosSociosImpNormal;
                DistribuirIsFut(auxTotalRetDivIsFut);
                DistribuirNormales(auxTotalRetDivImpNormal);

            }
            else if (OrigenDistribucion == "DIVIDENDOS")
            {
                var auxTotalRetDivIsFut = dividendoData.TotalDividendosSociosIsFut;
                // EjecucionBienes is imputed together with the normal dividends, not with the
                // IsFut ones.
                var auxTotalRetDivImpNormal = dividendoData.TotalDividendosSociosImpNormal + ejecucionBienesData.TotalEjecucionBienes;
                DistribuirIsFut(auxTotalRetDivIsFut);
                DistribuirNormales(auxTotalRetDivImpNormal);
            }
        }

        public void DistribuirIsFut(long totalRetDivIsFut)
        {
            long totalImputado = 0;

            long totalRetDivARepartir = 0;
            totalRetDivARepartir = totalRetDivIsFut;

            if (totalRetDivARepartir > 0)
            {
                if (totalRetDivARepartir > 0 && libroRexBll.SaldoRtaIsFut > 0 && totalRetDivARepartir >= libroRexBll.SaldoRtaIsFut)
                {
                    totalImputado = libroRexBll.SaldoRtaIsFut * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.Orden = "A_4.2.0.1";
                    rexDto.RtaIsFut = totalImputado;
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRtaIsFut = libroRexBll.TotalMontoImputadoRtaIsFut + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoRtaIsFut > 0 && totalRetDivARepartir < libroRexBll.SaldoRtaIsFut)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.Orden = "A_4.2.0.1";
                    rexDto.RtaIsFut = totalImputado;
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRtaIsFut = libroRexBll.TotalMontoImputadoRtaIsFut + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                // The amount no balance absorbed is added to saldoRetDivIsFutNoImp rather than
                // assigned, so repeated calls on one instance keep adding to it.
                if (totalRetDivARepartir > 0)
                {
                    saldoRetDivIsFutNoImp = saldoRetDivIsFutNoImp + totalRetDivARepartir;
                }
            }
        }

        public void DistribuirNormales(long totalRetDivImpNormal)
        {
            long totalImputado = 0;

            long totalRetDivARepartir = 0;
            // saldoRetDivIsFutNoImp is read here but not cleared.
            totalRetDivARepartir = totalRetDivImpNormal + saldoRetDivIsFutNoImp;

            if (totalRetDivARepartir > 0)
            {
                // Example: total 1000 with RAP Saldo 300, DDAN Saldo 200, SaldoRentasExentas 0 and
                // SaldoINR 800 imputes -300, then -200, skips the exempt step, then imputes -500
                // against INR. That leaves 0 for the remaining steps.
                if (totalRetDivARepartir > 0 && libroRapBll.Saldo > 0 && totalRetDivARepartir >= libroRapBll.Saldo)
                {
                    totalImputado = libroRapBll.Saldo * -1;
                    libroRapBll.AgregarValor("A_4.2.0.8", totalImputado, false);
                    libroRapBll.TotalMontoImputado = libroRapBll.TotalMontoImputado + (totalImputado * -1);
                    libroControlBll.AgregarValor("A_4.2.0.8", totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRapBll.Saldo > 0 && totalRetDivARepartir < libroRapBll.Saldo)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    libroRapBll.AgregarValor("A_4.2.0.8", totalImputado, false);
                    libroRapBll.TotalMontoImputado = libroRapBll.TotalMontoImputado + (totalImputado * -1);
                    libroControlBll.AgregarValor("A_4.2.0.8", totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                //DDAN
                if (totalRetDivARepartir > 0 && libroDdanBll.Saldo > 0 && totalRetDivARepartir >= libroDdanBll.Saldo)
                {
                    totalImputado = libroDdanBll.Saldo * -1;
                    libroDdanBll.AgregarValor("A_4.2.0.9", totalImputado, false);
                    libroDdanBll.TotalMontoImputado = libroDdanBll.TotalMontoImputado + (totalImputado * -1);
                    libroControlBll.AgregarValor("A_4.2.0.9", totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroDdanBll.Saldo > 0 && totalRetDivARepartir < libroDdanBll.Saldo)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    libroDdanBll.AgregarValor("A_4.2.0.9", totalImputado, false);
                    libroDdanBll.TotalMontoImputado = libroDdanBll.TotalMontoImputado + (totalImputado * -1);
                    libroControlBll.AgregarValor("A_4.2.0.9", totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                //REX
                if (totalRetDivARepartir > 0 && libroRexBll.SaldoRentasExentas > 0 && totalRetDivARepartir >= libroRexBll.SaldoRentasExentas)
                {
                    totalImputado = libroRexBll.SaldoRentasExentas * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.Orden = "A_4.2.0.10";
                    rexDto.RentasExentas = totalImputado;
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRentasExentas = libroRexBll.TotalMontoImputadoRentasExentas + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoRentasExentas > 0 && totalRetDivARepartir < libroRexBll.SaldoRentasExentas)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.Orden = "A_4.2.0.10";
                    rexDto.RentasExentas = totalImputado;
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRentasExentas = libroRexBll.TotalMontoImputadoRentasExentas + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                if (totalRetDivARepartir > 0 && libroRexBll.SaldoINR > 0 && totalRetDivARepartir >= libroRexBll.SaldoINR)
                {
                    totalImputado = libroRexBll.SaldoINR * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.INR = totalImputado;
                    rexDto.Orden = "A_4.2.0.11";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoINR = libroRexBll.TotalMontoImputadoINR + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoINR > 0 && totalRetDivARepartir < libroRexBll.SaldoINR)
                {

                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.INR = totalImputado;
                    rexDto.Orden = "A_4.2.0.11";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoINR = libroRexBll.TotalMontoImputadoINR + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                if (totalRetDivARepartir > 0 && libroRexBll.SaldoOtrasRentas > 0 && totalRetDivARepartir >= libroRexBll.SaldoOtrasRentas)
                {
                    totalImputado = libroRexBll.SaldoOtrasRentas * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.OtrasRentas = totalImputado;
                    rexDto.Orden = "A_4.2.0.12";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoOtrasRentas = libroRexBll.TotalMontoImputadoOtrasRentas + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoOtrasRentas > 0 && totalRetDivARepartir < libroRexBll.SaldoOtrasRentas)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.OtrasRentas = totalImputado;
                    rexDto.Orden = "A_4.2.0.12";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoOtrasRentas = libroRexBll.TotalMontoImputadoOtrasRentas + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                //RAP
                if (totalRetDivARepartir > 0 && libroRexBll.SaldoRentasRap > 0 && totalRetDivARepartir >= libroRexBll.SaldoRentasRap)
                {
                    totalImputado = libroRexBll.SaldoRentasRap * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.RentasRap = totalImputado;
                    rexDto.Orden = "A_4.2.0.13";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRentasRap = libroRexBll.TotalMontoImputadoRentasRap + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoRentasRap > 0 && totalRetDivARepartir < libroRexBll.SaldoRentasRap)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.RentasRap = totalImputado;
                    rexDto.Orden = "A_4.2.0.13";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRentasRap = libroRexBll.TotalMontoImputadoRentasRap + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                if (totalRetDivARepartir > 0 && libroRexBll.SaldoRtaIsFut > 0 && totalRetDivARepartir >= libroRexBll.SaldoRtaIsFut)
                {
                    totalImputado = libroRexBll.SaldoRtaIsFut * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.RtaIsFut = totalImputado;
                    rexDto.Orden = "A_4.2.0.14";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRtaIsFutNormal = libroRexBll.TotalMontoImputadoRtaIsFutNormal + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }
                else if (totalRetDivARepartir > 0 && libroRexBll.SaldoRtaIsFut > 0 && totalRetDivARepartir < libroRexBll.SaldoRtaIsFut)
                {
                    totalImputado = totalRetDivARepartir * -1;
                    RexDto rexDto = new RexDto();
                    rexDto.RtaIsFut = totalImputado;
                    rexDto.Orden = "A_4.2.0.14";
                    libroRexBll.AgregarValorRex(rexDto.Orden, rexDto, false);
                    libroRexBll.TotalMontoImputadoRtaIsFutNormal = libroRexBll.TotalMontoImputadoRtaIsFutNormal + (totalImputado * -1);
                    libroControlBll.AgregarValor(rexDto.Orden, totalImputado, false);
                    totalRetDivARepartir = totalRetDivARepartir + totalImputado;
                }

                // Whatever is left after every balance is added to saldoRetDivImpNormalNoImp,
                // which also grows on repeated calls.
                if (totalRetDivARepartir > 0)
                {
                    saldoRetDivImpNormalNoImp = saldoRetDivImpNormalNoImp + totalRetDivARepartir;
                }
            }
        }
        #endregion
        #endregion
    }
}
