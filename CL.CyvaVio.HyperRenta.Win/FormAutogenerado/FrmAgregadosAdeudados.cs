using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    /// <summary>
    /// Modal list of a line's owed add-backs (description, provision year, historic amount,
    /// balance); on OK the chosen one is in Seleccionado.
    /// </summary>
    public partial class FrmAgregadosAdeudados : FormBase
    {
        /// <summary>
        /// The add-backs offered; must be set before Load.
        /// </summary>
        public List<AgregadosAdeudadosDto> Agregados { get; set; }

        /// <summary>
        /// Add-back chosen with OK; null while nothing was chosen.
        /// </summary>
        public AgregadosAdeudadosDto Seleccionado { get; private set; }

        public FrmAgregadosAdeudados()
        {
            InitializeComponent();
            dgvAgregados.AutoGenerateColumns = false;
        }

        private void FrmAgregadosAdeudados_Load(object sender, EventArgs e)
        {
            dgvAgregados.DataSource = Agregados;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (dgvAgregados.CurrentRow == null) return;
            Seleccionado = (AgregadosAdeudadosDto)dgvAgregados.CurrentRow.DataBoundItem;
            DialogResult = DialogResult.OK;
        }
    }
}
