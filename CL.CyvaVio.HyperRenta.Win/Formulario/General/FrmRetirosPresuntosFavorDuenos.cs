using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Presumed withdrawals for the use of company assets by its owners (ShrT_RetirosPresuntos).
    /// Each benefit is updated by the CPI factor of its month of use, as the certificates and the
    /// 1909 return read it.
    /// </summary>
    public partial class FrmRetirosPresuntosFavorDuenos : FormBase
    {
        #region Constructor

        public FrmRetirosPresuntosFavorDuenos()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvCbbCol(250, "Socio / Accionista", "personaId", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")),
                Gen.DgvCbbCol(70, "Mes", "mesUtiliz", false, "Value", "Text", Gen.LstCbbItemsMeses(), Gen.GetStyle("center")),
                Gen.DgvTxtCol(220, "Descripción", "descripci", 100),
                Gen.DgvCbbCol(150, "Tipo de bien", "tipDeBien", false, "Value", "Text", Gen.LstCbbTipBien(), Gen.GetStyle("left")),
                Gen.DgvTxtCol(120, "Beneficio afecto", "monBenAfe", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Monto actualizado", "montoAct", new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true)));
        }

        #endregion

        #region Eventos

        private void FrmRetirosPresuntosFavorDuenos_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            CargarValores();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            int i = dgv.Rows.Add();
            // 0 is a placeholder kind of asset that ValidarDatos rejects, so the user must pick
            // one before saving.
            dgv.Rows[i].Cells["tipDeBien"].Value = 0;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            dgv.Rows.RemoveAt(row.Index);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ActualizarMonto(dgv.Rows[e.RowIndex]);
        }

        private void FrmRetirosPresuntosFavorDuenos_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormRetirosPresuntosFavorDuenos = null;
        }

        #endregion

        #region Metodos

        private void CargarValores()
        {
            try
            {
                // The combo list must be the column's DataSource before rows receive a personaId,
                // because a cell value not in the list raises the grid's DataError.
                var socios = CompSocietBll.ObtenerSocioDistinct(Program.Contribuyente.Id)
                                          .Select(p => new ComboBoxItem(p.IdPersona, p.RutFormat + " - " + p.NombrePersona)).ToList();
                ((DataGridViewComboBoxColumn)dgv.Columns["personaId"]).DataSource = socios;

                dgv.Rows.Clear();
                foreach (SqlRow fila in SqlZ.GetAll("ShrT_RetirosPresuntos"))
                {
                    // Rows of persons no longer partners are dropped by the 1909 transfer, so
                    // they are not shown either.
                    if (socios.All(p => p.Value != fila.GetInt("personaId"))) continue;
                    DataGridViewRow row = dgv.Rows[dgv.Rows.Add()];
                    row.Cells["personaId"].Value = fila.GetInt("personaId");
                    row.Cells["mesUtiliz"].Value = fila.GetInt("mesUtiliz");
                    row.Cells["descripci"].Value = fila.GetStr("descripci");
                    row.Cells["tipDeBien"].Value = fila.GetInt("tipDeBien");
                    row.Cells["monBenAfe"].Value = Gen.Format(fila.GetLng("monBenAfe"), "numero");
                    // montoAct is derived and never stored. It is recomputed here from the month
                    // and benefit just set.
                    ActualizarMonto(row);
                }
            }
            catch (SelnoRixException)
            {
                // The exception is already wrapped, so it is rethrown as is. Any other exception
                // is logged by the "WIN" policy and wrapped with the generic message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Updated amount = benefit × CPI factor of the month of use, rounded away from zero.
        /// </summary>
        private void ActualizarMonto(DataGridViewRow row)
        {
            // An empty month counts as 0, which gives no factor and a blank updated amount.
            int mes = Convert.ToInt32(row.Cells["mesUtiliz"].Value ?? 0);
            // The factor is always taken for year 2022. SingleOrDefault gives null when none is
            // found, which leaves the amount blank, and it throws if more than one factor matches.
            var factor = mes == 0 ? null : FactorBll.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, mes).SingleOrDefault();
            // For example, 1,000,000 × 1.0235 = 1,023,500, and 250 × 1.002 = 250.5 rounds to 251,
            // not to the even 250.
            row.Cells["montoAct"].Value = factor == null ? "" :
                Gen.Format((long)Math.Round(Gen.GetNum(row.Cells["monBenAfe"].Value) * factor.Valor, 0, MidpointRounding.AwayFromZero), "numero");
        }

        /// <summary>
        /// Each row needs the partner, the month of use, the kind of asset (the 1909 return files
        /// the benefit by it) and a benefit above zero.
        /// </summary>
        private bool ValidarDatos()
        {
            // tipDeBien has two rules: dif "0" rejects the placeholder set by btnAgregar_Click,
            // and req rejects an empty cell.
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, "personaId", "", "Debe seleccionar el socio o accionista."),
                new DgvColVal(DgvColVal.TipoReq.req, "mesUtiliz", "", "Debe seleccionar el mes de utilización."),
                new DgvColVal(DgvColVal.TipoReq.dif, "tipDeBien", "0", "Debe seleccionar el tipo de bien."),
                new DgvColVal(DgvColVal.TipoReq.req, "tipDeBien", "", "Debe seleccionar el tipo de bien.")
            };
            if (!Gen.ValidarDgv(dgv, lstVal)) return false;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Dots and commas are taken as thousands separators and removed before parsing, so
                // "1.234.567" gives 1234567. Checking stops at the first bad row.
                string texto = Gen.GetStr(row.Cells["monBenAfe"].Value).Replace(".", "").Replace(",", "");
                long monto;
                if (!long.TryParse(texto, out monto) || monto <= 0)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["monBenAfe"].Index, "El beneficio afecto debe ser mayor a cero.");
            }
            return true;
        }

        private void Guardar()
        {
            // This commits the cell still being edited, so validation and saving read its value
            // and CellEndEdit updates montoAct.
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // The table is replaced by the grid contents. Rows skipped in CargarValores for
                // persons no longer partners are not re-inserted, so saving deletes them.
                SqlZ.ExcQry("DELETE FROM ShrT_RetirosPresuntos");
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    SqlZ.AddPar("personaId", Convert.ToInt32(row.Cells["personaId"].Value));
                    SqlZ.AddPar("mesUtiliz", Convert.ToInt32(row.Cells["mesUtiliz"].Value));
                    SqlZ.AddPar("descripci", Gen.GetStr(row.Cells["descripci"].Value));
                    SqlZ.AddPar("tipDeBien", Convert.ToInt32(row.Cells["tipDeBien"].Value));
                    SqlZ.AddPar("monBenAfe", Gen.GetNum(row.Cells["monBenAfe"].Value));
                    SqlZ.Insert("ShrT_RetirosPresuntos");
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
