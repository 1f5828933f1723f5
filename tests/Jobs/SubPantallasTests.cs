using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.FormAutogenerado;
using CL.CyvaVio.HyperRenta.Win.Formulario.Certificados;
using CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The screens a job reaches through another screen: the RLI line templates FrmRli opens,
    /// the dialogs of Percepciones, PPUA and Distribuciones, the error list, and the report
    /// screens. Each is built as its opener builds it and stopped before the taxpayer database.
    /// </summary>
    [Collection("WinForms")]
    public class SubPantallasTests
    {
        /// <summary>
        /// The template screen FrmRli opens for a line with the given template.
        /// </summary>
        private static Form Plantilla(int idPlantilla)
        {
            var nodo = new EstructuraDto { Id = 10, IdEstructuraContrib = 110, IdPlantilla = idPlantilla, Imputable = true, Descripcion = "Gastos rechazados", CodigoAnexoSii = "A1" };
            return (Form)typeof(FrmRli).GetMethod("CrearFormularioPlantilla", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { nodo });
        }

        [Theory]
        [InlineData(1)]   // AGP_NR_NASIG
        [InlineData(2)]   // AGP_R_ASIG
        [InlineData(4)]   // AGA_NR_NASIG
        [InlineData(18)]  // AGA_NR_NASIG_RE
        public void PlantillaRli_GuardarRechazaMontoCero(int idPlantilla)
        {
            PantallasHerramientas.Contexto();
            using (var frm = Plantilla(idPlantilla))
            {
                // Load up to its read of the line's items, then the grid bound as that read
                // leaves it, with one row typed in: Fecha, Descripción, amount 0.
                PantallasHerramientas.Llamar(frm, "DefineDataSet");
                PantallasHerramientas.Llamar(frm, "Limpiar");
                var ds = (DataSet)frm.GetType().GetField("DsGrilla", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                ds.Tables[0].Rows.Add(1, null, new DateTime(2022, 3, 15), "Multa", 0L);
                var grilla = PantallasHerramientas.Control<DataGridView>(frm, "dgGen");
                // Mono begins editing (EditOnEnter) while the hidden grid binds, before the bound
                // columns carry their type; the binding here does without that edit.
                grilla.EditMode = DataGridViewEditMode.EditProgrammatically;
                grilla.DataSource = ds;
                grilla.DataMember = "dtGrilla";

                var respuestas = PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(frm, "Guardar"));

                // Listed as row 1, column 3 (the amount), and nothing is saved.
                Assert.Equal(new[] { "1|3|" + ResourceSelnoRix.ErrorMontoMinimo }, respuestas);
            }
        }

        [Fact]
        public void ReajustePPM_ArchivoConAnioAjenoOMontoCeroNoSeCarga()
        {
            PantallasHerramientas.Contexto();
            var ruta = Path.Combine(Path.GetTempPath(), "ppm_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(ruta, new[]
            {
                "FechaPPMO;MontoPPMO;FechaPPMV;MontoPPMV",
                "20-04-2021;1000;;",
                "20-05-2022;0;15-06-2022;500",
                "20-06-2022;1000"
            });
            using (var frm = Plantilla(32))
            {
                var respuestas = PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(frm, "btnCargarPPM_Archivo_Click", null, EventArgs.Empty), ruta);

                Assert.Equal(new[]
                {
                    "2|1|El Año ingresado en PPMO no corresponde",
                    "3|2|El Monto ingresado en PPMO debe ser positivo",
                    "4|0|La cantidad de columnas deben ser 4"
                }, respuestas);
            }
        }

        [Fact]
        public void ListaErrorGrilla_OrdenaPorFilaYColumnaYCuenta()
        {
            using (var frm = new FrmListaErrorGrilla { ListErrorDto = new List<ErrorDto> { new ErrorDto(4, 2, "b"), new ErrorDto(2, 2, "a"), new ErrorDto(3, 1, "c") } })
            {
                frm.ShowRefreshGrilla();

                var filas = PantallasHerramientas.Control<DataGridView>(frm, "dgvErrores").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value);
                Assert.Equal(new[] { "1|3|c", "2|2|a", "2|4|b" }, filas);
                Assert.Equal("Total errores: 3", PantallasHerramientas.Control<Label>(frm, "lblTotal").Text);
            }
        }

        [Fact]
        public void PercContribuyente_SinEmpresaMarcadaNoCarga()
        {
            PantallasConfiguracion.Contexto();
            // Not shown: its Load lists the companies from the administration database (Access).
            using (var frm = new FrmPercContribuyente())
            {
                var dialogos = PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "btnSelect_Click", null, EventArgs.Empty));

                Assert.Equal(new[]
                {
                    "Advertencia|No se ha seleccionado registro para mostrar.",
                    "Advertencia|No existe el contribuyente seleccionado. Seleccione contribuyente y vuelva a intentar."
                }, dialogos);
            }
        }

        [Fact]
        public void DistDividendo_ContribuyenteSinAccionesNoIngresaDividendos()
        {
            // Type 1 is none of the share-issuing types (2, 4, 5, 9): the screen loads nothing.
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmDistDividendo())
            {
                frm.Show();

                Assert.False(PantallasConfiguracion.Control<GroupBox>(frm, "groupBox1").Enabled);
                Assert.False(PantallasConfiguracion.Control<GroupBox>(frm, "groupBox2").Enabled);
                Assert.False(PantallasConfiguracion.Control<CheckBox>(frm, "chkEjecBienes").Enabled);
            }
        }

        [Fact]
        public void PPUADetalle_AnidaCadaNodoBajoSuPadreConSuNivel()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmPPUADetalle { MontoPerdidaTributaria = -1000 })
            {
                var nodos = new List<NodePpua>
                {
                    new NodePpua { Id = 1, Parent = 0, Descripcion = "Percepción" },
                    new NodePpua { Id = 2, Parent = 1, Descripcion = "Dividendos" },
                    new NodePpua { Id = 3, Parent = 2, Descripcion = "Afectos" }
                };
                var raices = (List<NodePpua>)typeof(FrmPPUADetalle).GetMethod("BuildTree", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { nodos });
                PantallasConfiguracion.Llamar(frm, "NivelArbol", 0, raices[0]);

                Assert.Equal(new[] { 1 }, raices.Select(n => n.Id));
                Assert.Equal(3, raices[0].Children.Single().Children.Single().Id);
                Assert.Equal(new[] { 0, 1, 2 }, nodos.Select(n => n.NivelAux));
            }
        }

        [Fact]
        public void RentasAtribuidas_AlCerrarseElMenuLaSuelta()
        {
            InicioPrograma.DetrasDeLicencia();
            PantallasConfiguracion.Contexto();
            var anterior = Program.FormMenu;
            try
            {
                using (var menu = Program.FormMenu = new FrmMenu())
                using (var frm = menu.FomRentasAtribuidas = new FrmRentasAtribuidas())
                {
                    PantallasConfiguracion.Llamar(frm, "FrmRentasAtribuidas_FormClosed", frm, new FormClosedEventArgs(CloseReason.UserClosing));

                    // The menu builds a new one the next time it is asked for.
                    Assert.Null(menu.FomRentasAtribuidas);
                }
            }
            finally
            {
                Program.FormMenu = anterior;
            }
        }

        [Theory]
        [InlineData(typeof(FrmImpCapPropTrib), "rvOficial")]
        [InlineData(typeof(FrmRetencionIARegA), "rvOficialRetSobRem")]
        public void ReporteOficial_ImprimeUnaVezPorPedido(Type tipo, string visor)
        {
            PantallasConfiguracion.Contexto();
            using (var frm = (Form)Activator.CreateInstance(tipo))
            {
                var imprimir = tipo.GetField("_print", BindingFlags.NonPublic | BindingFlags.Instance);
                var oficial = PantallasConfiguracion.Control<ReportViewer>(frm, visor);

                // The official load arms printing after its refresh; the render that follows
                // opens the print dialog and disarms it, so a later render prints nothing.
                imprimir.SetValue(frm, true);
                oficial.RefreshReport();

                Assert.False((bool)imprimir.GetValue(frm));
            }
        }

        [Fact]
        public void DistDividendo_NoQuitarLosBienesNoDejaSusFilasPorBorrar()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmDistDividendo())
            {
                frm.Show();
                var bienes = new System.ComponentModel.BindingList<EjecucionBienesDto> { new EjecucionBienesDto { Id = 5, Fecha = new DateTime(2022, 12, 31) } };
                var porBorrar = new List<int>();
                typeof(FrmDistDividendo).GetProperty("_dsEjecBienes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, bienes);
                typeof(FrmDistDividendo).GetProperty("_idFilasEliminadasBienes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, porBorrar);
                PantallasConfiguracion.Control<DataGridView>(frm, "dgEjecBienes").DataSource = bienes;
                var chk = PantallasConfiguracion.Control<CheckBox>(frm, "chkEjecBienes");
                chk.Checked = true;

                // Unchecking asks before deleting the saved row; the user declines.
                Assert.Single(PantallasConfiguracion.Dialogos(() => chk.Checked = false));

                Assert.True(chk.Checked);
                Assert.Empty(porBorrar);
            }
        }
    }
}
