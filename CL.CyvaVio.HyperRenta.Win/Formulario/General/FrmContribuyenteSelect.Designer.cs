namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmContribuyenteSelect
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
            this.lblBuscar = new System.Windows.Forms.Label();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.dgvContribuyentes = new System.Windows.Forms.DataGridView();
            this.colRut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNombreCorto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTipoRegimen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEstado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContribuyentes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBuscar
            // 
            this.lblBuscar.AutoSize = true;
            this.lblBuscar.Location = new System.Drawing.Point(12, 15);
            this.lblBuscar.Name = "lblBuscar";
            this.lblBuscar.Size = new System.Drawing.Size(113, 13);
            this.lblBuscar.TabIndex = 0;
            this.lblBuscar.Text = "RUT o Nombre Corto";
            // 
            // txtBuscar
            // 
            this.txtBuscar.Location = new System.Drawing.Point(140, 12);
            this.txtBuscar.MaxLength = 50;
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(300, 20);
            this.txtBuscar.TabIndex = 1;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(446, 10);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // dgvContribuyentes
            // 
            this.dgvContribuyentes.AllowUserToAddRows = false;
            this.dgvContribuyentes.AllowUserToDeleteRows = false;
            this.dgvContribuyentes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvContribuyentes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRut,
            this.colNombreCorto,
            this.colTipoRegimen,
            this.colEstado});
            this.dgvContribuyentes.Location = new System.Drawing.Point(12, 42);
            this.dgvContribuyentes.MultiSelect = false;
            this.dgvContribuyentes.Name = "dgvContribuyentes";
            this.dgvContribuyentes.ReadOnly = true;
            this.dgvContribuyentes.RowHeadersVisible = false;
            this.dgvContribuyentes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvContribuyentes.Size = new System.Drawing.Size(590, 300);
            this.dgvContribuyentes.TabIndex = 3;
            this.dgvContribuyentes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContribuyentes_CellDoubleClick);
            // 
            // colRut
            // 
            this.colRut.DataPropertyName = "RutFormat";
            this.colRut.FillWeight = 25F;
            this.colRut.HeaderText = "RUT";
            this.colRut.Name = "colRut";
            this.colRut.ReadOnly = true;
            // 
            // colNombreCorto
            // 
            this.colNombreCorto.DataPropertyName = "NombreCorto";
            this.colNombreCorto.FillWeight = 45F;
            this.colNombreCorto.HeaderText = "Nombre Corto";
            this.colNombreCorto.Name = "colNombreCorto";
            this.colNombreCorto.ReadOnly = true;
            // 
            // colTipoRegimen
            // 
            this.colTipoRegimen.DataPropertyName = "TipoRegimen";
            this.colTipoRegimen.FillWeight = 15F;
            this.colTipoRegimen.HeaderText = "Régimen";
            this.colTipoRegimen.Name = "colTipoRegimen";
            this.colTipoRegimen.ReadOnly = true;
            // 
            // colEstado
            // 
            this.colEstado.DataPropertyName = "EstadoGlosa";
            this.colEstado.FillWeight = 15F;
            this.colEstado.HeaderText = "Estado";
            this.colEstado.Name = "colEstado";
            this.colEstado.ReadOnly = true;
            // 
            // lblMensaje
            // 
            this.lblMensaje.ForeColor = System.Drawing.Color.Firebrick;
            this.lblMensaje.Location = new System.Drawing.Point(12, 354);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(428, 20);
            this.lblMensaje.TabIndex = 4;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(446, 350);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(527, 350);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // FrmContribuyenteSelect
            // 
            this.AcceptButton = this.btnBuscar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(614, 387);
            this.Controls.Add(this.lblBuscar);
            this.Controls.Add(this.txtBuscar);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.dgvContribuyentes);
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmContribuyenteSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Contribuyente";
            this.Load += new System.EventHandler(this.FrmContribuyenteSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContribuyentes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblBuscar;
        private System.Windows.Forms.TextBox txtBuscar;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.DataGridView dgvContribuyentes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNombreCorto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipoRegimen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEstado;
        private System.Windows.Forms.Label lblMensaje;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
