using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Rec14RazonabilidadCPT
{
    /// <summary>
    /// Direct entry of non-income receipts (INR) and exempt income, with their losses, into
    /// ShrT_IngresoDirectoINR. Codes 1 and 3 add and codes 2 and 4 subtract in the simplified
    /// CPT; the engine reads code 1 minus code 2 as direct INR income.
    /// </summary>
    public partial class FrmIngresoDirectoINR : FormBase
    {
        #region Atributos

        /// <summary>
        /// The four codes the readers of ShrT_IngresoDirectoINR sum, in grid order.
        /// </summary>
        private static readonly List<ComboBoxItem> Conceptos = new List<ComboBoxItem>
        {
            new ComboBoxItem(1, "(+) Ingresos no constitutivos de renta"),
            new ComboBoxItem(2, "(-) Pérdida por ingresos no constitutivos de renta"),
            new ComboBoxItem(3, "(+) Rentas exentas"),
            new ComboBoxItem(4, "(-) Pérdida por rentas exentas")
        };

        #endregion

        #region Constructor

        public FrmIngresoDirectoINR()
        {
            InitializeComponent();
            // The values in Rows.Add follow this column order. The hidden Codigo column carries
            // the concept code that loading and saving key on.
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "Código", "Codigo", true),
                Gen.DgvTxtCol(420, "Concepto", "Concepto", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(150, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            dgv.Columns["Codigo"].Visible = false;
            // The grid always has these four rows. Users cannot add or delete rows.
            foreach (var concepto in Conceptos)
                dgv.Rows.Add(concepto.Value, concepto.Text, "");
        }

        #endregion

        #region Eventos

        private void FrmIngresoDirectoINR_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            CargarValores();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmIngresoDirectoINR_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference so the next request opens a new form.
            Program.FormMenu.FormIngresoDirectoINR = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// A code may hold several stored rows; the grid shows their sum.
        /// </summary>
        private void CargarValores()
        {
            try
            {
                // The whole table is read once and filtered per row. Codes other than the four are
                // never shown.
                var filas = SqlZ.ExcQry("SELECT codigo, monto FROM ShrT_IngresoDirectoINR");
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    int codigo = Convert.ToInt32(row.Cells["Codigo"].Value);
                    var deCodigo = filas.Where(p => p.GetInt("codigo") == codigo).ToList();
                    // Two stored rows for code 1 of 1.000 and 250 show 1.250. A code with no rows
                    // shows an empty cell, not 0.
                    row.Cells["Monto"].Value = deCodigo.Any() ? Gen.Format(deCodigo.Sum(p => p.GetLng("monto")), "numero") : "";
                }
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// The sign comes from the code, so every amount must be a whole number of zero or more.
        /// </summary>
        private bool ValidarMontos()
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Thousands separators are stripped before parsing, so "1.250" reads as 1250.
                string texto = Gen.GetStr(row.Cells["Monto"].Value).Replace(".", "").Replace(",", "");
                long monto;
                // An empty cell passes and is later saved as no row.
                if (texto != "" && (!long.TryParse(texto, out monto) || monto < 0))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Monto"].Index, "El monto debe ser un número entero positivo.");
            }
            return true;
        }

        private void Guardar()
        {
            // Commits the cell being edited so validation and save see its value.
            dgv.EndEdit();
            if (!ValidarMontos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // The table is rewritten from the grid. Several rows per code collapse into one,
                // and a code with amount 0 or an empty cell is left without a row.
                SqlZ.ExcQry("DELETE FROM ShrT_IngresoDirectoINR");
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    long monto = Gen.GetNum(row.Cells["Monto"].Value);
                    if (monto == 0) continue;
                    SqlZ.AddPar("codigo", Convert.ToInt32(row.Cells["Codigo"].Value));
                    SqlZ.AddPar("monto", monto);
                    SqlZ.Insert("ShrT_IngresoDirectoINR");
                }

                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion
    }
}
