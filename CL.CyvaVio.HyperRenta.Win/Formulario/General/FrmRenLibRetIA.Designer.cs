namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmRenLibRetIA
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
            this.dgvRentas = new System.Windows.Forms.DataGridView();
            this.btnGuardar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRentas)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1000, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Rentas liberadas de retención de impuesto adicional por retiro o dividendo";
            // 
            // dgvRentas
            // 
            this.dgvRentas.AllowUserToAddRows = true;
            this.dgvRentas.AllowUserToDeleteRows = true;
            this.dgvRentas.AllowUserToResizeRows = false;
            this.dgvRentas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRentas.RowHeadersWidth = 25;
            this.dgvRentas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvRentas.Location = new System.Drawing.Point(12, 36);
            this.dgvRentas.Name = "dgvRentas";
            this.dgvRentas.Size = new System.Drawing.Size(976, 410);
            this.dgvRentas.TabIndex = 1;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnGuardar.Location = new System.Drawing.Point(913, 459);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // FrmRenLibRetIA
            // 
            this.ClientSize = new System.Drawing.Size(1000, 500);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.dgvRentas);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmRenLibRetIA";
            this.Text = "Rentas liberadas de retención IA";
            this.Load += new System.EventHandler(this.FrmRenLibRetIA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRentas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgvRentas;
        private System.Windows.Forms.Button btnGuardar;
    }
}
