namespace CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones
{
    partial class FrmDistDividendo
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.BtnEliminar = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotMontoHist = new System.Windows.Forms.Label();
            this.lblTotMontoAct = new System.Windows.Forms.Label();
            this.BtnNuevo = new System.Windows.Forms.Button();
            this.BtnGuardar = new System.Windows.Forms.Button();
            this.dgDistDividendo = new System.Windows.Forms.DataGridView();
            this.dsDistDividendo = new System.Windows.Forms.BindingSource(this.components);
            this.ucHelpPlantilla1 = new CL.CyvaVio.HyperRenta.Win.UControls.UCHelpPlantilla("https://soporte.example:3333/knowledge/1629384173490.xlsx");
            this.cmdImportar = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkManual = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotMontoHistAcc = new System.Windows.Forms.Label();
            this.lblTotMontoActAcc = new System.Windows.Forms.Label();
            this.dgDistAccionista = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rutAccFormatDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreAccDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CantAccionesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoAccionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoHistDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoActDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsDistAccionista = new System.Windows.Forms.BindingSource(this.components);
            this.gbBienes = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnEliminarBienes = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotMontoBienes = new System.Windows.Forms.Label();
            this.BtnNuevoBienes = new System.Windows.Forms.Button();
            this.BtnGuardarBienes = new System.Windows.Forms.Button();
            this.dgEjecBienes = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fechaDataGridViewTextBoxColumn1 = new CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn(typeof(CL.CyvaVio.HyperRenta.Win.Extension.CalendarCell));
            this.rutStrIngresoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoConceptoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.comboBoxConcepto = new System.Windows.Forms.BindingSource(this.components);
            this.montoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsEjecucionBienes = new System.Windows.Forms.BindingSource(this.components);
            this.chkEjecBienes = new System.Windows.Forms.CheckBox();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fechaDataGridViewTextBoxColumn = new CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn(typeof(CL.CyvaVio.HyperRenta.Win.Extension.CalendarCell));
            this.numeroDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serieDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totAccionesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoAccionesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoGlbHistDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.montoActDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imputarIsfutDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDistDividendo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDistDividendo)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDistAccionista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDistAccionista)).BeginInit();
            this.gbBienes.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEjecBienes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConcepto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsEjecucionBienes)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.BtnEliminar);
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Controls.Add(this.BtnNuevo);
            this.groupBox1.Controls.Add(this.BtnGuardar);
            this.groupBox1.Controls.Add(this.dgDistDividendo);
            this.groupBox1.Location = new System.Drawing.Point(1, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(653, 250);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dividendos distribuidos durante el año";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(370, 39);
            this.label2.TabIndex = 47;
            this.label2.Text = "Recuerde que el SII posee la facultad de revisar la distribución \r\nde utilidades e" +
    "n forma desproporcionada de acuerdo a los \r\narticulos 14 letra A) N° 9 LIR y 39" +
    " transitorio de la Ley 21.210.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(372, 200);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(44, 13);
            this.label32.TabIndex = 46;
            this.label32.Text = "Total :";
            // 
            // BtnEliminar
            // 
            this.BtnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEliminar.Location = new System.Drawing.Point(409, 221);
            this.BtnEliminar.Name = "BtnEliminar";
            this.BtnEliminar.Size = new System.Drawing.Size(75, 23);
            this.BtnEliminar.TabIndex = 5;
            this.BtnEliminar.Text = "Eliminar";
            this.BtnEliminar.UseVisualStyleBackColor = true;
            this.BtnEliminar.Click += new System.EventHandler(this.BtnEliminar_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tableLayoutPanel3.Controls.Add(this.lblTotMontoHist, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblTotMontoAct, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(419, 197);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(173, 19);
            this.tableLayoutPanel3.TabIndex = 45;
            // 
            // lblTotMontoHist
            // 
            this.lblTotMontoHist.BackColor = System.Drawing.Color.White;
            this.lblTotMontoHist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotMontoHist.Location = new System.Drawing.Point(1, 1);
            this.lblTotMontoHist.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotMontoHist.Name = "lblTotMontoHist";
            this.lblTotMontoHist.Size = new System.Drawing.Size(85, 17);
            this.lblTotMontoHist.TabIndex = 6;
            this.lblTotMontoHist.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotMontoAct
            // 
            this.lblTotMontoAct.BackColor = System.Drawing.Color.White;
            this.lblTotMontoAct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotMontoAct.Location = new System.Drawing.Point(87, 1);
            this.lblTotMontoAct.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotMontoAct.Name = "lblTotMontoAct";
            this.lblTotMontoAct.Size = new System.Drawing.Size(85, 17);
            this.lblTotMontoAct.TabIndex = 2;
            this.lblTotMontoAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BtnNuevo
            // 
            this.BtnNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNuevo.Location = new System.Drawing.Point(490, 221);
            this.BtnNuevo.Name = "BtnNuevo";
            this.BtnNuevo.Size = new System.Drawing.Size(75, 23);
            this.BtnNuevo.TabIndex = 6;
            this.BtnNuevo.Text = "Nuevo";
            this.BtnNuevo.UseVisualStyleBackColor = true;
            this.BtnNuevo.Click += new System.EventHandler(this.BtnNuevo_Click);
            // 
            // BtnGuardar
            // 
            this.BtnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnGuardar.Location = new System.Drawing.Point(571, 221);
            this.BtnGuardar.Name = "BtnGuardar";
            this.BtnGuardar.Size = new System.Drawing.Size(75, 23);
            this.BtnGuardar.TabIndex = 7;
            this.BtnGuardar.Text = "Guardar";
            this.BtnGuardar.UseVisualStyleBackColor = true;
            this.BtnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // 
            // dgDistDividendo
            // 
            this.dgDistDividendo.AllowUserToAddRows = false;
            this.dgDistDividendo.AllowUserToDeleteRows = false;
            this.dgDistDividendo.AllowUserToResizeColumns = false;
            this.dgDistDividendo.AllowUserToResizeRows = false;
            this.dgDistDividendo.AutoGenerateColumns = false;
            this.dgDistDividendo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgDistDividendo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDistDividendo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.fechaDataGridViewTextBoxColumn,
            this.numeroDataGridViewTextBoxColumn,
            this.serieDataGridViewTextBoxColumn,
            this.totAccionesDataGridViewTextBoxColumn,
            this.montoAccionesDataGridViewTextBoxColumn,
            this.montoGlbHistDataGridViewTextBoxColumn,
            this.montoActDataGridViewTextBoxColumn,
            this.imputarIsfutDataGridViewCheckBoxColumn});
            this.dgDistDividendo.DataSource = this.dsDistDividendo;
            this.dgDistDividendo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgDistDividendo.Location = new System.Drawing.Point(5, 20);
            this.dgDistDividendo.MultiSelect = false;
            this.dgDistDividendo.Name = "dgDistDividendo";
            this.dgDistDividendo.RowHeadersWidth = 26;
            this.dgDistDividendo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgDistDividendo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgDistDividendo.Size = new System.Drawing.Size(642, 178);
            this.dgDistDividendo.TabIndex = 0;
            this.dgDistDividendo.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDistDividendo_CellValidated);
            this.dgDistDividendo.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgDistDividendo_CellValidating);
            this.dgDistDividendo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDistDividendo_CellValueChanged);
            this.dgDistDividendo.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgDistDividendo_DataBindingComplete);
            this.dgDistDividendo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDistDividendo_EditingControlShowing);
            this.dgDistDividendo.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDistDividendo_RowEnter);
            this.dgDistDividendo.Enter += new System.EventHandler(this.dgDistDividendo_Enter);
            // 
            // dsDistDividendo
            // 
            this.dsDistDividendo.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.DividendoGeneralDto);
            // 
            // ucHelpPlantilla1
            // 
            this.ucHelpPlantilla1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucHelpPlantilla1.Location = new System.Drawing.Point(344, 24);
            this.ucHelpPlantilla1.Name = "ucHelpPlantilla1";
            this.ucHelpPlantilla1.Size = new System.Drawing.Size(38, 16);
            this.ucHelpPlantilla1.TabIndex = 49;
            // 
            // cmdImportar
            // 
            this.cmdImportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdImportar.ForeColor = System.Drawing.Color.Black;
            this.cmdImportar.Location = new System.Drawing.Point(385, 11);
            this.cmdImportar.Name = "cmdImportar";
            this.cmdImportar.Size = new System.Drawing.Size(99, 40);
            this.cmdImportar.TabIndex = 48;
            this.cmdImportar.Text = "Capturar Archivo Dividendos";
            this.cmdImportar.UseVisualStyleBackColor = false;
            this.cmdImportar.Click += new System.EventHandler(this.cmdImportar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.ucHelpPlantilla1);
            this.groupBox2.Controls.Add(this.cmdImportar);
            this.groupBox2.Controls.Add(this.chkManual);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Controls.Add(this.dgDistAccionista);
            this.groupBox2.Location = new System.Drawing.Point(653, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(488, 494);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Accionistas a la fecha de distribución del dividendo";
            // 
            // chkManual
            // 
            this.chkManual.AutoSize = true;
            this.chkManual.Location = new System.Drawing.Point(219, 23);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(119, 17);
            this.chkManual.TabIndex = 49;
            this.chkManual.Text = "Distribución Manual";
            this.chkManual.UseVisualStyleBackColor = true;
            this.chkManual.CheckedChanged += new System.EventHandler(this.chkManual_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(264, 471);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Total :";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tableLayoutPanel1.Controls.Add(this.lblTotMontoHistAcc, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTotMontoActAcc, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(311, 468);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(173, 19);
            this.tableLayoutPanel1.TabIndex = 48;
            // 
            // lblTotMontoHistAcc
            // 
            this.lblTotMontoHistAcc.BackColor = System.Drawing.Color.White;
            this.lblTotMontoHistAcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotMontoHistAcc.Location = new System.Drawing.Point(1, 1);
            this.lblTotMontoHistAcc.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotMontoHistAcc.Name = "lblTotMontoHistAcc";
            this.lblTotMontoHistAcc.Size = new System.Drawing.Size(85, 17);
            this.lblTotMontoHistAcc.TabIndex = 6;
            this.lblTotMontoHistAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotMontoActAcc
            // 
            this.lblTotMontoActAcc.BackColor = System.Drawing.Color.White;
            this.lblTotMontoActAcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotMontoActAcc.Location = new System.Drawing.Point(87, 1);
            this.lblTotMontoActAcc.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotMontoActAcc.Name = "lblTotMontoActAcc";
            this.lblTotMontoActAcc.Size = new System.Drawing.Size(85, 17);
            this.lblTotMontoActAcc.TabIndex = 2;
            this.lblTotMontoActAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgDistAccionista
            // 
            this.dgDistAccionista.AllowUserToAddRows = false;
            this.dgDistAccionista.AllowUserToDeleteRows = false;
            this.dgDistAccionista.AllowUserToResizeColumns = false;
            this.dgDistAccionista.AllowUserToResizeRows = false;
            this.dgDistAccionista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDistAccionista.AutoGenerateColumns = false;
            this.dgDistAccionista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDistAccionista.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn1,
            this.rutAccFormatDataGridViewTextBoxColumn,
            this.nombreAccDataGridViewTextBoxColumn,
            this.CantAccionesDataGridViewTextBoxColumn,
            this.montoAccionDataGridViewTextBoxColumn,
            this.montoHistDataGridViewTextBoxColumn,
            this.montoActDataGridViewTextBoxColumn1});
            this.dgDistAccionista.DataSource = this.dsDistAccionista;
            this.dgDistAccionista.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgDistAccionista.Location = new System.Drawing.Point(5, 54);
            this.dgDistAccionista.MultiSelect = false;
            this.dgDistAccionista.Name = "dgDistAccionista";
            this.dgDistAccionista.RowHeadersVisible = false;
            this.dgDistAccionista.RowHeadersWidth = 26;
            this.dgDistAccionista.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgDistAccionista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgDistAccionista.Size = new System.Drawing.Size(479, 415);
            this.dgDistAccionista.TabIndex = 47;
            this.dgDistAccionista.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgDistAccionista_CellValidating);
            this.dgDistAccionista.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDistAccionista_CellValueChanged);
            this.dgDistAccionista.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgDistAccionista_DataBindingComplete);
            this.dgDistAccionista.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDistAccionista_EditingControlShowing);
            this.dgDistAccionista.Validated += new System.EventHandler(this.dgDistAccionista_Validated);
            // 
            // idDataGridViewTextBoxColumn1
            // 
            this.idDataGridViewTextBoxColumn1.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn1.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn1.Name = "idDataGridViewTextBoxColumn1";
            this.idDataGridViewTextBoxColumn1.Visible = false;
            // 
            // rutAccFormatDataGridViewTextBoxColumn
            // 
            this.rutAccFormatDataGridViewTextBoxColumn.DataPropertyName = "RutAccFormat";
            this.rutAccFormatDataGridViewTextBoxColumn.FillWeight = 72F;
            this.rutAccFormatDataGridViewTextBoxColumn.HeaderText = "RUT";
            this.rutAccFormatDataGridViewTextBoxColumn.MinimumWidth = 72;
            this.rutAccFormatDataGridViewTextBoxColumn.Name = "rutAccFormatDataGridViewTextBoxColumn";
            this.rutAccFormatDataGridViewTextBoxColumn.ReadOnly = true;
            this.rutAccFormatDataGridViewTextBoxColumn.Width = 72;
            // 
            // nombreAccDataGridViewTextBoxColumn
            // 
            this.nombreAccDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nombreAccDataGridViewTextBoxColumn.DataPropertyName = "NombreAcc";
            this.nombreAccDataGridViewTextBoxColumn.HeaderText = "Nombre";
            this.nombreAccDataGridViewTextBoxColumn.MinimumWidth = 80;
            this.nombreAccDataGridViewTextBoxColumn.Name = "nombreAccDataGridViewTextBoxColumn";
            this.nombreAccDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // CantAccionesDataGridViewTextBoxColumn
            // 
            this.CantAccionesDataGridViewTextBoxColumn.DataPropertyName = "CantAcciones";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            this.CantAccionesDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.CantAccionesDataGridViewTextBoxColumn.FillWeight = 74F;
            this.CantAccionesDataGridViewTextBoxColumn.HeaderText = "Nº Acciones";
            this.CantAccionesDataGridViewTextBoxColumn.MinimumWidth = 74;
            this.CantAccionesDataGridViewTextBoxColumn.Name = "CantAccionesDataGridViewTextBoxColumn";
            this.CantAccionesDataGridViewTextBoxColumn.ReadOnly = true;
            this.CantAccionesDataGridViewTextBoxColumn.Width = 74;
            // 
            // montoAccionDataGridViewTextBoxColumn
            // 
            this.montoAccionDataGridViewTextBoxColumn.DataPropertyName = "MontoAccion";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N4";
            this.montoAccionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.montoAccionDataGridViewTextBoxColumn.FillWeight = 78F;
            this.montoAccionDataGridViewTextBoxColumn.HeaderText = "Monto por Acción";
            this.montoAccionDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoAccionDataGridViewTextBoxColumn.MinimumWidth = 78;
            this.montoAccionDataGridViewTextBoxColumn.Name = "montoAccionDataGridViewTextBoxColumn";
            this.montoAccionDataGridViewTextBoxColumn.Width = 78;
            // 
            // montoHistDataGridViewTextBoxColumn
            // 
            this.montoHistDataGridViewTextBoxColumn.DataPropertyName = "MontoHist";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            this.montoHistDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.montoHistDataGridViewTextBoxColumn.FillWeight = 86F;
            this.montoHistDataGridViewTextBoxColumn.HeaderText = "Monto Div. Histórico";
            this.montoHistDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoHistDataGridViewTextBoxColumn.MinimumWidth = 86;
            this.montoHistDataGridViewTextBoxColumn.Name = "montoHistDataGridViewTextBoxColumn";
            this.montoHistDataGridViewTextBoxColumn.Width = 86;
            // 
            // montoActDataGridViewTextBoxColumn1
            // 
            this.montoActDataGridViewTextBoxColumn1.DataPropertyName = "MontoAct";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N0";
            this.montoActDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.montoActDataGridViewTextBoxColumn1.FillWeight = 86F;
            this.montoActDataGridViewTextBoxColumn1.HeaderText = "Monto Div. Actualizado";
            this.montoActDataGridViewTextBoxColumn1.MaxInputLength = 15;
            this.montoActDataGridViewTextBoxColumn1.MinimumWidth = 86;
            this.montoActDataGridViewTextBoxColumn1.Name = "montoActDataGridViewTextBoxColumn1";
            this.montoActDataGridViewTextBoxColumn1.ReadOnly = true;
            this.montoActDataGridViewTextBoxColumn1.Width = 86;
            // 
            // dsDistAccionista
            // 
            this.dsDistAccionista.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.DividendoAccionistaDto);
            // 
            // gbBienes
            // 
            this.gbBienes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbBienes.Controls.Add(this.label1);
            this.gbBienes.Controls.Add(this.BtnEliminarBienes);
            this.gbBienes.Controls.Add(this.tableLayoutPanel2);
            this.gbBienes.Controls.Add(this.BtnNuevoBienes);
            this.gbBienes.Controls.Add(this.BtnGuardarBienes);
            this.gbBienes.Controls.Add(this.dgEjecBienes);
            this.gbBienes.Location = new System.Drawing.Point(2, 276);
            this.gbBienes.Name = "gbBienes";
            this.gbBienes.Size = new System.Drawing.Size(652, 222);
            this.gbBienes.TabIndex = 47;
            this.gbBienes.TabStop = false;
            this.gbBienes.Text = "Prestamos y Ejecuciones de Bienes en Garantía";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(513, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Total :";
            // 
            // BtnEliminarBienes
            // 
            this.BtnEliminarBienes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEliminarBienes.Location = new System.Drawing.Point(408, 194);
            this.BtnEliminarBienes.Name = "BtnEliminarBienes";
            this.BtnEliminarBienes.Size = new System.Drawing.Size(75, 23);
            this.BtnEliminarBienes.TabIndex = 5;
            this.BtnEliminarBienes.Text = "Eliminar";
            this.BtnEliminarBienes.UseVisualStyleBackColor = true;
            this.BtnEliminarBienes.Click += new System.EventHandler(this.BtnEliminarBienes_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.lblTotMontoBienes, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(559, 170);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(87, 19);
            this.tableLayoutPanel2.TabIndex = 45;
            // 
            // lblTotMontoBienes
            // 
            this.lblTotMontoBienes.BackColor = System.Drawing.Color.White;
            this.lblTotMontoBienes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotMontoBienes.Location = new System.Drawing.Point(1, 1);
            this.lblTotMontoBienes.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotMontoBienes.Name = "lblTotMontoBienes";
            this.lblTotMontoBienes.Size = new System.Drawing.Size(85, 17);
            this.lblTotMontoBienes.TabIndex = 6;
            this.lblTotMontoBienes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BtnNuevoBienes
            // 
            this.BtnNuevoBienes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNuevoBienes.Location = new System.Drawing.Point(489, 194);
            this.BtnNuevoBienes.Name = "BtnNuevoBienes";
            this.BtnNuevoBienes.Size = new System.Drawing.Size(75, 23);
            this.BtnNuevoBienes.TabIndex = 6;
            this.BtnNuevoBienes.Text = "Nuevo";
            this.BtnNuevoBienes.UseVisualStyleBackColor = true;
            this.BtnNuevoBienes.Click += new System.EventHandler(this.BtnNuevoBienes_Click);
            // 
            // BtnGuardarBienes
            // 
            this.BtnGuardarBienes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnGuardarBienes.Location = new System.Drawing.Point(570, 194);
            this.BtnGuardarBienes.Name = "BtnGuardarBienes";
            this.BtnGuardarBienes.Size = new System.Drawing.Size(75, 23);
            this.BtnGuardarBienes.TabIndex = 7;
            this.BtnGuardarBienes.Text = "Guardar";
            this.BtnGuardarBienes.UseVisualStyleBackColor = true;
            this.BtnGuardarBienes.Click += new System.EventHandler(this.BtnGuardarBienes_Click);
            // 
            // dgEjecBienes
            // 
            this.dgEjecBienes.AllowUserToAddRows = false;
            this.dgEjecBienes.AllowUserToDeleteRows = false;
            this.dgEjecBienes.AllowUserToResizeColumns = false;
            this.dgEjecBienes.AllowUserToResizeRows = false;
            this.dgEjecBienes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgEjecBienes.AutoGenerateColumns = false;
            this.dgEjecBienes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgEjecBienes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn2,
            this.fechaDataGridViewTextBoxColumn1,
            this.rutStrIngresoDataGridViewTextBoxColumn,
            this.nombreDataGridViewTextBoxColumn,
            this.tipoConceptoDataGridViewTextBoxColumn,
            this.montoDataGridViewTextBoxColumn});
            this.dgEjecBienes.DataSource = this.dsEjecucionBienes;
            this.dgEjecBienes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgEjecBienes.Location = new System.Drawing.Point(5, 20);
            this.dgEjecBienes.MultiSelect = false;
            this.dgEjecBienes.Name = "dgEjecBienes";
            this.dgEjecBienes.RowHeadersWidth = 26;
            this.dgEjecBienes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgEjecBienes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgEjecBienes.Size = new System.Drawing.Size(641, 151);
            this.dgEjecBienes.TabIndex = 2;
            this.dgEjecBienes.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgEjecBienes_CellValidated);
            this.dgEjecBienes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgEjecBienes_CellValidating);
            this.dgEjecBienes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgEjecBienes_CellValueChanged);
            this.dgEjecBienes.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgEjecBienes_DataBindingComplete);
            this.dgEjecBienes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgEjecBienes_EditingControlShowing);
            this.dgEjecBienes.Enter += new System.EventHandler(this.dgEjecBienes_Enter);
            // 
            // idDataGridViewTextBoxColumn2
            // 
            this.idDataGridViewTextBoxColumn2.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn2.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn2.Name = "idDataGridViewTextBoxColumn2";
            this.idDataGridViewTextBoxColumn2.Visible = false;
            this.idDataGridViewTextBoxColumn2.Width = 10;
            // 
            // fechaDataGridViewTextBoxColumn1
            // 
            this.fechaDataGridViewTextBoxColumn1.DataPropertyName = "Fecha";
            this.fechaDataGridViewTextBoxColumn1.FillWeight = 78F;
            this.fechaDataGridViewTextBoxColumn1.HeaderText = "Fecha";
            this.fechaDataGridViewTextBoxColumn1.MinimumWidth = 78;
            this.fechaDataGridViewTextBoxColumn1.Name = "fechaDataGridViewTextBoxColumn1";
            this.fechaDataGridViewTextBoxColumn1.ReadOnly = true;
            this.fechaDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fechaDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.fechaDataGridViewTextBoxColumn1.Width = 78;
            // 
            // rutStrIngresoDataGridViewTextBoxColumn
            // 
            this.rutStrIngresoDataGridViewTextBoxColumn.DataPropertyName = "RutStrIngreso";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.rutStrIngresoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.rutStrIngresoDataGridViewTextBoxColumn.FillWeight = 80F;
            this.rutStrIngresoDataGridViewTextBoxColumn.HeaderText = "RUT";
            this.rutStrIngresoDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.rutStrIngresoDataGridViewTextBoxColumn.MinimumWidth = 80;
            this.rutStrIngresoDataGridViewTextBoxColumn.Name = "rutStrIngresoDataGridViewTextBoxColumn";
            this.rutStrIngresoDataGridViewTextBoxColumn.Width = 80;
            // 
            // nombreDataGridViewTextBoxColumn
            // 
            this.nombreDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nombreDataGridViewTextBoxColumn.DataPropertyName = "Nombre";
            this.nombreDataGridViewTextBoxColumn.FillWeight = 110F;
            this.nombreDataGridViewTextBoxColumn.HeaderText = "Accionista";
            this.nombreDataGridViewTextBoxColumn.MinimumWidth = 110;
            this.nombreDataGridViewTextBoxColumn.Name = "nombreDataGridViewTextBoxColumn";
            this.nombreDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // tipoConceptoDataGridViewTextBoxColumn
            // 
            this.tipoConceptoDataGridViewTextBoxColumn.DataPropertyName = "TipoConcepto";
            this.tipoConceptoDataGridViewTextBoxColumn.DataSource = this.comboBoxConcepto;
            this.tipoConceptoDataGridViewTextBoxColumn.DisplayMember = "Text";
            this.tipoConceptoDataGridViewTextBoxColumn.FillWeight = 130F;
            this.tipoConceptoDataGridViewTextBoxColumn.HeaderText = "Concepto";
            this.tipoConceptoDataGridViewTextBoxColumn.MinimumWidth = 130;
            this.tipoConceptoDataGridViewTextBoxColumn.Name = "tipoConceptoDataGridViewTextBoxColumn";
            this.tipoConceptoDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.tipoConceptoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.tipoConceptoDataGridViewTextBoxColumn.ValueMember = "Value";
            this.tipoConceptoDataGridViewTextBoxColumn.Width = 130;
            // 
            // comboBoxConcepto
            // 
            this.comboBoxConcepto.DataSource = typeof(CL.CyvaVio.HyperRenta.CrossCutting.ComboBoxItem);
            // 
            // montoDataGridViewTextBoxColumn
            // 
            this.montoDataGridViewTextBoxColumn.DataPropertyName = "Monto";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            this.montoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.montoDataGridViewTextBoxColumn.FillWeight = 86F;
            this.montoDataGridViewTextBoxColumn.HeaderText = "Monto";
            this.montoDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoDataGridViewTextBoxColumn.MinimumWidth = 86;
            this.montoDataGridViewTextBoxColumn.Name = "montoDataGridViewTextBoxColumn";
            this.montoDataGridViewTextBoxColumn.Width = 86;
            // 
            // dsEjecucionBienes
            // 
            this.dsEjecucionBienes.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.EjecucionBienesDto);
            // 
            // chkEjecBienes
            // 
            this.chkEjecBienes.AutoSize = true;
            this.chkEjecBienes.Location = new System.Drawing.Point(14, 257);
            this.chkEjecBienes.Name = "chkEjecBienes";
            this.chkEjecBienes.Size = new System.Drawing.Size(299, 17);
            this.chkEjecBienes.TabIndex = 50;
            this.chkEjecBienes.Text = "Registrar Préstamos y Ejecuciones de Bienes en Garantía";
            this.chkEjecBienes.UseVisualStyleBackColor = true;
            this.chkEjecBienes.CheckedChanged += new System.EventHandler(this.chkEjecBienes_CheckedChanged);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // fechaDataGridViewTextBoxColumn
            // 
            this.fechaDataGridViewTextBoxColumn.DataPropertyName = "Fecha";
            this.fechaDataGridViewTextBoxColumn.FillWeight = 76F;
            this.fechaDataGridViewTextBoxColumn.HeaderText = "Fecha";
            this.fechaDataGridViewTextBoxColumn.MinimumWidth = 76;
            this.fechaDataGridViewTextBoxColumn.Name = "fechaDataGridViewTextBoxColumn";
            this.fechaDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fechaDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // numeroDataGridViewTextBoxColumn
            // 
            this.numeroDataGridViewTextBoxColumn.DataPropertyName = "Numero";
            this.numeroDataGridViewTextBoxColumn.FillWeight = 77F;
            this.numeroDataGridViewTextBoxColumn.HeaderText = "Número";
            this.numeroDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.numeroDataGridViewTextBoxColumn.MinimumWidth = 77;
            this.numeroDataGridViewTextBoxColumn.Name = "numeroDataGridViewTextBoxColumn";
            // 
            // serieDataGridViewTextBoxColumn
            // 
            this.serieDataGridViewTextBoxColumn.DataPropertyName = "Serie";
            this.serieDataGridViewTextBoxColumn.FillWeight = 77F;
            this.serieDataGridViewTextBoxColumn.HeaderText = "Serie";
            this.serieDataGridViewTextBoxColumn.MaxInputLength = 30;
            this.serieDataGridViewTextBoxColumn.MinimumWidth = 74;
            this.serieDataGridViewTextBoxColumn.Name = "serieDataGridViewTextBoxColumn";
            // 
            // totAccionesDataGridViewTextBoxColumn
            // 
            this.totAccionesDataGridViewTextBoxColumn.DataPropertyName = "TotAcciones";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N0";
            this.totAccionesDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle13;
            this.totAccionesDataGridViewTextBoxColumn.FillWeight = 75F;
            this.totAccionesDataGridViewTextBoxColumn.HeaderText = "Total Acciones";
            this.totAccionesDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.totAccionesDataGridViewTextBoxColumn.MinimumWidth = 75;
            this.totAccionesDataGridViewTextBoxColumn.Name = "totAccionesDataGridViewTextBoxColumn";
            this.totAccionesDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // montoAccionesDataGridViewTextBoxColumn
            // 
            this.montoAccionesDataGridViewTextBoxColumn.DataPropertyName = "MontoAcciones";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N8";
            this.montoAccionesDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.montoAccionesDataGridViewTextBoxColumn.FillWeight = 84F;
            this.montoAccionesDataGridViewTextBoxColumn.HeaderText = "Monto por Acción";
            this.montoAccionesDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoAccionesDataGridViewTextBoxColumn.MinimumWidth = 84;
            this.montoAccionesDataGridViewTextBoxColumn.Name = "montoAccionesDataGridViewTextBoxColumn";
            // 
            // montoGlbHistDataGridViewTextBoxColumn
            // 
            this.montoGlbHistDataGridViewTextBoxColumn.DataPropertyName = "MontoGlbHist";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N0";
            this.montoGlbHistDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle15;
            this.montoGlbHistDataGridViewTextBoxColumn.FillWeight = 86F;
            this.montoGlbHistDataGridViewTextBoxColumn.HeaderText = "Monto Global Div. Histórico";
            this.montoGlbHistDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoGlbHistDataGridViewTextBoxColumn.MinimumWidth = 86;
            this.montoGlbHistDataGridViewTextBoxColumn.Name = "montoGlbHistDataGridViewTextBoxColumn";
            // 
            // montoActDataGridViewTextBoxColumn
            // 
            this.montoActDataGridViewTextBoxColumn.DataPropertyName = "MontoAct";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N0";
            this.montoActDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.montoActDataGridViewTextBoxColumn.FillWeight = 86F;
            this.montoActDataGridViewTextBoxColumn.HeaderText = "Monto Div. Actualizado";
            this.montoActDataGridViewTextBoxColumn.MaxInputLength = 15;
            this.montoActDataGridViewTextBoxColumn.MinimumWidth = 86;
            this.montoActDataGridViewTextBoxColumn.Name = "montoActDataGridViewTextBoxColumn";
            this.montoActDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // imputarIsfutDataGridViewCheckBoxColumn
            // 
            this.imputarIsfutDataGridViewCheckBoxColumn.DataPropertyName = "ImputarIsfut";
            this.imputarIsfutDataGridViewCheckBoxColumn.FillWeight = 53F;
            this.imputarIsfutDataGridViewCheckBoxColumn.HeaderText = "Imputar a REX Preferente";
            this.imputarIsfutDataGridViewCheckBoxColumn.MinimumWidth = 58;
            this.imputarIsfutDataGridViewCheckBoxColumn.Name = "imputarIsfutDataGridViewCheckBoxColumn";
            this.imputarIsfutDataGridViewCheckBoxColumn.ToolTipText = "Si marca consumirá en 1° lugar al REX ISFUT Ley 20.780 y 20.899, luego REX ISFUT " +
    "Ley 21.210/rentas antes 1984 y al final REX por excesos desproporcionados recibi" +
    "dos.";
            // 
            // FrmDistDividendo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1142, 500);
            this.Controls.Add(this.chkEjecBienes);
            this.Controls.Add(this.gbBienes);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmDistDividendo";
            this.Tag = "HR-RAB";
            this.Text = "FrmDistDividendo";
            this.Load += new System.EventHandler(this.FrmDistDividendo_Load);
            this.Shown += new System.EventHandler(this.FrmDistDividendo_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDistDividendo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDistDividendo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDistAccionista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDistAccionista)).EndInit();
            this.gbBienes.ResumeLayout(false);
            this.gbBienes.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEjecBienes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConcepto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsEjecucionBienes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button BtnEliminar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblTotMontoHist;
        private System.Windows.Forms.Label lblTotMontoAct;
        private System.Windows.Forms.Button BtnNuevo;
        private System.Windows.Forms.Button BtnGuardar;
        private System.Windows.Forms.DataGridView dgDistDividendo;
        private System.Windows.Forms.BindingSource dsDistDividendo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgDistAccionista;
        private System.Windows.Forms.BindingSource dsDistAccionista;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTotMontoHistAcc;
        private System.Windows.Forms.Label lblTotMontoActAcc;
        private System.Windows.Forms.CheckBox chkManual;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rutAccFormatDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombreAccDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CantAccionesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoAccionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoHistDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoActDataGridViewTextBoxColumn1;
        private System.Windows.Forms.GroupBox gbBienes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BtnEliminarBienes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblTotMontoBienes;
        private System.Windows.Forms.Button BtnNuevoBienes;
        private System.Windows.Forms.Button BtnGuardarBienes;
        private System.Windows.Forms.DataGridView dgEjecBienes;
        private System.Windows.Forms.BindingSource dsEjecucionBienes;
        private System.Windows.Forms.CheckBox chkEjecBienes;
        private System.Windows.Forms.BindingSource comboBoxConcepto;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn2;
        private Extension.DataGridViewTextCalendarColumn fechaDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rutStrIngresoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombreDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn tipoConceptoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private Extension.DataGridViewTextCalendarColumn fechaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn numeroDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serieDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn totAccionesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoAccionesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoGlbHistDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn montoActDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn imputarIsfutDataGridViewCheckBoxColumn;
        private System.Windows.Forms.Button cmdImportar;
        private UControls.UCHelpPlantilla ucHelpPlantilla1;
        private System.Windows.Forms.Label label2;
    }
}
