namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmExcesoRetiro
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitulo = new System.Windows.Forms.Label();
            lblRegistro = new System.Windows.Forms.Label();
            dgvRegistro = new System.Windows.Forms.DataGridView();
            lblSaldos = new System.Windows.Forms.Label();
            dgvSaldos = new System.Windows.Forms.DataGridView();
            btnAgregar = new System.Windows.Forms.Button();
            btnEliminar = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvRegistro).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvSaldos).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(900, 29);
            lblTitulo.Text = "Registro de retiros en exceso";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblRegistro
            // 
            lblRegistro.AutoSize = true;
            lblRegistro.Location = new System.Drawing.Point(12, 36);
            lblRegistro.Text = "Retiros en exceso determinados en el ejercicio:";
            lblRegistro.Name = "lblRegistro";
            lblRegistro.TabIndex = 1;
            // 
            // dgvRegistro
            // 
            dgvRegistro.AllowUserToAddRows = false;
            dgvRegistro.AllowUserToDeleteRows = false;
            dgvRegistro.AllowUserToResizeRows = false;
            dgvRegistro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRegistro.RowHeadersWidth = 25;
            dgvRegistro.ReadOnly = true;
            dgvRegistro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvRegistro.Location = new System.Drawing.Point(12, 54);
            dgvRegistro.Size = new System.Drawing.Size(876, 250);
            dgvRegistro.Name = "dgvRegistro";
            dgvRegistro.TabIndex = 2;
            // 
            // lblSaldos
            // 
            lblSaldos.AutoSize = true;
            lblSaldos.Location = new System.Drawing.Point(12, 314);
            lblSaldos.Text = "Saldo inicial de retiros en exceso por socio:";
            lblSaldos.Name = "lblSaldos";
            lblSaldos.TabIndex = 3;
            // 
            // dgvSaldos
            // 
            dgvSaldos.AllowUserToAddRows = false;
            dgvSaldos.AllowUserToDeleteRows = false;
            dgvSaldos.AllowUserToResizeRows = false;
            dgvSaldos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSaldos.RowHeadersWidth = 25;
            dgvSaldos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            dgvSaldos.Location = new System.Drawing.Point(12, 332);
            dgvSaldos.Size = new System.Drawing.Size(560, 225);
            dgvSaldos.Name = "dgvSaldos";
            dgvSaldos.TabIndex = 4;
            // 
            // btnAgregar
            // 
            btnAgregar.Location = new System.Drawing.Point(582, 332);
            btnAgregar.Size = new System.Drawing.Size(75, 23);
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = true;
            btnAgregar.Click += btnAgregar_Click;
            btnAgregar.Name = "btnAgregar";
            btnAgregar.TabIndex = 5;
            // 
            // btnEliminar
            // 
            btnEliminar.Location = new System.Drawing.Point(582, 361);
            btnEliminar.Size = new System.Drawing.Size(75, 23);
            btnEliminar.Text = "Eliminar";
            btnEliminar.UseVisualStyleBackColor = true;
            btnEliminar.Click += btnEliminar_Click;
            btnEliminar.Name = "btnEliminar";
            btnEliminar.TabIndex = 6;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(725, 565);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 7;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(813, 565);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 8;
            // 
            // FrmExcesoRetiro
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnEliminar);
            Controls.Add(btnAgregar);
            Controls.Add(dgvSaldos);
            Controls.Add(lblSaldos);
            Controls.Add(dgvRegistro);
            Controls.Add(lblRegistro);
            Controls.Add(lblTitulo);
            Name = "FrmExcesoRetiro";
            Tag = "HR-RAB";
            Text = "Registro Exceso de Retiros";
            FormClosed += FrmExcesoRetiro_FormClosed;
            Load += FrmExcesoRetiro_Load;
            ((System.ComponentModel.ISupportInitialize)dgvRegistro).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvSaldos).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblRegistro;
        private System.Windows.Forms.DataGridView dgvRegistro;
        private System.Windows.Forms.Label lblSaldos;
        private System.Windows.Forms.DataGridView dgvSaldos;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
