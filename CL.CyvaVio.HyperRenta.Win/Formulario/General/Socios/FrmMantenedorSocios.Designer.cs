namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.Socios
{
    partial class FrmMantenedorSocios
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
            lblBuscar = new System.Windows.Forms.Label();
            txtBuscar = new System.Windows.Forms.TextBox();
            dgvPersonas = new System.Windows.Forms.DataGridView();
            grpDatos = new System.Windows.Forms.GroupBox();
            lblRut = new System.Windows.Forms.Label();
            txtRut = new System.Windows.Forms.TextBox();
            lblTipoPersona = new System.Windows.Forms.Label();
            cmbTipoPersona = new System.Windows.Forms.ComboBox();
            lblRazSocial = new System.Windows.Forms.Label();
            txtRazSocial = new System.Windows.Forms.TextBox();
            lblApePaterno = new System.Windows.Forms.Label();
            txtApePaterno = new System.Windows.Forms.TextBox();
            lblApeMaterno = new System.Windows.Forms.Label();
            txtApeMaterno = new System.Windows.Forms.TextBox();
            lblNombres = new System.Windows.Forms.Label();
            txtNombres = new System.Windows.Forms.TextBox();
            chkAcogidoDL = new System.Windows.Forms.CheckBox();
            btnNuevo = new System.Windows.Forms.Button();
            btnEliminar = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)dgvPersonas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            grpDatos.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(720, 29);
            lblTitulo.Text = "Mantenedor de socios y accionistas";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblBuscar
            // 
            lblBuscar.AutoSize = true;
            lblBuscar.Location = new System.Drawing.Point(12, 40);
            lblBuscar.Text = "Buscar:";
            lblBuscar.Name = "lblBuscar";
            lblBuscar.TabIndex = 1;
            // 
            // txtBuscar
            // 
            txtBuscar.Location = new System.Drawing.Point(70, 37);
            txtBuscar.Size = new System.Drawing.Size(300, 20);
            txtBuscar.TextChanged += txtBuscar_TextChanged;
            txtBuscar.Name = "txtBuscar";
            txtBuscar.TabIndex = 2;
            // 
            // dgvPersonas
            // 
            dgvPersonas.AllowUserToAddRows = false;
            dgvPersonas.AllowUserToDeleteRows = false;
            dgvPersonas.AllowUserToResizeRows = false;
            dgvPersonas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvPersonas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPersonas.Location = new System.Drawing.Point(12, 64);
            dgvPersonas.Size = new System.Drawing.Size(696, 250);
            dgvPersonas.ReadOnly = true;
            dgvPersonas.MultiSelect = false;
            dgvPersonas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvPersonas.CellClick += dgvPersonas_CellClick;
            dgvPersonas.Name = "dgvPersonas";
            dgvPersonas.TabIndex = 3;
            // 
            // grpDatos
            // 
            grpDatos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpDatos.Location = new System.Drawing.Point(12, 322);
            grpDatos.Size = new System.Drawing.Size(696, 150);
            grpDatos.Text = "Datos de la persona";
            grpDatos.TabStop = false;
            grpDatos.Controls.Add(lblRut);
            grpDatos.Controls.Add(txtRut);
            grpDatos.Controls.Add(lblTipoPersona);
            grpDatos.Controls.Add(cmbTipoPersona);
            grpDatos.Controls.Add(lblRazSocial);
            grpDatos.Controls.Add(txtRazSocial);
            grpDatos.Controls.Add(lblApePaterno);
            grpDatos.Controls.Add(txtApePaterno);
            grpDatos.Controls.Add(lblApeMaterno);
            grpDatos.Controls.Add(txtApeMaterno);
            grpDatos.Controls.Add(lblNombres);
            grpDatos.Controls.Add(txtNombres);
            grpDatos.Controls.Add(chkAcogidoDL);
            grpDatos.Name = "grpDatos";
            grpDatos.TabIndex = 4;
            // 
            // lblRut
            // 
            lblRut.AutoSize = true;
            lblRut.Location = new System.Drawing.Point(12, 25);
            lblRut.Text = "RUT:";
            lblRut.Name = "lblRut";
            lblRut.TabIndex = 5;
            // 
            // txtRut
            // 
            txtRut.Location = new System.Drawing.Point(110, 22);
            txtRut.Size = new System.Drawing.Size(120, 20);
            txtRut.MaxLength = 12;
            txtRut.Name = "txtRut";
            txtRut.TabIndex = 6;
            // 
            // lblTipoPersona
            // 
            lblTipoPersona.AutoSize = true;
            lblTipoPersona.Location = new System.Drawing.Point(260, 25);
            lblTipoPersona.Text = "Tipo de persona:";
            lblTipoPersona.Name = "lblTipoPersona";
            lblTipoPersona.TabIndex = 7;
            // 
            // cmbTipoPersona
            // 
            cmbTipoPersona.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTipoPersona.FormattingEnabled = true;
            cmbTipoPersona.Location = new System.Drawing.Point(360, 22);
            cmbTipoPersona.Size = new System.Drawing.Size(300, 21);
            cmbTipoPersona.SelectedIndexChanged += cmbTipoPersona_SelectedIndexChanged;
            cmbTipoPersona.Name = "cmbTipoPersona";
            cmbTipoPersona.TabIndex = 8;
            // 
            // lblRazSocial
            // 
            lblRazSocial.AutoSize = true;
            lblRazSocial.Location = new System.Drawing.Point(12, 55);
            lblRazSocial.Text = "Razón social:";
            lblRazSocial.Name = "lblRazSocial";
            lblRazSocial.TabIndex = 9;
            // 
            // txtRazSocial
            // 
            txtRazSocial.Location = new System.Drawing.Point(110, 52);
            txtRazSocial.Size = new System.Drawing.Size(550, 20);
            txtRazSocial.MaxLength = 100;
            txtRazSocial.Name = "txtRazSocial";
            txtRazSocial.TabIndex = 10;
            // 
            // lblApePaterno
            // 
            lblApePaterno.AutoSize = true;
            lblApePaterno.Location = new System.Drawing.Point(12, 85);
            lblApePaterno.Text = "Apellido paterno:";
            lblApePaterno.Name = "lblApePaterno";
            lblApePaterno.TabIndex = 11;
            // 
            // txtApePaterno
            // 
            txtApePaterno.Location = new System.Drawing.Point(110, 82);
            txtApePaterno.Size = new System.Drawing.Size(200, 20);
            txtApePaterno.MaxLength = 50;
            txtApePaterno.Name = "txtApePaterno";
            txtApePaterno.TabIndex = 12;
            // 
            // lblApeMaterno
            // 
            lblApeMaterno.AutoSize = true;
            lblApeMaterno.Location = new System.Drawing.Point(340, 85);
            lblApeMaterno.Text = "Apellido materno:";
            lblApeMaterno.Name = "lblApeMaterno";
            lblApeMaterno.TabIndex = 13;
            // 
            // txtApeMaterno
            // 
            txtApeMaterno.Location = new System.Drawing.Point(440, 82);
            txtApeMaterno.Size = new System.Drawing.Size(220, 20);
            txtApeMaterno.MaxLength = 50;
            txtApeMaterno.Name = "txtApeMaterno";
            txtApeMaterno.TabIndex = 14;
            // 
            // lblNombres
            // 
            lblNombres.AutoSize = true;
            lblNombres.Location = new System.Drawing.Point(12, 115);
            lblNombres.Text = "Nombres:";
            lblNombres.Name = "lblNombres";
            lblNombres.TabIndex = 15;
            // 
            // txtNombres
            // 
            txtNombres.Location = new System.Drawing.Point(110, 112);
            txtNombres.Size = new System.Drawing.Size(200, 20);
            txtNombres.MaxLength = 50;
            txtNombres.Name = "txtNombres";
            txtNombres.TabIndex = 16;
            // 
            // chkAcogidoDL
            // 
            chkAcogidoDL.AutoSize = true;
            chkAcogidoDL.Location = new System.Drawing.Point(340, 114);
            chkAcogidoDL.Text = "Acogido DL";
            chkAcogidoDL.UseVisualStyleBackColor = true;
            chkAcogidoDL.Name = "chkAcogidoDL";
            chkAcogidoDL.TabIndex = 17;
            // 
            // btnNuevo
            // 
            btnNuevo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnNuevo.Location = new System.Drawing.Point(12, 485);
            btnNuevo.Size = new System.Drawing.Size(75, 23);
            btnNuevo.Text = "Nuevo";
            btnNuevo.UseVisualStyleBackColor = true;
            btnNuevo.Click += btnNuevo_Click;
            btnNuevo.Name = "btnNuevo";
            btnNuevo.TabIndex = 18;
            // 
            // btnEliminar
            // 
            btnEliminar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnEliminar.Location = new System.Drawing.Point(93, 485);
            btnEliminar.Size = new System.Drawing.Size(75, 23);
            btnEliminar.Text = "Eliminar";
            btnEliminar.UseVisualStyleBackColor = true;
            btnEliminar.Click += btnEliminar_Click;
            btnEliminar.Name = "btnEliminar";
            btnEliminar.TabIndex = 19;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(546, 485);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 20;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(627, 485);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 21;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmMantenedorSocios
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(720, 520);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnEliminar);
            Controls.Add(btnNuevo);
            Controls.Add(grpDatos);
            Controls.Add(dgvPersonas);
            Controls.Add(txtBuscar);
            Controls.Add(lblBuscar);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Name = "FrmMantenedorSocios";
            Tag = "HR-RAB";
            Text = "Mantenedor de socios y accionistas";
            Load += FrmMantenedorSocios_Load;
            ((System.ComponentModel.ISupportInitialize)dgvPersonas).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            grpDatos.ResumeLayout(false);
            grpDatos.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblBuscar;
        private System.Windows.Forms.TextBox txtBuscar;
        private System.Windows.Forms.DataGridView dgvPersonas;
        private System.Windows.Forms.GroupBox grpDatos;
        private System.Windows.Forms.Label lblRut;
        private System.Windows.Forms.TextBox txtRut;
        private System.Windows.Forms.Label lblTipoPersona;
        private System.Windows.Forms.ComboBox cmbTipoPersona;
        private System.Windows.Forms.Label lblRazSocial;
        private System.Windows.Forms.TextBox txtRazSocial;
        private System.Windows.Forms.Label lblApePaterno;
        private System.Windows.Forms.TextBox txtApePaterno;
        private System.Windows.Forms.Label lblApeMaterno;
        private System.Windows.Forms.TextBox txtApeMaterno;
        private System.Windows.Forms.Label lblNombres;
        private System.Windows.Forms.TextBox txtNombres;
        private System.Windows.Forms.CheckBox chkAcogidoDL;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
