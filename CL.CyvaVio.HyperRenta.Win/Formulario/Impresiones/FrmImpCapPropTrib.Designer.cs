namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
    partial class FrmImpCapPropTrib
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImpCapPropTrib));
            this.lblTitulo = new System.Windows.Forms.Label();
            this.rvOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfi = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.rvBorrador = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1085, 36);
            this.lblTitulo.TabIndex = 68;
            this.lblTitulo.Text = "CAPITAL PROPIO TRIBUTARIO";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rvOficial
            // 
            this.rvOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rvOficial.DocumentMapWidth = 50;
            this.rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCapPropTrib.rdlc";
            this.rvOficial.Location = new System.Drawing.Point(817, 9);
            this.rvOficial.Margin = new System.Windows.Forms.Padding(4);
            this.rvOficial.Name = "rvOficial";
            this.rvOficial.ServerReport.BearerToken = null;
            this.rvOficial.Size = new System.Drawing.Size(58, 23);
            this.rvOficial.TabIndex = 74;
            this.rvOficial.Visible = false;
            this.rvOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficial_RenderingComplete);
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfi.Location = new System.Drawing.Point(888, 5);
            this.btnRepOfi.Margin = new System.Windows.Forms.Padding(4);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(185, 28);
            this.btnRepOfi.TabIndex = 73;
            this.btnRepOfi.Text = "EMITIR OFICIAL";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Location = new System.Drawing.Point(972, 434);
            this.btnCerrar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(100, 28);
            this.btnCerrar.TabIndex = 72;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // rvBorrador
            // 
            this.rvBorrador.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCapPropTrib.rdlc";
            this.rvBorrador.Location = new System.Drawing.Point(13, 41);
            this.rvBorrador.Margin = new System.Windows.Forms.Padding(4);
            this.rvBorrador.Name = "rvBorrador";
            this.rvBorrador.ServerReport.BearerToken = null;
            this.rvBorrador.ShowBackButton = false;
            this.rvBorrador.ShowFindControls = false;
            this.rvBorrador.ShowPageNavigationControls = false;
            this.rvBorrador.ShowRefreshButton = false;
            this.rvBorrador.ShowStopButton = false;
            this.rvBorrador.Size = new System.Drawing.Size(1058, 386);
            this.rvBorrador.TabIndex = 71;
            // 
            // FrmImpCapPropTrib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1085, 470);
            this.Controls.Add(this.rvOficial);
            this.Controls.Add(this.btnRepOfi);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.rvBorrador);
            this.Controls.Add(this.lblTitulo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FrmImpCapPropTrib";
            this.Tag = "HR - Régimen A y D";
            this.Text = "Impresión - Capital Propio Tributario";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmImpCapPropTrib_FormClosed);
            this.Load += new System.EventHandler(this.FrmImpCapPropTrib_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblTitulo;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficial;
        private System.Windows.Forms.Button btnRepOfi;
        private System.Windows.Forms.Button btnCerrar;
        private Microsoft.Reporting.WinForms.ReportViewer rvBorrador;
    }
}
