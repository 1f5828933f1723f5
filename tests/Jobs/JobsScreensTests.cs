using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.Contexto;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.Certificados;
using CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT;
using CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The menu jobs whose screens had no test yet. Each screen is built as FrmMenu (or FrmFur)
    /// builds it; where its load reads the taxpayer's database, which this machine lacks, the test
    /// checks what the screen does before that read or feeds it what its Bll would return.
    /// </summary>
    [Collection("WinForms")]
    public class JobsScreensTests
    {
        [Fact]
        public void TerminoGiroB_ImpuestoSoloPorSociosAtribuidosYDescuentaCreditos()
        {
            PantallasHerramientas.Contexto("14 D3");
            using (var frm = new FrmTerminoGiroB())
            {
                frm.GlbDto = new TermGiroBDto { RealizaTerGiro = true, CapitalPropTrib = 1000000 };
                var socios = new List<RentasAtribuidasTerGiroDto>
                {
                    new RentasAtribuidasTerGiroDto { ID = 1, Tipo = 1, PorcParticipacion = 0.4m, SacNsrSinDrDev = 50000 },
                    new RentasAtribuidasTerGiroDto { ID = 2, Tipo = 2, PorcParticipacion = 0.6m }
                };

                PantallasHerramientas.Llamar(frm, "Recalcular", socios);

                // 40% of 1.000.000 pending, taxed at 35%, less 40% of the 50.000 credit.
                Assert.Equal(400000m, PantallasHerramientas.Control<TextBoxNumerico>(frm, "txtRentasIncrementada").Value);
                Assert.Equal(120000m, PantallasHerramientas.Control<TextBoxNumerico>(frm, "txtImpuestoPagar").Value);
            }
        }

        [Fact]
        public void Anexo4_14D_TituloYEsquemaSegunRegimen()
        {
            PantallasHerramientas.Contexto("14 D8");
            using (var frm = new FrmAnexo4_14D())
            {
                // The RLI lines are read from the taxpayer's database: the load stops there.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "FrmAnexo4_14D_Load", null, EventArgs.Empty));
                Assert.StartsWith("Problema al abrir BD", error.InnerException.Message);

                Assert.Equal("Esquema RLI, empresas 14 D8", frm.Text);
                var rpt = PantallasHerramientas.Control<Microsoft.Reporting.WinForms.ReportViewer>(frm, "rpt");
                Assert.Equal("CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.Anexo2_BI14D8.rdlc", rpt.LocalReport.ReportEmbeddedResource);
            }
        }

        [Fact]
        public void GastosRechazados_CategoriaPorSocioMuestraElTitular()
        {
            PantallasHerramientas.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmGastosRechazados()))
            {
                // The categories come from parameter table 18 in the load; here they are typed in.
                var categoria = PantallasHerramientas.Control<ComboBox>(frm, "cmbParamGastos");
                categoria.Items.Clear();
                categoria.Items.AddRange(new object[] { new ComboBoxItem(0, "Seleccione"), new ComboBoxItem(1, "Pagados afectos"), new ComboBoxItem(2, "No asignados"), new ComboBoxItem(3, "Otros") });

                // The partners are then read from the taxpayer's database, which stops there.
                Assert.Throws<SelnoRixException>(() => categoria.SelectedIndex = 1);

                Assert.True(PantallasHerramientas.Control<ComboBox>(frm, "cmbTitular").Visible);
                Assert.False(PantallasHerramientas.Control<Control>(frm, "rvGastoGRAsignados").Visible);
            }
        }

        [Fact]
        public void CompIngreso_CertificadoC51SinEmpresasRelacionadasNoSeEmite()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmCompIngreso())
            {
                PantallasHerramientas.Llamar(frm, "RenderGridViewsAndOthersTabCertC51");

                Assert.Equal(new[] { "Advertencia!|Necesita tener informacion registrada en el Tab (Ingresos de empresas relacionadas) para emitir informes!" },
                             PantallasContribuyente.Dialogos(() => PantallasHerramientas.Llamar(frm, "btnCertC51_Click", null, EventArgs.Empty)));
            }
        }

        [Fact]
        public void IsfutCalculadoUsuario_RechazaFechasDePagoRepetidas()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmISFUT_CalculadoUsuario())
            {
                PantallasHerramientas.Llamar(frm, "CargarGrillas");
                // Each new row starts on the first payment day, so the second one repeats it.
                PantallasHerramientas.Llamar(frm, "btnNuevo_Click", null, EventArgs.Empty);
                PantallasHerramientas.Llamar(frm, "btnNuevo_Click", null, EventArgs.Empty);

                // Refused before anything is deleted or written.
                Assert.Equal(new[] { "Advertencia|No se puede repetir la fecha de pago" },
                             PantallasContribuyente.Dialogos(() => PantallasHerramientas.Llamar(frm, "btnGuardar_Click", null, EventArgs.Empty)));
            }
        }

        [Theory]
        [InlineData(Constantes.TipoImpresion.CantidadesArt21DelAnno, "Impresión - Cantidades del Inc. 2° del Art. 21 (Del periodo)", "ImpCanInc2Art21.rdlc")]
        [InlineData(Constantes.TipoImpresion.CantidadesGastosRechazados, "Impresión - Créditos gastos rechazados no gravados con la tributación Art. 21 del Ejercicio", "Imp.rdlc")]
        [InlineData(Constantes.TipoImpresion.CantidadesArt21TransitoriasDeclaradaAntes17PagadaAhora, "Impresión - GR No afectos al Art. 21 provisionados antes del 2017 y pagados este año", "Imp.rdlc")]
        public void ImpresionGenerica_CantidadesCarganSuInforme(Constantes.TipoImpresion tipo, string titulo, string informe)
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmImpresionGenerica { TipoImpresion = tipo })
            {
                PantallasHerramientas.Llamar(frm, "FrmImpresionGenerica_Load", null, EventArgs.Empty);

                Assert.Equal(titulo, PantallasHerramientas.Control<Label>(frm, "lblTitulo").Text);
                var borrador = PantallasHerramientas.Control<Microsoft.Reporting.WinForms.ReportViewer>(frm, "rvBorrador");
                Assert.Equal("CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones." + informe, borrador.LocalReport.ReportEmbeddedResource);
            }
        }

        [Fact]
        public void Ppua_CalculoDelRreeLlegaALaBaseDelContribuyente()
        {
            PantallasHerramientas.Contexto();
            // As CalculoRREE_FULL runs it: built, never shown.
            using (var frm = new FrmPPUA())
            {
                Assert.Equal(new[] { "Descripcion", "Percibido", "Porcentaje", "Absorbido", "Saldo" },
                             PantallasHerramientas.Control<DataGridView>(frm, "dgvPpua").Columns.Cast<DataGridViewColumn>().Select(c => c.Name));

                // The loss is worked out from the taxpayer's database: the calculation stops there.
                Assert.Throws<SelnoRixException>(() => frm.CalcularValores());
                Assert.Equal("", PantallasHerramientas.Control<TextBox>(frm, "txtTotal").Text);
            }
        }

        [Fact]
        public void RetirosPresuntos_ColumnaDeAccionistasEnSociedadAnonima()
        {
            PantallasHerramientas.Contexto();
            VarContexto.ListTipoContrib.Add(new TipoContribuyenteDto { IdTipoContrib = 2, nombre = "SOCIEDAD ANONIMA" });
            Program.Contribuyente.IdTipoContrib_Aux = 2;
            using (var frm = new FrmRetirosPresuntos())
            {
                // The partners are read from the taxpayer's database: the load stops there.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "FrmRetirosPresuntos_Load", null, EventArgs.Empty));
                Assert.IsType<SelnoRixException>(error.InnerException);

                Assert.Equal("Accionista", PantallasHerramientas.Control<DataGridView>(frm, "dgvRetiros").Columns["Nombre"].HeaderText);
            }
        }

        [Fact]
        public void RemSiguiente_DesdeFurLeeElRemanenteDelSocio()
        {
            PantallasHerramientas.Contexto();
            // As FrmFur opens it, with its filter.
            using (var frm = new FrmRemSiguiente { InfoSocDto = new FiltroPrincFurDto() })
            {
                Assert.Equal(11, PantallasHerramientas.Control<DataGridView>(frm, "dgvRemanente").Columns.Count);

                // The FUR totals are read from the taxpayer's database: the load stops there.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "FrmRemSiguiente_Load", null, EventArgs.Empty));
                Assert.IsType<SelnoRixException>(error.InnerException);
                Assert.Equal(0, PantallasHerramientas.Control<DataGridView>(frm, "dgvRemanente").Rows.Count);
            }
        }
    }
}
