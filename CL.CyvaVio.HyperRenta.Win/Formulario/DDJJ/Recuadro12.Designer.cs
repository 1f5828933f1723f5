namespace CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ
{
    partial class Recuadro12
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
            dgvRecuadro = new System.Windows.Forms.DataGridView();
            btnImprimir = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvRecuadro).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(440, 29);
            lblTitulo.Text = "Recuadro N° 12: base imponible de primera categoría (F22)";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // dgvRecuadro
            // 
            dgvRecuadro.AllowUserToAddRows = false;
            dgvRecuadro.AllowUserToDeleteRows = false;
            dgvRecuadro.AllowUserToResizeRows = false;
            dgvRecuadro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRecuadro.RowHeadersWidth = 25;
            dgvRecuadro.ReadOnly = true;
            dgvRecuadro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvRecuadro.Location = new System.Drawing.Point(12, 36);
            dgvRecuadro.Size = new System.Drawing.Size(416, 480);
            dgvRecuadro.Name = "dgvRecuadro";
            dgvRecuadro.TabIndex = 1;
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
            btnImprimir.TabIndex = 2;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(353, 525);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 3;
            // 
            // Recuadro12
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(440, 560);
            Controls.Add(btnCerrar);
            Controls.Add(btnImprimir);
            Controls.Add(dgvRecuadro);
            Controls.Add(lblTitulo);
            Name = "Recuadro12";
            Tag = "HR-RAB";
            Text = "Base Imponible F22 Recuadro 12";
            FormClosed += Recuadro12_FormClosed;
            Load += Recuadro12_Load;
            ((System.ComponentModel.ISupportInitialize)dgvRecuadro).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgvRecuadro;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnCerrar;
    }
}
