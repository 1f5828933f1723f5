namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmRetencionIARegB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource10 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource11 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource12 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource13 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource14 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource15 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource16 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRetencionIARegB));
            this.RetencionF50DtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.RetencionIARegAGastosRechazadosDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tcRetencionF50 = new System.Windows.Forms.TabControl();
            this.tabRetF50 = new System.Windows.Forms.TabPage();
            this.btnIngresoRetencion = new System.Windows.Forms.Button();
            this.rvRetF50Oficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfiRetF50 = new System.Windows.Forms.Button();
            this.rvBorradorRetF50 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rvOficialResumenF50 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnEmitirOficialResumen = new System.Windows.Forms.Button();
            this.rvBorradorResumenF50 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rvOficialCredIndebido = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnEmitirOficialIndeb = new System.Windows.Forms.Button();
            this.rvBorradorCredIndebido = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rvRetGastosRechOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRetGastosRech = new System.Windows.Forms.Button();
            this.rvRetGastosRech = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPageRenLibRetIA = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionF50DtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegAGastosRechazadosDtoBindingSource)).BeginInit();
            this.tcRetencionF50.SuspendLayout();
            this.tabRetF50.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // RetencionF50DtoBindingSource
            // 
            this.RetencionF50DtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RetencionF50Dto);
            // 
            // RetencionIARegAGastosRechazadosDtoBindingSource
            // 
            this.RetencionIARegAGastosRechazadosDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RetencionIARegAGastosRechazadosDto);
            // 
            // tcRetencionF50
            // 
            this.tcRetencionF50.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcRetencionF50.Controls.Add(this.tabPageRenLibRetIA);
            this.tcRetencionF50.Controls.Add(this.tabRetF50);
            this.tcRetencionF50.Controls.Add(this.tabPage1);
            this.tcRetencionF50.Controls.Add(this.tabPage2);
            this.tcRetencionF50.Controls.Add(this.tabPage3);
            this.tcRetencionF50.Location = new System.Drawing.Point(16, 15);
            this.tcRetencionF50.Margin = new System.Windows.Forms.Padding(4);
            this.tcRetencionF50.Name = "tcRetencionF50";
            this.tcRetencionF50.SelectedIndex = 0;
            this.tcRetencionF50.Size = new System.Drawing.Size(1520, 729);
            this.tcRetencionF50.TabIndex = 1;
            // 
            // tabRetF50
            // 
            this.tabRetF50.Controls.Add(this.btnIngresoRetencion);
            this.tabRetF50.Controls.Add(this.rvRetF50Oficial);
            this.tabRetF50.Controls.Add(this.btnRepOfiRetF50);
            this.tabRetF50.Controls.Add(this.rvBorradorRetF50);
            this.tabRetF50.Location = new System.Drawing.Point(4, 25);
            this.tabRetF50.Margin = new System.Windows.Forms.Padding(4);
            this.tabRetF50.Name = "tabRetF50";
            this.tabRetF50.Padding = new System.Windows.Forms.Padding(4);
            this.tabRetF50.Size = new System.Drawing.Size(1512, 700);
            this.tabRetF50.TabIndex = 1;
            this.tabRetF50.Text = "Retención F50";
            this.tabRetF50.UseVisualStyleBackColor = true;
            this.tabRetF50.Enter += new System.EventHandler(this.tabRetF50_Enter);
            // 
            // btnIngresoRetencion
            // 
            this.btnIngresoRetencion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIngresoRetencion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIngresoRetencion.Location = new System.Drawing.Point(1177, 7);
            this.btnIngresoRetencion.Margin = new System.Windows.Forms.Padding(4);
            this.btnIngresoRetencion.Name = "btnIngresoRetencion";
            this.btnIngresoRetencion.Size = new System.Drawing.Size(233, 28);
            this.btnIngresoRetencion.TabIndex = 85;
            this.btnIngresoRetencion.Text = "INGRESO RETENCION";
            this.btnIngresoRetencion.UseVisualStyleBackColor = true;
            this.btnIngresoRetencion.Visible = false;
            this.btnIngresoRetencion.Click += new System.EventHandler(this.btnIngresoManual_Click);
            // 
            // rvRetF50Oficial
            // 
            this.rvRetF50Oficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvRetF50Oficial.DocumentMapWidth = 42;
            reportDataSource9.Name = "DtsRetencionF50";
            reportDataSource9.Value = this.RetencionF50DtoBindingSource;
            this.rvRetF50Oficial.LocalReport.DataSources.Add(reportDataSource9);
            this.rvRetF50Oficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBRetF50Ofi.rdlc";
            this.rvRetF50Oficial.Location = new System.Drawing.Point(940, 10);
            this.rvRetF50Oficial.Margin = new System.Windows.Forms.Padding(4);
            this.rvRetF50Oficial.Name = "rvRetF50Oficial";
            this.rvRetF50Oficial.ServerReport.BearerToken = null;
            this.rvRetF50Oficial.Size = new System.Drawing.Size(58, 23);
            this.rvRetF50Oficial.TabIndex = 84;
            this.rvRetF50Oficial.Visible = false;
            this.rvRetF50Oficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvRetF50Oficial_RenderingComplete);
            // 
            // btnRepOfiRetF50
            // 
            this.btnRepOfiRetF50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfiRetF50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfiRetF50.Location = new System.Drawing.Point(1005, 7);
            this.btnRepOfiRetF50.Margin = new System.Windows.Forms.Padding(4);
            this.btnRepOfiRetF50.Name = "btnRepOfiRetF50";
            this.btnRepOfiRetF50.Size = new System.Drawing.Size(164, 28);
            this.btnRepOfiRetF50.TabIndex = 83;
            this.btnRepOfiRetF50.Text = "EMITIR OFICIAL";
            this.btnRepOfiRetF50.UseVisualStyleBackColor = true;
            this.btnRepOfiRetF50.Click += new System.EventHandler(this.btnRepOfiRetF50_Click);
            // 
            // rvBorradorRetF50
            // 
            this.rvBorradorRetF50.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource10.Name = "DtsRetencionF50";
            reportDataSource10.Value = this.RetencionF50DtoBindingSource;
            this.rvBorradorRetF50.LocalReport.DataSources.Add(reportDataSource10);
            this.rvBorradorRetF50.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBRetF50.rdlc";
            this.rvBorradorRetF50.Location = new System.Drawing.Point(7, 43);
            this.rvBorradorRetF50.Margin = new System.Windows.Forms.Padding(4);
            this.rvBorradorRetF50.Name = "rvBorradorRetF50";
            this.rvBorradorRetF50.ServerReport.BearerToken = null;
            this.rvBorradorRetF50.ShowBackButton = false;
            this.rvBorradorRetF50.ShowFindControls = false;
            this.rvBorradorRetF50.ShowPageNavigationControls = false;
            this.rvBorradorRetF50.ShowRefreshButton = false;
            this.rvBorradorRetF50.ShowStopButton = false;
            this.rvBorradorRetF50.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorRetF50.TabIndex = 82;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rvOficialResumenF50);
            this.tabPage1.Controls.Add(this.btnEmitirOficialResumen);
            this.tabPage1.Controls.Add(this.rvBorradorResumenF50);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(1512, 700);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Resumen F50";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
            // 
            // rvOficialResumenF50
            // 
            this.rvOficialResumenF50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficialResumenF50.DocumentMapWidth = 42;
            reportDataSource11.Name = "DtsRetencionF50";
            reportDataSource11.Value = this.RetencionF50DtoBindingSource;
            this.rvOficialResumenF50.LocalReport.DataSources.Add(reportDataSource11);
            this.rvOficialResumenF50.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBResumenF50.rdlc";
            this.rvOficialResumenF50.Location = new System.Drawing.Point(1103, 10);
            this.rvOficialResumenF50.Margin = new System.Windows.Forms.Padding(4);
            this.rvOficialResumenF50.Name = "rvOficialResumenF50";
            this.rvOficialResumenF50.ServerReport.BearerToken = null;
            this.rvOficialResumenF50.Size = new System.Drawing.Size(58, 23);
            this.rvOficialResumenF50.TabIndex = 87;
            this.rvOficialResumenF50.Visible = false;
            this.rvOficialResumenF50.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficialResumenF50_RenderingComplete);
            // 
            // btnEmitirOficialResumen
            // 
            this.btnEmitirOficialResumen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmitirOficialResumen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmitirOficialResumen.Location = new System.Drawing.Point(1168, 7);
            this.btnEmitirOficialResumen.Margin = new System.Windows.Forms.Padding(4);
            this.btnEmitirOficialResumen.Name = "btnEmitirOficialResumen";
            this.btnEmitirOficialResumen.Size = new System.Drawing.Size(164, 28);
            this.btnEmitirOficialResumen.TabIndex = 86;
            this.btnEmitirOficialResumen.Text = "EMITIR OFICIAL";
            this.btnEmitirOficialResumen.UseVisualStyleBackColor = true;
            this.btnEmitirOficialResumen.Click += new System.EventHandler(this.btnEmitirOficialResumen_Click);
            // 
            // rvBorradorResumenF50
            // 
            this.rvBorradorResumenF50.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource12.Name = "DtsRetencionF50";
            reportDataSource12.Value = this.RetencionF50DtoBindingSource;
            this.rvBorradorResumenF50.LocalReport.DataSources.Add(reportDataSource12);
            this.rvBorradorResumenF50.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBResumenF50.rdlc";
            this.rvBorradorResumenF50.Location = new System.Drawing.Point(7, 43);
            this.rvBorradorResumenF50.Margin = new System.Windows.Forms.Padding(4);
            this.rvBorradorResumenF50.Name = "rvBorradorResumenF50";
            this.rvBorradorResumenF50.ServerReport.BearerToken = null;
            this.rvBorradorResumenF50.ShowBackButton = false;
            this.rvBorradorResumenF50.ShowFindControls = false;
            this.rvBorradorResumenF50.ShowPageNavigationControls = false;
            this.rvBorradorResumenF50.ShowRefreshButton = false;
            this.rvBorradorResumenF50.ShowStopButton = false;
            this.rvBorradorResumenF50.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorResumenF50.TabIndex = 85;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.rvOficialCredIndebido);
            this.tabPage2.Controls.Add(this.btnEmitirOficialIndeb);
            this.tabPage2.Controls.Add(this.rvBorradorCredIndebido);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(1512, 700);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "Diferencia de IA por Crédito IDPC Indebido";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            // 
            // rvOficialCredIndebido
            // 
            this.rvOficialCredIndebido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficialCredIndebido.DocumentMapWidth = 42;
            reportDataSource13.Name = "DsDiferenciaIA";
            reportDataSource13.Value = this.RetencionF50DtoBindingSource;
            this.rvOficialCredIndebido.LocalReport.DataSources.Add(reportDataSource13);
            this.rvOficialCredIndebido.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBDifIAOficial.r" +
    "dlc";
            this.rvOficialCredIndebido.Location = new System.Drawing.Point(1103, 10);
            this.rvOficialCredIndebido.Margin = new System.Windows.Forms.Padding(4);
            this.rvOficialCredIndebido.Name = "rvOficialCredIndebido";
            this.rvOficialCredIndebido.ServerReport.BearerToken = null;
            this.rvOficialCredIndebido.Size = new System.Drawing.Size(58, 23);
            this.rvOficialCredIndebido.TabIndex = 90;
            this.rvOficialCredIndebido.Visible = false;
            this.rvOficialCredIndebido.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficialCredIndebido_RenderingComplete);
            // 
            // btnEmitirOficialIndeb
            // 
            this.btnEmitirOficialIndeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmitirOficialIndeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmitirOficialIndeb.Location = new System.Drawing.Point(1168, 7);
            this.btnEmitirOficialIndeb.Margin = new System.Windows.Forms.Padding(4);
            this.btnEmitirOficialIndeb.Name = "btnEmitirOficialIndeb";
            this.btnEmitirOficialIndeb.Size = new System.Drawing.Size(164, 28);
            this.btnEmitirOficialIndeb.TabIndex = 89;
            this.btnEmitirOficialIndeb.Text = "EMITIR OFICIAL";
            this.btnEmitirOficialIndeb.UseVisualStyleBackColor = true;
            this.btnEmitirOficialIndeb.Click += new System.EventHandler(this.btnEmitirOficialIndeb_Click);
            // 
            // rvBorradorCredIndebido
            // 
            this.rvBorradorCredIndebido.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource14.Name = "DsDiferenciaIA";
            reportDataSource14.Value = this.RetencionF50DtoBindingSource;
            this.rvBorradorCredIndebido.LocalReport.DataSources.Add(reportDataSource14);
            this.rvBorradorCredIndebido.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBDifIA.rdlc";
            this.rvBorradorCredIndebido.Location = new System.Drawing.Point(7, 43);
            this.rvBorradorCredIndebido.Margin = new System.Windows.Forms.Padding(4);
            this.rvBorradorCredIndebido.Name = "rvBorradorCredIndebido";
            this.rvBorradorCredIndebido.ServerReport.BearerToken = null;
            this.rvBorradorCredIndebido.ShowBackButton = false;
            this.rvBorradorCredIndebido.ShowFindControls = false;
            this.rvBorradorCredIndebido.ShowPageNavigationControls = false;
            this.rvBorradorCredIndebido.ShowRefreshButton = false;
            this.rvBorradorCredIndebido.ShowStopButton = false;
            this.rvBorradorCredIndebido.Size = new System.Drawing.Size(1497, 646);
            this.rvBorradorCredIndebido.TabIndex = 88;
            this.rvBorradorCredIndebido.Load += new System.EventHandler(this.rvBorradorCredIndebido_Load);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rvRetGastosRechOficial);
            this.tabPage3.Controls.Add(this.btnRetGastosRech);
            this.tabPage3.Controls.Add(this.rvRetGastosRech);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage3.Size = new System.Drawing.Size(1512, 700);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.Text = "Retención sobre partidas inc. 3°, Art 21 LIR";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Enter += new System.EventHandler(this.tabPage3_Enter);
            // 
            // rvRetGastosRechOficial
            // 
            this.rvRetGastosRechOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvRetGastosRechOficial.DocumentMapWidth = 42;
            reportDataSource15.Name = "dtsGastosRechazados";
            reportDataSource15.Value = this.RetencionIARegAGastosRechazadosDtoBindingSource;
            this.rvRetGastosRechOficial.LocalReport.DataSources.Add(reportDataSource15);
            this.rvRetGastosRechOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBGastRech.rdlc" +
    "";
            this.rvRetGastosRechOficial.Location = new System.Drawing.Point(1103, 10);
            this.rvRetGastosRechOficial.Margin = new System.Windows.Forms.Padding(4);
            this.rvRetGastosRechOficial.Name = "rvRetGastosRechOficial";
            this.rvRetGastosRechOficial.ServerReport.BearerToken = null;
            this.rvRetGastosRechOficial.Size = new System.Drawing.Size(58, 23);
            this.rvRetGastosRechOficial.TabIndex = 93;
            this.rvRetGastosRechOficial.Visible = false;
            this.rvRetGastosRechOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvRetGastosRechOficial_RenderingComplete);
            // 
            // btnRetGastosRech
            // 
            this.btnRetGastosRech.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetGastosRech.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetGastosRech.Location = new System.Drawing.Point(1168, 7);
            this.btnRetGastosRech.Margin = new System.Windows.Forms.Padding(4);
            this.btnRetGastosRech.Name = "btnRetGastosRech";
            this.btnRetGastosRech.Size = new System.Drawing.Size(164, 28);
            this.btnRetGastosRech.TabIndex = 92;
            this.btnRetGastosRech.Text = "EMITIR OFICIAL";
            this.btnRetGastosRech.UseVisualStyleBackColor = true;
            this.btnRetGastosRech.Click += new System.EventHandler(this.btnRetGastosRech_Click);
            // 
            // rvRetGastosRech
            // 
            this.rvRetGastosRech.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource16.Name = "dtsGastosRechazados";
            reportDataSource16.Value = this.RetencionIARegAGastosRechazadosDtoBindingSource;
            this.rvRetGastosRech.LocalReport.DataSources.Add(reportDataSource16);
            this.rvRetGastosRech.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.General.RetencionIARegBGastRech.rdlc" +
    "";
            this.rvRetGastosRech.Location = new System.Drawing.Point(7, 43);
            this.rvRetGastosRech.Margin = new System.Windows.Forms.Padding(4);
            this.rvRetGastosRech.Name = "rvRetGastosRech";
            this.rvRetGastosRech.ServerReport.BearerToken = null;
            this.rvRetGastosRech.ShowBackButton = false;
            this.rvRetGastosRech.ShowFindControls = false;
            this.rvRetGastosRech.ShowPageNavigationControls = false;
            this.rvRetGastosRech.ShowRefreshButton = false;
            this.rvRetGastosRech.ShowStopButton = false;
            this.rvRetGastosRech.Size = new System.Drawing.Size(1497, 646);
            this.rvRetGastosRech.TabIndex = 91;
            this.rvRetGastosRech.Enter += new System.EventHandler(this.tabPage3_Enter);
            // 
            // tabPageRenLibRetIA
            // 
            this.tabPageRenLibRetIA.Location = new System.Drawing.Point(4, 25);
            this.tabPageRenLibRetIA.Name = "tabPageRenLibRetIA";
            this.tabPageRenLibRetIA.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRenLibRetIA.Size = new System.Drawing.Size(1512, 700);
            this.tabPageRenLibRetIA.TabIndex = 5;
            this.tabPageRenLibRetIA.Text = "Rentas liberadas de retención IA";
            this.tabPageRenLibRetIA.UseVisualStyleBackColor = true;
            this.tabPageRenLibRetIA.Enter += new System.EventHandler(this.tabPageRenLibRetIA_Enter);
            // 
            // FrmRetencionIARegB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1552, 758);
            this.Controls.Add(this.tcRetencionF50);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmRetencionIARegB";
            this.Tag = "HR - Régimen A y D";
            this.Text = "Retención de Impuesto Adicional";
            this.Load += new System.EventHandler(this.FrmRetencionIARegB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RetencionF50DtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetencionIARegAGastosRechazadosDtoBindingSource)).EndInit();
            this.tcRetencionF50.ResumeLayout(false);
            this.tabRetF50.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.BindingSource RetencionF50DtoBindingSource;
        private System.Windows.Forms.TabPage tabPage1;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficialResumenF50;
        private System.Windows.Forms.Button btnEmitirOficialResumen;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorResumenF50;
        #region Ficha 2 de las pestañas
        private System.Windows.Forms.TabPage tabRetF50;
        private System.Windows.Forms.Button btnIngresoRetencion;
        private Microsoft.Reporting.WinForms.ReportViewer rvRetF50Oficial;
        private System.Windows.Forms.Button btnRepOfiRetF50;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorRetF50;
        #endregion

        private System.Windows.Forms.TabControl tcRetencionF50;
        private System.Windows.Forms.TabPage tabPage2;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficialCredIndebido;
        private System.Windows.Forms.Button btnEmitirOficialIndeb;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorradorCredIndebido;
        private System.Windows.Forms.TabPage tabPage3;
        private Microsoft.Reporting.WinForms.ReportViewer rvRetGastosRechOficial;
        private System.Windows.Forms.Button btnRetGastosRech;
        private Microsoft.Reporting.WinForms.ReportViewer rvRetGastosRech;
        private System.Windows.Forms.BindingSource RetencionIARegAGastosRechazadosDtoBindingSource;
        private System.Windows.Forms.TabPage tabPageRenLibRetIA;
    }
}
