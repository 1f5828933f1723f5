using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.Creditos;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// IDPC e Imputación Créditos: the entry each leaf of the credit tree gets, and the print of
    /// the credits against the first-category tax. Both stop before the taxpayer database.
    /// </summary>
    [Collection("WinForms")]
    public class CreditosTests
    {
        [Theory]
        [InlineData(10, typeof(FrmCredZonaFranca))]       // RLI zona franca: GuardarZonaFranca
        [InlineData(31, typeof(FrmCredZonaFranca))]       // its credit, written by the same saver
        [InlineData(26, typeof(FrmCredBienesRaices))]     // GuardarContribucionBienesRaices
        [InlineData(37, typeof(FrmCredRetDivRecibidos))]  // GuardarCredRetDivRecibidos
        [InlineData(37, typeof(FrmIngresoCredImpGen), "14 D3")] // no RLI line CredIDPCRetirosDividendos
        [InlineData(8, typeof(FrmIngresoCredImpGen))]     // any other leaf: GuardarMontoArbol
        public void CreditoImpuesto_CadaHojaAbreElIngresoDeSuGuardado(int idNodo, Type ingreso, string regimen = "14 A")
        {
            PantallasHerramientas.Contexto(regimen);
            var hoja = new CreditosIngDto { Id = idNodo, Parent = 1, Descripcion = "Crédito", NodoHoja = true };
            using (var panel = Ingreso(hoja))
            {
                Assert.IsType(ingreso, panel);
                // The panel keeps the very DTO it was built from, not a copy.
                Assert.Same(hoja, panel.GetType().GetProperty("ContextoFrm").GetValue(panel));
            }
        }

        [Theory]
        [InlineData("14 A", true)]   // ObtenerContribucionBienesRaices gives the RLI ImpuestoTerritorial amount
        [InlineData("14 G", false)]
        public void CredBienesRaices_PagadasEnElAnioSoloLecturaBajo14A(string regimen, bool soloLectura)
        {
            PantallasHerramientas.Contexto(regimen);
            using (var panel = Ingreso(new CreditosIngDto { Id = 26, Parent = 1, Descripcion = "Contribuciones", NodoHoja = true }))
            {
                PantallasHerramientas.Llamar(panel, "Mostrar", new ConBienesRaicesDto { MontoPagadasAnnio = 1500 });
                // Under 14 A the amount paid in the year is read-only. Under 14 G it can be
                // edited.
                Assert.Equal(soloLectura, PantallasHerramientas.Control<TextBox>(panel, "txtPagadasAnnio").ReadOnly);
            }
        }

        private static Form Ingreso(CreditosIngDto hoja)
        {
            // CrearIngreso is the private static factory that picks the entry form from the leaf's
            // id and the regimen.
            return (Form)typeof(FrmCreditoImpuesto).GetMethod("CrearIngreso", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { hoja });
        }

        [Fact]
        public void CreditoImpuesto_ImprimeLosRemanentesDelCtl()
        {
            InicioPrograma.DetrasDeLicencia();
            PantallasHerramientas.Contexto();
            // Program.FormMenu is replaced by a fresh FrmMenu and restored in finally, so later
            // tests see the earlier value.
            var anterior = Program.FormMenu;
            // What CreditoImpuestoBll.ObtenerCtlRemanenteImpCreditos returns.
            var ctl = new List<CtlRemanenteImpCredDto> { new CtlRemanenteImpCredDto { Id = 4, CreditosGlosa = "Contribuciones", CredUtilizado = 1500 } };
            FrmImpresionGenerica impresion = null;
            string informe = null;
            object datos = null;
            try
            {
                using (Program.FormMenu = new FrmMenu())
                using (var frm = new FrmCreditoImpuesto())
                using (var cerrar = new Timer { Interval = 200 })
                {
                    // Imprimir shows FrmImpresionGenerica modally. The tick captures its report
                    // and data source, then closes it so that Imprimir returns.
                    cerrar.Tick += (s, e) =>
                    {
                        impresion = Application.OpenForms.OfType<FrmImpresionGenerica>().FirstOrDefault(f => f.Modal);
                        // Ticks that come before the dialog opens do nothing.
                        if (impresion == null) return;
                        var borrador = PantallasHerramientas.Control<ReportViewer>(impresion, "rvBorrador").LocalReport;
                        informe = borrador.ReportEmbeddedResource;
                        // Single throws unless the report has exactly one data source.
                        datos = borrador.DataSources.Single().Value;
                        impresion.Close();
                    };
                    cerrar.Start();
                    PantallasHerramientas.Llamar(frm, "Imprimir", ctl);
                }
            }
            finally
            {
                Program.FormMenu = anterior;
            }

            // impresion is only set inside the tick. If the dialog never opened, it is null and
            // these asserts fail.
            Assert.Equal(Constantes.TipoImpresion.CreditosContraImpuestoPrimeraCategoria, impresion.TipoImpresion);
            Assert.Same(ctl, impresion.InfRemImpCred);
            Assert.Equal("CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCredImpCat.rdlc", informe);
            Assert.Same(ctl, datos);
        }
    }
}
