using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.FormAutogenerado;
using CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Determinación RLI as FrmMenu opens it: the screen each line template gets, the template
    /// screens of provisioned expenses and carried-forward loss saving through their Bll, and the
    /// RLI entry configuration limiting the lines offered for entry.
    /// </summary>
    [Collection("WinForms")]
    public class RliTests
    {
        /// <summary>
        /// A line with IdEstructuraContrib always 100 + id, so Linea(10) gives 110. Imputable is
        /// true. A null idPlantilla makes it a direct-entry line.
        /// </summary>
        private static EstructuraDto Linea(int id, int? idPlantilla = null)
        {
            return new EstructuraDto { Id = id, IdEstructuraContrib = 100 + id, IdPlantilla = idPlantilla, Imputable = true, Descripcion = "Línea " + id };
        }

        private static Form Plantilla(int idPlantilla)
        {
            // CrearFormularioPlantilla is private and static. Only the template id varies, and the
            // line is always Id 10.
            return (Form)typeof(FrmRli).GetMethod("CrearFormularioPlantilla", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Linea(10, idPlantilla) });
        }

        [Fact]
        public void Plantillas_CadaTipoAbreSuPantalla()
        {
            PantallasHerramientas.Contexto("14 D3");
            // Templates 13 and 23 both open FrmAGPPROVRPAG.
            var esperado = new Dictionary<int, Type>
            {
                { 7, typeof(FrmDon14D3) }, { 22, typeof(FrmISFUT) }, { 33, typeof(FrmPPUA) },
                { 13, typeof(FrmAGPPROVRPAG) }, { 23, typeof(FrmAGPPROVRPAG) }, { 29, typeof(FrmPerdidaArrastre) }
            };
            foreach (var par in esperado)
                using (var frm = Plantilla(par.Key))
                    Assert.IsType(par.Value, frm);

            // Another template (12, GRP_R_ASIG_CONSULTA) keeps the read-only amount.
            using (var rli = new FrmRli())
            {
                // Template 12 gets no screen of its own: the amount stays read-only and the save
                // button is hidden.
                PantallasHerramientas.Llamar(rli, "MostrarDetalle", Linea(10, 12));
                Assert.True(PantallasHerramientas.Control<TextBox>(rli, "txtMonto").ReadOnly);
                Assert.False(PantallasHerramientas.Control<Button>(rli, "btnGuardarMonto").Visible);
            }
        }

        [Fact]
        public void GastosProvisionadosYPerdida_GuardanPorSuBll()
        {
            PantallasHerramientas.Contexto();
            using (var gastos = Plantilla(13))
            {
                var dgv = PantallasHerramientas.Control<DataGridView>(gastos, "dgvGastos");
                // Values are given as the user sees them: thousands with dots, dates as
                // dd/MM/yyyy.
                dgv.Rows.Add(0, "2021", "Honorarios auditoría", "500.000", "15/03/2022", "450.000", "459.900");
                // Responder answers the confirmation. The save then fails at its Bll, wrapped by
                // the reflective call.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(gastos, "Guardar")));
                Assert.IsType<SelnoRixException>(error.InnerException);
                Assert.Contains("GastosProvisionadosBll.GuardarGastoProvisionados", error.InnerException.StackTrace);
            }
            using (var perdida = Plantilla(29))
            {
                PantallasHerramientas.Control<TextBox>(perdida, "txtMontoNominal").Text = "1.000.000";
                PantallasHerramientas.Control<TextBox>(perdida, "txtMontoActualizado").Text = "1.066.000";
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(perdida, "Guardar")));
                Assert.IsType<SelnoRixException>(error.InnerException);
                Assert.Contains("PerdidaTribArrBll.GuardarPerdidaTribArr", error.InnerException.StackTrace);
            }
        }

        [Fact]
        public void GastosProvisionados_PagoSeAsociaAlAgregadoAdeudado()
        {
            PantallasHerramientas.Contexto();
            using (var gastos = Plantilla(13))
            {
                // The payment starts with no IdAgregadoAdeudado and a zero balance.
                var pago = new AgregadosPagProvDto { Id = 5, AnnioProv = 2022, SaldoProv = 0, FechaPago = new DateTime(2022, 3, 15), MontoPagado = 450000, MontoPagadoAct = 459900 };
                PantallasHerramientas.Llamar(gastos, "MostrarGastos", new List<AgregadosPagProvDto> { pago });
                var fila = PantallasHerramientas.Control<DataGridView>(gastos, "dgvGastos").Rows[0];
                // btnAsociar_Click works on the selected row.
                fila.Selected = true;
                // The owed add-backs come from CalculoModalGasProv (SQL host); the modal list
                // offers what it gives and the user accepts the first.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(gastos, "btnAsociar_Click", null, EventArgs.Empty));
                // The click stops at the Bll read. The choice the modal list would return is fed
                // below through AsociarAgregado.
                Assert.Contains("GastosProvisionadosBll.CalculoModalGasProv", error.InnerException.StackTrace);
                var agregado = new AgregadosAdeudadosDto { Id = 7, AgrDescripcion = "Provisión vacaciones", AnnioProvision = 2021, AgrMontoHistorico = 800000, AgrSaldoMonto = 600000 };
                PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(gastos, "AsociarAgregado", fila, new List<AgregadosAdeudadosDto> { agregado }));
                // The row takes the add-back's id, year, description and remaining balance: 600000
                // shown as "600.000", not the historic 800000.
                Assert.Equal(new object[] { 7, 2021, "Provisión vacaciones", "600.000" }, new[] { "IdAgregadoAdeudado", "AnnioProv", "Descripcion", "SaldoProv" }.Select(c => fila.Cells[c].Value));
                // The save hands the tie to GuardarGastoProvisionados, which lowers the balance.
                Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Responder(() => PantallasHerramientas.Llamar(gastos, "Guardar")));
                // The tie reaches the dto before the write fails, so it survives the exception.
                Assert.Equal(7, pago.IdAgregadoAdeudado);
            }
        }

        [Fact]
        public void ConfigIngreso_SoloLasLineasConfiguradasSeOfrecen()
        {
            PantallasHerramientas.Contexto();
            using (var rli = new FrmRli())
            {
                // What ConfigRliDal returns on load: line 10 only.
                typeof(FrmRli).GetField("_idsIngreso", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rli, new List<int> { 10 });
                var monto = PantallasHerramientas.Control<TextBox>(rli, "txtMonto");

                PantallasHerramientas.Llamar(rli, "MostrarDetalle", Linea(10));
                Assert.False(monto.ReadOnly);

                PantallasHerramientas.Llamar(rli, "MostrarDetalle", Linea(11));
                Assert.True(monto.ReadOnly);

                // A template line outside the configuration opens no template screen.
                PantallasHerramientas.Llamar(rli, "MostrarDetalle", Linea(12, 29));
                Assert.Null(typeof(FrmRli).GetField("_frmDetalle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rli));
                Assert.True(monto.ReadOnly);
            }
        }
    }
}
