/*
 * Loads the official version of a report into the viewer rvOficial for one print type.
 * CargarOficial first gets the legal representative and the accountant for Program.Contribuyente
 * and builds a shared parameter list. A chain of separate if checks on the print type then binds
 * that type's data to the viewer. Most of that data comes from lists already held in the form's
 * members; the CPT and some balance types load theirs through business-layer classes. Some
 * branches also add parameters, set lblTitulo, set the draft viewer's display name, or overwrite
 * the shared TituloInforme. Extra parameters from lstParAdic are appended last, the parameters are
 * applied, the viewer is refreshed and _print is set.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;
using Drawing = System.Drawing;
using Font = System.Drawing.Font;

#endregion



namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
    public partial class FrmImpresionGenerica : FormBase
    {
        /// <summary>
        /// Binds data sources and parameters to rvOficial for the given print type. The form
        /// members each branch reads are used as they stand, so they must already hold that type's
        /// data. Each branch clears the viewer's data sources before adding its own, so only the
        /// last matching branch's sources remain. If no branch matches, the data sources are left
        /// as they were and only the parameters and refresh are applied.
        /// </summary>
        public void CargarOficial(Constantes.TipoImpresion TipoImpresion)
        {
            try
            {
                // Both lookups use the current taxpayer's Id. Their name and RUT properties are
                // read at once into the signer parameters below.
                var representoMa  = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
                var contadorMa = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

                // These eight parameters go to every print type. The report definition loaded in
                // rvOficial has to declare each of these names.
                var lstParametros = new List<ReportParameter>();
                lstParametros.Add(new ReportParameter("Nom_RepLegal", representoMa.NombreCompLegal));
                lstParametros.Add(new ReportParameter("Rut_RepLegal", representoMa.RutLegal));
                lstParametros.Add(new ReportParameter("Nom_Contador", contadorMa.NombreCompContador));
                lstParametros.Add(new ReportParameter("Rut_Contador", contadorMa.RutContador));
                // The taxpayer name and RUT are always sent as empty strings here; only the
                // representative and accountant values vary.
                lstParametros.Add(new ReportParameter("Nom_Contrib", string.Empty));
                lstParametros.Add(new ReportParameter("Rut_Contrib", string.Empty));
                lstParametros.Add(new ReportParameter("GlosaOficialBorrador", Constantes.GlosaReporteOficial));
                // The flag is passed as the text "true", not as a boolean.
                lstParametros.Add(new ReportParameter("EsOficial", "true"));


                // The name given to ReportDataSource must match a dataset name in the report
                // definition. Most branches use "dsInforme"; the rest use the specific names
                // shown.
                if (TipoImpresion == Constantes.TipoImpresion.Cap)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", InfCantTerGiroA);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    // Value is set again to the same list that was passed to the constructor.
                    rds.Value = InfCantTerGiroA;
                }

                // Same pattern as the branch above, but the data comes from InfCantTerGiroB.
                if (TipoImpresion == Constantes.TipoImpresion.Tg2)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", InfCantTerGiroB);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = InfCantTerGiroB;
                }

                // This type binds two data sets, the detail list and a separate header list, and
                // the report reads both.
                if (TipoImpresion == Constantes.TipoImpresion.Ppua)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", InfPpua);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = InfPpua;

                    // The header list goes under its own dataset name, "dsInformeEncabezado", so
                    // it stays apart from the detail rows in "dsInforme".
                    var rdsEncabezado = new ReportDataSource("dsInformeEncabezado", InfPpuaEncabezado);
                    rvOficial.LocalReport.DataSources.Add(rdsEncabezado);
                    rdsEncabezado.Value = InfPpuaEncabezado;
                }

                // Like the branch above, this binds two sources: the detail rows from InfIdpcVol
                // and a summary from InfIdpcVolRes.
                if (TipoImpresion == Constantes.TipoImpresion.Idpc)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", InfIdpcVol);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = InfIdpcVol;

                    var rdsRes = new ReportDataSource("dsInformeRes", InfIdpcVolRes);
                    rvOficial.LocalReport.DataSources.Add(rdsRes);
                    rdsRes.Value = InfIdpcVolRes;
                }

                // Single source: InfRemImpCred is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.Rfcia)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", InfRemImpCred);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = InfRemImpCred;
                }

                // Single source: InfDdjj1926 is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.Ddjj1926)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", InfDdjj1926);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = InfDdjj1926;
                }

                // This type adds two parameters before binding: the current TituloInforme, and
                // TipoRenfe as its ToString text.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRentFuentes)
                {
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    lstParametros.Add(new ReportParameter("TipoRenfe", TipoRenfe.ToString()));

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpRentFuentExt);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpRentFuentExt;
                }

                // Single source: ImpCalcRenfe is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.ImpCalculoREnFe)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", ImpCalcRenfe);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpCalcRenfe;
                }

                // Single source: ImpDedUtilidadesReinv is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.ImpDedUtilidadesRetInv)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", ImpDedUtilidadesReinv);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpDedUtilidadesReinv;
                }

                // Donac and DonMiTemp below both bind the same member, ImpDonacionesDto. They
                // differ only in which report definition consumes it.
                if (TipoImpresion == Constantes.TipoImpresion.Donac)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", ImpDonacionesDto);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpDonacionesDto;
                }

                // Binds the donation calculation list ImpDonCalcDto under the same "dsInforme"
                // name.
                if (TipoImpresion == Constantes.TipoImpresion.DonCalculo)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", ImpDonCalcDto);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpDonCalcDto;
                }

                // Reuses ImpDonacionesDto, the same list as the Donac branch.
                if (TipoImpresion == Constantes.TipoImpresion.DonMiTemp)
                {
                    rvOficial.LocalReport.DataSources.Clear();
                    var rds = new ReportDataSource("dsInforme", ImpDonacionesDto);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpDonacionesDto;
                }

                // This branch and ImpRATANTERIORES below both pass TitularFur as a parameter. They
                // differ in the data: ImpRemSig here, ImpRemAnt there.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRatoTrib)
                {
                    lstParametros.Add(new ReportParameter("TitularFur", TitularFur));
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpRemSig);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpRemSig;
                }


                if (TipoImpresion == Constantes.TipoImpresion.ImpRATANTERIORES)
                {
                    lstParametros.Add(new ReportParameter("TitularFur", TitularFur));
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpRemAnt);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpRemAnt;
                }

                // The title parameter is built by prefixing "Ingreso Donaciones - " to the current
                // TituloInforme. For example, a TituloInforme of "X" gives "Ingreso Donaciones -
                // X".
                if (TipoImpresion == Constantes.TipoImpresion.ImpDetDonac)
                {
                    lstParametros.Add(new ReportParameter("Titulo", "Ingreso Donaciones - " + TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpDetDon);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpDetDon;
                }


                // ImpSaldoIni and ImpSaldoIniT below bind the same ImpSaldoInicial list under
                // "dsSaldoInicial". Only ImpSaldoIniT adds the rate parameters.
                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoIni)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsSaldoInicial", ImpSaldoInicial);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpSaldoInicial;
                }

                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoIniT)
                {
                    // Each rate label starts as "0" and stays that way unless one of the two
                    // regime checks below passes.
                    var tasaCredit = "0";
                    var tasa2014A = "0";
                    var tasa2020 = "0";


                    // The two regime checks are separate ifs run in order. If both passed, the "14
                    // A" labels would overwrite the "14 D3" ones.
                    if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
                    {
                        tasaCredit = "Tasa de Crédito vigente (factor 0,111111)";
                        tasa2014A = "Tasa 25%";
                        tasa2020 = "Tasa 25%";
                    }
                    // For this regime, both the 2014 rate label and the 2020 rate label get the
                    // same text, as in the branch above.
                    if (VarGlobal.TipoRegimenContribuyente.In("14 A"))
                    {
                        tasaCredit = "Tasa de Crédito vigente (factor 0,369863)";
                        tasa2014A = "Tasa 8%";
                        tasa2020 = "Tasa 8%";
                    }
                    // The labels are already strings, so ToString returns them unchanged. Tasa820
                    // receives the tasa2014A text and Tasa830 the tasa2020 text.
                    lstParametros.Add(new ReportParameter("TasaCreVig", tasaCredit.ToString()));
                    lstParametros.Add(new ReportParameter("Tasa820", tasa2014A.ToString()));
                    lstParametros.Add(new ReportParameter("Tasa830", tasa2020.ToString()));

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsSaldoInicial", ImpSaldoInicial);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpSaldoInicial;
                }


                // The five CPT branches from here share one pattern. Each assigns a fixed title to
                // the form's TituloInforme and sends it as "Titulo". Each then loads the detail
                // list for one CPTMetodoItem and binds it as "dsCPTGenerico".
                if (TipoImpresion == Constantes.TipoImpresion.CptDividendosRetirosANT2022)
                {
                    // TituloInforme is a form member, so this title stays in place after the call.
                    // A later print that reads TituloInforme, such as ImpDetDonac or
                    // ImpRentFuentes, would use it.
                    TituloInforme = "Retiros y Dividendos repartidos";
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    // The enum item is cast to int before it is passed, so the lookup is keyed by
                    // the item's numeric value.
                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.HIRetirosDividendos);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                // Same CPT pattern, with its own fixed title and the CPTMetodoItem for non-taxed
                // paid expenses.
                if (TipoImpresion == Constantes.TipoImpresion.CptPartidaInciso2Ant2022)
                {
                    TituloInforme = "Partidas del Inciso 2° del Art 21";
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.HIGastospagadosnogravadosart21LIR);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                // Same CPT pattern, loading the capital decrease items.
                if (TipoImpresion == Constantes.TipoImpresion.CptDisminucionCapitalANT2022)
                {
                    TituloInforme = "Disminuciones de Capital";
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.HIDisminucionesCapital);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }


                // Same CPT pattern, loading the received income from participations.
                if (TipoImpresion == Constantes.TipoImpresion.CptRentasPercibidasParticipacionesANT2022)
                {
                    TituloInforme = "Rentas Percibidas por participaciones";
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.HIRentasPercibidasparticipaciones);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                // Same CPT pattern, loading the tax base per year.
                if (TipoImpresion == Constantes.TipoImpresion.CptBaseImponiblePorAnoANT2022)
                {
                    TituloInforme = "Bases Imponibles por año";
                    lstParametros.Add(new ReportParameter("Titulo", TituloInforme));
                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.HIBasesImponibles);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                // Unlike the CPT branches above, this one leaves TituloInforme and the "Titulo"
                // parameter alone and sets the form's heading label instead.
                if (TipoImpresion == Constantes.TipoImpresion.ImpCPTTotFormalizado)
                {
                    lblTitulo.Text = @"Impresión - Capital totalizado formalizado";
                    // The display name is set on the draft viewer rvBorrador, while the data below
                    // is bound to rvOficial.
                    rvBorrador.LocalReport.DisplayName = "ImpCPTCaptotalformalizado";

                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado(
                        (int)Constantes.CPTMetodoItem.HICapitalAportado);
                    // The capital items are bound under "dsCPTSImplicadoDetallado", not the
                    // "dsCPTGenerico" name the other CPT detail branches use.
                    var rds = new ReportDataSource("dsCPTSImplicadoDetallado", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                if (TipoImpresion == Constantes.TipoImpresion.OtrosIngresosYRentasExentas)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    // This branch loads from CPTImpSimplificadoBll by a CPTMetodo value rather
                    // than a detailed CPTMetodoItem, and binds under "dsCPTSImplicado".
                    var lstCptSimplificado = CPTImpSimplificadoBll.ObtenerCPTSimplificado((int)Constantes.CPTMetodo.CPTMetodoVariacioManual);
                    var rds = new ReportDataSource("dsCPTSImplicado", lstCptSimplificado);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplificado;
                }

                // This branch and the next each load one adjustment item list into "dsCPTGenerico"
                // and set the heading and the draft viewer's display name.
                if (TipoImpresion == Constantes.TipoImpresion.ImpCPTMasAjustes)
                {
                    lblTitulo.Text = @"Impresión + Mas otros ajustes";
                    rvBorrador.LocalReport.DisplayName = "ImpCPTMasAjustes";

                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.MAMasotrosajustes);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                if (TipoImpresion == Constantes.TipoImpresion.ImpCPTMenosAjustes)
                {
                    lblTitulo.Text = @"Impresión - Menos otros ajustes";
                    // This display name is the same one the ImpCPTMasAjustes branch sets.
                    rvBorrador.LocalReport.DisplayName = "ImpCPTMasAjustes";

                    rvOficial.LocalReport.DataSources.Clear();

                    var lstCptSimplDetalle = CPTImpSimplificadoDetalladoBll.ObtenerCPTSimplificadoDetallado((int)Constantes.CPTMetodoItem.MAMenosotrosajustes);
                    var rds = new ReportDataSource("dsCPTGenerico", lstCptSimplDetalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstCptSimplDetalle;
                }

                // The "Recuadro" branches from here share one pattern. Each sets lblTitulo and the
                // draft viewer's display name, then binds one form member under a dataset name
                // specific to that box.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D3)
                {
                    lblTitulo.Text = @"Impresión Recuadro N° 17: BASE IMPONIBLE RÉGIMEN PRO PYME (art. 14 letra D) N° 3 LIR)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro17";

                    rvOficial.LocalReport.DataSources.Clear();

                    // Recuadro17 is bound as "dsRecuadro1714D3".
                    var rds1 = new ReportDataSource("dsRecuadro1714D3", Recuadro17);
                    rvOficial.LocalReport.DataSources.Add(rds1);
                    rds1.Value = Recuadro17;
                }

                // Same box pattern: Recuadro22 is bound as "dsRecuadro2214D8".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D8)
                {
                    lblTitulo.Text = @"Impresión Recuadro N° 22: BASE IMPONIBLE RÉGIMEN DE TRANSPARENCIA TRIBUTARIA (art. 14 letra D) N° 8 LIR)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro22";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds1 = new ReportDataSource("dsRecuadro2214D8", Recuadro22);
                    rvOficial.LocalReport.DataSources.Add(rds1);
                    rds1.Value = Recuadro22;
                }

                // Same box pattern: Recuadro13 is bound as "dsRecuadro1314A".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14A)
                {
                    lblTitulo.Text = "RECUADRO Nº 13: DETERMINACIÓN DEL RAI RÉGIMEN DEL ARTÍCULO 14 LETRA A) LIR";
                    rvBorrador.LocalReport.DisplayName = "Recuadro13";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro1314A", Recuadro13);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro13;
                }

                // Same box pattern: Recuadro18 is bound as "dsRecuadro1814D3".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D3DetalleRAI)
                {
                    lblTitulo.Text = @"RECUADRO Nº 18 DETERMINACION DEL RAI";
                    rvBorrador.LocalReport.DisplayName = "Recuadro18";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro1814D3", Recuadro18);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro18;
                }
              


                // Same box pattern: Recuadro19 is bound as "dsRecuadro1914D3".
                if (TipoImpresion == Constantes.TipoImpresion.ImpCPTSimpliRE14D3)
                {
                    lblTitulo.Text = @"Recuadro N° 19: CPTS RÉGIMEN PRO PYME (art. 14 letra D) N° 3 LIR)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro19";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro1914D3", Recuadro19);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro19;
                }

                // Same box pattern: Recuadro23 is bound as "dsRecuadro2314D8".
                if (TipoImpresion == Constantes.TipoImpresion.ImpCPTSimpliRE14D8)
                {
                    lblTitulo.Text = @"Recuadro N° 23: CPTS RÉGIMEN DE TRANSPARENCIA TRIBUTARIA (art. 14 letra D) N° 8, numeral (vii) LIR)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro23";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro2314D8", Recuadro23);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro23;
                }

                // The blank lines between the condition and its brace do not change the branch;
                // the block still belongs to this if.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14GA3)


                {
                    lblTitulo.Text =@"RECUADRO N° 12: BASE IMPONIBLE DE PRIMERA CATEGORIA RÉGIMEN DEL ARTÍCULO 14 LETRA A) O G) LIR";
                    rvBorrador.LocalReport.DisplayName = "Recuadro12";

                    rvOficial.LocalReport.DataSources.Clear();

                    // Recuadro12 is bound under the plain name "dsRecuadro12", with no regime
                    // suffix.
                    var rds = new ReportDataSource("dsRecuadro12", Recuadro12);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro12;
                }
                
                // The three balance branches from here bind a prepared form member under their own
                // dataset names. None of them changes the heading or the parameters.
                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoInicialRaiTran)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsSaldoRAITran", ImpSaldoInicialRaiTran);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpSaldoInicialRaiTran;
                }

                // ImpSaldoSemiIntegrado is bound as "dsSaldoSemiIntegrado".
                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoSemiIntegrado)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsSaldoSemiIntegrado", ImpSaldoSemiIntegrado);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpSaldoSemiIntegrado;
                }

                // ImpSaldoRentaAtribuida is bound as "dsSaldoRentaAtribuida".
                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoRentaAtribuida)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsSaldoRentaAtribuida", ImpSaldoRentaAtribuida);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpSaldoRentaAtribuida;
                }

                // This branch and the next load their balance lists from business-layer calls at
                // print time instead of reading a form member.
                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldo14TransitorioAgricola)
                {
                    // The integer 2021 is joined to the text by string concatenation, which turns
                    // it into its decimal digits. The same title is built in the next branch.
                    lstParametros.Add(new ReportParameter("Titulo", "Saldo al 31.12." + 2021));
                    rvOficial.LocalReport.DataSources.Clear();

                    // The returned list is bound as "dsSaldo14Transitorio".
                    var lstSaldo = Saldo14TransitorioBll.ObtenerSaldo14TransitorioDto();
                    var rds = new ReportDataSource("dsSaldo14Transitorio", lstSaldo);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstSaldo;
                }

                if (TipoImpresion == Constantes.TipoImpresion.ImpSaldoRegimenTransp)
                {
                    lstParametros.Add(new ReportParameter("Titulo", "Saldo al 31.12." + 2021));
                    rvOficial.LocalReport.DataSources.Clear();

                    // The returned list is bound as "dsSaldoRegimenTrans".
                    var lstSaldoReg = SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto();
                    var rds = new ReportDataSource("dsSaldoRegimenTrans", lstSaldoReg);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = lstSaldoReg;
                }

                // ImpRaiFinal is bound as "dsRaiFinal".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRaiFinal)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRaiFinal", ImpRaiFinal);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpRaiFinal;
                }


                // Note that this binds the member ImpIdcpVol under "dsIdpc". It is separate from
                // the Idpc branch above, which uses InfIdpcVol and InfIdpcVolRes.
                if (TipoImpresion == Constantes.TipoImpresion.ImpIdpc)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsIdpc", ImpIdcpVol);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpIdcpVol;
                }

                // Two print types share this branch and the same data, ImpRliDet. They differ only
                // in the report definition that renders it.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRli || TipoImpresion == Constantes.TipoImpresion.ImpRtgC)
                {
                    // NoExpandir is the opposite of the checkbox: when chkExpandir is checked it
                    // sends "false", and when it is unchecked it sends "true".
                    if (chkExpandir.Checked) lstParametros.Add(new ReportParameter("NoExpandir", "false"));
                    else lstParametros.Add(new ReportParameter("NoExpandir", "true"));
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpRliDet);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpRliDet;
                }

                // ImpCalcRevBeneficio is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRevBeneficio)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", ImpCalcRevBeneficio);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = ImpCalcRevBeneficio;
                }
                // Same box pattern: Recuadro15 is bound as "dsRecuadro1514A".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14A614D3)
                {
                    lblTitulo.Text = @"Impresión RECUADRO N° 15: REGISTRO DE RENTAS EMPRESARIALES Y MOVIMIENTO STUT";
                    rvBorrador.LocalReport.DisplayName = "Recuadro15";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro1514A", Recuadro15);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro15;
                }
                // Same box pattern: Recuadro16 is bound as "dsRecuadro1614A".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14A614D8)
                {
                    lblTitulo.Text = @"Impresión RECUADRO N° 16: REGISTRO SAC (SALDO ACUMULADOS DE CRÉDITO)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro16";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro1614A", Recuadro16);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro16;
                }

                // Same box pattern: Recuadro20 is bound as "dsRecuadro2014D3".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D314D3)
                {
                    lblTitulo.Text = @"Impresión RECUADRO N° 20: REGISTRO DE RENTAS EMPRESARIALES Y MOVIMIENTO STUT";
                    rvBorrador.LocalReport.DisplayName = "Recuadro20";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro2014D3", Recuadro20);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro20;
                }
                // Same box pattern: Recuadro21 is bound as "dsRecuadro2114D3".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D316D3)
                {
                    lblTitulo.Text = @"Impresión RECUADRO N° 21: REGISTRO SAC (SALDO ACUMULADOS DE CRÉDITO)";
                    rvBorrador.LocalReport.DisplayName = "Recuadro21";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro2114D3", Recuadro21);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro21;
                }
                // This branch binds two lists: the detail rows GlbLista as "dsInforme" and the
                // summary GlbResumen as "dsInforme2".
                if (TipoImpresion == Constantes.TipoImpresion.DescDistribRegT2)
                {
                    lblTitulo.Text = @"Cantidades retiradas o distribuidas por los dueños";
                    rvBorrador.LocalReport.DisplayName = "ImpDistribuidaTerGiroB";

                    rvOficial.LocalReport.DataSources.Clear();

                    var rds1 = new ReportDataSource("dsInforme", GlbLista);
                    rvOficial.LocalReport.DataSources.Add(rds1);
                    rds1.Value = GlbLista;

                    // The second source is added after the first without another Clear, so both
                    // stay bound.
                    var rds2 = new ReportDataSource("dsInforme2", GlbResumen);
                    rvOficial.LocalReport.DataSources.Add(rds2);
                    rds2.Value = GlbResumen;
                }

                // GlbLista14D8 is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.ImpRE14D8ANNERV)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", GlbLista14D8);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = GlbLista14D8;
                }

                // The detail list GlbLista14D8Detalle is bound as "dsInforme".
                if (TipoImpresion == Constantes.TipoImpresion.ImpD8Anexo1)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsInforme", GlbLista14D8Detalle);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = GlbLista14D8Detalle;
                }

                // Recuadro9 is bound as "dsRecuadro9" and no heading is set.
                if (TipoImpresion == Constantes.TipoImpresion.ImpRea14D3)
                {
                    rvOficial.LocalReport.DataSources.Clear();

                    var rds = new ReportDataSource("dsRecuadro9", Recuadro9);
                    rvOficial.LocalReport.DataSources.Add(rds);
                    rds.Value = Recuadro9;
                }


                // Extra parameters from lstParAdic are appended after the common and
                // branch-specific ones. When lstParAdic is null, only the list built above is
                // used.
                if (lstParAdic != null) lstParametros.AddRange(lstParAdic);

                // The array built on this line is replaced by the ToArray result on the next line.
                var parameters = new ReportParameter[lstParametros.Count()];
                parameters = lstParametros.ToArray();
                // The report is refreshed, then the parameters are applied, and only then is the
                // viewer told to refresh. This order means the viewer renders with this call's
                // parameters and data sources.
                rvOficial.LocalReport.Refresh();
                rvOficial.LocalReport.SetParameters(parameters);
                rvOficial.RefreshReport();
                // _print is set only after the report has loaded without an exception. A failure
                // anywhere above leaves it unchanged.
                _print = true;
            }
            catch (SelnoRixException)
            {
                // A SelnoRixException is rethrown as is. It skips the exception policy and is not
                // wrapped a second time by the general handler below.
                throw;
            }
            catch (Exception ex)
            {
                // Any other error goes through the "WIN" exception policy first and is then
                // wrapped, so callers only ever see SelnoRixException. The original exception is
                // kept as the inner exception.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }
    }
}
