using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.SaldosIniciales;
using Xunit;

namespace HyperRenta.Tests
{
    [Collection("WinForms")]
    public class SaldosInicialesTests
    {
        [Fact]
        public void SaldoInicial_OfreceCadaSaldoInicialYValidaSusCreditos()
        {
            PantallasContribuyente.Contexto("14 A");
            using (var frm = PantallasContribuyente.Abrir(new FrmSaldoInicial(false)))
            {
                Assert.Equal(new[] { "Saldos iniciales", "Ingreso diferido Ley 21.210", "Ingreso diferido 14 ter transitorio", "Semi integrado", "Renta atribuida" }, Pestanas(frm));

                // The save reads the new tabs: a negative IDPC credit of row 3 is refused there,
                // before any balance is written.
                PantallasContribuyente.Grilla(frm, "dgvRegimenTrans").Rows[1].Cells["CreditoIDPCsinrestitucion"].Value = "-100";
                Assert.Equal(new[] { "Advertencia!|Fila 2: El saldo de un crédito no puede ser negativo." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
                Assert.Equal("tabRegimenTrans", ((TabControl)PantallasContribuyente.Control(frm, "tbcSaldos")).SelectedTab.Name);
            }
        }

        [Fact]
        public void SaldoInicial_En14GNoOfreceElIngresoDiferidoLey21210()
        {
            // Its saver writes an RLI line 14 G does not have.
            PantallasContribuyente.Contexto("14 G");
            using (var frm = PantallasContribuyente.Abrir(new FrmSaldoInicial(false)))
                Assert.DoesNotContain("Ingreso diferido Ley 21.210", Pestanas(frm));
        }

        [Fact]
        public void SaldoInicial_GuardaSoloLoEditadoYEliminaCadaPestana()
        {
            PantallasContribuyente.Contexto("14 A");
            using (var frm = PantallasContribuyente.Abrir(new FrmSaldoInicial(false)))
            {
                // Only the 14 ter balances were edited: theirs is the first write, stopped at SQL Server.
                PantallasContribuyente.Grilla(frm, "dgvRegimenTrans").Rows[1].Cells["UtilidadBruta"].Value = "1000";
                var error = Assert.Throws<SelnoRixException>(() => PantallasHerramientas.Responder(() => ((Button)PantallasContribuyente.Control(frm, "btnGuardar")).PerformClick()));
                Assert.Contains("SaldoRegimenTransDal.GuardarSaldoRegimenTrans", error.ToString());

                // Eliminar clears the other tabs first, from the Ley 21.210 rows stored.
                error = Assert.Throws<SelnoRixException>(() => PantallasHerramientas.Responder(() => ((Button)PantallasContribuyente.Control(frm, "btnEliminar")).PerformClick()));
                Assert.Contains("Saldo14TransitorioDal.ObtenerSaldo14Transitorio", error.ToString());
            }
        }

        private static string[] Pestanas(Form frm)
        {
            return ((TabControl)PantallasContribuyente.Control(frm, "tbcSaldos")).TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
        }
    }
}
