namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    partial class FrmDividendoAccionista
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
            components = new System.ComponentModel.Container();
            lblTitulo = new System.Windows.Forms.Label();
            lblSocio = new System.Windows.Forms.Label();
            cmbSocio = new System.Windows.Forms.ComboBox();
            chkHistorico = new System.Windows.Forms.CheckBox();
            btnConsultar = new System.Windows.Forms.Button();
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
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(1100, 29);
            lblTitulo.Text = "Situación tributaria de los dividendos por accionista";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // lblSocio
            // 
            lblSocio.AutoSize = true;
            lblSocio.Location = new System.Drawing.Point(12, 41);
            lblSocio.Text = "Accionista:";
            lblSocio.Name = "lblSocio";
            lblSocio.TabIndex = 1;
            // 
            // cmbSocio
            // 
            cmbSocio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSocio.FormattingEnabled = true;
            cmbSocio.Location = new System.Drawing.Point(120, 38);
            cmbSocio.Size = new System.Drawing.Size(320, 21);
            cmbSocio.Name = "cmbSocio";
            cmbSocio.TabIndex = 2;
            // 
            // chkHistorico
            // 
            chkHistorico.AutoSize = true;
            chkHistorico.Location = new System.Drawing.Point(460, 40);
            chkHistorico.Text = "Montos históricos";
            chkHistorico.UseVisualStyleBackColor = true;
            chkHistorico.Name = "chkHistorico";
            chkHistorico.TabIndex = 3;
            // 
            // btnConsultar
            // 
            btnConsultar.Location = new System.Drawing.Point(590, 37);
            btnConsultar.Size = new System.Drawing.Size(75, 23);
            btnConsultar.Text = "Consultar";
            btnConsultar.UseVisualStyleBackColor = true;
            btnConsultar.Click += btnConsultar_Click;
            btnConsultar.Name = "btnConsultar";
            btnConsultar.TabIndex = 4;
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
            dgv.Size = new System.Drawing.Size(1076, 368);
            dgv.Name = "dgv";
            dgv.TabIndex = 5;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(1007, 445);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 6;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmDividendoAccionista
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 480);
            Controls.Add(btnCerrar);
            Controls.Add(dgv);
            Controls.Add(btnConsultar);
            Controls.Add(chkHistorico);
            Controls.Add(cmbSocio);
            Controls.Add(lblSocio);
            Controls.Add(lblTitulo);
            Name = "FrmDividendoAccionista";
            Tag = "HR-RAB";
            Text = "Dividendos por accionista";
            FormClosed += FrmDividendoAccionista_FormClosed;
            Load += FrmDividendoAccionista_Load;
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblSocio;
        private System.Windows.Forms.ComboBox cmbSocio;
        private System.Windows.Forms.CheckBox chkHistorico;
        private System.Windows.Forms.Button btnConsultar;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
