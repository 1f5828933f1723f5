namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    partial class FrmAgregadosAdeudados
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
            this.dgvAgregados = new System.Windows.Forms.DataGridView();
            this.colDescripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnnioProvision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMontoHistorico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSaldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgregados)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAgregados
            // 
            this.dgvAgregados.AllowUserToAddRows = false;
            this.dgvAgregados.AllowUserToDeleteRows = false;
            this.dgvAgregados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAgregados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAgregados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colDescripcion, this.colAnnioProvision, this.colMontoHistorico, this.colSaldo });
            this.dgvAgregados.Location = new System.Drawing.Point(12, 12);
            this.dgvAgregados.MultiSelect = false;
            this.dgvAgregados.Name = "dgvAgregados";
            this.dgvAgregados.ReadOnly = true;
            this.dgvAgregados.RowHeadersVisible = false;
            this.dgvAgregados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgregados.Size = new System.Drawing.Size(536, 240);
            this.dgvAgregados.TabIndex = 0;
            // 
            // colDescripcion
            // 
            this.colDescripcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescripcion.DataPropertyName = "AgrDescripcion";
            this.colDescripcion.HeaderText = "Descripción";
            this.colDescripcion.Name = "colDescripcion";
            // 
            // colAnnioProvision
            // 
            this.colAnnioProvision.DataPropertyName = "AnnioProvision";
            this.colAnnioProvision.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAnnioProvision.HeaderText = "Año Provisión";
            this.colAnnioProvision.Name = "colAnnioProvision";
            this.colAnnioProvision.Width = 80;
            // 
            // colMontoHistorico
            // 
            this.colMontoHistorico.DataPropertyName = "AgrMontoHistorico";
            this.colMontoHistorico.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMontoHistorico.DefaultCellStyle.Format = "N0";
            this.colMontoHistorico.HeaderText = "Monto Histórico";
            this.colMontoHistorico.Name = "colMontoHistorico";
            this.colMontoHistorico.Width = 110;
            // 
            // colSaldo
            // 
            this.colSaldo.DataPropertyName = "AgrSaldoMonto";
            this.colSaldo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSaldo.DefaultCellStyle.Format = "N0";
            this.colSaldo.HeaderText = "Saldo";
            this.colSaldo.Name = "colSaldo";
            this.colSaldo.Width = 110;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Location = new System.Drawing.Point(392, 264);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(473, 264);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // FrmAgregadosAdeudados
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(560, 299);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.dgvAgregados);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAgregadosAdeudados";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agregados Adeudados";
            this.Load += new System.EventHandler(this.FrmAgregadosAdeudados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgregados)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvAgregados;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnnioProvision;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMontoHistorico;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaldo;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
