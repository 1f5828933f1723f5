using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.Mantenedor;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The structure maintenance of the Ayuda menu and the donations plus screen FrmMenu declares.
    /// </summary>
    [Collection("WinForms")]
    public class AyudaYOtrasScreensTests
    {
        [Fact]
        public void EstructuraMant_RechazaOrdenFueraDeRango()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmEstructuraMant())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new List<EstructuraDto> { new EstructuraDto { Id = 10, Orden = 1, Descripcion = "RLI" } }, new List<PlantillaDto>());
                var dgv = PantallasConfiguracion.Control<DataGridView>(frm, "dgv");
                // 40000 is past 32767, the top the message gives; the new row is the second, hence
                // "Fila 2".
                dgv.Rows.Add(0, 10, 40000, "Nueva línea", 0, false, true);

                Assert.Equal(new[] { "Advertencia!|Fila 2: El orden debe ser un número entre 1 y 32767." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void DonacionesPlus_RechazaFechaFueraDelAnioComercial()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmDonacionesPlus())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new DonacionesDto { Id = 1, Descripcion = "Culturales" },
                                 new List<DonacionDetalleDto> { new DonacionDetalleDto { Id = 5, Fecha = new System.DateTime(2022, 3, 1), PsDescripcion = "Museo", PsMontoHistorico = 1000 } });
                // The added row is row 2; its 2021 date lies outside the 2022 commercial year the
                // message names.
                PantallasConfiguracion.Control<DataGridView>(frm, "dgv").Rows.Add(0, "15-01-2021", "Teatro", "500", "");

                Assert.Equal(new[] { "Advertencia!|Fila 2: La fecha (dd-mm-aaaa) debe corresponder al año comercial 2022." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }
    }
}
