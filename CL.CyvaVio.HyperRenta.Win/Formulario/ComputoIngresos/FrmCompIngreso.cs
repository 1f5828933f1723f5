/*
 * Builds and fills the own-income tab of a form that works with the three commercial years before
 * a base year, PropATIngreso. On load it creates a certificate folder under the taxpayer's work
 * directory, stores the taxpayer RUT and base year, and then renders each tab. For the own-income
 * tab, stored movement rows are read for the RUT, fitted to the base year, and shown in a detail
 * grid with one row per Constantes.IngPropiosDetalle value. Totals per year and column come from
 * that grid. They are divided by values from GetUFMesUltimo and copied, rounded, into a three-row
 * summary grid. Labels act as shared state: totals and divisors are written as label text and read
 * back from it by the later steps, so the render order matters.
 */
namespace CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Win;
    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Util.DrareNor;
    using CL.CyvaVio.HyperRenta.Util.SelnoRixMessageBox;
    using CL.CyvaVio.HyperRenta.Win.Extension;
    using CL.CyvaVio.HyperRenta.Util;
    using Gen = CL.CyvaVio.HyperRenta.Win.Gen;
    using System.IO;
    using System.Security.Policy;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Permite el cálculo de Ingresos por parte del contribuyente autorizado.
    /// </summary>

    public partial class FrmCompIngreso : FormBase
    {
        //======= Pestaña Ingresos Propios ===========//

        protected string PropIngPropRutEmp
        {
            // Holds the taxpayer RUT set at load. GetIngPropiosDetalle puts it into its SQL filter
            // after doubling any single quote.
            get;
            set;
        }

        /// <summary>
        /// Base year for this tab. Every year shown is PropATIngreso minus 1, 2 or 3, and
        /// GetIngPropiosDetalle compares each stored IngPropATIngreso against it.
        /// </summary>
        protected int PropATIngreso
        {
            get;
            set;
        }

        protected MovIngRelacionadosDto PropMovIngRelacionadosDto
        { get; set; }

        private List<DgvColVal> lstValDgvIngRelacionados;
        private List<DgvColVal> lstValDgvCert51;

        bool tabSavedIngPropios;
        bool tabSavedIngRelacionados;
        bool tabSavedC51;

        /// <summary>
        /// Folder for certificate downloads, built at load as a subfolder of
        /// VarGlobal.PathDirTrabajoContribHr14.
        /// </summary>
        private string pathCertC51Download;

        private TabControl tabControlCompIngresos;
        private TabPage tabPage1;
        private TableLayoutPanel tblLayPanelIngPropTotDetalle;
        private Label lblTotPesoIngRentaAt3;
        private Label lblTotPesoIngGiroAt3;
        private Label lblTotPesoIngRentaAt2;
        private Label lblTotPesoIngRentaAt1;
        private Label lblTotPesoIngGiroAt1;
        private Label label5;
        private Label lblTotPesoIngGiroAt2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label15;
        private Label label10;
        private Label lblIngPropAT2Header;
        private Label label8;
        private Label label9;
        private Label lblIngPropAT1Header;
        private Label label12;
        private DataGridView dgvIngPropiosDetalle;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Label label1;
        private Label label16;
        private Label label14;
        private Label lblIngPropAT3Header;
        private Label label6;
        private Label label13;
        private TableLayoutPanel tableLayoutPanelResumen;
        private Label label23;
        private Label label2;
        private Label label3;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private Button btnVerInformeTabPropios;
        private Label label29;
        private Label label28;
        private DataGridView dgvIngRelacionadoDetalle;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label17;
        private Label label18;
        private Label lblIngRelUFAT2Header;
        private Label label20;
        private Label label21;
        private Label lblIngRelUFAT1Header;
        private Label label24;
        private Label lblIngRelUFAT3Header;
        private Label label26;
        private Label label27;
        private Label label38;
        private Label label37;
        private Label label36;
        private Label lblIngRelPorcAT1Header;
        private Label lblIngRelPorcAT2Header;
        private Label lblIngRelPorcAT3Header;
        private Label lblIngRelSumAT1Header;
        private Label lblIngRelSumAT2Header;
        private Label lblIngRelSumAT3Header;
        private Label label39;
        private Label label40;
        private TableLayoutPanel tblLayPanelIngRelTotDetalle;
        private Label lblTotIngSumaAt3;
        private Label lblTotIngSumaAt2;
        private Label label47;
        private Label label44;
        private Label label43;
        private Label label42;
        private Label label41;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label54;
        private TableLayoutPanel tableLayoutPanel6;
        private Label lblIngRelResumAT1Header;
        private Label lblIngRelResumAT2Header;
        private Label lblIngRelResumAT3Header;
        private Label lblMsg1IngRelacionado;
        private Label lblMsg2IngRelacionado;
        private Label lblUper8500UF;
        private Label lblUper7500UF;
        private Label lblIngPromedioRelacionados;
        private Label label58;
        private Label label56;
        private Label label53;
        private Label label52;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label71;
        private Label label72;
        private Label label70;
        private Label label67;
        private Label label66;
        private Label label65;
        private Button btnIngPropiosDesdeIva;
        private Panel panelIngpropiosDown;
        private DataGridView dgvIngPropiosResumen;
        private Panel panelIngpropiosUp;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Button btnGuardarIngresosPropios;
        private Label lblTotUFIngRentaAt3;
        private Label lblTotUFIngGiroAt3;
        private Label lblTotUFIngRentaAt2;
        private Label lblTotUFIngGiroAt2;
        private Label lblTotUFIngRentaAt1;
        private Label lblTotUFIngGiroAt1;
        private Label lblUFDicIngRentaAt3;
        private Label lblUFDicIngGiroAt3;
        private Label lblUFDicIngRentaAt2;
        private Label lblUFDicIngGiroAt2;
        private Label lblUFDicIngRentaAt1;
        private Label lblUFDicIngGiroAt1;
        private Button btnGuardarIngresosRelacionados;
        private Button btnNuevoIngresosRelacionados;
        private Button btnEliminarIngresosRelacionados;
        private Panel panelIngRelacionadosDown;
        private Panel panelIngRelacionadosUp;
        private DataGridView dgvIngRelacionadosResumen;
        private Label lblTotIngSumaAt1;
        private ComboBox cmbAnosIngDetalle;
        private DataGridView dgvCert51;
        private CheckBox checkBoxTodosC51;
        private Button btnCertC51;
        private Panel panel2;
        private ReportViewer rvCertC51;
        private TextBox txtCiudadC51;
        private Button btnVerInformeTabRelacionados;
        private DateTimePicker txtFechaC51;
        private Button btnGuardarTabC51;
        private DataGridView dgvIngPropiosSimbols;
        private Button btnDestino;
        private Label lblConclusionIngRelacionados;

        private System.ComponentModel.IContainer components = null;

        #region Constructor
        /// <summary>
        /// Constructor, inicializa los componentes del formulario.
        /// </summary>
        public FrmCompIngreso()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Cuando carga el formulario prepara el directorio de certificados y visualiza las pestañas.
        /// </summary>
        private void FrmCompIngreso_Load(object sender, EventArgs e)
        {
            pathCertC51Download = VarGlobal.PathDirTrabajoContribHr14 + "\\Certificados N° 51";
            // The folder is created only when it does not exist yet, so loading the form again
            // keeps existing files in place.
            if (!Directory.Exists(pathCertC51Download)) Directory.CreateDirectory(pathCertC51Download);

            // The RUT and base year must be set before the render calls below, because those calls
            // read them for headers, divisors and the database filter.
            PropIngPropRutEmp = VarGlobal.RutContribuyente;
            PropATIngreso = 2023;
            RenderGenericosControl();
            RenderGridViewsAndOtherTabIngPropios();
            RenderGridViewsAndOthersTabIngRelacionados();
            RenderGridViewsAndOthersTabCertC51();
        }
        #endregion

        #region Generic Methods
        /// <summary>
        /// Visualiza los datagridview en la hoja Ingresos propios.
        /// </summary>
        private void RenderGridViewsAndOtherTabIngPropios()
        {
            // Headers count back from the base year: with base year Y the three columns show Y-1,
            // Y-2 and Y-3. The AT1, AT2 and AT3 suffixes used everywhere in this file follow that
            // order.
            lblIngPropAT1Header.Text = "Año comercial " + (PropATIngreso - 1).ToString();
            lblIngPropAT2Header.Text = "Año comercial " + (PropATIngreso - 2).ToString();
            lblIngPropAT3Header.Text = "Año comercial " + (PropATIngreso - 3).ToString();


            // Both labels for a year get the same GetUFMesUltimo value. They are the divisors that
            // UpdateIngPropiosDetalleTotalesForm and UpdateIngPropiosResumenTotalesForm read back
            // from label text, so they must be filled before LoadDgvIngPropiosDetalle runs. The N0
            // format rounds to whole units, and that rounded text is what later gets divided by.
            lblUFDicIngGiroAt1.Text = (GetUFMesUltimo(PropATIngreso - 1)).ToString("N0");
            lblUFDicIngRentaAt1.Text = (GetUFMesUltimo(PropATIngreso - 1)).ToString("N0");
            lblUFDicIngGiroAt2.Text = (GetUFMesUltimo(PropATIngreso - 2)).ToString("N0");
            lblUFDicIngRentaAt2.Text = (GetUFMesUltimo(PropATIngreso - 2)).ToString("N0");
            lblUFDicIngGiroAt3.Text = (GetUFMesUltimo(PropATIngreso - 3)).ToString("N0");
            lblUFDicIngRentaAt3.Text = (GetUFMesUltimo(PropATIngreso - 3)).ToString("N0");

            //Columnas
            dgvIngPropiosSimbols.Columns.Add(Gen.DgvTxtCol(15, null, string.Empty, new DgvTxtColTag("Text"), true, null));

            //Filas
            for (int s = 1; s < 14; s++) dgvIngPropiosSimbols.Rows.Add(new object[] { (s < 13)? "+" : "-" });

            // The grid above gets one narrow column and thirteen rows: twelve '+' followed by a
            // single '-', because s runs from 1 to 13 and only s=13 fails s < 13.
            Gen.SetDisableSelection(dgvIngPropiosSimbols);

            // Seven columns: a read-only label column, then a giro column and a renta column for
            // each of the three years. Columns are named with GetNCVal of the column enum, and the
            // totals code looks cells up by those same names.
            dgvIngPropiosDetalle.Columns.AddRange(new DataGridViewColumn[] {
                Gen.DgvTxtCol(135, null, GetNCVal(Constantes.IngPropiosDgvColumns.detalle), new DgvTxtColTag("Text"), true, Gen.GetStyle("center", true, false)),
                Gen.DgvTxtCol(110, null, GetNCVal(Constantes.IngPropiosDgvColumns.at1IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(115, null, GetNCVal(Constantes.IngPropiosDgvColumns.at1IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(108, null, GetNCVal(Constantes.IngPropiosDgvColumns.at2IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(120, null, GetNCVal(Constantes.IngPropiosDgvColumns.at2IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(122, null, GetNCVal(Constantes.IngPropiosDgvColumns.at3IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(120, null, GetNCVal(Constantes.IngPropiosDgvColumns.at3IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false))
            });
            // Handlers are attached before any rows are loaded. CellLeave is forwarded to
            // DgvIngPropiosDetalle_CellLeave.
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvIngPropiosDetalle);
            this.dgvIngPropiosDetalle.CellLeave += (sender, e) => DgvIngPropiosDetalle_CellLeave(sender, e);

            // Loading also writes the detail totals into labels. The summary step further down
            // depends on those labels.
            LoadDgvIngPropiosDetalle();

            // Row index 12, the thirteenth detail row, has its three renta columns (indices 2, 4
            // and 6) locked. This needs the detail enum to produce at least thirteen rows, or the
            // indexer throws.
            dgvIngPropiosDetalle.Rows[12].Cells[2].ReadOnly = true;
            dgvIngPropiosDetalle.Rows[12].Cells[4].ReadOnly = true;
            dgvIngPropiosDetalle.Rows[12].Cells[6].ReadOnly = true;

            SetHeightAndTopControlsDgvIngPropiosDetalle();

            //------------------- ResumenDGV --------------------------
            dgvIngPropiosResumen.Columns.AddRange(new DataGridViewColumn[] {
                Gen.DgvTxtCol(130,  null, "0", new DgvTxtColTag("Text"), true, Gen.GetStyle("center", true, false)),
                Gen.DgvTxtCol(125,  null, "1", new DgvTxtColTag("numero"), true, Gen.GetStyle("center", false, false)),
                Gen.DgvTxtCol(140,  null, "2", new DgvTxtColTag("numero"), true, Gen.GetStyle("center", false, false)),
            });

            // Summary rows are added in AT1, AT2, AT3 order with zero placeholders.
            // UpdateIngPropiosResumenTotalesForm fills them by row index 0, 1 and 2, so this order
            // must match.
            dgvIngPropiosResumen.Rows.Add(new object[] { (PropATIngreso -1).ToString(), 0, 0 });
            dgvIngPropiosResumen.Rows.Add(new object[] { (PropATIngreso -2).ToString(), 0, 0 });
            dgvIngPropiosResumen.Rows.Add(new object[] { (PropATIngreso -3).ToString(), 0, 0 });

            // Runs after LoadDgvIngPropiosDetalle so that the peso total labels it divides already
            // hold the loaded figures.
            UpdateIngPropiosResumenTotalesForm();

            SetHeightAndTopControlsDgvIngPropiosResumen();
            dgvIngPropiosResumen.ClearSelection();
        }

        /// <summary>
        /// Returns the stored own-income rows to show for the base year and sets preSave when they
        /// were adapted from an older year and should be written back. All rows for the RUT are
        /// fetched, and the first match wins: rows for the base year, unchanged; else rows for the
        /// year before, shifted one column; else rows from two years back, shifted two columns;
        /// else an empty list. Shifted rows keep their stored IngPropATIngreso.
        /// </summary>
        private List<MovIngPropiosDto> GetIngPropiosDetalle(out bool preSave)
        {
            preSave = false;
            List<MovIngPropiosDto> lst = new List<MovIngPropiosDto>();

            // The RUT is placed inside single quotes with embedded quotes doubled. A null RUT
            // becomes an empty string.
            var sqlRows = SqlZ.GetAll("ShrT_MovimientosIngresosPropios WHERE IngPropRutEmp = '" + (PropIngPropRutEmp ?? string.Empty).Replace("'", "''") + "'", "");

            foreach (SqlRow dataRow in sqlRows)
                lst.Add(new MovIngPropiosDto
                {
                    IngPropRutEmp = dataRow.GetStr("IngPropRutEmp"),
                    IngPropATIngreso = dataRow.GetInt("IngPropATIngreso"),
                    IngPropIDdetalle = dataRow.GetInt("IngPropIDdetalle"),
                    IngPropDetalle = dataRow.GetStr("IngPropDetalle"),
                    IngPropAT1IngGiro = dataRow.GetLng("IngPropAT1IngGiro"),
                    IngPropAT1IngRenta = dataRow.GetLng("IngPropAT1IngRenta"),
                    IngPropAT2IngGiro = dataRow.GetLng("IngPropAT2IngGiro"),
                    IngPropAT2IngRenta = dataRow.GetLng("IngPropAT2IngRenta"),
                    IngPropAT3IngGiro = dataRow.GetLng("IngPropAT3IngGiro"),
                    IngPropAT3IngRenta = dataRow.GetLng("IngPropAT3IngRenta")
                });


            // An empty result skips every branch and is returned as is, so each detail row later
            // shows zeros.
            if (lst.Count > 0)
            {
                //Condición que se repita el mismo año comercial...
                List<MovIngPropiosDto> lstfilterYear = lst.Where(o => o.IngPropATIngreso == PropATIngreso).ToList();
                if (lstfilterYear != null && lstfilterYear.Count > 0) lst = lstfilterYear;
                else
                {
                    //Condición que se tome el año anterior registrado...
                    List<MovIngPropiosDto> lst1 = lst.Where(o => o.IngPropATIngreso == PropATIngreso - 1).ToList();
                    if (lst1 != null && lst1.Count > 0)
                    {
                        // One-year shift: AT2 moves to AT3, AT1 moves to AT2, and AT1 is cleared,
                        // so the oldest stored year is dropped. Example: AT1=500, AT2=400, AT3=300
                        // becomes AT1=0, AT2=500, AT3=400. AT3 must be copied before AT2 is
                        // overwritten, or the AT2 value would be lost.
                        foreach (var item in lst1)
                        {
                            item.IngPropAT3IngGiro = item.IngPropAT2IngGiro;
                            item.IngPropAT3IngRenta = item.IngPropAT2IngRenta;
                            item.IngPropAT2IngGiro = item.IngPropAT1IngGiro;
                            item.IngPropAT2IngRenta = item.IngPropAT1IngRenta;
                            item.IngPropAT1IngGiro = 0;
                            item.IngPropAT1IngRenta = 0;
                        }

                        lst = lst1;
                        // Tells LoadDgvIngPropiosDetalle to save the adapted rows once they are in
                        // the grid.
                        preSave = true;
                    }
                    else
                    {
                        //Condición que se tome el año a dos años anterior registrado...
                        List<MovIngPropiosDto> lst2 = lst.Where(o => o.IngPropATIngreso == PropATIngreso - 2).ToList();
                        if (lst2 != null && lst2.Count > 0)
                        {
                            foreach (var item in lst2)
                            {
                                // Rolling forward by two years: the record's AT1 value becomes the
                                // new AT3, and AT1 and AT2 are cleared afterwards. For example, a
                                // record saved with AT1=500, AT2=400 and AT3=300 ends up as AT1=0,
                                // AT2=0, AT3=500.
                                item.IngPropAT3IngGiro = item.IngPropAT1IngGiro;
                                item.IngPropAT3IngRenta = item.IngPropAT1IngRenta;
                                item.IngPropAT1IngGiro = 0;
                                item.IngPropAT1IngRenta = 0;
                                item.IngPropAT2IngGiro = 0;
                                item.IngPropAT2IngRenta = 0;
                            }

                            lst = lst2;
                            preSave = true;
                        }
                        else lst = new List<MovIngPropiosDto>();
                    }
                }
            }

            return lst;
        }

        /// <summary>
        /// Actualiza la tabla dgvIngPropiosDetalle
        /// </summary>
        private void LoadDgvIngPropiosDetalle()
        {
            // Rebuilds the detail grid from GetIngPropiosDetalle, with one row per
            // Constantes.IngPropiosDetalle value in enum order, whether or not a stored record
            // exists for it.
            bool preSave;
            List<MovIngPropiosDto> lstMov = GetIngPropiosDetalle(out preSave);

            // Clearing first keeps a reload from appending a second set of rows.
            dgvIngPropiosDetalle.Rows.Clear();

            //Se agrega detalle de los ingresos propios para cada año.
            foreach (object itemEnum in Enum.GetValues(typeof(Constantes.IngPropiosDetalle)))
            {
                // At most one record per detail id is expected. SingleOrDefault throws if two
                // match and yields null if none does, which gives a row of zeros.
                MovIngPropiosDto mp = lstMov.Where(o => o.IngPropIDdetalle == (int)itemEnum).SingleOrDefault();
                // The CreditosIncobrables member is shown as 'Créditos Incobrables', and every
                // other member shows its enum value. UpdateIngPropiosDetalleTotalesForm matches
                // that exact text to subtract the row, so both strings must stay the same.
                if (mp == null) dgvIngPropiosDetalle.Rows.Add(new object[] { itemEnum.ToString().Equals("CreditosIncobrables")? "Créditos Incobrables" : itemEnum, 0, 0, 0, 0, 0, 0 });
                else dgvIngPropiosDetalle.Rows.Add(new object[] {
                    itemEnum.ToString().Equals("CreditosIncobrables")? "Créditos Incobrables" : itemEnum,
                    Gen.Format(mp.IngPropAT1IngGiro.GetValueOrDefault(), "numero"), 
                    Gen.Format(mp.IngPropAT1IngRenta.GetValueOrDefault(), "numero"),
                    Gen.Format(mp.IngPropAT2IngGiro.GetValueOrDefault(), "numero"),
                    Gen.Format(mp.IngPropAT2IngRenta.GetValueOrDefault(), "numero"),
                    Gen.Format(mp.IngPropAT3IngGiro.GetValueOrDefault(), "numero"),
                    Gen.Format(mp.IngPropAT3IngRenta.GetValueOrDefault(), "numero")
                });
            }

            // Totals are recomputed from the freshly loaded grid. After that, when
            // GetIngPropiosDetalle adapted older data, SaveIngPropios(false) runs with the grid
            // already holding it.
            UpdateIngPropiosDetalleTotalesForm();

            //Guardo tabla de ingreso desde el año anterior
            if (preSave) SaveIngPropios(false);
        }

        /// <summary>
        /// Sums each year's giro and renta columns over all detail rows, subtracting the credit row
        /// instead of adding it, and then shows the peso totals and their UF conversion. Example:
        /// rows of 800 and 300 plus a credit row of 100 give 1,000 in that column.
        /// </summary>
        private void UpdateIngPropiosDetalleTotalesForm()
        {
            //Totalizar tabla detalle
            long totAt1giro = 0;
            long totAt1renta = 0;
            long totAt2giro = 0;
            long totAt2renta = 0;
            long totAt3giro = 0;
            long totAt3renta = 0;
            foreach (DataGridViewRow row in dgvIngPropiosDetalle.Rows)
            {
                // Cell 0 holds either the enum value or the substituted text, so only that exact
                // string marks the credit row. A null value in this cell would throw.
                if (row.Cells[0].Value.ToString() != "Créditos Incobrables")
                {
                    totAt1giro += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at1IngGiro)].Value.ToLong();
                    totAt1renta += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at1IngRenta)].Value.ToLong();
                    totAt2giro += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at2IngGiro)].Value.ToLong();
                    totAt2renta += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at2IngRenta)].Value.ToLong();
                    totAt3giro += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at3IngGiro)].Value.ToLong();
                    totAt3renta += row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at3IngRenta)].Value.ToLong();
                }
                else //Restar valores de creditos incobrables
                {
                    totAt1giro -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at1IngGiro)].Value.ToLong();
                    totAt1renta -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at1IngRenta)].Value.ToLong();
                    totAt2giro -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at2IngGiro)].Value.ToLong();
                    totAt2renta -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at2IngRenta)].Value.ToLong();
                    totAt3giro -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at3IngGiro)].Value.ToLong();
                    totAt3renta -= row.Cells[GetNCVal(Constantes.IngPropiosDgvColumns.at3IngRenta)].Value.ToLong();
                }
            }
            // A total of zero or below is shown as '0'. Positive totals get thousand separators
            // and no decimals.
            lblTotPesoIngGiroAt1.Text = totAt1giro > 0 ? totAt1giro.ToString("N0") : "0";
            lblTotPesoIngRentaAt1.Text = totAt1renta > 0 ? totAt1renta.ToString("N0") : "0";
            lblTotPesoIngGiroAt2.Text = totAt2giro > 0 ? totAt2giro.ToString("N0") : "0";
            lblTotPesoIngRentaAt2.Text = totAt2renta > 0 ? totAt2renta.ToString("N0") : "0";
            lblTotPesoIngGiroAt3.Text = totAt3giro > 0 ? totAt3giro.ToString("N0") : "0";
            lblTotPesoIngRentaAt3.Text = totAt3renta > 0 ? totAt3renta.ToString("N0") : "0";

            //Visualizar dato en UF...   
            double uf1Giro = Math.Round(Double.Parse(lblTotPesoIngGiroAt1.Text) / Double.Parse(lblUFDicIngGiroAt1.Text), 2);
            // Each UF figure is the displayed peso total divided by the displayed divisor, both
            // parsed back from label text and rounded to two decimals. For example, 1,000,000 /
            // 35,000 gives 28.57.
            double uf1Renta = Math.Round(Double.Parse(lblTotPesoIngRentaAt1.Text) / Double.Parse(lblUFDicIngRentaAt1.Text), 2);
            double uf2Giro = Math.Round(Double.Parse(lblTotPesoIngGiroAt2.Text) / Double.Parse(lblUFDicIngGiroAt2.Text), 2);
            double uf2Renta = Math.Round(Double.Parse(lblTotPesoIngRentaAt2.Text) / Double.Parse(lblUFDicIngRentaAt2.Text), 2);
            double uf3Giro = Math.Round(Double.Parse(lblTotPesoIngGiroAt3.Text) / Double.Parse(lblUFDicIngGiroAt3.Text), 2);
            double uf3Renta = Math.Round(Double.Parse(lblTotPesoIngRentaAt3.Text) / Double.Parse(lblUFDicIngRentaAt3.Text), 2);

            // A zero divisor makes the division NaN (0/0) or infinite (positive/0), and such
            // results are shown as '0'.
            lblTotUFIngGiroAt1.Text = (!double.IsNaN(uf1Giro) && !double.IsInfinity(uf1Giro))? uf1Giro.ToString("N2") : "0";
            lblTotUFIngRentaAt1.Text = (!double.IsNaN(uf1Renta) && !double.IsInfinity(uf1Renta))? uf1Renta.ToString("N2") : "0";
            lblTotUFIngGiroAt2.Text = (!double.IsNaN(uf2Giro) && !double.IsInfinity(uf2Giro)) ? uf2Giro.ToString("N2") : "0";
            lblTotUFIngRentaAt2.Text = (!double.IsNaN(uf2Renta) && !double.IsInfinity(uf2Renta)) ? uf2Renta.ToString("N2") : "0";
            lblTotUFIngGiroAt3.Text = (!double.IsNaN(uf3Giro) && !double.IsInfinity(uf3Giro)) ? uf3Giro.ToString("N2") : "0";
            lblTotUFIngRentaAt3.Text = (!double.IsNaN(uf3Renta) && !double.IsInfinity(uf3Renta)) ? uf3Renta.ToString("N2") : "0";
        }

        /// <summary>
        /// Fills each summary row by its index from the same label totals and divisors, rounded to
        /// whole UF, so the earlier 28.57 shows as 29. Math.Round here rounds halves to the even
        /// neighbour, so 28.5 would show as 28.
        /// </summary>
        private void UpdateIngPropiosResumenTotalesForm()
        {
            foreach (DataGridViewRow row in dgvIngPropiosResumen.Rows)
            {
                switch (row.Index)
                {
                    case 0:
                        row.Cells[1].Value = Math.Round(Double.Parse(lblTotPesoIngGiroAt1.Text) / Double.Parse(lblUFDicIngGiroAt1.Text), 0).ToString("N0");
                        row.Cells[2].Value = Math.Round(Double.Parse(lblTotPesoIngRentaAt1.Text) / Double.Parse(lblUFDicIngRentaAt1.Text), 0).ToString("N0");
                        break;
                    case 1:
                        row.Cells[1].Value = Math.Round(Double.Parse(lblTotPesoIngGiroAt2.Text) / Double.Parse(lblUFDicIngGiroAt2.Text), 0).ToString("N0");
                        row.Cells[2].Value = Math.Round(Double.Parse(lblTotPesoIngRentaAt2.Text) / Double.Parse(lblUFDicIngRentaAt2.Text), 0).ToString("N0");
                        break;
                    case 2:
                        row.Cells[1].Value = Math.Round(Double.Parse(lblTotPesoIngGiroAt3.Text) / Double.Parse(lblUFDicIngGiroAt3.Text), 0).ToString("N0");
                        row.Cells[2].Value = Math.Round(Double.Parse(lblTotPesoIngRentaAt3.Text) / Double.Parse(lblUFDicIngRentaAt3.Text), 0).ToString("N0");
                        break;
                }

                //Posible escenario de número no definido
                if (Double.IsNaN(Double.Parse(row.Cells[1].Value.ToString())) || Double.IsInfinity(Double.Parse(row.Cells[1].Value.ToString()))) row.Cells[1].Value = "0";
                if (Double.IsNaN(Double.Parse(row.Cells[2].Value.ToString())) || Double.IsInfinity(Double.Parse(row.Cells[2].Value.ToString()))) row.Cells[2].Value = "0";
            }
        }

        /// <summary>
        /// Returns the enum member's name. That name serves as the column name when the detail grid
        /// is built and as the key for cell lookups when totals are computed, so renaming an enum
        /// member renames the column.
        /// </summary>
        private string GetNCVal(Constantes.IngPropiosDgvColumns n)
        {
            return n.ToString();
        }
        #endregion
    }
}
