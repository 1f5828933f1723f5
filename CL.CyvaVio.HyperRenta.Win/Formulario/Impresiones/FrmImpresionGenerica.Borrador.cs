/*
 * Sets up the form's two report viewers, rvBorrador and rvOficial, for one chosen print type, then
 * renders rvBorrador. CargarBorrador first builds a list of eight report parameters that every
 * print type shares. It then tests TipoImpresion against a long run of separate if blocks. A
 * matching block sets the title label, each viewer's display name and embedded RDLC resource, and
 * binds one or more data sources, taken either from form fields the caller filled beforehand or
 * from a business-layer call made on the spot. After the blocks, the parameters held in the
 * lstParAdic field are appended and the whole set is applied to rvBorrador, which is then
 * refreshed. Any failure is logged through the "WIN" exception policy and surfaces as a
 * SelnoRixException.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;

#endregion

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
  public partial class FrmImpresionGenerica : FormBase
  {
    /// <summary>
    ///   Cargar forms con los datos necesarios
    /// </summary>
    public void CargarBorrador(Constantes.TipoImpresion TipoImpresion)
    {
      // Everything, from the business-layer lookups to LocalReport.SetParameters at the end, runs
      // inside this try. A failure at any step, such as a lookup throwing or a parameter name the
      // loaded RDLC does not declare, reaches one of the two catch blocks below instead of
      // escaping raw to the caller.
      try
      {
        // These eight parameters are sent with every print type. LocalReport.SetParameters rejects
        // a parameter the report definition does not declare, so every RDLC loaded by a branch
        // below has to declare all eight, even when it leaves some of them unused.
        var xLstParAdic = new List<ReportParameter>();
        // The legal representative and accountant name and RUT parameters are always sent as empty
        // strings here. The report receives the parameter but gets no value to print for it.
        xLstParAdic.Add(new ReportParameter("Nom_RepLegal", string.Empty));
        xLstParAdic.Add(new ReportParameter("Rut_RepLegal", string.Empty));
        xLstParAdic.Add(new ReportParameter("Nom_Contador", string.Empty));
        xLstParAdic.Add(new ReportParameter("Rut_Contador", string.Empty));
        // Name and formatted RUT are read from Program.Contribuyente at call time. If that object
        // were null, the property access would throw NullReferenceException, which the general
        // catch below logs and wraps.
        xLstParAdic.Add(new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto));
        xLstParAdic.Add(new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat));
        xLstParAdic.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteBorrador));
        // ReportParameter values are strings, so the flag is passed as the text "false" rather
        // than a bool. The report side has to compare or convert it accordingly.
        xLstParAdic.Add(new ReportParameter("EsOficial", "false"));
        // Declared here but only filled after every print-type block has run, so that parameters
        // added inside a block (Titulo, TitularFur, TasaCreVig and so on) are included.
        ReportParameter[] xRp;

        #region Tipos de Imp

        // Each print type has its own if statement, not an else-if chain, so every condition is
        // evaluated on every call. The common steps after the region run whether or not any block
        // matched; with no match, they apply the parameters to whatever report the viewers already
        // held.
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesAcumuladasTerminoGiroB)
        {
          lblTitulo.Text = "Impresión - Cantidades Acumuladas al momento de Término de Giro";
          // LocalReport.DisplayName is the name the viewer offers by default when the rendered
          // report is exported. Both viewers get the same name so a draft and an official export
          // of one print type are named alike.
          rvBorrador.LocalReport.DisplayName = "CantAcumTerGiro";
          rvOficial.LocalReport.DisplayName = "CantAcumTerGiro";
          // The resource name must be the exact manifest name of the embedded RDLC (default
          // namespace, folder path and file name joined by dots). A mismatch is only detected when
          // the viewer tries to load the report.
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiroB.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiroB.rdlc";
          // Clearing first means data sources left on rvBorrador by an earlier call to this method
          // do not stay attached next to the new ones.
          rvBorrador.LocalReport.DataSources.Clear();

          // The field is replaced by a fresh list holding the single DTO returned by
          // TerminoGiroBll.ObtenerTerGirB. Wrapping it lets a report dataset, which expects an
          // enumerable, bind it as one row.
          InfCantTerGiroB = new List<TermGiroBDto>();
          InfCantTerGiroB.Add(TerminoGiroBll.ObtenerTerGirB());
          // The first argument must equal the dataset name declared inside ImpCantTerGiroB.rdlc.
          // Data sources are matched to report datasets by that name, not by the order in which
          // they are added.
          var xRds = new ReportDataSource("dsInforme", InfCantTerGiroB);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = InfCantTerGiroB;
        }


        // Unlike the previous block, this one loads nothing itself. InfPpuaEncabezado and InfPpua
        // must already have been assigned by the caller before CargarBorrador runs, or the report
        // gets whatever those fields hold.
        if (TipoImpresion == Constantes.TipoImpresion.DetalleCalculoPagosPropUtilidadesAbsorbidas)
        {
          lblTitulo.Text = "Impresión - Detalle de Cálculo de Pago Provisional por Utilidades Absorbidas";
          rvBorrador.LocalReport.DisplayName = "ImpPPUA";
          rvOficial.LocalReport.DisplayName = "ImpPPUA";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpPpua.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpPpua.rdlc";

          rvBorrador.LocalReport.DataSources.Clear();
          // Two datasets feed this report, a header dataset and a detail dataset. Because binding
          // is by name, the header being added before the detail has no effect on the result.
          var xRds = new ReportDataSource("dsInformeEncabezado", InfPpuaEncabezado);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = InfPpuaEncabezado;
          var xRds2 = new ReportDataSource("dsInforme", InfPpua);
          rvBorrador.LocalReport.DataSources.Add(xRds2);
          xRds2.Value = InfPpua;
        }

        // As with the PPUA block, InfIdpcVol and InfIdpcVolRes are form fields the caller fills;
        // the report pairs them with the "dsInforme" and "dsInformeRes" datasets.
        if (TipoImpresion == Constantes.TipoImpresion.DeterminacionIdpcVoluntario)
        {
          lblTitulo.Text = "Impresión - Determinación IDPC Voluntario";
          rvBorrador.LocalReport.DisplayName = "ImpIDPCvol";
          rvOficial.LocalReport.DisplayName = "ImpIDPCvol";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpIDPCvol.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpIDPCvol.rdlc";

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", InfIdpcVol);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = InfIdpcVol;
          var xRds2 = new ReportDataSource("dsInformeRes", InfIdpcVolRes);
          rvBorrador.LocalReport.DataSources.Add(xRds2);
          xRds2.Value = InfIdpcVolRes;
        }

        // Binds the caller-supplied InfRemImpCred field as the only dataset of the first-category
        // tax credit report.
        if (TipoImpresion == Constantes.TipoImpresion.CreditosContraImpuestoPrimeraCategoria)
        {
          lblTitulo.Text = "Impresión - Créditos Contra el Impuesto de 1a Categoría";
          rvBorrador.LocalReport.DisplayName = "ImpCredImpCat";
          rvOficial.LocalReport.DisplayName = "ImpCredImpCat";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCredImpCat.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCredImpCat.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();
          var xRds = new ReportDataSource("dsInforme", InfRemImpCred);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = InfRemImpCred;
        }

        // Binds the caller-supplied InfDdjj1926 field; only the title, resource and dataset field
        // differ from the neighbouring single-dataset blocks.
        if (TipoImpresion == Constantes.TipoImpresion.AnexoDeclaracionJada1926SecB)
        {
          lblTitulo.Text = "Impresión - Anexo DDJJ 1926 SEC. B";
          rvBorrador.LocalReport.DisplayName = "ImpDdjj1926";
          rvOficial.LocalReport.DisplayName = "ImpDdjj1926";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDdjj1926.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDdjj1926.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();
          var xRds = new ReportDataSource("dsInforme", InfDdjj1926);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = InfDdjj1926;
        }

        // This print type adds two parameters of its own. TituloInforme, set by the caller, feeds
        // both the report's Titulo parameter and the label text, so the on-screen title and the
        // printed title stay the same.
        if (TipoImpresion == Constantes.TipoImpresion.RentaGlosa)
        {
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          // TipoRenfe is turned into text because report parameter values are strings; the RDLC
          // receives whatever its ToString returns.
          xLstParAdic.Add(new ReportParameter("TipoRenfe", TipoRenfe.ToString()));
          lblTitulo.Text = "Impresión - " + TituloInforme;

          rvBorrador.LocalReport.DisplayName = "ImpRentExt";
          rvOficial.LocalReport.DisplayName = "ImpRentExt";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRentExt.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRentExt.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpRentFuentExt);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpRentFuentExt;
        }

        // Binds the caller-supplied ImpCalcRenfe field as "dsInforme" for the taxable income and
        // IPE credit calculation report.
        if (TipoImpresion == Constantes.TipoImpresion.Renfe)
        {
          lblTitulo.Text = "Impresión - Calculos de Renta Imponible y Créditos por IPE";
          rvBorrador.LocalReport.DisplayName = "ImpCalcRenfe";
          rvOficial.LocalReport.DisplayName = "ImpCalcRenfe";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCalcRenfe.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCalcRenfe.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpCalcRenfe);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpCalcRenfe;
        }

        // Two print types share this block, its title and its display name. They differ only in
        // the RDLC resource chosen below. Unlike most blocks, this one also gives rvOficial the
        // same data source.
        if (TipoImpresion == Constantes.TipoImpresion.AhorroUtilidadesReinvertidas || TipoImpresion == Constantes.TipoImpresion.AhorroUtilidadesReinvertidasGeneral)
        {
          lblTitulo.Text = "Impresión - Incentivo al Ahorro para medianas Empresas (LETRA E, ART. 14 LIR)";
          rvBorrador.LocalReport.DisplayName = "ImpDedUtilidadesReinv";

          // Exactly one of these two assignments runs, because the outer condition already limits
          // TipoImpresion to these two values.
          if (TipoImpresion == Constantes.TipoImpresion.AhorroUtilidadesReinvertidas)
            rvBorrador.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDedUtilidadesReinv.rdlc";

          if (TipoImpresion == Constantes.TipoImpresion.AhorroUtilidadesReinvertidasGeneral)
            rvBorrador.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDedUtilidadesReinv_14D.rdlc";

          // The data source is built before the Clear. Clear only empties the viewer's collection,
          // so the new object is unaffected and is added right after.
          var xRds = new ReportDataSource("dsInforme", ImpDedUtilidadesReinv) { Value = ImpDedUtilidadesReinv };
          rvBorrador.LocalReport.DataSources.Clear();
          rvBorrador.LocalReport.DataSources.Add(xRds);

          // rvOficial copies its display name and resource from rvBorrador instead of repeating
          // the literals, so whichever RDLC was chosen above is the one both viewers load.
          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();
          // The same ReportDataSource instance is added to both viewers' collections, so both
          // render from the one ImpDedUtilidadesReinv list.
          rvOficial.LocalReport.DataSources.Add(xRds);
        }

        // Binds the caller-supplied ImpDonacionesDto field. The situación tributaria block further
        // down binds this same field to a different RDLC.
        if (TipoImpresion == Constantes.TipoImpresion.Donaciones)
        {
          lblTitulo.Text = "Impresión - Cálculo Donaciones";
          rvBorrador.LocalReport.DisplayName = "ImpDonCalc";
          rvOficial.LocalReport.DisplayName = "ImpDonCalc";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonCalc.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonCalc.rdlc";

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpDonacionesDto);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpDonacionesDto;
        }

        // Uses ImpDonCalcDto rather than ImpDonacionesDto, so the caller must fill the field that
        // matches the print type it requests.
        if (TipoImpresion == Constantes.TipoImpresion.AjusteDonaciones)
        {
          lblTitulo.Text = "Impresión - Ajuste Donaciones";
          rvBorrador.LocalReport.DisplayName = "ImpDonAju";
          rvOficial.LocalReport.DisplayName = "ImpDonAju";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonAju.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonAju.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpDonCalcDto);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpDonCalcDto;
        }

        // Same data field as the Donaciones block above, paired with the ImpDonSitTrib RDLC, so
        // both reports read one set of donation data.
        if (TipoImpresion == Constantes.TipoImpresion.SituacionTributariaDonaciones)
        {
          lblTitulo.Text = "Impresión - Situación Tributaria de las Donaciones";
          rvBorrador.LocalReport.DisplayName = "ImpDonSitTrib";
          rvOficial.LocalReport.DisplayName = "ImpDonSitTrib";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonSitTrib.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDonSitTrib.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpDonacionesDto);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpDonacionesDto;
        }


        // The FUR holder is looked up at call time by Program.IdSocioAccionistaFur. The resulting
        // name is sent as the TitularFur parameter, while the report rows come from the ImpRemSig
        // field.
        if (TipoImpresion == Constantes.TipoImpresion.FurRemanenteSigAnno)
        {
          var xLstTitular = FurDetalleReinversionBll.ObtenerRutSocioAccionistaFur(Program.IdSocioAccionistaFur);
          // If the lookup returns no rows, TitularFur is not touched and keeps whatever value it
          // already held, which may have been set by an earlier call on this form.
          if (xLstTitular.Any())
          {
            var xTipoRutSocAccBbdd = xLstTitular[0].TipoPersona;
            // Only the first returned row is used. TipoPersona values 1, 2 and 4 take the
            // person-name path; any other value takes the business-name path.
            if (xTipoRutSocAccBbdd == 2
              || xTipoRutSocAccBbdd == 1
              || xTipoRutSocAccBbdd == 4)
            {
              // The three name parts are joined with single spaces. For example, Nombres "A",
              // ApePaterno "B" and ApeMaterno "C" give "A B C". A null part is concatenated as an
              // empty string, so a missing ApeMaterno gives "A B " with a trailing space.
              TitularFur = xLstTitular[0].Nombres + " " + xLstTitular[0].ApePaterno + " " + xLstTitular[0].ApeMaterno;
            }
            else
            {
              // For other person types RazSocial alone becomes the holder text. If it is null,
              // TitularFur becomes null.
              TitularFur = xLstTitular[0].RazSocial;
            }
          }

          // Added inside the block, so the parameter exists only for this print type. The RDLC for
          // the next-year remainder must declare TitularFur.
          xLstParAdic.Add(new ReportParameter("TitularFur", (TitularFur)));

          lblTitulo.Text = "Impresión - Remanente FUR Año Siguiente";
          rvBorrador.LocalReport.DisplayName = "ImpRemAnnioSig";
          rvOficial.LocalReport.DisplayName = "ImpRemAnnioSig";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRemAnnioSig.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRemAnnioSig.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpRemSig);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpRemSig;
        }

        // Repeats the holder lookup and naming rules of the previous block exactly. It differs
        // only in title, display name, RDLC and the ImpRemAnt data field.
        if (TipoImpresion == Constantes.TipoImpresion.FurRemanenteAnnioAnt)
        {
          var xLstTitular = FurDetalleReinversionBll.ObtenerRutSocioAccionistaFur(Program.IdSocioAccionistaFur);
          if (xLstTitular.Any())
          {
            var xTipoRutSocAccBbdd = xLstTitular[0].TipoPersona;
            if (xTipoRutSocAccBbdd == 2
              || xTipoRutSocAccBbdd == 1
              || xTipoRutSocAccBbdd == 4)
            {
              TitularFur = xLstTitular[0].Nombres + " " + xLstTitular[0].ApePaterno + " " + xLstTitular[0].ApeMaterno;
            }
            else
            {
              TitularFur = xLstTitular[0].RazSocial;
            }
          }

          xLstParAdic.Add(new ReportParameter("TitularFur", (TitularFur)));

          lblTitulo.Text = "Impresión - Remanente FUR Anterior";
          rvBorrador.LocalReport.DisplayName = "ImpRemAnnioAnt";
          rvOficial.LocalReport.DisplayName = "ImpRemAnnioAnt";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRemAnnioAnt.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRemAnnioAnt.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpRemAnt);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpRemAnt;
        }

        // The printed title is the fixed prefix "Ingreso Donaciones - " followed by TituloInforme,
        // while the screen label shows only the fixed text.
        if (TipoImpresion == Constantes.TipoImpresion.ImpDetDon)
        {
          xLstParAdic.Add(new ReportParameter("Titulo", "Ingreso Donaciones - " + TituloInforme));
          lblTitulo.Text = "Impresión - Ingreso Donaciones";
          rvBorrador.LocalReport.DisplayName = "ImpDetDon";
          rvOficial.LocalReport.DisplayName = "ImpDetDon";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDetDon.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDetDon.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpDetDon);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpDetDon;
        }

        // Regime A initial balances come from SaldoInicialBll.ObtenerSaldosBase at call time. The
        // single DTO is wrapped in a list stored in the ImpSaldoInicial field, and bound under the
        // dataset name "dsSaldoInicial".
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoInicialRegA)
        {
          lblTitulo.Text = "Impresión - Saldos Iniciales";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoInicial";
          rvOficial.LocalReport.DisplayName = "ImpSaldoInicial";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosInicialesRegA.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosInicialesRegA.rdlc";
          ImpSaldoInicial = new List<SaldoInicialBaseDto> { SaldoInicialBll.ObtenerSaldosBase() };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoInicial", ImpSaldoInicial);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpSaldoInicial;
        }

        // Uses the same base-balance call as the regime A block but a different RDLC, plus three
        // text parameters describing the credit rate and the rates for two rows.
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoInicialRegBGruposI)
        {
          // All three texts start as "0". If the regime matches neither test below, the report
          // receives "0" for each.
          var xTasaCre = "0";
          var xTasa820 = "0";
          var xTasa830 = "0";

          // When TipoRegimenContribuyente.In returns true for "14 D3", the first set of rate texts
          // is used.
          if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
          {
            xTasaCre = "Tasa de Crédito vigente (factor 0,111111)";
            xTasa820 = "Tasa 25%";
            xTasa830 = "Tasa 25%";
          }

          // When In returns true for "14 A" or "14 G", the second set is used. This test runs
          // after the "14 D3" one, so if both matched, this set would win.
          if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
          {
            xTasaCre = "Tasa de Crédito vigente (factor 0,369863)";
            xTasa820 = "Tasa 8%";
            xTasa830 = "Tasa 8%";
          }

          // ToString on a string returns the same text, so these parameters carry exactly the
          // values chosen above.
          xLstParAdic.Add(new ReportParameter("TasaCreVig", xTasaCre.ToString()));
          xLstParAdic.Add(new ReportParameter("Tasa820", xTasa820.ToString()));
          xLstParAdic.Add(new ReportParameter("Tasa830", xTasa830.ToString()));


          lblTitulo.Text = "Impresión - Saldos Iniciales";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoInicial";
          rvOficial.LocalReport.DisplayName = "ImpSaldoInicial";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosInicialesRegB.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosInicialesRegB.rdlc";
          // ImpSaldoInicial is rebuilt here, overwriting any list stored by an earlier call for
          // the regime A print type.
          ImpSaldoInicial = new List<SaldoInicialBaseDto> { SaldoInicialBll.ObtenerSaldosBase() };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoInicial", ImpSaldoInicial);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpSaldoInicial;
        }

        // The RAI transition balances come from SaldoInicialBll.ObtenerSaldosBaseRaiTran, wrapped
        // in a one-row list kept in ImpSaldoInicialRaiTran and bound as "dsSaldoRAITran".
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoInicialRaiTransicion)
        {
          lblTitulo.Text = "Impresión - Saldos Iniciales RAI Transición";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoInicialRaiTran";
          rvOficial.LocalReport.DisplayName = "ImpSaldoInicialRaiTran";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosRAITrans.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosRAITrans.rdlc";
          ImpSaldoInicialRaiTran = new List<SaldoRaiTransicionDto> { SaldoInicialBll.ObtenerSaldosBaseRaiTran() };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoRAITran", ImpSaldoInicialRaiTran);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpSaldoInicialRaiTran;
        }

        // This block and the renta atribuida block below show the same label text. They are told
        // apart only by display name, RDLC and the business call that supplies the one-row list.
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldosSemiIntegrado)
        {
          lblTitulo.Text = "Impresión - Cálculo de utilidades pendientes de tributación al momento de ingresar al régimen de transparencia tributaria";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoSemiIntegrado";
          rvOficial.LocalReport.DisplayName = "ImpSaldoSemiIntegrado";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosSemiIntegrado.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosSemiIntegrado.rdlc";
          ImpSaldoSemiIntegrado = new List<SaldoSemiIntegradoDto> { SaldoSemiIntegradoBll.ObtenerSaldoSemiIntegrado() };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoSemiIntegrado", ImpSaldoSemiIntegrado);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpSaldoSemiIntegrado;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldosRentaAtribuida)
        {
          lblTitulo.Text = "Impresión - Cálculo de utilidades pendientes de tributación al momento de ingresar al régimen de transparencia tributaria";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoRentaAtribuida";
          rvOficial.LocalReport.DisplayName = "ImpSaldoRentaAtribuida";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosRentaAtribuida.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldosRentaAtribuida.rdlc";
          ImpSaldoRentaAtribuida = new List<SaldoRentaAtribuidaDto> { SaldoRentaAtribuidaBll.ObtenerSaldoRentaAtribuida() };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoRentaAtribuida", ImpSaldoRentaAtribuida);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpSaldoRentaAtribuida;
        }

        // The Titulo parameter is built from a fixed prefix and an integer literal, not from the
        // current tax year. The list returned by Saldo14TransitorioBll is bound directly, without
        // being wrapped.
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoRegimenTransitorio)
        {
          xLstParAdic.Add(new ReportParameter("Titulo", "Saldo al 31.12." + 2021.ToString()));
          lblTitulo.Text = "Impresión - Control de Ingreso diferido pendiente de tributación";
          rvBorrador.LocalReport.DisplayName = "ImpSaldo14Transitorio";
          rvOficial.LocalReport.DisplayName = "ImpSaldo14Transitorio";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldo14Transitorio.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldo14Transitorio.rdlc";
          var xLstSaldo14Transitorio = Saldo14TransitorioBll.ObtenerSaldo14TransitorioDto();
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldo14Transitorio", xLstSaldo14Transitorio);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldo14Transitorio;
        }

        // Same Titulo text as the block above, but with a different display name, RDLC, dataset
        // name and business call, SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto.
        if (TipoImpresion == Constantes.TipoImpresion.ImpCpt14NPU)
        {
          xLstParAdic.Add(new ReportParameter("Titulo", "Saldo al 31.12." + 2021.ToString()));
          lblTitulo.Text = "Impresión -Control de Ingreso diferido pendiente de tributación";
          rvBorrador.LocalReport.DisplayName = "ImpSaldoRegimenTrans";
          rvOficial.LocalReport.DisplayName = "ImpSaldoRegimenTrans";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldoRegimenTrans.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpSaldoRegimenTrans.rdlc";
          var xLstSaldoRegTrans = SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto();
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsSaldoRegimenTrans", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }

        // CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado is called with a numeric
        // selector. This block passes 2; the blocks below pass 3 to 9, and each selector is paired
        // with its own RDLC or title.
        if (TipoImpresion == Constantes.TipoImpresion.ImpCaptotalformalizado)
        {
          lblTitulo.Text = "Impresión - Capital totalizado formalizado";
          rvBorrador.LocalReport.DisplayName = "ImpCPTCaptotalformalizado";
          rvOficial.LocalReport.DisplayName = "ImpCPTCaptotalformalizado";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTCaptotalformalizado.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTCaptotalformalizado.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(2);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTSImplicadoDetallado", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }

        // This is the first of five blocks (selectors 3 to 7) that all load ImpCPTGenerico.rdlc
        // and bind "dsCPTGenerico". Only the Titulo parameter, label and display name tell the
        // resulting reports apart.
        if (TipoImpresion == Constantes.TipoImpresion.ImpBasesImponibles)
        {
          // TituloInforme is a form field, so this assignment also replaces the value a caller may
          // have set. It remains after the call returns.
          TituloInforme = "Bases Imponibles por año";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión - Bases Imponibles por año";
          rvBorrador.LocalReport.DisplayName = "ImpCPTBaseImponibles";
          rvOficial.LocalReport.DisplayName = "ImpCPTBaseImponibles";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(3);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }


        if (TipoImpresion == Constantes.TipoImpresion.ImpRentasPercibidas)
        {
          TituloInforme = "Rentas Percibidas por participaciones";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión - Rentas Percibidas por participaciones";
          rvBorrador.LocalReport.DisplayName = "ImpCPTRentasPercibidas";
          rvOficial.LocalReport.DisplayName = "ImpCPTRentasPercibidas";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(4);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpDisminucionesCapital)
        {
          TituloInforme = "Disminuciones de Capital";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión - Disminuciones de Capital";
          rvBorrador.LocalReport.DisplayName = "ImpCPTDisminuCapital";
          rvOficial.LocalReport.DisplayName = "ImpCPTDisminuCapital";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(5);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpPartidasIncisoDosArtVeintiUno)
        {
          TituloInforme = "Partidas del Inciso 2° del Art 21";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión - Partidas del Inciso 2° del Art 21";
          rvBorrador.LocalReport.DisplayName = "ImpCPTPartiInc2";
          rvOficial.LocalReport.DisplayName = "ImpCPTPartiInc2";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(6);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstSaldoRegTrans);
        rvBorrador.LocalReport.DataSources.Add(xRds);
        xRds.Value = xLstSaldoRegTrans;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRetirosDividRepartidos)
        {
          TituloInforme = "Retiros y Dividendos repartidos";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión - Retiros y Dividendos repartidos";
          rvBorrador.LocalReport.DisplayName = "ImpCPTRetirosDivid";
          rvOficial.LocalReport.DisplayName = "ImpCPTRetirosDivid";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTGenerico.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(7);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstSaldoRegTrans);
        rvBorrador.LocalReport.DataSources.Add(xRds);
        xRds.Value = xLstSaldoRegTrans;
        }

        // The summary report is fed by CPTImpSimplificadoBll.ObtenerCPTSimplificado with selector
        // 1. The variación anual block further down loads the same RDLC with selector 0 and a
        // different Titulo.
        if (TipoImpresion == Constantes.TipoImpresion.ImpcapitalPropioTributarioSimplificadoProPyme)
        {
          lblTitulo.Text = "Impresión - Capital Propio Tributario Simplificado, para contribuyentes del régimen pro pyme.";
          TituloInforme = "Variación Anual o Historial Acumulado";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          rvBorrador.LocalReport.DisplayName = "ImpCPTResumen";
          rvOficial.LocalReport.DisplayName = "ImpCPTResumen";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTResumen.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTResumen.rdlc";
          var xLstSaldoRegTrans = CPTImpSimplificadoBll.ObtenerCPTSimplificado(1);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTSImplicado", xLstSaldoRegTrans);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstSaldoRegTrans;
        }

        // The plus and minus adjustment blocks share ImpCPTMasMenosAjustes.rdlc and the display
        // name "ImpCPTMasAjustes". They differ in title and in selector, 8 here and 9 below. The
        // title strings contain a tab character after the sign.
        if (TipoImpresion == Constantes.TipoImpresion.ImpMasOtrosAjustes)
        {
          TituloInforme = "+\tMas otros ajustes.";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión +\tMas otros ajustes.";
          rvBorrador.LocalReport.DisplayName = "ImpCPTMasAjustes";
          rvOficial.LocalReport.DisplayName = "ImpCPTMasAjustes";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTMasMenosAjustes.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTMasMenosAjustes.rdlc";
          var xLstMasAjustes = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(8);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstMasAjustes);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstMasAjustes;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpMenosOtrosAjustes)
        {
          TituloInforme = "-\tMenos otros ajustes.";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          lblTitulo.Text = "Impresión -\tMenos otros ajustes.";
          rvBorrador.LocalReport.DisplayName = "ImpCPTMasAjustes";
          rvOficial.LocalReport.DisplayName = "ImpCPTMasAjustes";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTMasMenosAjustes.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTMasMenosAjustes.rdlc";
          var xLstMenosAjustes = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(9);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTGenerico", xLstMenosAjustes);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstMenosAjustes;
        }

        // Uses the same RDLC and display name as the historial acumulado block, so exports of the
        // two share a default file name.
        if (TipoImpresion == Constantes.TipoImpresion.ImpCapitalPropioTributarioVariacionAnual)
        {
          lblTitulo.Text = "Impresión - Capital Propio Tributario Simplificado, para contribuyentes del régimen pro pyme.";
          TituloInforme = "Método variación anual";
          xLstParAdic.Add(new ReportParameter("Titulo", TituloInforme));
          rvBorrador.LocalReport.DisplayName = "ImpCPTResumen";
          rvOficial.LocalReport.DisplayName = "ImpCPTResumen";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTResumen.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTResumen.rdlc";
          var xLstVariacionAnual = CPTImpSimplificadoBll.ObtenerCPTSimplificado(0);
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsCPTSImplicado", xLstVariacionAnual);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = xLstVariacionAnual;
        }

        // The label and display name are fixed, but the RDLC depends on the contributor's regime.
        if (TipoImpresion == Constantes.TipoImpresion.CalculoRaiFinal)
        {
          lblTitulo.Text = "Impresión - Rai Final";
          rvBorrador.LocalReport.DisplayName = "ImpRaiFinal";
          rvOficial.LocalReport.DisplayName = "ImpRaiFinal";

          // When In returns true for "14 D3", the 14D3 variant of the report is loaded; every
          // other regime gets ImpRaiFinal.rdlc.
          if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
          {
            rvBorrador.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRaiFinal14D3.rdlc";
            rvOficial.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRaiFinal14D3.rdlc";
          }
          else
          {
            rvBorrador.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRaiFinal.rdlc";
            rvOficial.LocalReport.ReportEmbeddedResource =
              "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRaiFinal.rdlc";
          }

          // DeterRaiFinalBll.ObtenerRaiFinal receives the same regime value used to pick the RDLC,
          // so data and layout are chosen from one input. The single DTO is wrapped in a list
          // stored in ImpRaiFinal.
          ImpRaiFinal = new List<DeterRaiFinalDto>
          {
            DeterRaiFinalBll.ObtenerRaiFinal(VarGlobal.TipoRegimenContribuyente)
          };

          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsRaiFinal", ImpRaiFinal);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpRaiFinal;
        }

        // Two print types share this block and differ only in the RDLC chosen below. As with the
        // reinvested-profits block, rvOficial gets the same data source.
        if (TipoImpresion == Constantes.TipoImpresion.IdpcVoluntarioSfl || TipoImpresion == Constantes.TipoImpresion.IdpcVoluntarioSflGeneral)
        {
          lblTitulo.Text = "Impresión - Determinación IDPC Voluntario";
          rvBorrador.LocalReport.DisplayName = "ImpIdpcVol";

          if (TipoImpresion == Constantes.TipoImpresion.IdpcVoluntarioSfl)
            rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpIDPCVoluntario.rdlc";
          if (TipoImpresion == Constantes.TipoImpresion.IdpcVoluntarioSflGeneral)
            rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpIDPCVoluntario_14D.rdlc";

          // IdpcVoluntarioBll.ObtenerIdpcVol is called with false, and its one DTO is wrapped in a
          // list stored in the ImpIdcpVol field.
          ImpIdcpVol = new List<DetIdpcVolDto> { IdpcVoluntarioBll.ObtenerIdpcVol(false) };

          // An object initializer runs after the constructor, so Value ends up as ImpIdcpVol
          // whatever ImpRaiFinal holds. ImpIdcpVol is therefore what the "dsIdpc" dataset
          // receives.
          var xRds = new ReportDataSource("dsIdpc", ImpRaiFinal) { Value = ImpIdcpVol };
          rvBorrador.LocalReport.DataSources.Clear();
          rvBorrador.LocalReport.DataSources.Add(xRds);

          // rvOficial mirrors rvBorrador's display name and resource, then both collections get
          // the same ReportDataSource instance.
          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();
          rvOficial.LocalReport.DataSources.Add(xRds);
        }

        // Detailed and summary RLI share this block. Nothing inside it tells the two print types
        // apart: both load ImpRliDetalle.rdlc under the same display name.
        if (TipoImpresion == Constantes.TipoImpresion.RliDetallada || TipoImpresion == Constantes.TipoImpresion.RliResumida)
        {
          // ButtonExpand(true) is called on the form, and the report gets NoExpandir as the text
          // "true". This is the only block that sends that parameter, so only ImpRliDetalle.rdlc
          // needs to declare it.
          ButtonExpand(true);
          xLstParAdic.Add(new ReportParameter("NoExpandir", "true"));

          // The foreach declares its variable as NodeRli, so each element of xNodos is cast
          // explicitly. An element of another type would throw InvalidCastException, which the
          // general catch wraps.
          var xNodos = ObtenerNodosRli();
          var xLstFiltroDet = new List<EstructuraDto>();

          foreach (NodeRli item in xNodos)
          {
            // Each node is copied into an EstructuraDto. Monto becomes MontoTotalAcum and Name
            // becomes Descripcion; the other properties keep matching names.
            var xEstructuraDto = new EstructuraDto
            {
              Id = item.Id,
              Nivel = item.Nivel,
              NivelProfundidad = item.NivelProfundidad,
              Parent = item.Parent,
              Orden = item.Orden,
              IdPlantilla = item.IdPlantilla,
              Imputable = item.Imputable,
              MontoTotalAcum = item.Monto,
              Descripcion = item.Name,
              IdEstructuraContrib = item.IdEstContrib,
              IdEstructuraContribMirror = item.IdEstContribMirror
            };
            // The list keeps the order in which ObtenerNodosRli returned the nodes.
            xLstFiltroDet.Add(xEstructuraDto);
          }

          lblTitulo.Text = "Impresión - Detalle RLI";
          rvBorrador.LocalReport.DisplayName = "ImpRliDet";
          rvOficial.LocalReport.DisplayName = "ImpRliDet";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRliDetalle.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRliDetalle.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          // TraspasosBll.GenerarImpRliDetalle turns the copied structure into the rows stored in
          // ImpRliDet. This call comes after the Clear and before the data source is created, so
          // the new rows are what the report binds.
          ImpRliDet = TraspasosBll.GenerarImpRliDetalle(xLstFiltroDet);

          var xRds = new ReportDataSource("dsInforme", ImpRliDet);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpRliDet;
        }

        // Binds the caller-supplied ImpCalcRevBeneficio field as "dsInforme" for the
        // reverse-benefit calculation report.
        if (TipoImpresion == Constantes.TipoImpresion.ImpCalcRevBeneficio)
        {
          lblTitulo.Text = "Impresión - Cálculo Reverso del Beneficio de la Letra C, del Art. 14 TER, para Contribuyentes del Régimen B";
          rvBorrador.LocalReport.DisplayName = "ImpCalcRevBeneficio";
          rvOficial.LocalReport.DisplayName = "ImpCalcRevBeneficio";
          rvBorrador.LocalReport.ReportEmbeddedResource =
            "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCalcRevBeneficio.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource =
            "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCalcRevBeneficio.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", ImpCalcRevBeneficio);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpCalcRevBeneficio;
        }



        // Perceptions are fetched at call time for Program.Contribuyente.Id, with the first and
        // third arguments passed as null. The result is stored in ImpPercepciones and bound as
        // "dsInforme".
        if (TipoImpresion == Constantes.TipoImpresion.ImpPercepciones)
        {
          lblTitulo.Text = "Impresión - Percepciones";
          rvBorrador.LocalReport.DisplayName = "ImpPercepciones";
          rvOficial.LocalReport.DisplayName = "ImpPercepciones";
          rvBorrador.LocalReport.ReportEmbeddedResource =
            "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpPercepciones.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource =
            "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpPercepciones.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();
          ImpPercepciones = PercepcionesBll.ObtenerPercepcion(null, Program.Contribuyente.Id, null);
          var xRds = new ReportDataSource("dsInforme", ImpPercepciones);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = ImpPercepciones;
        }


        //-------Cantidades del Art 21 del periodo------
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesArt21DelAnno)
        {
          // This block sets no display name and does not clear either viewer's data sources before
          // adding. DataSetGenerico is set to null right before a data source named "ds" is added
          // to both viewers with it.
          lblTitulo.Text = "Impresión - Cantidades del Inc. 2° del Art. 21 (Del periodo)";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCanInc2Art21.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          DataSetGenerico = null;
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
        }

        // Follows the same pattern as the previous block, but loads the report named Imp.rdlc.
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesGastosRechazados)
        {
          lblTitulo.Text = "Impresión - Créditos gastos rechazados no gravados con la tributación Art. 21 del Ejercicio";

          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.Imp.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          DataSetGenerico = null;
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
        }
        //--------------Cantidades del Art 21 Transitorias Sociedades -------------------
        if (new[] { Constantes.TipoImpresion.CantidadesArt21Transitorias, Constantes.TipoImpresion.CantidadesArt21TransitoriasDeclaradaAntes17PagadaAhora }.Contains(TipoImpresion))
        {
          lblTitulo.Text = "Impresión - GR No afectos al Art. 21 provisionados antes del 2017 y pagados este año";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.Imp.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          DataSetGenerico = null;
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
        }
        // Two caller-supplied fields feed a header dataset and a grid dataset. Both data sources
        // are created first, then added to each viewer after that viewer's collection is cleared.
        if (TipoImpresion == Constantes.TipoImpresion.RentasAfectasImpuestosFinales)
        {
          lblTitulo.Text = "Impresión - Rentas afectas a Impuestos Finales, de empresas acogidas al régimen del n°8, de la Letra D, del art.14LIR";
          var xRds = new ReportDataSource("dsEncabezado", RentasAfectasDatosGen) { Value = RentasAfectasDatosGen };
          var xRds1 = new ReportDataSource("dsGrilla", RentasAfectasDatosGrilla) { Value = RentasAfectasDatosGrilla };

          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRentasAfectasImpuestosFinales.rdlc";
          rvBorrador.LocalReport.DisplayName = "ImpRentasAfectasImpuestosFinales";
          rvBorrador.LocalReport.DataSources.Clear();

          rvBorrador.LocalReport.DataSources.Add(xRds);
          rvBorrador.LocalReport.DataSources.Add(xRds1);

          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.DataSources.Clear();
          rvOficial.LocalReport.DataSources.Add(xRds);
          rvOficial.LocalReport.DataSources.Add(xRds1);
        }
        // The label and RDLC come from the titulo and path fields, and the data from
        // DataSetGenerico, so the caller must assign all three before calling with this print
        // type.
        if (TipoImpresion == Constantes.TipoImpresion.RenovacionUsuario)
        {
          lblTitulo.Text = titulo;
          rvBorrador.LocalReport.ReportEmbeddedResource = path;
          rvOficial.LocalReport.ReportEmbeddedResource = path;
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
        }

        // Like the previous block, this one relies on titulo and path set by the caller. It binds
        // three datasets, "ds", "ds1" and "ds2", from DataSetGenerico and its two extra fields, on
        // both viewers.
        if (TipoImpresion == Constantes.TipoImpresion.ImpSaldo14DTransitorio)
        {
          lblTitulo.Text = titulo;
          rvBorrador.LocalReport.ReportEmbeddedResource = path;
          rvOficial.LocalReport.ReportEmbeddedResource = path;
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds1", DataSetGenericoExtra1));
          rvBorrador.LocalReport.DataSources.Add(new ReportDataSource("ds2", DataSetGenericoExtra2));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds", DataSetGenerico));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds1", DataSetGenericoExtra1));
          rvOficial.LocalReport.DataSources.Add(new ReportDataSource("ds2", DataSetGenericoExtra2));
        }

        // Recuadros 14, 8, 10 and 7 clear and load both viewers and add one shared data source to
        // each. The later recuadro blocks bind rvBorrador only.
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro14)
        {
          lblTitulo.Text = "Impresión RECUADRO Nº 14 RAZONABILIDAD CAPITAL PROPIO TRIBUTARIO";

          rvBorrador.LocalReport.DisplayName = "Recuadro14";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro14.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();

          // The source is created from the caller-supplied Recuadro14 field and added to both
          // viewers. Both collections then hold the same instance.
          ReportDataSource xRds = new ReportDataSource("dsRecuadro14", Recuadro14);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          rvOficial.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro14;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro8)
        {
          // Recuadro 8 is the only block that also applies report parameters itself, inside the
          // block, and refreshes both viewers there.
          lblTitulo.Text = "Impresión RECUADRO N° 8: INFORMACIÓN SOBRE DONACIONES Y CRÉDITOS O REBAJAS IMPUTABLES AL IDPC";

          rvBorrador.LocalReport.DisplayName = "Recuadro8";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro8.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro8", Recuadro8);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          rvOficial.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro8;

          // The caller's extra parameters in lstParAdic are appended only when that field is not
          // null.
          if (lstParAdic != null)
            xLstParAdic.AddRange(lstParAdic);

          // ToArray replaces the array allocated on this line, so the parameters passed on are
          // exactly the current contents of xLstParAdic.
          ReportParameter[] xLstParAdic2 = new ReportParameter[xLstParAdic.Count()];

          xLstParAdic2 = xLstParAdic.ToArray();

          // For each viewer, the local report is refreshed, then parameters are set, then the
          // viewer re-renders. Here rvOficial receives parameters too, which the common steps
          // after the region do not do.
          rvBorrador.LocalReport.Refresh();
          rvBorrador.LocalReport.SetParameters(xLstParAdic2);
          rvBorrador.RefreshReport();

          rvOficial.LocalReport.Refresh();
          rvOficial.LocalReport.SetParameters(xLstParAdic2);
          rvOficial.RefreshReport();

        }
        // Unlike the other recuadro blocks, this one binds under the generic dataset name
        // "dsInforme" rather than one named after the recuadro, so ImpRecuadro10.rdlc must declare
        // its dataset with that name.
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro10)
        {
          lblTitulo.Text = "Impresión RECUADRO Nº 10: DEPRECIACIÓN";

          rvBorrador.LocalReport.DisplayName = "Recuadro10";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro10.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsInforme", Recuadro10);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          rvOficial.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro10;
        }
        // Same pattern as Recuadro 14, with the caller-supplied Recuadro7 field bound on both
        // viewers as "dsRecuadro7".
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro7)
        {
          lblTitulo.Text = "Impresión RECUADRO N° 7: INGRESO DIFERIDO Y SALDOS PENDIENTES DE AMORTIZACIÓN";

          rvBorrador.LocalReport.DisplayName = "Recuadro7";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro7.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          rvOficial.LocalReport.DisplayName = rvBorrador.LocalReport.DisplayName;
          rvOficial.LocalReport.ReportEmbeddedResource = rvBorrador.LocalReport.ReportEmbeddedResource;
          rvOficial.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro7", Recuadro7);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          rvOficial.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro7;
        }
        //R17
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro17ProPyme)
        {
          // From here on, each recuadro block binds its caller-supplied field to rvBorrador only,
          // under a dataset name taken from its RDLC name. rvOficial gets the display name and
          // resource but keeps whatever data sources it already had.
          lblTitulo.Text = "Impresión Recuadro N° 17: BASE IMPONIBLE RÉGIMEN PRO PYME (art. 14 letra D) N° 3 LIR)";

          rvBorrador.LocalReport.DisplayName = "Recuadro17";
          rvOficial.LocalReport.DisplayName = "Recuadro17";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1714D3.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1714D3.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1714D3", Recuadro17);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro17;
        }
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro22RegTrans)
        {
          // Recuadro 22 pairs ImpRecuadro2214D8.rdlc with the Recuadro22 field under the dataset
          // name "dsRecuadro2214D8".
          lblTitulo.Text = "Impresión Recuadro N° 22: BASE IMPONIBLE RÉGIMEN DE TRANSPARENCIA TRIBUTARIA (art. 14 letra D) N° 8 LIR))";

          rvBorrador.LocalReport.DisplayName = "Recuadro22";
          rvOficial.LocalReport.DisplayName = "Recuadro22";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2214D8.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2214D8.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro2214D8", Recuadro22);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro22;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro13)
        {
          // This label has no "Impresión" prefix, unlike most blocks above, so the on-screen title
          // shows the recuadro heading alone.
          lblTitulo.Text = "RECUADRO Nº 13: DETERMINACIÓN DEL RAI RÉGIMEN DEL ARTÍCULO 14 LETRA A) LIR";

          rvBorrador.LocalReport.DisplayName = "Recuadro13";
          rvOficial.LocalReport.DisplayName = "Recuadro13";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1314A.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1314A.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1314A", Recuadro13);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro13;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro18)
        {
          // Recuadro 18 pairs ImpRecuadro1814D3.rdlc with the Recuadro18 field under the dataset
          // name "dsRecuadro1814D3".
          lblTitulo.Text = "RECUADRO Nº 18 DETERMINACION DEL RAI";

          rvBorrador.LocalReport.DisplayName = "Recuadro18";
          rvOficial.LocalReport.DisplayName = "Recuadro18";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1814D3.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1814D3.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1814D3", Recuadro18);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro18;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro19ProPyme)
        {
          // Recuadros 19 and 23 load CPT-prefixed RDLC files, each with its own recuadro-numbered
          // dataset name.
          lblTitulo.Text = "Recuadro N° 19: CPTS RÉGIMEN PRO PYME (art. 14 letra D) N° 3 LIR)";

          rvBorrador.LocalReport.DisplayName = "Recuadro19";
          rvOficial.LocalReport.DisplayName = "Recuadro19";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTRecuadro1914D3.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTRecuadro1914D3.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1914D3", Recuadro19);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro19;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro23RegTrans)
        {
          lblTitulo.Text = "Recuadro N° 23: CPTS RÉGIMEN DE TRANSPARENCIA TRIBUTARIA (art. 14 letra D) N° 8, numeral (vii) LIR)";

          rvBorrador.LocalReport.DisplayName = "Recuadro23";
          rvOficial.LocalReport.DisplayName = "Recuadro23";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTRecuadro2314D8.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCPTRecuadro2314D8.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro2314D8", Recuadro23);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro23;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro12)
        {
          // Recuadro 12 binds the Recuadro12 field as "dsRecuadro12"; only rvBorrador gets the
          // data.
          lblTitulo.Text = "RECUADRO N° 12: BASE IMPONIBLE DE PRIMERA CATEGORIA RÉGIMEN DEL ARTÍCULO 14 LETRA A) O G) LIR";

          rvBorrador.LocalReport.DisplayName = "Recuadro12";
          rvOficial.LocalReport.DisplayName = "Recuadro12";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro12.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro12.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro12", Recuadro12);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro12;
        }

        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro15)
        {
          // Recuadros 15 and 16 load the 14A variants of their RDLC, while 20 and 21 below load
          // 14D3 variants. Each has its own field and dataset name.
          lblTitulo.Text = "Impresión RECUADRO N° 15: REGISTRO DE RENTAS EMPRESARIALES Y MOVIMIENTO STUT";

          rvBorrador.LocalReport.DisplayName = "Recuadro15";
          rvOficial.LocalReport.DisplayName = "Recuadro15";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1514A.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1514A.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1514A", Recuadro15);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro15;
        }
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro16)
        {
          lblTitulo.Text = "Impresión RECUADRO N° 16: REGISTRO SAC (SALDO ACUMULADOS DE CRÉDITO)";

          rvBorrador.LocalReport.DisplayName = "Recuadro16";
          rvOficial.LocalReport.DisplayName = "Recuadro16";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1614A.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro1614A.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro1614A", Recuadro16);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro16;
        }
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro20)
        {
          // This block shows the same label text as Recuadro 15 but loads the 14D3 RDLC and the
          // Recuadro20 field.
          lblTitulo.Text = "Impresión RECUADRO N° 20: REGISTRO DE RENTAS EMPRESARIALES Y MOVIMIENTO STUT";

          rvBorrador.LocalReport.DisplayName = "Recuadro20";
          rvOficial.LocalReport.DisplayName = "Recuadro20";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2014D3.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2014D3.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro2014D3", Recuadro20);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro20;
        }
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro21)
        {
          // Same label text as Recuadro 16, paired here with the 14D3 RDLC and the Recuadro21
          // field.
          lblTitulo.Text = "Impresión RECUADRO N° 21: REGISTRO SAC (SALDO ACUMULADOS DE CRÉDITO)";

          rvBorrador.LocalReport.DisplayName = "Recuadro21";
          rvOficial.LocalReport.DisplayName = "Recuadro21";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2114D3.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro2114D3.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro2114D3", Recuadro21);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro21;
        }

        // Two caller-supplied fields are bound: GlbLista as the detail dataset "dsInforme" and
        // GlbResumen as the summary dataset "dsInforme2".
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesDistribuidas)
        {
          lblTitulo.Text = "Cantidades retiradas o distribuidas por los dueños";
          rvBorrador.LocalReport.DisplayName = "ImpDistribuidaTerGiroB";
          rvOficial.LocalReport.DisplayName = "ImpDistribuidaTerGiroB";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDistribuidaTerGiroB.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDistribuidaTerGiroB.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", GlbLista);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = GlbLista;
          ReportDataSource xRds2 = new ReportDataSource("dsInforme2", GlbResumen);
          rvBorrador.LocalReport.DataSources.Add(xRds2);
          xRds2.Value = GlbResumen;
        }

        // The single DTO from TerminoGiroBll.ObtenerTerGir14D8 is wrapped in a new list stored in
        // GlbLista14D8. Any earlier contents of that field are replaced.
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesRetiradasTerminoGiro14D8)
        {
          lblTitulo.Text = "Impresión - Cantidad pendiente de tributación según el inciso 2°, del n° 2, del articulo 38 bis de la LIR";
          rvBorrador.LocalReport.DisplayName = "ImpCantTerGiro14D8";
          rvOficial.LocalReport.DisplayName = "ImpCantTerGiro14D8";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiro14D8.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiro14D8.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          GlbLista14D8 = new List<TermGiro14D8Dto>();
          GlbLista14D8.Add(TerminoGiroBll.ObtenerTerGir14D8());
          var xRds = new ReportDataSource("dsInforme", GlbLista14D8);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = GlbLista14D8;
        }

        // Unlike the block above, the detail list is not loaded here. GlbLista14D8Detalle must be
        // filled by the caller.
        if (TipoImpresion == Constantes.TipoImpresion.CantidadesDistribuidasDetalle)
        {
          lblTitulo.Text = "Impresión - CANTIDADES RETIRADAS O DISTRIBUIDAS POR LOS DUEÑOS";
          rvBorrador.LocalReport.DisplayName = "ImpCantTerGiro14D8Detalle";
          rvOficial.LocalReport.DisplayName = "ImpCantTerGiro14D8Detalle";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiro14D8Detalle.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiro14D8Detalle.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          var xRds = new ReportDataSource("dsInforme", GlbLista14D8Detalle);
          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = GlbLista14D8Detalle;
        }

        // Recuadro 9 binds the caller-supplied Recuadro9 field as "dsRecuadro9" on rvBorrador.
        if (TipoImpresion == Constantes.TipoImpresion.ImpRecuadro9FUR)
        {
          lblTitulo.Text = "Impresión RECUADRO N° 9: REGISTRO FUR";

          rvBorrador.LocalReport.DisplayName = "Recuadro9";
          rvOficial.LocalReport.DisplayName = "Recuadro9";
          rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro9.rdlc";
          rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpRecuadro9.rdlc";
          rvBorrador.LocalReport.DataSources.Clear();

          ReportDataSource xRds = new ReportDataSource("dsRecuadro9", Recuadro9);

          rvBorrador.LocalReport.DataSources.Add(xRds);
          xRds.Value = Recuadro9;

        }
        #endregion Tipos de Imp

        // Caller-supplied parameters are appended after the common ones and after any added by the
        // matched block, so they reach SetParameters as the last entries.
        if (lstParAdic != null)
          xLstParAdic.AddRange(lstParAdic);

        xRp = new ReportParameter[xLstParAdic.Count()];

        // The list is copied into the array passed on below; the array allocated on the line above
        // is not used.
        xRp = xLstParAdic.ToArray();

        // The local report is refreshed before SetParameters so that the RDLC and data sources
        // chosen above are in place, and RefreshReport then renders the viewer. Only rvBorrador
        // receives parameters and a render here.
        rvBorrador.LocalReport.Refresh();
        rvBorrador.LocalReport.SetParameters(xRp);
        rvBorrador.RefreshReport();
      }
      catch (SelnoRixException)
      {
        // A SelnoRixException is rethrown as it is, so an error that was already handled and
        // wrapped is not logged or wrapped a second time.
        throw;
      }
      catch (Exception ex)
      {
        // Any other failure is passed to the "WIN" exception policy first and then rethrown as a
        // SelnoRixException carrying the generic error text. Callers therefore only ever see that
        // exception type.
        ExceptionPolicy.HandleException(ex, "WIN");
        throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
      }
    }

  }
}
