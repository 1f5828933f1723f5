using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Lists the errors found while checking a grid or an imported file: one row per error with
    /// its row (or file line), column and description.
    /// </summary>
    public partial class FrmListaErrorGrilla : FormBase
    {
        /// <summary>
        /// Must be set before ShowRefreshGrilla or Mostrar; a null list shows an empty grid.
        /// </summary>
        public List<ErrorDto> ListErrorDto { get; set; }

        public FrmListaErrorGrilla()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the grid from ListErrorDto, ordered by row and then by column.
        /// </summary>
        public void ShowRefreshGrilla()
        {
            dgvErrores.Rows.Clear();
            var lista = ListErrorDto ?? new List<ErrorDto>();
            foreach (var error in lista.OrderBy(p => p.Fila).ThenBy(p => p.Columna))
                dgvErrores.Rows.Add(error.Fila, error.Columna, error.Descripcion);
            lblTotal.Text = "Total errores: " + lista.Count;
        }

        /// <summary>
        /// Fills the grid and shows the list as a modal dialog.
        /// </summary>
        public void Mostrar()
        {
            ShowRefreshGrilla();
            ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
