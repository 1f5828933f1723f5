/*
 * Shows three tabbed RDLC reports for the taxpayer in Program.Contribuyente, taken from the tab
 * captions: retention on attributed income per partner, retention on remittances, and retention on
 * the items of the third tab. Each tab has a full-size draft viewer and a hidden official viewer.
 * A draft loader fetches data through the business classes, stores it in a Glb list and binds it
 * to the draft viewer. Loading the form fills the first tab, and entering the second or third tab
 * fills that tab. Each EMITIR OFICIAL button binds the same list to the hidden viewer and sets
 * _print, and that viewer's RenderingComplete handler then opens the print dialog once.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Constantes = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Form holding the three report tabs; the Glb lists carry data from each draft loader to the
    /// matching official loader.
    /// </summary>
    public class FrmRetencionIARegA : FormBase
    {
        #region Propiedades

        private int TipoEst;

        public bool tbcRentaAtribuida;

        /// <summary>
        /// Filled by CargarBorrador with the partners kept after its TipoPersona filter and its
        /// retention figures; CargarOficial binds this same list, so it must be loaded first.
        /// </summary>
        public List<SocioAccionistaAnexoDto> GlbListaSocios { get; set; }
        /// <summary>
        /// Set only by cargarBorradorRetencionRemesas; cargarRetencionRemesas binds it as is and
        /// has no fallback if it was never loaded.
        /// </summary>
        public List<RetencionIARegARemesaDto> GlbRetencionRemesas { get; set; }
        /// <summary>
        /// Set only by cargarBorradorRetGastRechazados and reused by cargarGastRech for the
        /// official copy.
        /// </summary>
        public List<RetencionIARegAGastosRechazadosDto> GlbRetencionRemesasGastRech { get; set; }
        #endregion

        #region Variables
        public long? MontoBalance = 0;
        public long? MontoPagoProvUtilAbsor = 0;
        public long? MontoTotalAgregado = 0;
        public long? MontoTotalDeducciones = 0;
        public long? ARenta = 0;
        public long? BRenta = 0;
        public long? Item4 = 0;
        public long? Item5 = 0;
        public int TipoContrSociedad = 0;
        /// <summary>
        /// Combined totals (own attributed income plus third-party amounts) computed in
        /// CargarBorrador and passed to CompSocietBll.ObtenerSociosAccionistaAnexo.
        /// </summary>
        public long SumMtoAtribTer = 0;
        public long SumMtoConDerTer = 0;
        public long SumMtoSinDerTer = 0;
        public long SumMtoCreIpeTer = 0;

        public int NoPaso = 0;

        /// <summary>
        /// One flag shared by all three official viewers: an official loader sets it, and the next
        /// RenderingComplete on an official viewer prints and clears it, so later re-renders do not
        /// reopen the print dialog.
        /// </summary>
        private bool _print = false;
        #endregion

        #region Métodos

        #region Constructores

        public FrmRetencionIARegA()
        {
            InitializeComponent();
        }

        #endregion

        #region Generales

        /// <summary>
        /// Builds the draft retention report for attributed income: it sums the taxpayer's
        /// attributed amounts, asks the business layer for the partners that share them, works out
        /// each partner's retention and binds the result to the visible draft viewer.
        /// </summary>
        private void CargarBorrador()
        {
            InfoRtaAtribDto infoRenta = CreditoImpuestoBll.ObtenerInfoRentasAtribuidas(TipoContrSociedad);
            // A new DTO is filled with six of the fetched fields. Its RtaOtrCa fields are then
            // built below by accumulation, and GetValueOrDefault treats a null running total as
            // zero.
            InfoRtaAtribDto inforente = new InfoRtaAtribDto();
            inforente.Rli_MtoAtrib = infoRenta.Rli_MtoAtrib;
            inforente.Rli_MtoConDerDev = infoRenta.Rli_MtoConDerDev;
            inforente.Rli_MtoSinDerDev = infoRenta.Rli_MtoSinDerDev;
            inforente.Rli_MtoCredIpe = infoRenta.Rli_MtoCredIpe;
            inforente.RtaPerDev_MtoAtrib = infoRenta.RtaPerDev_MtoAtrib;
            inforente.RtaPerDev_MtoSinDerDev = infoRenta.RtaPerDev_MtoSinDerDev;


            List<RentasAtribuidasPropiasDto> Rentas = CertificadosAnexoBll.ObtenerRentasAtribuidasPropias(Program.Contribuyente.Id);

            if (Rentas.Any())
            {
                foreach (RentasAtribuidasPropiasDto Renta in Rentas)
                {
                    // Each own-income row adds both its regular amount and its TermGiro amount to
                    // each category. Example: MontoRentaAtribuida 100 and TermGiroRtaAtrib 20 add
                    // 120 to RtaOtrCa_MtoAtrib.
                    inforente.RtaOtrCa_MtoAtrib = inforente.RtaOtrCa_MtoAtrib.GetValueOrDefault() + Renta.MontoRentaAtribuida.GetValueOrDefault() + Renta.TermGiroRtaAtrib.GetValueOrDefault();
                    inforente.RtaOtrCa_MtoConDerDev = inforente.RtaOtrCa_MtoConDerDev.GetValueOrDefault() + Renta.ConDerechoDevolucion.GetValueOrDefault() + Renta.TermGiroConDerDev.GetValueOrDefault();
                    inforente.RtaOtrCa_MtoSinDerDev = inforente.RtaOtrCa_MtoSinDerDev.GetValueOrDefault() + Renta.SinDerechoDevolucion.GetValueOrDefault() + Renta.TermGiroSinDerDev.GetValueOrDefault();
                    inforente.RtaOtrCa_MtoCredIpe = inforente.RtaOtrCa_MtoCredIpe.GetValueOrDefault() + Renta.CreditoIPE.GetValueOrDefault() + Renta.TermGiroCredIpe.GetValueOrDefault();
                }
            }

            long Atrib1 = inforente.Rli_MtoAtrib;
            long Atrib2 = inforente.RtaPerDev_MtoAtrib;
            long Atrib3 = inforente.RtaOtrCa_MtoAtrib.GetValueOrDefault();

            long ConDevol1 = inforente.Rli_MtoConDerDev;
            long ConDevol3 = inforente.RtaOtrCa_MtoConDerDev.GetValueOrDefault();

            long SinDevol1 = inforente.Rli_MtoSinDerDev;
            long SinDevol2 = inforente.RtaPerDev_MtoSinDerDev;
            long SinDevol3 = inforente.RtaOtrCa_MtoSinDerDev.GetValueOrDefault();

            long CreIPE1 = inforente.Rli_MtoCredIpe;
            long CreIPE3 = inforente.RtaOtrCa_MtoCredIpe.GetValueOrDefault();

            // Attributed and without-refund totals add three sources, while with-refund and IPE
            // credit add only two, because there is no RtaPerDev component for them. Example: Rli
            // 100, RtaPerDev 20, others 30 gives TotAtrib 150.
            long TotAtrib = Atrib1 + Atrib2 + Atrib3;
            long TotConDevol = ConDevol1 + ConDevol3;
            long TotSinDevol = SinDevol1 + SinDevol2 + SinDevol3;
            long TotCreIPE = CreIPE1 + CreIPE3;

            long TotAtribTer = 0;
            long TotConDevolTer = 0;
            long TotSinDevolTer = 0;
            long TotCreIPETer = 0;

            RentasAtribuidasTercerosDto Terceros = new RentasAtribuidasTercerosDto();

            List<RentasAtribuidasTercerosDto> RentasTer = CertificadosAnexoBll.ObtenerRentasAtribuidasTerceros(Program.Contribuyente.Id);

            if (RentasTer.Any())
            {
                // Third-party rows are summed per category; a null amount counts as zero.
                foreach (RentasAtribuidasTercerosDto RentaTER in RentasTer)
                {
                    TotAtribTer = Convert.ToInt64(TotAtribTer + RentaTER.MontoRentaAtribuida.GetValueOrDefault());
                    TotConDevolTer = Convert.ToInt64(TotConDevolTer + RentaTER.ConDerechoDevolucion.GetValueOrDefault());
                    TotSinDevolTer = Convert.ToInt64(TotSinDevolTer + RentaTER.SinDerechoDevolucion.GetValueOrDefault());
                    TotCreIPETer = Convert.ToInt64(TotCreIPETer + RentaTER.CreditoIPE.GetValueOrDefault());
                }
            }

            // Pads RentasTer with zero-valued entries until it holds four; the loop stops on the
            // count, not on i.
            if (RentasTer.Count() < 4)
            {
                for (int i = 0; RentasTer.Count() <= 3; i++)
                {
                    Terceros.MontoRentaAtribuida = 0;
                    Terceros.ConDerechoDevolucion = 0;
                    Terceros.SinDerechoDevolucion = 0;
                    Terceros.CreditoIPE = 0;

                    RentasTer.Add(Terceros);
                }
            }

           

            // Own totals plus third-party totals. Example: TotAtrib 150 and TotAtribTer 50 give
            // SumMtoAtribTer 200. These four values go to the partner query below.
            SumMtoAtribTer = Convert.ToInt64(TotAtrib + TotAtribTer);
            SumMtoConDerTer = Convert.ToInt64(TotConDevol + TotConDevolTer);
            SumMtoSinDerTer = Convert.ToInt64(TotSinDevol + TotSinDevolTer);
            SumMtoCreIpeTer = Convert.ToInt64(TotCreIPE + TotCreIPETer);
            

            // Only partners whose TipoPersona is 2, 3 or 8 are kept for the report.
            GlbListaSocios = CompSocietBll.ObtenerSociosAccionistaAnexo(Program.Contribuyente.Id, SumMtoAtribTer, SumMtoConDerTer, SumMtoSinDerTer, SumMtoCreIpeTer)
                .Where(x => x.TipoPersona == 2 || x.TipoPersona == 3 || x.TipoPersona == 8)
                .ToList();

            if (GlbListaSocios.Any())
            {
                foreach (var socio in GlbListaSocios)
                {
                    // Retention base is 35% of MontoRenta, rounded to whole units with decimal
                    // Math.Round, which rounds half to even. Example: 1,001 gives 350.35, so 350;
                    // 30 gives 10.5, so 10.
                    socio.TasaRetencion = Convert.ToInt64(Math.Round(socio.MontoRenta.GetValueOrDefault() * (decimal)0.35, 0));

                    // Credits are subtracted and the result is floored at zero. Example: 350,000
                    // minus 100,000, 50,000 and 20,000 gives 180,000; credits of 400,000 give 0.
                    socio.RetencionIA = Math.Max(socio.TasaRetencion.GetValueOrDefault() - socio.CreditoIDPCConDerecho.GetValueOrDefault() - socio.CreditoIDPCSinDerecho.GetValueOrDefault() - socio.CreditoIP.GetValueOrDefault(), 0);
                }
            }


            // Clearing drops the designer-configured data source, so only the list added below
            // feeds the report.
            rvBorradorRetRtaAtribuida.LocalReport.DataSources.Clear();
            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            // The draft leaves the representative and accountant fields blank and fills the
            // contributor name and RUT; the official loaders do the opposite.
            parameters.Add(new ReportParameter("Nom_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Rut_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Nom_Contador", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contador", string.Empty));

            parameters.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            parameters.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            parameters.Add(new ReportParameter("EsOficial", "true"));

            ReportDataSource rds = new ReportDataSource("dtsSocioAccionista", GlbListaSocios);
            rvBorradorRetRtaAtribuida.LocalReport.DataSources.Add(rds);


            rds.Value = GlbListaSocios;

            // The data is bound first, then the parameters are set, then RefreshReport renders the
            // viewer.
            rvBorradorRetRtaAtribuida.LocalReport.Refresh();
            rvBorradorRetRtaAtribuida.LocalReport.SetParameters(parameters);
            rvBorradorRetRtaAtribuida.RefreshReport();


            rvBorradorRetRtaAtribuida.Visible = true;
        }

        // cargar boton oficial
        private void CargarOficial()
        {

            rvOficialRetRtaAtribuida.LocalReport.DataSources.Clear();
            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            // repre and conta are dereferenced directly here, so both lookups must return an
            // object.
            parameters.Add(new ReportParameter("Nom_RepLegal", repre.NombreCompLegal));
            parameters.Add(new ReportParameter("Rut_RepLegal", repre.RutLegal));
            parameters.Add(new ReportParameter("Nom_Contador", conta.NombreCompContador));
            parameters.Add(new ReportParameter("Rut_Contador", conta.RutContador));

            parameters.Add(new ReportParameter("Nom_Contrib", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contrib", string.Empty));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            parameters.Add(new ReportParameter("EsOficial", "false"));

            ReportDataSource rds = new ReportDataSource("dtsSocioAccionista", GlbListaSocios);
            rvOficialRetRtaAtribuida.LocalReport.DataSources.Add(rds);
            rds.Value = GlbListaSocios;
            rvOficialRetRtaAtribuida.LocalReport.Refresh();
            rvOficialRetRtaAtribuida.LocalReport.SetParameters(parameters);
            rvOficialRetRtaAtribuida.RefreshReport();
            // Set after RefreshReport so that rvOficialRetRtaAtribuida_RenderingComplete prints
            // this render.
            _print = true;


        }
        #endregion

        #region Eventos

        // cargar reporte completo sin modificaciones
        private void FrmRetencionIARegA_Load(object sender, EventArgs e)
        {
            CargarBorrador();
        }

        private void btnRepOfi_Click(object sender, EventArgs e)
        {

            CargarOficial();
        }

        /// <summary>
        /// Runs after every render of the official viewer; it prints only when _print is set, and
        /// the finally block clears the flag even if the print dialog throws.
        /// </summary>
        private void rvOficialRetRtaAtribuida_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (_print == false) return;

            try
            {
                rvOficialRetRtaAtribuida.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }


        /// <summary>
        /// Official remittance report: it rebinds GlbRetencionRemesas as the draft loader last left
        /// it and arms printing through _print.
        /// </summary>
        public void cargarRetencionRemesas()
        {

            rvOficialRetSobRem.LocalReport.DataSources.Clear();


            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("Nom_RepLegal", repre.NombreCompLegal));
            parameters.Add(new ReportParameter("Rut_RepLegal", repre.RutLegal));
            parameters.Add(new ReportParameter("Nom_Contador", conta.NombreCompContador));
            parameters.Add(new ReportParameter("Rut_Contador", conta.RutContador));

            parameters.Add(new ReportParameter("Nom_Contrib", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contrib", string.Empty));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            parameters.Add(new ReportParameter("EsOficial", "false"));

            ReportDataSource rds = new ReportDataSource("DtsRetRemesas", GlbRetencionRemesas);
            rvOficialRetSobRem.LocalReport.DataSources.Add(rds);
            rds.Value = GlbRetencionRemesas;
            rvOficialRetSobRem.LocalReport.Refresh();
            rvOficialRetSobRem.LocalReport.SetParameters(parameters);
            rvOficialRetSobRem.RefreshReport();
            _print = true;

        }

        /// <summary>
        /// Loads the remittance data into GlbRetencionRemesas and shows it in the draft viewer; it
        /// runs each time the tab is entered, so the data is fetched again on every visit.
        /// </summary>
        public void cargarBorradorRetencionRemesas()
        {
            // The value from context variable 4 goes to the report as the valTEF parameter,
            // converted with ToString.
            var tef = VariableContextoBll.ObtenerVariableContexto(4, false);

            GlbRetencionRemesas = RetencionIARegABll.ObtenerRetencionSobreRemesas(
                 Program.Contribuyente.TipoContrib.IdTipoContrib,
                   Program.Contribuyente.Rut,
                   Program.Contribuyente.Id, 2023);


            rvBorradorRetSobRem.LocalReport.DataSources.Clear();

            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("Nom_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Rut_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Nom_Contador", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contador", string.Empty));

            parameters.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            parameters.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            parameters.Add(new ReportParameter("EsOficial", "true"));
            // Only this report receives valTEF; the official remittance loader does not pass it.
            parameters.Add(new ReportParameter("valTEF", tef.ValorDecimal.GetValueOrDefault().ToString()));

            ReportDataSource rds = new ReportDataSource("DtsRetRemesas", GlbRetencionRemesas);
            rvBorradorRetSobRem.LocalReport.DataSources.Add(rds);
            rds.Value = GlbRetencionRemesas;
            rvBorradorRetSobRem.LocalReport.Refresh();
            rvBorradorRetSobRem.LocalReport.SetParameters(parameters);
            rvBorradorRetSobRem.RefreshReport();
            rvBorradorRetSobRem.Visible = true;



        }

        private void btnRepOfiRetRem_Click(object sender, EventArgs e)
        {
            cargarRetencionRemesas();
        }

        private void tabControl1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same print-once pattern as the attributed-income viewer, for the official remittance
        /// viewer.
        /// </summary>
        private void rvOficialRetSobRem_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (_print == false) return;

            try
            {
                rvOficialRetSobRem.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }

        /// <summary>
        /// Official report for the third tab: it binds GlbRetencionRemesasGastRech, which must
        /// already be filled by cargarBorradorRetGastRechazados.
        /// </summary>
        public void cargarGastRech()
        {

            rvRetSobGastRechOfi.LocalReport.DataSources.Clear();

            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("Nom_RepLegal", repre.NombreCompLegal));
            parameters.Add(new ReportParameter("Rut_RepLegal", repre.RutLegal));
            parameters.Add(new ReportParameter("Nom_Contador", conta.NombreCompContador));
            parameters.Add(new ReportParameter("Rut_Contador", conta.RutContador));

            parameters.Add(new ReportParameter("Nom_Contrib", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contrib", string.Empty));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
            parameters.Add(new ReportParameter("EsOficial", "false"));

            ReportDataSource rds = new ReportDataSource("ds", GlbRetencionRemesasGastRech);
            rvRetSobGastRechOfi.LocalReport.DataSources.Add(rds);
            rds.Value = GlbRetencionRemesasGastRech;
            rvRetSobGastRechOfi.LocalReport.Refresh();
            rvRetSobGastRechOfi.LocalReport.SetParameters(parameters);
            rvRetSobGastRechOfi.RefreshReport();
            _print = true;

        }

        private void btnRepOfiGasRech_Click(object sender, EventArgs e)
        {
            cargarGastRech();
        }

        /// <summary>
        /// Fetches the third tab's data into GlbRetencionRemesasGastRech and shows it in the draft
        /// viewer. It is called from both the draft viewer's Load event and the tab's Enter event,
        /// so it can run more than once.
        /// </summary>
        public void cargarBorradorRetGastRechazados()
        {

            GlbRetencionRemesasGastRech = RetencionIARegABll.ObtenerRetencionGastosRechazados(
                       Program.Contribuyente.Id,
                         2022);


            rvBorradorRetSobGastRech.LocalReport.DataSources.Clear();

            RepresentanteContadorOficialDto repre = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            RepresentanteContadorOficialDto conta = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            List<ReportParameter> parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("Nom_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Rut_RepLegal", string.Empty));
            parameters.Add(new ReportParameter("Nom_Contador", string.Empty));
            parameters.Add(new ReportParameter("Rut_Contador", string.Empty));

            parameters.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
            parameters.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
            parameters.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
            parameters.Add(new ReportParameter("EsOficial", "true"));

            ReportDataSource rds = new ReportDataSource("ds", GlbRetencionRemesasGastRech);
            rvBorradorRetSobGastRech.LocalReport.DataSources.Add(rds);
            rds.Value = GlbRetencionRemesasGastRech;
            rvBorradorRetSobGastRech.LocalReport.Refresh();
            rvBorradorRetSobGastRech.LocalReport.SetParameters(parameters);
            rvBorradorRetSobGastRech.RefreshReport();
            rvBorradorRetSobGastRech.Visible = true;



        }

        /// <summary>
        /// Loads the third tab's draft when its viewer control loads.
        /// </summary>
        private void rvBorradorRetSobGastRech_Load(object sender, EventArgs e)
        {
            cargarBorradorRetGastRechazados();
        }

        /// <summary>
        /// Print-once handler for the third tab's official viewer; it shares _print with the other
        /// two tabs.
        /// </summary>
        private void rvRetSobGastRechOfi_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (_print == false) return;

            try
            {
                rvRetSobGastRechOfi.PrintDialog();
            }
            finally
            {
                _print = false;
            }
        }

        /// <summary>
        /// Entering the remittance tab reloads its draft data and report.
        /// </summary>
        private void tabRetRemesas_Enter(object sender, EventArgs e)
        {
            cargarBorradorRetencionRemesas();
        }

        /// <summary>
        /// Entering the third tab reloads its draft data and report.
        /// </summary>
        private void tabRetGr_Enter(object sender, EventArgs e)
        {
            cargarBorradorRetGastRechazados();
        }

        #region Diseñador

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabRetRentasAtrib;
        private System.Windows.Forms.TabPage tabRetRemesas;
        private System.Windows.Forms.TabPage tabRetGr;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorRetRtaAtribuida;
        private System.Windows.Forms.BindingSource SocioAccionistaAnexoDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficialRetRtaAtribuida;
        private System.Windows.Forms.Button btnRepOfi;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficialRetSobRem;
        private System.Windows.Forms.Button btnRepOfiRetRem;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorRetSobRem;
        private System.Windows.Forms.BindingSource RetencionIARegARemesaDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rvRetSobGastRechOfi;
        private System.Windows.Forms.BindingSource RetencionIARegAGastosRechazadosDtoBindingSource;
        private System.Windows.Forms.Button btnRepOfiGasRech;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorRetSobGastRech;

        /// <summary>
        /// Disposes the designer container, which owns the three BindingSources, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three tabs, each with a full-size draft ReportViewer and a 58x23 official
        /// ReportViewer hidden beside its EMITIR OFICIAL button; the hidden viewer only renders for
        /// printing. Every viewer starts bound to a typed BindingSource through a named data
        /// source, which the runtime loaders clear and replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource6 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRetencionIARegA));
            this.SocioAccionistaAnexoDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RetencionIARegARemesaDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RetencionIARegAGastosRechazadosDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRetRentasAtrib = new System.Windows.Forms.TabPage();
            this.rvOficialRetRtaAtribuida = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfi = new System.Windows.Forms.Button();
            this.rvBorradorRetRtaAtribuida = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabRetRemesas = new System.Windows.Forms.TabPage();
            this.rvOficialRetSobRem = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfiRetRem = new System.Windows.Forms.Button();
            this.rvBorradorRetSobRem = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabRetGr = new System.Windows.Forms.TabPage();
            this.rvRetSobGastRechOfi = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfiGasRech = new System.Windows.Forms.Button();
            this.rvBorradorRetSobGastRech = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.SocioAccionistaAnexoDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegARemesaDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegAGastosRechazadosDtoBindingSource)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabRetRentasAtrib.SuspendLayout();
            this.tabRetRemesas.SuspendLayout();
            this.tabRetGr.SuspendLayout();
            this.SuspendLayout();
            // 
            // SocioAccionistaAnexoDtoBindingSource
            // 
            this.SocioAccionistaAnexoDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.SocioAccionistaAnexoDto);
            // 
            // RetencionIARegARemesaDtoBindingSource
            // 
            this.RetencionIARegARemesaDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RetencionIARegARemesaDto);
            // 
            // RetencionIARegAGastosRechazadosDtoBindingSource
            // 
            this.RetencionIARegAGastosRechazadosDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RetencionIARegAGastosRechazadosDto);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabRetRentasAtrib);
            this.tabControl1.Controls.Add(this.tabRetRemesas);
            this.tabControl1.Controls.Add(this.tabRetGr);
            this.tabControl1.Location = new System.Drawing.Point(16, 15);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1520, 729);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Enter += new System.EventHandler(this.tabControl1_Enter);
            // 
            // tabRetRentasAtrib
            // 
            this.tabRetRentasAtrib.Controls.Add(this.rvOficialRetRtaAtribuida);
            this.tabRetRentasAtrib.Controls.Add(this.btnRepOfi);
            this.tabRetRentasAtrib.Controls.Add(this.rvBorradorRetRtaAtribuida);
            this.tabRetRentasAtrib.Location = new System.Drawing.Point(4, 25);
            this.tabRetRentasAtrib.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabRetRentasAtrib.Name = "tabRetRentasAtrib";
            this.tabRetRentasAtrib.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabRetRentasAtrib.Size = new System.Drawing.Size(1512, 700);
            this.tabRetRentasAtrib.TabIndex = 0;
            this.tabRetRentasAtrib.Text = "Retención Sobre Rentas Atribuidas";
            this.tabRetRentasAtrib.UseVisualStyleBackColor = true;
            // 
            // rvOficialRetRtaAtribuida
            // 
            this.rvOficialRetRtaAtribuida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficialRetRtaAtribuida.DocumentMapWidth = 42;
            reportDataSource1.Name = "dtsSocioAccionista";
            reportDataSource1.Value = this.SocioAccionistaAnexoDtoBindingSource;
            this.rvOficialRetRtaAtribuida.LocalReport.DataSources.Add(reportDataSource1);
            this.rvOficialRetRtaAtribuida.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegARtaAtrib.rdlc";
            this.rvOficialRetRtaAtribuida.Location = new System.Drawing.Point(937, 10);
            this.rvOficialRetRtaAtribuida.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvOficialRetRtaAtribuida.Name = "rvOficialRetRtaAtribuida";
            this.rvOficialRetRtaAtribuida.ServerReport.BearerToken = null;
            this.rvOficialRetRtaAtribuida.Size = new System.Drawing.Size(58, 23);
            this.rvOficialRetRtaAtribuida.TabIndex = 81;
            this.rvOficialRetRtaAtribuida.Visible = false;
            this.rvOficialRetRtaAtribuida.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficialRetRtaAtribuida_RenderingComplete);
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfi.Location = new System.Drawing.Point(1000, 7);
            this.btnRepOfi.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(164, 28);
            this.btnRepOfi.TabIndex = 80;
            this.btnRepOfi.Text = "EMITIR OFICIAL";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // rvBorradorRetRtaAtribuida
            // 
            this.rvBorradorRetRtaAtribuida.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource2.Name = "dtsSocioAccionista";
            reportDataSource2.Value = this.SocioAccionistaAnexoDtoBindingSource;
            this.rvBorradorRetRtaAtribuida.LocalReport.DataSources.Add(reportDataSource2);
            this.rvBorradorRetRtaAtribuida.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegARtaAtrib.rdlc";
            this.rvBorradorRetRtaAtribuida.Location = new System.Drawing.Point(4, 43);
            this.rvBorradorRetRtaAtribuida.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvBorradorRetRtaAtribuida.Name = "rvBorradorRetRtaAtribuida";
            this.rvBorradorRetRtaAtribuida.ServerReport.BearerToken = null;
            this.rvBorradorRetRtaAtribuida.ShowBackButton = false;
            this.rvBorradorRetRtaAtribuida.ShowFindControls = false;
            this.rvBorradorRetRtaAtribuida.ShowPageNavigationControls = false;
            this.rvBorradorRetRtaAtribuida.ShowRefreshButton = false;
            this.rvBorradorRetRtaAtribuida.ShowStopButton = false;
            this.rvBorradorRetRtaAtribuida.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorRetRtaAtribuida.TabIndex = 0;
            // 
            // tabRetRemesas
            // 
            this.tabRetRemesas.Controls.Add(this.rvOficialRetSobRem);
            this.tabRetRemesas.Controls.Add(this.btnRepOfiRetRem);
            this.tabRetRemesas.Controls.Add(this.rvBorradorRetSobRem);
            this.tabRetRemesas.Location = new System.Drawing.Point(4, 25);
            this.tabRetRemesas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabRetRemesas.Name = "tabRetRemesas";
            this.tabRetRemesas.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabRetRemesas.Size = new System.Drawing.Size(1512, 700);
            this.tabRetRemesas.TabIndex = 1;
            this.tabRetRemesas.Text = "Retención Sobre Remesas";
            this.tabRetRemesas.UseVisualStyleBackColor = true;
            this.tabRetRemesas.Enter += new System.EventHandler(this.tabRetRemesas_Enter);
            // 
            // rvOficialRetSobRem
            // 
            this.rvOficialRetSobRem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficialRetSobRem.DocumentMapWidth = 42;
            reportDataSource3.Name = "DtsRetRemesas";
            reportDataSource3.Value = this.RetencionIARegARemesaDtoBindingSource;
            this.rvOficialRetSobRem.LocalReport.DataSources.Add(reportDataSource3);
            this.rvOficialRetSobRem.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegARemExtOfic.rdlc";
            this.rvOficialRetSobRem.Location = new System.Drawing.Point(940, 10);
            this.rvOficialRetSobRem.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvOficialRetSobRem.Name = "rvOficialRetSobRem";
            this.rvOficialRetSobRem.ServerReport.BearerToken = null;
            this.rvOficialRetSobRem.Size = new System.Drawing.Size(58, 23);
            this.rvOficialRetSobRem.TabIndex = 84;
            this.rvOficialRetSobRem.Visible = false;
            this.rvOficialRetSobRem.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficialRetSobRem_RenderingComplete);
            // 
            // btnRepOfiRetRem
            // 
            this.btnRepOfiRetRem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfiRetRem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfiRetRem.Location = new System.Drawing.Point(1003, 7);
            this.btnRepOfiRetRem.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRepOfiRetRem.Name = "btnRepOfiRetRem";
            this.btnRepOfiRetRem.Size = new System.Drawing.Size(164, 28);
            this.btnRepOfiRetRem.TabIndex = 83;
            this.btnRepOfiRetRem.Text = "EMITIR OFICIAL";
            this.btnRepOfiRetRem.UseVisualStyleBackColor = true;
            this.btnRepOfiRetRem.Click += new System.EventHandler(this.btnRepOfiRetRem_Click);
            // 
            // rvBorradorRetSobRem
            // 
            this.rvBorradorRetSobRem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource4.Name = "DsRetRemesas";
            reportDataSource4.Value = this.RetencionIARegARemesaDtoBindingSource;
            this.rvBorradorRetSobRem.LocalReport.DataSources.Add(reportDataSource4);
            this.rvBorradorRetSobRem.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegARemExt.rdlc";
            this.rvBorradorRetSobRem.Location = new System.Drawing.Point(7, 43);
            this.rvBorradorRetSobRem.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvBorradorRetSobRem.Name = "rvBorradorRetSobRem";
            this.rvBorradorRetSobRem.ServerReport.BearerToken = null;
            this.rvBorradorRetSobRem.ShowBackButton = false;
            this.rvBorradorRetSobRem.ShowFindControls = false;
            this.rvBorradorRetSobRem.ShowPageNavigationControls = false;
            this.rvBorradorRetSobRem.ShowRefreshButton = false;
            this.rvBorradorRetSobRem.ShowStopButton = false;
            this.rvBorradorRetSobRem.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorRetSobRem.TabIndex = 82;
            // 
            // tabRetGr
            // 
            this.tabRetGr.Controls.Add(this.rvRetSobGastRechOfi);
            this.tabRetGr.Controls.Add(this.btnRepOfiGasRech);
            this.tabRetGr.Controls.Add(this.rvBorradorRetSobGastRech);
            this.tabRetGr.Location = new System.Drawing.Point(4, 25);
            this.tabRetGr.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabRetGr.Name = "tabRetGr";
            this.tabRetGr.Size = new System.Drawing.Size(1512, 700);
            this.tabRetGr.TabIndex = 2;
            this.tabRetGr.Text = "Retención sobre partidas inc. 3°, Art 21 LIR";
            this.tabRetGr.UseVisualStyleBackColor = true;
            this.tabRetGr.Enter += new System.EventHandler(this.tabRetGr_Enter);
            // 
            // rvRetSobGastRechOfi
            // 
            this.rvRetSobGastRechOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvRetSobGastRechOfi.DocumentMapWidth = 42;
            reportDataSource5.Name = "dtsGastosRechazados";
            reportDataSource5.Value = this.RetencionIARegAGastosRechazadosDtoBindingSource;
            this.rvRetSobGastRechOfi.LocalReport.DataSources.Add(reportDataSource5);
            this.rvRetSobGastRechOfi.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegAGastRech.rdlc";
            this.rvRetSobGastRechOfi.Location = new System.Drawing.Point(940, 10);
            this.rvRetSobGastRechOfi.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvRetSobGastRechOfi.Name = "rvRetSobGastRechOfi";
            this.rvRetSobGastRechOfi.ServerReport.BearerToken = null;
            this.rvRetSobGastRechOfi.Size = new System.Drawing.Size(58, 23);
            this.rvRetSobGastRechOfi.TabIndex = 87;
            this.rvRetSobGastRechOfi.Visible = false;
            this.rvRetSobGastRechOfi.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvRetSobGastRechOfi_RenderingComplete);
            // 
            // btnRepOfiGasRech
            // 
            this.btnRepOfiGasRech.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfiGasRech.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfiGasRech.Location = new System.Drawing.Point(1003, 7);
            this.btnRepOfiGasRech.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRepOfiGasRech.Name = "btnRepOfiGasRech";
            this.btnRepOfiGasRech.Size = new System.Drawing.Size(164, 28);
            this.btnRepOfiGasRech.TabIndex = 86;
            this.btnRepOfiGasRech.Text = "EMITIR OFICIAL";
            this.btnRepOfiGasRech.UseVisualStyleBackColor = true;
            this.btnRepOfiGasRech.Click += new System.EventHandler(this.btnRepOfiGasRech_Click);
            // 
            // rvBorradorRetSobGastRech
            // 
            this.rvBorradorRetSobGastRech.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource6.Name = "dtsGastosRechazados";
            reportDataSource6.Value = this.RetencionIARegAGastosRechazadosDtoBindingSource;
            this.rvBorradorRetSobGastRech.LocalReport.DataSources.Add(reportDataSource6);
            this.rvBorradorRetSobGastRech.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegAGastRech.rdlc";
            this.rvBorradorRetSobGastRech.Location = new System.Drawing.Point(7, 43);
            this.rvBorradorRetSobGastRech.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvBorradorRetSobGastRech.Name = "rvBorradorRetSobGastRech";
            this.rvBorradorRetSobGastRech.ServerReport.BearerToken = null;
            this.rvBorradorRetSobGastRech.ShowBackButton = false;
            this.rvBorradorRetSobGastRech.ShowFindControls = false;
            this.rvBorradorRetSobGastRech.ShowPageNavigationControls = false;
            this.rvBorradorRetSobGastRech.ShowRefreshButton = false;
            this.rvBorradorRetSobGastRech.ShowStopButton = false;
            this.rvBorradorRetSobGastRech.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorRetSobGastRech.TabIndex = 85;
            this.rvBorradorRetSobGastRech.Load += new System.EventHandler(this.rvBorradorRetSobGastRech_Load);
            // 
            // FrmRetencionIARegA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1552, 758);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FrmRetencionIARegA";
            this.Tag = "HR - Régimen A y D";
            this.Text = "Retención IA - Reg A";
            this.Load += new System.EventHandler(this.FrmRetencionIARegA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SocioAccionistaAnexoDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegARemesaDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegAGastosRechazadosDtoBindingSource)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabRetRentasAtrib.ResumeLayout(false);
            this.tabRetRemesas.ResumeLayout(false);
            this.tabRetGr.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion
    #endregion
}
