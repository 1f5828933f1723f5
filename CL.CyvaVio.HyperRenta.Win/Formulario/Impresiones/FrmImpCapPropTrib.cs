/*
 * Builds the capital report twice from the same data. On load, a draft version is shown in the
 * visible viewer, with the taxpayer's name and RUT and blank signer fields. The "EMITIR OFICIAL"
 * button loads an official version into a hidden viewer, with the legal representative and
 * accountant filled in and the taxpayer fields blank. Once that version renders, the print dialog
 * opens. GlbLista carries the partner list from the draft load to the official one, and _print
 * links the button click to the later rendering event.
 */
#region REFERENCES

using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion REFERENCES

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
    public partial class FrmImpCapPropTrib : FormBase
    {
        /// <summary>
        /// Partner list filled by CargarBorrador; CargarOficial binds this same list without
        /// querying again.
        /// </summary>
        public List<CompSocietDto> GlbLista { get; set; }

        /// <summary>
        /// Raised by CargarOficial and cleared by rvOficial_RenderingComplete, so that only a
        /// render started from the button opens the print dialog.
        /// </summary>
        private bool _print = false;

        public FrmImpCapPropTrib()
        {
            InitializeComponent();
        }

        private void FrmImpCapPropTrib_Load(object sender, EventArgs e)
        {
            CargarBorrador();
        }

        private void FrmImpCapPropTrib_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rvOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Renders of the hidden viewer that did not come from CargarOficial finish here
            // without printing.
            if (_print != true)
                return;

            try
            {
                rvOficial.PrintDialog();
            }
            finally
            {
                // The flag is cleared even if PrintDialog throws, so a later render of the same
                // viewer does not reopen the dialog.
                _print = false;
            }
        }

        private void btnRepOfi_Click(object sender, EventArgs e)
        {
            CargarOficial();
        }

        #region Métodos de Formulario

        public void CargarBorrador()
        {
            try
            {
                // Both versions pass the same eight parameter names. The draft leaves the signer
                // fields empty and sends EsOficial as the string "false".
                var parametros = new ReportParameter[8];
                parametros[0] = new ReportParameter("Nom_RepLegal", string.Empty);
                parametros[1] = new ReportParameter("Rut_RepLegal", string.Empty);
                parametros[2] = new ReportParameter("Nom_Contador", string.Empty);
                parametros[3] = new ReportParameter("Rut_Contador", string.Empty);
                parametros[4] = new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto);
                parametros[5] = new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat);
                parametros[6] = new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador);
                parametros[7] = new ReportParameter("EsOficial", "false");

                // The result of this check for the current taxpayer goes straight into the partner
                // query.
                var rsuno = CompSocietBll.ExisteCompSocietVigente(VarGlobal.IdContribuyente);
                GlbLista = CompSocietBll.ObtenerSocioAccionista(rsuno, false);

                // Clearing first keeps a repeat call from adding a second "dsInforme" source.
                rvBorrador.LocalReport.DataSources.Clear();
                var rdsBorrador = new ReportDataSource("dsInforme", GlbLista);
                rvBorrador.LocalReport.DataSources.Add(rdsBorrador);
                rdsBorrador.Value = GlbLista;

                rvBorrador.LocalReport.Refresh();
                rvBorrador.LocalReport.SetParameters(parametros);
                rvBorrador.RefreshReport();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other errors are logged under the "WIN" policy and then wrapped with the generic
                // error message.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        public void CargarOficial()
        {
            // Uses GlbLista as CargarBorrador left it; the partner list is not read again here.
            rvOficial.LocalReport.DataSources.Clear();
            var rdsBorrador = new ReportDataSource("dsInforme", GlbLista);
            rvOficial.LocalReport.DataSources.Add(rdsBorrador);
            rdsBorrador.Value = GlbLista;

            var rep = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var cont = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            // This is the inverse of the draft: the signer names and RUTs are filled in and the
            // taxpayer fields are empty.
            var parametros = new ReportParameter[8];
            parametros[0] = new ReportParameter("Nom_RepLegal", rep.NombreCompLegal);
            parametros[1] = new ReportParameter("Rut_RepLegal", rep.RutLegal);
            parametros[2] = new ReportParameter("Nom_Contador", cont.NombreCompContador);
            parametros[3] = new ReportParameter("Rut_Contador", cont.RutContador);
            parametros[4] = new ReportParameter("Nom_Contrib", string.Empty);
            parametros[5] = new ReportParameter("Rut_Contrib", string.Empty);
            parametros[6] = new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial);
            parametros[7] = new ReportParameter("EsOficial", "true");

            rvOficial.LocalReport.Refresh();
            rvOficial.LocalReport.SetParameters(parametros);
            rvOficial.RefreshReport();

            // The flag is raised after RefreshReport returns, so the dialog opens only if
            // RenderingComplete fires after this line.
            _print = true;
        }

        #endregion Métodos de Formulario
    }
}
