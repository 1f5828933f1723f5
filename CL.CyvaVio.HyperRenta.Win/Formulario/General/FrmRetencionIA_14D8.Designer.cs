namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmRetencionIA_14D8
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lblTitulo = new System.Windows.Forms.Label();
            this.dgvRetencion = new System.Windows.Forms.DataGridView();
            this.btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetencion)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1200, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Retención de impuesto adicional - Régimen 14 D N°8";
            // 
            // dgvRetencion
            // 
            this.dgvRetencion.AllowUserToAddRows = false;
            this.dgvRetencion.AllowUserToDeleteRows = false;
            this.dgvRetencion.AllowUserToResizeRows = false;
            this.dgvRetencion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRetencion.RowHeadersWidth = 25;
            this.dgvRetencion.ReadOnly = true;
            this.dgvRetencion.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvRetencion.Location = new System.Drawing.Point(12, 36);
            this.dgvRetencion.Name = "dgvRetencion";
            this.dgvRetencion.Size = new System.Drawing.Size(1176, 410);
            this.dgvRetencion.TabIndex = 1;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCerrar.Location = new System.Drawing.Point(1113, 459);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 23);
            this.btnCerrar.TabIndex = 2;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // FrmRetencionIA_14D8
            // 
            this.ClientSize = new System.Drawing.Size(1200, 500);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.dgvRetencion);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmRetencionIA_14D8";
            this.Text = "Retención Impuesto Adicional 14 D8";
            this.Load += new System.EventHandler(this.FrmRetencionIA_14D8_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRetencionIA_14D8_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetencion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgvRetencion;
        private System.Windows.Forms.Button btnCerrar;
    }
}
