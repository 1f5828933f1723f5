using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Selection of the taxpayer to work on, among those of the logged-in user for this product and
    /// tax year. On OK the choice is in ContribSelected.
    /// </summary>
    public partial class FrmContribuyenteSelect : Form
    {
        /// <summary>
        /// Taxpayer chosen with OK; null while nothing was chosen.
        /// </summary>
        public ContribuyenteDto ContribSelected { get; private set; }

        public FrmContribuyenteSelect()
        {
            InitializeComponent();
            dgvContribuyentes.AutoGenerateColumns = false;
        }

        #region Eventos

        private void FrmContribuyenteSelect_Load(object sender, EventArgs e)
        {
            CargarContribuyentes();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            CargarContribuyentes();
        }

        private void dgvContribuyentes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnAceptar_Click(sender, e);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Only a listed taxpayer can be chosen.
            if (dgvContribuyentes.CurrentRow == null)
            {
                lblMensaje.Text = ResourceSelnoRix.MsgSeleccioneUnRegistro;
                return;
            }

            ContribSelected = (ContribuyenteDto)dgvContribuyentes.CurrentRow.DataBoundItem;
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Lists the user's taxpayers for the product and tax year 2023. The search text, when
        /// given, matches part of the RUT or the start of the short name.
        /// </summary>
        private void CargarContribuyentes()
        {
            lblMensaje.Text = string.Empty;
            dgvContribuyentes.DataSource = MaContribuyenteBll.ObtenerContribuyente(Program.UsrConectado.UsrIdUsuario, Program.IdProdExt, 2023, txtBuscar.Text.Trim());
        }

        #endregion
    }
}
