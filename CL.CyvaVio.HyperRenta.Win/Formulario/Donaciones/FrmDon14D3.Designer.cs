namespace CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones
{
    partial class FrmDon14D3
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
            this.lblDonacion = new System.Windows.Forms.Label();
            this.cmbDonacion = new System.Windows.Forms.ComboBox();
            this.dgvDonaciones = new System.Windows.Forms.DataGridView();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnVerInforme = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDonaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(760, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Donaciones";
            // 
            // lblDonacion
            // 
            this.lblDonacion.AutoSize = true;
            this.lblDonacion.Location = new System.Drawing.Point(12, 42);
            this.lblDonacion.Name = "lblDonacion";
            this.lblDonacion.TabIndex = 1;
            this.lblDonacion.Text = "Tipo de donación";
            // 
            // cmbDonacion
            // 
            this.cmbDonacion.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmbDonacion.Location = new System.Drawing.Point(120, 38);
            this.cmbDonacion.Name = "cmbDonacion";
            this.cmbDonacion.Size = new System.Drawing.Size(628, 21);
            this.cmbDonacion.TabIndex = 2;
            this.cmbDonacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDonacion.SelectedIndexChanged += new System.EventHandler(this.cmbDonacion_SelectedIndexChanged);
            // 
            // dgvDonaciones
            // 
            this.dgvDonaciones.AllowUserToAddRows = false;
            this.dgvDonaciones.AllowUserToDeleteRows = false;
            this.dgvDonaciones.AllowUserToResizeRows = false;
            this.dgvDonaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDonaciones.RowHeadersWidth = 25;
            this.dgvDonaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDonaciones.Location = new System.Drawing.Point(12, 70);
            this.dgvDonaciones.Name = "dgvDonaciones";
            this.dgvDonaciones.Size = new System.Drawing.Size(736, 380);
            this.dgvDonaciones.TabIndex = 3;
            // 
            // btnAgregar
            // 
            this.btnAgregar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAgregar.Location = new System.Drawing.Point(12, 463);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(75, 23);
            this.btnAgregar.TabIndex = 4;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnEliminar.Location = new System.Drawing.Point(93, 463);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(75, 23);
            this.btnEliminar.TabIndex = 5;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnGuardar.Location = new System.Drawing.Point(673, 463);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 6;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnVerInforme
            // 
            this.btnVerInforme.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnVerInforme.Location = new System.Drawing.Point(582, 463);
            this.btnVerInforme.Name = "btnVerInforme";
            this.btnVerInforme.Size = new System.Drawing.Size(85, 23);
            this.btnVerInforme.TabIndex = 7;
            this.btnVerInforme.Text = "Ver Informe";
            this.btnVerInforme.UseVisualStyleBackColor = true;
            this.btnVerInforme.Click += new System.EventHandler(this.btnVerInforme_Click);
            // 
            // FrmDon14D3
            // 
            this.ClientSize = new System.Drawing.Size(760, 500);
            this.Controls.Add(this.btnVerInforme);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.dgvDonaciones);
            this.Controls.Add(this.cmbDonacion);
            this.Controls.Add(this.lblDonacion);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmDon14D3";
            this.Text = "Donaciones 14 D3";
            this.Load += new System.EventHandler(this.FrmDon14D3_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDon14D3_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDonaciones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblDonacion;
        private System.Windows.Forms.ComboBox cmbDonacion;
        private System.Windows.Forms.DataGridView dgvDonaciones;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnVerInforme;
    }
}
