namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmRentasFuenteExtranjera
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
            this.tcRentas = new System.Windows.Forms.TabControl();
            this.tabDivRet = new System.Windows.Forms.TabPage();
            this.tabEstPer = new System.Windows.Forms.TabPage();
            this.tabMarAse = new System.Windows.Forms.TabPage();
            this.dgvDivRet = new System.Windows.Forms.DataGridView();
            this.dgvEstPer = new System.Windows.Forms.DataGridView();
            this.dgvMarAse = new System.Windows.Forms.DataGridView();
            this.lblTotales = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDivRet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarAse)).BeginInit();
            this.tcRentas.SuspendLayout();
            this.tabDivRet.SuspendLayout();
            this.tabEstPer.SuspendLayout();
            this.tabMarAse.SuspendLayout();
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
            this.lblTitulo.Text = "Rentas gravadas en el exterior";
            // 
            // tcRentas
            // 
            this.tcRentas.Controls.Add(this.tabDivRet);
            this.tcRentas.Controls.Add(this.tabEstPer);
            this.tcRentas.Controls.Add(this.tabMarAse);
            this.tcRentas.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.tcRentas.Location = new System.Drawing.Point(12, 36);
            this.tcRentas.Name = "tcRentas";
            this.tcRentas.Size = new System.Drawing.Size(1176, 560);
            this.tcRentas.TabIndex = 1;
            // 
            // tabDivRet
            // 
            this.tabDivRet.Controls.Add(this.dgvDivRet);
            this.tabDivRet.Location = new System.Drawing.Point(4, 22);
            this.tabDivRet.Name = "tabDivRet";
            this.tabDivRet.Size = new System.Drawing.Size(1168, 534);
            this.tabDivRet.TabIndex = 2;
            this.tabDivRet.Text = "Dividendos, retiros y utilidades";
            this.tabDivRet.UseVisualStyleBackColor = true;
            // 
            // tabEstPer
            // 
            this.tabEstPer.Controls.Add(this.dgvEstPer);
            this.tabEstPer.Location = new System.Drawing.Point(4, 22);
            this.tabEstPer.Name = "tabEstPer";
            this.tabEstPer.Size = new System.Drawing.Size(1168, 534);
            this.tabEstPer.TabIndex = 3;
            this.tabEstPer.Text = "Establecimientos permanentes";
            this.tabEstPer.UseVisualStyleBackColor = true;
            // 
            // tabMarAse
            // 
            this.tabMarAse.Controls.Add(this.dgvMarAse);
            this.tabMarAse.Location = new System.Drawing.Point(4, 22);
            this.tabMarAse.Name = "tabMarAse";
            this.tabMarAse.Size = new System.Drawing.Size(1168, 534);
            this.tabMarAse.TabIndex = 4;
            this.tabMarAse.Text = "Marcas, asesorías y servicios";
            this.tabMarAse.UseVisualStyleBackColor = true;
            // 
            // dgvDivRet
            // 
            this.dgvDivRet.AllowUserToAddRows = true;
            this.dgvDivRet.AllowUserToDeleteRows = true;
            this.dgvDivRet.AllowUserToResizeRows = false;
            this.dgvDivRet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDivRet.RowHeadersWidth = 25;
            this.dgvDivRet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDivRet.Name = "dgvDivRet";
            this.dgvDivRet.TabIndex = 5;
            // 
            // dgvEstPer
            // 
            this.dgvEstPer.AllowUserToAddRows = true;
            this.dgvEstPer.AllowUserToDeleteRows = true;
            this.dgvEstPer.AllowUserToResizeRows = false;
            this.dgvEstPer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEstPer.RowHeadersWidth = 25;
            this.dgvEstPer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEstPer.Name = "dgvEstPer";
            this.dgvEstPer.TabIndex = 6;
            // 
            // dgvMarAse
            // 
            this.dgvMarAse.AllowUserToAddRows = true;
            this.dgvMarAse.AllowUserToDeleteRows = true;
            this.dgvMarAse.AllowUserToResizeRows = false;
            this.dgvMarAse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarAse.RowHeadersWidth = 25;
            this.dgvMarAse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarAse.Name = "dgvMarAse";
            this.dgvMarAse.TabIndex = 7;
            // 
            // lblTotales
            // 
            this.lblTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lblTotales.AutoSize = true;
            this.lblTotales.Location = new System.Drawing.Point(12, 612);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.TabIndex = 8;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnImprimir.Location = new System.Drawing.Point(951, 607);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(75, 23);
            this.btnImprimir.TabIndex = 11;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnGuardar.Location = new System.Drawing.Point(1032, 607);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 9;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCerrar.Location = new System.Drawing.Point(1113, 607);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 23);
            this.btnCerrar.TabIndex = 10;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // FrmRentasFuenteExtranjera
            // 
            this.ClientSize = new System.Drawing.Size(1200, 640);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.lblTotales);
            this.Controls.Add(this.tcRentas);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmRentasFuenteExtranjera";
            this.Text = "Rentas Gravadas en el Exterior";
            this.Load += new System.EventHandler(this.FrmRentasFuenteExtranjera_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRentasFuenteExtranjera_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDivRet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarAse)).EndInit();
            this.tcRentas.ResumeLayout(false);
            this.tabDivRet.ResumeLayout(false);
            this.tabDivRet.PerformLayout();
            this.tabEstPer.ResumeLayout(false);
            this.tabEstPer.PerformLayout();
            this.tabMarAse.ResumeLayout(false);
            this.tabMarAse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.TabControl tcRentas;
        private System.Windows.Forms.TabPage tabDivRet;
        private System.Windows.Forms.TabPage tabEstPer;
        private System.Windows.Forms.TabPage tabMarAse;
        private System.Windows.Forms.DataGridView dgvDivRet;
        private System.Windows.Forms.DataGridView dgvEstPer;
        private System.Windows.Forms.DataGridView dgvMarAse;
        private System.Windows.Forms.Label lblTotales;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
