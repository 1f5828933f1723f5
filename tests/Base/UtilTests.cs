using System;
using System.IO;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Xunit;

namespace HyperRenta.Tests
{
    [Collection("WinForms")]
    public class UtilTests
    {
        /// <summary>
        /// Codes without a glosa of their own, such as 0 and 7, fall back to "OT - Otros".
        /// </summary>
        [Theory]
        [InlineData(1, "PN - Persona Natural Nacional")]
        [InlineData(4, "EI - Empresario Individual")]
        [InlineData(13, "ER - Empresa Individual de Responsabilidad Ltda")]
        [InlineData(7, "OT - Otros")]
        [InlineData(0, "OT - Otros")]
        public void GetTipoPersona_DaLaGlosaDelCodigo(int codigo, string glosa)
        {
            Assert.Equal(glosa, Gen.GetTipoPersona(codigo));
        }

        /// <summary>
        /// Matching is case-sensitive: "14 a" is not "14 A" and gives 0, as null does.
        /// </summary>
        [Theory]
        [InlineData("14 A", 1)]
        [InlineData("14 D3", 2)]
        [InlineData("14 D8", 3)]
        [InlineData("14 G", 7)]
        [InlineData("14 a", 0)]
        [InlineData(null, 0)]
        public void TipoRegimenInt_PasaElRegimenASuCodigo(string regimen, int codigo)
        {
            Assert.Equal(codigo, regimen.TipoRegimenInt());
        }

        /// <summary>
        /// A regime outside the four known ones gives 0.
        /// </summary>
        [Theory]
        [InlineData("14 A", 2)]
        [InlineData("14 D3", 4)]
        [InlineData("14 D8", 5)]
        [InlineData("14 G", 6)]
        [InlineData("14 X", 0)]
        public void GetTipoEstructura_DaLaEstructuraDelRegimen(string regimen, int estructura)
        {
            Assert.Equal(estructura, Constantes.GetTipoEstructura(regimen));
        }

        [Fact]
        public void Traza_AgregaUnaLineaAlArchivoDeVarGlobal()
        {
            // A new file per run, so the file holds only the lines written here and the order
            // check is exact.
            string archivo = Path.Combine(Path.GetTempPath(), "traza_" + Guid.NewGuid().ToString("N") + ".txt");
            VarGlobal.PathAppLogTraza = archivo;
            try
            {
                Log.Traza("primera");
                Log.Traza("ID CONTRIBUYENTE HRRAB 1");
                // Each Traza call appends one line with the text as given, in call order.
                Assert.Equal(new[] { "primera", "ID CONTRIBUYENTE HRRAB 1" }, File.ReadAllLines(archivo));
            }
            finally
            {
                File.Delete(archivo);
            }
        }
    }
}
