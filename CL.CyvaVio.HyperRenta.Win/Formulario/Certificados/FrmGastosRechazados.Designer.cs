namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmGastosRechazados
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGastosRechazados));
            this.GastosRechazadosAnexoDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblNomTit = new System.Windows.Forms.Label();
            this.cmbParamGastos = new System.Windows.Forms.ComboBox();
            this.lblNomRut = new System.Windows.Forms.Label();
            this.cmbTitular = new System.Windows.Forms.ComboBox();
            this.rvGastoGRAsignados = new Microsoft.Reporting.WinForms.ReportViewer();
            this.rvOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfi = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GastosRechazadosAnexoDtoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // GastosRechazadosAnexoDtoBindingSource
            // 
            this.GastosRechazadosAnexoDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.GastosRechazadosAnexoDto);
            // 
            // lblNomTit
            // 
            this.lblNomTit.AutoSize = true;
            this.lblNomTit.Location = new System.Drawing.Point(24, 14);
            this.lblNomTit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNomTit.Name = "lblNomTit";
            this.lblNomTit.Size = new System.Drawing.Size(76, 17);
            this.lblNomTit.TabIndex = 2;
            this.lblNomTit.Text = "Búsqueda:";
            // 
            // cmbParamGastos
            // 
            this.cmbParamGastos.BackColor = System.Drawing.SystemColors.Window;
            this.cmbParamGastos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParamGastos.FormattingEnabled = true;
            this.cmbParamGastos.Location = new System.Drawing.Point(125, 10);
            this.cmbParamGastos.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbParamGastos.Name = "cmbParamGastos";
            this.cmbParamGastos.Size = new System.Drawing.Size(336, 24);
            this.cmbParamGastos.TabIndex = 3;
            this.cmbParamGastos.SelectedIndexChanged += new System.EventHandler(this.cmbParamGastos_SelectedIndexChanged);
            // 
            // lblNomRut
            // 
            this.lblNomRut.AutoSize = true;
            this.lblNomRut.Location = new System.Drawing.Point(24, 48);
            this.lblNomRut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNomRut.Name = "lblNomRut";
            this.lblNomRut.Size = new System.Drawing.Size(88, 17);
            this.lblNomRut.TabIndex = 4;
            this.lblNomRut.Text = "Nombre/Rut:";
            this.lblNomRut.Visible = false;
            // 
            // cmbTitular
            // 
            this.cmbTitular.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTitular.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitular.FormattingEnabled = true;
            this.cmbTitular.Location = new System.Drawing.Point(125, 43);
            this.cmbTitular.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbTitular.Name = "cmbTitular";
            this.cmbTitular.Size = new System.Drawing.Size(336, 24);
            this.cmbTitular.TabIndex = 5;
            this.cmbTitular.Visible = false;
            this.cmbTitular.SelectedIndexChanged += new System.EventHandler(this.cmbTitular_SelectedIndexChanged);
            // 
            // rvGastoGRAsignados
            // 
            this.rvGastoGRAsignados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource1.Name = "dtsPagadosAfectos";
            reportDataSource1.Value = this.GastosRechazadosAnexoDtoBindingSource;
            this.rvGastoGRAsignados.LocalReport.DataSources.Add(reportDataSource1);
            this.rvGastoGRAsignados.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.GastosRechazadosPagadosAfectos.rdlc";
            this.rvGastoGRAsignados.Location = new System.Drawing.Point(16, 80);
            this.rvGastoGRAsignados.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvGastoGRAsignados.Name = "rvGastoGRAsignados";
            this.rvGastoGRAsignados.ServerReport.BearerToken = null;
            this.rvGastoGRAsignados.ShowBackButton = false;
            this.rvGastoGRAsignados.ShowFindControls = false;
            this.rvGastoGRAsignados.ShowPageNavigationControls = false;
            this.rvGastoGRAsignados.ShowRefreshButton = false;
            this.rvGastoGRAsignados.ShowStopButton = false;
            this.rvGastoGRAsignados.Size = new System.Drawing.Size(1345, 491);
            this.rvGastoGRAsignados.TabIndex = 6;
            this.rvGastoGRAsignados.Visible = false;
            // 
            // rvOficial
            // 
            this.rvOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficial.DocumentMapWidth = 50;
            reportDataSource2.Name = "dtsPagadosAfectos";
            reportDataSource2.Value = this.GastosRechazadosAnexoDtoBindingSource;
            this.rvOficial.LocalReport.DataSources.Add(reportDataSource2);
            this.rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.GastosRechazadosPagadosAfectos.rdlc";
            this.rvOficial.Location = new System.Drawing.Point(1105, 43);
            this.rvOficial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvOficial.Name = "rvOficial";
            this.rvOficial.ServerReport.BearerToken = null;
            this.rvOficial.Size = new System.Drawing.Size(58, 23);
            this.rvOficial.TabIndex = 76;
            this.rvOficial.Visible = false;
            this.rvOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficial_RenderingComplete);
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfi.Location = new System.Drawing.Point(1176, 39);
            this.btnRepOfi.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(185, 28);
            this.btnRepOfi.TabIndex = 75;
            this.btnRepOfi.Text = "EMITIR OFICIAL";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // FrmGastosRechazados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1377, 575);
            this.Controls.Add(this.rvOficial);
            this.Controls.Add(this.btnRepOfi);
            this.Controls.Add(this.rvGastoGRAsignados);
            this.Controls.Add(this.cmbTitular);
            this.Controls.Add(this.lblNomRut);
            this.Controls.Add(this.cmbParamGastos);
            this.Controls.Add(this.lblNomTit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FrmGastosRechazados";
            this.Tag = "HR-RAB";
            this.Text = "Gastos Rechazados";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGastosRechazados_FormClosed);
            this.Load += new System.EventHandler(this.FrmGastosRechazados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GastosRechazadosAnexoDtoBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblNomTit;
        private System.Windows.Forms.ComboBox cmbParamGastos;
        private System.Windows.Forms.Label lblNomRut;
        private System.Windows.Forms.ComboBox cmbTitular;
        private Microsoft.Reporting.WinForms.ReportViewer rvGastoGRAsignados;
        private System.Windows.Forms.BindingSource GastosRechazadosAnexoDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficial;
        private System.Windows.Forms.Button btnRepOfi;
    }
}
