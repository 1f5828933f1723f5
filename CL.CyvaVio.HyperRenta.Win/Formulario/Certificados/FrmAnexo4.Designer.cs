namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmAnexo4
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
            btnImpOficial = new System.Windows.Forms.Button();
            dgv = new System.Windows.Forms.DataGridView();
            rptOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(900, 29);
            lblTitulo.Text = "Esquema de determinación de la renta líquida imponible";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // btnImpOficial
            // 
            btnImpOficial.Location = new System.Drawing.Point(12, 36);
            btnImpOficial.Size = new System.Drawing.Size(159, 30);
            btnImpOficial.Text = "EMITIR OFICIAL";
            btnImpOficial.UseVisualStyleBackColor = true;
            btnImpOficial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            btnImpOficial.Click += btnImpOficial_Click;
            btnImpOficial.Name = "btnImpOficial";
            btnImpOficial.TabIndex = 1;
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
            dgv.Location = new System.Drawing.Point(12, 74);
            dgv.Size = new System.Drawing.Size(876, 480);
            dgv.Name = "dgv";
            dgv.TabIndex = 2;
            // 
            // rptOficial
            // 
            rptOficial.ShowBackButton = false;
            rptOficial.ShowFindControls = false;
            rptOficial.ShowPageNavigationControls = false;
            rptOficial.ShowRefreshButton = false;
            rptOficial.ShowStopButton = false;
            rptOficial.Location = new System.Drawing.Point(234, 5);
            rptOficial.Size = new System.Drawing.Size(400, 60);
            rptOficial.Visible = false;
            rptOficial.Name = "rptOficial";
            rptOficial.TabIndex = 3;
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
            btnCerrar.TabIndex = 4;
            // 
            // FrmAnexo4
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(btnCerrar);
            Controls.Add(rptOficial);
            Controls.Add(dgv);
            Controls.Add(btnImpOficial);
            Controls.Add(lblTitulo);
            Name = "FrmAnexo4";
            Tag = "HR-RAB";
            Text = "Esquema RLI, empresas [X]";
            FormClosed += FrmAnexo4_FormClosed;
            Load += FrmAnexo4_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Button btnImpOficial;
        private System.Windows.Forms.DataGridView dgv;
        private Microsoft.Reporting.WinForms.ReportViewer rptOficial;
        private System.Windows.Forms.Button btnCerrar;
    }
}
