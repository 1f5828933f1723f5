using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios
{
    /// <summary>
    /// FUR reinvestments received by the partner selected in FrmFur (Program.IdSocioAccionistaFur):
    /// lists the certificates already stored and adds a new one.
    /// </summary>
    public partial class FrmReinvRecib : FormBase
    {
        /// <summary>
        /// Commercial year of the received funds; the date picker only offers its days.
        /// </summary>
        private const int AnnioComercial = 2022;

        /// <summary>
        /// Filled in on load from the signed-in taxpayer and the partner; both the list and every
        /// new row use it.
        /// </summary>
        private FiltroPrincFurDto _filtro = new FiltroPrincFurDto();

        public FrmReinvRecib()
        {
            InitializeComponent();
            dgvReinversiones.Columns.AddRange(
                Gen.DgvTxtCol(110, "Empresa Fuente", "EmpresaFuente", true),
                Gen.DgvTxtCol(150, "Modalidad", "Modalidad", true),
                Gen.DgvTxtCol(150, "Concepto", "Concepto", true),
                Gen.DgvTxtCol(80, "Certificado", "Certificado", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(80, "Fecha Recepción", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(110, "Retiro INR AIS", "RetiroIngNoRtaAis", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "Acciones", "Acciones", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Renta Afecta IGC", "RtaAfectaIgc", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Renta Exenta IGC", "RtaExentaIgc", true, Gen.GetStyle("right")));
            // The picker opens on the last day of the commercial year; MinDate and MaxDate then
            // keep every pick inside that year.
            dtpFecha.Value = new DateTime(AnnioComercial, 12, 31);
            dtpFecha.MinDate = new DateTime(AnnioComercial, 1, 1);
            dtpFecha.MaxDate = new DateTime(AnnioComercial, 12, 31);
        }

        #region Eventos

        private void FrmReinvRecib_Load(object sender, EventArgs e)
        {
            // The placeholder sits at index 0, so ValidarIngreso reads SelectedIndex < 1 as no
            // choice made. Items added before it would shift that rule.
            cmbModalidad.Items.Add(new ComboBoxItem(-1, "Seleccione..."));
            foreach (var m in FurDetalleReinversionBll.ObtieneListaModalidadInversion())
                cmbModalidad.Items.Add(new ComboBoxItem(m.MdiId, m.StrDescripcion));
            cmbModalidad.SelectedIndex = 0;

            cmbConcepto.Items.Add(new ComboBoxItem(-1, "Seleccione..."));
            foreach (var c in FurDetalleReinversionBll.ObtieneListaConceptoRecibido())
                cmbConcepto.Items.Add(new ComboBoxItem(c.CnrId, c.StrDescripcion));
            cmbConcepto.SelectedIndex = 0;

            // Same taxpayer and partner RUT format as FrmFur's filter.
            _filtro.SRut = Program.Contribuyente.Rut + "-" + Program.Contribuyente.RutDv;
            // The list is queried by tax year, the commercial year plus one (2022 gives 2023). The
            // row saved in Agregar carries the commercial year itself.
            _filtro.IAnnioEjercicio = AnnioComercial + 1;
            var socio = FurDetalleReinversionBll.ObtenerRutSocioAccionistaFur(Program.IdSocioAccionistaFur).FirstOrDefault();
            // With no partner found the RUT stays empty, so the label shows no RUT and both the
            // list and new rows use an empty partner.
            _filtro.RutSoc = socio == null ? string.Empty : socio.Rut + "-" + socio.RutDv;
            lblSocio.Text = "Socio/Accionista: " + _filtro.RutSoc;
            CargarReinversiones();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            Agregar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        private void CargarReinversiones()
        {
            // Cleared first so the reload after a save does not repeat the earlier rows.
            dgvReinversiones.Rows.Clear();
            foreach (var f in FurDetalleReinversionBll.ObtieneRemanteAntDetalleTotales(_filtro))
                dgvReinversiones.Rows.Add(f.Emf_SRutEmpresaFuente, f.GlosaModalidad, f.GlosaConcepto, f.Rdt_IdCertificado,
                    f.Rdt_DFechaRecepcionFondos.ToDateStr(),
                    Gen.Format(f.Rdt_DblMontoRetiroIngNoRtaAis), Gen.Format(f.Rdt_DblAccionesCompradas),
                    Gen.Format(f.Rdt_DblMontoRtaAfectaIgc), Gen.Format(f.Rdt_DblMontoRtaExentaIgc));
        }

        /// <summary>
        /// Marks every field that cannot be stored and returns whether the entry is complete.
        /// </summary>
        private bool ValidarIngreso()
        {
            errorProvider.Clear();
            bool valido = true;
            // Every check runs even after one fails, so all bad fields are marked together.
            if (!Gen.RutValido(txtRutEmpresa.Text)) { errorProvider.SetError(txtRutEmpresa, "Debe ingresar un RUT válido de la empresa fuente."); valido = false; }
            if (cmbModalidad.SelectedIndex < 1) { errorProvider.SetError(cmbModalidad, "Debe seleccionar la modalidad de inversión."); valido = false; }
            if (cmbConcepto.SelectedIndex < 1) { errorProvider.SetError(cmbConcepto, "Debe seleccionar el concepto recibido."); valido = false; }
            int certificado;
            // Only a positive whole number passes, which is what lets Agregar call int.Parse on
            // the same text.
            if (!int.TryParse(txtCertificado.Text.Trim(), out certificado) || certificado <= 0) { errorProvider.SetError(txtCertificado, "Debe ingresar el número de certificado."); valido = false; }

            // Five amounts are checked and stored, though the grid shows no column for
            // txtRetiroInr.
            var montos = new[] { txtRetiroAis, txtAcciones, txtRtaAfecta, txtRtaExenta, txtRetiroInr };
            foreach (var txt in montos)
                if (LeerMonto(txt.Text) == null) { errorProvider.SetError(txt, "El monto debe ser un número entero mayor o igual a cero."); valido = false; }
            // A certificate with nothing received is not stored; the data layer skips such rows
            // when it lists them again.
            if (valido && montos.All(t => LeerMonto(t.Text) == 0))
            {
                // The error sits on the first amount box but stands for all five.
                errorProvider.SetError(txtRetiroAis, "Debe ingresar al menos un monto.");
                valido = false;
            }
            return valido;
        }

        private void Agregar()
        {
            // The confirmation appears only once the entry is complete.
            if (!ValidarIngreso()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                // Dots and commas that Gen.FormatRut may add are removed from the stored RUT.
                var total = new FurDetalleTotalReinversionDto
                {
                    Emf_SRutEmpresaFuente = Gen.FormatRut(txtRutEmpresa.Text).Replace(",", "").Replace(".", ""),
                    Mdi_Id = ((ComboBoxItem)cmbModalidad.SelectedItem).Value,
                    Cnr_Id = ((ComboBoxItem)cmbConcepto.SelectedItem).Value,
                    Com_IAnnioEjercicio = AnnioComercial,
                    Cnt_SRutContribuyente = _filtro.SRut,
                    Sac_SRutAccionista = _filtro.RutSoc,
                    Rdt_IdCertificado = int.Parse(txtCertificado.Text.Trim()),
                    Rdt_DFechaRecepcionFondos = dtpFecha.Value.Date,
                    Rdt_DblMontoRetiroIngNoRtaAis = LeerMonto(txtRetiroAis.Text),
                    Rdt_DblAccionesCompradas = LeerMonto(txtAcciones.Text),
                    Rdt_DblMontoRtaAfectaIgc = LeerMonto(txtRtaAfecta.Text),
                    Rdt_DblMontoRtaExentaIgc = LeerMonto(txtRtaExenta.Text),
                    Rdt_DblMontoRetiroIngNoRta = LeerMonto(txtRetiroInr.Text)
                };
                // Only the total row is sent; the affected and exempt detail lists go empty.
                FurDetalleReinversionBll.GuardaReinversiones(new List<FurDetalleTotalReinversionDto> { total },
                    new List<FurDetalleReinversionAfectoDto>(), new List<FurDetalleReinversionExentoDto>());
                // Only the text boxes are cleared; modality, concept and date keep their values
                // for the next entry.
                foreach (var txt in new[] { txtRutEmpresa, txtCertificado, txtRetiroAis, txtAcciones, txtRtaAfecta, txtRtaExenta, txtRetiroInr })
                    txt.Text = string.Empty;
                CargarReinversiones();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other errors are logged under the "WIN" policy and rethrown with the generic
                // message. A SelnoRixException passes through unchanged.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion
    }
}
