namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmRentasAfectasImpuestosFinales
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
            grpTotales = new System.Windows.Forms.GroupBox();
            lblBaseImp = new System.Windows.Forms.Label();
            lblBaseImpValor = new System.Windows.Forms.Label();
            lblIngDif = new System.Windows.Forms.Label();
            lblIngDifValor = new System.Windows.Forms.Label();
            lblCreIdpc = new System.Windows.Forms.Label();
            lblCreIdpcValor = new System.Windows.Forms.Label();
            lblCreIpe = new System.Windows.Forms.Label();
            lblCreIpeValor = new System.Windows.Forms.Label();
            lblPpm = new System.Windows.Forms.Label();
            lblPpmValor = new System.Windows.Forms.Label();
            lblCredArt33 = new System.Windows.Forms.Label();
            txtCredArt33 = new System.Windows.Forms.TextBox();
            dgv = new System.Windows.Forms.DataGridView();
            btnImprimir = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            grpTotales.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(1100, 29);
            lblTitulo.Text = "Rentas afectas a impuestos finales";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // grpTotales
            // 
            grpTotales.Location = new System.Drawing.Point(12, 36);
            grpTotales.Size = new System.Drawing.Size(560, 130);
            grpTotales.Text = "Totales de la empresa";
            grpTotales.TabStop = false;
            grpTotales.Controls.Add(lblBaseImp);
            grpTotales.Controls.Add(lblIngDif);
            grpTotales.Controls.Add(lblCreIdpc);
            grpTotales.Controls.Add(lblCreIpe);
            grpTotales.Controls.Add(lblPpm);
            grpTotales.Controls.Add(lblBaseImpValor);
            grpTotales.Controls.Add(lblIngDifValor);
            grpTotales.Controls.Add(lblCreIdpcValor);
            grpTotales.Controls.Add(lblCreIpeValor);
            grpTotales.Controls.Add(lblPpmValor);
            grpTotales.Controls.Add(lblCredArt33);
            grpTotales.Controls.Add(txtCredArt33);
            grpTotales.Name = "grpTotales";
            grpTotales.TabIndex = 1;
            // 
            // lblBaseImp
            // 
            lblBaseImp.AutoSize = true;
            lblBaseImp.Location = new System.Drawing.Point(12, 20);
            lblBaseImp.Text = "Base imponible afecta:";
            lblBaseImp.Name = "lblBaseImp";
            lblBaseImp.TabIndex = 2;
            // 
            // lblBaseImpValor
            // 
            lblBaseImpValor.AutoSize = true;
            lblBaseImpValor.Location = new System.Drawing.Point(160, 20);
            lblBaseImpValor.Text = "";
            lblBaseImpValor.Name = "lblBaseImpValor";
            lblBaseImpValor.TabIndex = 3;
            // 
            // lblIngDif
            // 
            lblIngDif.AutoSize = true;
            lblIngDif.Location = new System.Drawing.Point(12, 40);
            lblIngDif.Text = "Ingresos diferidos:";
            lblIngDif.Name = "lblIngDif";
            lblIngDif.TabIndex = 4;
            // 
            // lblIngDifValor
            // 
            lblIngDifValor.AutoSize = true;
            lblIngDifValor.Location = new System.Drawing.Point(160, 40);
            lblIngDifValor.Text = "";
            lblIngDifValor.Name = "lblIngDifValor";
            lblIngDifValor.TabIndex = 5;
            // 
            // lblCreIdpc
            // 
            lblCreIdpc.AutoSize = true;
            lblCreIdpc.Location = new System.Drawing.Point(12, 60);
            lblCreIdpc.Text = "Crédito IDPC:";
            lblCreIdpc.Name = "lblCreIdpc";
            lblCreIdpc.TabIndex = 6;
            // 
            // lblCreIdpcValor
            // 
            lblCreIdpcValor.AutoSize = true;
            lblCreIdpcValor.Location = new System.Drawing.Point(160, 60);
            lblCreIdpcValor.Text = "";
            lblCreIdpcValor.Name = "lblCreIdpcValor";
            lblCreIdpcValor.TabIndex = 7;
            // 
            // lblCreIpe
            // 
            lblCreIpe.AutoSize = true;
            lblCreIpe.Location = new System.Drawing.Point(12, 80);
            lblCreIpe.Text = "Crédito IPE:";
            lblCreIpe.Name = "lblCreIpe";
            lblCreIpe.TabIndex = 8;
            // 
            // lblCreIpeValor
            // 
            lblCreIpeValor.AutoSize = true;
            lblCreIpeValor.Location = new System.Drawing.Point(160, 80);
            lblCreIpeValor.Text = "";
            lblCreIpeValor.Name = "lblCreIpeValor";
            lblCreIpeValor.TabIndex = 9;
            // 
            // lblPpm
            // 
            lblPpm.AutoSize = true;
            lblPpm.Location = new System.Drawing.Point(12, 100);
            lblPpm.Text = "PPM reajustados:";
            lblPpm.Name = "lblPpm";
            lblPpm.TabIndex = 10;
            // 
            // lblPpmValor
            // 
            lblPpmValor.AutoSize = true;
            lblPpmValor.Location = new System.Drawing.Point(160, 100);
            lblPpmValor.Text = "";
            lblPpmValor.Name = "lblPpmValor";
            lblPpmValor.TabIndex = 11;
            // 
            // lblCredArt33
            // 
            lblCredArt33.AutoSize = true;
            lblCredArt33.Location = new System.Drawing.Point(300, 20);
            lblCredArt33.Text = "Crédito Art. 33 bis:";
            lblCredArt33.Name = "lblCredArt33";
            lblCredArt33.TabIndex = 12;
            // 
            // txtCredArt33
            // 
            txtCredArt33.Location = new System.Drawing.Point(420, 17);
            txtCredArt33.Size = new System.Drawing.Size(120, 20);
            txtCredArt33.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCredArt33.MaxLength = 18;
            txtCredArt33.Name = "txtCredArt33";
            txtCredArt33.TabIndex = 13;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(12, 174);
            dgv.Size = new System.Drawing.Size(1076, 282);
            dgv.ReadOnly = true;
            dgv.Name = "dgv";
            dgv.TabIndex = 14;
            // 
            // btnImprimir
            // 
            btnImprimir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnImprimir.Location = new System.Drawing.Point(12, 465);
            btnImprimir.Size = new System.Drawing.Size(75, 23);
            btnImprimir.Text = "Imprimir";
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += btnImprimir_Click;
            btnImprimir.Name = "btnImprimir";
            btnImprimir.TabIndex = 17;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(926, 465);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 15;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(1007, 465);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 16;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmRentasAfectasImpuestosFinales
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 500);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnImprimir);
            Controls.Add(dgv);
            Controls.Add(grpTotales);
            Controls.Add(lblTitulo);
            Name = "FrmRentasAfectasImpuestosFinales";
            Tag = "HR-RAB";
            Text = "Rentas afectas a impuestos finales";
            FormClosed += FrmRentasAfectasImpuestosFinales_FormClosed;
            Load += FrmRentasAfectasImpuestosFinales_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            grpTotales.ResumeLayout(false);
            grpTotales.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox grpTotales;
        private System.Windows.Forms.Label lblBaseImp;
        private System.Windows.Forms.Label lblBaseImpValor;
        private System.Windows.Forms.Label lblIngDif;
        private System.Windows.Forms.Label lblIngDifValor;
        private System.Windows.Forms.Label lblCreIdpc;
        private System.Windows.Forms.Label lblCreIdpcValor;
        private System.Windows.Forms.Label lblCreIpe;
        private System.Windows.Forms.Label lblCreIpeValor;
        private System.Windows.Forms.Label lblPpm;
        private System.Windows.Forms.Label lblPpmValor;
        private System.Windows.Forms.Label lblCredArt33;
        private System.Windows.Forms.TextBox txtCredArt33;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
