/*
 * Builds the tax reports shown in this form's three tabs and an official certificate that is
 * printed from a hidden viewer. The Load handler reads the taxpayer's balance, reposition, item,
 * addition and deduction figures into the Monto/Renta/Item fields and renders the "Determinación
 * RLI" report. The second tab's report is built on the first tab change. It adds the taxpayer's
 * own attributed incomes to third-party ones and stores four grand totals in the SumMto* fields.
 * The per-partner report on the third tab needs those totals, and the first-change rule guarantees
 * they exist before it runs. The "EMITIR OFICIAL" button recomputes every section into one report
 * and opens the print dialog once rendering completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Muestra las rentas atribuidas
    /// </summary>
    public partial class FrmRentasAtribuidas : FormBase
    {
        #region Parametros

        /// <summary>
        /// Guarda tipo de estructura comercial/tributaria.
        /// </summary>
        private int TipoEst;

        /// <summary>
        /// Set to true only after the second tab's report has been built once without error. While
        /// it stays false, the tab handler keeps trying to build that report on each qualifying tab
        /// change.
        /// </summary>
        public bool tbcRentaAtribuida = false;
        /// <summary>
        /// A scratch list that each anexo query overwrites in turn. After Load it holds the
        /// deductions list. A ReportDataSource created earlier keeps the list object it was given
        /// and does not follow later reassignments of this property.
        /// </summary>
        public List<DeterRentaLiquidaAnexoDto> GlbListaAgregados { get; set; }
        /// <summary>
        /// Holds the latest per-partner rows. They are fetched again each time the third tab is
        /// selected and when the official certificate is emitted, using the SumMto* totals current
        /// at that moment.
        /// </summary>
        public List<SocioAccionistaAnexoDto> GlbListaSocios { get; set; }

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> MontoBalance = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> MontoPagoProvUtilAbsor = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> MontoTotalAgregado = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> MontoTotalDeducciones = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> ARenta = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> BRenta = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> Item4 = 0;

        /// <summary>
        /// Field for store the attached value.
        /// </summary>

        public Nullable<long> Item5 = 0;

        /// <summary>
        /// The taxpayer-type id, read once in the constructor. Every call to
        /// CreditoImpuestoBll.ObtenerInfoRentasAtribuidas in this form receives it.
        /// </summary>
        public int TipoContrSociedad = 0;

        /// <summary>
        /// These four grand totals (attributed, with refund right, without refund right, IPE
        /// credit) are each own-income total plus the matching third-party sum.
        /// btnVerInforme_Click, the tab handler and btnImpOficial_Click all overwrite them. The
        /// per-partner query reads whichever values were written last.
        /// </summary>
        public long SumMtoAtribTer = 0;
        public long SumMtoConDerTer = 0;
        public long SumMtoSinDerTer = 0;
        public long SumMtoCreIpeTer = 0;

        /// <summary>
        /// Starts at 0 and becomes 1 together with tbcRentaAtribuida. While it is 0, any tab
        /// change, not only a change to the second tab, builds the second tab's report.
        /// </summary>
        public int NoPaso = 0;

        #endregion



        #region Constructor

        /// <summary>
        /// Inicializa el formulario.
        /// </summary>
        public FrmRentasAtribuidas()
        {
            InitializeComponent();
            // Requires Program.Contribuyente and its TipoContrib to be loaded before the form is
            // constructed. The id is copied here, so later changes to the global taxpayer do not
            // reach this instance.
            TipoContrSociedad = Program.Contribuyente.TipoContrib.IdTipoContrib;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Builds the "Determinación RLI" tab report. It runs once per form instance. A
        /// SelnoRixException passes through unchanged. Any other exception is logged under the
        /// "WIN" policy and rethrown wrapped, so the form does not finish loading.
        /// </summary>
        private void FrmRentasAtribuidas_Load(object sender, EventArgs e)
        {
            try
            {

                // Runs before all the anexo queries below. The two other report builders in this
                // form skip this call and query directly.
                CreditoImpuestoBll.CalculoCredImpCat();

                // The structure type comes from the global taxpayer regime. It is passed to every
                // CertificadosAnexoBll query in this handler so all figures belong to the same
                // structure.
                TipoEst = Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente);

                GlbListaAgregados = CertificadosAnexoBll.ObtenerResultadoBalance(Program.Contribuyente.Id, TipoEst);

                // Each pass overwrites MontoBalance, so the last row's Monto is kept and a null
                // Monto becomes 0. On an empty list the field keeps its previous value, which is 0
                // on first load.
                foreach (var item in GlbListaAgregados)
                {
                    MontoBalance = item.Monto.GetValueOrDefault(0);
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerPagoProvUtilidadesAbsorb(Program.Contribuyente.Id, TipoEst);

                // Follows the same last-row-wins rule as the balance loop. For example, rows with
                // Monto 100 and then null leave MontoPagoProvUtilAbsor at 0.
                foreach (var item in GlbListaAgregados)
                {
                    MontoPagoProvUtilAbsor = item.Monto.GetValueOrDefault(0);
                }


                GlbListaAgregados = CertificadosAnexoBll.ObtenerReposicion(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    // Rows are split by EstId. Rows with 341 set ARenta and every other row sets
                    // BRenta, the last matching row winning in each case. With rows (341, 500) and
                    // (342, 70), ARenta is 500 and BRenta is 70. With no rows, both keep their
                    // prior values.
                    if (item.EstId == 341)
                    {
                        ARenta = item.Monto.GetValueOrDefault(0);
                    }
                    else
                    {
                        BRenta = item.Monto.GetValueOrDefault(0);
                    }
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerItem4(Program.Contribuyente.Id, TipoEst);

                // Item4 and Item5 below follow the same rule: the last row's Monto, with null read
                // as 0.
                foreach (var item in GlbListaAgregados)
                {
                    Item4 = item.Monto.GetValueOrDefault(0);
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerItem5(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    Item5 = item.Monto.GetValueOrDefault(0);
                }


                GlbListaAgregados = CertificadosAnexoBll.ObtenerAgregados(Program.Contribuyente.Id, TipoEst, 1);

                // Only the first row's MontoTotal is read before the break. Later rows still stay
                // in the list that becomes the "dtsAgregados" report data.
                foreach (var item in GlbListaAgregados)
                {
                    MontoTotalAgregado = item.MontoTotal.GetValueOrDefault(0);
                    break;
                }

                // The viewer has no data sources from the designer, so clearing leaves exactly the
                // two named sources added below. Their names must match the datasets in the
                // embedded Anexo3.rdlc.
                rptDeterminacionRLI.LocalReport.DataSources.Clear();
                // The data source keeps this list object. Reassigning GlbListaAgregados to the
                // deductions list on the next step leaves "dtsAgregados" pointing at the additions
                // rows.
                ReportDataSource dtsAgregados = new ReportDataSource("dtsAgregados", GlbListaAgregados);
                rptDeterminacionRLI.LocalReport.DataSources.Add(dtsAgregados);

                dtsAgregados.Value = GlbListaAgregados;

                // The same scratch property now takes the deduction rows, and its first row's
                // MontoTotal becomes MontoTotalDeducciones.
                GlbListaAgregados = CertificadosAnexoBll.ObtenerDeducciones(Program.Contribuyente.Id, TipoEst, 1);

                foreach (var item in GlbListaAgregados)
                {
                    MontoTotalDeducciones = item.MontoTotal.GetValueOrDefault(0);
                    break;
                }

                ReportDataSource dtsDeducciones = new ReportDataSource("dtsDeducciones", GlbListaAgregados);
                rptDeterminacionRLI.LocalReport.DataSources.Add(dtsDeducciones);

                dtsDeducciones.Value = GlbListaAgregados;



                // Twelve parameters, filled at fixed indices 0 to 11. Each name must be a
                // parameter defined in the embedded report. A value that is null on a Nullable
                // field prints as an empty string through ToString.
                ReportParameter[] reportParameters = new ReportParameter[12];

                reportParameters[0] = new ReportParameter("MontoBalance", MontoBalance.ToString());

                reportParameters[1] = new ReportParameter("ARenta", ARenta.ToString());
                reportParameters[2] = new ReportParameter("BRenta", BRenta.ToString());
                reportParameters[3] = new ReportParameter("Item4", Item4.ToString());
                reportParameters[4] = new ReportParameter("Item5", Item5.ToString());

                reportParameters[5] = new ReportParameter("MontoTotalAgregado", MontoTotalAgregado.ToString());
                reportParameters[6] = new ReportParameter("MontoTotalDeducciones", MontoTotalDeducciones.ToString());

                reportParameters[7] = new ReportParameter("MontoPagoProvUtilAbsor", MontoPagoProvUtilAbsor.ToString());

                // The three name parts are joined with single spaces. A null part adds nothing, so
                // a missing maternal surname leaves a trailing space.
                reportParameters[8] = new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno);

                reportParameters[9] = new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat);

                // Both year parameters are constant literals in this code and are not read from
                // the taxpayer record. The other three report builders in this form use the same
                // pair.
                reportParameters[10] = new ReportParameter("AnnioTributario", 2023.ToString());
                reportParameters[11] = new ReportParameter("AnnioComercial", 2022.ToString());

                rptDeterminacionRLI.LocalReport.Refresh();
                // Parameters are set after the data sources are attached. The report is then drawn
                // only by RefreshReport.
                this.rptDeterminacionRLI.LocalReport.SetParameters(reportParameters);

                rptDeterminacionRLI.RefreshReport();
            }
            catch (SelnoRixException)
            {
                throw;
            }

            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
            // Reached only when the try block finished without throwing. It renders the hidden
            // official viewer with its designer-bound sources, whose binding sources hold a type
            // and no rows. Because _print is still false, its RenderingComplete handler returns
            // without printing.
            rptRentasAtribuidasOficial.RefreshReport();
        }

        /// <summary>
        /// Reachable only after the tab handler has made this button visible, that is, after the
        /// second tab's report was first built. It has no try/catch, so any exception from the
        /// calls below propagates unwrapped.
        /// </summary>
        private void btnVerInforme_Click(object sender, EventArgs e)
        {
            // Saves the four "Otras Cantidades" boxes, updating the taxpayer's existing row when
            // one exists and inserting one otherwise. The values are passed in order Uno, Dos,
            // Tres, Cuatro.
            bool x = CertificadosAnexoBll.ExistenCantidades(Program.Contribuyente.Id);
            if (x == true)
            {
                CertificadosAnexoBll.ModificaCantidades(Program.Contribuyente.Id, txtCantidadUno.Value, txtCantidadDos.Value, txtCantidadTres.Value, txtCantidadCuatro.Value);
            }
            else
            {
                CertificadosAnexoBll.GuardarOtrasCantidades(Program.Contribuyente.Id, txtCantidadUno.Value, txtCantidadDos.Value, txtCantidadTres.Value, txtCantidadCuatro.Value);
            }

            // Records the save in the audit log with fixed module, functionality and action codes
            // and the connected user. It runs after either branch above.
            AuditoriaDto item = new AuditoriaDto();
            item.TipoModulo = 8;
            item.TipoFuncionalidad = 32;
            item.TipoAccion = 2;
            item.IdUsuario = Program.UsrConectado.UsrIdUsuario;
            item.Usuario = Program.UsrConectado.UsrLogin;
            item.NodoDescripcion = null;
            AuditoriaBll.GuardarAuditoria(item);

            // From here the handler repeats the second tab's build, so the report and the SumMto*
            // totals pick up the quantities just saved. The service result is copied field by
            // field into a fresh DTO that becomes the report's single row.
            InfoRtaAtribDto InfoRtaAtrib = CreditoImpuestoBll.ObtenerInfoRentasAtribuidas(TipoContrSociedad);
            List<InfoRtaAtribDto> lInfoRtaAtrib = new List<InfoRtaAtribDto>();
            InfoRtaAtribDto item1 = new InfoRtaAtribDto();
            item1.Rli_MtoAtrib = InfoRtaAtrib.Rli_MtoAtrib;
            item1.Rli_MtoConDerDev = InfoRtaAtrib.Rli_MtoConDerDev;
            item1.Rli_MtoSinDerDev = InfoRtaAtrib.Rli_MtoSinDerDev;
            item1.Rli_MtoCredIpe = InfoRtaAtrib.Rli_MtoCredIpe;
            item1.RtaPerDev_MtoAtrib = InfoRtaAtrib.RtaPerDev_MtoAtrib;
            item1.RtaPerDev_MtoSinDerDev = InfoRtaAtrib.RtaPerDev_MtoSinDerDev;

            //Rentas Atribuidas Propias
            List<RentasAtribuidasPropiasDto> RAPropias = CertificadosAnexoBll.ObtenerRentasAtribuidasPropias(Program.Contribuyente.Id);
            // Accumulates the own-income "other" columns across all rows, adding each row's amount
            // and its TermGiro counterpart, with null read as 0. For example, rows
            // (MontoRentaAtribuida 50, TermGiroRtaAtrib 10) and (30, null) give RtaOtrCa_MtoAtrib
            // 0+50+10 = 60, then 60+30+0 = 90.
            if (RAPropias.Any())
            {
                foreach (RentasAtribuidasPropiasDto item2 in RAPropias)
                {
                    item1.RtaOtrCa_MtoAtrib = item1.RtaOtrCa_MtoAtrib.GetValueOrDefault(0) + item2.MontoRentaAtribuida.GetValueOrDefault(0) + item2.TermGiroRtaAtrib.GetValueOrDefault(0);
                    item1.RtaOtrCa_MtoConDerDev = item1.RtaOtrCa_MtoConDerDev.GetValueOrDefault(0) + item2.ConDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroConDerDev.GetValueOrDefault(0);
                    item1.RtaOtrCa_MtoSinDerDev = item1.RtaOtrCa_MtoSinDerDev.GetValueOrDefault(0) + item2.SinDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroSinDerDev.GetValueOrDefault(0);
                    item1.RtaOtrCa_MtoCredIpe = item1.RtaOtrCa_MtoCredIpe.GetValueOrDefault(0) + item2.CreditoIPE.GetValueOrDefault(0) + item2.TermGiroCredIpe.GetValueOrDefault(0);
                }
            }

            // The attributed own total sums three parts. For example, Rli 1000, RtaPerDev 200 and
            // RtaOtrCa 90 give 1290. An empty own-income list leaves RtaOtrCa at the DTO's initial
            // value, read here through GetValueOrDefault(0).
            long RliMtoAtrib = item1.Rli_MtoAtrib;
            long RtaPerDevMtoAtrib = item1.RtaPerDev_MtoAtrib;
            long? RtaOtrCaMtoAtrib = item1.RtaOtrCa_MtoAtrib;
            long TotalAtribProp = RliMtoAtrib + RtaPerDevMtoAtrib + RtaOtrCaMtoAtrib.GetValueOrDefault(0);

            // The with-refund-right and IPE-credit totals have only the Rli and RtaOtrCa parts.
            // Only RtaPerDev_MtoAtrib and RtaPerDev_MtoSinDerDev are copied into item1.
            long RliMtoConDerDev = item1.Rli_MtoConDerDev;
            long? RtaOtrCa_MtoConDerDev = item1.RtaOtrCa_MtoConDerDev;
            long TotalConDerProp = RliMtoConDerDev + RtaOtrCa_MtoConDerDev.GetValueOrDefault(0);

            long RliMtoSinDerDev = item1.Rli_MtoSinDerDev;
            long RtaPerDevMtoSinDerDev = item1.RtaPerDev_MtoSinDerDev;
            long? RtaOtrCaMtoSinDerDev = item1.RtaOtrCa_MtoSinDerDev;
            long TotalSinDerProp = RliMtoSinDerDev + RtaPerDevMtoSinDerDev + RtaOtrCaMtoSinDerDev.GetValueOrDefault(0);

            long RliMtoCredIpe = item1.Rli_MtoCredIpe;
            long? RtaOtrCaMtoCredIpe = item1.RtaOtrCa_MtoCredIpe;
            long TotalCreIpeProp = RliMtoCredIpe + RtaOtrCaMtoCredIpe.GetValueOrDefault(0);

            lInfoRtaAtrib.Add(item1);

            // Removes the previous build's sources, so the report ends with only
            // "dtsRentasAtribuidasPropias" and "dtsRentasTerceros".
            rptRentas.LocalReport.DataSources.Clear();

            ReportDataSource reportDataSource1 = new ReportDataSource("dtsRentasAtribuidasPropias", lInfoRtaAtrib);
            rptRentas.LocalReport.DataSources.Add(reportDataSource1);

            reportDataSource1.Value = lInfoRtaAtrib;

            //RentasAtribuidasTerceros
            Int64 total1 = 0;
            Int64 total2 = 0;
            Int64 total3 = 0;
            Int64 total4 = 0;

            RentasAtribuidasTercerosDto item3 = new RentasAtribuidasTercerosDto();

            List<RentasAtribuidasTercerosDto> RATerceros = CertificadosAnexoBll.ObtenerRentasAtribuidasTerceros(Program.Contribuyente.Id);

            // Sums the four third-party columns over the rows returned by the query, reading null
            // as 0. This happens before any padding rows are added.
            if (RATerceros.Any())
            {
                foreach (RentasAtribuidasTercerosDto item4 in RATerceros)
                {
                    total1 = Convert.ToInt64(total1 + item4.MontoRentaAtribuida.GetValueOrDefault(0));
                    total2 = Convert.ToInt64(total2 + item4.ConDerechoDevolucion.GetValueOrDefault(0));
                    total3 = Convert.ToInt64(total3 + item4.SinDerechoDevolucion.GetValueOrDefault(0));
                    total4 = Convert.ToInt64(total4 + item4.CreditoIPE.GetValueOrDefault(0));
                }
            }
            // Pads the list to four rows by adding the same zeroed item3 instance until Count
            // reaches 4. For example, one row gets three copies and an empty list gets four. The
            // padding rows are zero and come after the totals, so they never change the sums. Five
            // or more rows are left as they are.
            if (RATerceros.Count() < 4)
            {
                for (int i = 0;RATerceros.Count() <= 3; i++)
                {
                    item3.MontoRentaAtribuida = 0;
                    item3.ConDerechoDevolucion = 0;
                    item3.SinDerechoDevolucion = 0;
                    item3.CreditoIPE = 0;
                    RATerceros.Add(item3);
                }
            }

            // Each grand total is an own total plus the matching third-party sum. For example,
            // 1290 + 500 = 1790 for SumMtoAtribTer.
            SumMtoAtribTer = Convert.ToInt64(TotalAtribProp + total1);
            SumMtoConDerTer = Convert.ToInt64(TotalConDerProp + total2);
            SumMtoSinDerTer = Convert.ToInt64(TotalSinDerProp + total3);
            SumMtoCreIpeTer = Convert.ToInt64(TotalCreIpeProp + total4);

            // The add followed by RemoveAt of the last index leaves the list with the count and
            // contents it had before these three lines.
            RATerceros.Add(item3);
            int totalDto = RATerceros.Count();
            RATerceros.RemoveAt(totalDto - 1);

            //Seting Data to ReportParameter   
            ReportParameter[] reportParameters = new ReportParameter[8];
            // The four grand totals go to the report as strings alongside the taxpayer name, RUT
            // and the two year literals. The two lists travel as data sources.
            reportParameters[0] = new ReportParameter("MontoTotalRenta", SumMtoAtribTer.ToString());
            reportParameters[1] = new ReportParameter("MontoTotalConDerecho", SumMtoConDerTer.ToString());
            reportParameters[2] = new ReportParameter("MontoTotalSinDerecho", SumMtoSinDerTer.ToString());
            reportParameters[3] = new ReportParameter("MontoTotalCreditoIpe", SumMtoCreIpeTer.ToString());

            reportParameters[4] = new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno);
            reportParameters[5] = new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat);

            reportParameters[6] = new ReportParameter("AnnioTributario", 2023.ToString());
            reportParameters[7] = new ReportParameter("AnnioComercial", 2022.ToString());



            ReportDataSource dtsRentasAtribuidasTerceros = new ReportDataSource("dtsRentasTerceros", RATerceros);
            rptRentas.LocalReport.DataSources.Add(dtsRentasAtribuidasTerceros);

            dtsRentasAtribuidasTerceros.Value = RATerceros;

            rptRentas.LocalReport.Refresh();
            this.rptRentas.LocalReport.SetParameters(reportParameters);

            // Visibility is not changed here. The viewer and inputs were already shown by the tab
            // handler.
            rptRentas.RefreshReport();
        }

        private void FrmRentasAtribuidas_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main menu's reference to this form when it closes, so the menu no longer
            // points at a closed instance.
            Program.FormMenu.FomRentasAtribuidas = null;
        }

        #endregion

        #region Metodos

        #endregion

        private void tbcRentas_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The condition is true on the very first tab change, whatever tab was picked, and
                // afterwards only for the second tab. For example, if the user first opens the
                // third tab, this block runs first and fills the SumMto* totals that the third-tab
                // block below then uses.
                if (tbcRentas.SelectedIndex == 1 || NoPaso == 0)
                {
                    // Once a build has succeeded, the flag blocks rebuilding on tab changes, and
                    // only btnVerInforme_Click refreshes this report. If an exception stops the
                    // build midway, the flag stays false and the next qualifying change retries.
                    if (tbcRentaAtribuida == false)
                    {
                        // The build below matches btnVerInforme_Click except that it does not save
                        // quantities. It also reveals the second tab's hidden controls when it
                        // ends.
                        InfoRtaAtribDto InfoRtaAtrib = CreditoImpuestoBll.ObtenerInfoRentasAtribuidas(TipoContrSociedad);
                        List<InfoRtaAtribDto> lInfoRtaAtrib = new List<InfoRtaAtribDto>();
                        InfoRtaAtribDto item = new InfoRtaAtribDto();
                        item.Rli_MtoAtrib = InfoRtaAtrib.Rli_MtoAtrib;
                        item.Rli_MtoConDerDev = InfoRtaAtrib.Rli_MtoConDerDev;
                        item.Rli_MtoSinDerDev = InfoRtaAtrib.Rli_MtoSinDerDev;
                        item.Rli_MtoCredIpe = InfoRtaAtrib.Rli_MtoCredIpe;
                        item.RtaPerDev_MtoAtrib = InfoRtaAtrib.RtaPerDev_MtoAtrib;
                        item.RtaPerDev_MtoSinDerDev = InfoRtaAtrib.RtaPerDev_MtoSinDerDev;

                        //Rentas Atribuidas Propias
                        List<RentasAtribuidasPropiasDto> RAPropias = CertificadosAnexoBll.ObtenerRentasAtribuidasPropias(Program.Contribuyente.Id);
                        // Accumulates the own-income "other" columns across all rows, adding each
                        // amount and its TermGiro counterpart with null read as 0.
                        if (RAPropias.Any())
                        {
                            foreach (RentasAtribuidasPropiasDto item2 in RAPropias)
                            {
                                item.RtaOtrCa_MtoAtrib = item.RtaOtrCa_MtoAtrib.GetValueOrDefault(0) + item2.MontoRentaAtribuida.GetValueOrDefault(0) + item2.TermGiroRtaAtrib.GetValueOrDefault(0);
                                item.RtaOtrCa_MtoConDerDev = item.RtaOtrCa_MtoConDerDev.GetValueOrDefault(0) + item2.ConDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroConDerDev.GetValueOrDefault(0);
                                item.RtaOtrCa_MtoSinDerDev = item.RtaOtrCa_MtoSinDerDev.GetValueOrDefault(0) + item2.SinDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroSinDerDev.GetValueOrDefault(0);
                                item.RtaOtrCa_MtoCredIpe = item.RtaOtrCa_MtoCredIpe.GetValueOrDefault(0) + item2.CreditoIPE.GetValueOrDefault(0) + item2.TermGiroCredIpe.GetValueOrDefault(0);
                            }
                        }

                        long RliMtoAtrib = item.Rli_MtoAtrib;
                        long RtaPerDevMtoAtrib = item.RtaPerDev_MtoAtrib;
                        long? RtaOtrCaMtoAtrib = item.RtaOtrCa_MtoAtrib;
                        long TotalAtribProp = RliMtoAtrib + RtaPerDevMtoAtrib + RtaOtrCaMtoAtrib.GetValueOrDefault(0);

                        long RliMtoConDerDev = item.Rli_MtoConDerDev;
                        long? RtaOtrCa_MtoConDerDev = item.RtaOtrCa_MtoConDerDev;
                        long TotalConDerProp = RliMtoConDerDev + RtaOtrCa_MtoConDerDev.GetValueOrDefault(0);

                        long RliMtoSinDerDev = item.Rli_MtoSinDerDev;
                        long RtaPerDevMtoSinDerDev = item.RtaPerDev_MtoSinDerDev;
                        long? RtaOtrCaMtoSinDerDev = item.RtaOtrCa_MtoSinDerDev;
                        long TotalSinDerProp = RliMtoSinDerDev + RtaPerDevMtoSinDerDev + RtaOtrCaMtoSinDerDev.GetValueOrDefault(0);

                        long RliMtoCredIpe = item.Rli_MtoCredIpe;
                        long? RtaOtrCaMtoCredIpe = item.RtaOtrCa_MtoCredIpe;
                        long TotalCreIpeProp = RliMtoCredIpe + RtaOtrCaMtoCredIpe.GetValueOrDefault(0);

                        lInfoRtaAtrib.Add(item);

                        rptRentas.LocalReport.DataSources.Clear();

                        ReportDataSource reportDataSource1 = new ReportDataSource("dtsRentasAtribuidasPropias", lInfoRtaAtrib);
                        rptRentas.LocalReport.DataSources.Add(reportDataSource1);

                        reportDataSource1.Value = lInfoRtaAtrib;

                        //RentasAtribuidasTerceros
                        Int64 total1 = 0;
                        Int64 total2 = 0;
                        Int64 total3 = 0;
                        Int64 total4 = 0;
                        Int64 sumTotal4 = 0;

                        RentasAtribuidasTercerosDto item3 = new RentasAtribuidasTercerosDto();

                        List<RentasAtribuidasTercerosDto> RATerceros = CertificadosAnexoBll.ObtenerRentasAtribuidasTerceros(Program.Contribuyente.Id);

                        if (RATerceros.Any())
                        {
                            foreach (RentasAtribuidasTercerosDto item4 in RATerceros)
                            {
                                total1 = Convert.ToInt64(total1 + item4.MontoRentaAtribuida.GetValueOrDefault(0));
                                total2 = Convert.ToInt64(total2 + item4.ConDerechoDevolucion.GetValueOrDefault(0));
                                total3 = Convert.ToInt64(total3 + item4.SinDerechoDevolucion.GetValueOrDefault(0));
                                total4 = Convert.ToInt64(total4 + item4.CreditoIPE.GetValueOrDefault(0));
                            }
                        }
                        // Uses the same padding as the button handler: one shared zeroed instance
                        // is added until the list has four rows.
                        if (RATerceros.Count() < 4)
                        {
                            for (int i = 0; RATerceros.Count() <= 3; i++)
                            {
                                item3.MontoRentaAtribuida = 0;
                                item3.ConDerechoDevolucion = 0;
                                item3.SinDerechoDevolucion = 0;
                                item3.CreditoIPE = 0;
                                RATerceros.Add(item3);
                            }
                        }

                        // These totals are kept in fields because the third-tab block below and
                        // the per-partner query read them.
                        SumMtoAtribTer = Convert.ToInt64(TotalAtribProp + total1);
                        SumMtoConDerTer = Convert.ToInt64(TotalConDerProp + total2);
                        SumMtoSinDerTer = Convert.ToInt64(TotalSinDerProp + total3);
                        SumMtoCreIpeTer = Convert.ToInt64(TotalCreIpeProp + total4);

                        RATerceros.Add(item3);
                        int totalDto = RATerceros.Count();
                        RATerceros.RemoveAt(totalDto - 1);

                        //Seting Data to ReportParameter   
                        ReportParameter[] reportParameters = new ReportParameter[8];
                        reportParameters[0] = new ReportParameter("MontoTotalRenta", SumMtoAtribTer.ToString());
                        reportParameters[1] = new ReportParameter("MontoTotalConDerecho", SumMtoConDerTer.ToString());
                        reportParameters[2] = new ReportParameter("MontoTotalSinDerecho", SumMtoSinDerTer.ToString());
                        reportParameters[3] = new ReportParameter("MontoTotalCreditoIpe", SumMtoCreIpeTer.ToString());

                        reportParameters[4] = new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno);
                        reportParameters[5] = new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat);

                        reportParameters[6] = new ReportParameter("AnnioTributario", 2023.ToString());
                        reportParameters[7] = new ReportParameter("AnnioComercial", 2022.ToString());

                        ReportDataSource dtsRentasAtribuidasTerceros = new ReportDataSource("dtsRentasTerceros", RATerceros);
                        rptRentas.LocalReport.DataSources.Add(dtsRentasAtribuidasTerceros);

                        dtsRentasAtribuidasTerceros.Value = RATerceros;

                        rptRentas.LocalReport.Refresh();
                        this.rptRentas.LocalReport.SetParameters(reportParameters);

                        rptRentas.RefreshReport();

                        // Both flags are set only at the end of a successful build, so the build
                        // cannot be left half-marked as done.
                        tbcRentaAtribuida = true;

                        // The designer starts these controls hidden. They appear only once the
                        // report has data, and this also makes btnVerInforme clickable.
                        rptRentas.Visible = true;
                        lblTitulo.Visible = true;
                        lblTituloCh.Visible = true;
                        txtCantidadUno.Visible = true;
                        txtCantidadDos.Visible = true;
                        txtCantidadTres.Visible = true;
                        txtCantidadCuatro.Visible = true;
                        btnVerInforme.Visible = true;

                        NoPaso = 1;
                    }
                }
                // The per-partner report is rebuilt on every selection of the third tab, using the
                // SumMto* values current at that moment. On a first change to this tab, the block
                // above has just computed them.
                if (tbcRentas.SelectedIndex == 2)
                {
                    GlbListaSocios = CompSocietBll.ObtenerSociosAccionistaAnexo(Program.Contribuyente.Id, SumMtoAtribTer, SumMtoConDerTer, SumMtoSinDerTer, SumMtoCreIpeTer);

                    rptRentasSociosAccionistas.LocalReport.DataSources.Clear();

                    // This report takes only the taxpayer identity and year parameters. The totals
                    // reach it through the rows that ObtenerSociosAccionistaAnexo computes from
                    // the four sums.
                    ReportParameter[] reportParameters = new ReportParameter[4];

                    reportParameters[0] = new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno);
                    reportParameters[1] = new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat);

                    reportParameters[2] = new ReportParameter("AnnioTributario", 2023.ToString());
                    reportParameters[3] = new ReportParameter("AnnioComercial", 2022.ToString());

                    ReportDataSource dtsSocioAccionista = new ReportDataSource("dtsSocioAccionista", GlbListaSocios);
                    rptRentasSociosAccionistas.LocalReport.DataSources.Add(dtsSocioAccionista);

                    dtsSocioAccionista.Value = GlbListaSocios;

                    rptRentasSociosAccionistas.LocalReport.Refresh();

                    this.rptRentasSociosAccionistas.LocalReport.SetParameters(reportParameters);

                    rptRentasSociosAccionistas.RefreshReport();

                    // The viewer starts hidden in the designer and is shown only after its first
                    // successful build.
                    rptRentasSociosAccionistas.Visible = true;
                }

            }
            catch (SelnoRixException)
            {
                throw;
            }

            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Builds the official certificate from all three sections into one hidden viewer, then
        /// arms _print so that the next completed render opens the print dialog. Here every
        /// exception, including a SelnoRixException, is logged under "WIN" and rethrown wrapped.
        /// </summary>
        private void btnImpOficial_Click(object sender, EventArgs e)
        {
            try
            {
                #region Carga Informe Anexo 3

                // Every figure is queried again rather than taken from the fields set at load, so
                // the certificate reflects the current data. CalculoCredImpCat is not called on
                // this path.
                TipoEst = Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente);
                GlbListaAgregados = CertificadosAnexoBll.ObtenerResultadoBalance(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    MontoBalance = item.Monto.GetValueOrDefault(0);
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerPagoProvUtilidadesAbsorb(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    MontoPagoProvUtilAbsor = item.Monto.GetValueOrDefault(0);
                }


                GlbListaAgregados = CertificadosAnexoBll.ObtenerReposicion(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    if (item.EstId == 341)
                    {
                        ARenta = item.Monto.GetValueOrDefault(0);
                    }
                    else
                    {
                        BRenta = item.Monto.GetValueOrDefault(0);
                    }
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerItem4(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    Item4 = item.Monto.GetValueOrDefault(0);
                }

                GlbListaAgregados = CertificadosAnexoBll.ObtenerItem5(Program.Contribuyente.Id, TipoEst);

                foreach (var item in GlbListaAgregados)
                {
                    Item5 = item.Monto.GetValueOrDefault(0);
                }


                GlbListaAgregados = CertificadosAnexoBll.ObtenerAgregados(Program.Contribuyente.Id, TipoEst, 1);

                foreach (var item in GlbListaAgregados)
                {
                    MontoTotalAgregado = item.MontoTotal.GetValueOrDefault(0);
                    break;
                }

                // Clearing removes the five designer-bound sources. They are replaced below under
                // the same five names, each bound to a freshly queried list.
                rptRentasAtribuidasOficial.LocalReport.DataSources.Clear();
                ReportDataSource dtsAgregados = new ReportDataSource("dtsAgregados", GlbListaAgregados);
                rptRentasAtribuidasOficial.LocalReport.DataSources.Add(dtsAgregados);

                dtsAgregados.Value = GlbListaAgregados;

                GlbListaAgregados = CertificadosAnexoBll.ObtenerDeducciones(Program.Contribuyente.Id, TipoEst, 1);

                foreach (var item in GlbListaAgregados)
                {
                    MontoTotalDeducciones = item.MontoTotal.GetValueOrDefault(0);
                    break;
                }

                ReportDataSource dtsDeducciones = new ReportDataSource("dtsDeducciones", GlbListaAgregados);
                rptRentasAtribuidasOficial.LocalReport.DataSources.Add(dtsDeducciones);

                dtsDeducciones.Value = GlbListaAgregados;

                //Seting Data to ReportParameter   
                ReportParameter[] reportParameters = new ReportParameter[18];

                // Parameter indices are laid out in blocks: 0 to 9 carry the Anexo 3 figures, 10
                // to 13 the grand totals, 14 and 15 the legal representative and 16 and 17 the
                // accountant. Unlike the tab reports, no taxpayer name or RUT parameter is sent.
                reportParameters[0] = new ReportParameter("AnnioTributario", 2023.ToString());
                reportParameters[1] = new ReportParameter("AnnioComercial", 2022.ToString());
                reportParameters[2] = new ReportParameter("MontoBalance", MontoBalance.ToString());
                reportParameters[3] = new ReportParameter("ARenta", ARenta.ToString());
                reportParameters[4] = new ReportParameter("BRenta", BRenta.ToString());
                reportParameters[5] = new ReportParameter("Item4", Item4.ToString());
                reportParameters[6] = new ReportParameter("Item5", Item5.ToString());
                reportParameters[7] = new ReportParameter("MontoTotalAgregado", MontoTotalAgregado.ToString());
                reportParameters[8] = new ReportParameter("MontoTotalDeducciones", MontoTotalDeducciones.ToString());
                reportParameters[9] = new ReportParameter("MontoPagoProvUtilAbsor", MontoPagoProvUtilAbsor.ToString());


                #endregion

                #region Carga Informe Anexo 4 - "Determinación de las rentas atribuidas percibidas o devengadas de terceros y propias"

                //Rentas Atribuidas Propias
                InfoRtaAtribDto InfoRtaAtrib = CreditoImpuestoBll.ObtenerInfoRentasAtribuidas(TipoContrSociedad);
                // The Renfe calculation is run only to supply the IPE credit used on the next
                // lines.
                FExCalculoRenfeDto oRenfeDatos = RenfeBll.CalculoRenfe();

                List<InfoRtaAtribDto> lInfoRtaAtrib = new List<InfoRtaAtribDto>();
                InfoRtaAtribDto item1 = new InfoRtaAtribDto();
                item1.Rli_MtoAtrib = InfoRtaAtrib.Rli_MtoAtrib;
                item1.Rli_MtoConDerDev = InfoRtaAtrib.Rli_MtoConDerDev;
                item1.Rli_MtoSinDerDev = InfoRtaAtrib.Rli_MtoSinDerDev;
                // Here the Rli IPE credit comes from CredIpeNoAbsPT of the Renfe result and not
                // from the attributed-income DTO. TotalCreIpeProp, and so SumMtoCreIpeTer, can
                // therefore differ from the second tab's values.
                item1.Rli_MtoCredIpe = oRenfeDatos.CredIpeNoAbsPT;
                item1.RtaPerDev_MtoAtrib = InfoRtaAtrib.RtaPerDev_MtoAtrib;
                item1.RtaPerDev_MtoSinDerDev = InfoRtaAtrib.RtaPerDev_MtoSinDerDev;

                List<RentasAtribuidasPropiasDto> RAPropias = CertificadosAnexoBll.ObtenerRentasAtribuidasPropias(Program.Contribuyente.Id);
                // Accumulates the own-income "other" columns the same way as the tab builder,
                // reading null as 0.
                if (RAPropias.Any())
                {
                    foreach (RentasAtribuidasPropiasDto item2 in RAPropias)
                    {
                        item1.RtaOtrCa_MtoAtrib = item1.RtaOtrCa_MtoAtrib.GetValueOrDefault(0) + item2.MontoRentaAtribuida.GetValueOrDefault(0) + item2.TermGiroRtaAtrib.GetValueOrDefault(0);
                        item1.RtaOtrCa_MtoConDerDev = item1.RtaOtrCa_MtoConDerDev.GetValueOrDefault(0) + item2.ConDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroConDerDev.GetValueOrDefault(0);
                        item1.RtaOtrCa_MtoSinDerDev = item1.RtaOtrCa_MtoSinDerDev.GetValueOrDefault(0) + item2.SinDerechoDevolucion.GetValueOrDefault(0) + item2.TermGiroSinDerDev.GetValueOrDefault(0);
                        item1.RtaOtrCa_MtoCredIpe = item1.RtaOtrCa_MtoCredIpe.GetValueOrDefault(0) + item2.CreditoIPE.GetValueOrDefault(0) + item2.TermGiroCredIpe.GetValueOrDefault(0);
                    }
                }

                long RliMtoAtrib = item1.Rli_MtoAtrib;
                long RtaPerDevMtoAtrib = item1.RtaPerDev_MtoAtrib;
                long? RtaOtrCaMtoAtrib = item1.RtaOtrCa_MtoAtrib;
                long TotalAtribProp = RliMtoAtrib + RtaPerDevMtoAtrib + RtaOtrCaMtoAtrib.GetValueOrDefault(0);

                long RliMtoConDerDev = item1.Rli_MtoConDerDev;
                long? RtaOtrCa_MtoConDerDev = item1.RtaOtrCa_MtoConDerDev;
                long TotalConDerProp = RliMtoConDerDev + RtaOtrCa_MtoConDerDev.GetValueOrDefault(0);

                long RliMtoSinDerDev = item1.Rli_MtoSinDerDev;
                long RtaPerDevMtoSinDerDev = item1.RtaPerDev_MtoSinDerDev;
                long? RtaOtrCaMtoSinDerDev = item1.RtaOtrCa_MtoSinDerDev;
                long TotalSinDerProp = RliMtoSinDerDev + RtaPerDevMtoSinDerDev + RtaOtrCaMtoSinDerDev.GetValueOrDefault(0);

                long RliMtoCredIpe = item1.Rli_MtoCredIpe;
                long? RtaOtrCaMtoCredIpe = item1.RtaOtrCa_MtoCredIpe;
                long TotalCreIpeProp = RliMtoCredIpe + RtaOtrCaMtoCredIpe.GetValueOrDefault(0);

                lInfoRtaAtrib.Add(item1);

                ReportDataSource reportDataSource1 = new ReportDataSource("dtsRentasAtribuidasPropias", lInfoRtaAtrib);
                rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource1);

                reportDataSource1.Value = lInfoRtaAtrib;

                //RentasAtribuidasTerceros
                Int64 total1 = 0;
                Int64 total2 = 0;
                Int64 total3 = 0;
                Int64 total4 = 0;

                RentasAtribuidasTercerosDto item3 = new RentasAtribuidasTercerosDto();

                List<RentasAtribuidasTercerosDto> RATerceros = CertificadosAnexoBll.ObtenerRentasAtribuidasTerceros(Program.Contribuyente.Id);

                if (RATerceros.Any())
                {
                    foreach (RentasAtribuidasTercerosDto item4 in RATerceros)
                    {
                        total1 = Convert.ToInt64(total1 + item4.MontoRentaAtribuida.GetValueOrDefault(0));
                        total2 = Convert.ToInt64(total2 + item4.ConDerechoDevolucion.GetValueOrDefault(0));
                        total3 = Convert.ToInt64(total3 + item4.SinDerechoDevolucion.GetValueOrDefault(0));
                        total4 = Convert.ToInt64(total4 + item4.CreditoIPE.GetValueOrDefault(0));
                    }
                }
                // Pads the third-party rows to at least four with one shared zeroed instance,
                // after the sums are taken.
                if (RATerceros.Count() < 4)
                {
                    for (int i = 0; RATerceros.Count() <= 3; i++)
                    {
                        item3.MontoRentaAtribuida = 0;
                        item3.ConDerechoDevolucion = 0;
                        item3.SinDerechoDevolucion = 0;
                        item3.CreditoIPE = 0;
                        RATerceros.Add(item3);
                    }
                }

                // Overwrites the shared totals. After printing, the third tab's next rebuild uses
                // these values, including the Renfe-based IPE credit.
                SumMtoAtribTer = Convert.ToInt64(TotalAtribProp + total1);
                SumMtoConDerTer = Convert.ToInt64(TotalConDerProp + total2);
                SumMtoSinDerTer = Convert.ToInt64(TotalSinDerProp + total3);
                SumMtoCreIpeTer = Convert.ToInt64(TotalCreIpeProp + total4);

                RATerceros.Add(item3);
                int totalDto = RATerceros.Count();
                RATerceros.RemoveAt(totalDto - 1);

                reportParameters[10] = new ReportParameter("MontoTotalRenta", SumMtoAtribTer.ToString());
                reportParameters[11] = new ReportParameter("MontoTotalConDerecho", SumMtoConDerTer.ToString());
                reportParameters[12] = new ReportParameter("MontoTotalSinDerecho", SumMtoSinDerTer.ToString());
                reportParameters[13] = new ReportParameter("MontoTotalCreditoIpe", SumMtoCreIpeTer.ToString());

                var RutLegal = string.Empty;
                var NombreLegal = string.Empty;

                // The legal representative's RUT and full name are joined with spaces like the
                // taxpayer name. A null part adds nothing to the string.
                var representanteLegal = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);

                RutLegal = representanteLegal.RutLegal;
                NombreLegal = representanteLegal.RepLegalNombre + " " + representanteLegal.RepLegalPaterno + " " + representanteLegal.RepLegalMaterno;

                reportParameters[14] = new ReportParameter("RutLegal", RutLegal);
                reportParameters[15] = new ReportParameter("NombreLegal", NombreLegal);

                var RutContador = string.Empty;
                var NombreContador = string.Empty;

                // The accountant's data is built the same way as the legal representative's and
                // fills the last two parameter slots.
                var representanteContador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

                RutContador = representanteContador.RutContador;
                NombreContador = representanteContador.RepContadorNombre + " " + representanteContador.RepContadorPaterno + " " + representanteContador.RepContadorMaterno;

                reportParameters[16] = new ReportParameter("RutContador", RutContador);
                reportParameters[17] = new ReportParameter("NombreContador", NombreContador);


                ReportDataSource reportDataSource3 = new ReportDataSource("dtsRentasTerceros", RATerceros);
                rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource3);

                reportDataSource3.Value = RATerceros;

                #endregion

                #region Carga Informe Anexo 4 - "Determinación de las rentas percibidas o devengadas por los socios o accionistas personas naturales"

                // The partner rows are computed from the totals set just above, so the
                // certificate's per-partner section matches its own totals section.
                GlbListaSocios = CompSocietBll.ObtenerSociosAccionistaAnexo(Program.Contribuyente.Id, SumMtoAtribTer, SumMtoConDerTer, SumMtoSinDerTer, SumMtoCreIpeTer);

                ReportDataSource reportDataSource = new ReportDataSource("dtsSocioAccionista", GlbListaSocios);
                rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource);

                reportDataSource.Value = GlbListaSocios;

                #endregion

                // Parameters are set after all five data sources are attached. RefreshReport then
                // starts rendering the hidden viewer.
                rptRentasAtribuidasOficial.LocalReport.Refresh();
                this.rptRentasAtribuidasOficial.LocalReport.SetParameters(reportParameters);
                rptRentasAtribuidasOficial.RefreshReport();
                // The flag is set after RefreshReport instead of printing here. The dialog then
                // waits for RenderingComplete and opens only after the report just built has
                // finished rendering.
                _print = true;
            }

            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }
        /// <summary>
        /// This flag is true only between a successful btnImpOficial_Click and the next
        /// RenderingComplete of the official viewer.
        /// </summary>
        private bool _print = false;
        private void rptRentasAtribuidasOficial_RenderingComplete(object sender, Microsoft.Reporting.WinForms.RenderingCompleteEventArgs e)
        {
            // Renders not armed by the button, such as the one started at the end of Load, return
            // here without printing.
            if (!_print) return;
            try
            {
                // Opens the print dialog for the report rendered in the hidden viewer.
                this.rptRentasAtribuidasOficial.PrintDialog();
            }
            finally
            {
                // Reset in finally, so each button press opens at most one dialog even if
                // PrintDialog throws. Later renders do not print again.
                _print = false;
            }
        }
    }
}
