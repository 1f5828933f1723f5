/*
 * Shows an income and expense schedule for the current contributor's regime in two report viewers.
 * The on-screen viewer is filled as a preview on load, and a second viewer renders an official
 * copy on demand and then opens the print dialog. On load, the title and embedded report names are
 * built from the regime string, and then the preview is rendered. Both the preview and the
 * official copy go through MostrarReporte, which gets its parameters from GetLstPrm and its rows
 * from GetLstNodos14D. Closing the form releases the menu's reference to it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Microsoft.Reporting.WinForms;

#endregion

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    public partial class FrmAnexo4_14D : FormBase
    {
        #region Variables

        public ContextoFrmDto ContextoFrm { get; set; }

        #endregion

        #region Constructor

        public FrmAnexo4_14D()
        {
            InitializeComponent();
        }

        private void FrmAnexo4_14D_Load(object sender, EventArgs e)
        {
            Text = "Esquema RLI, empresas " + tipReg;
            // The resource name uses the regime with spaces removed, so "14 D3" gives
            // "...Anexo2_BI14D3.rdlc".
            rpt.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.Anexo2_BI" + tipRegSinEsp + ".rdlc";

            // Replaces the designer-created viewer with a new one that is never added to Controls.
            // It is used only to render and print.
            rptOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            rptOficial.LocalReport.ReportEmbeddedResource = rpt.LocalReport.ReportEmbeddedResource;
            // This second assignment overwrites the previous line and selects the "Oficial" report
            // variant.
            rptOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.Anexo2_BI" + tipRegSinEsp + "Oficial.rdlc";
            // Subscribing here ties printing to the end of the render that the button starts.
            rptOficial.RenderingComplete += RptOficial_RenderingComplete;

            MostrarReporte(false);
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Builds the parameter set that every report variant expects, with the years fixed at 2022
        /// and 2023. The preview sends empty strings for the legal representative and the
        /// accountant, so those parameters still get values.
        /// </summary>
        List<ReportParameter> GetLstPrm(bool esOficial)
        {
            var lstPrm = new List<ReportParameter>
            {
                new ReportParameter("EsOficial", esOficial.ToString()),
                new ReportParameter("AnnioComercial",  2022.ToString()),
                new ReportParameter("AnnioTributario", 2023.ToString()),
                new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat),
                new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno)
            };

            if (!esOficial)
            {
                lstPrm.Add(new ReportParameter("RutLegal", ""));
                lstPrm.Add(new ReportParameter("NombreLegal", ""));
                lstPrm.Add(new ReportParameter("RutContador", ""));
                lstPrm.Add(new ReportParameter("NombreContador", ""));
            }
            else
            {
                // Only the official copy looks up the representative and the accountant, by
                // contributor Id. The name parts are joined with single spaces.
                var legal = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
                var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

                lstPrm.Add(new ReportParameter("RutLegal", legal.RutLegal));
                lstPrm.Add(new ReportParameter("NombreLegal", legal.RepLegalNombre + " " + legal.RepLegalPaterno + " " + legal.RepLegalMaterno));
                lstPrm.Add(new ReportParameter("RutContador", contador.RutContador));
                lstPrm.Add(new ReportParameter("NombreContador", contador.RepContadorNombre + " " + contador.RepContadorPaterno + " " + contador.RepContadorMaterno));
            }
            return lstPrm;
        }

        /// <summary>
        /// Reads the nodes exactly three levels below the given node that have a non-null, non-zero
        /// accumulated total, ordered by level and then by order. Each row becomes a description
        /// and amount pair. When neg is set, the amount's sign is flipped, so 5000 becomes -5000.
        /// </summary>
        List<PagoGenericoDto> GetLstNodos14D(int nodo, bool neg = false)
        {
            var lst = new List<PagoGenericoDto>();
            var nodos = SqlZ.ExcQry(@"
      SELECT E3.Est_Id, E3.Est_Descripcion, EC.Eco_MonTotAcum
      FROM ShrT_Estructura E
        JOIN ShrT_Estructura E1
          ON E.Est_Id = E1.Est_Parent
        JOIN ShrT_Estructura E2
          ON E1.Est_Id = E2.Est_Parent
        JOIN ShrT_Estructura E3
          ON E2.Est_Id = E3.Est_Parent
        JOIN ShrT_EstructuraContrib EC
          ON E3.Est_Id = EC.Est_Id
            AND EC.Eco_MonTotAcum <> 0
            AND EC.Eco_MonTotAcum IS NOT NULL
      WHERE E.Est_Id = " + nodo + @"
      ORDER BY E3.Est_Nivel, E3.Est_Orden", true);
            foreach (var n in nodos)
            {
                // Under node 947, the rows with Id 967 or 969 are left out.
                if ((nodo == 947) && n.GetInt("Est_Id").In(967, 969)) continue;
                lst.Add(new PagoGenericoDto(n.GetStr("Est_Descripcion"), n.GetLng("Eco_MonTotAcum") * (neg ? -1 : 1)));
            }
            return lst;
        }

        private void MostrarReporte(bool esOficial)
        {
            var lstPrm = GetLstPrm(esOficial);
            var lstIngresos = new List<PagoGenericoDto>();
            var lstEgresos = new List<PagoGenericoDto>();
            // Only "14 D3" and "14 D8" load rows. Any other regime gets empty lists and zero
            // totals.
            if (tipReg == "14 D3")
            {
                lstIngresos = GetLstNodos14D(802);
                lstEgresos = GetLstNodos14D(841, true);
            }
            else
            if (tipReg == "14 D8")
            {
                lstIngresos = GetLstNodos14D(902);
                lstEgresos = GetLstNodos14D(947, true);
            }

            var totIngresos = lstIngresos.Sum(r => r.MontoHistorico) ?? 0;
            long totEgresos = lstEgresos.Sum(r => r.MontoHistorico) ?? 0;
            // Expenses are already negative, so adding gives the net. For example, 1000 in income
            // plus -400 in expenses gives 600.
            var totBaseImponible = totIngresos + totEgresos;

            // 14 D3: se agregan nuevas filas al reporte
            if (tipReg == "14 D3")
            {
                // The grouping call must come before the grouped value below is read.
                FuncionesDB.AgruparMontosRLI(false);
                long valRGR = FuncionesDB.GetValorNodoRLIAgrupado("AgregadoPorGastosRechazadosPagados");
                // The row is added only when the value is non-zero, and it keeps its sign as
                // returned. The total is recomputed so that subTotal1 includes it.
                if (valRGR != 0)
                {
                    lstEgresos.Add(new PagoGenericoDto("Agregado por gastos rechazados pagados", valRGR));
                    totEgresos = lstEgresos.Sum(r => r.MontoHistorico) ?? 0;
                }
                long subTotal1 = totIngresos + totEgresos;
                long valFranqLetraE = FuncionesDB.GetValorNodoRLI("FranquiciaLetraE_Art14LIR");
                long valDctoPorPago = FuncionesDB.GetValorNodoRLI("DeduccionPorPagoIDPCVoluntarioEnAnosAnteriores");
                // For example, subTotal1 600, franchise 100 and deduction 50 give subtotal2 500
                // and a base of 450.
                long subtotal2 = subTotal1 - valFranqLetraE;
                totBaseImponible = subtotal2 - valDctoPorPago;

                long item4aMontosPercib = FuncionesDB.GetValorNodoRLI("DividendosretirospercibidosafectosIGCabsorbenPT"); // "ItemA": Montos percibidos
                long item4bIncremIDPCafectos = FuncionesDB.GetValorNodoRLI("IncrementoIDPCmontospercibidosafectosIGCabsorbenPT"); // "ItemB": Incremento del IDPC afecto
                long item5 = item4aMontosPercib + item4bIncremIDPCafectos;
                long perdidaTrib;
                // A positive base means no loss. Otherwise the loss is the base plus item5, so a
                // base of -300 and an item5 of 120 give -180, and a base of exactly 0 gives item5.
                if (totBaseImponible > 0)
                    perdidaTrib = 0;
                else
                    perdidaTrib = totBaseImponible + item5;
                lstPrm.Add(new ReportParameter("SubTotal1", subTotal1.ToString()));
                lstPrm.Add(new ReportParameter("SubTotal2", subtotal2.ToString()));
                lstPrm.Add(new ReportParameter("Item3", valFranqLetraE.ToString()));
                lstPrm.Add(new ReportParameter("Item4", valDctoPorPago.ToString()));
                lstPrm.Add(new ReportParameter("Item5", item5.ToString()));
                lstPrm.Add(new ReportParameter("ItemA", item4aMontosPercib.ToString()));
                lstPrm.Add(new ReportParameter("ItemB", item4bIncremIDPCafectos.ToString()));
                lstPrm.Add(new ReportParameter("PerdidaTrib", perdidaTrib.ToString()));
            }

            lstPrm.Add(new ReportParameter("MontoTotalIngresos", totIngresos.ToString()));
            lstPrm.Add(new ReportParameter("MontoTotalEgresos", totEgresos.ToString()));
            lstPrm.Add(new ReportParameter("MontoTotalBaseImponible", totBaseImponible.ToString()));

            // The data source names must match the datasets in the .rdlc. SetParameters runs
            // before RefreshReport so the render uses these values.
            if (!esOficial)
            {
                rpt.LocalReport.DataSources.Add(new ReportDataSource("dsIngresos", lstIngresos));
                rpt.LocalReport.DataSources.Add(new ReportDataSource("dsEgresos", lstEgresos));
                rpt.LocalReport.SetParameters(lstPrm);
                rpt.RefreshReport();
            }
            else
            {
                rptOficial.LocalReport.DataSources.Add(new ReportDataSource("dsIngresos", lstIngresos));
                rptOficial.LocalReport.DataSources.Add(new ReportDataSource("dsEgresos", lstEgresos));
                rptOficial.LocalReport.SetParameters(lstPrm);
                rptOficial.RefreshReport();
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Runs after the official viewer finishes the render started by the button. Any exception
        /// from the print dialog is swallowed, so the form stays open with no message.
        /// </summary>
        private void RptOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            try
            {
                rptOficial.PrintDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the menu know this instance is gone once it is closed.
        /// </summary>
        private void FrmAnexo4_14D_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormAnexo4_14D = null;
        }

        #endregion
        /// <summary>
        /// Both fields are read once, when the form is constructed, before Load uses them. A later
        /// change to the global regime does not affect an open form. For example, "14 D8" gives
        /// tipRegSinEsp "14D8".
        /// </summary>
        public string tipReg = VarGlobal.TipoRegimenContribuyente, tipRegSinEsp = VarGlobal.TipoRegimenContribuyente.Replace(" ", "");

        /// <summary>
        /// Only renders the official copy. The print dialog opens from the RenderingComplete
        /// handler.
        /// </summary>
        private void btnImpOficial_Click(object sender, EventArgs e)
        {
            MostrarReporte(true);
        }
    }
}
