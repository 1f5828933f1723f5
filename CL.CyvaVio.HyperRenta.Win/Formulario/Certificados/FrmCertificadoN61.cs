using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Certificate N° 61 for the adjustment of the higher value under Art. 17 N° 8 letter A: for
    /// a partner who sold his rights, the RAP register balance that corresponds to him and his
    /// withdrawals up to the sale, each readjusted with the certificate 61 factors.
    /// </summary>
    public partial class FrmCertificadoN61 : FormBase
    {
        #region Constructor

        public FrmCertificadoN61()
        {
            InitializeComponent();
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(70, "N° Certificado", "Cert_Ncertificado", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(200, "Socio", "Cert_NombreSocio", true),
                Gen.DgvTxtCol(95, "RUT socio", "Cert_RutSocio", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(90, "Fecha enajenación", "Cert_FechaEnajenacion", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(120, "Registro RAP", "Cert_RegistroRAPMonto", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Saldo RAP reajustado", "Cert_SaldoRapReajustadoMonto", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(90, "Fecha retiro", "DCert_FechaRetiros", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(120, "Retiro reajustado", "DCert_MontoReajustado", true, Gen.GetStyle("right")));
            // Each column binds to the Certificado61Dto property whose name equals the column
            // name, so the names given here must match the DTO.
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
            // The default sale date falls in commercial year 2022, which ValidarDatos requires.
            dtpFechaEnajenacion.Value = new DateTime(2022, 12, 31);
        }

        #endregion

        #region Eventos

        private void FrmCertificadoN61_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                cmbSocio.Items.Add(new ComboBoxItem(0, ResourceSelnoRix.MsgComboBoxDefault));
                foreach (var soc in CompSocietBll.ObtenerSocioAccionistas(Program.Contribuyente.Id))
                    cmbSocio.Items.Add(new ComboBoxItem(soc.IdPersona, soc.RutFormat + " - " + soc.NombrePersona));
                cmbSocio.SelectedIndex = 0;
            });
        }

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            Generar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmCertificadoN61_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FrmCertificadoN16 = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// The certificate needs the partner, its number and a sale date in the commercial year.
        /// </summary>
        private bool ValidarDatos()
        {
            errorProvider.Clear();
            bool valido = true;
            var socio = cmbSocio.SelectedItem as ComboBoxItem;
            if (socio == null || socio.Value == 0)
            {
                errorProvider.SetError(cmbSocio, "Debe seleccionar el socio o accionista.");
                valido = false;
            }
            long numero;
            // The number is parsed as long and capped at int.MaxValue because Generar converts it
            // with Convert.ToInt32. A larger number gets this message instead of failing there.
            if (!long.TryParse(txtNumCertificado.Text.Trim(), out numero) || numero <= 0 || numero > int.MaxValue)
            {
                errorProvider.SetError(txtNumCertificado, "Debe ingresar el número de certificado.");
                valido = false;
            }
            if (dtpFechaEnajenacion.Value.Year != 2022)
            {
                errorProvider.SetError(dtpFechaEnajenacion, "La fecha de enajenación debe corresponder al año comercial 2022.");
                valido = false;
            }
            return valido;
        }

        private void Generar()
        {
            if (!ValidarDatos()) return;

            Ejecutar(() =>
            {
                int idPersona = ((ComboBoxItem)cmbSocio.SelectedItem).Value;
                DateTime fechaEnajenacion = dtpFechaEnajenacion.Value.Date;

                // The partner's share of the RAP balance follows the composition in force at the
                // sale date.
                var comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(Program.Contribuyente.Id, fechaEnajenacion);
                // A null composition, or one with Id 0, means none is in force at the sale date.
                // Then no partner is found and the certificate is not generated.
                var socio = comp == null || comp.Id == 0 ? null : CompSocietBll.ObtenerSocioAccionista(comp.Id).FirstOrDefault(p => p.IdPersona == idPersona);
                if (socio == null)
                {
                    errorProvider.SetError(cmbSocio, "El socio no forma parte de la composición societaria vigente a la fecha de enajenación.");
                    return;
                }

                // This is the partner's share of the RAP balance, rounded to whole pesos with
                // halves away from zero; a null balance or percentage counts as 0. Example:
                // 1,234,567 at 12.5% is 154,320.875, giving 154,321; 1,001 at 50% is 500.5, giving
                // 501.
                long rap = (long)Math.Round(SaldoInicialBll.ObtenerSaldosBase().Rap.GetValueOrDefault() * socio.Porcentaje.GetValueOrDefault() / 100m, 0, MidpointRounding.AwayFromZero);
                long rapReajustado = FuncionesFormulario.MontoActualizadoIPCCert61(fechaEnajenacion, rap);
                var empresa = MaContribuyenteBll.ObtenerDireccion(Program.Contribuyente.Id, 2023);

                var cabecera = new Certificado61Dto
                {
                    Cert_Ncertificado = Convert.ToInt32(txtNumCertificado.Text.Trim()),
                    Cert_Nombre = Program.Contribuyente.NombreCorto,
                    Cert_Rut = Program.Contribuyente.RutFormat,
                    Cert_Direccion = empresa == null ? string.Empty : empresa.Domicilio,
                    Cert_Ciudad = empresa == null ? string.Empty : empresa.Ciudad,
                    Cert_Giro = empresa == null ? string.Empty : empresa.Giro,
                    Cert_FechaCert = DateTime.Today.ToString("dd-MM-yyyy"),
                    Cert_NombreSocio = socio.NombrePersona,
                    Cert_RutSocio = socio.RutFormat,
                    Cert_FechaEnajenacion = fechaEnajenacion.ToString("dd-MM-yyyy"),
                    Cert_RegistroRAPMonto = Gen.Format(rap, "numero"),
                    Cert_SaldoRapReajustadoMonto = Gen.Format(rapReajustado, "numero")
                };

                // Only dated withdrawals of this partner up to and including the sale date count.
                // They are sorted by date so Cert_id numbers them chronologically.
                var retiros = DistribucionRetiroBll.ObtenerDistribucionRetiro()
                                                   .Where(p => p.IdPersona == idPersona && p.Fecha.HasValue && p.Fecha.Value.Date <= fechaEnajenacion)
                                                   .OrderBy(p => p.Fecha).ToList();
                var filas = new List<Certificado61Dto>();
                foreach (var retiro in retiros)
                {
                    // Every row repeats the header fields and adds one withdrawal. Cert_id runs
                    // from 1.
                    var fila = Copiar(cabecera);
                    fila.Cert_id = filas.Count + 1;
                    fila.DCert_FechaRetiros = retiro.Fecha.Value.ToString("dd-MM-yyyy");
                    fila.DCert_MontoReajustado = Gen.Format(FuncionesFormulario.MontoActualizadoIPCCert61(retiro.Fecha.Value, retiro.MontoHist), "numero");
                    filas.Add(fila);
                }
                // With no withdrawals the header alone becomes the single row, so the certificate
                // still shows the RAP balances.
                if (!filas.Any())
                {
                    cabecera.Cert_id = 1;
                    filas.Add(cabecera);
                }
                dgv.DataSource = filas;
            });
        }

        /// <summary>
        /// Only header fields are copied; Cert_id and the DCert_ fields stay at their defaults for
        /// the caller to set. A new header field in Certificado61Dto must also be added here.
        /// </summary>
        private static Certificado61Dto Copiar(Certificado61Dto dto)
        {
            return new Certificado61Dto
            {
                Cert_Ncertificado = dto.Cert_Ncertificado, Cert_Nombre = dto.Cert_Nombre, Cert_Rut = dto.Cert_Rut,
                Cert_Direccion = dto.Cert_Direccion, Cert_Ciudad = dto.Cert_Ciudad, Cert_FechaCert = dto.Cert_FechaCert,
                Cert_Giro = dto.Cert_Giro, Cert_NombreSocio = dto.Cert_NombreSocio, Cert_RutSocio = dto.Cert_RutSocio,
                Cert_FechaEnajenacion = dto.Cert_FechaEnajenacion, Cert_SaldoRapReajustadoMonto = dto.Cert_SaldoRapReajustadoMonto,
                Cert_RegistroRAPMonto = dto.Cert_RegistroRAPMonto
            };
        }

        #endregion
    }
}
