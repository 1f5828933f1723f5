namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmDistribucionesDesproporcionadas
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
            dgv = new System.Windows.Forms.DataGridView();
            lblTotal = new System.Windows.Forms.Label();
            lblTotalValor = new System.Windows.Forms.Label();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(1000, 29);
            lblTitulo.Text = "Distribuciones desproporcionadas";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(12, 36);
            dgv.Size = new System.Drawing.Size(976, 340);
            dgv.ReadOnly = true;
            dgv.Name = "dgv";
            dgv.TabIndex = 1;
            // 
            // lblTotal
            // 
            lblTotal.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblTotal.AutoSize = true;
            lblTotal.Location = new System.Drawing.Point(12, 390);
            lblTotal.Text = "Total exceso desproporcionado:";
            lblTotal.Name = "lblTotal";
            lblTotal.TabIndex = 2;
            // 
            // lblTotalValor
            // 
            lblTotalValor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblTotalValor.AutoSize = true;
            lblTotalValor.Location = new System.Drawing.Point(180, 390);
            lblTotalValor.Text = "";
            lblTotalValor.Name = "lblTotalValor";
            lblTotalValor.TabIndex = 3;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(907, 385);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 4;
            // 
            // FrmDistribucionesDesproporcionadas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 420);
            Controls.Add(btnCerrar);
            Controls.Add(lblTotalValor);
            Controls.Add(lblTotal);
            Controls.Add(dgv);
            Controls.Add(lblTitulo);
            Name = "FrmDistribucionesDesproporcionadas";
            Tag = "HR-RAB";
            Text = "Distribuciones desproporcionadas";
            FormClosed += FrmDistribucionesDesproporcionadas_FormClosed;
            Load += FrmDistribucionesDesproporcionadas_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTotalValor;
        private System.Windows.Forms.Button btnCerrar;
    }
}
