using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    /// <summary>
    /// Template of the RLI lines for provisioned expenses paid in the year (AGP_PROV_R_PAG_MODAL
    /// and AGP_PROV_R_PAG_ESPECIAL, which keep the same rows): each payment with its provision
    /// year, provisioned balance, payment date and amount, updated by the CPI factor of its
    /// month. Loads and saves through GastosProvisionadosBll; the saved updated amounts become
    /// the line's amount. Under AGP_PROV_R_PAG_MODAL a payment can be tied to the owed add-back
    /// it pays, whose balance the save lowers.
    /// </summary>
    public partial class FrmAGPPROVRPAG : FormBase
    {
        #region Propiedades

        /// <summary>
        /// The RLI line that opened the template; must be set before Load.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }

        /// <summary>
        /// Rows as read; a saved row keeps its partner imputations.
        /// </summary>
        private List<AgregadosPagProvDto> _gastos = new List<AgregadosPagProvDto>();

        /// <summary>
        /// Ids of stored rows deleted since the last save.
        /// </summary>
        private List<int> _eliminados = new List<int>();

        #endregion

        #region Constructores

        public FrmAGPPROVRPAG()
        {
            InitializeComponent();
            dgvGastos.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(80, "Año Provisión", "AnnioProv", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(220, "Descripción", "Descripcion", false),
                Gen.DgvTxtCol(120, "Saldo Provisión", "SaldoProv", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(90, "Fecha Pago", "FechaPago", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(120, "Monto Pagado", "MontoPagado", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Monto Pagado Actualizado", "MontoPagadoAct", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(5, "Id Agregado", "IdAgregadoAdeudado", true));
            dgvGastos.Columns["Id"].Visible = false;
            dgvGastos.Columns["IdAgregadoAdeudado"].Visible = false;
        }

        #endregion

        #region Eventos

        private void FrmAGPPROVRPAG_Load(object sender, EventArgs e)
        {
            lblTitulo.Text = ContextoFrm.NombreNodo.ToUpper();
            btnAsociar.Visible = ContextoFrm.Plantilla_Id == (int)Constantes.TipoPlantilla.AGP_PROV_R_PAG_MODAL;
            Ejecutar(() => MostrarGastos(GastosProvisionadosBll.ObtenerGastoProvisionados(ContextoFrm.EstructuraContrib_Id)));
        }

        /// <summary>
        /// A new date or amount paid updates the row's amount by the CPI factor of its month.
        /// </summary>
        private void dgvGastos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var row = dgvGastos.Rows[e.RowIndex];
            if (e.ColumnIndex != row.Cells["FechaPago"].ColumnIndex && e.ColumnIndex != row.Cells["MontoPagado"].ColumnIndex) return;
            Ejecutar(() => row.Cells["MontoPagadoAct"].Value = FuncionesFormulario.MontoActualizadoIPC(row.Cells["FechaPago"].Value.ToDateFromStr(), LeerMonto(Gen.GetStr(row.Cells["MontoPagado"].Value))).ToString("N0"));
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            dgvGastos.Rows.Add(0, "", "", "", "", "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvGastos.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            if (id != 0) _eliminados.Add(id);
            dgvGastos.Rows.Remove(row);
        }

        /// <summary>
        /// Ties the current row to one of the line's owed add-backs, listed with the balance left
        /// after the rows on screen.
        /// </summary>
        private void btnAsociar_Click(object sender, EventArgs e)
        {
            var row = dgvGastos.GetSelectedRow();
            if (row == null) return;
            var filas = dgvGastos.Rows.Cast<DataGridViewRow>().Select(r => new AgregadosPagProvDto { Id = Convert.ToInt32(r.Cells["Id"].Value),
                IdAgregadoAdeudado = (int?)r.Cells["IdAgregadoAdeudado"].Value, MontoPagado = Gen.GetNum(r.Cells["MontoPagado"].Value) }).ToList();
            Ejecutar(() => AsociarAgregado(row, GastosProvisionadosBll.CalculoModalGasProv(ContextoFrm.Estructura_Id, 1, filas, _eliminados.ToList())));
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        private void MostrarGastos(List<AgregadosPagProvDto> gastos)
        {
            _gastos = gastos;
            _eliminados.Clear();
            dgvGastos.Rows.Clear();
            foreach (var g in gastos)
                dgvGastos.Rows.Add(g.Id, g.AnnioProv, g.Descripcion, Gen.Format(g.SaldoProv), g.FechaPago.ToDateStr(),
                    Gen.Format(g.MontoPagado), g.MontoPagadoAct.GetValueOrDefault().ToString("N0"), g.IdAgregadoAdeudado);
        }

        /// <summary>
        /// The add-back chosen in the modal list gives the row its year, description and balance;
        /// the save then lowers that add-back's balance by the payment.
        /// </summary>
        private void AsociarAgregado(DataGridViewRow row, List<AgregadosAdeudadosDto> agregados)
        {
            using (var frm = new FrmAgregadosAdeudados { Agregados = agregados })
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                row.Cells["IdAgregadoAdeudado"].Value = frm.Seleccionado.Id;
                row.Cells["AnnioProv"].Value = frm.Seleccionado.AnnioProvision;
                row.Cells["Descripcion"].Value = frm.Seleccionado.AgrDescripcion;
                row.Cells["SaldoProv"].Value = Gen.Format(frm.Seleccionado.AgrSaldoMonto);
            }
        }

        /// <summary>
        /// Each payment needs a payment date and amounts of zero or more; the provision year, if
        /// given, is a whole number.
        /// </summary>
        private bool ValidarFilas()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvGastos.Rows)
            {
                int anio;
                string texto = Gen.GetStr(row.Cells["AnnioProv"].Value);
                row.Cells["AnnioProv"].ErrorText = texto == "" || int.TryParse(texto, out anio) ? "" : "El año de provisión debe ser un número entero.";
                row.Cells["FechaPago"].ErrorText = row.Cells["FechaPago"].Value.ToDateFromStr() != null ? "" : "Ingrese la fecha de pago.";
                foreach (var col in new[] { "SaldoProv", "MontoPagado" })
                    row.Cells[col].ErrorText = LeerMonto(Gen.GetStr(row.Cells[col].Value)) != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                foreach (DataGridViewCell celda in row.Cells)
                    if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            dgvGastos.EndEdit();
            if (!ValidarFilas()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                var lista = new List<AgregadosPagProvDto>();
                foreach (DataGridViewRow row in dgvGastos.Rows)
                {
                    int id = Convert.ToInt32(row.Cells["Id"].Value);
                    var dto = _gastos.FirstOrDefault(p => p.Id == id && id != 0) ?? new AgregadosPagProvDto { ListaImputacionSocios = new List<CompSocietDto>() };
                    dto.IdAgregadoAdeudado = (int?)row.Cells["IdAgregadoAdeudado"].Value;
                    string anio = Gen.GetStr(row.Cells["AnnioProv"].Value);
                    dto.AnnioProv = anio == "" ? (int?)null : int.Parse(anio);
                    dto.Descripcion = Gen.GetStr(row.Cells["Descripcion"].Value);
                    dto.SaldoProv = Gen.GetNum(row.Cells["SaldoProv"].Value);
                    dto.FechaPago = row.Cells["FechaPago"].Value.ToDateFromStr();
                    dto.MontoPagado = Gen.GetNum(row.Cells["MontoPagado"].Value);
                    dto.MontoPagadoAct = Gen.GetNum(row.Cells["MontoPagadoAct"].Value);
                    lista.Add(dto);
                }

                // The Bll returns null when a payment would leave its owed add-back below zero;
                // nothing is then saved.
                var guardados = GastosProvisionadosBll.GuardarGastoProvisionados(ContextoFrm.EstructuraContrib_Id, lista, _eliminados.ToList());
                if (guardados == null)
                {
                    MessageBox.Show(this, "El monto pagado supera el saldo del agregado adeudado. No se guardaron los cambios.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.RLI,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.RLI_AGP_PROV_R_PAG_MODAL,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = ContextoFrm.NombreNodo
                });

                MostrarGastos(guardados);
                if (Program.FormMenu.FormRli != null)
                    Program.FormMenu.FormRli.RefreshMontoNodo(ContextoFrm.EstructuraContrib_Id);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
