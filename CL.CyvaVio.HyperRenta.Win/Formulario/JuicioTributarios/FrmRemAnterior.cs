using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios
{
    /// <summary>
    /// FUR balance brought from earlier years: the reinvestment certificates of the selected
    /// partner, whose amounts can be corrected or which can be removed.
    /// </summary>
    public partial class FrmRemAnterior : FormBase
    {
        /// <summary>
        /// Filter of FrmFur (taxpayer, partner and year); must be set before the form loads.
        /// </summary>
        public FiltroPrincFurDto InfoSocDto { get; set; }

        /// <summary>
        /// Loaded rows by id, so saving sends back every field the data layer rewrites.
        /// </summary>
        private Dictionary<int, FurRemanenteDetTotalesDto> _filas = new Dictionary<int, FurRemanenteDetTotalesDto>();

        /// <summary>
        /// The amount columns the user may correct.
        /// </summary>
        private static readonly string[] ColumnasMonto = { "RetiroIngNoRtaAis", "RtaAfectaIgc", "RtaExentaIgc", "RetiroIngNoRta" };

        public FrmRemAnterior()
        {
            InitializeComponent();
            // The only amount columns built with false are the four in ColumnasMonto. Acciones
            // Compradas is built with true and is saved from the loaded row, not the grid.
            dgvRemanente.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(110, "Empresa Fuente", "EmpresaFuente", true, Gen.GetStyle(true)),
                Gen.DgvTxtCol(140, "Modalidad", "Modalidad", true, Gen.GetStyle(true)),
                Gen.DgvTxtCol(140, "Concepto", "Concepto", true, Gen.GetStyle(true)),
                Gen.DgvTxtCol(80, "Fecha Recepción", "Fecha", true, Gen.GetStyle("center", true)),
                Gen.DgvTxtCol(110, "Retiro INR AIS", "RetiroIngNoRtaAis", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "Acciones Compradas", "AccionesCompradas", new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(110, "Renta Afecta IGC", "RtaAfectaIgc", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Renta Exenta IGC", "RtaExentaIgc", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Retiro INR", "RetiroIngNoRta", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            // Hidden but required: delete and save find the stored row through this cell.
            dgvRemanente.Columns["Id"].Visible = false;
        }

        #region Eventos

        private void FrmRemAnterior_Load(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // Null when no row is selected, so nothing is deleted without a choice.
            var row = dgvRemanente.GetSelectedRow();
            if (row == null)
            {
                MessageBox.Show(this, ResourceSelnoRix.MsgSeleccioneUnRegistro, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(this, ResourceSelnoRix.MsgEliminarReinversionDetalle, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                // The reload after deleting also refreshes the total label.
                FurDetalleReinversionBll.EliminaGeneralReinversion(Convert.ToInt32(row.Cells["Id"].Value));
                CargarDatos();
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

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Prints the rows as last loaded. Corrections typed in the grid but not saved are not
            // printed.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.FurRemanenteAnnioAnt, ImpRemAnt = _filas.Values.ToList() }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        private void CargarDatos()
        {
            dgvRemanente.Rows.Clear();
            // InfoSocDto must already be set. The dictionary is rebuilt on each load, so a deleted
            // row leaves no entry behind. A repeated Rdt_IdDetalleTotales makes ToDictionary
            // throw.
            _filas = FurDetalleReinversionBll.ObtieneRemanteAntDetalleTotales(InfoSocDto).ToDictionary(p => p.Rdt_IdDetalleTotales);
            foreach (var f in _filas.Values)
                dgvRemanente.Rows.Add(f.Rdt_IdDetalleTotales, f.Emf_SRutEmpresaFuente, f.GlosaModalidad, f.GlosaConcepto,
                    f.Rdt_DFechaRecepcionFondos.ToDateStr(),
                    Gen.Format(f.Rdt_DblMontoRetiroIngNoRtaAis), Gen.Format(f.Rdt_DblAccionesCompradas), Gen.Format(f.Rdt_DblMontoRtaAfectaIgc),
                    Gen.Format(f.Rdt_DblMontoRtaExentaIgc), Gen.Format(f.Rdt_DblMontoRetiroIngNoRta));

            // Same figure FrmFur shows as the balance of earlier years.
            var remanente = FurPrincipalBll.ObtenerRemanenteFurAnnioAnt(InfoSocDto);
            // Nulls are skipped and no rows give 0. N0 prints no decimals and uses the current
            // culture's group separator.
            lblTotal.Text = "Total remanente año anterior: " + remanente.Sum(p => p.TotReinversion).GetValueOrDefault().ToString("N0");
        }

        /// <summary>
        /// Every amount cell must hold a whole number of zero or more; a bad cell gets its error
        /// text and the save stops.
        /// </summary>
        private bool ValidarMontos()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvRemanente.Rows)
                foreach (var col in ColumnasMonto)
                {
                    var celda = row.Cells[col];
                    // An empty ErrorText marks a good cell. Every cell is rewritten, so errors
                    // from an earlier attempt clear once fixed.
                    celda.ErrorText = LeerMonto(Gen.GetStr(celda.Value)) != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                    if (celda.ErrorText != "") valido = false;
                }
            return valido;
        }

        private void Guardar()
        {
            // Commits the cell still being edited; without it the last typed amount would be
            // neither validated nor saved.
            dgvRemanente.EndEdit();
            if (!ValidarMontos()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                var totales = new List<FurDetalleTotalReinversionDto>();
                // Every row is sent back, edited or not.
                foreach (DataGridViewRow row in dgvRemanente.Rows)
                {
                    // The grid rows must come from the last CargarDatos, or the hidden Id may not
                    // be in _filas.
                    var f = _filas[Convert.ToInt32(row.Cells["Id"].Value)];
                    // Only the four amount cells come from the grid; every other field is copied
                    // from the loaded row so the update does not blank it. The partner RUT comes
                    // from Sac_SRutSocioAccionista.
                    totales.Add(new FurDetalleTotalReinversionDto
                    {
                        Rdt_IdDetalleTotales = f.Rdt_IdDetalleTotales,
                        Emf_SRutEmpresaFuente = f.Emf_SRutEmpresaFuente,
                        Mdi_Id = f.Mdi_Id,
                        Cnr_Id = f.Cnr_Id,
                        Com_IAnnioEjercicio = f.Com_IAnnioEjercicio,
                        Cnt_SRutContribuyente = f.Cnt_SRutContribuyente,
                        Sac_SRutAccionista = f.Sac_SRutSocioAccionista,
                        Rdt_IdCertificado = f.Rdt_IdCertificado,
                        Rdt_DFechaRecepcionFondos = f.Rdt_DFechaRecepcionFondos,
                        Rdt_DblMontoRetiroIngNoRtaAis = Gen.GetNum(row.Cells["RetiroIngNoRtaAis"].Value),
                        Rdt_DblAccionesCompradas = f.Rdt_DblAccionesCompradas,
                        Rdt_DblMontoRtaAfectaIgc = Gen.GetNum(row.Cells["RtaAfectaIgc"].Value),
                        Rdt_DblMontoRtaExentaIgc = Gen.GetNum(row.Cells["RtaExentaIgc"].Value),
                        Rdt_DblMontoRetiroIngNoRta = Gen.GetNum(row.Cells["RetiroIngNoRta"].Value),
                        Rdt_DblExcesoDeRetiros = f.Rdt_DblExcesoDeRetiros,
                        Rdt_DblIncrementoIdpc = f.Rdt_DblIncrementoIdpc,
                        Rdt_DblImpto1raCcDerecho = f.Rdt_DblImpto1raCcDerecho,
                        Rdt_DblImpto1raCsDerecho = f.Rdt_DblImpto1raCsDerecho,
                        Rdt_DblCreditoImptoExterno = f.Rdt_DblCreditoImptoExterno,
                        Rdt_DblImptoArt21 = f.Rdt_DblImptoArt21,
                        Rdt_DblUtilNetaCCredito = f.Rdt_DblUtilNetaCCredito,
                        Rdt_DblUtilNetaSCredito = f.Rdt_DblUtilNetaSCredito
                    });
                }
                FurDetalleReinversionBll.ActualizaReinversiones(totales, new List<FurDetalleReinversionAfectoDto>(), new List<FurDetalleReinversionExentoDto>());
                // Reloads to show the stored figures and the recalculated total.
                CargarDatos();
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
