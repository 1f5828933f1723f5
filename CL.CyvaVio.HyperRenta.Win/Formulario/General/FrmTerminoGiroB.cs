/*
 * Shows a taxpayer's closing-of-activity capital balances and the income attributed to each
 * partner, lets the user edit the capital amounts and each partner's type, and prints the results.
 * On load it reads GlbDto, puts its amounts in the boxes, then builds the grid columns and fills
 * the rows from TerminoGiroBll.ObtenerRtaAtribB. A nonzero edit in a capital box is written into
 * GlbDto, stored as a context variable and followed by a new summary through Recalcular. A type
 * picked in the grid's combo is written through TerminoGiroDal.ModificarTipo and the grid is
 * reloaded. GlbLista and GlbResumen feed both print paths, so they hold whatever the latest load
 * or recalculation produced.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    public partial class FrmTerminoGiroB : FormBase
    {
        #region Propiedades

        /// <summary>Closing-of-activity balances of the taxpayer (TerminoGiroBll.ObtenerTerGirB).</summary>
        public TermGiroBDto GlbDto { get; set; }
        /// <summary>Income attributed to each partner, one grid row each.</summary>
        public List<RentasAtribuidasTerGiroDto> GlbLista { get; set; }
        /// <summary>Tax summary worked out from GlbDto and GlbLista.</summary>
        public RentasAtribuidasTerGiroResumenDto GlbResumen { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the designer controls; all data is read later, in the Load handler.
        /// </summary>
        public FrmTerminoGiroB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the balances, shows the capital amounts and builds the partners' grid.
        /// </summary>
        private void FrmTerminoGiroB_Load(object sender, EventArgs e)
        {
            // GlbDto must be set first: SetEntityForm reads its amounts and CargarBorrador passes
            // it on to ObtenerRtaAtribB.
            GlbDto = TerminoGiroBll.ObtenerTerGirB();
            // Passing false fills the boxes with their handlers detached, so loading neither
            // zeroes the opposite capital box nor writes the amounts back as context variables.
            SetEntityForm(false);
            CargarBorrador();
        }

        #endregion

        #region Entidad

        /// <summary>
        /// With guardar false, shows GlbDto's capital amounts in their boxes (their change events
        /// held back). With guardar true, stores them in the context variables ObtenerTerGirB reads
        /// them from and works the summary out again.
        /// </summary>
        private void SetEntityForm(bool guardar)
        {
            if (!guardar)
            {
                // Detaching comes before setting Value because setting it raises TextChanged, and
                // each capital handler zeroes the other box, so with both amounts nonzero one of
                // them would be wiped while being shown.
                txtCPT.TextChanged -= txtCPT_TextChanged;
                txtCPTNegativo.TextChanged -= txtCPTNegativo_TextChanged;
                txtCAR.TextChanged -= txtCAR_TextChanged;
                txtCPT.Value = GlbDto.CapitalPropTrib;
                txtCPTNegativo.Value = GlbDto.CapitalPropTribNegativo;
                txtCAR.Value = GlbDto.CapAportReaj;
                txtCPT.TextChanged += txtCPT_TextChanged;
                txtCPTNegativo.TextChanged += txtCPTNegativo_TextChanged;
                txtCAR.TextChanged += txtCAR_TextChanged;
                return;
            }

            // Each amount is saved separately, and all three are stored before the summary is
            // worked out again.
            GuardarMonto(Constantes.TablaVariableContexto.CapitalPropTrib, GlbDto.CapitalPropTrib);
            GuardarMonto(Constantes.TablaVariableContexto.CapPropTribNegativo, GlbDto.CapitalPropTribNegativo);
            GuardarMonto(Constantes.TablaVariableContexto.CapAportReaj, GlbDto.CapAportReaj);
            // GlbLista stays null until CargarGrilla has run, so an edit made before the grid
            // loads stores the amounts without recomputing the summary.
            if (GlbLista != null) Recalcular(GlbLista);
        }

        /// <summary>
        /// Looks up the context variable by the enum's integer id and, when none comes back,
        /// creates a new one with that id, so the save either updates or creates it; only
        /// ValorMonto is changed.
        /// </summary>
        private static void GuardarMonto(Constantes.TablaVariableContexto variable, long monto)
        {
            var dto = VariableContextoBll.ObtenerVariableContexto((int)variable, false) ?? new VarContextoDto { Id = (int)variable };
            dto.ValorMonto = monto;
            VariableContextoBll.GuardarVariableContexto(dto);
        }

        /// <summary>
        /// Loads the official report of the amounts distributed (partners and summary) and opens
        /// its print dialog.
        /// </summary>
        private void CargarOficial()
        {
            // Cleared first so that printing again does not leave the previous data sources
            // alongside the new ones.
            rvOficial.LocalReport.DataSources.Clear();
            rvOficial.LocalReport.DisplayName = "ImpDistribuidaTerGiroB";
            rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpDistribuidaTerGiroB.rdlc";
            rvOficial.LocalReport.DataSources.Add(new ReportDataSource("dsInforme", GlbLista));
            // The summary is a single object, so it is wrapped in a one-item list for the report's
            // second data set; it holds the result of the last Recalcular.
            rvOficial.LocalReport.DataSources.Add(new ReportDataSource("dsInforme2", new List<RentasAtribuidasTerGiroResumenDto> { GlbResumen }));
            rvOficial.LocalReport.SetParameters(new ReportParameter("EsOficial", "true"));
            rvOficial.RefreshReport();
            // The print dialog opens right after the refresh, without waiting for the user to view
            // the report.
            rvOficial.PrintDialog();
        }

        #endregion

        #region Metodos
        
        /// <summary>
        /// Adds the grid's columns and then fills it; columns are added without clearing, so this
        /// runs once, from Load. A SelnoRixException is rethrown unchanged, while any other
        /// exception goes through the WIN policy and is wrapped in a SelnoRixException carrying the
        /// generic error message.
        /// </summary>
        public void CargarBorrador()
        {
            try
            {
                // Column order is load-bearing: CargarGrilla adds row values by position, the
                // combo at index 2 is cast and edited by the user, and Refrescartipo reads person
                // type and ID from the zero-width columns at indexes 25 and 26.
                dgv.Columns.AddRange(Gen.DgvTxtCol(150, null, "Col1", true, Gen.GetStyle("left", true)),
                                     Gen.DgvTxtCol(76, null, "Col2", true, Gen.GetStyle("center", true)),
                                     Gen.DgvCbbCol(101, null, "Col3", false, "Value", "Text", Gen.LstTerminoGiro(), Gen.GetStyle("left", false)),
                                     Gen.DgvTxtCol(101, null, "Col4", true, Gen.GetStyle("center", true)),
                                     Gen.DgvTxtCol(100, null, "Col5", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col6", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col7", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col8", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col9", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col10", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col11", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col12", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col13", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col14", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col15", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col16", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col17", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col18", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col19", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col20", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col21", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col22", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col23", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(100, null, "Col24", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(93, null, "Col25", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(0, null, "Col26", true, Gen.GetStyle("right", true)),
                                     Gen.DgvTxtCol(0, null, "Col27", true, Gen.GetStyle("right", true)));

                CargarGrilla();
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


        private void CargarGrilla()
        {            
            // Rows are cleared because this runs again after every type change and every switch to
            // the second tab.
            dgv.Rows.Clear();
            
            // The list is fetched again from GlbDto on every call, replacing the one the reports
            // and Recalcular use.
            GlbLista = TerminoGiroBll.ObtenerRtaAtribB(GlbDto);


            // fila counts only the rows actually added, because items with Tipo 0 are skipped;
            // with types 3, 0, 5 the list indexes are 0, 1, 2 but the grid rows are 0 and 1.
            var fila = 0;
            foreach (var variable in GlbLista)
            {
                if (variable.Tipo != 0)
                {
                    // Values follow column order; participation is a fraction, so 0.25 shows as
                    // "25%"; TipoPersona and ID go last for Refrescartipo to read.
                    dgv.Rows.Add(variable.Nombre,
                        variable.RutFormat,
                        variable.Tipo,
                        (variable.PorcParticipacion*100) + "%",
                        variable.RtaAtribuibles.Format(),
                        variable.RexRtaRap.Format(),
                        variable.RexOtraRtaPer.Format(),
                        variable.RexRentasExcesoDistrD.Format(),
                        variable.RexRtaIsfut.Format(),
                        variable.RexBRentasG31121983.Format(),
                        variable.RexRenCapPopu.Format(),
                        variable.RexRtaExcIcgRia.Format(),
                        variable.RexIngNoRta.Format(),
                        variable.SacNsrSinDrDev.Format(),
                        variable.SacNsrConDrDev.Format(),
                        variable.SacRegBNoRes2020SinDev.Format(),
                        variable.SacRegBNoRes2020ConDev.Format(),
                        variable.SacSrSinDrDev.Format(),
                        variable.SacSrConDrDev.Format(),
                        variable.SacCredTotalAnnioAct.Format(),
                        variable.SacSinDrDev.Format(),
                        variable.SacConDrDev.Format(),
                        variable.SacCredTotalAnnioAnt.Format(),
                        variable.CreditoImpTasaEx21.Format(),
                        variable.STUT.Format(),
                        variable.TipoPersona,
                        variable.ID
                        );


                    // Each combo gets its own item list filtered by the partner's person type, and
                    // Value is set after the list so it can match one of those items.
                    var celda = (DataGridViewComboBoxCell)dgv.Rows[fila++].Cells[2];
                    celda.DataSource = Gen.LstTerminoGiroByTipoPersona(variable.TipoPersona);
                    celda.Value = variable.Tipo;
                    
                }
            }

            // Totals sum the whole list, including items with Tipo 0 that have no grid row; only
            // the percentage total is rounded, so fractions 0.333, 0.333 and 0.334 show as 100%.
            lblTotPorAsi.Text = Math.Round((GlbLista.Sum(r => r.PorcParticipacion) * 100)) + "%";
            lblTotRtaAtribuibles.Text = GlbLista.Sum(r => r.RtaAtribuibles).Format();
            lblTotRexRtaRap.Text = GlbLista.Sum(r => r.RexRtaRap).Format();
            lblTotRexOtraRtaPer.Text = GlbLista.Sum(r => r.RexOtraRtaPer).Format();
            lblTotRexRentasExcesoDistrD.Text = GlbLista.Sum(r => r.RexRentasExcesoDistrD).Format();
            lblTotRexRtaIsfut.Text = GlbLista.Sum(r => r.RexRtaIsfut).Format();
            lblTotRexBRentasG31121983.Text = GlbLista.Sum(r => r.RexBRentasG31121983).Format();
            lblTotRexRenCapPopu.Text = GlbLista.Sum(r => r.RexRenCapPopu).Format();
            lblTotRexRtaExcIcgRia.Text = GlbLista.Sum(r => r.RexRtaExcIcgRia).Format();
            lblTotRexIngNoRta.Text = GlbLista.Sum(r => r.RexIngNoRta).Format();
            lblTotSacNsrSinDrDev.Text = GlbLista.Sum(r => r.SacNsrSinDrDev).Format();
            lblTotSacNsrConDrDev.Text = GlbLista.Sum(r => r.SacNsrConDrDev).Format();
            lblTotSacRegBNoRes2020SinDev.Text = GlbLista.Sum(r => r.SacRegBNoRes2020SinDev).Format();
            lblTotSacRegBNoRes2020ConDev.Text = GlbLista.Sum(r => r.SacRegBNoRes2020ConDev).Format();
            lblTotSacSrSinDrDev.Text = GlbLista.Sum(r => r.SacSrSinDrDev).Format();
            lblTotSacSrConDrDev.Text = GlbLista.Sum(r => r.SacSrConDrDev).Format();
            lblTotSacCredTotalAnnioAct.Text = GlbLista.Sum(r => r.SacCredTotalAnnioAct).Format();
            lblTotSacSinDrDev.Text = GlbLista.Sum(r => r.SacSinDrDev).Format();
            lblTotSacConDrDev.Text = GlbLista.Sum(r => r.SacConDrDev).Format();
            lblTotSacCredTotalAnnioAnt.Text = GlbLista.Sum(r => r.SacCredTotalAnnioAnt).Format();
            lblTotCreditoImpTasaEx21.Text = GlbLista.Sum(r => r.CreditoImpTasaEx21).Format();
            lblTotSTUT.Text = GlbLista.Sum(r => r.STUT).Format();


            // Recomputed after every reload so the tax boxes match the list just fetched.
            Recalcular(GlbLista);
        }

        #endregion Metodos

        #region Eventos


        private void btnRepOfi_Click(object sender, EventArgs e)
        {
            CargarOficial();
        }

        private void rvOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// Positive and negative capital are kept exclusive: a nonzero entry zeroes the other box
        /// and its GlbDto field before saving. Zeroing the other box raises its handler, which acts
        /// only on nonzero values, so the two do not call each other in a loop. A zero entry
        /// changes nothing, leaving the previous GlbDto amount in place.
        /// </summary>
        private void txtCPT_TextChanged(object sender, EventArgs e)
        {
            if (txtCPT.Value != 0)
            {
                txtCPTNegativo.Value = 0;
                txtCPTNegativo.Refresh();
                GlbDto.CapitalPropTribNegativo = 0;
                // The shared number handler gives the parsed amount; a null result becomes 0.
                GlbDto.CapitalPropTrib = Program.EventosComunes.TextBoxNumero_TextChanged(txtCPT).GetValueOrDefault();
                SetEntityForm(true);
            }
        }

        /// <summary>
        /// Mirror of txtCPT_TextChanged: a nonzero negative capital zeroes the positive box and
        /// field, then saves and recalculates.
        /// </summary>
        private void txtCPTNegativo_TextChanged(object sender, EventArgs e)
        {
            if (txtCPTNegativo.Value != 0)
            {
                txtCPT.Value = 0;
                txtCPT.Refresh();
                GlbDto.CapitalPropTrib = 0;
                GlbDto.CapitalPropTribNegativo = Program.EventosComunes.TextBoxNumero_TextChanged(txtCPTNegativo).GetValueOrDefault();
                SetEntityForm(true);
            }
        }


        /// <summary>
        /// Reajusted capital has no counterpart box to clear; as with the other two, a zero value
        /// is not stored.
        /// </summary>
        private void txtCAR_TextChanged(object sender, EventArgs e)
        {
            if(txtCAR.Value != 0)
            {
                GlbDto.CapAportReaj = Program.EventosComunes.TextBoxNumero_TextChanged(txtCAR).GetValueOrDefault();
                SetEntityForm(true);
            }
        }


        #endregion EVENTOS

        /// <summary>
        /// Opens the generic print form modally with the same list and summary the official report
        /// uses.
        /// </summary>
        private void btnVerInforme1_Click(object sender, EventArgs e)
        {
            var frm = new FrmImpresionGenerica()
            {
                TipoImpresion = Constantes.TipoImpresion.TerminoGiro,
                GlbResumen = new List<RentasAtribuidasTerGiroResumenDto>() { GlbResumen },
                GlbLista = GlbLista
            };
            frm.ShowDialog();
        }


            /// <summary>
            /// The grid reuses its editing control, so the handler is removed before it is added;
            /// otherwise each edit would add one more subscription and a single pick would run
            /// Refrescartipo several times.
            /// </summary>
            private void dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var comboBox = e.Control as ComboBox;

            if (comboBox != null)
            {
                comboBox.SelectionChangeCommitted -= ComboBox_SelectedIndexChanged;
                comboBox.SelectionChangeCommitted += ComboBox_SelectedIndexChanged;
            }
        }


        /// <summary>
        /// Works from the combo's displayed text rather than its value, and ignores empty text.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tipotexto = ((ComboBox)sender).Text;

            if (tipotexto != null && tipotexto != "")
                Refrescartipo(tipotexto);

        }




        /// <summary>
        /// The row comes from CurrentRow, with the ID read from column 26 and the person type from
        /// column 25. For person types 2, 3 and 8 nothing is written and the grid is not reloaded.
        /// </summary>
        private void Refrescartipo(string tipotexto)
        {
            var id = dgv.Rows[dgv.CurrentRow.Index].Cells[26].Value.ToInt();
            var tipoper = dgv.Rows[dgv.CurrentRow.Index].Cells[25].Value.ToInt();
            if (!(tipoper == 2 || tipoper == 3 || tipoper == 8))
            {
                // The text is turned into the integer type by the business layer, written through
                // the data layer, and the grid is reloaded so rows, totals and summary reflect the
                // change.
                var tipoint = TerminoGiroBll.TipoPerInt(tipotexto);

                TerminoGiroDal.ModificarTipo(tipoint,id);
                CargarGrilla();
            }


        }


        /// <summary>
        /// The summary depends on GlbDto, the given list and GlbDto.CantAcumPendTrib; it is kept in
        /// GlbResumen for both print paths before its six amounts fill the boxes.
        /// </summary>
        private void Recalcular(List<RentasAtribuidasTerGiroDto> list)
        {
            GlbResumen = TerminoGiroBll.ObtenerRtaAtribResumenB(GlbDto, list, GlbDto.CantAcumPendTrib);

            txtRentasAfectasPor.Value = GlbResumen.RentaAfectaImpuesto;
            txtRentasIncrementada.Value = GlbResumen.RentaIncrementada;
            txtRTresCincoPorImpuesto.Value = GlbResumen.TreintaCincoImpuesto;
            txtCreditoCienImputable.Value = GlbResumen.CreditoCienImputable;
            txtCreditoSeisporImputable.Value = GlbResumen.CreditoSeicCincoImputable;
            txtImpuestoPagar.Value = GlbResumen.ImpAPagar;


        }

        /// <summary>
        /// Index 1 is the second tab; the grid is reloaded each time it is clicked, so amounts
        /// edited elsewhere show up in the rows and totals.
        /// </summary>
        private void tabControl1_Click(object sender, EventArgs e)
        {
            if(tabControl1.SelectedIndex == 1)
            {
                CargarGrilla();
            }
            
        }

        /// <summary>
        /// The designer's component container is disposed only on an explicit dispose, before the
        /// base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
