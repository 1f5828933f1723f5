namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmAnexo4_14D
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnexo4_14D));
            this.AgregadosAdeudadosDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rpt = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnImpOficial = new System.Windows.Forms.Button();
            this.rptOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.AgregadosAdeudadosDtoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // AgregadosAdeudadosDtoBindingSource
            // 
            this.AgregadosAdeudadosDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.AgregadosAdeudadosDto);
            // 
            // rpt
            // 
            this.rpt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rpt.Location = new System.Drawing.Point(1, 84);
            this.rpt.Margin = new System.Windows.Forms.Padding(4);
            this.rpt.Name = "rpt";
            this.rpt.ServerReport.BearerToken = null;
            this.rpt.ShowBackButton = false;
            this.rpt.ShowFindControls = false;
            this.rpt.ShowPageNavigationControls = false;
            this.rpt.ShowRefreshButton = false;
            this.rpt.ShowStopButton = false;
            this.rpt.Size = new System.Drawing.Size(1445, 688);
            this.rpt.TabIndex = 0;
            // 
            // btnImpOficial
            // 
            this.btnImpOficial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpOficial.Location = new System.Drawing.Point(20, 30);
            this.btnImpOficial.Margin = new System.Windows.Forms.Padding(4);
            this.btnImpOficial.Name = "btnImpOficial";
            this.btnImpOficial.Size = new System.Drawing.Size(159, 30);
            this.btnImpOficial.TabIndex = 24;
            this.btnImpOficial.Text = "EMITIR OFICIAL";
            this.btnImpOficial.UseVisualStyleBackColor = true;
            this.btnImpOficial.Click += new System.EventHandler(this.btnImpOficial_Click);
            // 
            // rptOficial
            // 
            this.rptOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.rptOficial.Location = new System.Drawing.Point(234, 5);
            this.rptOficial.Margin = new System.Windows.Forms.Padding(4);
            this.rptOficial.Name = "rptOficial";
            this.rptOficial.ServerReport.BearerToken = null;
            this.rptOficial.ShowBackButton = false;
            this.rptOficial.ShowFindControls = false;
            this.rptOficial.ShowPageNavigationControls = false;
            this.rptOficial.ShowRefreshButton = false;
            this.rptOficial.ShowStopButton = false;
            this.rptOficial.Size = new System.Drawing.Size(995, 776);
            this.rptOficial.TabIndex = 25;
            this.rptOficial.Visible = false;
            // 
            // FrmAnexo4_14D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1463, 786);
            this.Controls.Add(this.rptOficial);
            this.Controls.Add(this.btnImpOficial);
            this.Controls.Add(this.rpt);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmAnexo4_14D";
            this.Tag = "HR-RAB";
            this.Text = "Esquema RLI, empresas [X]";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAnexo4_14D_FormClosed);
            this.Load += new System.EventHandler(this.FrmAnexo4_14D_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AgregadosAdeudadosDtoBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer rpt;
        private Microsoft.Reporting.WinForms.ReportViewer rptOficial;
        private System.Windows.Forms.BindingSource AgregadosAdeudadosDtoBindingSource;
        private System.Windows.Forms.Button btnImpOficial;
    }
}
