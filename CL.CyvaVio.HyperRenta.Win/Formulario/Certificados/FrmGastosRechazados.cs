/*
 * Lets the user pick a rejected-expense query from a combo filled from parameter group 18 and
 * shows the result as a local report in rvGastoGRAsignados. Choosing option 1 or 3 reveals a
 * partner combo, and picking a partner triggers the fetch. Any other option fetches directly, but
 * only option 2 loads data. ObtieneDatos stores the fetched list in GlbLista and the report option
 * in Opcion. btnRepOfi_Click reuses both to render the same data into the hidden rvOficial viewer
 * with official signers, and the _print flag makes rvOficial_RenderingComplete open the print
 * dialog once that render finishes.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;

#endregion

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    public partial class FrmGastosRechazados : FormBase
    {
        #region Propiedades

        /// <summary>
        /// Holds the last list fetched by ObtieneDatos; btnRepOfi_Click binds this same list, so
        /// the official report shows the data of the last draft report.
        /// </summary>
        public List<GastosRechazadosAnexoDto> GlbLista { get; set; }
        /// <summary>
        /// Set to "1", "2" or "3" to match the chosen search option and passed as the Opcion report
        /// parameter in both the draft and the official report.
        /// </summary>
        private string Opcion { get; set; }

        #endregion
        /// <summary>
        /// Passed as the filter to ObtenerSocioAccionistasByFiltro when option 3 is chosen; no code
        /// here changes it from 0.
        /// </summary>
        private int opcReporteDataSinFiltroSocio = 0;
        #region Eventos

        public FrmGastosRechazados()
        {
            InitializeComponent();
        }

        private void FrmGastosRechazados_Load(object sender, EventArgs e)
        {
            CargaComboBusqueda();
        }

        /// <summary>
        /// Setting SelectedIndex to 0 fires cmbParamGastos_SelectedIndexChanged, which hides the
        /// partner controls and calls ObtieneDatos; that loads nothing for index 0.
        /// </summary>
        private void CargaComboBusqueda()
        {
            cmbParamGastos.Items.Clear();
            var lParam = ParametroBll.ObtenerParametro(18, null);
            cmbParamGastos.Items.Add(new ComboBoxItem(0,
                ResourceSelnoRix.MsgComboBoxDefault));
            foreach (var item in lParam)
            {
                // The item value comes from ParRegistro, but the form branches on combo positions
                // 1, 2 and 3, so the order returned by ObtenerParametro decides which option is
                // which.
                cmbParamGastos.Items.Add(new ComboBoxItem((int) item.ParRegistro, item.ParGlosaLarga));
            }

            cmbParamGastos.SelectedIndex = 0;
        }

        private void CargaComboTitular()
        {
            cmbTitular.Items.Clear();
            List<CompSocietDto> lSocio = new List<CompSocietDto>();
            // Position 1 lists all partners; the filtered query is used otherwise, which in
            // practice means position 3.
            if (cmbParamGastos.SelectedIndex == 1)
                lSocio = CompSocietBll.ObtenerSocioAccionistas(Program.Contribuyente.Id);
            else
                lSocio = CompSocietBll.ObtenerSocioAccionistasByFiltro(Program.Contribuyente.Id, opcReporteDataSinFiltroSocio);

            cmbTitular.Items.Add(new ComboBoxItem(0,
                ResourceSelnoRix.MsgComboBoxDefault));
            // With no partners only the default item remains and SelectedIndex stays -1, so no
            // report is loaded.
            if (lSocio.Any())
            {
                for (var i = 0; i < lSocio.Count(); i++)
                {
                    cmbTitular.Items.Add(new ComboBoxItem(lSocio[i].IdPersona,
                        lSocio[i].RutFormat + " - " + lSocio[i].NombrePersona));
                }

                // Selecting the default entry fires cmbTitular_SelectedIndexChanged, which ignores
                // index 0.
                cmbTitular.SelectedIndex = 0;
            }
        }

        private void cmbParamGastos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides the previous result while the new choice loads; this also makes
            // btnRepOfi_Click do nothing until a new report is shown.
            rvGastoGRAsignados.Visible = false;
            if (cmbParamGastos.SelectedIndex == 1 || cmbParamGastos.SelectedIndex == 3)
            {
                lblNomRut.Visible = true;
                cmbTitular.Visible = true;
                CargaComboTitular();
            }
            else
            {
                // After Clear, cmbTitular.SelectedIndex is -1, so ObtieneDatos skips the
                // per-partner branch.
                cmbTitular.Items.Clear();
                lblNomRut.Visible = false;
                cmbTitular.Visible = false;
                CargaOpcionGastos();
            }
        }

        private void CargaOpcionGastos()
        {
            ObtieneDatos();
        }

        private void cmbTitular_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the placeholder; a -1 index raised by Clear still reaches ObtieneDatos, which
            // checks for it.
            if (cmbTitular.SelectedIndex != 0)
            {
                ObtieneDatos();
            }
        }

        private void ObtieneDatos()
        {
            // Draft parameters: signer fields empty, the contributor's name and RUT filled, the
            // draft caption, and EsOficial "false". The official version in btnRepOfi_Click fills
            // these fields the other way round.
            var lParam = new List<ReportParameter>();
            lParam.Add(new ReportParameter("Nom_RepLegal", string.Empty));
            lParam.Add(new ReportParameter("Rut_RepLegal", string.Empty));
            lParam.Add(new ReportParameter("Nom_Contador", string.Empty));
            lParam.Add(new ReportParameter("Rut_Contador", string.Empty));
            lParam.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            lParam.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            lParam.Add(
                new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            lParam.Add(new ReportParameter("EsOficial", "false"));

            try
            {
                // Both 0 (placeholder) and -1 (cleared or empty list) mean that no partner is
                // chosen.
                if (cmbTitular.SelectedIndex != 0 && cmbTitular.SelectedIndex != -1)
                {
                    if (cmbParamGastos.SelectedIndex == 1 || cmbParamGastos.SelectedIndex == 3)
                    {
                         // Sends the chosen partner's IdPersona, the year 2022 and the search
                         // position, so options 1 and 3 share one query.
                         GlbLista =
                        CertificadosAnexoBll.ObtenerGastosRechazadosAllGRAsignados(
                               ((ComboBoxItem) (cmbTitular.SelectedItem)).Value, 2022, cmbParamGastos.SelectedIndex);

                         Opcion = "1";
                         if (cmbParamGastos.SelectedIndex == 3) Opcion = "3";
                        // Clearing first leaves exactly one source named dtsPagadosAfectos, the
                        // dataset name the report expects.
                        rvGastoGRAsignados.LocalReport.DataSources.Clear();
                        lParam.Add(new ReportParameter("Opcion", Opcion));
                        var rdsDatos = new ReportDataSource("dtsPagadosAfectos", GlbLista);
                        rvGastoGRAsignados.LocalReport.DataSources.Add(rdsDatos);
                        rdsDatos.Value = GlbLista;
                        var ltParam = new ReportParameter[lParam.Count()];
                        ltParam = lParam.ToArray();
                        // Parameters are applied after the data source is attached, then
                        // RefreshReport renders with both.
                        rvGastoGRAsignados.LocalReport.Refresh();
                        rvGastoGRAsignados.LocalReport.SetParameters(ltParam);
                        rvGastoGRAsignados.RefreshReport();
                        rvGastoGRAsignados.Visible = true;
                    }
                }

                // Option 2 ignores the partner combo and loads the contributor's unassigned
                // expenses for 2023.
                if (cmbParamGastos.SelectedIndex == 2)
                {
                    GlbLista =
                        CertificadosAnexoBll.ObtenerGastosRechazadosAllGRNoAsignados(
                            Program.Contribuyente.Id, 2023);

                    Opcion = "2";
                    rvGastoGRAsignados.LocalReport.DataSources.Clear();
                    lParam.Add(new ReportParameter("Opcion", Opcion));
                    var rdsDatos = new ReportDataSource("dtsPagadosAfectos", GlbLista);
                    rvGastoGRAsignados.LocalReport.DataSources.Add(rdsDatos);
                    rdsDatos.Value = GlbLista;
                    var ltParam = new ReportParameter[lParam.Count()];
                    ltParam = lParam.ToArray();
                    rvGastoGRAsignados.LocalReport.Refresh();
                    rvGastoGRAsignados.LocalReport.SetParameters(ltParam);
                    rvGastoGRAsignados.RefreshReport();
                    rvGastoGRAsignados.Visible = true;
                }


            }
            catch (SelnoRixException)
            {
                // Already-wrapped errors pass through unchanged; any other error is logged under
                // the "WIN" policy and rethrown wrapped with the generic message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        private void FrmGastosRechazados_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference to this form once it closes.
            Program.FormMenu.FormGastosRechazados = null;
        }

        /// <summary>
        /// Set when the official report is requested and read by rvOficial_RenderingComplete, so
        /// only renders started by the button open the print dialog.
        /// </summary>
        private bool _print = false;

        private void btnRepOfi_Click(object sender, EventArgs e)
        {
            // The draft viewer becomes visible only after ObtieneDatos has set GlbLista and
            // Opcion, so both are filled when the official report is built.
            if (!rvGastoGRAsignados.Visible) return;

            var representanteLegal = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            var lParam = new List<ReportParameter>();
            // Official parameters: legal representative and accountant filled, contributor fields
            // empty, the official caption, and EsOficial "true".
            lParam.Add(new ReportParameter("Nom_RepLegal", representanteLegal.NombreCompLegal));
            lParam.Add(new ReportParameter("Rut_RepLegal", representanteLegal.RutLegal));
            lParam.Add(new ReportParameter("Nom_Contador", contador.NombreCompContador));
            lParam.Add(new ReportParameter("Rut_Contador", contador.RutContador));
            lParam.Add(new ReportParameter("Nom_Contrib", string.Empty));
            lParam.Add(new ReportParameter("Rut_Contrib", string.Empty));
            lParam.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            lParam.Add(new ReportParameter("EsOficial", "true"));
            lParam.Add(new ReportParameter("Opcion", Opcion));

            // rvOficial is a small hidden viewer, used here only to render the official report for
            // printing.
            rvOficial.LocalReport.DataSources.Clear();
            var rdsDatos = new ReportDataSource("dtsPagadosAfectos", GlbLista);
            rvOficial.LocalReport.DataSources.Add(rdsDatos);
            rdsDatos.Value = GlbLista;
            var ltParam = new ReportParameter[lParam.Count()];
            ltParam = lParam.ToArray();
            rvOficial.LocalReport.Refresh();
            rvOficial.LocalReport.SetParameters(ltParam);
            rvOficial.RefreshReport();

            _print = true;
        }

        private void rvOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (!_print) return;
            try
            {
                // The finally block clears the flag even if the print dialog throws, so later
                // renders do not reopen it.
                rvOficial.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }
        #endregion
    }
}
