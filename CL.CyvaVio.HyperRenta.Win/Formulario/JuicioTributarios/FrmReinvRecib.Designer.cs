namespace CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios
{
    partial class FrmReinvRecib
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
            this.components = new System.ComponentModel.Container();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblSocio = new System.Windows.Forms.Label();
            this.grpIngreso = new System.Windows.Forms.GroupBox();
            this.lblRutEmpresa = new System.Windows.Forms.Label();
            this.txtRutEmpresa = new System.Windows.Forms.TextBox();
            this.lblModalidad = new System.Windows.Forms.Label();
            this.cmbModalidad = new System.Windows.Forms.ComboBox();
            this.lblConcepto = new System.Windows.Forms.Label();
            this.cmbConcepto = new System.Windows.Forms.ComboBox();
            this.lblCertificado = new System.Windows.Forms.Label();
            this.txtCertificado = new System.Windows.Forms.TextBox();
            this.lblFecha = new System.Windows.Forms.Label();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.lblRetiroAis = new System.Windows.Forms.Label();
            this.txtRetiroAis = new System.Windows.Forms.TextBox();
            this.lblAcciones = new System.Windows.Forms.Label();
            this.txtAcciones = new System.Windows.Forms.TextBox();
            this.lblRtaAfecta = new System.Windows.Forms.Label();
            this.txtRtaAfecta = new System.Windows.Forms.TextBox();
            this.lblRtaExenta = new System.Windows.Forms.Label();
            this.txtRtaExenta = new System.Windows.Forms.TextBox();
            this.lblRetiroInr = new System.Windows.Forms.Label();
            this.txtRetiroInr = new System.Windows.Forms.TextBox();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.dgvReinversiones = new System.Windows.Forms.DataGridView();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReinversiones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpIngreso.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1000, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Reinversiones recibidas";
            // 
            // lblSocio
            // 
            this.lblSocio.AutoSize = true;
            this.lblSocio.Location = new System.Drawing.Point(12, 34);
            this.lblSocio.Name = "lblSocio";
            this.lblSocio.TabIndex = 1;
            // 
            // grpIngreso
            // 
            this.grpIngreso.Controls.Add(this.lblRutEmpresa);
            this.grpIngreso.Controls.Add(this.txtRutEmpresa);
            this.grpIngreso.Controls.Add(this.lblModalidad);
            this.grpIngreso.Controls.Add(this.cmbModalidad);
            this.grpIngreso.Controls.Add(this.lblConcepto);
            this.grpIngreso.Controls.Add(this.cmbConcepto);
            this.grpIngreso.Controls.Add(this.lblCertificado);
            this.grpIngreso.Controls.Add(this.txtCertificado);
            this.grpIngreso.Controls.Add(this.lblFecha);
            this.grpIngreso.Controls.Add(this.dtpFecha);
            this.grpIngreso.Controls.Add(this.lblRetiroAis);
            this.grpIngreso.Controls.Add(this.txtRetiroAis);
            this.grpIngreso.Controls.Add(this.lblAcciones);
            this.grpIngreso.Controls.Add(this.txtAcciones);
            this.grpIngreso.Controls.Add(this.lblRtaAfecta);
            this.grpIngreso.Controls.Add(this.txtRtaAfecta);
            this.grpIngreso.Controls.Add(this.lblRtaExenta);
            this.grpIngreso.Controls.Add(this.txtRtaExenta);
            this.grpIngreso.Controls.Add(this.lblRetiroInr);
            this.grpIngreso.Controls.Add(this.txtRetiroInr);
            this.grpIngreso.Controls.Add(this.btnAgregar);
            this.grpIngreso.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grpIngreso.Location = new System.Drawing.Point(12, 56);
            this.grpIngreso.Name = "grpIngreso";
            this.grpIngreso.Size = new System.Drawing.Size(976, 196);
            this.grpIngreso.TabIndex = 2;
            this.grpIngreso.Text = "Ingreso de reinversión recibida";
            // 
            // lblRutEmpresa
            // 
            this.lblRutEmpresa.Location = new System.Drawing.Point(8, 22);
            this.lblRutEmpresa.Name = "lblRutEmpresa";
            this.lblRutEmpresa.Size = new System.Drawing.Size(120, 20);
            this.lblRutEmpresa.TabIndex = 3;
            this.lblRutEmpresa.Text = "RUT Empresa Fuente";
            this.lblRutEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRutEmpresa
            // 
            this.txtRutEmpresa.Location = new System.Drawing.Point(132, 22);
            this.txtRutEmpresa.Name = "txtRutEmpresa";
            this.txtRutEmpresa.Size = new System.Drawing.Size(220, 20);
            this.txtRutEmpresa.TabIndex = 4;
            // 
            // lblModalidad
            // 
            this.lblModalidad.Location = new System.Drawing.Point(8, 50);
            this.lblModalidad.Name = "lblModalidad";
            this.lblModalidad.Size = new System.Drawing.Size(120, 20);
            this.lblModalidad.TabIndex = 5;
            this.lblModalidad.Text = "Modalidad Inversión";
            this.lblModalidad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbModalidad
            // 
            this.cmbModalidad.Location = new System.Drawing.Point(132, 50);
            this.cmbModalidad.Name = "cmbModalidad";
            this.cmbModalidad.Size = new System.Drawing.Size(220, 20);
            this.cmbModalidad.TabIndex = 6;
            this.cmbModalidad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblConcepto
            // 
            this.lblConcepto.Location = new System.Drawing.Point(8, 78);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(120, 20);
            this.lblConcepto.TabIndex = 7;
            this.lblConcepto.Text = "Concepto Recibido";
            this.lblConcepto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbConcepto
            // 
            this.cmbConcepto.Location = new System.Drawing.Point(132, 78);
            this.cmbConcepto.Name = "cmbConcepto";
            this.cmbConcepto.Size = new System.Drawing.Size(220, 20);
            this.cmbConcepto.TabIndex = 8;
            this.cmbConcepto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblCertificado
            // 
            this.lblCertificado.Location = new System.Drawing.Point(8, 106);
            this.lblCertificado.Name = "lblCertificado";
            this.lblCertificado.Size = new System.Drawing.Size(120, 20);
            this.lblCertificado.TabIndex = 9;
            this.lblCertificado.Text = "N° Certificado";
            this.lblCertificado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCertificado
            // 
            this.txtCertificado.Location = new System.Drawing.Point(132, 106);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.Size = new System.Drawing.Size(220, 20);
            this.txtCertificado.TabIndex = 10;
            // 
            // lblFecha
            // 
            this.lblFecha.Location = new System.Drawing.Point(8, 134);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(120, 20);
            this.lblFecha.TabIndex = 11;
            this.lblFecha.Text = "Fecha Recepción";
            this.lblFecha.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Location = new System.Drawing.Point(132, 134);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(220, 20);
            this.dtpFecha.TabIndex = 12;
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblRetiroAis
            // 
            this.lblRetiroAis.Location = new System.Drawing.Point(380, 22);
            this.lblRetiroAis.Name = "lblRetiroAis";
            this.lblRetiroAis.Size = new System.Drawing.Size(120, 20);
            this.lblRetiroAis.TabIndex = 13;
            this.lblRetiroAis.Text = "Retiro INR AIS";
            this.lblRetiroAis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRetiroAis
            // 
            this.txtRetiroAis.Location = new System.Drawing.Point(504, 22);
            this.txtRetiroAis.Name = "txtRetiroAis";
            this.txtRetiroAis.Size = new System.Drawing.Size(140, 20);
            this.txtRetiroAis.TabIndex = 14;
            this.txtRetiroAis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAcciones
            // 
            this.lblAcciones.Location = new System.Drawing.Point(380, 50);
            this.lblAcciones.Name = "lblAcciones";
            this.lblAcciones.Size = new System.Drawing.Size(120, 20);
            this.lblAcciones.TabIndex = 15;
            this.lblAcciones.Text = "Acciones Compradas";
            this.lblAcciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAcciones
            // 
            this.txtAcciones.Location = new System.Drawing.Point(504, 50);
            this.txtAcciones.Name = "txtAcciones";
            this.txtAcciones.Size = new System.Drawing.Size(140, 20);
            this.txtAcciones.TabIndex = 16;
            this.txtAcciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRtaAfecta
            // 
            this.lblRtaAfecta.Location = new System.Drawing.Point(380, 78);
            this.lblRtaAfecta.Name = "lblRtaAfecta";
            this.lblRtaAfecta.Size = new System.Drawing.Size(120, 20);
            this.lblRtaAfecta.TabIndex = 17;
            this.lblRtaAfecta.Text = "Renta Afecta IGC";
            this.lblRtaAfecta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRtaAfecta
            // 
            this.txtRtaAfecta.Location = new System.Drawing.Point(504, 78);
            this.txtRtaAfecta.Name = "txtRtaAfecta";
            this.txtRtaAfecta.Size = new System.Drawing.Size(140, 20);
            this.txtRtaAfecta.TabIndex = 18;
            this.txtRtaAfecta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRtaExenta
            // 
            this.lblRtaExenta.Location = new System.Drawing.Point(380, 106);
            this.lblRtaExenta.Name = "lblRtaExenta";
            this.lblRtaExenta.Size = new System.Drawing.Size(120, 20);
            this.lblRtaExenta.TabIndex = 19;
            this.lblRtaExenta.Text = "Renta Exenta IGC";
            this.lblRtaExenta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRtaExenta
            // 
            this.txtRtaExenta.Location = new System.Drawing.Point(504, 106);
            this.txtRtaExenta.Name = "txtRtaExenta";
            this.txtRtaExenta.Size = new System.Drawing.Size(140, 20);
            this.txtRtaExenta.TabIndex = 20;
            this.txtRtaExenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRetiroInr
            // 
            this.lblRetiroInr.Location = new System.Drawing.Point(380, 134);
            this.lblRetiroInr.Name = "lblRetiroInr";
            this.lblRetiroInr.Size = new System.Drawing.Size(120, 20);
            this.lblRetiroInr.TabIndex = 21;
            this.lblRetiroInr.Text = "Retiro INR";
            this.lblRetiroInr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRetiroInr
            // 
            this.txtRetiroInr.Location = new System.Drawing.Point(504, 134);
            this.txtRetiroInr.Name = "txtRetiroInr";
            this.txtRetiroInr.Size = new System.Drawing.Size(140, 20);
            this.txtRetiroInr.TabIndex = 22;
            this.txtRetiroInr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(680, 160);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(90, 23);
            this.btnAgregar.TabIndex = 23;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // dgvReinversiones
            // 
            this.dgvReinversiones.AllowUserToAddRows = false;
            this.dgvReinversiones.AllowUserToDeleteRows = false;
            this.dgvReinversiones.AllowUserToResizeRows = false;
            this.dgvReinversiones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReinversiones.RowHeadersWidth = 25;
            this.dgvReinversiones.ReadOnly = true;
            this.dgvReinversiones.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvReinversiones.Location = new System.Drawing.Point(12, 262);
            this.dgvReinversiones.Name = "dgvReinversiones";
            this.dgvReinversiones.Size = new System.Drawing.Size(976, 250);
            this.dgvReinversiones.TabIndex = 24;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCerrar.Location = new System.Drawing.Point(913, 525);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 23);
            this.btnCerrar.TabIndex = 25;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmReinvRecib
            // 
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.dgvReinversiones);
            this.Controls.Add(this.grpIngreso);
            this.Controls.Add(this.lblSocio);
            this.Controls.Add(this.lblTitulo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "FrmReinvRecib";
            this.Text = "FUR - Reinversiones Recibidas";
            this.Load += new System.EventHandler(this.FrmReinvRecib_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReinversiones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpIngreso.ResumeLayout(false);
            this.grpIngreso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblSocio;
        private System.Windows.Forms.GroupBox grpIngreso;
        private System.Windows.Forms.Label lblRutEmpresa;
        private System.Windows.Forms.TextBox txtRutEmpresa;
        private System.Windows.Forms.Label lblModalidad;
        private System.Windows.Forms.ComboBox cmbModalidad;
        private System.Windows.Forms.Label lblConcepto;
        private System.Windows.Forms.ComboBox cmbConcepto;
        private System.Windows.Forms.Label lblCertificado;
        private System.Windows.Forms.TextBox txtCertificado;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.DateTimePicker dtpFecha;
        private System.Windows.Forms.Label lblRetiroAis;
        private System.Windows.Forms.TextBox txtRetiroAis;
        private System.Windows.Forms.Label lblAcciones;
        private System.Windows.Forms.TextBox txtAcciones;
        private System.Windows.Forms.Label lblRtaAfecta;
        private System.Windows.Forms.TextBox txtRtaAfecta;
        private System.Windows.Forms.Label lblRtaExenta;
        private System.Windows.Forms.TextBox txtRtaExenta;
        private System.Windows.Forms.Label lblRetiroInr;
        private System.Windows.Forms.TextBox txtRetiroInr;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.DataGridView dgvReinversiones;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
