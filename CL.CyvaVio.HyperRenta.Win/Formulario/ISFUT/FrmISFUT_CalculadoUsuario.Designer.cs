namespace CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT
{
    partial class FrmISFUT_CalculadoUsuario
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.tblLayPanelTotDgvValores = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotVal_isfPag = new System.Windows.Forms.Label();
            this.lblTotVal_creIdp = new System.Windows.Forms.Label();
            this.lblTotVal_isfTas = new System.Windows.Forms.Label();
            this.lblTotVal_basInc = new System.Windows.Forms.Label();
            this.lblTotVal_sinDev = new System.Windows.Forms.Label();
            this.lblTotVal_utiAco = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTotVal_conDev = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnVerInforme = new System.Windows.Forms.Button();
            this.dgvValores = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tblLayPanelTotDgvAjustes = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotAju_sumRli = new System.Windows.Forms.Label();
            this.lblTotAju_sinDev = new System.Windows.Forms.Label();
            this.lblTotAju_rebStu = new System.Windows.Forms.Label();
            this.lblTotales = new System.Windows.Forms.Label();
            this.lblTotAju_conDev = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblGrilla_08 = new System.Windows.Forms.Label();
            this.lblGrilla_07 = new System.Windows.Forms.Label();
            this.lblGrilla_06 = new System.Windows.Forms.Label();
            this.lblGrilla_05 = new System.Windows.Forms.Label();
            this.lblGrilla_03 = new System.Windows.Forms.Label();
            this.lblGrilla_04 = new System.Windows.Forms.Label();
            this.lblGrilla_02 = new System.Windows.Forms.Label();
            this.lblGrilla_01 = new System.Windows.Forms.Label();
            this.btnVerInformeAjustes = new System.Windows.Forms.Button();
            this.dgvAjustes = new System.Windows.Forms.DataGridView();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tblLayPanelTotDgvValores.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tblLayPanelTotDgvAjustes.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAjustes)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1089, 35);
            this.label1.TabIndex = 1;
            this.label1.Text = "PAGO DE ISFUT DE ACUERDO AL ARTÍCULO 25 TRANSITORIO DE LA LEY N° 21.210";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.ItemSize = new System.Drawing.Size(200, 30);
            this.tabControl1.Location = new System.Drawing.Point(12, 48);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1065, 685);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.btnGuardar);
            this.tabPage1.Controls.Add(this.btnNuevo);
            this.tabPage1.Controls.Add(this.btnEliminar);
            this.tabPage1.Controls.Add(this.tblLayPanelTotDgvValores);
            this.tabPage1.Controls.Add(this.tableLayoutPanel3);
            this.tabPage1.Controls.Add(this.btnVerInforme);
            this.tabPage1.Controls.Add(this.dgvValores);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1057, 647);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Valores pagados en F50";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(904, 22);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(93, 27);
            this.btnGuardar.TabIndex = 46;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.Location = new System.Drawing.Point(807, 22);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(93, 27);
            this.btnNuevo.TabIndex = 45;
            this.btnNuevo.Text = "Nuevo";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Location = new System.Drawing.Point(710, 22);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(93, 27);
            this.btnEliminar.TabIndex = 44;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // tblLayPanelTotDgvValores
            // 
            this.tblLayPanelTotDgvValores.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPanelTotDgvValores.ColumnCount = 8;
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvValores.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_isfPag, 8, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_creIdp, 6, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_isfTas, 5, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_basInc, 4, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_sinDev, 2, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_utiAco, 1, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.label5, 0, 0);
            this.tblLayPanelTotDgvValores.Controls.Add(this.lblTotVal_conDev, 3, 0);
            this.tblLayPanelTotDgvValores.Location = new System.Drawing.Point(188, 220);
            this.tblLayPanelTotDgvValores.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPanelTotDgvValores.Name = "tblLayPanelTotDgvValores";
            this.tblLayPanelTotDgvValores.RowCount = 1;
            this.tblLayPanelTotDgvValores.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPanelTotDgvValores.Size = new System.Drawing.Size(812, 25);
            this.tblLayPanelTotDgvValores.TabIndex = 43;
            // 
            // lblTotVal_isfPag
            // 
            this.lblTotVal_isfPag.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_isfPag.Location = new System.Drawing.Point(708, 1);
            this.lblTotVal_isfPag.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_isfPag.Name = "lblTotVal_isfPag";
            this.lblTotVal_isfPag.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_isfPag.TabIndex = 8;
            this.lblTotVal_isfPag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotVal_creIdp
            // 
            this.lblTotVal_creIdp.AutoSize = true;
            this.lblTotVal_creIdp.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_creIdp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_creIdp.Location = new System.Drawing.Point(607, 1);
            this.lblTotVal_creIdp.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_creIdp.Name = "lblTotVal_creIdp";
            this.lblTotVal_creIdp.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_creIdp.TabIndex = 7;
            this.lblTotVal_creIdp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotVal_isfTas
            // 
            this.lblTotVal_isfTas.AutoSize = true;
            this.lblTotVal_isfTas.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_isfTas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_isfTas.Location = new System.Drawing.Point(506, 1);
            this.lblTotVal_isfTas.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_isfTas.Name = "lblTotVal_isfTas";
            this.lblTotVal_isfTas.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_isfTas.TabIndex = 6;
            this.lblTotVal_isfTas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotVal_basInc
            // 
            this.lblTotVal_basInc.AutoSize = true;
            this.lblTotVal_basInc.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_basInc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_basInc.Location = new System.Drawing.Point(405, 1);
            this.lblTotVal_basInc.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_basInc.Name = "lblTotVal_basInc";
            this.lblTotVal_basInc.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_basInc.TabIndex = 5;
            this.lblTotVal_basInc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotVal_sinDev
            // 
            this.lblTotVal_sinDev.AutoSize = true;
            this.lblTotVal_sinDev.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_sinDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_sinDev.Location = new System.Drawing.Point(203, 1);
            this.lblTotVal_sinDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_sinDev.Name = "lblTotVal_sinDev";
            this.lblTotVal_sinDev.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_sinDev.TabIndex = 4;
            this.lblTotVal_sinDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotVal_utiAco
            // 
            this.lblTotVal_utiAco.AutoSize = true;
            this.lblTotVal_utiAco.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_utiAco.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_utiAco.Location = new System.Drawing.Point(102, 1);
            this.lblTotVal_utiAco.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_utiAco.Name = "lblTotVal_utiAco";
            this.lblTotVal_utiAco.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_utiAco.TabIndex = 3;
            this.lblTotVal_utiAco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(1, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "Total";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotVal_conDev
            // 
            this.lblTotVal_conDev.AutoSize = true;
            this.lblTotVal_conDev.BackColor = System.Drawing.Color.LightGray;
            this.lblTotVal_conDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotVal_conDev.Location = new System.Drawing.Point(304, 1);
            this.lblTotVal_conDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotVal_conDev.Name = "lblTotVal_conDev";
            this.lblTotVal_conDev.Size = new System.Drawing.Size(100, 23);
            this.lblTotVal_conDev.TabIndex = 1;
            this.lblTotVal_conDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 9;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel3.Controls.Add(this.label17, 8, 1);
            this.tableLayoutPanel3.Controls.Add(this.label16, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.label15, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.label10, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.label7, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.label8, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.label9, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.label11, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.label12, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.label13, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(93, 61);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(906, 120);
            this.tableLayoutPanel3.TabIndex = 42;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Location = new System.Drawing.Point(805, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(99, 79);
            this.label17.TabIndex = 11;
            this.label17.Text = "ISFUT a pagar (cód.810)";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Location = new System.Drawing.Point(704, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(94, 79);
            this.label16.TabIndex = 10;
            this.label16.Text = "Créditos IDPC (cód.808)";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(502, 40);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(94, 79);
            this.label15.TabIndex = 9;
            this.label15.Text = "Base incrementada afecta (cód.805)";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(603, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 79);
            this.label10.TabIndex = 8;
            this.label10.Text = "ISFUT tasa 30%";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.label7, 4);
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(499, 1);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(408, 38);
            this.label7.TabIndex = 7;
            this.label7.Text = "Valores informados en el F50";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(401, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 79);
            this.label8.TabIndex = 6;
            this.label8.Text = "Con devolución";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(300, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 79);
            this.label9.TabIndex = 5;
            this.label9.Text = "Sin devolución";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.label11, 2);
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(297, 1);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(201, 38);
            this.label11.TabIndex = 3;
            this.label11.Text = "Incremento por crédito IDPC";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(196, 1);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.tableLayoutPanel3.SetRowSpan(this.label12, 2);
            this.label12.Size = new System.Drawing.Size(100, 118);
            this.label12.TabIndex = 2;
            this.label12.Text = "Utilidades acogidas a ISFUT";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(95, 1);
            this.label13.Margin = new System.Windows.Forms.Padding(0);
            this.label13.Name = "label13";
            this.tableLayoutPanel3.SetRowSpan(this.label13, 2);
            this.label13.Size = new System.Drawing.Size(100, 118);
            this.label13.TabIndex = 1;
            this.label13.Text = "Fecha de Pago";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(1, 1);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.tableLayoutPanel3.SetRowSpan(this.label14, 2);
            this.label14.Size = new System.Drawing.Size(93, 118);
            this.label14.TabIndex = 0;
            this.label14.Text = "N°";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnVerInforme
            // 
            this.btnVerInforme.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerInforme.Location = new System.Drawing.Point(93, 22);
            this.btnVerInforme.Name = "btnVerInforme";
            this.btnVerInforme.Size = new System.Drawing.Size(138, 27);
            this.btnVerInforme.TabIndex = 41;
            this.btnVerInforme.Text = "VER INFORME";
            this.btnVerInforme.UseVisualStyleBackColor = true;
            this.btnVerInforme.Click += new System.EventHandler(this.btnVerInforme_Click);
            // 
            // dgvValores
            // 
            this.dgvValores.AllowUserToAddRows = false;
            this.dgvValores.AllowUserToDeleteRows = false;
            this.dgvValores.AllowUserToResizeColumns = false;
            this.dgvValores.AllowUserToResizeRows = false;
            this.dgvValores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValores.ColumnHeadersVisible = false;
            this.dgvValores.Location = new System.Drawing.Point(93, 182);
            this.dgvValores.Name = "dgvValores";
            this.dgvValores.RowHeadersVisible = false;
            this.dgvValores.RowHeadersWidth = 51;
            this.dgvValores.RowTemplate.Height = 24;
            this.dgvValores.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvValores.Size = new System.Drawing.Size(906, 38);
            this.dgvValores.TabIndex = 40;
            this.dgvValores.Leave += new System.EventHandler(this.dgvValores_Leave);
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.tblLayPanelTotDgvAjustes);
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            this.tabPage2.Controls.Add(this.btnVerInformeAjustes);
            this.tabPage2.Controls.Add(this.dgvAjustes);
            this.tabPage2.Location = new System.Drawing.Point(4, 34);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1057, 341);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ajustes al registro de renta empresarial";
            // 
            // tblLayPanelTotDgvAjustes
            // 
            this.tblLayPanelTotDgvAjustes.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPanelTotDgvAjustes.ColumnCount = 5;
            this.tblLayPanelTotDgvAjustes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvAjustes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvAjustes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvAjustes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblLayPanelTotDgvAjustes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tblLayPanelTotDgvAjustes.Controls.Add(this.lblTotAju_sumRli, 4, 0);
            this.tblLayPanelTotDgvAjustes.Controls.Add(this.lblTotAju_sinDev, 2, 0);
            this.tblLayPanelTotDgvAjustes.Controls.Add(this.lblTotAju_rebStu, 1, 0);
            this.tblLayPanelTotDgvAjustes.Controls.Add(this.lblTotales, 0, 0);
            this.tblLayPanelTotDgvAjustes.Controls.Add(this.lblTotAju_conDev, 3, 0);
            this.tblLayPanelTotDgvAjustes.Location = new System.Drawing.Point(327, 218);
            this.tblLayPanelTotDgvAjustes.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPanelTotDgvAjustes.Name = "tblLayPanelTotDgvAjustes";
            this.tblLayPanelTotDgvAjustes.RowCount = 1;
            this.tblLayPanelTotDgvAjustes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPanelTotDgvAjustes.Size = new System.Drawing.Size(505, 25);
            this.tblLayPanelTotDgvAjustes.TabIndex = 39;
            // 
            // lblTotAju_sumRli
            // 
            this.lblTotAju_sumRli.BackColor = System.Drawing.Color.LightGray;
            this.lblTotAju_sumRli.Location = new System.Drawing.Point(405, 1);
            this.lblTotAju_sumRli.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotAju_sumRli.Name = "lblTotAju_sumRli";
            this.lblTotAju_sumRli.Size = new System.Drawing.Size(97, 23);
            this.lblTotAju_sumRli.TabIndex = 5;
            this.lblTotAju_sumRli.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotAju_sinDev
            // 
            this.lblTotAju_sinDev.AutoSize = true;
            this.lblTotAju_sinDev.BackColor = System.Drawing.Color.LightGray;
            this.lblTotAju_sinDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotAju_sinDev.Location = new System.Drawing.Point(203, 1);
            this.lblTotAju_sinDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotAju_sinDev.Name = "lblTotAju_sinDev";
            this.lblTotAju_sinDev.Size = new System.Drawing.Size(100, 23);
            this.lblTotAju_sinDev.TabIndex = 4;
            this.lblTotAju_sinDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotAju_rebStu
            // 
            this.lblTotAju_rebStu.AutoSize = true;
            this.lblTotAju_rebStu.BackColor = System.Drawing.Color.LightGray;
            this.lblTotAju_rebStu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotAju_rebStu.Location = new System.Drawing.Point(102, 1);
            this.lblTotAju_rebStu.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotAju_rebStu.Name = "lblTotAju_rebStu";
            this.lblTotAju_rebStu.Size = new System.Drawing.Size(100, 23);
            this.lblTotAju_rebStu.TabIndex = 3;
            this.lblTotAju_rebStu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotales
            // 
            this.lblTotales.AutoSize = true;
            this.lblTotales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotales.Location = new System.Drawing.Point(1, 1);
            this.lblTotales.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new System.Drawing.Size(100, 23);
            this.lblTotales.TabIndex = 0;
            this.lblTotales.Text = "Total";
            this.lblTotales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotAju_conDev
            // 
            this.lblTotAju_conDev.AutoSize = true;
            this.lblTotAju_conDev.BackColor = System.Drawing.Color.LightGray;
            this.lblTotAju_conDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotAju_conDev.Location = new System.Drawing.Point(304, 1);
            this.lblTotAju_conDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotAju_conDev.Name = "lblTotAju_conDev";
            this.lblTotAju_conDev.Size = new System.Drawing.Size(100, 23);
            this.lblTotAju_conDev.TabIndex = 1;
            this.lblTotAju_conDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_08, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_07, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_06, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_05, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_03, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_04, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_02, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblGrilla_01, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(232, 59);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 120);
            this.tableLayoutPanel1.TabIndex = 38;
            // 
            // lblGrilla_08
            // 
            this.lblGrilla_08.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGrilla_08.Location = new System.Drawing.Point(499, 40);
            this.lblGrilla_08.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrilla_08.Name = "lblGrilla_08";
            this.tableLayoutPanel1.SetRowSpan(this.lblGrilla_08, 2);
            this.lblGrilla_08.Size = new System.Drawing.Size(97, 79);
            this.lblGrilla_08.TabIndex = 7;
            this.lblGrilla_08.Text = "ISFUT: rebaja de REX y suma de RLI";
            this.lblGrilla_08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_07
            // 
            this.lblGrilla_07.Location = new System.Drawing.Point(401, 79);
            this.lblGrilla_07.Name = "lblGrilla_07";
            this.lblGrilla_07.Size = new System.Drawing.Size(94, 38);
            this.lblGrilla_07.TabIndex = 6;
            this.lblGrilla_07.Text = "Con devolución";
            this.lblGrilla_07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_06
            // 
            this.lblGrilla_06.Location = new System.Drawing.Point(300, 79);
            this.lblGrilla_06.Name = "lblGrilla_06";
            this.lblGrilla_06.Size = new System.Drawing.Size(94, 40);
            this.lblGrilla_06.TabIndex = 5;
            this.lblGrilla_06.Text = "Sin devolución";
            this.lblGrilla_06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_05
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblGrilla_05, 2);
            this.lblGrilla_05.Location = new System.Drawing.Point(300, 40);
            this.lblGrilla_05.Name = "lblGrilla_05";
            this.lblGrilla_05.Size = new System.Drawing.Size(194, 38);
            this.lblGrilla_05.TabIndex = 4;
            this.lblGrilla_05.Text = "Rebaja al SAC al 31.12.2016";
            this.lblGrilla_05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_03
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblGrilla_03, 4);
            this.lblGrilla_03.Location = new System.Drawing.Point(196, 1);
            this.lblGrilla_03.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrilla_03.Name = "lblGrilla_03";
            this.lblGrilla_03.Size = new System.Drawing.Size(400, 38);
            this.lblGrilla_03.TabIndex = 3;
            this.lblGrilla_03.Text = "Ajustes al registro de renta empresarial al cierre del año";
            this.lblGrilla_03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_04
            // 
            this.lblGrilla_04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGrilla_04.Location = new System.Drawing.Point(196, 40);
            this.lblGrilla_04.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrilla_04.Name = "lblGrilla_04";
            this.tableLayoutPanel1.SetRowSpan(this.lblGrilla_04, 2);
            this.lblGrilla_04.Size = new System.Drawing.Size(100, 79);
            this.lblGrilla_04.TabIndex = 2;
            this.lblGrilla_04.Text = "Rebaja al STUT/RAI y suma al REX";
            this.lblGrilla_04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_02
            // 
            this.lblGrilla_02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGrilla_02.Location = new System.Drawing.Point(95, 1);
            this.lblGrilla_02.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrilla_02.Name = "lblGrilla_02";
            this.tableLayoutPanel1.SetRowSpan(this.lblGrilla_02, 3);
            this.lblGrilla_02.Size = new System.Drawing.Size(100, 118);
            this.lblGrilla_02.TabIndex = 1;
            this.lblGrilla_02.Text = "Fecha de Pago";
            this.lblGrilla_02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGrilla_01
            // 
            this.lblGrilla_01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGrilla_01.Location = new System.Drawing.Point(1, 1);
            this.lblGrilla_01.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrilla_01.Name = "lblGrilla_01";
            this.tableLayoutPanel1.SetRowSpan(this.lblGrilla_01, 3);
            this.lblGrilla_01.Size = new System.Drawing.Size(93, 118);
            this.lblGrilla_01.TabIndex = 0;
            this.lblGrilla_01.Text = "N°";
            this.lblGrilla_01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnVerInformeAjustes
            // 
            this.btnVerInformeAjustes.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerInformeAjustes.Location = new System.Drawing.Point(231, 22);
            this.btnVerInformeAjustes.Name = "btnVerInformeAjustes";
            this.btnVerInformeAjustes.Size = new System.Drawing.Size(138, 27);
            this.btnVerInformeAjustes.TabIndex = 37;
            this.btnVerInformeAjustes.Text = "VER INFORME";
            this.btnVerInformeAjustes.UseVisualStyleBackColor = true;
            this.btnVerInformeAjustes.Click += new System.EventHandler(this.btnVerInformeAjustes_Click);
            // 
            // dgvAjustes
            // 
            this.dgvAjustes.AllowUserToAddRows = false;
            this.dgvAjustes.AllowUserToDeleteRows = false;
            this.dgvAjustes.AllowUserToResizeColumns = false;
            this.dgvAjustes.AllowUserToResizeRows = false;
            this.dgvAjustes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAjustes.ColumnHeadersVisible = false;
            this.dgvAjustes.Location = new System.Drawing.Point(232, 180);
            this.dgvAjustes.Name = "dgvAjustes";
            this.dgvAjustes.RowHeadersVisible = false;
            this.dgvAjustes.RowHeadersWidth = 51;
            this.dgvAjustes.RowTemplate.Height = 24;
            this.dgvAjustes.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvAjustes.Size = new System.Drawing.Size(600, 38);
            this.dgvAjustes.TabIndex = 33;
            // 
            // FrmISFUT_CalculadoUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1089, 745);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Name = "FrmISFUT_CalculadoUsuario";
            this.Tag = "HR - Régimen A y D";
            this.Text = "PAGO DE ISFUT DE ACUERDO AL ARTÍCULO 25 TRANSITORIO DE LA LEY N° 21.210";
            this.Load += new System.EventHandler(this.FrmISFUT_CalculadoUsuario_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tblLayPanelTotDgvValores.ResumeLayout(false);
            this.tblLayPanelTotDgvValores.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tblLayPanelTotDgvAjustes.ResumeLayout(false);
            this.tblLayPanelTotDgvAjustes.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAjustes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tblLayPanelTotDgvAjustes;
        private System.Windows.Forms.Label lblTotAju_sumRli;
        private System.Windows.Forms.Label lblTotAju_sinDev;
        private System.Windows.Forms.Label lblTotAju_rebStu;
        private System.Windows.Forms.Label lblTotales;
        private System.Windows.Forms.Label lblTotAju_conDev;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblGrilla_08;
        private System.Windows.Forms.Label lblGrilla_07;
        private System.Windows.Forms.Label lblGrilla_06;
        private System.Windows.Forms.Label lblGrilla_05;
        private System.Windows.Forms.Label lblGrilla_03;
        private System.Windows.Forms.Label lblGrilla_04;
        private System.Windows.Forms.Label lblGrilla_02;
        private System.Windows.Forms.Label lblGrilla_01;
        private System.Windows.Forms.Button btnVerInformeAjustes;
        private System.Windows.Forms.DataGridView dgvAjustes;
        private System.Windows.Forms.TableLayoutPanel tblLayPanelTotDgvValores;
        private System.Windows.Forms.Label lblTotVal_basInc;
        private System.Windows.Forms.Label lblTotVal_sinDev;
        private System.Windows.Forms.Label lblTotVal_utiAco;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTotVal_conDev;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnVerInforme;
        private System.Windows.Forms.DataGridView dgvValores;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Label lblTotVal_isfPag;
        private System.Windows.Forms.Label lblTotVal_creIdp;
        private System.Windows.Forms.Label lblTotVal_isfTas;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
    }
}
