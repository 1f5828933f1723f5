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
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigPpua())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new ConfigDto { ReconPpua = true });

                Assert.True(PantallasConfiguracion.Control<CheckBox>(frm, "chkReconPpua").Checked);
            }
        }

        [Fact]
        public void ConfigPercep_OfreceSoloLasOpcionesDelCreditoYExigeElegir()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigPercep())
            {
                var opciones = new List<ConfigPercepDto>
                {
                    new ConfigPercepDto { Id = 1, Nombre = "Segunda", CredContar01RegA = true, Contar01AOrden = 2, CredHasta31RegA = true },
                    new ConfigPercepDto { Id = 2, Nombre = "Primera", CredContar01RegA = true, Contar01AOrden = 1 }
                };
                // Only options with CredContar01RegA are listed, ordered by Contar01AOrden;
                // CredContar01EmpFueRegA = 1 selects the option with Id 1.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new ConfigDto { CredContar01EmpFueRegA = 1 }, opciones);

                var cmb = PantallasConfiguracion.Control<ComboBox>(frm, "cmbContar01RegA");
                Assert.Equal(new[] { "Primera", "Segunda" }, cmb.Items.Cast<ComboBoxItem>().Select(p => p.Text));
                Assert.Equal(1, ((ComboBoxItem)cmb.SelectedItem).Value);
                // Saving without a choice for the other credit raises no message box; the
                // complaint goes to the ErrorProvider on cmbHasta31RegA.
                Assert.Empty(PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar una configuración para el crédito.", PantallasConfiguracion.Error(frm, "cmbHasta31RegA"));
            }
        }

        [Fact]
        public void ConfigDon_SinCambioDeModalidadNoPreguntaNiGuarda()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigDon())
            {
                // Flag true shows the plus modality; saving it unchanged asks nothing and raises
                // no dialog.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new VarContextoDto { Id = 3, Flag = true });

                Assert.True(PantallasConfiguracion.Control<RadioButton>(frm, "rbPlus").Checked);
                Assert.Empty(PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void ConfigRtaExt_MuestraLaConfiguracionCdti()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigRtaExt())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new ConfigDto { PaisCdti = true });

                Assert.True(PantallasConfiguracion.Control<CheckBox>(frm, "chkPaisCdti").Checked);
            }
        }

        [Fact]
        public void ConfigDisDiv_SinProporcionGuardadaExigeElegirUna()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigDisDiv())
            {
                // A null variable leaves no proportion chosen, so saving marks grpOpciones instead
                // of opening a dialog.
                PantallasConfiguracion.Llamar(frm, "Mostrar", (VarContextoDto)null);

                Assert.Empty(PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar la proporción de la distribución.", PantallasConfiguracion.Error(frm, "grpOpciones"));

                // Contexto 2 selects the capital proportion.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new VarContextoDto { Id = 13, Contexto = 2 });
                Assert.True(PantallasConfiguracion.Control<RadioButton>(frm, "rbCapital").Checked);
            }
        }

        [Fact]
        public void ConfigIsfut_SinVariableMuestraElCalculoDelUsuarioComoElMenu()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigIsfut())
            {
                // A null variable falls back to the user-calculated option, the same default the
                // menu shows.
                PantallasConfiguracion.Llamar(frm, "Mostrar", (VarContextoDto)null);

                Assert.True(PantallasConfiguracion.Control<RadioButton>(frm, "rbCalculadoUsuario").Checked);
            }
        }

        [Fact]
        public void ConfigCalTef_SinVariableMantieneLasTasas()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigCalTef())
            {
                // The variable's 0.25 is printed with six decimals and a comma separator, from the
                // culture Contexto sets.
                PantallasConfiguracion.Llamar(frm, "Mostrar", null, new VarContextoDto { Id = 4, ValorDecimal = 0.25m }, null);

                Assert.True(PantallasConfiguracion.Control<RadioButton>(frm, "rbNoCalcular").Checked);
                Assert.Equal("0,250000", PantallasConfiguracion.Control<Label>(frm, "lblTefInicialValor").Text);
            }
        }

        [Fact]
        public void ConfigIngresoRli_CopiaSinEmpresaSeRechaza()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmConfigIngresoRLI())
            {
                // Copying from another company with none picked is refused on cmbEmpresa, not by
                // dialog.
                PantallasConfiguracion.Control<RadioButton>(frm, "rbOtraEmpresa").Checked = true;

                Assert.Empty(PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
                Assert.Equal("Debe seleccionar la empresa cuya configuración se copia.", PantallasConfiguracion.Error(frm, "cmbEmpresa"));
            }
        }
    }
}
