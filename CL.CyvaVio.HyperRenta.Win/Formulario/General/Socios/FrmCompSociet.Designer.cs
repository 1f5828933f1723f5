namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.Socios
{
    partial class FrmCompSociet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            components = new System.ComponentModel.Container();
            lblTitulo = new System.Windows.Forms.Label();
            lblFecha = new System.Windows.Forms.Label();
            dtpFecha = new System.Windows.Forms.DateTimePicker();
            lblRegla = new System.Windows.Forms.Label();
            cmbReglaAsignacion = new System.Windows.Forms.ComboBox();
            btnNueva = new System.Windows.Forms.Button();
            btnEliminarComp = new System.Windows.Forms.Button();
            lblPersona = new System.Windows.Forms.Label();
            cmbPersona = new System.Windows.Forms.ComboBox();
            btnAgregarSocio = new System.Windows.Forms.Button();
            btnQuitarSocio = new System.Windows.Forms.Button();
            btnMantenedor = new System.Windows.Forms.Button();
            dgvComposiciones = new System.Windows.Forms.DataGridView();
            dgvSocios = new System.Windows.Forms.DataGridView();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)dgvComposiciones).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvSocios).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(1050, 29);
            lblTitulo.Text = "Composición societaria";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblFecha
            // 
            lblFecha.AutoSize = true;
            lblFecha.Location = new System.Drawing.Point(12, 42);
            lblFecha.Text = "Fecha:";
            lblFecha.Name = "lblFecha";
            lblFecha.TabIndex = 1;
            // 
            // dtpFecha
            // 
            dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFecha.Location = new System.Drawing.Point(60, 38);
            dtpFecha.Size = new System.Drawing.Size(100, 20);
            dtpFecha.Name = "dtpFecha";
            dtpFecha.TabIndex = 2;
            // 
            // lblRegla
            // 
            lblRegla.AutoSize = true;
            lblRegla.Location = new System.Drawing.Point(180, 42);
            lblRegla.Text = "Regla de asignación:";
            lblRegla.Name = "lblRegla";
            lblRegla.TabIndex = 3;
            // 
            // cmbReglaAsignacion
            // 
            cmbReglaAsignacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReglaAsignacion.FormattingEnabled = true;
            cmbReglaAsignacion.Location = new System.Drawing.Point(290, 38);
            cmbReglaAsignacion.Size = new System.Drawing.Size(220, 21);
            cmbReglaAsignacion.Name = "cmbReglaAsignacion";
            cmbReglaAsignacion.TabIndex = 4;
            // 
            // btnNueva
            // 
            btnNueva.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnNueva.Location = new System.Drawing.Point(12, 68);
            btnNueva.Size = new System.Drawing.Size(75, 23);
            btnNueva.Text = "Nueva";
            btnNueva.UseVisualStyleBackColor = true;
            btnNueva.Click += btnNueva_Click;
            btnNueva.Name = "btnNueva";
            btnNueva.TabIndex = 5;
            // 
            // btnEliminarComp
            // 
            btnEliminarComp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnEliminarComp.Location = new System.Drawing.Point(93, 68);
            btnEliminarComp.Size = new System.Drawing.Size(75, 23);
            btnEliminarComp.Text = "Eliminar";
            btnEliminarComp.UseVisualStyleBackColor = true;
            btnEliminarComp.Click += btnEliminarComp_Click;
            btnEliminarComp.Name = "btnEliminarComp";
            btnEliminarComp.TabIndex = 6;
            // 
            // lblPersona
            // 
            lblPersona.AutoSize = true;
            lblPersona.Location = new System.Drawing.Point(224, 73);
            lblPersona.Text = "Socio / accionista:";
            lblPersona.Name = "lblPersona";
            lblPersona.TabIndex = 7;
            // 
            // cmbPersona
            // 
            cmbPersona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPersona.FormattingEnabled = true;
            cmbPersona.Location = new System.Drawing.Point(330, 69);
            cmbPersona.Size = new System.Drawing.Size(300, 21);
            cmbPersona.Name = "cmbPersona";
            cmbPersona.TabIndex = 8;
            // 
            // btnAgregarSocio
            // 
            btnAgregarSocio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnAgregarSocio.Location = new System.Drawing.Point(640, 68);
            btnAgregarSocio.Size = new System.Drawing.Size(75, 23);
            btnAgregarSocio.Text = "Agregar";
            btnAgregarSocio.UseVisualStyleBackColor = true;
            btnAgregarSocio.Click += btnAgregarSocio_Click;
            btnAgregarSocio.Name = "btnAgregarSocio";
            btnAgregarSocio.TabIndex = 9;
            // 
            // btnQuitarSocio
            // 
            btnQuitarSocio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnQuitarSocio.Location = new System.Drawing.Point(721, 68);
            btnQuitarSocio.Size = new System.Drawing.Size(75, 23);
            btnQuitarSocio.Text = "Quitar";
            btnQuitarSocio.UseVisualStyleBackColor = true;
            btnQuitarSocio.Click += btnQuitarSocio_Click;
            btnQuitarSocio.Name = "btnQuitarSocio";
            btnQuitarSocio.TabIndex = 10;
            // 
            // btnMantenedor
            // 
            btnMantenedor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnMantenedor.Location = new System.Drawing.Point(802, 68);
            btnMantenedor.Size = new System.Drawing.Size(130, 23);
            btnMantenedor.Text = "Mantenedor de socios";
            btnMantenedor.UseVisualStyleBackColor = true;
            btnMantenedor.Click += btnMantenedor_Click;
            btnMantenedor.Name = "btnMantenedor";
            btnMantenedor.TabIndex = 11;
            // 
            // dgvComposiciones
            // 
            dgvComposiciones.AllowUserToAddRows = false;
            dgvComposiciones.AllowUserToDeleteRows = false;
            dgvComposiciones.AllowUserToResizeRows = false;
            dgvComposiciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            dgvComposiciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvComposiciones.Location = new System.Drawing.Point(12, 100);
            dgvComposiciones.Size = new System.Drawing.Size(200, 335);
            dgvComposiciones.ReadOnly = true;
            dgvComposiciones.MultiSelect = false;
            dgvComposiciones.RowHeadersVisible = false;
            dgvComposiciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvComposiciones.CellClick += dgvComposiciones_CellClick;
            dgvComposiciones.Name = "dgvComposiciones";
            dgvComposiciones.TabIndex = 12;
            // 
            // dgvSocios
            // 
            dgvSocios.AllowUserToAddRows = false;
            dgvSocios.AllowUserToDeleteRows = false;
            dgvSocios.AllowUserToResizeRows = false;
            dgvSocios.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvSocios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSocios.Location = new System.Drawing.Point(224, 100);
            dgvSocios.Size = new System.Drawing.Size(814, 335);
            dgvSocios.MultiSelect = false;
            dgvSocios.Name = "dgvSocios";
            dgvSocios.TabIndex = 13;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(876, 445);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 14;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(957, 445);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 15;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmCompSociet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1050, 480);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(dgvSocios);
            Controls.Add(dgvComposiciones);
            Controls.Add(btnMantenedor);
            Controls.Add(btnQuitarSocio);
            Controls.Add(btnAgregarSocio);
            Controls.Add(cmbPersona);
            Controls.Add(lblPersona);
            Controls.Add(btnEliminarComp);
            Controls.Add(btnNueva);
            Controls.Add(cmbReglaAsignacion);
            Controls.Add(lblRegla);
            Controls.Add(dtpFecha);
            Controls.Add(lblFecha);
            Controls.Add(lblTitulo);
            Name = "FrmCompSociet";
            Tag = "HR-RAB";
            Text = "Composición societaria";
            FormClosed += FrmCompSociet_FormClosed;
            Load += FrmCompSociet_Load;
            ((System.ComponentModel.ISupportInitialize)dgvComposiciones).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvSocios).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        private System.Windows.Forms.Label lblRegla;
        private System.Windows.Forms.ComboBox cmbReglaAsignacion;
        private System.Windows.Forms.Button btnNueva;
        private System.Windows.Forms.Button btnEliminarComp;
        private System.Windows.Forms.Label lblPersona;
        private System.Windows.Forms.ComboBox cmbPersona;
        private System.Windows.Forms.Button btnAgregarSocio;
        private System.Windows.Forms.Button btnQuitarSocio;
        private System.Windows.Forms.Button btnMantenedor;
        private System.Windows.Forms.DataGridView dgvComposiciones;
        private System.Windows.Forms.DataGridView dgvSocios;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
