using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Manual entry of the additional-tax withholding to pay per shareholder and dividend date
    /// (form 50). The amounts replace the computed ones once saved.
    /// </summary>
    public partial class FrmIngresoManualRetF50 : FormBase
    {
        /// <summary>
        /// Withholding rows of FrmRetencionIARegB; only the detail rows (Orden 2) are edited.
        /// </summary>
        public List<RetencionF50Dto> listaSource;

        /// <summary>
        /// The screen that opened this dialog; its draft is reloaded after saving.
        /// </summary>
        public FrmRetencionIARegB FormRetencionIARegB;

        private List<RetencionF50Dto> _detalle = new List<RetencionF50Dto>();

        public FrmIngresoManualRetF50()
        {
            InitializeComponent();
            dgvRetenciones.Columns.AddRange(
                Gen.DgvTxtCol(90, "Mes", "Mes", true, Gen.GetStyle(true)),
                Gen.DgvTxtCol(100, "RUT", "Rut", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(220, "Nombre", "Nombre", true, Gen.GetStyle(true)),
                Gen.DgvTxtCol(90, "Fecha", "Fecha", true, Gen.GetStyle("center", true)),
                Gen.DgvTxtCol(130, "Retención Calculada", "RetCalculada", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(130, "Retención a Pagar", "RetUsuario", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
        }

        #region Eventos

        private void FrmIngresoManualRetF50_Load(object sender, EventArgs e)
        {
            bool ingManual = FormRetencionIARegB != null && FormRetencionIARegB._ingManual;
            _detalle = (listaSource ?? new List<RetencionF50Dto>()).Where(p => p.Orden == 2).OrderBy(p => p.OrdenMes).ThenBy(p => p.Rut).ToList();
            foreach (var r in _detalle)
            {
                // Amounts already entered are read back by shareholder, month and date.
                long? usuario = ingManual ? RetencionIARegBBll.ObtenerValorRetUsuario(r.RutFormat, r.Mes, r.GlosaColumna) : r.RetencionIAPagarHrRab;
                dgvRetenciones.Rows.Add(r.Mes, r.RutFormat, r.Nombre, r.Fecha.ToDateStr(),
                    Gen.Format(r.RetencionIAPagarHrRab), Gen.Format(usuario));
            }
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Each amount to pay must be a whole number of zero or more; a bad cell keeps its error
        /// text and nothing is saved.
        /// </summary>
        private bool ValidarMontos()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvRetenciones.Rows)
            {
                var celda = row.Cells["RetUsuario"];
                celda.ErrorText = LeerMonto(Gen.GetStr(celda.Value)) != null ? "" : "La retención debe ser un número entero mayor o igual a cero.";
                if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            dgvRetenciones.EndEdit();
            if (!ValidarMontos()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                var lista = new List<RetencionF50Dto>();
                for (int i = 0; i < _detalle.Count; i++)
                {
                    long monto = Gen.GetNum(dgvRetenciones.Rows[i].Cells["RetUsuario"].Value);
                    _detalle[i].RetencionIAPagarUsuario = monto;
                    lista.Add(new RetencionF50Dto { Rut = _detalle[i].Rut, DvRut = _detalle[i].DvRut, Mes = _detalle[i].Mes, GlosaColumna = _detalle[i].GlosaColumna, RetencionIAPagarUsuario = monto });
                }
                // The stored entries are replaced as a whole.
                RetencionIARegBBll.EliminarRetF50();
                RetencionIARegBBll.GuardarRetF50(lista);
                if (FormRetencionIARegB != null)
                {
                    FormRetencionIARegB._ingManual = true;
                    FormRetencionIARegB.CargarBorradorRetF50();
                }
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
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
