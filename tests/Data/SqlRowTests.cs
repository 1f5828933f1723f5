using System;
using CL.CyvaVio.HyperRenta.Data;
using Xunit;

namespace HyperRenta.Tests
{
    public class SqlRowTests
    {
        private static SqlRow Fila()
        {
            var fila = new SqlRow();
            fila.Add("Eco_MonTotAcum", "1500");
            fila.Add("Est_SignoPositivo", true);
            fila.Add("Rdt_DFechaRecepcionFondos", new DateTime(2022, 3, 31));
            fila.Add("Nulo", DBNull.Value);
            return fila;
        }

        [Fact]
        public void Getters_ConviertenYNoDistinguenMayusculas()
        {
            var fila = Fila();
            // Column names match regardless of case. The stored string "1500" is converted to each
            // getter's type.
            Assert.Equal(1500, fila.GetInt("eco_montotacum"));
            Assert.Equal(1500L, fila.GetLng("ECO_MONTOTACUM"));
            Assert.Equal(1500m, fila.GetDecN("Eco_MonTotAcum"));
            Assert.True(fila.GetBln("est_signopositivo"));
            Assert.Equal(new DateTime(2022, 3, 31), fila.GetDateN("Rdt_DFechaRecepcionFondos"));
            Assert.Equal("1500", fila.GetStr("Eco_MonTotAcum"));
        }

        [Theory]
        [InlineData("NoExiste")]
        [InlineData("Nulo")]
        public void Getters_DanElValorDeRespaldoSinLanzar(string columna)
        {
            var fila = Fila();
            // A missing column and a DBNull value behave the same. Plain getters give the type's
            // default, nullable getters give null, and none of them throws.
            Assert.Equal(0, fila.GetInt(columna));
            Assert.Null(fila.GetIntN(columna));
            Assert.Equal(0L, fila.GetLng(columna));
            Assert.Equal(0m, fila.GetDec(columna));
            Assert.False(fila.GetBln(columna));
            Assert.Equal(new DateTime(), fila.GetDate(columna));
            Assert.Null(fila.GetDateN(columna));
        }

        [Fact]
        public void GetRow_PasadoElFinalDevuelveNull()
        {
            var filas = new SqlRows { Fila() };
            // With no argument GetRow returns the first row. An index past the end gives null
            // instead of throwing.
            Assert.Same(filas[0], filas.GetRow());
            Assert.Null(filas.GetRow(1));
        }
    }
}
