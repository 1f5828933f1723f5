namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmParametros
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
            lblTitulo = new System.Windows.Forms.Label();
            grpEmpresa = new System.Windows.Forms.GroupBox();
            lblRut = new System.Windows.Forms.Label();
            lblRutValor = new System.Windows.Forms.Label();
            lblNombre = new System.Windows.Forms.Label();
            lblNombreValor = new System.Windows.Forms.Label();
            lblRegimen = new System.Windows.Forms.Label();
            lblRegimenValor = new System.Windows.Forms.Label();
            lblTipo = new System.Windows.Forms.Label();
            lblTipoValor = new System.Windows.Forms.Label();
            lblActividad = new System.Windows.Forms.Label();
            lblActividadValor = new System.Windows.Forms.Label();
            dgv = new System.Windows.Forms.DataGridView();
            btnActualizar = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            grpEmpresa.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(560, 29);
            lblTitulo.Text = "Parámetros";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // grpEmpresa
            // 
            grpEmpresa.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpEmpresa.Location = new System.Drawing.Point(12, 36);
            grpEmpresa.Size = new System.Drawing.Size(536, 130);
            grpEmpresa.Text = "Datos de la empresa";
            grpEmpresa.TabStop = false;
            grpEmpresa.Controls.Add(lblRut);
            grpEmpresa.Controls.Add(lblNombre);
            grpEmpresa.Controls.Add(lblRegimen);
            grpEmpresa.Controls.Add(lblTipo);
            grpEmpresa.Controls.Add(lblActividad);
            grpEmpresa.Controls.Add(lblRutValor);
            grpEmpresa.Controls.Add(lblNombreValor);
            grpEmpresa.Controls.Add(lblRegimenValor);
            grpEmpresa.Controls.Add(lblTipoValor);
            grpEmpresa.Controls.Add(lblActividadValor);
            grpEmpresa.Name = "grpEmpresa";
            grpEmpresa.TabIndex = 1;
            // 
            // lblRut
            // 
            lblRut.AutoSize = true;
            lblRut.Location = new System.Drawing.Point(12, 22);
            lblRut.Text = "RUT:";
            lblRut.Name = "lblRut";
            lblRut.TabIndex = 2;
            // 
            // lblRutValor
            // 
            lblRutValor.AutoSize = true;
            lblRutValor.Location = new System.Drawing.Point(150, 22);
            lblRutValor.Text = "";
            lblRutValor.Name = "lblRutValor";
            lblRutValor.TabIndex = 3;
            // 
            // lblNombre
            // 
            lblNombre.AutoSize = true;
            lblNombre.Location = new System.Drawing.Point(12, 43);
            lblNombre.Text = "Razón social:";
            lblNombre.Name = "lblNombre";
            lblNombre.TabIndex = 4;
            // 
            // lblNombreValor
            // 
            lblNombreValor.AutoSize = true;
            lblNombreValor.Location = new System.Drawing.Point(150, 43);
            lblNombreValor.Text = "";
            lblNombreValor.Name = "lblNombreValor";
            lblNombreValor.TabIndex = 5;
            // 
            // lblRegimen
            // 
            lblRegimen.AutoSize = true;
            lblRegimen.Location = new System.Drawing.Point(12, 64);
            lblRegimen.Text = "Régimen:";
            lblRegimen.Name = "lblRegimen";
            lblRegimen.TabIndex = 6;
            // 
            // lblRegimenValor
            // 
            lblRegimenValor.AutoSize = true;
            lblRegimenValor.Location = new System.Drawing.Point(150, 64);
            lblRegimenValor.Text = "";
            lblRegimenValor.Name = "lblRegimenValor";
            lblRegimenValor.TabIndex = 7;
            // 
            // lblTipo
            // 
            lblTipo.AutoSize = true;
            lblTipo.Location = new System.Drawing.Point(12, 85);
            lblTipo.Text = "Tipo de contribuyente:";
            lblTipo.Name = "lblTipo";
            lblTipo.TabIndex = 8;
            // 
            // lblTipoValor
            // 
            lblTipoValor.AutoSize = true;
            lblTipoValor.Location = new System.Drawing.Point(150, 85);
            lblTipoValor.Text = "";
            lblTipoValor.Name = "lblTipoValor";
            lblTipoValor.TabIndex = 9;
            // 
            // lblActividad
            // 
            lblActividad.AutoSize = true;
            lblActividad.Location = new System.Drawing.Point(12, 106);
            lblActividad.Text = "Período de actividad:";
            lblActividad.Name = "lblActividad";
            lblActividad.TabIndex = 10;
            // 
            // lblActividadValor
            // 
            lblActividadValor.AutoSize = true;
            lblActividadValor.Location = new System.Drawing.Point(150, 106);
            lblActividadValor.Text = "";
            lblActividadValor.Name = "lblActividadValor";
            lblActividadValor.TabIndex = 11;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(12, 174);
            dgv.Size = new System.Drawing.Size(536, 302);
            dgv.RowHeadersVisible = false;
            dgv.Name = "dgv";
            dgv.TabIndex = 12;
            // 
            // btnActualizar
            // 
            btnActualizar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnActualizar.Location = new System.Drawing.Point(12, 485);
            btnActualizar.Size = new System.Drawing.Size(160, 23);
            btnActualizar.Text = "Actualizar desde servicio";
            btnActualizar.UseVisualStyleBackColor = true;
            btnActualizar.Click += btnActualizar_Click;
            btnActualizar.Name = "btnActualizar";
            btnActualizar.TabIndex = 13;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(386, 485);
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
            btnCerrar.Location = new System.Drawing.Point(467, 485);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 15;
            // 
            // FrmParametros
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 520);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnActualizar);
            Controls.Add(dgv);
            Controls.Add(grpEmpresa);
            Controls.Add(lblTitulo);
            Name = "FrmParametros";
            Tag = "HR-RAB";
            Text = "Parámetros";
            FormClosed += FrmParametros_FormClosed;
            Load += FrmParametros_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            grpEmpresa.ResumeLayout(false);
            grpEmpresa.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox grpEmpresa;
        private System.Windows.Forms.Label lblRut;
        private System.Windows.Forms.Label lblRutValor;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.Label lblNombreValor;
        private System.Windows.Forms.Label lblRegimen;
        private System.Windows.Forms.Label lblRegimenValor;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.Label lblTipoValor;
        private System.Windows.Forms.Label lblActividad;
        private System.Windows.Forms.Label lblActividadValor;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnActualizar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
