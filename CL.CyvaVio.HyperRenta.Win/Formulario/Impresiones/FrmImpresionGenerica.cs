/*
 * Shows one kind of report in two viewers, a draft view and an official view. Callers fill the
 * public list properties and data-set fields and set TipoImpresion before the form loads. The Load
 * handler then passes TipoImpresion to CargarBorrador, and the official button passes the same
 * value to CargarOficial. When the official viewer finishes rendering, it opens the print dialog
 * only if the _print flag is set, then clears the flag. Closing the form clears the menu's
 * reference to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Microsoft.Reporting.WinForms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using BrightIdeasSoftware;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
    public partial class FrmImpresionGenerica : FormBase
    {
        /// <summary>
        /// Flag read by rvOficial_RenderingComplete: while true, the next completed render of the
        /// official report opens the print dialog, and the handler then sets it back to false.
        /// </summary>
        private bool _print = false;

        private System.ComponentModel.IContainer components = null;
        private ObjectListView listView;
        private ReportViewer rvOficial;
        private Button btnRepOfi;
        private Button btnCerrar;
        private ReportViewer rvBorrador;
        private Label lblTitulo;
        private BindingSource DividendoAccionistaAnexoDtoBindingSource;
        private CheckBox chkExpandir;
        private Button btnRefresh;

        /// <summary>
        /// Report title and the row lists for the different printouts. The caller sets these before
        /// the form is shown, because the draft starts loading in the Load handler.
        /// </summary>
        public string TituloInforme { get; set; }
        public List<TermGiroADto> InfCantTerGiroA { get; set; }
        public List<TermGiroBDto> InfCantTerGiroB { get; set; }
        public List<RentasAfectasDatosGen> RentasAfectasDatosGen { get; set; }
        public List<Ddjj1947Dto> RentasAfectasDatosGrilla { get; set; }
        public List<NodePpuaEncabezado> InfPpuaEncabezado { get; set; }
        public List<NodePpua> InfPpua { get; set; }
        public List<DetIdpcVolDto> InfIdpcVol { get; set; }
        public List<DetIdpcVolDto> InfIdpcVolRes { get; set; }
        public List<CtlRemanenteImpCredDto> InfRemImpCred { get; set; }
        public List<Ddjj1926Dto> InfDdjj1926 { get; set; }
        public List<FExOperacionesExteriorDto> ImpRentFuentExt { get; set; }
        public int TipoRenfe { get; set; }
        public List<FExCalculoRenfeDto> ImpCalcRenfe { get; set; }
        public List<FranqDedUtilidadesReinvDto> ImpDedUtilidadesReinv { get; set; }
        public List<DonacionesDto> ImpDonacionesDto { get; set; }
        public List<DonacionesCalculoDto> ImpDonCalcDto { get; set; }
        public List<FurEnajenacionesDsoAccDto> ImpRemSig { get; set; }
        public List<FurRemanenteDetTotalesDto> ImpRemAnt { get; set; }
        public List<DonacionDetalleDto> ImpDetDon { get; set; }
        public List<Entity.MotorCalculo.SaldoInicialBaseDto> ImpSaldoInicial { get; set; }
        public List<SaldoRaiTransicionDto> ImpSaldoInicialRaiTran { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTCaptotalformalizado { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTBaseImponibles { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTRentasPercibidas { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTDisminuCapital { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTPartiInc2 { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTRetirosDivid { get; set; }
        public List<CPTSimplificadoDto> ImpCPTResumen { get; set; }
        public List<CPTSimpliDetalleDto> ImpCPTMasAjustes { get; set; }
        public List<SaldoSemiIntegradoDto> ImpSaldoSemiIntegrado { get; set; }
        public List<SaldoRentaAtribuidaDto> ImpSaldoRentaAtribuida {get;set;}
        public List<Saldo14TransitorioDto> ImpSaldo14Transitorio { get; set; }
        public List<SaldoRegimenTransDto> ImpSaldoRegimenTrans { get; set; }
        public List<DeterRaiFinalDto> ImpRaiFinal { get; set; }
        public List<DetIdpcVolDto> ImpIdcpVol{ get; set; }
        public List<DetalleRLICompleto> ImpRliDet { get; set; }
        public List<FranqReversoBeneficioDto> ImpCalcRevBeneficio { get; set; }
        public List<PercepcionDto> ImpPercepciones { get; set; }
        public string TitularFur { get; set; }
        public List<Recuadro7Dto> Recuadro7 { get; set; }
        public List<Recuadro8Dto> Recuadro8 { get; set; }
        public List<DdanDto> Recuadro10 { get; set; }
        public List<Recuadro14Dto> Recuadro14 { get; set; }
        public List<Recuadro1714D3Dto> Recuadro17 { get; set; }
        public List<Recuadro2214D8Dto> Recuadro22 { get; set; }
        public List<Recuadro13Dto> Recuadro13 { get; set; }
        public List<Recuadro18Dto> Recuadro18 { get; set; }
        public List<RecuadroCPT1914D3Dto> Recuadro19 { get; set; }
        public List<RecuadroCPT2314D8Dto> Recuadro23 { get; set; }
        public List<Recuadro1514ADto> Recuadro15 { get; set; }
        public List<Recuadro1614ADto> Recuadro16 { get; set; }
        public List<Recuadro2014D3Dto> Recuadro20 { get; set; }
        public List<Recuadro2114D3Dto> Recuadro21 { get; set; }
        public List<Recuadro12Dto> Recuadro12 { get; set; }
        public List<RentasAtribuidasTerGiroDto> GlbLista { get; set; }
        public List<RentasAtribuidasTerGiroResumenDto> GlbResumen { get; set; }
        public List<TermGiro14D8Dto> GlbLista14D8 { get; set; }
        internal List<TermGiro14D8Dtodetalle> GlbLista14D8Detalle;
        public List<TermGiro14D8Dtodetalle> GlbListDtoDetalle { get; set; }
        public List<Recuadro9Dto> Recuadro9 { get; set; }

        /// <summary>
        /// Selects which report to build. It is read on load for the draft and again by the
        /// official button, so both views use the same value unless it is changed in between.
        /// </summary>
        public DrareNor.Constantes.TipoImpresion TipoImpresion { get; set; }
        public string path;
        public string titulo;
      

        /// <summary>
        /// Untyped data sources that the caller passes in alongside the typed lists above.
        /// </summary>
        public object DataSetGenerico;
        public object DataSetGenericoExtra1;
        public object DataSetGenericoExtra2;
        /// <summary>
        /// Extra report parameters supplied by the caller.
        /// </summary>
        public List<ReportParameter> lstParAdic;

        public FrmImpresionGenerica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the draft as soon as the form appears, using the TipoImpresion the caller set.
        /// </summary>
        private void FrmImpresionGenerica_Load(object sender, EventArgs e)
        {            
            CargarBorrador(TipoImpresion);            
        }

        private void FrmImpresionGenerica_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu form's reference so it no longer points at this closed window.
            Program.FormMenu.FormImpresionGenerica = null;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rvOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Rendering completes after every refresh of the report. Without this check, the print
            // dialog would open on each render, not only when printing was requested.
            if (!_print)
                return;
            try
            {
                rvOficial.PrintDialog();
            }
            finally
            {
                // Reset in finally so that even if PrintDialog throws, later renders do not reopen
                // the dialog.
                _print = false;
            }
        }

        private void btnRepOfi_Click(object sender, EventArgs e)
        {
            // Builds the official report in rvOficial for the same TipoImpresion used by the
            // draft.
            CargarOficial(TipoImpresion);
        }

        /// <summary>
        /// Permite la visibilidad en pantalla de controles
        /// </summary>
        public void ButtonExpand(bool state) 
        {
            // The expand checkbox and the refresh button share one state value, so
            // ButtonExpand(false) hides both and ButtonExpand(true) shows both.
            chkExpandir.Visible = state;
            btnRefresh.Visible = state;
        }
    }
}
