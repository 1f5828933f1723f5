using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.CPTSImplificado
{
    /// <summary>
    /// CPT simplificado: the lines of the simplified tax equity and, for the selected line, its
    /// detail rows. The lines are computed by CPTImpSimplificadoBll.RecalculoCPT; manual detail
    /// comes in through the CPT file import.
    /// </summary>
    public partial class FrmCPTSimpli : FormBase
    {
        /// <summary>
        /// CPT_METODO of the current layout; the lines of method 1 belong to the old layout.
        /// </summary>
        private const int MetodoVigente = 0;

        private bool _cargando;

        public FrmCPTSimpli()
        {
            InitializeComponent();
            dgvResumen.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(520, "Concepto", "Nombre", true),
                Gen.DgvTxtCol(150, "Monto", "Monto", true, Gen.GetStyle("right")));
            dgvResumen.Columns["Id"].Visible = false;
            dgvDetalle.Columns.AddRange(
                Gen.DgvTxtCol(90, "Fecha", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(100, "RUT", "Rut", true),
                Gen.DgvTxtCol(300, "Descripción", "Nombre", true),
                Gen.DgvTxtCol(60, "Año", "Anio", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(130, "Monto", "Monto", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(150, "Tipo de Ingreso", "TipoIngreso", true));
        }

        #region Eventos

        private void FrmCPTSimpli_Load(object sender, EventArgs e)
        {
            CargarResumen();
        }

        private void FrmCPTSimpli_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.FormMenu.FormCapPropioTrib == this)
                Program.FormMenu.FormCapPropioTrib = null;
        }

        private void dgvResumen_SelectionChanged(object sender, EventArgs e)
        {
            if (_cargando) return;
            var row = dgvResumen.CurrentRow;
            MostrarDetalle(row == null ? new List<CPTSimpliDetalleDto>() : CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(Convert.ToInt32(row.Cells["Id"].Value)));
        }

        private void btnRecalcular_Click(object sender, EventArgs e)
        {
            try
            {
                Program.FormMenu.CalculoCPT();
                CargarResumen();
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

        private void btnCargarArchivo_Click(object sender, EventArgs e)
        {
            if (new CargaArchivoCPTSimp().CargarArchivo())
                CargarResumen();
        }

        #endregion

        #region Metodos

        private void CargarResumen()
        {
            MostrarResumen(CPTImpSimplificadoBll.ObtenerCPTSimplificado(MetodoVigente));
        }

        /// <summary>
        /// One row per line in id order and a last row with the resulting CPT (the sum of the
        /// lines, each stored with its sign).
        /// </summary>
        private void MostrarResumen(List<CPTSimplificadoDto> lineas)
        {
            // The detail of a line is read when the user selects it, not while the grid fills.
            _cargando = true;
            dgvResumen.Rows.Clear();
            foreach (var l in lineas.OrderBy(p => p.Id))
                dgvResumen.Rows.Add(l.Id, l.Nombre, l.Monto.ToString("N0"));
            _cargando = false;
            lblTotal.Text = "Capital propio tributario simplificado: " + lineas.Sum(p => (long)p.Monto).ToString("N0");
        }

        private void MostrarDetalle(List<CPTSimpliDetalleDto> detalle)
        {
            dgvDetalle.Rows.Clear();
            foreach (var d in detalle.OrderBy(p => p.Orden).ThenBy(p => p.Fecha))
                dgvDetalle.Rows.Add(d.Fecha.ToDateStr(), d.Rut, d.Nombre, d.Año, d.Monto.ToString("N0"), d.TipoIngresoTexto);
        }

        #endregion
    }
}
