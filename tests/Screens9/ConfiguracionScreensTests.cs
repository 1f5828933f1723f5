using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The Configuración dialogs, built as FrmMenu builds them and fed what their Bll returns.
    /// </summary>
    [Collection("WinForms")]
    public class ConfiguracionScreensTests
    {
        [Fact]
        public void ConfigPpua_MuestraSiSeReconoceElPpua()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigPpua())
            {
                Pantalla9.Llamar(frm, "Mostrar", new ConfigDto { ReconPpua = true });

                Assert.True(Pantalla9.Control<CheckBox>(frm, "chkReconPpua").Checked);
            }
        }

        [Fact]
        public void ConfigPercep_OfreceSoloLasOpcionesDelCreditoYExigeElegir()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigPercep())
            {
                var opciones = new List<ConfigPercepDto>
                {
                    new ConfigPercepDto { Id = 1, Nombre = "Segunda", CredContar01RegA = true, Contar01AOrden = 2, CredHasta31RegA = true },
                    new ConfigPercepDto { Id = 2, Nombre = "Primera", CredContar01RegA = true, Contar01AOrden = 1 }
                };
                Pantalla9.Llamar(frm, "Mostrar", new ConfigDto { CredContar01EmpFueRegA = 1 }, opciones);

                var cmb = Pantalla9.Control<ComboBox>(frm, "cmbContar01RegA");
                Assert.Equal(new[] { "Primera", "Segunda" }, cmb.Items.Cast<ComboBoxItem>().Select(p => p.Text));
                Assert.Equal(1, ((ComboBoxItem)cmb.SelectedItem).Value);
                Assert.Empty(Pantalla9.Dialogos(() => Pantalla9.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar una configuración para el crédito.", Pantalla9.Error(frm, "cmbHasta31RegA"));
            }
        }

        [Fact]
        public void ConfigDon_SinCambioDeModalidadNoPreguntaNiGuarda()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigDon())
            {
                Pantalla9.Llamar(frm, "Mostrar", new VarContextoDto { Id = 3, Flag = true });

                Assert.True(Pantalla9.Control<RadioButton>(frm, "rbPlus").Checked);
                Assert.Empty(Pantalla9.Dialogos(() => Pantalla9.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void ConfigRtaExt_MuestraLaConfiguracionCdti()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigRtaExt())
            {
                Pantalla9.Llamar(frm, "Mostrar", new ConfigDto { PaisCdti = true });

                Assert.True(Pantalla9.Control<CheckBox>(frm, "chkPaisCdti").Checked);
            }
        }

        [Fact]
        public void ConfigDisDiv_SinProporcionGuardadaExigeElegirUna()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigDisDiv())
            {
                Pantalla9.Llamar(frm, "Mostrar", (VarContextoDto)null);

                Assert.Empty(Pantalla9.Dialogos(() => Pantalla9.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar la proporción de la distribución.", Pantalla9.Error(frm, "grpOpciones"));

                Pantalla9.Llamar(frm, "Mostrar", new VarContextoDto { Id = 13, Contexto = 2 });
                Assert.True(Pantalla9.Control<RadioButton>(frm, "rbCapital").Checked);
            }
        }

        [Fact]
        public void ConfigIsfut_SinVariableMuestraElCalculoDelUsuarioComoElMenu()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigIsfut())
            {
                Pantalla9.Llamar(frm, "Mostrar", (VarContextoDto)null);

                Assert.True(Pantalla9.Control<RadioButton>(frm, "rbCalculadoUsuario").Checked);
            }
        }

        [Fact]
        public void ConfigCalTef_SinVariableMantieneLasTasas()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigCalTef())
            {
                Pantalla9.Llamar(frm, "Mostrar", null, new VarContextoDto { Id = 4, ValorDecimal = 0.25m }, null);

                Assert.True(Pantalla9.Control<RadioButton>(frm, "rbNoCalcular").Checked);
                Assert.Equal("0,250000", Pantalla9.Control<Label>(frm, "lblTefInicialValor").Text);
            }
        }

        [Fact]
        public void ConfigIngresoRli_CopiaSinEmpresaSeRechaza()
        {
            Pantalla9.Contexto();
            using (var frm = new FrmConfigIngresoRLI())
            {
                Pantalla9.Control<RadioButton>(frm, "rbOtraEmpresa").Checked = true;

                Assert.Empty(Pantalla9.Dialogos(() => Pantalla9.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar la empresa cuya configuración se copia.", Pantalla9.Error(frm, "cmbEmpresa"));
            }
        }
    }
}
