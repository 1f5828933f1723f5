using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Business.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Registers of the calculation engine: movements, subtotal rows and their balances.
    /// </summary>
    public class MotorCalculoLibrosTests
    {
        /// <summary>
        /// Registers that take a loose amount; REX and SAC take column DTOs instead.
        /// </summary>
        public static IEnumerable<object[]> Libros()
        {
            yield return new object[] { new LibroRAIBll() };
            yield return new object[] { new LibroDDANBll() };
            yield return new object[] { new LibroRAPBll() };
            yield return new object[] { new LibroSTUTBll() };
            yield return new object[] { new LibroControlBll() };
        }

        [Theory]
        [MemberData(nameof(Libros))]
        public void AgregarValor_ElSubtotalSeAnotaSinMoverElSaldo(Libro libro)
        {
            libro.AgregarValor("B_2.1.1.1", 100);
            libro.AgregarValor("B_2.1.1.1", 50);
            // The subtotal row is listed but leaves the balance at 100 + 50 = 150, not 300.
            libro.AgregarValor("B_2.1.1.2", 150, true);

            Assert.Equal(150, libro.Saldo);
            Assert.Equal(3, libro.ListaLibroDto.Count);
            Assert.True(libro.ListaLibroDto.Last().SubTotal);
        }

        [Fact]
        public void AgregarValor_ElStutNoBajaDeCeroYNoAnotaCeros()
        {
            var stut = new LibroSTUTBll();
            stut.AgregarValor("B_2.1.1.1", 30);

            // Only 30 of the 50 is recorded, stopping the balance at 0; the later -10 finds
            // nothing to lower and records no row.
            stut.AgregarValor("B_2.2.1.1", -50, fecha: new DateTime(2022, 12, 31));
            stut.AgregarValor("B_2.2.1.2", -10);

            Assert.Equal(0, stut.Saldo);
            Assert.Equal(new long?[] { 30, -30 }, stut.ListaLibroDto.Select(p => p.Monto));
        }

        [Theory]
        [MemberData(nameof(LibrosPorColumnas))]
        public void AgregarValor_LosLibrosPorColumnasRechazanUnMontoSuelto(Libro libro)
        {
            // Column registers accept only their DTO, so a bare amount throws.
            Assert.Throws<NotSupportedException>(() => libro.AgregarValor("B_2.1.1.1", 100));
        }

        public static IEnumerable<object[]> LibrosPorColumnas()
        {
            yield return new object[] { new LibroREXBll() };
            yield return new object[] { new LibroSACBll() };
        }

        [Fact]
        public void AplanaLibro_JuntaLasFilasDeIgualFechaOrdenYSubtotal()
        {
            var fecha = new DateTime(2022, 6, 30);
            var rai = new LibroRAIBll();
            rai.AgregarValor("B_2.2.1.1", 100, false, fecha);
            rai.AgregarValor("B_2.2.1.1", 50, false, fecha);
            rai.AgregarValor("B_2.2.1.1", 150, true, fecha);

            // The two plain rows share date, order and flag and merge into 150; the subtotal row
            // differs in flag and stays apart.
            rai.AplanaLibro();

            Assert.Equal(new long?[] { 150, 150 }, rai.ListaLibroDto.Select(p => p.Monto));
            Assert.Equal(150, rai.Saldo);
        }

        [Fact]
        public void AgregarValorSac_SumaCadaColumnaDeCreditoSalvoEnLosSubtotales()
        {
            var sac = new LibroSACBll();
            var credito = new SacDto { Acum31ConDerechoDev = 40, MontoTasa1 = 10 };
            sac.AgregarValorSac("B_2.1.1.1", credito);
            // The same instance is changed and added again; the first row still reads 40, as the
            // last assert checks.
            credito.Acum31ConDerechoDev = 60;
            sac.AgregarValorSac("B_2.1.1.1", credito);
            sac.AgregarValorSac("B_2.1.1.2", new SacDto { Acum31ConDerechoDev = 100 }, true);

            // 40 + 60 = 100 and rate 10 + 10 = 20; the subtotal's 100 is not added.
            Assert.Equal(100, sac.SaldoAcum31ConDerechoDev);
            Assert.Equal(20, sac.SaldoTasa1);
            Assert.Equal(40, sac.ListaSacDto.First().Acum31ConDerechoDev);
        }
    }
}
