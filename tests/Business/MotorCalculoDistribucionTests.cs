using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using CL.CyvaVio.HyperRenta.Business.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Calculation engine jobs that run from the registers alone: charging withdrawals (ISFUT and
    /// ordinary) against the registers, the IPE credit caps, the credit rates and the
    /// reconciliation of the compositions with the registers.
    /// </summary>
    public class MotorCalculoDistribucionTests
    {
        private static readonly DateTime Corte = new DateTime(2022, 6, 30);

        /// <summary>
        /// Engine with empty registers, REX holding RtaIsFut 300 and G31121983 200, RAI 1000.
        /// </summary>
        private static MotorCalculoBaseBll Motor()
        {
            var motor = new MotorCalculoBaseBll
            {
                libroRexBll = new LibroREXBll(),
                libroRaiBll = new LibroRAIBll(),
                libroDdanBll = new LibroDDANBll(),
                libroControlBll = new LibroControlBll(),
                listSecuenciaDto = new List<SecuenciaDto>(),
                FechaFinalBase = new DateTime(2022, 12, 31)
            };
            motor.libroRexBll.AgregarValorRex("B_1.1.1.1", new RexDto { RtaIsFut = 300, RegBRentasG31121983 = 200 });
            motor.libroRaiBll.AgregarValor("B_1.1.1.1", 1000);
            return motor;
        }

        [Fact]
        public void DistribuirIsFut_ConsumeLosRegistrosEnSuOrden()
        {
            var motor = Motor();

            motor.DistribuirIsFut(400, 1, Corte, false);

            Assert.Equal(0, motor.libroRexBll.SaldoRtaIsFut);
            Assert.Equal(100, motor.libroRexBll.SaldoRegBRentasG31121983);
            Assert.Equal(1000, motor.libroRaiBll.Saldo);
            Assert.Equal(-400, motor.libroControlBll.Saldo);
            Assert.Equal(300, motor.libroRexBll.TotalMontoImputadoRtaIsFut);
            Assert.Equal("B_2.2.1.1", Assert.Single(motor.listSecuenciaDto).Orden);
        }

        [Theory]
        [InlineData(false, 2000, 500)]
        [InlineData(true, 400, 400)]
        public void DistribuirIsFut_LoQueNoCubrenLosRegistrosQuedaSinImputar(bool saldoInicial, long retiro, long sinImputar)
        {
            var motor = Motor();

            motor.DistribuirIsFut(retiro, 1, Corte, saldoInicial);

            Assert.Equal(sinImputar, motor.saldoRetDivIsFutNoImp);
            Assert.Equal(saldoInicial ? 0 : -1500, motor.libroControlBll.Saldo);
        }

        [Fact]
        public void DistribuirNormales_SumaElRemanenteIsFutYRebajaElRaiAntesQueLaRentaIsFut()
        {
            var motor = Motor();
            motor.saldoRetDivIsFutNoImp = 70;

            motor.DistribuirNormales(1130, 1, Corte, false);

            Assert.Equal(0, motor.libroRaiBll.Saldo);
            Assert.Equal(100, motor.libroRexBll.SaldoRtaIsFut);
            Assert.Equal(200, motor.libroRexBll.SaldoRegBRentasG31121983);
            Assert.Equal(0, motor.saldoRetDivImpNormalNoImp);
        }

        [Theory]
        [InlineData(200, 200)]
        [InlineData(1000, 327)]
        public void CalculaCreditoIpeTopes01_ElTopeEsElMenorEntreCreditoYSaldo(long saldoSac, long tope1)
        {
            var motor = new MotorCalculoBaseBll
            {
                libroSacBll = new LibroSACBll(),
                TasaCreditoIpeV1 = new TasaCreditoIPE { FactorSacNuevoIDPCIPE = 0.538461m, TasaSacNuevoIDPC = 0.212598m },
                TasaCreditoIpeV2 = new TasaCreditoIPE { FactorSacNuevoIPE = 0.1m }
            };
            // A negative column does not lower the available credit.
            motor.libroSacBll.AgregarValorSac("B_1.1.1.1", new SacDto { Acum01NoRestSinDerechoDev = saldoSac, Acum01RestConDerechoDev = -50, Credito01Ipe = 80 });

            motor.CalculaCreditoIpeTopes01(1000);

            Assert.Equal(tope1, motor.TasaCreditoIpeV1.Tope1);
            Assert.Equal(80, motor.TasaCreditoIpeV1.Tope2);
        }

        [Fact]
        public void CalculoCreditoIpe_DeriveLasTasasDesdeLaTasaEfectiva()
        {
            var motor = new MotorCalculoBaseBll
            {
                TasaEfectiva = 0.27m,
                TasaCreditoIpeV1 = new TasaCreditoIPE { TasaSacAntiguoIPE = 0.08m },
                TasaCreditoIpeV2 = new TasaCreditoIPE()
            };

            motor.CalculoCreditoIpe();

            Assert.Equal(0.212598m, motor.TasaCreditoIpeV1.TasaSacAntiguoIDPC);
            Assert.Equal(0.413623m, motor.TasaCreditoIpeV1.FactorSacAntiguoIDPCIPE);
            Assert.Equal(0.300534m, motor.TasaCreditoIpeV2.FactorSacAntiguoIDPC);
            Assert.Equal(0.11308984m, motor.TasaCreditoIpeV2.FactorSacAntiguoIPE);
        }

        [Fact]
        public void DistribuirGastosProvisionados_ElTopeDelCredito31DescuentaElStutYPasaElRestoAlSinDerecho()
        {
            // The orchestrator loads from the database in its constructor, so it is built empty.
            var motor = (OrquestadorBll)FormatterServices.GetUninitializedObject(typeof(OrquestadorBll));
            motor.libroStutBll = new LibroSTUTBll();
            motor.libroSacBll = new LibroSACBll();
            motor.saldosInicialesData = (SaldosInicialesData)FormatterServices.GetUninitializedObject(typeof(SaldosInicialesData));
            motor.gastosProvisionadosData = (GastosProvisionadosData)FormatterServices.GetUninitializedObject(typeof(GastosProvisionadosData));
            motor.gastosProvisionadosData.ListGastosProv = new List<GastosNoAfectosProvisionadosDto>
            {
                new GastosNoAfectosProvisionadosDto { Gna_Id = 2, AnnioProv = 2015, FechaPago = Corte, MontoPagadoAct = 1000 }
            };
            motor.TasaEfectiva = 0.25m;
            motor.TasaCreditoIpeV1 = new TasaCreditoIPE { TasaSacAntiguoIPE = 0.1m };
            motor.TasaCreditoIpeV2 = new TasaCreditoIPE();
            motor.libroStutBll.AgregarValor("B_1.1.1.1", 1000);
            motor.libroSacBll.AgregarValorSac("B_1.1.1.1", new SacDto { Acum31ConDerechoDev = 100, Acum31SinDerechoDev = 200, Credito31Ipe = 1000 });

            motor.DistribuirGastosProvisionados();

            // 100 with refund right covers 350 of the expense; the other 650 go to the balance
            // without it, and the IPE credit stays within its cap of 143.
            Assert.Equal(0, motor.libroStutBll.Saldo);
            Assert.Equal(0, motor.libroSacBll.SaldoAcum31ConDerechoDev);
            Assert.Equal(14, motor.libroSacBll.SaldoAcum31SinDerechoDev);
            Assert.Equal(857, motor.libroSacBll.SaldoCredito31Ipe);
        }

        [Fact]
        public void VariacionIpc_SinFilaParaElMesFinalDevuelveListaVacia()
        {
            var motor = new MotorCalculoBaseBll
            {
                listVariacionIpcBase = new List<VarIpcDto> { new VarIpcDto(12) { ValorMesMar = 1.05m } }
            };

            Assert.Empty(motor.VariacionIpc(new DateTime(2022, 3, 15), new DateTime(2022, 6, 30)));
            Assert.Equal(1.05m, Assert.Single(motor.VariacionIpc(new DateTime(2022, 3, 15), new DateTime(2022, 12, 31))).Valor);
        }

        /// <summary>
        /// Engine whose six composition registers are empty.
        /// </summary>
        private static MotorCalculoBaseBll MotorAjuste()
        {
            return new MotorCalculoBaseBll
            {
                composionAcumRetDiv = new ComposionRetDivAcumDto(),
                composionAcumRetDivDdan = new ComposionRetDivAcumDto(),
                composionAcumRetDivNoImp = new ComposionRetDivAcumDto(),
                composionAcumRetDivRai = new ComposionRetDivAcumDto(),
                composionAcumRetDivDdanAnio = new ComposionRetDivAcumDto(),
                composionAcumRetDivRaiAnio = new ComposionRetDivAcumDto()
            };
        }

        [Fact]
        public void Ajuste_LasEjecucionesDeBienesEntranEnElTotal()
        {
            var motor = MotorAjuste();
            motor.composionAcumRetDiv.Total = 1000;
            var dividendos = new List<ComposicionRetDivDto> { new ComposicionRetDivDto { Total = 600 } };
            var ejecuciones = new List<ComposicionRetDivDto> { new ComposicionRetDivDto { Total = 399 } };

            Assert.Equal(1, motor.Ajuste(ref dividendos, ref ejecuciones).difTotal);
        }

        [Fact]
        public void Ajuste_LaDiferenciaDelRaiNoPisaLaDelRegistroPrincipal()
        {
            var motor = MotorAjuste();
            motor.composionAcumRetDiv.AcumRestConDev01 = 5;
            motor.composionAcumRetDiv.Acum01CreditoIPE = 40;
            motor.composionAcumRetDivRai.AcumRestConDev01 = 700;
            motor.composionAcumRetDivRai.Acum01CreditoIPE = 50;
            var dividendos = new List<ComposicionRetDivDto>
            {
                new ComposicionRetDivDto { AcumRestConDev01 = 2, Acum01RestConDevRai = 690, Acum01CreditoIPE = 40, Acum01CreditoIPERai = 40 }
            };
            var ejecuciones = new List<ComposicionRetDivDto>();

            var ajuste = motor.Ajuste(ref dividendos, ref ejecuciones);

            Assert.Equal(3, ajuste.difAcum01RestConDev);
            Assert.Equal(10, ajuste.difAcum01RestConDevRai);
            Assert.Equal(0, ajuste.difAcum01CreditoIPE);
            Assert.Equal(10, ajuste.difAcum01CreditoIPERai);
        }

        [Fact]
        public void Ajuste_ElCreditoIpeDelRaiSeSumaDeSuPropiaColumna()
        {
            var motor = MotorAjuste();
            motor.composionAcumRetDiv.Acum01CreditoIPE = 300;
            motor.composionAcumRetDivRai.Acum01CreditoIPE = 500;
            var dividendos = new List<ComposicionRetDivDto> { new ComposicionRetDivDto { Acum01CreditoIPE = 300, Acum01CreditoIPERai = 499 } };
            var ejecuciones = new List<ComposicionRetDivDto>();

            Assert.Equal(1, motor.Ajuste(ref dividendos, ref ejecuciones).difAcum01CreditoIPERai);
        }

        [Fact]
        public void AjusteOrquestador_LasEjecucionesDeBienesEntranEnElTotal()
        {
            // The constructor loads the taxpayer's data from the database; Ajuste reads only the
            // RAP book and the three registers.
            var orquestador = (OrquestadorBll)FormatterServices.GetUninitializedObject(typeof(OrquestadorBll));
            orquestador.libroRapBll = new LibroRAPBll();
            orquestador.composionAcumRetDiv = new ComposionRetDivAcumDto { Total = 1000 };
            orquestador.composionAcumRetDivDdan = new ComposionRetDivAcumDto();
            orquestador.composionAcumRetDivNoImp = new ComposionRetDivAcumDto();
            var listas = new object[]
            {
                new List<ComposicionRetDivDto> { new ComposicionRetDivDto { Total = 600 } },
                new List<ComposicionRetDivDto> { new ComposicionRetDivDto { Total = 399 } }
            };

            var ajuste = (AjusteDto)typeof(OrquestadorBll).GetMethod("Ajuste", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(orquestador, listas);

            Assert.Equal(1, ajuste.difTotal);
        }
    }
}
