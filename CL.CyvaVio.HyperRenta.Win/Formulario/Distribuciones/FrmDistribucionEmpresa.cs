using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones
{
    /// <summary>
    /// Distributions of the year: withdrawals by partners (DistribucionRetiroBll) on the first
    /// tab, and dividends to shareholders on the second, where FrmDistDividendo is shown.
    /// </summary>
    public partial class FrmDistribucionEmpresa : FormBase
    {
        #region Atributos

        /// <summary>
        /// Ids of stored withdrawals removed from the grid, deleted on the next save.
        /// </summary>
        private readonly List<int> _idFilasEliminadas = new List<int>();

        private FrmDistDividendo _frmDistDividendo;

        #endregion

        #region Constructor

        public FrmDistribucionEmpresa()
        {
            InitializeComponent();
            dgvRetiros.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvCalCol(90, "Fecha", "Fecha", new DgvCalColTag("01-01-2022", "31-12-2022"), false, Gen.GetStyle("center")),
                Gen.DgvCbbCol(260, "Socio", "IdPersona", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")),
                Gen.DgvCbbCol(200, "Concepto", "TipoConcepto", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")),
                Gen.DgvTxtCol(120, "Monto histórico", "MontoHist", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Monto actualizado", "MontoAct", new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true)),
                Gen.DgvChkCol(90, "Imputar ISFUT", "ImputarIsfut"));
            // The Id column stays hidden; it is read when a row is deleted or saved.
            dgvRetiros.Columns["Id"].Visible = false;
        }

        #endregion

        #region Eventos

        private void FrmDistribucionEmpresa_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvRetiros);
            Ejecutar(() =>
            {
                ((DataGridViewComboBoxColumn)dgvRetiros.Columns["IdPersona"]).DataSource =
                    CompSocietBll.ObtenerSocioDistinct(Program.Contribuyente.Id)
                                 .Select(p => new ComboBoxItem(p.IdPersona, p.RutFormat + " - " + p.NombrePersona)).ToList();
                ((DataGridViewComboBoxColumn)dgvRetiros.Columns["TipoConcepto"]).DataSource =
                    ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.TipoConceptoRetiroDist, null)
                                .Select(p => new ComboBoxItem(p.ParRegistro.GetValueOrDefault(), p.ParGlosaLarga)).ToList();
                CargarRetiros();
            });
        }

        private void tabDividendos_Enter(object sender, EventArgs e)
        {
            // The dividend form is built once, on the first entry to the tab, and later entries
            // reuse it.
            if (_frmDistDividendo != null) return;
            // TopLevel must be false for a Form to be added to another control's Controls
            // collection.
            _frmDistDividendo = new FrmDistDividendo
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill
            };
            tabDividendos.Controls.Add(_frmDistDividendo);
            _frmDistDividendo.Show();
        }

        private void dgvRetiros_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ActualizarMonto(dgvRetiros.Rows[e.RowIndex]);
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            int i = dgvRetiros.Rows.Add();
            // Id 0 marks the row as new. The checkbox starts false so the save never reads a null
            // there.
            dgvRetiros.Rows[i].Cells["Id"].Value = 0;
            dgvRetiros.Rows[i].Cells["ImputarIsfut"].Value = false;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvRetiros.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            int id = Convert.ToInt32(row.Cells["Id"].Value ?? 0);
            // Rows with Id 0 were never stored, so only stored Ids are queued for deletion.
            if (id != 0) _idFilasEliminadas.Add(id);
            dgvRetiros.Rows.RemoveAt(row.Index);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDistribucionEmpresa_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the menu's reference lets the menu open a new instance after this one
            // closes.
            Program.FormMenu.FormDistribucionEmpresa = null;
        }

        #endregion

        #region Metodos

        private void CargarRetiros()
        {
            dgvRetiros.Rows.Clear();
            // Pending deletions belong to the rows just discarded, so they are dropped with them.
            _idFilasEliminadas.Clear();
            foreach (var dto in DistribucionRetiroBll.ObtenerDistribucionRetiro())
                dgvRetiros.Rows.Add(dto.Id, dto.Fecha, dto.IdPersona, dto.TipoConcepto,
                                    Gen.Format(dto.MontoHist, "numero"), Gen.Format(dto.MontoAct, "numero"), dto.ImputarIsfut);
        }

        /// <summary>
        /// The updated amount is the historical one readjusted by the CPI from its date.
        /// </summary>
        private void ActualizarMonto(DataGridViewRow row)
        {
            DateTime? fecha = LeerFecha(row.Cells["Fecha"].Value);
            // An unreadable date leaves the updated amount blank instead of computing it.
            row.Cells["MontoAct"].Value = fecha == null ? "" :
                Gen.Format(FuncionesFormulario.MontoActualizadoIPC(fecha.Value, Gen.GetNum(row.Cells["MontoHist"].Value)), "numero");
        }

        private static DateTime? LeerFecha(object valor)
        {
            // The calendar cell may hold a DateTime or text; text is accepted only in day-first
            // formats with '-' or '/'.
            if (valor is DateTime) return (DateTime)valor;
            DateTime fecha;
            if (DateTime.TryParseExact(Gen.GetStr(valor), new[] { "dd-MM-yyyy", "dd/MM/yyyy", "d-M-yyyy", "d/M/yyyy" },
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return null;
        }

        /// <summary>
        /// The Bll stores the date, the partner, the concept and both amounts of every row; the
        /// date falls in the commercial year and the amount is above zero.
        /// </summary>
        private bool ValidarDatos()
        {
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, "Fecha", "", "Debe ingresar la fecha del retiro."),
                new DgvColVal(DgvColVal.TipoReq.req, "IdPersona", "", "Debe seleccionar el socio."),
                new DgvColVal(DgvColVal.TipoReq.req, "TipoConcepto", "", "Debe seleccionar el concepto.")
            };
            if (!Gen.ValidarDgv(dgvRetiros, lstVal)) return false;

            foreach (DataGridViewRow row in dgvRetiros.Rows)
            {
                DateTime? fecha = LeerFecha(row.Cells["Fecha"].Value);
                // The fixed year matches the calendar column range set in the constructor,
                // 01-01-2022 to 31-12-2022; both must change together.
                if (fecha == null || fecha.Value.Year != 2022)
                    return Gen.MsgValDgv(dgvRetiros, row.Index, dgvRetiros.Columns["Fecha"].Index, "La fecha debe corresponder al año comercial 2022.");

                // Both separators are stripped before parsing, so "1.250.000" is read as 1250000.
                // Empty or non-numeric text fails the parse and is rejected like zero.
                string texto = Gen.GetStr(row.Cells["MontoHist"].Value).Replace(".", "").Replace(",", "");
                long monto;
                if (!long.TryParse(texto, out monto) || monto <= 0)
                    return Gen.MsgValDgv(dgvRetiros, row.Index, dgvRetiros.Columns["MontoHist"].Index, "El monto del retiro debe ser mayor a cero.");
            }
            return true;
        }

        private void Guardar()
        {
            // This commits the cell still being edited, so validation and the save read its value
            // and CellEndEdit recomputes the updated amount.
            dgvRetiros.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            if (!Program.FormMenu.CierraFormularioActivos(this, true)) return;

            Ejecutar(() =>
            {
                var lst = new List<DistribucionRetiroDto>();
                foreach (DataGridViewRow row in dgvRetiros.Rows)
                {
                    // A null date cannot reach here, because ValidarDatos returns false for any
                    // row whose date does not parse.
                    DateTime fecha = LeerFecha(row.Cells["Fecha"].Value).Value;
                    int idPersona = Convert.ToInt32(row.Cells["IdPersona"].Value);
                    // A withdrawal belongs to the partner's entry in the composition in force
                    // on its date.
                    var socAcc = CompSocietBll.ExisteSocAccByIdFecha(Program.Contribuyente.Id, idPersona, fecha);
                    if (socAcc == null)
                    {
                        Gen.MsgValDgv(dgvRetiros, row.Index, dgvRetiros.Columns["IdPersona"].Index,
                                      "El socio no forma parte de la composición societaria vigente a la fecha del retiro.");
                        // Leaving the lambda here stores nothing: the whole list is saved only
                        // after every row has found its partner entry.
                        return;
                    }
                    long montoHist = Gen.GetNum(row.Cells["MontoHist"].Value);
                    // MontoAct is recomputed from the date and the historical amount rather than
                    // read back from the grid cell.
                    lst.Add(new DistribucionRetiroDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value ?? 0),
                        Fecha = fecha,
                        IdPersona = idPersona,
                        IdSocAcc = socAcc.IdSocAcc,
                        TipoConcepto = Convert.ToInt32(row.Cells["TipoConcepto"].Value),
                        MontoHist = montoHist,
                        MontoAct = FuncionesFormulario.MontoActualizadoIPC(fecha, montoHist),
                        ImputarIsfut = Convert.ToBoolean(row.Cells["ImputarIsfut"].Value ?? false)
                    });
                }

                // The sum is zero only when every row carries Id 0, which includes an empty grid.
                // Such a save is audited as Ingresar even if stored rows were deleted in it. Any
                // stored row makes it Modificar.
                bool esInsert = lst.Sum(p => p.Id) == 0;
                DistribucionRetiroBll.GuardarDistribucionRetiro(lst, _idFilasEliminadas);

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.RETDIV,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.RETDIV_Retiro,
                    TipoAccion = esInsert ? (int)ConstantesAuditoria.TipoAccion.Ingresar : (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                });

                // Reloading shows the stored rows with their Ids and empties the deletion list.
                // Without it, a second save would send the same new rows again with Id 0.
                CargarRetiros();
                Automatizacion.ActualizacionGeneral();
                Program.FormMenu.ReloadRli(this);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
