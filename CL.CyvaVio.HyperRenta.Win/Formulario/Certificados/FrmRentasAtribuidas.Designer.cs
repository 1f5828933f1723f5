namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmRentasAtribuidas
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource6 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRentasAtribuidas));
            this.SocioAccionistaAnexoDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DeterRentaLiquidaAnexoDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.InfoRtaAtribDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rentasAtribuidasPropiasDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbcRentas = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rptDeterminacionRLI = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtCantidadCuatro = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto();
            this.txtCantidadTres = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto();
            this.txtCantidadDos = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto();
            this.txtCantidadUno = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto();
            this.btnVerInforme = new System.Windows.Forms.Button();
            this.rptRentas = new Microsoft.Reporting.WinForms.ReportViewer();
            this.lblTituloCh = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rptRentasSociosAccionistas = new Microsoft.Reporting.WinForms.ReportViewer();
            this.rentasAtribuidasDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rentasAtribuidasDtoBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.rentasAtribuidasTercerosDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rptRentasAtribuidasOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnImpOficial = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SocioAccionistaAnexoDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeterRentaLiquidaAnexoDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoRtaAtribDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasPropiasDtoBindingSource)).BeginInit();
            this.tbcRentas.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasDtoBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasTercerosDtoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // SocioAccionistaAnexoDtoBindingSource
            // 
            this.SocioAccionistaAnexoDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.SocioAccionistaAnexoDto);
            // 
            // DeterRentaLiquidaAnexoDtoBindingSource
            // 
            this.DeterRentaLiquidaAnexoDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.DeterRentaLiquidaAnexoDto);
            // 
            // InfoRtaAtribDtoBindingSource
            // 
            this.InfoRtaAtribDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.InfoRtaAtribDto);
            // 
            // rentasAtribuidasPropiasDtoBindingSource
            // 
            this.rentasAtribuidasPropiasDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RentasAtribuidasPropiasDto);
            // 
            // tbcRentas
            // 
            this.tbcRentas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbcRentas.Controls.Add(this.tabPage1);
            this.tbcRentas.Controls.Add(this.tabPage2);
            this.tbcRentas.Controls.Add(this.tabPage3);
            this.tbcRentas.Location = new System.Drawing.Point(16, 41);
            this.tbcRentas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbcRentas.Name = "tbcRentas";
            this.tbcRentas.SelectedIndex = 0;
            this.tbcRentas.Size = new System.Drawing.Size(1705, 706);
            this.tbcRentas.TabIndex = 15;
            this.tbcRentas.SelectedIndexChanged += new System.EventHandler(this.tbcRentas_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rptDeterminacionRLI);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage1.Size = new System.Drawing.Size(1697, 677);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Determinación RLI";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // rptDeterminacionRLI
            // 
            this.rptDeterminacionRLI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptDeterminacionRLI.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.Anexo3.rdlc";
            this.rptDeterminacionRLI.Location = new System.Drawing.Point(0, 7);
            this.rptDeterminacionRLI.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rptDeterminacionRLI.Name = "rptDeterminacionRLI";
            this.rptDeterminacionRLI.ServerReport.BearerToken = null;
            this.rptDeterminacionRLI.ShowBackButton = false;
            this.rptDeterminacionRLI.ShowFindControls = false;
            this.rptDeterminacionRLI.ShowPageNavigationControls = false;
            this.rptDeterminacionRLI.ShowRefreshButton = false;
            this.rptDeterminacionRLI.ShowStopButton = false;
            this.rptDeterminacionRLI.Size = new System.Drawing.Size(1694, 659);
            this.rptDeterminacionRLI.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtCantidadCuatro);
            this.tabPage2.Controls.Add(this.txtCantidadTres);
            this.tabPage2.Controls.Add(this.txtCantidadDos);
            this.tabPage2.Controls.Add(this.txtCantidadUno);
            this.tabPage2.Controls.Add(this.btnVerInforme);
            this.tabPage2.Controls.Add(this.rptRentas);
            this.tabPage2.Controls.Add(this.lblTituloCh);
            this.tabPage2.Controls.Add(this.lblTitulo);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage2.Size = new System.Drawing.Size(1697, 677);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Rentas Atribuidas(Propia/Terceros)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtCantidadCuatro
            // 
            this.txtCantidadCuatro.ErrorProvider = null;
            this.txtCantidadCuatro.Location = new System.Drawing.Point(600, 39);
            this.txtCantidadCuatro.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCantidadCuatro.Name = "txtCantidadCuatro";
            this.txtCantidadCuatro.Size = new System.Drawing.Size(132, 22);
            this.txtCantidadCuatro.TabIndex = 30;
            this.txtCantidadCuatro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidadCuatro.Value = ((long)(0));
            this.txtCantidadCuatro.Visible = false;
            // 
            // txtCantidadTres
            // 
            this.txtCantidadTres.ErrorProvider = null;
            this.txtCantidadTres.Location = new System.Drawing.Point(457, 39);
            this.txtCantidadTres.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCantidadTres.Name = "txtCantidadTres";
            this.txtCantidadTres.Size = new System.Drawing.Size(132, 22);
            this.txtCantidadTres.TabIndex = 29;
            this.txtCantidadTres.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidadTres.Value = ((long)(0));
            this.txtCantidadTres.Visible = false;
            // 
            // txtCantidadDos
            // 
            this.txtCantidadDos.ErrorProvider = null;
            this.txtCantidadDos.Location = new System.Drawing.Point(315, 39);
            this.txtCantidadDos.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCantidadDos.Name = "txtCantidadDos";
            this.txtCantidadDos.Size = new System.Drawing.Size(132, 22);
            this.txtCantidadDos.TabIndex = 28;
            this.txtCantidadDos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidadDos.Value = ((long)(0));
            this.txtCantidadDos.Visible = false;
            // 
            // txtCantidadUno
            // 
            this.txtCantidadUno.ErrorProvider = null;
            this.txtCantidadUno.Location = new System.Drawing.Point(172, 39);
            this.txtCantidadUno.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtCantidadUno.Name = "txtCantidadUno";
            this.txtCantidadUno.Size = new System.Drawing.Size(132, 22);
            this.txtCantidadUno.TabIndex = 27;
            this.txtCantidadUno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidadUno.Value = ((long)(0));
            this.txtCantidadUno.Visible = false;
            // 
            // btnVerInforme
            // 
            this.btnVerInforme.Location = new System.Drawing.Point(759, 37);
            this.btnVerInforme.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnVerInforme.Name = "btnVerInforme";
            this.btnVerInforme.Size = new System.Drawing.Size(120, 28);
            this.btnVerInforme.TabIndex = 4;
            this.btnVerInforme.Text = "Ver con Ingreso";
            this.btnVerInforme.UseVisualStyleBackColor = true;
            this.btnVerInforme.Visible = false;
            this.btnVerInforme.Click += new System.EventHandler(this.btnVerInforme_Click);
            // 
            // rptRentas
            // 
            this.rptRentas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptRentas.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.RentasAtribuidas.rdlc";
            this.rptRentas.Location = new System.Drawing.Point(32, 92);
            this.rptRentas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rptRentas.Name = "rptRentas";
            this.rptRentas.ServerReport.BearerToken = null;
            this.rptRentas.ShowBackButton = false;
            this.rptRentas.ShowFindControls = false;
            this.rptRentas.ShowPageNavigationControls = false;
            this.rptRentas.ShowRefreshButton = false;
            this.rptRentas.ShowStopButton = false;
            this.rptRentas.Size = new System.Drawing.Size(1609, 576);
            this.rptRentas.TabIndex = 26;
            this.rptRentas.Visible = false;
            // 
            // lblTituloCh
            // 
            this.lblTituloCh.AutoSize = true;
            this.lblTituloCh.Location = new System.Drawing.Point(47, 49);
            this.lblTituloCh.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTituloCh.Name = "lblTituloCh";
            this.lblTituloCh.Size = new System.Drawing.Size(118, 17);
            this.lblTituloCh.TabIndex = 21;
            this.lblTituloCh.Text = "Otras Cantidades";
            this.lblTituloCh.Visible = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(28, 15);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(236, 21);
            this.lblTitulo.TabIndex = 15;
            this.lblTitulo.Text = "I. RENTAS ATRIBUIDAS PROPIAS";
            this.lblTitulo.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rptRentasSociosAccionistas);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1697, 677);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Renta Atribuida x Socio";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rptRentasSociosAccionistas
            // 
            this.rptRentasSociosAccionistas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource1.Name = "dtsSocioAccionista";
            reportDataSource1.Value = this.SocioAccionistaAnexoDtoBindingSource;
            this.rptRentasSociosAccionistas.LocalReport.DataSources.Add(reportDataSource1);
            this.rptRentasSociosAccionistas.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.RentasSociosAccionistas.rdlc";
            this.rptRentasSociosAccionistas.Location = new System.Drawing.Point(4, 0);
            this.rptRentasSociosAccionistas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rptRentasSociosAccionistas.Name = "rptRentasSociosAccionistas";
            this.rptRentasSociosAccionistas.ServerReport.BearerToken = null;
            this.rptRentasSociosAccionistas.ShowBackButton = false;
            this.rptRentasSociosAccionistas.ShowFindControls = false;
            this.rptRentasSociosAccionistas.ShowPageNavigationControls = false;
            this.rptRentasSociosAccionistas.ShowRefreshButton = false;
            this.rptRentasSociosAccionistas.ShowStopButton = false;
            this.rptRentasSociosAccionistas.Size = new System.Drawing.Size(1686, 672);
            this.rptRentasSociosAccionistas.TabIndex = 0;
            this.rptRentasSociosAccionistas.Visible = false;
            // 
            // rentasAtribuidasDtoBindingSource
            // 
            this.rentasAtribuidasDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RentasAtribuidasPropiasDto);
            // 
            // rentasAtribuidasDtoBindingSource1
            // 
            this.rentasAtribuidasDtoBindingSource1.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RentasAtribuidasTercerosDto);
            // 
            // rentasAtribuidasTercerosDtoBindingSource
            // 
            this.rentasAtribuidasTercerosDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.RentasAtribuidasTercerosDto);
            // 
            // rptRentasAtribuidasOficial
            // 
            this.rptRentasAtribuidasOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            reportDataSource2.Name = "dtsAgregados";
            reportDataSource2.Value = this.DeterRentaLiquidaAnexoDtoBindingSource;
            reportDataSource3.Name = "dtsDeducciones";
            reportDataSource3.Value = this.DeterRentaLiquidaAnexoDtoBindingSource;
            reportDataSource4.Name = "dtsRentasAtribuidasPropias";
            reportDataSource4.Value = this.InfoRtaAtribDtoBindingSource;
            reportDataSource5.Name = "dtsSocioAccionista";
            reportDataSource5.Value = this.SocioAccionistaAnexoDtoBindingSource;
            reportDataSource6.Name = "dtsRentasTerceros";
            reportDataSource6.Value = this.rentasAtribuidasPropiasDtoBindingSource;
            this.rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource2);
            this.rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource3);
            this.rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource4);
            this.rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource5);
            this.rptRentasAtribuidasOficial.LocalReport.DataSources.Add(reportDataSource6);
            this.rptRentasAtribuidasOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.RentasAtribuidasOficial.rdlc";
            this.rptRentasAtribuidasOficial.Location = new System.Drawing.Point(377, 6);
            this.rptRentasAtribuidasOficial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rptRentasAtribuidasOficial.Name = "rptRentasAtribuidasOficial";
            this.rptRentasAtribuidasOficial.ServerReport.BearerToken = null;
            this.rptRentasAtribuidasOficial.ShowBackButton = false;
            this.rptRentasAtribuidasOficial.ShowFindControls = false;
            this.rptRentasAtribuidasOficial.ShowRefreshButton = false;
            this.rptRentasAtribuidasOficial.ShowStopButton = false;
            this.rptRentasAtribuidasOficial.Size = new System.Drawing.Size(974, 747);
            this.rptRentasAtribuidasOficial.TabIndex = 19;
            this.rptRentasAtribuidasOficial.Visible = false;
            this.rptRentasAtribuidasOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rptRentasAtribuidasOficial_RenderingComplete);
            // 
            // btnImpOficial
            // 
            this.btnImpOficial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpOficial.Location = new System.Drawing.Point(21, 6);
            this.btnImpOficial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnImpOficial.Name = "btnImpOficial";
            this.btnImpOficial.Size = new System.Drawing.Size(193, 28);
            this.btnImpOficial.TabIndex = 17;
            this.btnImpOficial.Text = "EMITIR OFICIAL";
            this.btnImpOficial.UseVisualStyleBackColor = true;
            this.btnImpOficial.Click += new System.EventHandler(this.btnImpOficial_Click);
            // 
            // FrmRentasAtribuidas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1737, 758);
            this.Controls.Add(this.rptRentasAtribuidasOficial);
            this.Controls.Add(this.btnImpOficial);
            this.Controls.Add(this.tbcRentas);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FrmRentasAtribuidas";
            this.Tag = "HR-RAB";
            this.Text = "Información sobre Rentas Atribuidas";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRentasAtribuidas_FormClosed);
            this.Load += new System.EventHandler(this.FrmRentasAtribuidas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SocioAccionistaAnexoDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeterRentaLiquidaAnexoDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoRtaAtribDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasPropiasDtoBindingSource)).EndInit();
            this.tbcRentas.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasDtoBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rentasAtribuidasTercerosDtoBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource rentasAtribuidasDtoBindingSource;
        private System.Windows.Forms.BindingSource rentasAtribuidasDtoBindingSource1;
        private System.Windows.Forms.BindingSource rentasAtribuidasPropiasDtoBindingSource;
        private System.Windows.Forms.BindingSource rentasAtribuidasTercerosDtoBindingSource;
        private System.Windows.Forms.TabControl tbcRentas;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblTituloCh;
        private System.Windows.Forms.Label lblTitulo;
        private Microsoft.Reporting.WinForms.ReportViewer rptDeterminacionRLI;
        private System.Windows.Forms.TabPage tabPage3;
        private Microsoft.Reporting.WinForms.ReportViewer rptRentasSociosAccionistas;
        private System.Windows.Forms.BindingSource SocioAccionistaAnexoDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rptRentas;
        private System.Windows.Forms.Button btnVerInforme;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto txtCantidadCuatro;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto txtCantidadTres;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto txtCantidadDos;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumericoMonto txtCantidadUno;
        private System.Windows.Forms.BindingSource DeterRentaLiquidaAnexoDtoBindingSource;
        private System.Windows.Forms.BindingSource InfoRtaAtribDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rptRentasAtribuidasOficial;
        private System.Windows.Forms.Button btnImpOficial;
    }
}
