namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmOpeExterior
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
            lblTipoRenta = new System.Windows.Forms.Label();
            cmbTipoRenta = new System.Windows.Forms.ComboBox();
            dgv = new System.Windows.Forms.DataGridView();
            lblTotales = new System.Windows.Forms.Label();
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
            lblTitulo.Text = "Operaciones en el exterior";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblTipoRenta
            // 
            lblTipoRenta.AutoSize = true;
            lblTipoRenta.Location = new System.Drawing.Point(12, 41);
            lblTipoRenta.Text = "Tipo de renta:";
            lblTipoRenta.Name = "lblTipoRenta";
            lblTipoRenta.TabIndex = 1;
            // 
            // cmbTipoRenta
            // 
            cmbTipoRenta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTipoRenta.FormattingEnabled = true;
            cmbTipoRenta.Location = new System.Drawing.Point(100, 38);
            cmbTipoRenta.Size = new System.Drawing.Size(300, 21);
            cmbTipoRenta.SelectedIndexChanged += cmbTipoRenta_SelectedIndexChanged;
            cmbTipoRenta.Name = "cmbTipoRenta";
            cmbTipoRenta.TabIndex = 2;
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
            dgv.Location = new System.Drawing.Point(12, 68);
            dgv.Size = new System.Drawing.Size(976, 420);
            dgv.Name = "dgv";
            dgv.TabIndex = 3;
            // 
            // lblTotales
            // 
            lblTotales.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblTotales.Location = new System.Drawing.Point(12, 496);
            lblTotales.Size = new System.Drawing.Size(800, 20);
            lblTotales.Text = "";
            lblTotales.Name = "lblTotales";
            lblTotales.TabIndex = 4;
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
            btnCerrar.TabIndex = 5;
            // 
            // FrmOpeExterior
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 560);
            Controls.Add(btnCerrar);
            Controls.Add(lblTotales);
            Controls.Add(dgv);
            Controls.Add(cmbTipoRenta);
            Controls.Add(lblTipoRenta);
            Controls.Add(lblTitulo);
            Name = "FrmOpeExterior";
            Tag = "HR-RAB";
            Text = "Operaciones en el Exterior";
            FormClosed += FrmOpeExterior_FormClosed;
            Load += FrmOpeExterior_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblTipoRenta;
        private System.Windows.Forms.ComboBox cmbTipoRenta;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label lblTotales;
        private System.Windows.Forms.Button btnCerrar;
    }
}
