namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmTerminoGiro14D8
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
            this.chkRealizaTerGiro = new System.Windows.Forms.CheckBox();
            this.lblActivoRealizable = new System.Windows.Forms.Label();
            this.txtActivoRealizable = new System.Windows.Forms.TextBox();
            this.lblActivoInmovilizado = new System.Windows.Forms.Label();
            this.txtActivoInmovilizado = new System.Windows.Forms.TextBox();
            this.lblOtrosActivos = new System.Windows.Forms.Label();
            this.txtOtrosActivos = new System.Windows.Forms.TextBox();
            this.lblPerdida = new System.Windows.Forms.Label();
            this.txtPerdida = new System.Windows.Forms.TextBox();
            this.lblRentaAfecta = new System.Windows.Forms.Label();
            this.txtRentaAfecta = new System.Windows.Forms.TextBox();
            this.lblDetalle = new System.Windows.Forms.Label();
            this.dgvDetalle = new System.Windows.Forms.DataGridView();
            this.lblCreditos = new System.Windows.Forms.Label();
            this.dgvCreditos = new System.Windows.Forms.DataGridView();
            this.btnAgregarCredito = new System.Windows.Forms.Button();
            this.btnEliminarCredito = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnImprimirDetalle = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreditos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(900, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Término de giro - Régimen 14 D N°8";
            // 
            // chkRealizaTerGiro
            // 
            this.chkRealizaTerGiro.AutoSize = true;
            this.chkRealizaTerGiro.Location = new System.Drawing.Point(12, 38);
            this.chkRealizaTerGiro.Name = "chkRealizaTerGiro";
            this.chkRealizaTerGiro.TabIndex = 1;
            this.chkRealizaTerGiro.Text = "La empresa realiza término de giro en el ejercicio";
            // 
            // lblActivoRealizable
            // 
            this.lblActivoRealizable.AutoSize = true;
            this.lblActivoRealizable.Location = new System.Drawing.Point(12, 69);
            this.lblActivoRealizable.Name = "lblActivoRealizable";
            this.lblActivoRealizable.TabIndex = 2;
            this.lblActivoRealizable.Text = "Activo realizable";
            // 
            // txtActivoRealizable
            // 
            this.txtActivoRealizable.Location = new System.Drawing.Point(220, 66);
            this.txtActivoRealizable.Name = "txtActivoRealizable";
            this.txtActivoRealizable.Size = new System.Drawing.Size(140, 20);
            this.txtActivoRealizable.TabIndex = 3;
            this.txtActivoRealizable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtActivoRealizable.Leave += new System.EventHandler(this.txtActivo_Leave);
            // 
            // lblActivoInmovilizado
            // 
            this.lblActivoInmovilizado.AutoSize = true;
            this.lblActivoInmovilizado.Location = new System.Drawing.Point(12, 95);
            this.lblActivoInmovilizado.Name = "lblActivoInmovilizado";
            this.lblActivoInmovilizado.TabIndex = 4;
            this.lblActivoInmovilizado.Text = "Activo inmovilizado";
            // 
            // txtActivoInmovilizado
            // 
            this.txtActivoInmovilizado.Location = new System.Drawing.Point(220, 92);
            this.txtActivoInmovilizado.Name = "txtActivoInmovilizado";
            this.txtActivoInmovilizado.Size = new System.Drawing.Size(140, 20);
            this.txtActivoInmovilizado.TabIndex = 5;
            this.txtActivoInmovilizado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtActivoInmovilizado.Leave += new System.EventHandler(this.txtActivo_Leave);
            // 
            // lblOtrosActivos
            // 
            this.lblOtrosActivos.AutoSize = true;
            this.lblOtrosActivos.Location = new System.Drawing.Point(12, 121);
            this.lblOtrosActivos.Name = "lblOtrosActivos";
            this.lblOtrosActivos.TabIndex = 6;
            this.lblOtrosActivos.Text = "Otros activos";
            // 
            // txtOtrosActivos
            // 
            this.txtOtrosActivos.Location = new System.Drawing.Point(220, 118);
            this.txtOtrosActivos.Name = "txtOtrosActivos";
            this.txtOtrosActivos.Size = new System.Drawing.Size(140, 20);
            this.txtOtrosActivos.TabIndex = 7;
            this.txtOtrosActivos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOtrosActivos.Leave += new System.EventHandler(this.txtActivo_Leave);
            // 
            // lblPerdida
            // 
            this.lblPerdida.AutoSize = true;
            this.lblPerdida.Location = new System.Drawing.Point(12, 147);
            this.lblPerdida.Name = "lblPerdida";
            this.lblPerdida.TabIndex = 8;
            this.lblPerdida.Text = "(-) Pérdida del año";
            // 
            // txtPerdida
            // 
            this.txtPerdida.Location = new System.Drawing.Point(220, 144);
            this.txtPerdida.Name = "txtPerdida";
            this.txtPerdida.Size = new System.Drawing.Size(140, 20);
            this.txtPerdida.TabIndex = 9;
            this.txtPerdida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPerdida.ReadOnly = true;
            // 
            // lblRentaAfecta
            // 
            this.lblRentaAfecta.AutoSize = true;
            this.lblRentaAfecta.Location = new System.Drawing.Point(12, 173);
            this.lblRentaAfecta.Name = "lblRentaAfecta";
            this.lblRentaAfecta.TabIndex = 10;
            this.lblRentaAfecta.Text = "Renta afecta a impuestos finales";
            // 
            // txtRentaAfecta
            // 
            this.txtRentaAfecta.Location = new System.Drawing.Point(220, 170);
            this.txtRentaAfecta.Name = "txtRentaAfecta";
            this.txtRentaAfecta.Size = new System.Drawing.Size(140, 20);
            this.txtRentaAfecta.TabIndex = 11;
            this.txtRentaAfecta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRentaAfecta.ReadOnly = true;
            // 
            // lblDetalle
            // 
            this.lblDetalle.AutoSize = true;
            this.lblDetalle.Location = new System.Drawing.Point(12, 202);
            this.lblDetalle.Name = "lblDetalle";
            this.lblDetalle.TabIndex = 12;
            this.lblDetalle.Text = "Distribución entre los dueños";
            // 
            // dgvDetalle
            // 
            this.dgvDetalle.AllowUserToAddRows = false;
            this.dgvDetalle.AllowUserToDeleteRows = false;
            this.dgvDetalle.AllowUserToResizeRows = false;
            this.dgvDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetalle.RowHeadersWidth = 25;
            this.dgvDetalle.ReadOnly = true;
            this.dgvDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvDetalle.Location = new System.Drawing.Point(12, 220);
            this.dgvDetalle.Name = "dgvDetalle";
            this.dgvDetalle.Size = new System.Drawing.Size(876, 130);
            this.dgvDetalle.TabIndex = 13;
            // 
            // lblCreditos
            // 
            this.lblCreditos.AutoSize = true;
            this.lblCreditos.Location = new System.Drawing.Point(12, 360);
            this.lblCreditos.Name = "lblCreditos";
            this.lblCreditos.TabIndex = 14;
            this.lblCreditos.Text = "Créditos por término de giro";
            // 
            // dgvCreditos
            // 
            this.dgvCreditos.AllowUserToAddRows = false;
            this.dgvCreditos.AllowUserToDeleteRows = false;
            this.dgvCreditos.AllowUserToResizeRows = false;
            this.dgvCreditos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCreditos.RowHeadersWidth = 25;
            this.dgvCreditos.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.dgvCreditos.Location = new System.Drawing.Point(12, 378);
            this.dgvCreditos.Name = "dgvCreditos";
            this.dgvCreditos.Size = new System.Drawing.Size(876, 180);
            this.dgvCreditos.TabIndex = 15;
            // 
            // btnAgregarCredito
            // 
            this.btnAgregarCredito.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAgregarCredito.Location = new System.Drawing.Point(12, 567);
            this.btnAgregarCredito.Name = "btnAgregarCredito";
            this.btnAgregarCredito.Size = new System.Drawing.Size(75, 23);
            this.btnAgregarCredito.TabIndex = 16;
            this.btnAgregarCredito.Text = "Agregar";
            this.btnAgregarCredito.UseVisualStyleBackColor = true;
            this.btnAgregarCredito.Click += new System.EventHandler(this.btnAgregarCredito_Click);
            // 
            // btnEliminarCredito
            // 
            this.btnEliminarCredito.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnEliminarCredito.Location = new System.Drawing.Point(93, 567);
            this.btnEliminarCredito.Name = "btnEliminarCredito";
            this.btnEliminarCredito.Size = new System.Drawing.Size(75, 23);
            this.btnEliminarCredito.TabIndex = 17;
            this.btnEliminarCredito.Text = "Eliminar";
            this.btnEliminarCredito.UseVisualStyleBackColor = true;
            this.btnEliminarCredito.Click += new System.EventHandler(this.btnEliminarCredito_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnImprimir.Location = new System.Drawing.Point(569, 567);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(100, 23);
            this.btnImprimir.TabIndex = 18;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnImprimirDetalle
            // 
            this.btnImprimirDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnImprimirDetalle.Location = new System.Drawing.Point(675, 567);
            this.btnImprimirDetalle.Name = "btnImprimirDetalle";
            this.btnImprimirDetalle.Size = new System.Drawing.Size(130, 23);
            this.btnImprimirDetalle.TabIndex = 19;
            this.btnImprimirDetalle.Text = "Imprimir detalle";
            this.btnImprimirDetalle.UseVisualStyleBackColor = true;
            this.btnImprimirDetalle.Click += new System.EventHandler(this.btnImprimirDetalle_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnGuardar.Location = new System.Drawing.Point(813, 567);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 20;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmTerminoGiro14D8
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnImprimirDetalle);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnEliminarCredito);
            this.Controls.Add(this.btnAgregarCredito);
            this.Controls.Add(this.dgvCreditos);
            this.Controls.Add(this.lblCreditos);
            this.Controls.Add(this.dgvDetalle);
            this.Controls.Add(this.lblDetalle);
            this.Controls.Add(this.txtRentaAfecta);
            this.Controls.Add(this.lblRentaAfecta);
            this.Controls.Add(this.txtPerdida);
            this.Controls.Add(this.lblPerdida);
            this.Controls.Add(this.txtOtrosActivos);
            this.Controls.Add(this.lblOtrosActivos);
            this.Controls.Add(this.txtActivoInmovilizado);
            this.Controls.Add(this.lblActivoInmovilizado);
            this.Controls.Add(this.txtActivoRealizable);
            this.Controls.Add(this.lblActivoRealizable);
            this.Controls.Add(this.chkRealizaTerGiro);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmTerminoGiro14D8";
            this.Text = "Término de Giro 14 D8";
            this.Load += new System.EventHandler(this.FrmTerminoGiro14D8_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmTerminoGiro14D8_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCreditos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.CheckBox chkRealizaTerGiro;
        private System.Windows.Forms.Label lblActivoRealizable;
        private System.Windows.Forms.TextBox txtActivoRealizable;
        private System.Windows.Forms.Label lblActivoInmovilizado;
        private System.Windows.Forms.TextBox txtActivoInmovilizado;
        private System.Windows.Forms.Label lblOtrosActivos;
        private System.Windows.Forms.TextBox txtOtrosActivos;
        private System.Windows.Forms.Label lblPerdida;
        private System.Windows.Forms.TextBox txtPerdida;
        private System.Windows.Forms.Label lblRentaAfecta;
        private System.Windows.Forms.TextBox txtRentaAfecta;
        private System.Windows.Forms.Label lblDetalle;
        private System.Windows.Forms.DataGridView dgvDetalle;
        private System.Windows.Forms.Label lblCreditos;
        private System.Windows.Forms.DataGridView dgvCreditos;
        private System.Windows.Forms.Button btnAgregarCredito;
        private System.Windows.Forms.Button btnEliminarCredito;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnImprimirDetalle;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
