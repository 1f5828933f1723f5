using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones
{
    /// <summary>
    /// Donations in the plus mode: the donations of each kind, one line per donation with its
    /// date, description and amount, readjusted by the CPI to the year end. Saving keeps the lines
    /// of the kind (DonacionBll.GuardarDonacionDetallePlus) and updates the donation nodes of the
    /// RLI.
    /// </summary>
    public partial class FrmDonacionesPlus : FormBase
    {
        #region Atributos

        /// <summary>
        /// A line's date must fall in this year for its CPI readjustment to show and for the line
        /// to be saved.
        /// </summary>
        private const int AnnioComercial = 2022;

        /// <summary>
        /// The kind on screen. While it is null, Agregar and Guardar do nothing.
        /// </summary>
        private DonacionesDto donacion;

        /// <summary>
        /// Stored lines removed from the grid, deleted on save.
        /// </summary>
        private readonly List<int> eliminados = new List<int>();

        #endregion

        #region Constructor

        public FrmDonacionesPlus()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "", "Id", true),
                Gen.DgvTxtCol(90, "Fecha", "Fecha", null, 10, false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(260, "Descripción", "PsDescripcion", null, 200),
                Gen.DgvTxtCol(130, "Monto histórico", "PsMontoHistorico", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(130, "Monto actualizado", "PsMontoActualizado", true, Gen.GetStyle("right", true)));
            dgv.Columns["Id"].Visible = false;
            // The readjusted amount follows every edit to a cell in the row, not only the save.
            dgv.CellEndEdit += (s, e) => Ejecutar(() => Actualizar(dgv.Rows[e.RowIndex]));
        }

        #endregion

        #region Eventos

        private void FrmDonacionesPlus_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            Ejecutar(() =>
            {
                // DisplayMember is set before DataSource, so the list shows descriptions from the
                // first binding.
                lstDonaciones.DisplayMember = "Descripcion";
                lstDonaciones.DataSource = DonacionBll.ObtenerDonacionesFull(false).OrderBy(p => p.Id).ToList();
            });
        }

        private void lstDonaciones_SelectedIndexChanged(object sender, EventArgs e)
        {
            var seleccion = lstDonaciones.SelectedItem as DonacionesDto;
            // Reselecting the kind already shown does not reload it, so its unsaved edits stay.
            if (seleccion == null || seleccion == donacion) return;
            Ejecutar(() => Mostrar(seleccion, DonacionBll.ObtenerDonacionDetalleFull(seleccion.Id)));
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            if (donacion == null) return;
            // Id 0 marks a line that was never stored.
            dgv.Rows.Add(0, "", "", "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgv.CurrentRow;
            if (row == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            if (id != 0) eliminados.Add(id);
            dgv.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDonacionesPlus_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormDonacionesPlus = null;
        }

        #endregion

        #region Metodos

        private void Mostrar(DonacionesDto dto, List<DonacionDetalleDto> detalle)
        {
            donacion = dto;
            eliminados.Clear();
            dgv.Rows.Clear();
            // Dates are written in the same dd-MM-yyyy format that Fecha parses back.
            foreach (var d in detalle.OrderBy(p => p.Fecha))
                dgv.Rows.Add(d.Id, d.Fecha.HasValue ? d.Fecha.Value.ToString("dd-MM-yyyy") : "", d.PsDescripcion, Gen.Format(d.PsMontoHistorico), Gen.Format(d.PsMontoActualizado));
        }

        private static DateTime? Fecha(object valor)
        {
            DateTime fecha;
            // Only exactly dd-MM-yyyy parses. "31/12/2022" or an empty cell gives null.
            return DateTime.TryParseExact(Gen.GetStr(valor), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha) ? fecha : (DateTime?)null;
        }

        /// <summary>
        /// The readjusted amount of a line whose date and amount are in order.
        /// </summary>
        private void Actualizar(DataGridViewRow row)
        {
            var fecha = Fecha(row.Cells["Fecha"].Value);
            long monto = Gen.GetNum(row.Cells["PsMontoHistorico"].Value);
            // An invalid line shows no readjusted amount rather than an error; Validar reports the
            // problem on save.
            row.Cells["PsMontoActualizado"].Value = fecha == null || fecha.Value.Year != AnnioComercial || monto <= 0
                ? "" : Gen.Format(FuncionesFormulario.MontoActualizadoIPC(fecha.Value, monto));
        }

        /// <summary>
        /// Each line needs a date of the commercial year, which the CPI readjustment runs from,
        /// and an amount above zero.
        /// </summary>
        private bool Validar()
        {
            // Stops at the first failing line, which MsgValDgv points to.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                var fecha = Fecha(row.Cells["Fecha"].Value);
                if (fecha == null || fecha.Value.Year != AnnioComercial)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Fecha"].Index, "La fecha (dd-mm-aaaa) debe corresponder al año comercial " + AnnioComercial + ".");
                if (Gen.GetNum(row.Cells["PsMontoHistorico"].Value) <= 0)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["PsMontoHistorico"].Index, "El monto de la donación debe ser mayor a cero.");
            }
            return true;
        }

        private void Guardar()
        {
            if (donacion == null) return;
            dgv.EndEdit();
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                var lineas = dgv.Rows.Cast<DataGridViewRow>().Select(row =>
                {
                    var fecha = Fecha(row.Cells["Fecha"].Value);
                    long monto = Gen.GetNum(row.Cells["PsMontoHistorico"].Value);
                    // fecha.Value cannot be null here, because Validar has just rejected every
                    // line without a valid date.
                    return new DonacionDetalleDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value),
                        IdDonacion = donacion.Id,
                        Fecha = fecha,
                        PsDescripcion = Gen.GetStr(row.Cells["PsDescripcion"].Value),
                        PsMontoHistorico = monto,
                        PsMontoActualizado = FuncionesFormulario.MontoActualizadoIPC(fecha.Value, monto)
                    };
                }).ToList();
                DonacionBll.GuardarDonacionDetallePlus(donacion, lineas, eliminados.ToList());
                // The RLI donation nodes are updated after the lines are stored, so they include
                // them.
                DonacionBll.ActualizaArbolDonacionPlus();
                // Reading back refreshes ids and amounts from storage and clears the pending
                // deletions.
                Mostrar(donacion, DonacionBll.ObtenerDonacionDetalleFull(donacion.Id));
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
