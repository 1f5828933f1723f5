namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    partial class FrmPPUA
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
            this.lblPerdida = new System.Windows.Forms.Label();
            this.txtPerdida = new System.Windows.Forms.TextBox();
            this.lblSinDev = new System.Windows.Forms.Label();
            this.txtSinDev = new System.Windows.Forms.TextBox();
            this.lblConDev = new System.Windows.Forms.Label();
            this.txtConDev = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblNoAbsorbida = new System.Windows.Forms.Label();
            this.txtNoAbsorbida = new System.Windows.Forms.TextBox();
            this.dgvPpua = new System.Windows.Forms.DataGridView();
            this.btnDetalle = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPpua)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(800, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Pago provisional por utilidades absorbidas (PPUA)";
            // 
            // lblPerdida
            // 
            this.lblPerdida.AutoSize = true;
            this.lblPerdida.Location = new System.Drawing.Point(12, 43);
            this.lblPerdida.Name = "lblPerdida";
            this.lblPerdida.TabIndex = 1;
            this.lblPerdida.Text = "Pérdida tributaria del ejercicio";
            // 
            // txtPerdida
            // 
            this.txtPerdida.Location = new System.Drawing.Point(260, 40);
            this.txtPerdida.Name = "txtPerdida";
            this.txtPerdida.Size = new System.Drawing.Size(150, 20);
            this.txtPerdida.TabIndex = 2;
            this.txtPerdida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPerdida.ReadOnly = true;
            // 
            // lblSinDev
            // 
            this.lblSinDev.AutoSize = true;
            this.lblSinDev.Location = new System.Drawing.Point(12, 69);
            this.lblSinDev.Name = "lblSinDev";
            this.lblSinDev.TabIndex = 3;
            this.lblSinDev.Text = "PPUA sin derecho a devolución";
            // 
            // txtSinDev
            // 
            this.txtSinDev.Location = new System.Drawing.Point(260, 66);
            this.txtSinDev.Name = "txtSinDev";
            this.txtSinDev.Size = new System.Drawing.Size(150, 20);
            this.txtSinDev.TabIndex = 4;
            this.txtSinDev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSinDev.ReadOnly = true;
            // 
            // lblConDev
            // 
            this.lblConDev.AutoSize = true;
            this.lblConDev.Location = new System.Drawing.Point(12, 95);
            this.lblConDev.Name = "lblConDev";
            this.lblConDev.TabIndex = 5;
            this.lblConDev.Text = "PPUA con derecho a devolución";
            // 
            // txtConDev
            // 
            this.txtConDev.Location = new System.Drawing.Point(260, 92);
            this.txtConDev.Name = "txtConDev";
            this.txtConDev.Size = new System.Drawing.Size(150, 20);
            this.txtConDev.TabIndex = 6;
            this.txtConDev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConDev.ReadOnly = true;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 121);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 7;
            this.lblTotal.Text = "Total PPUA";
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(260, 118);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(150, 20);
            this.txtTotal.TabIndex = 8;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.ReadOnly = true;
            // 
            // lblNoAbsorbida
            // 
            this.lblNoAbsorbida.AutoSize = true;
            this.lblNoAbsorbida.Location = new System.Drawing.Point(12, 147);
            this.lblNoAbsorbida.Name = "lblNoAbsorbida";
            this.lblNoAbsorbida.TabIndex = 9;
            this.lblNoAbsorbida.Text = "Pérdida no absorbida (año siguiente)";
            // 
            // txtNoAbsorbida
            // 
            this.txtNoAbsorbida.Location = new System.Drawing.Point(260, 144);
            this.txtNoAbsorbida.Name = "txtNoAbsorbida";
            this.txtNoAbsorbida.Size = new System.Drawing.Size(150, 20);
            this.txtNoAbsorbida.TabIndex = 10;
            this.txtNoAbsorbida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoAbsorbida.ReadOnly = true;
            // 
            // dgvPpua
            // 
            this.dgvPpua.AllowUserToAddRows = false;
            this.dgvPpua.AllowUserToDeleteRows = false;
            this.dgvPpua.AllowUserToResizeRows = false;
            this.dgvPpua.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPpua.RowHeadersWidth = 25;
            this.dgvPpua.ReadOnly = true;
            this.dgvPpua.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvPpua.Location = new System.Drawing.Point(12, 176);
            this.dgvPpua.Name = "dgvPpua";
            this.dgvPpua.Size = new System.Drawing.Size(776, 270);
            this.dgvPpua.TabIndex = 11;
            // 
            // btnDetalle
            // 
            this.btnDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnDetalle.Location = new System.Drawing.Point(12, 459);
            this.btnDetalle.Name = "btnDetalle";
            this.btnDetalle.Size = new System.Drawing.Size(100, 23);
            this.btnDetalle.TabIndex = 12;
            this.btnDetalle.Text = "Ver detalle";
            this.btnDetalle.UseVisualStyleBackColor = true;
            this.btnDetalle.Click += new System.EventHandler(this.btnDetalle_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCerrar.Location = new System.Drawing.Point(713, 459);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 23);
            this.btnCerrar.TabIndex = 13;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // FrmPPUA
            // 
            this.ClientSize = new System.Drawing.Size(800, 494);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnDetalle);
            this.Controls.Add(this.dgvPpua);
            this.Controls.Add(this.txtNoAbsorbida);
            this.Controls.Add(this.lblNoAbsorbida);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtConDev);
            this.Controls.Add(this.lblConDev);
            this.Controls.Add(this.txtSinDev);
            this.Controls.Add(this.lblSinDev);
            this.Controls.Add(this.txtPerdida);
            this.Controls.Add(this.lblPerdida);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmPPUA";
            this.Text = "PPUA";
            this.Load += new System.EventHandler(this.FrmPPUA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPpua)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblPerdida;
        private System.Windows.Forms.TextBox txtPerdida;
        private System.Windows.Forms.Label lblSinDev;
        private System.Windows.Forms.TextBox txtSinDev;
        private System.Windows.Forms.Label lblConDev;
        private System.Windows.Forms.TextBox txtConDev;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblNoAbsorbida;
        private System.Windows.Forms.TextBox txtNoAbsorbida;
        private System.Windows.Forms.DataGridView dgvPpua;
        private System.Windows.Forms.Button btnDetalle;
        private System.Windows.Forms.Button btnCerrar;
    }
}
