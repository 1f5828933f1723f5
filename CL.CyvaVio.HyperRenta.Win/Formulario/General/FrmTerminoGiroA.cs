using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Closing of activities: the income and amounts pending taxation at the closing date
    /// (TerminoGiroBll.ObtenerTerGirB), their attribution to the partners and the tax that falls
    /// due. TerminoGiroBll keeps the partners' rows when it builds them.
    /// </summary>
    public partial class FrmTerminoGiroA : FormBase
    {
        private List<RentasAtribuidasTerGiroDto> rentas;
        private RentasAtribuidasTerGiroResumenDto resumen;

        #region Constructor

        public FrmTerminoGiroA()
        {
            InitializeComponent();
            dgvResumen.Columns.AddRange(
                Gen.DgvTxtCol(380, "Concepto", "Concepto", true),
                Gen.DgvTxtCol(150, "Monto", "Monto", true, Gen.GetStyle("right")));

            var numero = Gen.GetStyle("right");
            // N0 rounds to whole units and groups thousands by the current culture. For example,
            // 1234567.6 shows as 1,234,568 under en-US.
            numero.Format = "N0";
            // Without this, binding rentas would add a column for every public property besides
            // the ones defined here.
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(100, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(220, "Nombre", "Nombre", true),
                Gen.DgvTxtCol(110, "Tipo", "TipoTexto", true),
                Gen.DgvTxtCol(90, "% Participación", "PorcParticipacion", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(130, "Rentas atribuibles", "RtaAtribuibles", true, numero),
                Gen.DgvTxtCol(110, "STUT", "STUT", true, numero));
            // Binding depends on each column's Name matching a property of
            // RentasAtribuidasTerGiroDto. A column whose name matches none stays empty.
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmTerminoGiroA_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                var termGiro = TerminoGiroBll.ObtenerTerGirB();
                var rentas = TerminoGiroBll.ObtenerRtaAtribB(termGiro);
                // The local rentas hides the field; Mostrar stores both results in the fields. The
                // summary needs termGiro, the partners' rows and the pending amounts, so this
                // order is fixed.
                Mostrar(termGiro, rentas, TerminoGiroBll.ObtenerRtaAtribResumenB(termGiro, rentas, termGiro.CantAcumPendTrib));
            });
        }

        /// <summary>
        /// Prints the closing with the partners' rows and the tax, as the regime B screen does.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // resumen stays null until Mostrar has run, so a failed load makes printing do
            // nothing.
            if (resumen == null) return;
            new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.TerminoGiro,
                GlbResumen = new List<RentasAtribuidasTerGiroResumenDto> { resumen },
                GlbLista = rentas
            }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmTerminoGiroA_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the menu's reference so it no longer points at this closed form.
            Program.FormMenu.FormTerminoGiroA = null;
        }

        #endregion

        #region Metodos

        private void Mostrar(TermGiroBDto termGiro, List<RentasAtribuidasTerGiroDto> rentas, RentasAtribuidasTerGiroResumenDto resumen)
        {
            this.rentas = rentas;
            this.resumen = resumen;
            // Cleared first so a second call does not append to the old rows.
            dgvResumen.Rows.Clear();
            // Without a closing, only the notice row is shown, but the partners' grid is still
            // bound below.
            if (!termGiro.RealizaTerGiro)
            {
                dgvResumen.Rows.Add("El contribuyente no registra término de giro en el ejercicio.", "");
            }
            else
            {
                dgvResumen.Rows.Add("Fecha de término de giro", termGiro.Fecha.ToString("dd-MM-yyyy"));
                dgvResumen.Rows.Add("Capital propio tributario", termGiro.CapitalPropTrib.ToString("N0"));
                dgvResumen.Rows.Add("Capital propio tributario negativo", termGiro.CapitalPropTribNegativo.ToString("N0"));
                dgvResumen.Rows.Add("Saldo negativo del registro REX", termGiro.SaldoREXNegativo.ToString("N0"));
                dgvResumen.Rows.Add("Subtotal", termGiro.SubTotal.ToString("N0"));
                dgvResumen.Rows.Add("Retiros en exceso", termGiro.RetExceso.ToString("N0"));
                dgvResumen.Rows.Add("Saldo del registro REX", termGiro.SaldoREX.ToString("N0"));
                dgvResumen.Rows.Add("Capital aportado reajustado", termGiro.CapAportReaj.ToString("N0"));
                dgvResumen.Rows.Add("Rentas afectas", termGiro.SubTotalRentAfec.ToString("N0"));
                dgvResumen.Rows.Add("Cantidades acumuladas pendientes de tributación", termGiro.CantAcumPendTrib.ToString("N0"));
                // From here the values come from the summary, not from termGiro.
                dgvResumen.Rows.Add("Renta incrementada atribuida", resumen.RentaIncrementada.ToString("N0"));
                dgvResumen.Rows.Add("Impuesto 35%", resumen.TreintaCincoImpuesto.ToString("N0"));
                dgvResumen.Rows.Add("Crédito imputable 100%", resumen.CreditoCienImputable.ToString("N0"));
                dgvResumen.Rows.Add("Crédito imputable 65%", resumen.CreditoSeicCincoImputable.ToString("N0"));
                dgvResumen.Rows.Add("Impuesto a pagar", resumen.ImpAPagar.ToString("N0"));
            }
            dgv.DataSource = rentas;
        }
        #endregion
    }
}
