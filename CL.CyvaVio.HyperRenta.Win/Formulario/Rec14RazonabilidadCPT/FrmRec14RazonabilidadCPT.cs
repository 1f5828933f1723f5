using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Rec14RazonabilidadCPT
{
    /// <summary>
    /// Recuadro 14 del F22, razonabilidad del capital propio tributario: every code of box 14 as
    /// MaTraspasoF22Bll.Recuadro14 works it out. Six codes are not derived from other registers;
    /// their amounts are entered here and kept in ShrT_Recuadro14, where Recuadro14 reads them.
    /// </summary>
    public partial class FrmRec14RazonabilidadCPT : FormBase
    {
        /// <summary>
        /// Codes entered by the user: the box 14 property and the key its amount is stored under.
        /// </summary>
        private static readonly Dictionary<string, long> CodigosIngreso = new Dictionary<string, long>
        {
            { "Cod893", (long)Recuadro12And14.Rtl_Pos_Tributaria_sgte_ejercicio },
            { "Cod894", (long)Recuadro12And14.Rtl_Neg_Tributaria_sgte_ejercicio },
            { "Cod1186", (long)Recuadro12And14.Utilidades_ajustada_disminuida_en_refut },
            { "Cod1187", (long)Recuadro12And14.Rtl_Pos_Perd_Ejer },
            { "Cod1189", (long)Recuadro12And14.Cre_Imp_Art42n2_Inc6_Lir_Dis3_Ley_21210 },
            { "Cod1190", (long)Recuadro12And14.Cre_Banco_Terceros_Exterior_Art42n2_Inc7_Lir_21210 }
        };

        /// <summary>
        /// The box as last worked out, which the print reads.
        /// </summary>
        private Recuadro14Dto recuadro;

        public FrmRec14RazonabilidadCPT()
        {
            InitializeComponent();
            // The hidden Propiedad column holds the Recuadro14Dto property name. It is the key
            // into CodigosIngreso when validating and saving.
            dgvRecuadro.Columns.AddRange(
                Gen.DgvTxtCol(5, "Propiedad", "Propiedad", true),
                Gen.DgvTxtCol(90, "Código", "Codigo", true, Gen.GetStyle("center", true)),
                Gen.DgvTxtCol(160, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(160, "Origen", "Origen", true, Gen.GetStyle(true)));
            dgvRecuadro.Columns["Propiedad"].Visible = false;
        }

        #region Eventos

        private void FrmRec14RazonabilidadCPT_Load(object sender, EventArgs e)
        {
            MostrarRecuadro(MaTraspasoF22Bll.Recuadro14());
        }

        private void FrmRec14RazonabilidadCPT_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference only if it still points to this instance, so closing an
            // older form does not drop a newer one.
            if (Program.FormMenu.FormRec14RazonabilidadCPT == this)
                Program.FormMenu.FormRec14RazonabilidadCPT = null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Prints the box from the last MostrarRecuadro, so edits not yet saved are not
            // printed.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.ImpRecuadro14, Recuadro14 = new List<Recuadro14Dto> { recuadro } }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// One row per code; only the codes entered by the user can be edited. Codes 645 and 646
        /// (the result) come last.
        /// </summary>
        private void MostrarRecuadro(Recuadro14Dto recuadro)
        {
            this.recuadro = recuadro;
            dgvRecuadro.Rows.Clear();
            // Every public long property whose name starts with "Cod" becomes a row, so a new such
            // property on Recuadro14Dto shows up without changes here. OrderBy is stable: the
            // other codes keep reflection order and only 645 and 646 move last.
            var props = typeof(Recuadro14Dto).GetProperties().Where(p => p.Name.StartsWith("Cod") && p.PropertyType == typeof(long))
                .OrderBy(p => p.Name == "Cod645" || p.Name == "Cod646" ? 1 : 0);
            foreach (var prop in props)
            {
                bool ingreso = CodigosIngreso.ContainsKey(prop.Name);
                // Substring(3) drops the "Cod" prefix, so "Cod893" shows as code 893.
                int i = dgvRecuadro.Rows.Add(prop.Name, prop.Name.Substring(3), ((long)prop.GetValue(recuadro)).ToString("N0"), ingreso ? "Ingreso usuario" : "Calculado");
                // Computed codes cannot be edited. Only the six keys in CodigosIngreso are saved.
                dgvRecuadro.Rows[i].ReadOnly = !ingreso;
                if (!ingreso) dgvRecuadro.Rows[i].DefaultCellStyle = Gen.GetStyle("left", true);
            }
            lblResultado.Text = "Resultado: código 645 = " + recuadro.Cod645.ToString("N0") + "    código 646 = " + recuadro.Cod646.ToString("N0");
        }

        /// <summary>
        /// Box amounts are entered without sign (the box applies it), so each must be a whole
        /// number of zero or more.
        /// </summary>
        private bool ValidarMontos()
        {
            // Every input row is checked rather than stopping at the first error. Each bad cell is
            // marked, and the mark is cleared once the cell is valid.
            bool valido = true;
            foreach (DataGridViewRow row in dgvRecuadro.Rows)
            {
                if (!CodigosIngreso.ContainsKey(Gen.GetStr(row.Cells["Propiedad"].Value))) continue;
                row.Cells["Monto"].ErrorText = LeerMonto(Gen.GetStr(row.Cells["Monto"].Value)) != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                if (row.Cells["Monto"].ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            // Commits the cell being edited so validation and save see its value.
            dgvRecuadro.EndEdit();
            if (!ValidarMontos()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                foreach (DataGridViewRow row in dgvRecuadro.Rows)
                {
                    long codigo;
                    // Each key's stored rows are replaced by one row, even when the amount is 0.
                    // Other keys in ShrT_Recuadro14 are left untouched. codigo is added again
                    // because both the delete and the insert use it.
                    if (!CodigosIngreso.TryGetValue(Gen.GetStr(row.Cells["Propiedad"].Value), out codigo)) continue;
                    SqlZ.AddPar("codigo", codigo);
                    SqlZ.ExcQry("DELETE FROM ShrT_Recuadro14 WHERE codigo = @codigo");
                    SqlZ.AddPar("codigo", codigo);
                    SqlZ.AddPar("monto", Gen.GetNum(row.Cells["Monto"].Value));
                    SqlZ.Insert("ShrT_Recuadro14");
                }
                // Works the box out again so the computed codes, 645 and 646, and the print
                // reflect the amounts just saved.
                MostrarRecuadro(MaTraspasoF22Bll.Recuadro14());
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                // Already wrapped. It is rethrown as is so it is not wrapped twice. Any other
                // error is logged under the "WIN" policy and wrapped with the generic message.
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
