using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using Xunit;

namespace HyperRenta.Tests
{
    public class FuncionesDBTests
    {
        [Fact]
        public void ActualizarPercepcionesRLI_SinNodosDelRegimenNoEscribeNada()
        {
            // The regimen is a process-wide global read by other tests, so it is saved here and
            // restored in finally.
            var regimen = VarGlobal.TipoRegimenContribuyente;
            VarGlobal.TipoRegimenContribuyente = "";
            try
            {
                var ids = FuncionesDB.ActualizarPercepcionesRLI(new List<PercepcionDto> { new PercepcionDto() });
                // One percepción and a blank regimen give three zero ids.
                Assert.Equal(new[] { 0, 0, 0 }, ids);
            }
            finally
            {
                VarGlobal.TipoRegimenContribuyente = regimen;
            }
        }

        [Theory]
        [InlineData(7, 12)]
        [InlineData(8, 0)]
        public void GetEcoIdMirrorInvertido_BuscaEnLasFilasDadas(int ecoId, int espejo)
        {
            var filas = new SqlRows();
            var fila = new SqlRow();
            fila.Add("Eco_Id", 7);
            fila.Add("Eco_IdMirror_Inv", 12);
            filas.Add(fila);
            // The only row maps Eco_Id 7 to 12. An id with no row, such as 8, gives 0.
            Assert.Equal(espejo, FuncionesDB.GetEcoIdMirrorInvertido(ecoId, filas));
        }
    }
}
