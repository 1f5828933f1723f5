namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    partial class FrmDetIdpcVoluntario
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
            dgvControl = new System.Windows.Forms.DataGridView();
            lblPersonas = new System.Windows.Forms.Label();
            dgv = new System.Windows.Forms.DataGridView();
            btnImprimir = new System.Windows.Forms.Button();
            btnCalcular = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(900, 29);
            lblTitulo.Text = "Determinación del IDPC voluntario";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // dgvControl
            // 
            dgvControl.AllowUserToAddRows = false;
            dgvControl.AllowUserToDeleteRows = false;
            dgvControl.AllowUserToResizeRows = false;
            dgvControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvControl.RowHeadersWidth = 25;
            dgvControl.Location = new System.Drawing.Point(12, 36);
            dgvControl.Size = new System.Drawing.Size(560, 250);
            dgvControl.Name = "dgvControl";
            dgvControl.TabIndex = 1;
            // 
            // lblPersonas
            // 
            lblPersonas.AutoSize = true;
            lblPersonas.Location = new System.Drawing.Point(12, 296);
            lblPersonas.Text = "Socios o accionistas con rentas afectas sin crédito (el pago se distribuye en proporción a ellas):";
            lblPersonas.Name = "lblPersonas";
            lblPersonas.TabIndex = 2;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.RowHeadersWidth = 25;
            dgv.ReadOnly = true;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.Location = new System.Drawing.Point(12, 314);
            dgv.Size = new System.Drawing.Size(876, 200);
            dgv.Name = "dgv";
            dgv.TabIndex = 3;
            // 
            // btnImprimir
            // 
            btnImprimir.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnImprimir.Location = new System.Drawing.Point(12, 525);
            btnImprimir.Size = new System.Drawing.Size(75, 23);
            btnImprimir.Text = "Imprimir";
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += btnImprimir_Click;
            btnImprimir.Name = "btnImprimir";
            btnImprimir.TabIndex = 4;
            // 
            // btnCalcular
            // 
            btnCalcular.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCalcular.Location = new System.Drawing.Point(640, 525);
            btnCalcular.Size = new System.Drawing.Size(75, 23);
            btnCalcular.Text = "Calcular";
            btnCalcular.UseVisualStyleBackColor = true;
            btnCalcular.Click += btnCalcular_Click;
            btnCalcular.Name = "btnCalcular";
            btnCalcular.TabIndex = 5;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(725, 525);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 6;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(813, 525);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 7;
            // 
            // FrmDetIdpcVoluntario
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 560);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnCalcular);
            Controls.Add(btnImprimir);
            Controls.Add(dgv);
            Controls.Add(lblPersonas);
            Controls.Add(dgvControl);
            Controls.Add(lblTitulo);
            Name = "FrmDetIdpcVoluntario";
            Tag = "HR-RAB";
            Text = "Determinación IDPC Voluntario";
            FormClosed += FrmDetIdpcVoluntario_FormClosed;
            Load += FrmDetIdpcVoluntario_Load;
            ((System.ComponentModel.ISupportInitialize)dgvControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgvControl;
        private System.Windows.Forms.Label lblPersonas;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnCalcular;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
