namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmCertificadoN61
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
            lblSocio = new System.Windows.Forms.Label();
            cmbSocio = new System.Windows.Forms.ComboBox();
            lblNumCertificado = new System.Windows.Forms.Label();
            txtNumCertificado = new System.Windows.Forms.TextBox();
            lblFechaEnajenacion = new System.Windows.Forms.Label();
            dtpFechaEnajenacion = new System.Windows.Forms.DateTimePicker();
            btnGenerar = new System.Windows.Forms.Button();
            dgv = new System.Windows.Forms.DataGridView();
            btnCerrar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(1000, 29);
            lblTitulo.Text = "Certificado N° 61 - Ajuste al mayor valor según Art. 17 N° 8 letra A LIR";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblSocio
            // 
            lblSocio.AutoSize = true;
            lblSocio.Location = new System.Drawing.Point(12, 41);
            lblSocio.Text = "Socio / accionista:";
            lblSocio.Name = "lblSocio";
            lblSocio.TabIndex = 1;
            // 
            // cmbSocio
            // 
            cmbSocio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSocio.FormattingEnabled = true;
            cmbSocio.Location = new System.Drawing.Point(120, 38);
            cmbSocio.Size = new System.Drawing.Size(300, 21);
            cmbSocio.Name = "cmbSocio";
            cmbSocio.TabIndex = 2;
            // 
            // lblNumCertificado
            // 
            lblNumCertificado.AutoSize = true;
            lblNumCertificado.Location = new System.Drawing.Point(435, 41);
            lblNumCertificado.Text = "N° certificado:";
            lblNumCertificado.Name = "lblNumCertificado";
            lblNumCertificado.TabIndex = 3;
            // 
            // txtNumCertificado
            // 
            txtNumCertificado.Location = new System.Drawing.Point(520, 38);
            txtNumCertificado.Size = new System.Drawing.Size(70, 20);
            txtNumCertificado.MaxLength = 9;
            txtNumCertificado.Name = "txtNumCertificado";
            txtNumCertificado.TabIndex = 4;
            // 
            // lblFechaEnajenacion
            // 
            lblFechaEnajenacion.AutoSize = true;
            lblFechaEnajenacion.Location = new System.Drawing.Point(605, 41);
            lblFechaEnajenacion.Text = "Fecha de enajenación:";
            lblFechaEnajenacion.Name = "lblFechaEnajenacion";
            lblFechaEnajenacion.TabIndex = 5;
            // 
            // dtpFechaEnajenacion
            // 
            dtpFechaEnajenacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFechaEnajenacion.Location = new System.Drawing.Point(725, 38);
            dtpFechaEnajenacion.Size = new System.Drawing.Size(100, 20);
            dtpFechaEnajenacion.Name = "dtpFechaEnajenacion";
            dtpFechaEnajenacion.TabIndex = 6;
            // 
            // btnGenerar
            // 
            btnGenerar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            btnGenerar.Location = new System.Drawing.Point(840, 37);
            btnGenerar.Size = new System.Drawing.Size(75, 23);
            btnGenerar.Text = "Generar";
            btnGenerar.UseVisualStyleBackColor = true;
            btnGenerar.Click += btnGenerar_Click;
            btnGenerar.Name = "btnGenerar";
            btnGenerar.TabIndex = 7;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(12, 68);
            dgv.Size = new System.Drawing.Size(976, 328);
            dgv.ReadOnly = true;
            dgv.Name = "dgv";
            dgv.TabIndex = 8;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(907, 405);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 9;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmCertificadoN61
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 440);
            Controls.Add(btnCerrar);
            Controls.Add(dgv);
            Controls.Add(btnGenerar);
            Controls.Add(dtpFechaEnajenacion);
            Controls.Add(lblFechaEnajenacion);
            Controls.Add(txtNumCertificado);
            Controls.Add(lblNumCertificado);
            Controls.Add(cmbSocio);
            Controls.Add(lblSocio);
            Controls.Add(lblTitulo);
            Name = "FrmCertificadoN61";
            Tag = "HR-RAB";
            Text = "Certificado N° 61";
            FormClosed += FrmCertificadoN61_FormClosed;
            Load += FrmCertificadoN61_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblSocio;
        private System.Windows.Forms.ComboBox cmbSocio;
        private System.Windows.Forms.Label lblNumCertificado;
        private System.Windows.Forms.TextBox txtNumCertificado;
        private System.Windows.Forms.Label lblFechaEnajenacion;
        private System.Windows.Forms.DateTimePicker dtpFechaEnajenacion;
        private System.Windows.Forms.Button btnGenerar;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
