namespace CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos
{
    partial class FrmCompIngreso
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControlCompIngresos = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panelIngpropiosUp = new System.Windows.Forms.Panel();
            this.panelIngpropiosDown = new System.Windows.Forms.Panel();
            this.panelIngRelacionadosUp = new System.Windows.Forms.Panel();
            this.panelIngRelacionadosDown = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tblLayPanelIngPropTotDetalle = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelResumen = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tblLayPanelIngRelTotDetalle = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvIngPropiosSimbols = new System.Windows.Forms.DataGridView();
            this.dgvIngPropiosDetalle = new System.Windows.Forms.DataGridView();
            this.dgvIngPropiosResumen = new System.Windows.Forms.DataGridView();
            this.dgvIngRelacionadoDetalle = new System.Windows.Forms.DataGridView();
            this.dgvIngRelacionadosResumen = new System.Windows.Forms.DataGridView();
            this.dgvCert51 = new System.Windows.Forms.DataGridView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnIngPropiosDesdeIva = new System.Windows.Forms.Button();
            this.btnGuardarIngresosPropios = new System.Windows.Forms.Button();
            this.btnVerInformeTabPropios = new System.Windows.Forms.Button();
            this.btnNuevoIngresosRelacionados = new System.Windows.Forms.Button();
            this.btnEliminarIngresosRelacionados = new System.Windows.Forms.Button();
            this.btnGuardarIngresosRelacionados = new System.Windows.Forms.Button();
            this.btnVerInformeTabRelacionados = new System.Windows.Forms.Button();
            this.btnCertC51 = new System.Windows.Forms.Button();
            this.btnDestino = new System.Windows.Forms.Button();
            this.btnGuardarTabC51 = new System.Windows.Forms.Button();
            this.checkBoxTodosC51 = new System.Windows.Forms.CheckBox();
            this.cmbAnosIngDetalle = new System.Windows.Forms.ComboBox();
            this.txtCiudadC51 = new System.Windows.Forms.TextBox();
            this.txtFechaC51 = new System.Windows.Forms.DateTimePicker();
            this.rvCertC51 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.label12 = new System.Windows.Forms.Label();
            this.lblIngPropAT1Header = new System.Windows.Forms.Label();
            this.lblIngPropAT2Header = new System.Windows.Forms.Label();
            this.lblIngPropAT3Header = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTotPesoIngGiroAt1 = new System.Windows.Forms.Label();
            this.lblTotPesoIngRentaAt1 = new System.Windows.Forms.Label();
            this.lblTotPesoIngGiroAt2 = new System.Windows.Forms.Label();
            this.lblTotPesoIngRentaAt2 = new System.Windows.Forms.Label();
            this.lblTotPesoIngGiroAt3 = new System.Windows.Forms.Label();
            this.lblTotPesoIngRentaAt3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblUFDicIngGiroAt1 = new System.Windows.Forms.Label();
            this.lblUFDicIngRentaAt1 = new System.Windows.Forms.Label();
            this.lblUFDicIngGiroAt2 = new System.Windows.Forms.Label();
            this.lblUFDicIngRentaAt2 = new System.Windows.Forms.Label();
            this.lblUFDicIngGiroAt3 = new System.Windows.Forms.Label();
            this.lblUFDicIngRentaAt3 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblTotUFIngGiroAt1 = new System.Windows.Forms.Label();
            this.lblTotUFIngRentaAt1 = new System.Windows.Forms.Label();
            this.lblTotUFIngGiroAt2 = new System.Windows.Forms.Label();
            this.lblTotUFIngRentaAt2 = new System.Windows.Forms.Label();
            this.lblTotUFIngGiroAt3 = new System.Windows.Forms.Label();
            this.lblTotUFIngRentaAt3 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblIngRelUFAT1Header = new System.Windows.Forms.Label();
            this.lblIngRelUFAT2Header = new System.Windows.Forms.Label();
            this.lblIngRelUFAT3Header = new System.Windows.Forms.Label();
            this.lblIngRelPorcAT1Header = new System.Windows.Forms.Label();
            this.lblIngRelPorcAT2Header = new System.Windows.Forms.Label();
            this.lblIngRelPorcAT3Header = new System.Windows.Forms.Label();
            this.lblIngRelSumAT1Header = new System.Windows.Forms.Label();
            this.lblIngRelSumAT2Header = new System.Windows.Forms.Label();
            this.lblIngRelSumAT3Header = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblTotIngSumaAt1 = new System.Windows.Forms.Label();
            this.lblTotIngSumaAt2 = new System.Windows.Forms.Label();
            this.lblTotIngSumaAt3 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lblIngRelResumAT1Header = new System.Windows.Forms.Label();
            this.lblIngRelResumAT2Header = new System.Windows.Forms.Label();
            this.lblIngRelResumAT3Header = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.lblIngPromedioRelacionados = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.lblUper7500UF = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.lblUper8500UF = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lblMsg1IngRelacionado = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.lblMsg2IngRelacionado = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.lblConclusionIngRelacionados = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.lblAnosC51 = new System.Windows.Forms.Label();
            this.lblFechaC51 = new System.Windows.Forms.Label();
            this.lblCiudadC51 = new System.Windows.Forms.Label();
            this.tabControlCompIngresos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosSimbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosResumen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngRelacionadoDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngRelacionadosResumen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCert51)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlCompIngresos
            // 
            this.tabControlCompIngresos.Controls.Add(this.tabPage1);
            this.tabControlCompIngresos.Controls.Add(this.tabPage2);
            this.tabControlCompIngresos.Controls.Add(this.tabPage3);
            this.tabControlCompIngresos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCompIngresos.Name = "tabControlCompIngresos";
            this.tabControlCompIngresos.SelectedIndex = 0;
            this.tabControlCompIngresos.TabIndex = 0;
            this.tabControlCompIngresos.SelectedIndexChanged += new System.EventHandler(this.tabControlCompIngresos_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Tag = "t1";
            this.tabPage1.Text = "Ingresos Propios";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Tag = "t2";
            this.tabPage2.Text = "Ingresos de Empresas Relacionadas";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Tag = "t3";
            this.tabPage3.Text = "Certificado N° 51";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnIngPropiosDesdeIva
            // 
            this.btnIngPropiosDesdeIva.Name = "btnIngPropiosDesdeIva";
            this.btnIngPropiosDesdeIva.Location = new System.Drawing.Point(10, 5);
            this.btnIngPropiosDesdeIva.Size = new System.Drawing.Size(130, 25);
            this.btnIngPropiosDesdeIva.Text = "Traer desde IVA";
            this.btnIngPropiosDesdeIva.UseVisualStyleBackColor = true;
            this.btnIngPropiosDesdeIva.Click += new System.EventHandler(this.btnIngPropiosDesdeIva_Click);
            this.tabPage1.Controls.Add(this.btnIngPropiosDesdeIva);
            // 
            // btnGuardarIngresosPropios
            // 
            this.btnGuardarIngresosPropios.Name = "btnGuardarIngresosPropios";
            this.btnGuardarIngresosPropios.Location = new System.Drawing.Point(150, 5);
            this.btnGuardarIngresosPropios.Size = new System.Drawing.Size(100, 25);
            this.btnGuardarIngresosPropios.Text = "Guardar";
            this.btnGuardarIngresosPropios.UseVisualStyleBackColor = true;
            this.btnGuardarIngresosPropios.Click += new System.EventHandler(this.btnGuardarIngresosPropios_Click);
            this.tabPage1.Controls.Add(this.btnGuardarIngresosPropios);
            // 
            // btnVerInformeTabPropios
            // 
            this.btnVerInformeTabPropios.Name = "btnVerInformeTabPropios";
            this.btnVerInformeTabPropios.Location = new System.Drawing.Point(260, 5);
            this.btnVerInformeTabPropios.Size = new System.Drawing.Size(100, 25);
            this.btnVerInformeTabPropios.Text = "Ver Informe";
            this.btnVerInformeTabPropios.UseVisualStyleBackColor = true;
            this.btnVerInformeTabPropios.Visible = false;
            this.tabPage1.Controls.Add(this.btnVerInformeTabPropios);
            // 
            // panelIngpropiosUp
            // 
            this.panelIngpropiosUp.Name = "panelIngpropiosUp";
            this.panelIngpropiosUp.Location = new System.Drawing.Point(32, 35);
            this.panelIngpropiosUp.Size = new System.Drawing.Size(860, 60);
            this.tabPage1.Controls.Add(this.panelIngpropiosUp);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 7;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel3.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(860, 22);
            this.tableLayoutPanel3.Controls.Add(this.label12);
            this.tableLayoutPanel3.Controls.Add(this.lblIngPropAT1Header);
            this.tableLayoutPanel3.SetColumnSpan(this.lblIngPropAT1Header, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblIngPropAT2Header);
            this.tableLayoutPanel3.SetColumnSpan(this.lblIngPropAT2Header, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblIngPropAT3Header);
            this.tableLayoutPanel3.SetColumnSpan(this.lblIngPropAT3Header, 2);
            this.tableLayoutPanel3.Controls.Add(this.label1);
            this.tableLayoutPanel3.Controls.Add(this.label8);
            this.tableLayoutPanel3.Controls.Add(this.label9);
            this.tableLayoutPanel3.Controls.Add(this.label10);
            this.tableLayoutPanel3.Controls.Add(this.label15);
            this.tableLayoutPanel3.Controls.Add(this.label16);
            this.tableLayoutPanel3.Controls.Add(this.label14);
            this.panelIngpropiosUp.Controls.Add(this.tableLayoutPanel3);
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Name = "label12";
            this.label12.Text = "Detalle";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngPropAT1Header
            // 
            this.lblIngPropAT1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngPropAT1Header.Name = "lblIngPropAT1Header";
            this.lblIngPropAT1Header.Text = "";
            this.lblIngPropAT1Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngPropAT2Header
            // 
            this.lblIngPropAT2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngPropAT2Header.Name = "lblIngPropAT2Header";
            this.lblIngPropAT2Header.Text = "";
            this.lblIngPropAT2Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngPropAT3Header
            // 
            this.lblIngPropAT3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngPropAT3Header.Name = "lblIngPropAT3Header";
            this.lblIngPropAT3Header.Text = "";
            this.lblIngPropAT3Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Name = "label8";
            this.label8.Text = "Ingreso Giro";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Name = "label9";
            this.label9.Text = "Ingreso Renta";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Name = "label10";
            this.label10.Text = "Ingreso Giro";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Name = "label15";
            this.label15.Text = "Ingreso Renta";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Name = "label16";
            this.label16.Text = "Ingreso Giro";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Name = "label14";
            this.label14.Text = "Ingreso Renta";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvIngPropiosSimbols
            // 
            this.dgvIngPropiosSimbols.AllowUserToAddRows = false;
            this.dgvIngPropiosSimbols.AllowUserToDeleteRows = false;
            this.dgvIngPropiosSimbols.AllowUserToResizeRows = false;
            this.dgvIngPropiosSimbols.ColumnHeadersVisible = false;
            this.dgvIngPropiosSimbols.RowHeadersVisible = false;
            this.dgvIngPropiosSimbols.ReadOnly = true;
            this.dgvIngPropiosSimbols.Name = "dgvIngPropiosSimbols";
            this.dgvIngPropiosSimbols.Location = new System.Drawing.Point(10, 97);
            this.dgvIngPropiosSimbols.Size = new System.Drawing.Size(20, 315);
            this.tabPage1.Controls.Add(this.dgvIngPropiosSimbols);
            // 
            // dgvIngPropiosDetalle
            // 
            this.dgvIngPropiosDetalle.AllowUserToAddRows = false;
            this.dgvIngPropiosDetalle.AllowUserToDeleteRows = false;
            this.dgvIngPropiosDetalle.AllowUserToResizeRows = false;
            this.dgvIngPropiosDetalle.ColumnHeadersVisible = false;
            this.dgvIngPropiosDetalle.RowHeadersVisible = false;
            this.dgvIngPropiosDetalle.Name = "dgvIngPropiosDetalle";
            this.dgvIngPropiosDetalle.Location = new System.Drawing.Point(32, 97);
            this.dgvIngPropiosDetalle.Size = new System.Drawing.Size(860, 315);
            this.tabPage1.Controls.Add(this.dgvIngPropiosDetalle);
            // 
            // tblLayPanelIngPropTotDetalle
            // 
            this.tblLayPanelIngPropTotDetalle.ColumnCount = 7;
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tblLayPanelIngPropTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tblLayPanelIngPropTotDetalle.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tblLayPanelIngPropTotDetalle.AutoSize = true;
            this.tblLayPanelIngPropTotDetalle.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPanelIngPropTotDetalle.Name = "tblLayPanelIngPropTotDetalle";
            this.tblLayPanelIngPropTotDetalle.Location = new System.Drawing.Point(32, 414);
            this.tblLayPanelIngPropTotDetalle.Size = new System.Drawing.Size(860, 22);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.label5);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngGiroAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngRentaAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngGiroAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngRentaAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngGiroAt3);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotPesoIngRentaAt3);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.label6);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngGiroAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngRentaAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngGiroAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngRentaAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngGiroAt3);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblUFDicIngRentaAt3);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.label13);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngGiroAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngRentaAt1);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngGiroAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngRentaAt2);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngGiroAt3);
            this.tblLayPanelIngPropTotDetalle.Controls.Add(this.lblTotUFIngRentaAt3);
            this.tabPage1.Controls.Add(this.tblLayPanelIngPropTotDetalle);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Name = "label5";
            this.label5.Text = "Total $";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngGiroAt1
            // 
            this.lblTotPesoIngGiroAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngGiroAt1.Name = "lblTotPesoIngGiroAt1";
            this.lblTotPesoIngGiroAt1.Text = "";
            this.lblTotPesoIngGiroAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngRentaAt1
            // 
            this.lblTotPesoIngRentaAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngRentaAt1.Name = "lblTotPesoIngRentaAt1";
            this.lblTotPesoIngRentaAt1.Text = "";
            this.lblTotPesoIngRentaAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngGiroAt2
            // 
            this.lblTotPesoIngGiroAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngGiroAt2.Name = "lblTotPesoIngGiroAt2";
            this.lblTotPesoIngGiroAt2.Text = "";
            this.lblTotPesoIngGiroAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngRentaAt2
            // 
            this.lblTotPesoIngRentaAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngRentaAt2.Name = "lblTotPesoIngRentaAt2";
            this.lblTotPesoIngRentaAt2.Text = "";
            this.lblTotPesoIngRentaAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngGiroAt3
            // 
            this.lblTotPesoIngGiroAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngGiroAt3.Name = "lblTotPesoIngGiroAt3";
            this.lblTotPesoIngGiroAt3.Text = "";
            this.lblTotPesoIngGiroAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotPesoIngRentaAt3
            // 
            this.lblTotPesoIngRentaAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotPesoIngRentaAt3.Name = "lblTotPesoIngRentaAt3";
            this.lblTotPesoIngRentaAt3.Text = "";
            this.lblTotPesoIngRentaAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Name = "label6";
            this.label6.Text = "UF al 31/12";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngGiroAt1
            // 
            this.lblUFDicIngGiroAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngGiroAt1.Name = "lblUFDicIngGiroAt1";
            this.lblUFDicIngGiroAt1.Text = "";
            this.lblUFDicIngGiroAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngRentaAt1
            // 
            this.lblUFDicIngRentaAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngRentaAt1.Name = "lblUFDicIngRentaAt1";
            this.lblUFDicIngRentaAt1.Text = "";
            this.lblUFDicIngRentaAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngGiroAt2
            // 
            this.lblUFDicIngGiroAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngGiroAt2.Name = "lblUFDicIngGiroAt2";
            this.lblUFDicIngGiroAt2.Text = "";
            this.lblUFDicIngGiroAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngRentaAt2
            // 
            this.lblUFDicIngRentaAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngRentaAt2.Name = "lblUFDicIngRentaAt2";
            this.lblUFDicIngRentaAt2.Text = "";
            this.lblUFDicIngRentaAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngGiroAt3
            // 
            this.lblUFDicIngGiroAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngGiroAt3.Name = "lblUFDicIngGiroAt3";
            this.lblUFDicIngGiroAt3.Text = "";
            this.lblUFDicIngGiroAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUFDicIngRentaAt3
            // 
            this.lblUFDicIngRentaAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUFDicIngRentaAt3.Name = "lblUFDicIngRentaAt3";
            this.lblUFDicIngRentaAt3.Text = "";
            this.lblUFDicIngRentaAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Name = "label13";
            this.label13.Text = "Total UF";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngGiroAt1
            // 
            this.lblTotUFIngGiroAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngGiroAt1.Name = "lblTotUFIngGiroAt1";
            this.lblTotUFIngGiroAt1.Text = "";
            this.lblTotUFIngGiroAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngRentaAt1
            // 
            this.lblTotUFIngRentaAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngRentaAt1.Name = "lblTotUFIngRentaAt1";
            this.lblTotUFIngRentaAt1.Text = "";
            this.lblTotUFIngRentaAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngGiroAt2
            // 
            this.lblTotUFIngGiroAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngGiroAt2.Name = "lblTotUFIngGiroAt2";
            this.lblTotUFIngGiroAt2.Text = "";
            this.lblTotUFIngGiroAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngRentaAt2
            // 
            this.lblTotUFIngRentaAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngRentaAt2.Name = "lblTotUFIngRentaAt2";
            this.lblTotUFIngRentaAt2.Text = "";
            this.lblTotUFIngRentaAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngGiroAt3
            // 
            this.lblTotUFIngGiroAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngGiroAt3.Name = "lblTotUFIngGiroAt3";
            this.lblTotUFIngGiroAt3.Text = "";
            this.lblTotUFIngGiroAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotUFIngRentaAt3
            // 
            this.lblTotUFIngRentaAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotUFIngRentaAt3.Name = "lblTotUFIngRentaAt3";
            this.lblTotUFIngRentaAt3.Text = "";
            this.lblTotUFIngRentaAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelIngpropiosDown
            // 
            this.panelIngpropiosDown.Name = "panelIngpropiosDown";
            this.panelIngpropiosDown.Location = new System.Drawing.Point(32, 512);
            this.panelIngpropiosDown.Size = new System.Drawing.Size(500, 160);
            this.tabPage1.Controls.Add(this.panelIngpropiosDown);
            // 
            // tableLayoutPanelResumen
            // 
            this.tableLayoutPanelResumen.ColumnCount = 3;
            this.tableLayoutPanelResumen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelResumen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanelResumen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelResumen.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanelResumen.AutoSize = true;
            this.tableLayoutPanelResumen.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelResumen.Name = "tableLayoutPanelResumen";
            this.tableLayoutPanelResumen.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelResumen.Size = new System.Drawing.Size(400, 22);
            this.tableLayoutPanelResumen.Controls.Add(this.label23);
            this.tableLayoutPanelResumen.Controls.Add(this.label2);
            this.tableLayoutPanelResumen.Controls.Add(this.label3);
            this.panelIngpropiosDown.Controls.Add(this.tableLayoutPanelResumen);
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Name = "label23";
            this.label23.Text = "Año comercial";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.Text = "Ingresos del giro";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Name = "label3";
            this.label3.Text = "Ingresos de relacionadas";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvIngPropiosResumen
            // 
            this.dgvIngPropiosResumen.AllowUserToAddRows = false;
            this.dgvIngPropiosResumen.AllowUserToDeleteRows = false;
            this.dgvIngPropiosResumen.AllowUserToResizeRows = false;
            this.dgvIngPropiosResumen.ColumnHeadersVisible = false;
            this.dgvIngPropiosResumen.RowHeadersVisible = false;
            this.dgvIngPropiosResumen.ReadOnly = true;
            this.dgvIngPropiosResumen.Name = "dgvIngPropiosResumen";
            this.dgvIngPropiosResumen.Location = new System.Drawing.Point(0, 26);
            this.dgvIngPropiosResumen.Size = new System.Drawing.Size(400, 75);
            this.panelIngpropiosDown.Controls.Add(this.dgvIngPropiosResumen);
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(10, 0);
            this.panel1.Size = new System.Drawing.Size(600, 30);
            this.tabPage2.Controls.Add(this.panel1);
            // 
            // btnNuevoIngresosRelacionados
            // 
            this.btnNuevoIngresosRelacionados.Name = "btnNuevoIngresosRelacionados";
            this.btnNuevoIngresosRelacionados.Location = new System.Drawing.Point(0, 2);
            this.btnNuevoIngresosRelacionados.Size = new System.Drawing.Size(100, 25);
            this.btnNuevoIngresosRelacionados.Text = "Nuevo";
            this.btnNuevoIngresosRelacionados.UseVisualStyleBackColor = true;
            this.btnNuevoIngresosRelacionados.Click += new System.EventHandler(this.btnNuevoIngresosRelacionados_Click);
            this.panel1.Controls.Add(this.btnNuevoIngresosRelacionados);
            // 
            // btnEliminarIngresosRelacionados
            // 
            this.btnEliminarIngresosRelacionados.Name = "btnEliminarIngresosRelacionados";
            this.btnEliminarIngresosRelacionados.Location = new System.Drawing.Point(110, 2);
            this.btnEliminarIngresosRelacionados.Size = new System.Drawing.Size(100, 25);
            this.btnEliminarIngresosRelacionados.Text = "Eliminar";
            this.btnEliminarIngresosRelacionados.UseVisualStyleBackColor = true;
            this.btnEliminarIngresosRelacionados.Click += new System.EventHandler(this.btnEliminarIngresosRelacionados_Click);
            this.panel1.Controls.Add(this.btnEliminarIngresosRelacionados);
            // 
            // btnGuardarIngresosRelacionados
            // 
            this.btnGuardarIngresosRelacionados.Name = "btnGuardarIngresosRelacionados";
            this.btnGuardarIngresosRelacionados.Location = new System.Drawing.Point(220, 2);
            this.btnGuardarIngresosRelacionados.Size = new System.Drawing.Size(100, 25);
            this.btnGuardarIngresosRelacionados.Text = "Guardar";
            this.btnGuardarIngresosRelacionados.UseVisualStyleBackColor = true;
            this.btnGuardarIngresosRelacionados.Click += new System.EventHandler(this.btnGuardarIngresosRelacionados_Click);
            this.panel1.Controls.Add(this.btnGuardarIngresosRelacionados);
            // 
            // btnVerInformeTabRelacionados
            // 
            this.btnVerInformeTabRelacionados.Name = "btnVerInformeTabRelacionados";
            this.btnVerInformeTabRelacionados.Location = new System.Drawing.Point(330, 2);
            this.btnVerInformeTabRelacionados.Size = new System.Drawing.Size(100, 25);
            this.btnVerInformeTabRelacionados.Text = "Ver Informe";
            this.btnVerInformeTabRelacionados.UseVisualStyleBackColor = true;
            this.btnVerInformeTabRelacionados.Visible = false;
            this.panel1.Controls.Add(this.btnVerInformeTabRelacionados);
            // 
            // panelIngRelacionadosUp
            // 
            this.panelIngRelacionadosUp.Name = "panelIngRelacionadosUp";
            this.panelIngRelacionadosUp.Location = new System.Drawing.Point(10, 30);
            this.panelIngRelacionadosUp.Size = new System.Drawing.Size(1560, 60);
            this.tabPage2.Controls.Add(this.panelIngRelacionadosUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 15;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1560, 22);
            this.tableLayoutPanel1.Controls.Add(this.label17);
            this.tableLayoutPanel1.Controls.Add(this.label18);
            this.tableLayoutPanel1.Controls.Add(this.label20);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelUFAT1Header);
            this.tableLayoutPanel1.SetColumnSpan(this.lblIngRelUFAT1Header, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelUFAT2Header);
            this.tableLayoutPanel1.SetColumnSpan(this.lblIngRelUFAT2Header, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelUFAT3Header);
            this.tableLayoutPanel1.SetColumnSpan(this.lblIngRelUFAT3Header, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelPorcAT1Header);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelPorcAT2Header);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelPorcAT3Header);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelSumAT1Header);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelSumAT2Header);
            this.tableLayoutPanel1.Controls.Add(this.lblIngRelSumAT3Header);
            this.tableLayoutPanel1.Controls.Add(this.label21);
            this.tableLayoutPanel1.Controls.Add(this.label24);
            this.tableLayoutPanel1.Controls.Add(this.label26);
            this.tableLayoutPanel1.Controls.Add(this.label27);
            this.tableLayoutPanel1.Controls.Add(this.label36);
            this.tableLayoutPanel1.Controls.Add(this.label37);
            this.tableLayoutPanel1.Controls.Add(this.label38);
            this.tableLayoutPanel1.Controls.Add(this.label39);
            this.tableLayoutPanel1.Controls.Add(this.label40);
            this.tableLayoutPanel1.Controls.Add(this.label28);
            this.tableLayoutPanel1.Controls.Add(this.label29);
            this.tableLayoutPanel1.Controls.Add(this.label41);
            this.tableLayoutPanel1.Controls.Add(this.label42);
            this.tableLayoutPanel1.Controls.Add(this.label43);
            this.tableLayoutPanel1.Controls.Add(this.label44);
            this.panelIngRelacionadosUp.Controls.Add(this.tableLayoutPanel1);
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Name = "label17";
            this.label17.Text = "Nombre";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Name = "label18";
            this.label18.Text = "RUT";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Name = "label20";
            this.label20.Text = "Norma";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelUFAT1Header
            // 
            this.lblIngRelUFAT1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelUFAT1Header.Name = "lblIngRelUFAT1Header";
            this.lblIngRelUFAT1Header.Text = "";
            this.lblIngRelUFAT1Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelUFAT2Header
            // 
            this.lblIngRelUFAT2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelUFAT2Header.Name = "lblIngRelUFAT2Header";
            this.lblIngRelUFAT2Header.Text = "";
            this.lblIngRelUFAT2Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelUFAT3Header
            // 
            this.lblIngRelUFAT3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelUFAT3Header.Name = "lblIngRelUFAT3Header";
            this.lblIngRelUFAT3Header.Text = "";
            this.lblIngRelUFAT3Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelPorcAT1Header
            // 
            this.lblIngRelPorcAT1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelPorcAT1Header.Name = "lblIngRelPorcAT1Header";
            this.lblIngRelPorcAT1Header.Text = "";
            this.lblIngRelPorcAT1Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelPorcAT2Header
            // 
            this.lblIngRelPorcAT2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelPorcAT2Header.Name = "lblIngRelPorcAT2Header";
            this.lblIngRelPorcAT2Header.Text = "";
            this.lblIngRelPorcAT2Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelPorcAT3Header
            // 
            this.lblIngRelPorcAT3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelPorcAT3Header.Name = "lblIngRelPorcAT3Header";
            this.lblIngRelPorcAT3Header.Text = "";
            this.lblIngRelPorcAT3Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelSumAT1Header
            // 
            this.lblIngRelSumAT1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelSumAT1Header.Name = "lblIngRelSumAT1Header";
            this.lblIngRelSumAT1Header.Text = "";
            this.lblIngRelSumAT1Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelSumAT2Header
            // 
            this.lblIngRelSumAT2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelSumAT2Header.Name = "lblIngRelSumAT2Header";
            this.lblIngRelSumAT2Header.Text = "";
            this.lblIngRelSumAT2Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelSumAT3Header
            // 
            this.lblIngRelSumAT3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelSumAT3Header.Name = "lblIngRelSumAT3Header";
            this.lblIngRelSumAT3Header.Text = "";
            this.lblIngRelSumAT3Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Name = "label21";
            this.label21.Text = "";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Name = "label24";
            this.label24.Text = "";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label26
            // 
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Name = "label26";
            this.label26.Text = "";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.Name = "label27";
            this.label27.Text = "Ingreso Giro";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label36
            // 
            this.label36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label36.Name = "label36";
            this.label36.Text = "Ingreso Renta";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label37
            // 
            this.label37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label37.Name = "label37";
            this.label37.Text = "Ingreso Giro";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label38
            // 
            this.label38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label38.Name = "label38";
            this.label38.Text = "Ingreso Renta";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            this.label39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label39.Name = "label39";
            this.label39.Text = "Ingreso Giro";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label40
            // 
            this.label40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label40.Name = "label40";
            this.label40.Text = "Ingreso Renta";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label28
            // 
            this.label28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label28.Name = "label28";
            this.label28.Text = "% Part.";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label29
            // 
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.Name = "label29";
            this.label29.Text = "% Part.";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label41
            // 
            this.label41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label41.Name = "label41";
            this.label41.Text = "% Part.";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            this.label42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label42.Name = "label42";
            this.label42.Text = "Suma";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label43
            // 
            this.label43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label43.Name = "label43";
            this.label43.Text = "Suma";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label44
            // 
            this.label44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label44.Name = "label44";
            this.label44.Text = "Suma";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvIngRelacionadoDetalle
            // 
            this.dgvIngRelacionadoDetalle.AllowUserToAddRows = false;
            this.dgvIngRelacionadoDetalle.AllowUserToDeleteRows = false;
            this.dgvIngRelacionadoDetalle.AllowUserToResizeRows = false;
            this.dgvIngRelacionadoDetalle.ColumnHeadersVisible = false;
            this.dgvIngRelacionadoDetalle.RowHeadersVisible = false;
            this.dgvIngRelacionadoDetalle.Name = "dgvIngRelacionadoDetalle";
            this.dgvIngRelacionadoDetalle.Location = new System.Drawing.Point(10, 92);
            this.dgvIngRelacionadoDetalle.Size = new System.Drawing.Size(1560, 27);
            this.tabPage2.Controls.Add(this.dgvIngRelacionadoDetalle);
            // 
            // tblLayPanelIngRelTotDetalle
            // 
            this.tblLayPanelIngRelTotDetalle.ColumnCount = 4;
            this.tblLayPanelIngRelTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayPanelIngRelTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tblLayPanelIngRelTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tblLayPanelIngRelTotDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelIngRelTotDetalle.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tblLayPanelIngRelTotDetalle.AutoSize = true;
            this.tblLayPanelIngRelTotDetalle.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPanelIngRelTotDetalle.Name = "tblLayPanelIngRelTotDetalle";
            this.tblLayPanelIngRelTotDetalle.Location = new System.Drawing.Point(1262, 121);
            this.tblLayPanelIngRelTotDetalle.Size = new System.Drawing.Size(317, 22);
            this.tblLayPanelIngRelTotDetalle.Controls.Add(this.label47);
            this.tblLayPanelIngRelTotDetalle.Controls.Add(this.lblTotIngSumaAt1);
            this.tblLayPanelIngRelTotDetalle.Controls.Add(this.lblTotIngSumaAt2);
            this.tblLayPanelIngRelTotDetalle.Controls.Add(this.lblTotIngSumaAt3);
            this.tabPage2.Controls.Add(this.tblLayPanelIngRelTotDetalle);
            // 
            // label47
            // 
            this.label47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label47.Name = "label47";
            this.label47.Text = "Totales";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotIngSumaAt1
            // 
            this.lblTotIngSumaAt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotIngSumaAt1.Name = "lblTotIngSumaAt1";
            this.lblTotIngSumaAt1.Text = "";
            this.lblTotIngSumaAt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotIngSumaAt2
            // 
            this.lblTotIngSumaAt2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotIngSumaAt2.Name = "lblTotIngSumaAt2";
            this.lblTotIngSumaAt2.Text = "";
            this.lblTotIngSumaAt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotIngSumaAt3
            // 
            this.lblTotIngSumaAt3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotIngSumaAt3.Name = "lblTotIngSumaAt3";
            this.lblTotIngSumaAt3.Text = "";
            this.lblTotIngSumaAt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelIngRelacionadosDown
            // 
            this.panelIngRelacionadosDown.Name = "panelIngRelacionadosDown";
            this.panelIngRelacionadosDown.Location = new System.Drawing.Point(10, 390);
            this.panelIngRelacionadosDown.Size = new System.Drawing.Size(900, 260);
            this.tabPage2.Controls.Add(this.panelIngRelacionadosDown);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
            this.tableLayoutPanel5.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(500, 22);
            this.tableLayoutPanel5.Controls.Add(this.label54);
            this.panelIngRelacionadosDown.Controls.Add(this.tableLayoutPanel5);
            // 
            // label54
            // 
            this.label54.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label54.Name = "label54";
            this.label54.Text = "Resumen de ingresos (UF)";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel6.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel6.Size = new System.Drawing.Size(500, 22);
            this.tableLayoutPanel6.Controls.Add(this.label52);
            this.tableLayoutPanel6.Controls.Add(this.lblIngRelResumAT1Header);
            this.tableLayoutPanel6.Controls.Add(this.lblIngRelResumAT2Header);
            this.tableLayoutPanel6.Controls.Add(this.lblIngRelResumAT3Header);
            this.panelIngRelacionadosDown.Controls.Add(this.tableLayoutPanel6);
            // 
            // label52
            // 
            this.label52.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label52.Name = "label52";
            this.label52.Text = "Concepto";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelResumAT1Header
            // 
            this.lblIngRelResumAT1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelResumAT1Header.Name = "lblIngRelResumAT1Header";
            this.lblIngRelResumAT1Header.Text = "";
            this.lblIngRelResumAT1Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelResumAT2Header
            // 
            this.lblIngRelResumAT2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelResumAT2Header.Name = "lblIngRelResumAT2Header";
            this.lblIngRelResumAT2Header.Text = "";
            this.lblIngRelResumAT2Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngRelResumAT3Header
            // 
            this.lblIngRelResumAT3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngRelResumAT3Header.Name = "lblIngRelResumAT3Header";
            this.lblIngRelResumAT3Header.Text = "";
            this.lblIngRelResumAT3Header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvIngRelacionadosResumen
            // 
            this.dgvIngRelacionadosResumen.AllowUserToAddRows = false;
            this.dgvIngRelacionadosResumen.AllowUserToDeleteRows = false;
            this.dgvIngRelacionadosResumen.AllowUserToResizeRows = false;
            this.dgvIngRelacionadosResumen.ColumnHeadersVisible = false;
            this.dgvIngRelacionadosResumen.RowHeadersVisible = false;
            this.dgvIngRelacionadosResumen.ReadOnly = true;
            this.dgvIngRelacionadosResumen.Name = "dgvIngRelacionadosResumen";
            this.dgvIngRelacionadosResumen.Location = new System.Drawing.Point(0, 48);
            this.dgvIngRelacionadosResumen.Size = new System.Drawing.Size(500, 75);
            this.panelIngRelacionadosDown.Controls.Add(this.dgvIngRelacionadosResumen);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 690F));
            this.tableLayoutPanel7.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 130);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(900, 22);
            this.tableLayoutPanel7.Controls.Add(this.label65);
            this.tableLayoutPanel7.Controls.Add(this.lblIngPromedioRelacionados);
            this.tableLayoutPanel7.Controls.Add(this.label66);
            this.tableLayoutPanel7.Controls.Add(this.lblUper7500UF);
            this.tableLayoutPanel7.Controls.Add(this.label67);
            this.tableLayoutPanel7.Controls.Add(this.lblUper8500UF);
            this.tableLayoutPanel7.Controls.Add(this.label70);
            this.tableLayoutPanel7.Controls.Add(this.lblMsg1IngRelacionado);
            this.tableLayoutPanel7.Controls.Add(this.label71);
            this.tableLayoutPanel7.Controls.Add(this.lblMsg2IngRelacionado);
            this.tableLayoutPanel7.Controls.Add(this.label72);
            this.tableLayoutPanel7.Controls.Add(this.lblConclusionIngRelacionados);
            this.panelIngRelacionadosDown.Controls.Add(this.tableLayoutPanel7);
            // 
            // label65
            // 
            this.label65.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label65.Name = "label65";
            this.label65.Text = "Ingreso promedio (UF)";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIngPromedioRelacionados
            // 
            this.lblIngPromedioRelacionados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIngPromedioRelacionados.Name = "lblIngPromedioRelacionados";
            this.lblIngPromedioRelacionados.Text = "";
            this.lblIngPromedioRelacionados.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label66
            // 
            this.label66.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label66.Name = "label66";
            this.label66.Text = "Promedio supera 75.000 UF";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUper7500UF
            // 
            this.lblUper7500UF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUper7500UF.Name = "lblUper7500UF";
            this.lblUper7500UF.Text = "";
            this.lblUper7500UF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label67
            // 
            this.label67.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label67.Name = "label67";
            this.label67.Text = "Algún año supera 85.000 UF";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUper8500UF
            // 
            this.lblUper8500UF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUper8500UF.Name = "lblUper8500UF";
            this.lblUper8500UF.Text = "";
            this.lblUper8500UF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label70
            // 
            this.label70.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label70.Name = "label70";
            this.label70.Text = "";
            this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsg1IngRelacionado
            // 
            this.lblMsg1IngRelacionado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg1IngRelacionado.Name = "lblMsg1IngRelacionado";
            this.lblMsg1IngRelacionado.Text = "";
            this.lblMsg1IngRelacionado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label71
            // 
            this.label71.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label71.Name = "label71";
            this.label71.Text = "";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsg2IngRelacionado
            // 
            this.lblMsg2IngRelacionado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg2IngRelacionado.Name = "lblMsg2IngRelacionado";
            this.lblMsg2IngRelacionado.Text = "";
            this.lblMsg2IngRelacionado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label72
            // 
            this.label72.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label72.Name = "label72";
            this.label72.Text = "Conclusión";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConclusionIngRelacionados
            // 
            this.lblConclusionIngRelacionados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConclusionIngRelacionados.Name = "lblConclusionIngRelacionados";
            this.lblConclusionIngRelacionados.Text = "";
            this.lblConclusionIngRelacionados.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label53
            // 
            this.label53.Name = "label53";
            this.label53.Visible = false;
            this.panelIngRelacionadosDown.Controls.Add(this.label53);
            // 
            // label56
            // 
            this.label56.Name = "label56";
            this.label56.Visible = false;
            this.panelIngRelacionadosDown.Controls.Add(this.label56);
            // 
            // label58
            // 
            this.label58.Name = "label58";
            this.label58.Visible = false;
            this.panelIngRelacionadosDown.Controls.Add(this.label58);
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Size = new System.Drawing.Size(700, 520);
            this.tabPage3.Controls.Add(this.panel2);
            // 
            // lblAnosC51
            // 
            this.lblAnosC51.AutoSize = true;
            this.lblAnosC51.Location = new System.Drawing.Point(0, 8);
            this.lblAnosC51.Name = "lblAnosC51";
            this.lblAnosC51.Text = "Años a considerar";
            this.panel2.Controls.Add(this.lblAnosC51);
            // 
            // lblFechaC51
            // 
            this.lblFechaC51.AutoSize = true;
            this.lblFechaC51.Location = new System.Drawing.Point(0, 38);
            this.lblFechaC51.Name = "lblFechaC51";
            this.lblFechaC51.Text = "Fecha";
            this.panel2.Controls.Add(this.lblFechaC51);
            // 
            // lblCiudadC51
            // 
            this.lblCiudadC51.AutoSize = true;
            this.lblCiudadC51.Location = new System.Drawing.Point(0, 68);
            this.lblCiudadC51.Name = "lblCiudadC51";
            this.lblCiudadC51.Text = "Ciudad";
            this.panel2.Controls.Add(this.lblCiudadC51);
            // 
            // cmbAnosIngDetalle
            // 
            this.cmbAnosIngDetalle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnosIngDetalle.Items.AddRange(new object[] { "1", "2", "3" });
            this.cmbAnosIngDetalle.Name = "cmbAnosIngDetalle";
            this.cmbAnosIngDetalle.Location = new System.Drawing.Point(130, 5);
            this.cmbAnosIngDetalle.Size = new System.Drawing.Size(60, 21);
            this.panel2.Controls.Add(this.cmbAnosIngDetalle);
            // 
            // txtFechaC51
            // 
            this.txtFechaC51.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFechaC51.Name = "txtFechaC51";
            this.txtFechaC51.Location = new System.Drawing.Point(130, 35);
            this.txtFechaC51.Size = new System.Drawing.Size(120, 20);
            this.panel2.Controls.Add(this.txtFechaC51);
            // 
            // txtCiudadC51
            // 
            this.txtCiudadC51.MaxLength = 50;
            this.txtCiudadC51.Name = "txtCiudadC51";
            this.txtCiudadC51.Location = new System.Drawing.Point(130, 65);
            this.txtCiudadC51.Size = new System.Drawing.Size(200, 20);
            this.panel2.Controls.Add(this.txtCiudadC51);
            // 
            // checkBoxTodosC51
            // 
            this.checkBoxTodosC51.AutoSize = true;
            this.checkBoxTodosC51.Location = new System.Drawing.Point(432, 100);
            this.checkBoxTodosC51.Name = "checkBoxTodosC51";
            this.checkBoxTodosC51.Text = "Todos";
            this.checkBoxTodosC51.CheckedChanged += new System.EventHandler(this.checkBoxTodosC51_CheckedChanged);
            this.panel2.Controls.Add(this.checkBoxTodosC51);
            // 
            // dgvCert51
            // 
            this.dgvCert51.AllowUserToAddRows = false;
            this.dgvCert51.AllowUserToDeleteRows = false;
            this.dgvCert51.AllowUserToResizeRows = false;
            this.dgvCert51.ColumnHeadersVisible = false;
            this.dgvCert51.RowHeadersVisible = false;
            this.dgvCert51.Name = "dgvCert51";
            this.dgvCert51.Location = new System.Drawing.Point(0, 125);
            this.dgvCert51.Size = new System.Drawing.Size(550, 27);
            this.panel2.Controls.Add(this.dgvCert51);
            // 
            // btnGuardarTabC51
            // 
            this.btnGuardarTabC51.Name = "btnGuardarTabC51";
            this.btnGuardarTabC51.Location = new System.Drawing.Point(350, 62);
            this.btnGuardarTabC51.Size = new System.Drawing.Size(100, 25);
            this.btnGuardarTabC51.Text = "Guardar";
            this.btnGuardarTabC51.UseVisualStyleBackColor = true;
            this.btnGuardarTabC51.Click += new System.EventHandler(this.btnGuardarTabC51_Click);
            this.panel2.Controls.Add(this.btnGuardarTabC51);
            // 
            // btnCertC51
            // 
            this.btnCertC51.Name = "btnCertC51";
            this.btnCertC51.Location = new System.Drawing.Point(0, 200);
            this.btnCertC51.Size = new System.Drawing.Size(160, 25);
            this.btnCertC51.Text = "Generar Certificados";
            this.btnCertC51.UseVisualStyleBackColor = true;
            this.btnCertC51.Click += new System.EventHandler(this.btnCertC51_Click);
            this.panel2.Controls.Add(this.btnCertC51);
            // 
            // btnDestino
            // 
            this.btnDestino.Name = "btnDestino";
            this.btnDestino.Location = new System.Drawing.Point(0, 240);
            this.btnDestino.Size = new System.Drawing.Size(160, 25);
            this.btnDestino.Text = "Abrir Carpeta";
            this.btnDestino.UseVisualStyleBackColor = true;
            this.btnDestino.Click += new System.EventHandler(this.btnDestino_Click);
            this.panel2.Controls.Add(this.btnDestino);
            // 
            // rvCertC51
            // 
            this.rvCertC51.Name = "rvCertC51";
            this.rvCertC51.Visible = false;
            this.panel2.Controls.Add(this.rvCertC51);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1, this.Column2, this.Column3 });
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Visible = false;
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.Column1.Name = "Column1";
            this.Column2.Name = "Column2";
            this.Column3.Name = "Column3";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // FrmCompIngreso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.Controls.Add(this.tabControlCompIngresos);
            this.Name = "FrmCompIngreso";
            this.Text = "CI - Cómputo de Ingresos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCompIngreso_FormClosing);
            this.Load += new System.EventHandler(this.FrmCompIngreso_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosSimbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngPropiosResumen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngRelacionadoDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngRelacionadosResumen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCert51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControlCompIngresos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblAnosC51;
        private System.Windows.Forms.Label lblFechaC51;
        private System.Windows.Forms.Label lblCiudadC51;
    }
}
