using System;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Xunit;

namespace HyperRenta.Tests
{
    public class CrossCuttingTests
    {
        [Theory]
        [InlineData("14 G", true)]
        [InlineData("14 D3", false)]
        [InlineData(null, false)]
        public void In_DiceSiElValorEstaEnLaLista(string regimen, bool esta)
        {
            // null is passed as the receiver of the extension and must give false, not throw.
            Assert.Equal(esta, regimen.In("14 A", "14 G"));
        }

        /// <summary>
        /// The check digit is modulo 11 with weights 2 to 7 from the right. 12345678 gives 138, 138
        /// mod 11 = 6, and 11 - 6 = 5. A result of 10 is K and 11 is 0.
        /// </summary>
        [Theory]
        [InlineData(12345678, "5")]
        [InlineData(11111111, "1")]
        [InlineData(10000004, "0")]
        [InlineData(6, "K")]
        public void Digito_CalculaElDigitoVerificador(int rut, string digito)
        {
            Assert.Equal(digito, ValidacionRut.Digito(rut));
        }

        [Theory]
        [InlineData("12.345.678-5", true)]
        [InlineData("6-k", true)]
        [InlineData("12345678-4", false)]
        [InlineData("123456785", false)]
        public void ValidoConGuion_ValidaElDigito(string rut, bool valido)
        {
            Assert.Equal(valido, ValidacionRut.ValidoConGuion(rut));
        }

        /// <summary>
        /// Halves go away from zero, so -2.5 gives -3. decimal.Round by default goes to the even
        /// neighbour and would give 2 for 2.5.
        /// </summary>
        [Theory]
        [InlineData("2.5", 3)]
        [InlineData("-2.5", -3)]
        [InlineData("2.4", 2)]
        public void ToLongAproximado_RedondeaLaMitadHaciaAfuera(string monto, long esperado)
        {
            // Parsed with the invariant culture so "2.5" reads the same where the decimal
            // separator is a comma.
            Assert.Equal(esperado, decimal.Parse(monto, System.Globalization.CultureInfo.InvariantCulture).ToLongAproximado());
        }

        [Fact]
        public void Truncate_CortaSinRedondear()
        {
            Assert.Equal(0.333333m, Funciones.Truncate(0.25m / 0.75m, 6));
        }

        [Fact]
        public void FechaDeTexto_IdaYVuelta()
        {
            DateTime? fecha = "31/12/2022".ToDateFromStr();
            Assert.Equal(new DateTime(2022, 12, 31), fecha);
            Assert.Equal("31/12/2022", fecha.ToDateStr());
            // Text that is not a dd/MM/yyyy date gives null rather than throwing.
            Assert.Null("2022-31-12x".ToDateFromStr());
        }

        [Theory]
        [InlineData(null, 0)]
        [InlineData("", 0)]
        [InlineData("1500", 1500)]
        public void ToLong_VaciosDanCero(object valor, long esperado)
        {
            Assert.Equal(esperado, valor.ToLong());
        }
    }
}
