namespace CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ
{
    partial class FrmResumenDDJJ1923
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
            dgv = new System.Windows.Forms.DataGridView();
            btnTraspasar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(1000, 29);
            lblTitulo.Text = "Resumen de la DDJJ 1923: conceptos de la base imponible";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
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
            dgv.Location = new System.Drawing.Point(12, 36);
            dgv.Size = new System.Drawing.Size(976, 480);
            dgv.Name = "dgv";
            dgv.TabIndex = 1;
            // 
            // btnTraspasar
            // 
            btnTraspasar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnTraspasar.Location = new System.Drawing.Point(12, 525);
            btnTraspasar.Size = new System.Drawing.Size(120, 23);
            btnTraspasar.Text = "Traspasar DDJJ";
            btnTraspasar.UseVisualStyleBackColor = true;
            btnTraspasar.Click += btnTraspasar_Click;
            btnTraspasar.Name = "btnTraspasar";
            btnTraspasar.TabIndex = 2;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(913, 525);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 3;
            // 
            // FrmResumenDDJJ1923
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 560);
            Controls.Add(btnCerrar);
            Controls.Add(btnTraspasar);
            Controls.Add(dgv);
            Controls.Add(lblTitulo);
            Name = "FrmResumenDDJJ1923";
            Tag = "HR-RAB";
            Text = "Base imponible/F22";
            FormClosed += FrmResumenDDJJ1923_FormClosed;
            Load += FrmResumenDDJJ1923_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnTraspasar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
