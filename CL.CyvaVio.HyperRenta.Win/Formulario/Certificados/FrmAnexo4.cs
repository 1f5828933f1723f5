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
using Microsoft.Reporting.WinForms;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Scheme of the RLI of a company of regime 14 A or 14 G: result per balance, additions,
    /// deductions, the dividends or withdrawals absorbed by the tax loss (item 6) and the RLI, as
    /// CertificadosAnexoBll gives them. The official version adds the legal representative and the
    /// accountant and goes to the printer, as in FrmAnexo4_14D.
    /// </summary>
    public partial class FrmAnexo4 : FormBase
    {
        #region Variables

        /// <summary>
        /// Both values are read from the global regime when the form is created. The space-free
        /// form is used in resource names.
        /// </summary>
        public string tipReg = VarGlobal.TipoRegimenContribuyente, tipRegSinEsp = VarGlobal.TipoRegimenContribuyente.Replace(" ", "");

        /// <summary>
        /// Lines of the scheme; Agrupa is the section, and a line without amount is a heading.
        /// </summary>
        private List<DeterRentaLiquidaAnexoDto> lineas = new List<DeterRentaLiquidaAnexoDto>();

        #endregion

        #region Constructor

        public FrmAnexo4()
        {
            InitializeComponent();
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(560, "Concepto", "Nombre", true),
                Gen.DgvTxtCol(160, "Monto", "Monto", true, numero));
            rptOficial.RenderingComplete += RptOficial_RenderingComplete;
        }

        private void FrmAnexo4_Load(object sender, EventArgs e)
        {
            Text = "Esquema RLI, empresas " + tipReg;
            Ejecutar(() =>
            {
                int tipoEst = Constantes.GetTipoEstructura(tipReg);
                int idContrib = Program.Contribuyente.Id;
                Mostrar(CertificadosAnexoBll.ObtenerResultadoBalance(idContrib, tipoEst),
                        CertificadosAnexoBll.ObtenerAgregados(idContrib, tipoEst, 0),
                        CertificadosAnexoBll.ObtenerDeducciones(idContrib, tipoEst, 0),
                        CertificadosAnexoBll.ObtenerValoresItem6Anexo4(idContrib),
                        FuncionesDB.GetValorNodoRLI("RentaLiquidaImponible"));
            });
        }

        #endregion

        #region Métodos

        private void Agregar(int seccion, string nombre, long? monto, bool titulo = false)
        {
            lineas.Add(new DeterRentaLiquidaAnexoDto { Agrupa = seccion, Nombre = nombre, Monto = monto });
            int fila = dgv.Rows.Add(nombre, monto);
            if (titulo) dgv.Rows[fila].DefaultCellStyle.Font = new System.Drawing.Font(dgv.Font, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// The result per balance is the last line the Bll gives, as in the attributed income
        /// report; additions and deductions are listed with their totals.
        /// </summary>
        private void Mostrar(List<DeterRentaLiquidaAnexoDto> balance, List<DeterRentaLiquidaAnexoDto> agregados, List<DeterRentaLiquidaAnexoDto> deducciones,
                             List<DeterRentaLiquidaAnexoDto> item6, long rli)
        {
            lineas = new List<DeterRentaLiquidaAnexoDto>();
            dgv.Rows.Clear();
            Agregar(1, "Resultado según balance", balance.Select(p => p.Monto.GetValueOrDefault()).LastOrDefault(), true);

            Agregar(2, "Agregados", null, true);
            foreach (var a in agregados) Agregar(2, a.Nombre, a.Monto);
            Agregar(2, "Total agregados", agregados.Sum(p => p.Monto.GetValueOrDefault()), true);

            Agregar(3, "Deducciones", null, true);
            foreach (var d in deducciones) Agregar(3, d.Nombre, d.Monto);
            Agregar(3, "Total deducciones", deducciones.Sum(p => p.Monto.GetValueOrDefault()), true);

            Agregar(4, "Retiros o dividendos afectos absorbidos por la pérdida tributaria", null, true);
            Agregar(4, "Rentas absorbidas", item6.Sum(p => p.MontoRentasItem6.GetValueOrDefault()));
            Agregar(4, "Incremento por créditos absorbidos", item6.Sum(p => p.MontoIncrementoItem6.GetValueOrDefault()));

            Agregar(5, "Renta líquida imponible", rli, true);
        }

        /// <summary>
        /// Parameters of the official version, which carries the legal representative and the
        /// accountant.
        /// </summary>
        private List<ReportParameter> GetLstPrm()
        {
            var legal = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);
            return new List<ReportParameter>
            {
                new ReportParameter("EsOficial", true.ToString()),
                new ReportParameter("AnnioComercial", 2022.ToString()),
                new ReportParameter("AnnioTributario", 2023.ToString()),
                new ReportParameter("RutContribuyente", Program.Contribuyente.RutFormat),
                new ReportParameter("NombreContribuyente", Program.Contribuyente.Nombre + " " + Program.Contribuyente.ApePaterno + " " + Program.Contribuyente.ApeMaterno),
                new ReportParameter("RutLegal", legal.RutLegal),
                new ReportParameter("NombreLegal", legal.NombreCompLegal),
                new ReportParameter("RutContador", contador.RutContador),
                new ReportParameter("NombreContador", contador.RepContadorNombre + " " + contador.RepContadorPaterno + " " + contador.RepContadorMaterno)
            };
        }

        #endregion

        #region Eventos

        private void btnImpOficial_Click(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                rptOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.Anexo2_BI" + tipRegSinEsp + "Oficial.rdlc";
                rptOficial.LocalReport.DataSources.Clear();
                rptOficial.LocalReport.DataSources.Add(new ReportDataSource("dsEsquema", lineas));
                rptOficial.LocalReport.SetParameters(GetLstPrm());
                rptOficial.RefreshReport();
            });
        }

        /// <summary>
        /// The official viewer goes straight to the print dialog once rendering finishes.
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

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmAnexo4_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormAnexo4 = null;
        }
        #endregion
    }
}
