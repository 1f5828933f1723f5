/*
 * Shows a set of retention reports for the current taxpayer, one tab per report, each with a
 * full-size draft viewer and a small hidden viewer for the official copy. Entering a tab reloads
 * that tab's data from the business layer into a shared list and renders the draft. The button on
 * the tab renders the same list into the official viewer and sets _print, so that viewer's
 * RenderingComplete handler opens the print dialog once. Three tabs share GlbRetF50 and the
 * expense tab uses GlbRetencionRemesasGastRech, so an official copy always prints the data loaded
 * when its tab was last entered. The last tab hosts a separate form, created on first entry.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Business.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    public partial class FrmRetencionIARegB : FormBase
    {

        protected RetencionF50Dto p;
        /// <summary>
        /// Rows for the three F50 tabs. Each tab's Enter handler overwrites this list with its own
        /// query, and the matching official report reuses whatever it holds.
        /// </summary>
        public List<RetencionF50Dto> GlbRetF50 { get; set; }
        /// <summary>
        /// Embedded form for the released-income tab. It stays null until that tab is first
        /// entered.
        /// </summary>
        public FrmRenLibRetIA frmRenLibRetIA;
        /// <summary>
        /// Rows for the expense tab, filled by cargarBorradorRetGastRechazados and reused by
        /// cargarGastRech for the official copy.
        /// </summary>
        public List<RetencionIARegAGastosRechazadosDto> GlbRetencionRemesasGastRech { get; set; }

        public FrmRetencionIARegB()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the F50 retention draft: it reads two context rates and the rate table, derives
        /// the current rate and labels, queries the rows into GlbRetF50, and renders them with
        /// contributor-only parameters.
        /// </summary>
        public void CargarBorradorRetF50()
        {
            // A missing ValorDecimal on either context variable is sent to the report as 0 through
            // GetValueOrDefault below.
            VarContextoDto tef1 = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefInicial, false);
            VarContextoDto tef2 = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefFinal, false);
            var tasas = TasaDal.ObtieneTasa();


            // Label sent as the Tasa parameter. The regime-2 branch keeps "25%", and any other
            // regime replaces it with "8%".
            string Tasa = "25%";
            var regimen = Util.Gen.TipoRegimenInt(VarGlobal.TipoRegimenContribuyente);
            // Sums every matching rate with a null Tasa counted as 0, so several matching rows add
            // together and no rows give 0.
            var tasaVigente = tasas.Where(x => x.TipoRegimen == 2 && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
            if (regimen == 2)//pyme
            {
                tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                // Converts the summed rate t into t/(1-t), truncated to DecimalesConst.Dec6
                // places. For example, t = 0.25 gives 0.25/0.75 = 0.3333…, which is then truncated
                // rather than rounded.
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);
            }
            else//general
            {
                tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);
                Tasa = "8%";
            }


            // Contributor types 2, 4, 5 and 9 get "dividendo" and every other type gets "retiro".
            // The result is passed to the report as RetDiv.
            var rentaAtrRetiro = "retiro";
            if (Program.Contribuyente.TipoContrib.IdTipoContrib == 2 || Program.Contribuyente.TipoContrib.IdTipoContrib == 4 || Program.Contribuyente.TipoContrib.IdTipoContrib == 5 || Program.Contribuyente.TipoContrib.IdTipoContrib == 9)
            {
                rentaAtrRetiro = "dividendo";
            }

            // Replaces the shared list with the F50 rows. _ingManual is passed in, so a saved
            // manual entry affects which rows come back.
            GlbRetF50 = RetencionIARegBBll.ObtenerRetencionF50(Program.Contribuyente.TipoContrib.IdTipoContrib, 0, Program.Contribuyente.Id, 2023, 2022, _ingManual);

            // Clearing drops the designer-bound BindingSource, so the freshly queried list becomes
            // the only DtsRetencionF50 source.
            rvBorradorRetF50.LocalReport.DataSources.Clear();
            List<ReportParameter> paramList = new List<ReportParameter>();
            // The draft leaves the representative and accountant blank and shows the contributor's
            // short name and formatted RUT. The official methods do the reverse.
            paramList.Add(new ReportParameter("Nom_RepLegal", ""));
            paramList.Add(new ReportParameter("Rut_RepLegal", ""));
            paramList.Add(new ReportParameter("Nom_Contador", ""));
            paramList.Add(new ReportParameter("Rut_Contador", ""));
            paramList.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            paramList.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            paramList.Add(new ReportParameter("EsOficial", "true"));
            // Decimals are formatted in the current culture, so the report receives the local
            // decimal separator.
            paramList.Add(new ReportParameter("TasaTefInicial", tef1.ValorDecimal.GetValueOrDefault().ToString(System.Globalization.CultureInfo.CurrentCulture)));
            paramList.Add(new ReportParameter("TasaTefFinal", tef2.ValorDecimal.GetValueOrDefault().ToString(System.Globalization.CultureInfo.CurrentCulture)));
            paramList.Add(new ReportParameter("TasaVigente", tasaVigente.ToString(System.Globalization.CultureInfo.CurrentCulture)));
            // CalculoSW is "S" when a manual retention exists and "N" otherwise.
            paramList.Add(new ReportParameter("CalculoSW", _ingManual ? "S" : "N"));
            paramList.Add(new ReportParameter("RetDiv", rentaAtrRetiro));
            paramList.Add(new ReportParameter("Tasa", Tasa));
            var ds = new ReportDataSource("DtsRetencionF50", GlbRetF50);
            rvBorradorRetF50.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetF50;
            rvBorradorRetF50.LocalReport.Refresh();
            // Parameters are set after the data source is attached, and RefreshReport then renders
            // with both.
            rvBorradorRetF50.LocalReport.SetParameters(paramList);
            rvBorradorRetF50.RefreshReport();
            rvBorradorRetF50.Visible = true;
        }
        /// <summary>
        /// Renders the official F50 copy into the hidden viewer from the rows already in GlbRetF50,
        /// so the tab must have been entered first. It runs no query of its own.
        /// </summary>
        public void CargarOficialRetF50()
        {
            rvRetF50Oficial.LocalReport.DataSources.Clear();
            // The official copy signs with the legal representative and the accountant fetched by
            // contributor id. The contributor name and RUT are left blank.
            var contribuyente = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", contribuyente.NombreCompLegal));
            paramList.Add(new ReportParameter("Rut_RepLegal", contribuyente.RutLegal));
            paramList.Add(new ReportParameter("Nom_Contador", contador.NombreCompContador));
            paramList.Add(new ReportParameter("Rut_Contador", contador.RutContador));
            paramList.Add(new ReportParameter("Nom_Contrib", ""));
            paramList.Add(new ReportParameter("Rut_Contrib", ""));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            paramList.Add(new ReportParameter("EsOficial", "false"));
            paramList.Add(new ReportParameter("CalculoSW", _ingManual ? "S" : "N"));
            var ds = new ReportDataSource("DtsRetencionF50", GlbRetF50);
            rvRetF50Oficial.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetF50;
            rvRetF50Oficial.LocalReport.Refresh();
            rvRetF50Oficial.LocalReport.SetParameters(paramList);
            rvRetF50Oficial.RefreshReport();
            // Set only after RefreshReport is requested. The RenderingComplete handler reads it to
            // decide whether to show the print dialog.
            _print = true;
        }
        /// <summary>
        /// One flag shared by all four official viewers. Each emit method sets it, and whichever
        /// RenderingComplete handler runs next consumes it.
        /// </summary>
        private bool _print = false;

        /// <summary>
        /// Hides the released-income tab for regime "14 D8" before any tab is shown.
        /// </summary>
        private void FrmRetencionIARegB_Load(object sender, EventArgs e)
        {
            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
                tcRetencionF50.TabPages.Remove(tabPageRenLibRetIA);
        }

        /// <summary>
        /// Reloads the F50 draft on every entry to the tab, which also refreshes GlbRetF50 for the
        /// official button.
        /// </summary>
        void tabRetF50_Enter(object sender, EventArgs e)
        {
            CargarBorradorRetF50();
        }

        private void btnRepOfiRetF50_Click(object sender, EventArgs e)
        {
            CargarOficialRetF50();
        }

        /// <summary>
        /// Opens the print dialog once per emission. Renders that were not started by the emit
        /// button return early.
        /// </summary>
        private void rvRetF50Oficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (!_print)
                return;

            try
            {
                this.rvRetF50Oficial.PrintDialog();
            }
            finally
            {
                // Reset in finally, so a failing or cancelled print dialog does not make a later
                // render prompt again.
                _print = false;
            }
        }

        /// <summary>
        /// Field initializer, so the check runs when the form is constructed, before
        /// InitializeComponent. Only button1_Click changes it afterwards.
        /// </summary>
        public bool _ingManual = RetencionIARegBBll.ExisteRetUsuario();
        /// <summary>
        /// Opens the manual entry form modally with the current F50 rows and a reference back to
        /// this form. The button is hidden by the designer.
        /// </summary>
        private void btnIngresoManual_Click(object sender, EventArgs e)
        {
            var ingManual = new FrmIngresoManualRetF50();   
            ingManual.listaSource = GlbRetF50;
            ingManual.FormRetencionIARegB = this;
            ingManual.BringToFront();
            ingManual.ShowDialog();
        }

        /// <summary>
        /// Deletes the stored F50 retention, switches off manual mode and rebuilds the draft, so
        /// the next query runs with _ingManual false.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            RetencionIARegBBll.EliminarRetF50();
            _ingManual = false;
            CargarBorradorRetF50();
        }

        /// <summary>
        /// Builds the F50 summary draft. It queries summary rows into GlbRetF50 and renders them
        /// with the eight common parameters only.
        /// </summary>
        private void CargarBorradorResumenF50()
        {
            var tasas = TasaDal.ObtieneTasa();
            var regimen = Util.Gen.TipoRegimenInt(VarGlobal.TipoRegimenContribuyente);
            if (regimen == 2)//pyme
            {
                var tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);

            }
            else//general
            {
                var tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);
            }

            // Overwrites the shared list with summary rows, so the summary official copy prints
            // these rows until another F50 tab is entered.
            GlbRetF50 = RetencionIARegBBll.ObtenerRetencionResumenF50(Program.Contribuyente.TipoContrib.IdTipoContrib, 0, Program.Contribuyente.Id, 2023, 2022, _ingManual);
            rvBorradorResumenF50.LocalReport.DataSources.Clear();
            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", ""));
            paramList.Add(new ReportParameter("Rut_RepLegal", ""));
            paramList.Add(new ReportParameter("Nom_Contador", ""));
            paramList.Add(new ReportParameter("Rut_Contador", ""));
            paramList.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            paramList.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            paramList.Add(new ReportParameter("EsOficial", "true"));
            var ds = new ReportDataSource("DtsRetencionF50", GlbRetF50);
            rvBorradorResumenF50.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetF50;
            rvBorradorResumenF50.LocalReport.Refresh();
            rvBorradorResumenF50.LocalReport.SetParameters(paramList);
            rvBorradorResumenF50.RefreshReport();
            rvBorradorResumenF50.Visible = true;
        }

        /// <summary>
        /// Creates the released-income form on first entry only. Later entries keep the existing
        /// instance and its state.
        /// </summary>
        private void tabPageRenLibRetIA_Enter(object sender, EventArgs e)
        {
            if (frmRenLibRetIA == null)
            {
                // TopLevel false lets a Form be added to a tab's Controls, and Dock.Fill with no
                // border makes it fill the page.
                this.frmRenLibRetIA = new FrmRenLibRetIA()
                {
                    TopLevel = false,
                    FormBorderStyle = FormBorderStyle.None,
                    Dock = DockStyle.Fill
                };

                this.tabPageRenLibRetIA.Controls.Add(frmRenLibRetIA);
                this.frmRenLibRetIA.Show();
            }
        }

        /// <summary>
        /// Reloads the summary draft, and so GlbRetF50, each time the tab is entered.
        /// </summary>
        private void tabPage1_Enter(object sender, EventArgs e)
        {
            CargarBorradorResumenF50();
        }
        /// <summary>
        /// Renders the official summary from the GlbRetF50 loaded by the last tab entry, using the
        /// signatory parameters, then arms _print.
        /// </summary>
        public void CargarOficialResumenF50()
        {
            rvOficialResumenF50.LocalReport.DataSources.Clear();
            var contribuyente = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", contribuyente.NombreCompLegal));
            paramList.Add(new ReportParameter("Rut_RepLegal", contribuyente.RutLegal));
            paramList.Add(new ReportParameter("Nom_Contador", contador.NombreCompContador));
            paramList.Add(new ReportParameter("Rut_Contador", contador.RutContador));
            paramList.Add(new ReportParameter("Nom_Contrib", ""));
            paramList.Add(new ReportParameter("Rut_Contrib", ""));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            paramList.Add(new ReportParameter("EsOficial", "false"));
            var ds = new ReportDataSource("DtsRetencionF50", this.GlbRetF50);
            rvOficialResumenF50.LocalReport.DataSources.Add(ds);
            ds.Value = this.GlbRetF50;
            rvOficialResumenF50.LocalReport.Refresh();
            rvOficialResumenF50.LocalReport.SetParameters(paramList);
            rvOficialResumenF50.RefreshReport();
            _print = true;
        }

        private void btnEmitirOficialResumen_Click(object sender, EventArgs e)
        {
            CargarOficialResumenF50();
        }

        /// <summary>
        /// Same print-once pattern as the F50 official viewer, driven by the shared _print flag.
        /// </summary>
        private void rvOficialResumenF50_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {

            if (!_print)
                return;

            try
            {
                this.rvOficialResumenF50.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }

        /// <summary>
        /// Builds the draft for the tax difference from the undue credit. It uses the same
        /// context-rate and current-rate logic as the F50 draft, without the Tasa, CalculoSW or
        /// RetDiv parameters.
        /// </summary>
        private void CargarBorradorDiferenciaIA()
        {
            VarContextoDto tef1 = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefInicial, false);
            VarContextoDto tef2 = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefFinal, false);
            var tasas = TasaDal.ObtieneTasa();

            var regimen = Util.Gen.TipoRegimenInt(VarGlobal.TipoRegimenContribuyente);
            var tasaVigente = tasas.Where(x => x.TipoRegimen == 2 && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
            if (regimen == 2)//pyme
            {
                tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                // Same t/(1-t) conversion and truncation as in CargarBorradorRetF50. For example,
                // t = 0.25 gives about 0.333333.
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);
            }
            else//general
            {
                tasaVigente = tasas.Where(x => x.TipoRegimen == regimen && x.Tipo == 1 && x.AnnioComercial == 2022).Sum(x => x.Tasa ?? 0);
                tasaVigente = CrossCutting.Funciones.Truncate(tasaVigente / (1 - tasaVigente), DecimalesConst.Dec6);
            }

            // Loads difference rows into the shared GlbRetF50 with the same ids, years and manual
            // flag as the F50 query.
            GlbRetF50 = RetencionIARegBBll.ObtenerDiferenciaIA(Program.Contribuyente.TipoContrib.IdTipoContrib, 0, Program.Contribuyente.Id, 2023, 2022, _ingManual);

            rvBorradorCredIndebido.LocalReport.DataSources.Clear();
            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", ""));
            paramList.Add(new ReportParameter("Rut_RepLegal", ""));
            paramList.Add(new ReportParameter("Nom_Contador", ""));
            paramList.Add(new ReportParameter("Rut_Contador", ""));
            paramList.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            paramList.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            paramList.Add(new ReportParameter("EsOficial", "true"));         
            paramList.Add(new ReportParameter("TasaTefInicial", tef1.ValorDecimal.GetValueOrDefault().ToString(System.Globalization.CultureInfo.CurrentCulture)));
            paramList.Add(new ReportParameter("TasaTefFinal", tef2.ValorDecimal.GetValueOrDefault().ToString(System.Globalization.CultureInfo.CurrentCulture)));
            paramList.Add(new ReportParameter("TasaVigente", tasaVigente.ToString(System.Globalization.CultureInfo.CurrentCulture)));
            // This report's dataset is named DsDiferenciaIA, matching the name bound in the
            // designer for both viewers on this tab.
            var ds = new ReportDataSource("DsDiferenciaIA", GlbRetF50);
            rvBorradorCredIndebido.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetF50;
            rvBorradorCredIndebido.LocalReport.Refresh();
            rvBorradorCredIndebido.LocalReport.SetParameters(paramList);
            rvBorradorCredIndebido.RefreshReport();
            rvBorradorCredIndebido.Visible = true;
        }
              
        private void rvBorradorCredIndebido_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the difference draft and GlbRetF50 on each entry to the tab.
        /// </summary>
        private void tabPage2_Enter(object sender, EventArgs e)
        {
            CargarBorradorDiferenciaIA();    
        }
        /// <summary>
        /// Official difference report, rendered from the GlbRetF50 loaded by this tab's Enter
        /// handler, with the same signatory parameters as the other official copies.
        /// </summary>
        public void CargarOficialDiferenciaIA()
        {
            rvOficialCredIndebido.LocalReport.DataSources.Clear();
            var contribuyente = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", contribuyente.NombreCompLegal));
            paramList.Add(new ReportParameter("Rut_RepLegal", contribuyente.RutLegal));
            paramList.Add(new ReportParameter("Nom_Contador", contador.NombreCompContador));
            paramList.Add(new ReportParameter("Rut_Contador", contador.RutContador));
            paramList.Add(new ReportParameter("Nom_Contrib", ""));
            paramList.Add(new ReportParameter("Rut_Contrib", ""));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            paramList.Add(new ReportParameter("EsOficial", "false"));
            var ds = new ReportDataSource("DsDiferenciaIA", GlbRetF50);
            rvOficialCredIndebido.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetF50;
            rvOficialCredIndebido.LocalReport.Refresh();
            rvOficialCredIndebido.LocalReport.SetParameters(paramList);
            rvOficialCredIndebido.RefreshReport();
            _print = true;
            }

        private void btnEmitirOficialIndeb_Click(object sender, EventArgs e)
        {
            CargarOficialDiferenciaIA();
        }

        /// <summary>
        /// Prints the official difference report once after the render triggered by its button,
        /// then clears the shared flag.
        /// </summary>
        private void rvOficialCredIndebido_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (!_print)
                return;

            try
            {
                this.rvOficialCredIndebido.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }

        /// <summary>
        /// Official report for the rejected-expense retention. It reuses
        /// GlbRetencionRemesasGastRech from the draft load rather than querying again.
        /// </summary>
        public void cargarGastRech()
        {
            rvRetGastosRechOficial.LocalReport.DataSources.Clear();
            var contribuyente = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", contribuyente.NombreCompLegal));
            paramList.Add(new ReportParameter("Rut_RepLegal", contribuyente.RutLegal));
            paramList.Add(new ReportParameter("Nom_Contador", contador.NombreCompContador));
            paramList.Add(new ReportParameter("Rut_Contador", contador.RutContador));
            paramList.Add(new ReportParameter("Nom_Contrib", ""));
            paramList.Add(new ReportParameter("Rut_Contrib", ""));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            paramList.Add(new ReportParameter("EsOficial", "false"));
            // Here the data source is registered under the name "ds", not the designer's
            // dtsGastosRechazados name, after Clear removed the designer binding.
            var ds = new ReportDataSource("ds", GlbRetencionRemesasGastRech);
            rvRetGastosRechOficial.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetencionRemesasGastRech;
            rvRetGastosRechOficial.LocalReport.Refresh();
            rvRetGastosRechOficial.LocalReport.SetParameters(paramList);
            rvRetGastosRechOficial.RefreshReport();
            _print = true;
        }

        private void btnRetGastosRech_Click(object sender, EventArgs e)
        {
            cargarGastRech();
        }

        /// <summary>
        /// Print-once handler for the expense official viewer, sharing _print with the other three.
        /// </summary>
        private void rvRetGastosRechOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (!_print)
                return;

            try
            {
                this.rvRetGastosRechOficial.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }

        /// <summary>
        /// Loads the rejected-expense retention rows for the contributor and commercial year 2022
        /// through the regime A business class, stores them for the official copy and renders the
        /// draft.
        /// </summary>
        public void cargarBorradorRetGastRechazados()
        {
            GlbRetencionRemesasGastRech = RetencionIARegABll.ObtenerRetencionGastosRechazados(Program.Contribuyente.Id, 2022);
            rvRetGastosRech.LocalReport.DataSources.Clear();
            List<ReportParameter> paramList = new List<ReportParameter>();
            paramList.Add(new ReportParameter("Nom_RepLegal", ""));
            paramList.Add(new ReportParameter("Rut_RepLegal", ""));
            paramList.Add(new ReportParameter("Nom_Contador", ""));
            paramList.Add(new ReportParameter("Rut_Contador", ""));
            paramList.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            paramList.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            paramList.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            paramList.Add(new ReportParameter("EsOficial", "true"));
            var ds = new ReportDataSource("ds", GlbRetencionRemesasGastRech);
            rvRetGastosRech.LocalReport.DataSources.Add(ds);
            ds.Value = GlbRetencionRemesasGastRech;
            rvRetGastosRech.LocalReport.Refresh();
            rvRetGastosRech.LocalReport.SetParameters(paramList);
            rvRetGastosRech.RefreshReport();
            rvRetGastosRech.Visible = true;
        }

        /// <summary>
        /// Wired both to the tab's Enter and to the draft viewer's Enter, so focusing the viewer
        /// also reloads the data.
        /// </summary>
        private void tabPage3_Enter(object sender, EventArgs e)
        {
            cargarBorradorRetGastRechazados();
        }
    }
}
