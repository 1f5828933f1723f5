using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    /// <summary>
    /// Pago provisional por utilidades absorbidas (PPUA): works out the year's tax loss, lets the
    /// dividends and withdrawals received absorb it and stores the result in the RLI lines and
    /// in each perception. The RREE calculation runs CalcularValores on an instance that is never
    /// shown; shown, the form lists the result by perception.
    /// </summary>
    public partial class FrmPPUA : FormBase
    {
        private PagoProvisionalUtilAbsDto _ppua = new PagoProvisionalUtilAbsDto();

        public FrmPPUA()
        {
            InitializeComponent();
            dgvPpua.Columns.AddRange(
                Gen.DgvTxtCol(300, "Percepción", "Descripcion", true),
                Gen.DgvTxtCol(120, "Monto Percibido", "Percibido", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "% Absorbido", "Porcentaje", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Monto Absorbido", "Absorbido", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Saldo", "Saldo", true, Gen.GetStyle("right")));
        }

        /// <summary>
        /// Recomputes the PPUA for the current taxpayer (AutomatizacionBll.ActualizaPpua stores
        /// the absorbed amounts) and shows the totals.
        /// </summary>
        public void CalcularValores()
        {
            _ppua = AutomatizacionBll.ActualizaPpua(Program.Contribuyente.Id);
            txtPerdida.Text = Math.Abs(_ppua.PerdidaTributaria).ToString("N0");
            txtSinDev.Text = _ppua.PpuaSinDerechoDev.ToString("N0");
            txtConDev.Text = _ppua.PpuaConDerechoDev.ToString("N0");
            txtTotal.Text = _ppua.PpuaTotal.ToString("N0");
            txtNoAbsorbida.Text = Math.Abs(_ppua.PerdidaNoAbsAnnioSig).ToString("N0");
        }

        private void FrmPPUA_Load(object sender, EventArgs e)
        {
            CalcularValores();
            dgvPpua.Rows.Clear();
            // Leaves carry the amounts; the first node of each perception names it.
            foreach (var nodo in AutomatizacionBll.ObtenerPpua().Where(p => p.NodoHoja || p.IdMapeo == 1))
                dgvPpua.Rows.Add((nodo.NodoHoja ? "    " : "") + nodo.Descripcion,
                    nodo.NodoHoja ? nodo.MontoPercibidoTotal.GetValueOrDefault().ToString("N0") : "",
                    nodo.NodoHoja ? nodo.PorcentajeAbsorbido.GetValueOrDefault().ToString("N2") : "",
                    nodo.NodoHoja ? nodo.MontoAbsorbido.GetValueOrDefault().ToString("N0") : "",
                    nodo.NodoHoja ? nodo.Saldo.GetValueOrDefault().ToString("N0") : "");
        }

        private void btnDetalle_Click(object sender, EventArgs e)
        {
            new FrmPPUADetalle { MontoPerdidaTributaria = _ppua.PerdidaTributaria }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
