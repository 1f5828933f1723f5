namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.SaldosIniciales
{
    partial class FrmSaldoInicial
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
            tbcSaldos = new System.Windows.Forms.TabControl();
            tabBase = new System.Windows.Forms.TabPage();
            dgv = new System.Windows.Forms.DataGridView();
            tab14Transitorio = new System.Windows.Forms.TabPage();
            lblArticulo = new System.Windows.Forms.Label();
            cmbArticulo = new System.Windows.Forms.ComboBox();
            dgv14Transitorio = new System.Windows.Forms.DataGridView();
            tabRegimenTrans = new System.Windows.Forms.TabPage();
            dgvRegimenTrans = new System.Windows.Forms.DataGridView();
            tabSemiIntegrado = new System.Windows.Forms.TabPage();
            dgvSemiIntegrado = new System.Windows.Forms.DataGridView();
            tabRentaAtribuida = new System.Windows.Forms.TabPage();
            dgvRentaAtribuida = new System.Windows.Forms.DataGridView();
            btnCargarAnioAnterior = new System.Windows.Forms.Button();
            btnEliminar = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            tbcSaldos.SuspendLayout();
            tabBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            tab14Transitorio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv14Transitorio).BeginInit();
            tabRegimenTrans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvRegimenTrans).BeginInit();
            tabSemiIntegrado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSemiIntegrado).BeginInit();
            tabRentaAtribuida.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvRentaAtribuida).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(700, 29);
            lblTitulo.Text = "Saldos iniciales";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // tbcSaldos
            // 
            tbcSaldos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbcSaldos.Controls.Add(tabBase);
            tbcSaldos.Controls.Add(tab14Transitorio);
            tbcSaldos.Controls.Add(tabRegimenTrans);
            tbcSaldos.Controls.Add(tabSemiIntegrado);
            tbcSaldos.Controls.Add(tabRentaAtribuida);
            tbcSaldos.Location = new System.Drawing.Point(12, 36);
            tbcSaldos.SelectedIndex = 0;
            tbcSaldos.Size = new System.Drawing.Size(676, 480);
            tbcSaldos.Name = "tbcSaldos";
            tbcSaldos.TabIndex = 1;
            // 
            // tabBase
            // 
            tabBase.Controls.Add(dgv);
            tabBase.Location = new System.Drawing.Point(4, 22);
            tabBase.Padding = new System.Windows.Forms.Padding(3);
            tabBase.Size = new System.Drawing.Size(668, 454);
            tabBase.Text = "Saldos iniciales";
            tabBase.UseVisualStyleBackColor = true;
            tabBase.Name = "tabBase";
            tabBase.TabIndex = 0;
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new System.Drawing.Point(6, 6);
            dgv.Size = new System.Drawing.Size(656, 442);
            dgv.RowHeadersVisible = false;
            dgv.Name = "dgv";
            dgv.TabIndex = 0;
            // 
            // tab14Transitorio
            // 
            tab14Transitorio.Controls.Add(dgv14Transitorio);
            tab14Transitorio.Controls.Add(cmbArticulo);
            tab14Transitorio.Controls.Add(lblArticulo);
            tab14Transitorio.Location = new System.Drawing.Point(4, 22);
            tab14Transitorio.Padding = new System.Windows.Forms.Padding(3);
            tab14Transitorio.Size = new System.Drawing.Size(668, 454);
            tab14Transitorio.Text = "Ingreso diferido Ley 21.210";
            tab14Transitorio.UseVisualStyleBackColor = true;
            tab14Transitorio.Name = "tab14Transitorio";
            tab14Transitorio.TabIndex = 1;
            // 
            // lblArticulo
            // 
            lblArticulo.AutoSize = true;
            lblArticulo.Location = new System.Drawing.Point(6, 12);
            lblArticulo.Size = new System.Drawing.Size(103, 13);
            lblArticulo.Text = "Artículo transitorio";
            lblArticulo.Name = "lblArticulo";
            lblArticulo.TabIndex = 0;
            // 
            // cmbArticulo
            // 
            cmbArticulo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbArticulo.FormattingEnabled = true;
            cmbArticulo.Location = new System.Drawing.Point(115, 9);
            cmbArticulo.Size = new System.Drawing.Size(60, 21);
            cmbArticulo.Name = "cmbArticulo";
            cmbArticulo.TabIndex = 1;
            // 
            // dgv14Transitorio
            // 
            dgv14Transitorio.AllowUserToAddRows = false;
            dgv14Transitorio.AllowUserToDeleteRows = false;
            dgv14Transitorio.AllowUserToResizeRows = false;
            dgv14Transitorio.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgv14Transitorio.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv14Transitorio.Location = new System.Drawing.Point(6, 36);
            dgv14Transitorio.Size = new System.Drawing.Size(656, 412);
            dgv14Transitorio.RowHeadersVisible = false;
            dgv14Transitorio.Name = "dgv14Transitorio";
            dgv14Transitorio.TabIndex = 2;
            // 
            // tabRegimenTrans
            // 
            tabRegimenTrans.Controls.Add(dgvRegimenTrans);
            tabRegimenTrans.Location = new System.Drawing.Point(4, 22);
            tabRegimenTrans.Padding = new System.Windows.Forms.Padding(3);
            tabRegimenTrans.Size = new System.Drawing.Size(668, 454);
            tabRegimenTrans.Text = "Ingreso diferido 14 ter transitorio";
            tabRegimenTrans.UseVisualStyleBackColor = true;
            tabRegimenTrans.Name = "tabRegimenTrans";
            tabRegimenTrans.TabIndex = 2;
            // 
            // dgvRegimenTrans
            // 
            dgvRegimenTrans.AllowUserToAddRows = false;
            dgvRegimenTrans.AllowUserToDeleteRows = false;
            dgvRegimenTrans.AllowUserToResizeRows = false;
            dgvRegimenTrans.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvRegimenTrans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRegimenTrans.Location = new System.Drawing.Point(6, 6);
            dgvRegimenTrans.Size = new System.Drawing.Size(656, 442);
            dgvRegimenTrans.RowHeadersVisible = false;
            dgvRegimenTrans.Name = "dgvRegimenTrans";
            dgvRegimenTrans.TabIndex = 0;
            // 
            // tabSemiIntegrado
            // 
            tabSemiIntegrado.Controls.Add(dgvSemiIntegrado);
            tabSemiIntegrado.Location = new System.Drawing.Point(4, 22);
            tabSemiIntegrado.Padding = new System.Windows.Forms.Padding(3);
            tabSemiIntegrado.Size = new System.Drawing.Size(668, 454);
            tabSemiIntegrado.Text = "Semi integrado";
            tabSemiIntegrado.UseVisualStyleBackColor = true;
            tabSemiIntegrado.Name = "tabSemiIntegrado";
            tabSemiIntegrado.TabIndex = 3;
            // 
            // dgvSemiIntegrado
            // 
            dgvSemiIntegrado.AllowUserToAddRows = false;
            dgvSemiIntegrado.AllowUserToDeleteRows = false;
            dgvSemiIntegrado.AllowUserToResizeRows = false;
            dgvSemiIntegrado.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvSemiIntegrado.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSemiIntegrado.Location = new System.Drawing.Point(6, 6);
            dgvSemiIntegrado.Size = new System.Drawing.Size(656, 442);
            dgvSemiIntegrado.RowHeadersVisible = false;
            dgvSemiIntegrado.Name = "dgvSemiIntegrado";
            dgvSemiIntegrado.TabIndex = 0;
            // 
            // tabRentaAtribuida
            // 
            tabRentaAtribuida.Controls.Add(dgvRentaAtribuida);
            tabRentaAtribuida.Location = new System.Drawing.Point(4, 22);
            tabRentaAtribuida.Padding = new System.Windows.Forms.Padding(3);
            tabRentaAtribuida.Size = new System.Drawing.Size(668, 454);
            tabRentaAtribuida.Text = "Renta atribuida";
            tabRentaAtribuida.UseVisualStyleBackColor = true;
            tabRentaAtribuida.Name = "tabRentaAtribuida";
            tabRentaAtribuida.TabIndex = 4;
            // 
            // dgvRentaAtribuida
            // 
            dgvRentaAtribuida.AllowUserToAddRows = false;
            dgvRentaAtribuida.AllowUserToDeleteRows = false;
            dgvRentaAtribuida.AllowUserToResizeRows = false;
            dgvRentaAtribuida.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvRentaAtribuida.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRentaAtribuida.Location = new System.Drawing.Point(6, 6);
            dgvRentaAtribuida.Size = new System.Drawing.Size(656, 442);
            dgvRentaAtribuida.RowHeadersVisible = false;
            dgvRentaAtribuida.Name = "dgvRentaAtribuida";
            dgvRentaAtribuida.TabIndex = 0;
            // 
            // btnCargarAnioAnterior
            // 
            btnCargarAnioAnterior.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCargarAnioAnterior.Location = new System.Drawing.Point(12, 525);
            btnCargarAnioAnterior.Size = new System.Drawing.Size(130, 23);
            btnCargarAnioAnterior.Text = "Cargar año anterior";
            btnCargarAnioAnterior.UseVisualStyleBackColor = true;
            btnCargarAnioAnterior.Click += btnCargarAnioAnterior_Click;
            btnCargarAnioAnterior.Name = "btnCargarAnioAnterior";
            btnCargarAnioAnterior.TabIndex = 2;
            // 
            // btnEliminar
            // 
            btnEliminar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnEliminar.Location = new System.Drawing.Point(148, 525);
            btnEliminar.Size = new System.Drawing.Size(75, 23);
            btnEliminar.Text = "Eliminar";
            btnEliminar.UseVisualStyleBackColor = true;
            btnEliminar.Click += btnEliminar_Click;
            btnEliminar.Name = "btnEliminar";
            btnEliminar.TabIndex = 3;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(526, 525);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 4;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(607, 525);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 5;
            // 
            // FrmSaldoInicial
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(700, 560);
            Controls.Add(btnCerrar);
            Controls.Add(btnGuardar);
            Controls.Add(btnEliminar);
            Controls.Add(btnCargarAnioAnterior);
            Controls.Add(tbcSaldos);
            Controls.Add(lblTitulo);
            Name = "FrmSaldoInicial";
            Tag = "HR-RAB";
            Text = "Saldos iniciales";
            FormClosed += FrmSaldoInicial_FormClosed;
            Load += FrmSaldoInicial_Load;
            tbcSaldos.ResumeLayout(false);
            tabBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            tab14Transitorio.ResumeLayout(false);
            tab14Transitorio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgv14Transitorio).EndInit();
            tabRegimenTrans.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvRegimenTrans).EndInit();
            tabSemiIntegrado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvSemiIntegrado).EndInit();
            tabRentaAtribuida.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvRentaAtribuida).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.TabControl tbcSaldos;
        private System.Windows.Forms.TabPage tabBase;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.TabPage tab14Transitorio;
        private System.Windows.Forms.Label lblArticulo;
        private System.Windows.Forms.ComboBox cmbArticulo;
        private System.Windows.Forms.DataGridView dgv14Transitorio;
        private System.Windows.Forms.TabPage tabRegimenTrans;
        private System.Windows.Forms.DataGridView dgvRegimenTrans;
        private System.Windows.Forms.TabPage tabSemiIntegrado;
        private System.Windows.Forms.DataGridView dgvSemiIntegrado;
        private System.Windows.Forms.TabPage tabRentaAtribuida;
        private System.Windows.Forms.DataGridView dgvRentaAtribuida;
        private System.Windows.Forms.Button btnCargarAnioAnterior;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
