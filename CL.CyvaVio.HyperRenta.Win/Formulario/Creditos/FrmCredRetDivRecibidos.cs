using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    /// <summary>
    /// Entry of the credits on dividends and withdrawals received: one row per receipt, with its
    /// credit against the IDPC and against the final taxes. CredRetDivRecibidosBll stores the rows
    /// and their totals in the structure lines the credit leaf is read from; the tree is then
    /// reloaded.
    /// </summary>
    public partial class FrmCredRetDivRecibidos : Extension.FormPanel
    {
        public CreditosIngDto ContextoFrm { get; set; }

        /// <summary>
        /// Ids of stored rows removed from the grid since the last load or save. They are passed to
        /// the save alongside the remaining rows.
        /// </summary>
        private readonly List<int> _eliminados = new List<int>();

        public FrmCredRetDivRecibidos()
        {
            InitializeComponent();
            // The value order in every Rows.Add must match this column order: Id, Fecha, Detalle,
            // MontoContraIdpc, MontoContraIf.
            dgvCreditos.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvCalCol(90, "Fecha", "Fecha", new DgvCalColTag("01-01-2022", "31-12-2022"), false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(200, "Detalle", "Detalle", 200),
                Gen.DgvTxtCol(110, "Crédito contra IDPC", "MontoContraIdpc", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Crédito contra impuestos finales", "MontoContraIf", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            dgvCreditos.Columns["Id"].Visible = false;
        }

        #region Eventos

        private void FrmCredRetDivRecibidos_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvCreditos);
            lblTitulo.Text = ContextoFrm.Descripcion;
            MostrarLista(CredRetDivRecibidosBll.ObtenerCredRetDivRecibidos());
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // Id 0 marks a row not yet stored. Its Fecha is null, so the required check stops a
            // save until a date is entered.
            dgvCreditos.Rows.Add(0, null, "", "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvCreditos.GetSelectedRow();
            if (row == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            // A row with Id 0 has nothing stored, so it is not recorded for deletion.
            if (id != 0) _eliminados.Add(id);
            dgvCreditos.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        private void MostrarLista(List<CredRetDivRecibidosDto> lista)
        {
            // Reset on every reload, so ids already sent with a save are not sent again.
            _eliminados.Clear();
            dgvCreditos.Rows.Clear();
            foreach (var c in lista)
                dgvCreditos.Rows.Add(c.Id, c.Fecha, c.Detalle, Gen.Format(c.MontoContraIdpc), Gen.Format(c.MontoContraIf));
        }

        private void Guardar()
        {
            // Commits the cell being edited, so its value is validated and read.
            dgvCreditos.EndEdit();
            // Fecha is the only required column. An empty Detalle or empty amounts still pass.
            if (!Gen.ValidarDgv(dgvCreditos, new List<DgvColVal> { new DgvColVal(DgvColVal.TipoReq.req, "Fecha", "", "Debe ingresar la fecha.") }))
                return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                var lista = new List<CredRetDivRecibidosDto>();
                foreach (DataGridViewRow row in dgvCreditos.Rows)
                    lista.Add(new CredRetDivRecibidosDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value),
                        IdContrib = VarGlobal.IdContribuyente,
                        Fecha = row.Cells["Fecha"].Value.ToDateFromStr(),
                        Detalle = Gen.GetStr(row.Cells["Detalle"].Value),
                        MontoContraIdpc = Gen.GetNum(row.Cells["MontoContraIdpc"].Value),
                        MontoContraIf = Gen.GetNum(row.Cells["MontoContraIf"].Value)
                    });
                // The grid is refilled from the list the save returns, and _eliminados is emptied
                // with it.
                MostrarLista(CredRetDivRecibidosBll.GuardarCredRetDivRecibidos(lista, _eliminados));
                // Audited under the RLI module, unlike the property-tax panel.
                Program.FormMenu.FormCreditoImpuesto.IngresoGuardado(this, ConstantesAuditoria.TipoModulo.RLI, ConstantesAuditoria.TipoFuncionalidad.RLI_CREDRETDIVRECIB, ContextoFrm.Descripcion);
            }
            catch (SelnoRixException)
            {
                // Already wrapped, so it is rethrown unchanged.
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
