using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.ControlRentasRetiradas;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Control of income withdrawn from companies that ended their business while the
    /// adjudication is pending (ShrT_ControlRentasRetiradas). The engine adds to the registers
    /// only the rows marked as adjudicated.
    /// </summary>
    public partial class FrmControlRentasRetiradas : FormBase
    {
        #region Constructor

        public FrmControlRentasRetiradas()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(100, "RUT Empresa", "rutEmp", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(200, "Nombre Empresa", "nomEmp", 100));
            // The names in column 0 of ColumnasMontos become the grid column names. They must
            // match the keys in Montos and the names read in Guardar, or the cell lookups throw.
            // difDep has no field here, so it is left out.
            var columnas = FrmMovimientosRREporReorganizaciones.ColumnasMontos;
            for (int i = 0; i < columnas.GetLength(0); i++)
                if (columnas[i, 0] != "difDep")
                    dgv.Columns.Add(Gen.DgvTxtCol(110, columnas[i, 1], columnas[i, 0], new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")));
            dgv.Columns.Add(Gen.DgvChkCol(80, "Adjudicado", "adjudi"));
        }

        #endregion

        #region Eventos

        private void FrmControlRentasRetiradas_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            CargarValores();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            int i = dgv.Rows.Add();
            // A new row starts unticked, so it is not adjudicated until checked.
            dgv.Rows[i].Cells["adjudi"].Value = false;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // The row is removed only from the grid; stored data changes when Guardar sends the
            // whole grid.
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

        private void FrmControlRentasRetiradas_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the menu's reference to this closed form.
            Program.FormMenu.FormControlRentasRetiradas = null;
        }

        #endregion

        #region Metodos

        private void CargarValores()
        {
            try
            {
                // Cleared first so a reload does not duplicate rows.
                dgv.Rows.Clear();
                foreach (var dto in ControlRentasRetiradasDal.GetLstValores())
                {
                    DataGridViewRow row = dgv.Rows[dgv.Rows.Add()];
                    row.Cells["rutEmp"].Value = dto.RutEmp;
                    row.Cells["nomEmp"].Value = dto.NomEmp;
                    foreach (var monto in Montos(dto))
                        row.Cells[monto.Key].Value = Gen.Format(monto.Value, "numero");
                    row.Cells["adjudi"].Value = dto.Adjudi;
                }
            }
            catch (SelnoRixException)
            {
                // Exceptions already wrapped pass through unchanged; any other exception is logged
                // under the WIN policy and rethrown with the generic message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// The amounts of a row by column name, in the order of the grid.
        /// </summary>
        private static Dictionary<string, long> Montos(ControlRentasRetiradasDto dto)
        {
            // Every key must name an existing grid column, because CargarValores writes each one
            // with row.Cells[key].
            return new Dictionary<string, long>
            {
                { "renAfe", dto.RenAfe }, { "renRap", dto.RenRap }, { "renPer", dto.RenPer }, { "excDis", dto.ExcDis },
                { "utiAfe", dto.UtiAfe }, { "renGen", dto.RenGen }, { "renExe", dto.RenExe }, { "otrRen", dto.OtrRen },
                { "ingRen", dto.IngRen }, { "nr19sd", dto.Nr19sd }, { "nr19cd", dto.Nr19cd }, { "nr20sd", dto.Nr20sd },
                { "nr20cd", dto.Nr20cd }, { "suReSd", dto.SuReSd }, { "suReCd", dto.SuReCd }, { "crIp17", dto.CrIp17 },
                { "ac16sd", dto.Ac16sd }, { "ac16cd", dto.Ac16cd }, { "crIp16", dto.CrIp16 }, { "creImp", dto.CreImp },
                { "salTot", dto.SalTot }
            };
        }

        /// <summary>
        /// Each company needs a valid RUT and a name, and appears once; amounts are whole numbers.
        /// </summary>
        private bool ValidarDatos()
        {
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.rut, "rutEmp", "El RUT de la empresa no es válido."),
                new DgvColVal(DgvColVal.TipoReq.req, "nomEmp", "", "Debe ingresar el nombre de la empresa.")
            };
            if (!Gen.ValidarDgv(dgv, lstVal)) return false;

            var ruts = new HashSet<string>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // RUTs are compared after Gen.FormatRut, the same form Guardar stores, so the same
                // company typed in two formats counts as already entered.
                if (!ruts.Add(Gen.FormatRut(row.Cells["rutEmp"].Value)))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["rutEmp"].Index, "La empresa ya fue ingresada.");

                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    // Every other column is an amount.
                    if (col.Name == "rutEmp" || col.Name == "nomEmp" || col.Name == "adjudi") continue;
                    // Displayed amounts carry separators, so '.' and ',' are removed before
                    // parsing: "1.234.567" parses as 1234567. An empty cell passes, and a leading
                    // minus is accepted.
                    string texto = Gen.GetStr(row.Cells[col.Index].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    if (texto != "" && !long.TryParse(texto, out monto))
                        return Gen.MsgValDgv(dgv, row.Index, col.Index, "El monto debe ser un número entero.");
                }
            }
            return true;
        }

        private void Guardar()
        {
            // Commits the cell being edited so its value is validated and saved.
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            // Confirmation is asked only after the data passes validation.
            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                var lst = new List<ControlRentasRetiradasDto>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    Func<string, long> m = col => Gen.GetNum(row.Cells[col].Value);
                    lst.Add(new ControlRentasRetiradasDto
                    {
                        RutEmp = Gen.FormatRut(row.Cells["rutEmp"].Value),
                        NomEmp = Gen.GetStr(row.Cells["nomEmp"].Value),
                        RenAfe = m("renAfe"), RenRap = m("renRap"), RenPer = m("renPer"), ExcDis = m("excDis"),
                        UtiAfe = m("utiAfe"), RenGen = m("renGen"), RenExe = m("renExe"), OtrRen = m("otrRen"),
                        IngRen = m("ingRen"), Nr19sd = m("nr19sd"), Nr19cd = m("nr19cd"), Nr20sd = m("nr20sd"),
                        Nr20cd = m("nr20cd"), SuReSd = m("suReSd"), SuReCd = m("suReCd"), CrIp17 = m("crIp17"),
                        Ac16sd = m("ac16sd"), Ac16cd = m("ac16cd"), CrIp16 = m("crIp16"), CreImp = m("creImp"),
                        SalTot = m("salTot"),
                        Adjudi = Convert.ToBoolean(row.Cells["adjudi"].Value ?? false)
                    });
                }

                ControlRentasRetiradasDal.Guardar(lst);

                // The audit record is written only after the save returns. A failure in either
                // goes to the catch, and no success message is shown.
                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.CONTROLRENRET,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.CONTROLRENRET,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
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
