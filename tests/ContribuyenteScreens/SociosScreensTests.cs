using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.Certificados;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.Socios;
using Xunit;

namespace HyperRenta.Tests
{
    [Collection("WinForms")]
    public class SociosScreensTests
    {
        [Fact]
        public void RetirosDividendos_PideElSocioAntesDeConsultar()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmRetirosDividendos()))
            {
                // No message box is raised. The refusal is shown through the form's ErrorProvider
                // on cmbSocio.
                Assert.Empty(PantallasContribuyente.Clic(frm, "btnConsultar"));
                Assert.Equal("Debe seleccionar el socio o accionista.", PantallasContribuyente.Error(frm, "cmbSocio"));
            }
        }

        [Fact]
        public void RentasAfectasImpuestosFinales_RechazaCreditoNegativo()
        {
            PantallasContribuyente.Contexto("14 D8");
            using (var frm = PantallasContribuyente.Abrir(new FrmRentasAfectasImpuestosFinales()))
            {
                // Typed straight into the text box. The check rejects it on save, not while it is
                // typed.
                PantallasContribuyente.Control(frm, "txtCredArt33").Text = "-100";

                Assert.Empty(PantallasContribuyente.Clic(frm, "btnGuardar"));
                Assert.Equal("El crédito debe ser un número entero positivo.", PantallasContribuyente.Error(frm, "txtCredArt33"));
            }
        }

        [Fact]
        public void RetirosPresuntosFavorDuenos_RechazaBeneficioSinMonto()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmRetirosPresuntosFavorDuenos()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                ((DataGridViewComboBoxColumn)dgv.Columns["personaId"]).DataSource = new List<ComboBoxItem> { new ComboBoxItem(7, "SOCIO") };
                PantallasContribuyente.Clic(frm, "btnAgregar");
                dgv.Rows[0].Cells["personaId"].Value = 7;
                // Person, month and asset type are set, but the amount is left empty. That leaves
                // the benefit as the only thing to refuse.
                dgv.Rows[0].Cells["mesUtiliz"].Value = 3;
                dgv.Rows[0].Cells["tipDeBien"].Value = 1;

                Assert.Equal(new[] { "Advertencia!|Fila 1: El beneficio afecto debe ser mayor a cero." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void MantenedorSocios_RechazaRutInvalidoYPersonaSinNombre()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmMantenedorSocios()))
            {
                var tipo = (ComboBox)PantallasContribuyente.Control(frm, "cmbTipoPersona");
                // A natural-person type is selected, so the save also asks for the apellido
                // paterno.
                tipo.SelectedIndex = tipo.Items.Add(new ComboBoxItem(1, "Persona natural nacional"));
                // The number matches the valid "12.345.678-5" used in CompSociet, but with check
                // digit 0.
                PantallasContribuyente.Control(frm, "txtRut").Text = "12.345.678-0";

                Assert.Empty(PantallasContribuyente.Clic(frm, "btnGuardar"));
                Assert.Equal("El RUT no es válido.", PantallasContribuyente.Error(frm, "txtRut"));
                Assert.Equal("Debe ingresar el apellido paterno.", PantallasContribuyente.Error(frm, "txtApePaterno"));
            }
        }

        [Fact]
        public void CertificadoN61_PideSocioYNumero()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmCertificadoN61()))
            {
                Assert.Empty(PantallasContribuyente.Clic(frm, "btnGenerar"));
                Assert.Equal("Debe seleccionar el socio o accionista.", PantallasContribuyente.Error(frm, "cmbSocio"));
                Assert.Equal("Debe ingresar el número de certificado.", PantallasContribuyente.Error(frm, "txtNumCertificado"));
            }
        }

        [Fact]
        public void DistribucionesDesproporcionadas_ExcesoSobreLaParticipacion()
        {
            PantallasContribuyente.Contexto();
            var socios = new List<DistribucionDesproporcionadaDto>
            {
                new DistribucionDesproporcionadaDto { RutSoc = "1-9", PrcCap = 50, RetDiv = 800000 },
                new DistribucionDesproporcionadaDto { RutSoc = "2-7", PrcCap = 50, RetDiv = 200000 }
            };

            // Calcular is private and static, so it is invoked by reflection. It writes its
            // results into the DTOs of the list it is given.
            typeof(FrmDistribucionesDesproporcionadas).GetMethod("Calcular", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { socios });

            // Total withdrawn is 1,000,000. Each 50% share is 500,000 (RepUti). The first partner
            // took 800,000, which is 300,000 over its share (DesRet), so it applies. The second
            // took 200,000, under its share, so DesRet is 0.
            Assert.Equal(new long[] { 500000, 500000 }, new[] { socios[0].RepUti, socios[1].RepUti });
            Assert.Equal(300000, socios[0].DesRet);
            Assert.True(socios[0].Aplica);
            Assert.Equal(0, socios[1].DesRet);
            Assert.False(socios[1].Aplica);
        }
    }
}
