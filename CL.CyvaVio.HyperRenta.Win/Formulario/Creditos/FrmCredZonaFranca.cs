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
    /// Entry of the free-zone leaves of the credit tree: each free-zone branch and its RLI.
    /// CreditoImpuestoBll.GuardarZonaFranca stores the rows and writes their total into the RLI
    /// node and the total at the regime's rate into the credit node; the tree is then reloaded.
    /// </summary>
    public partial class FrmCredZonaFranca : Extension.FormPanel
    {
        public CreditosIngDto ContextoFrm { get; set; }

        private readonly List<int> _eliminados = new List<int>();

        public FrmCredZonaFranca()
        {
            InitializeComponent();
            dgvZonaFranca.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(300, "Sucursal", "Sucursal", 200),
                Gen.DgvTxtCol(150, "RLI", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            dgvZonaFranca.Columns["Id"].Visible = false;
        }

        #region Eventos

        private void FrmCredZonaFranca_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvZonaFranca);
            lblTitulo.Text = ContextoFrm.Descripcion;
            MostrarLista(CreditoImpuestoBll.ObtenerZonaFranca(VarGlobal.IdContribuyente));
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            dgvZonaFranca.Rows.Add(0, "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvZonaFranca.GetSelectedRow();
            if (row == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            if (id != 0) _eliminados.Add(id);
            dgvZonaFranca.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        private void MostrarLista(List<ZonaFrancaDto> lista)
        {
            _eliminados.Clear();
            dgvZonaFranca.Rows.Clear();
            foreach (var z in lista)
                dgvZonaFranca.Rows.Add(z.Id, z.Sucursal, Gen.Format(z.Monto));
        }

        private void Guardar()
        {
            dgvZonaFranca.EndEdit();
            if (!Gen.ValidarDgv(dgvZonaFranca, new List<DgvColVal> { new DgvColVal(DgvColVal.TipoReq.req, "Sucursal", "", "Debe ingresar la sucursal.") }))
                return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                var lista = new List<ZonaFrancaDto>();
                foreach (DataGridViewRow row in dgvZonaFranca.Rows)
                    lista.Add(new ZonaFrancaDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value),
                        Sucursal = Gen.GetStr(row.Cells["Sucursal"].Value),
                        Monto = Gen.GetNum(row.Cells["Monto"].Value)
                    });
                MostrarLista(CreditoImpuestoBll.GuardarZonaFranca(lista, _eliminados, Constantes.GetTasaSegunTipoRegimen()));
                Program.FormMenu.FormCreditoImpuesto.IngresoGuardado(this, ConstantesAuditoria.TipoModulo.IDPC, ConstantesAuditoria.TipoFuncionalidad.IDPC_IngresoZonaFranca, ContextoFrm.Descripcion);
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
