using System;
using System.Data;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.Dbf;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using Xunit;

namespace HyperRenta.Tests
{
    public class MapeoDtoTests
    {
        /// <summary>
        /// A reader positioned on its only row, with the given columns and values.
        /// </summary>
        private static IDataReader Lector(params object[] columnasYValores)
        {
            // Each column takes the type of its value. A DBNull value gets an object column.
            var tabla = new DataTable();
            // The arguments alternate name and value. An odd count throws
            // IndexOutOfRangeException.
            for (int i = 0; i < columnasYValores.Length; i += 2)
                tabla.Columns.Add((string)columnasYValores[i], columnasYValores[i + 1] is DBNull ? typeof(object) : columnasYValores[i + 1].GetType());
            var fila = tabla.NewRow();
            for (int i = 0; i < columnasYValores.Length; i += 2)
                fila[(string)columnasYValores[i]] = columnasYValores[i + 1];
            tabla.Rows.Add(fila);
            var lector = tabla.CreateDataReader();
            // Read moves the reader onto its single row, so the getters can read it.
            lector.Read();
            return lector;
        }

        [Fact]
        public void GetField_FaltaONuloDaElDefectoYConvierte()
        {
            var lector = Lector("MONNETINI", "500", "CAMPO_2", DBNull.Value);
            // The lowercase name still finds MONNETINI, and the string "500" is converted to long.
            Assert.Equal(500L, lector.GetField<long>("monnetini", 0L));
            // A DBNull value gives the default, 7.
            Assert.Equal(7L, lector.GetField<long>("CAMPO_2", 7L));
            Assert.Equal(9L, lector.GetField<long>("NO_EXISTE", 9L));
            // A missing column with no default throws instead of returning 0.
            Assert.ThrowsAny<Exception>(() => lector.GetField<long>("NO_EXISTE"));
        }

        [Theory]
        [InlineData("SIN", 0L, 500L)]
        [InlineData("CON", 500L, null)]
        public void CargaFutPositivoDEFTREM_SinCreditoPasaElNetoAUtilidadSinCredito(string flag, long? conCredito, long? sinCredito)
        {
            // "SIN" sends the 500 net amount to UtilidadSinCredito. "CON" sends it to
            // UtilidadCredito. Whichever side is not used stays null.
            var dto = SaldoInicialDbfDal.CargaFutPositivoDEFTREM(Lector("MONNETINI", 500L, "CONSINCRED", flag, "ANIOORIGEN", 2019));
            Assert.Equal((short)1, dto.Concepto);
            Assert.Equal("FUT Positivo", dto.ConceptoCodigo);
            Assert.Equal(2019, dto.PeriodoOrigen);
            Assert.Equal(conCredito, dto.UtilidadCredito);
            Assert.Equal(sinCredito, dto.UtilidadSinCredito);
        }

        [Theory]
        [InlineData("12.345.678-K", 1, 12345678, "K", "14 A")]
        [InlineData("6-5", 2, 6, "5", "14 D3")]
        [InlineData("76.000.000-0", 7, 76000000, "0", "14 G")]
        [InlineData("10-1", 5, 10, "1", null)]
        public void CargaContribuyente_SeparaRutYTraduceElRegimen(string ncRut, int regimen, int rut, string dv, string tipoRegimen)
        {
            // The dots are dropped and the RUT is split at the dash: "12.345.678-K" gives 12345678
            // and "K". Regimen 5 gives a null TipoRegimen.
            var dto = MaUtilitariosDal.CargaContribuyente(Lector("NC_RUT", ncRut, "ID_TIPOREGIM", regimen));
            Assert.Equal(rut, dto.Rut);
            Assert.Equal(dv, dto.RutDv);
            Assert.Equal(tipoRegimen, dto.TipoRegimen);
        }

        [Theory]
        [InlineData(2, "A", 4, 3)]
        [InlineData(5, "C", 5, 3)]
        [InlineData(7, "I", null, 2)]
        [InlineData(3, null, null, 0)]
        public void CargaTipoContribuyente_DaLetraYSociedadPorTipo(int id, string letra, int? socAnonima, int sociedad)
        {
            // Type 3 gives no letter, a null TipoSocAnonima and TipoSociedad 0.
            var dto = MaUtilitariosDal.CargaTipoContribuyente(Lector("ID_TIPOCONTRIB", id));
            Assert.Equal(letra, dto.TipoContribLetra);
            Assert.Equal(socAnonima, dto.TipoSocAnonima);
            Assert.Equal(sociedad, dto.TipoSociedad);
        }
    }
}
