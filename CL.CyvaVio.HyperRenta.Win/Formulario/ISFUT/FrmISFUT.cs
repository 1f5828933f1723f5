using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT
{
    /// <summary>
    /// Pago de ISFUT determinado en el formulario 50: each payment as declared (payment date,
    /// profit subjected to the tax and IDPC credits), with the tax and the amount paid worked out
    /// as in IsfutDto. The declared amounts are used without readjustment, unlike the
    /// user-calculated screen; both keep ShrT_IsfutDetalle and ShrT_IsfutGeneral, which the RLI
    /// engine reads.
    /// </summary>
    public partial class FrmISFUT : FormBase
    {
        /// <summary>
        /// Payments made from 1 January up to the form 22 deadline of the following year.
        /// </summary>
        private static readonly DateTime FechaMinima = new DateTime(2022, 1, 1);
        /// <summary>
        /// Both limits are inclusive: ValidarFilas rejects only dates before FechaMinima or after
        /// FechaMaxima.
        /// </summary>
        private static readonly DateTime FechaMaxima = new DateTime(2022, 4, 29);

        public FrmISFUT()
        {
            InitializeComponent();
            // The first four columns are input; the last four are read-only and filled by
            // Recalcular. Column names are the cell keys used by Load, Calculo, Recalcular,
            // ValidarFilas and Guardar.
            dgvIsfut.Columns.AddRange(
                Gen.DgvTxtCol(90, "Fecha Pago", "diaPago", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(120, "Utilidad Acogida", "utilidadAcogida", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Crédito IDPC s/Dev.", "idpcSinDev", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Crédito IDPC c/Dev.", "idpcConDev", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Base Imponible", "basInc", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(120, "ISFUT 30%", "isfTas", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(120, "Crédito IDPC", "creIdp", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(120, "ISFUT Pagado", "isfPag", true, Gen.GetStyle("right", true)));
        }

        #region Eventos

        private void FrmISFUT_Load(object sender, EventArgs e)
        {
            // Only the input cells are loaded; Recalcular derives the rest.
            foreach (SqlRow r in SqlZ.GetAll("ShrT_IsfutDetalle"))
                dgvIsfut.Rows.Add(r.GetStr("diaPago"), Gen.Format(r.GetLng("utilidadAcogida")), Gen.Format(r.GetLng("idpcSinDev")), Gen.Format(r.GetLng("idpcConDev")));
            Recalcular();
        }

        private void FrmISFUT_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference only while it still points to this instance.
            if (Program.FormMenu.FormISFUT == this)
                Program.FormMenu.FormISFUT = null;
        }

        private void dgvIsfut_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Recalcular();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // A new row starts at FechaMinima with empty amounts. Its empty profit fails
            // validation until it is filled, and a second new row repeats the date.
            dgvIsfut.Rows.Add(((DateTime?)FechaMinima).ToDateStr(), "", "", "");
            Recalcular();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvIsfut.GetSelectedRow();
            if (row == null) return;
            dgvIsfut.Rows.Remove(row);
            Recalcular();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Both Recalcular and Guardar build their figures here from the displayed input cells, so
        /// the grid and the stored rows agree.
        /// </summary>
        private static IsfutDto Calculo(DataGridViewRow row)
        {
            return new IsfutDto(Gen.GetNum(row.Cells["utilidadAcogida"].Value), Gen.GetNum(row.Cells["idpcSinDev"].Value), Gen.GetNum(row.Cells["idpcConDev"].Value));
        }

        /// <summary>
        /// Fills the computed columns of every row and the totals.
        /// </summary>
        private void Recalcular()
        {
            // The totals cover every row, including rows that would fail validation.
            long totBase = 0, totPagado = 0;
            foreach (DataGridViewRow row in dgvIsfut.Rows)
            {
                var isfut = Calculo(row);
                row.Cells["basInc"].Value = isfut.BasInc.ToString("N0");
                row.Cells["isfTas"].Value = isfut.IsfTas.ToString("N0");
                row.Cells["creIdp"].Value = isfut.CreIdp.ToString("N0");
                row.Cells["isfPag"].Value = isfut.IsfPag.ToString("N0");
                totBase += isfut.BasInc;
                totPagado += isfut.IsfPag;
            }
            lblTotales.Text = "Base imponible total: " + totBase.ToString("N0") + "    ISFUT pagado total: " + totPagado.ToString("N0");
        }

        /// <summary>
        /// Each payment needs its own date within the payment period, a profit greater than zero
        /// and credits of zero or more.
        /// </summary>
        private bool ValidarFilas()
        {
            bool valido = true;
            var fechas = new List<DateTime>();
            foreach (DataGridViewRow row in dgvIsfut.Rows)
            {
                // A missing or unreadable date fails the range check.
                var fecha = row.Cells["diaPago"].Value.ToDateFromStr();
                row.Cells["diaPago"].ErrorText = fecha == null || fecha < FechaMinima || fecha > FechaMaxima
                    ? "La fecha de pago debe estar entre el " + ((DateTime?)FechaMinima).ToDateStr() + " y el " + ((DateTime?)FechaMaxima).ToDateStr() + "."
                    : fechas.Contains(fecha.Value) ? "No se puede repetir la fecha de pago." : "";
                if (fecha != null) fechas.Add(fecha.Value);
                foreach (var col in new[] { "utilidadAcogida", "idpcSinDev", "idpcConDev" })
                {
                    // Dots and commas are both dropped as group marks, so "1.234.567" reads
                    // 1234567 and amounts are whole numbers.
                    string texto = Gen.GetStr(row.Cells[col].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    // An empty credit counts as valid and an empty profit does not. Profit must be
                    // above zero, and credits must be zero or more.
                    bool ok = texto == "" ? col != "utilidadAcogida" : long.TryParse(texto, out monto) && (col == "utilidadAcogida" ? monto > 0 : monto >= 0);
                    row.Cells[col].ErrorText = ok ? "" : col == "utilidadAcogida" ? "La utilidad acogida debe ser mayor a cero." : "El crédito debe ser un número entero mayor o igual a cero.";
                }
                // A row is invalid if any of its cells carries error text, the date cell included.
                foreach (DataGridViewCell celda in row.Cells)
                    if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            // Commits the cell being edited, so its value is validated and saved.
            dgvIsfut.EndEdit();
            if (!ValidarFilas()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                // The payments are replaced as a whole, as the user-calculated screen does.
                SqlZ.ExcQry("DELETE FROM ShrT_IsfutGeneral");
                SqlZ.ExcQry("DELETE FROM ShrT_IsfutDetalle");
                // These are sums over all rows, stored in ShrT_IsfutGeneral. The ISFUT paid total
                // also goes to the RLI lines.
                long rebajaStutRai = 0, rebajaSacSinDev = 0, rebajaSacConDev = 0, rebajaRexSumaRLI = 0;
                foreach (DataGridViewRow row in dgvIsfut.Rows)
                {
                    var isfut = Calculo(row);
                    // The validated date is parsed and written back in the standard text form.
                    SqlZ.AddPar("diaPago", row.Cells["diaPago"].Value.ToDateFromStr().ToDateStr());
                    SqlZ.AddPar("utilidadAcogida", isfut.UtiAco);
                    SqlZ.AddPar("idpcSinDev", isfut.SinDev);
                    SqlZ.AddPar("idpcConDev", isfut.ConDev);
                    SqlZ.Insert("ShrT_IsfutDetalle");
                    rebajaStutRai += isfut.UtiAco;
                    rebajaSacSinDev += isfut.SinDev;
                    rebajaSacConDev += isfut.ConDev;
                    rebajaRexSumaRLI += isfut.IsfPag;
                }
                SqlZ.AddPar("rebajaStutRai", rebajaStutRai);
                SqlZ.AddPar("rebajaSacSinDev", rebajaSacSinDev);
                SqlZ.AddPar("rebajaSacConDev", rebajaSacConDev);
                SqlZ.AddPar("rebajaRexSumaRLI", rebajaRexSumaRLI);
                SqlZ.Insert("ShrT_IsfutGeneral");

                // Same RLI lines as the user-calculated screen receive the ISFUT paid.
                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                    Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "IsfutPagadoDurante2020"));
                // Under 14 D3 the total goes to the node and to its mirror. A regime that matches
                // neither check saves the tables but updates no RLI line.
                if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                {
                    Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "Pago30PorcientoIsfut"));
                    Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "Pago30PorcientoIsfutMirror"));
                }
                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = 11,
                    TipoFuncionalidad = 70,
                    TipoAccion = 2,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                });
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
