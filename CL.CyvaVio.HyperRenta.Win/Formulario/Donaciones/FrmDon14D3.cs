using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones
{
    /// <summary>
    /// Donaciones (régimen 14 D3): the donations of each kind that hangs from the taxpayer's RLI
    /// tree, by date, with the part accepted as expense and the rejected parts. Each part is
    /// updated by the CPI factor of its month; the donation total is the sum of the parts.
    /// Saving stores the rows through DonacionBll, updates the RLI tree and keeps the row of the
    /// donation's F22 code in ShrT_Donaciones14D3, which box 8 of the F22 reads.
    /// </summary>
    public partial class FrmDon14D3 : FormBase
    {
        private const int AnnioComercial = 2022;

        /// <summary>
        /// The four parts of a donation, as grid columns.
        /// </summary>
        private static readonly string[] Partes = { "Aceptado", "Afecto", "NoAfecto", "Rechazado" };

        /// <summary>
        /// The F22 donation code (codigo of ShrT_Donaciones14D3, as MaTraspasoF22Bll.Recuadro8
        /// reads it under 14 D3) of each donation: the boxes of a code are those of the same law in
        /// MaTraspasoF22Bll.CargarF22Recuadro8, matched to the donations as DonacionBll's box lines
        /// match them (ObtenerDonacionesRecuadro11).
        /// </summary>
        private static readonly Dictionary<int, int> CodigosF22 = new Dictionary<int, int>
        {
            { (int)Constantes.TablaDonaciones.DonaFNR, 1 },
            { (int)Constantes.TablaDonaciones.DonaCulturales, 2 },
            { (int)Constantes.TablaDonaciones.DonaEducacionales, 3 },
            { (int)Constantes.TablaDonaciones.DonaDeportivos50, 4 },
            { (int)Constantes.TablaDonaciones.DonaDeportivos30, 4 },
            { (int)Constantes.TablaDonaciones.DonaSociales, 5 },
            { (int)Constantes.TablaDonaciones.DonaSocialesAlcoholDrogas, 5 },
            { (int)Constantes.TablaDonaciones.DonaUniversidades, 6 },
            { (int)Constantes.TablaDonaciones.DonaDL3063, 7 },
            { (int)Constantes.TablaDonaciones.DonacionesDL4573, 7 },
            { (int)Constantes.TablaDonaciones.DonaFunTeresaAndes, 7 },
            { (int)Constantes.TablaDonaciones.DonaArt317LIR, 7 },
            { (int)Constantes.TablaDonaciones.DonaCORFO, 7 },
            { (int)Constantes.TablaDonaciones.DonaCatastrofes, 8 },
            { (int)Constantes.TablaDonaciones.DonaDLN1939, 9 },
            { (int)Constantes.TablaDonaciones.DonaLey21015, 10 },
            { (int)Constantes.TablaDonaciones.DonaLey21207, 11 },
            { (int)Constantes.TablaDonaciones.DonaLey21258, 12 }
        };

        private List<DonacionDetalleDto> _detalle = new List<DonacionDetalleDto>();
        private List<int> _eliminados = new List<int>();
        private List<DonacionEstructuraDto> _donaciones = new List<DonacionEstructuraDto>();

        public FrmDon14D3()
        {
            InitializeComponent();
            dgvDonaciones.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(90, "Fecha", "Fecha", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(120, "Gasto Aceptado", "Aceptado", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Gasto Afecto", "Afecto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Gasto No Afecto", "NoAfecto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Gasto Rechazado", "Rechazado", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Total Donación", "Total", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(120, "Total Actualizado", "TotalAct", true, Gen.GetStyle("right", true)));
            dgvDonaciones.Columns["Id"].Visible = false;
        }

        #region Eventos

        private void FrmDon14D3_Load(object sender, EventArgs e)
        {
            // Only donation kinds whose line belongs to the taxpayer's RLI tree are offered.
            var lineas = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura()).Select(p => p.Id).ToList();
            _donaciones = DonacionBll.ObtenerDonacionEstructura(null, null, null).Where(p => lineas.Contains(p.IdEstructura)).ToList();
            foreach (var don in _donaciones)
                cmbDonacion.Items.Add(new ComboBoxItem(don.IdEstructura, DonacionBll.ObtenerDonacionByEstructura(don.IdEstructura).Descripcion));
            if (cmbDonacion.Items.Count > 0) cmbDonacion.SelectedIndex = 0;
        }

        private void FrmDon14D3_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.FormMenu.FormDon14D3 == this)
                Program.FormMenu.FormDon14D3 = null;
        }

        private void cmbDonacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDonacion.SelectedIndex < 0) return;
            MostrarDetalle(DonacionBll.ObtenerDonacionDetalleByEstructura(((ComboBoxItem)cmbDonacion.SelectedItem).Value));
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            dgvDonaciones.Rows.Add(0, ((DateTime?)new DateTime(AnnioComercial, 12, 31)).ToDateStr(), "", "", "", "", "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvDonaciones.GetSelectedRow();
            if (row == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            if (id != 0) _eliminados.Add(id);
            dgvDonaciones.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnVerInforme_Click(object sender, EventArgs e)
        {
            // The stored donations of the kind on screen, as the grid shows them.
            var frm = new FrmImpresionGenerica()
            {
                TipoImpresion = Constantes.TipoImpresion.ImpDetDon,
                TituloInforme = cmbDonacion.Text,
                ImpDetDon = _detalle.OrderBy(p => p.Fecha).ToList()
            };
            frm.ShowDialog();
        }

        #endregion

        #region Metodos

        private void MostrarDetalle(List<DonacionDetalleDto> detalle)
        {
            _detalle = detalle;
            _eliminados.Clear();
            dgvDonaciones.Rows.Clear();
            foreach (var d in detalle.OrderBy(p => p.Fecha))
                dgvDonaciones.Rows.Add(d.Id, d.Fecha.ToDateStr(), Gen.Format(d.MontoGastoAceptado), Gen.Format(d.MontoGastoAfecto),
                    Gen.Format(d.MontoGastoNoAfecto), Gen.Format(d.MontoGastoRechazado), d.MontoTotalDonacion.ToString("N0"), d.MontoTotalDonacionAct.ToString("N0"));
        }

        /// <summary>
        /// Each donation needs a date in the commercial year, parts of zero or more and a total
        /// greater than zero.
        /// </summary>
        private bool ValidarFilas()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvDonaciones.Rows)
            {
                row.Cells["Fecha"].ErrorText = row.Cells["Fecha"].Value.ToDateFromStr()?.Year == AnnioComercial
                    ? "" : "La fecha debe estar dentro del año " + AnnioComercial + ".";
                long total = 0;
                foreach (var col in Partes)
                {
                    long? monto = LeerMonto(Gen.GetStr(row.Cells[col].Value));
                    row.Cells[col].ErrorText = monto != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                    total += monto ?? 0;
                }
                if (total <= 0 && row.Cells["Aceptado"].ErrorText == "") row.Cells["Aceptado"].ErrorText = "El total de la donación debe ser mayor a cero.";
                foreach (DataGridViewCell celda in row.Cells)
                    if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            dgvDonaciones.EndEdit();
            if (!ValidarFilas() || cmbDonacion.SelectedIndex < 0) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                int idEst = ((ComboBoxItem)cmbDonacion.SelectedItem).Value;
                var lista = new List<DonacionDetalleDto>();
                foreach (DataGridViewRow row in dgvDonaciones.Rows)
                {
                    int id = Convert.ToInt32(row.Cells["Id"].Value);
                    // Stored rows keep their partner imputations; each part is updated by the CPI
                    // factor of the donation's month.
                    var dto = _detalle.FirstOrDefault(p => p.Id == id && id != 0) ?? new DonacionDetalleDto { ListaImputacionSocios = new List<CompSocietDto>() };
                    dto.Fecha = row.Cells["Fecha"].Value.ToDate();
                    dto.MontoGastoAceptado = Gen.GetNum(row.Cells["Aceptado"].Value);
                    dto.MontoGastoAfecto = Gen.GetNum(row.Cells["Afecto"].Value);
                    dto.MontoGastoNoAfecto = Gen.GetNum(row.Cells["NoAfecto"].Value);
                    dto.MontoGastoRechazado = Gen.GetNum(row.Cells["Rechazado"].Value);
                    dto.MontoGastoAceptadoAct = FuncionesFormulario.MontoActualizadoIPC(dto.Fecha, dto.MontoGastoAceptado);
                    dto.MontoGastoAfectoAct = FuncionesFormulario.MontoActualizadoIPC(dto.Fecha, dto.MontoGastoAfecto);
                    dto.MontoGastoNoAfectoAct = FuncionesFormulario.MontoActualizadoIPC(dto.Fecha, dto.MontoGastoNoAfecto);
                    dto.MontoGastoRechazadoAct = FuncionesFormulario.MontoActualizadoIPC(dto.Fecha, dto.MontoGastoRechazado);
                    if (dto.ListaImputacionSocios == null) dto.ListaImputacionSocios = new List<CompSocietDto>();
                    lista.Add(dto);
                }
                DonacionBll.GuardarDonacionDetalle(idEst, lista, _eliminados.ToList());
                GuardarDonaciones14D3(_donaciones.First(p => p.IdEstructura == idEst).IdDonacion, lista);
                // Carries the donation totals into the RLI lines.
                DonacionBll.CalculoDonacionesBasico();
                MostrarDetalle(DonacionBll.ObtenerDonacionDetalleByEstructura(idEst));
                if (Program.FormMenu.FormRli != null)
                    Program.FormMenu.FormRli.ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura());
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

        /// <summary>
        /// Keeps the row of the donation's F22 code: the updated part with credit right (gasto no
        /// afecto), the updated rejected expense and the updated total of the rows just saved,
        /// together with the stored rows of the other donations offered under the same code. A
        /// donation with no code has no row.
        /// </summary>
        private void GuardarDonaciones14D3(int idDonacion, List<DonacionDetalleDto> detalle)
        {
            int codigo;
            if (!CodigosF22.TryGetValue(idDonacion, out codigo)) return;
            var filas = detalle.ToList();
            foreach (var otra in _donaciones.Where(p => p.IdDonacion != idDonacion && CodigosF22.ContainsKey(p.IdDonacion) && CodigosF22[p.IdDonacion] == codigo).GroupBy(p => p.IdDonacion))
                filas.AddRange(DonacionBll.ObtenerDonacionDetalleByEstructura(otra.First().IdEstructura));
            Donaciones14D3Dal.Guardar(codigo, filas.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault()),
                filas.Sum(p => p.MontoGastoRechazadoAct.GetValueOrDefault()), filas.Sum(p => p.MontoTotalDonacionAct));
        }

        #endregion
    }
}
