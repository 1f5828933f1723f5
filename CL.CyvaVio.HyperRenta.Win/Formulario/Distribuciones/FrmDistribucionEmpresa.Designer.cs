namespace CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones
{
    partial class FrmDistribucionEmpresa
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
            tabControl = new System.Windows.Forms.TabControl();
            tabRetiros = new System.Windows.Forms.TabPage();
            tabDividendos = new System.Windows.Forms.TabPage();
            dgvRetiros = new System.Windows.Forms.DataGridView();
            btnAgregar = new System.Windows.Forms.Button();
            btnEliminar = new System.Windows.Forms.Button();
            btnGuardar = new System.Windows.Forms.Button();
            btnCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dgvRetiros).BeginInit();
            tabControl.SuspendLayout();
            tabRetiros.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Size = new System.Drawing.Size(1000, 29);
            lblTitulo.Text = "Distribuciones";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // tabControl
            // 
            tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl.Location = new System.Drawing.Point(12, 36);
            tabControl.Size = new System.Drawing.Size(976, 472);
            tabControl.Controls.Add(tabRetiros);
            tabControl.Controls.Add(tabDividendos);
            tabControl.Name = "tabControl";
            tabControl.TabIndex = 1;
            // 
            // tabRetiros
            // 
            tabRetiros.Location = new System.Drawing.Point(4, 22);
            tabRetiros.Padding = new System.Windows.Forms.Padding(3);
            tabRetiros.Size = new System.Drawing.Size(968, 446);
            tabRetiros.Text = "Retiros";
            tabRetiros.UseVisualStyleBackColor = true;
            tabRetiros.Controls.Add(dgvRetiros);
            tabRetiros.Controls.Add(btnAgregar);
            tabRetiros.Controls.Add(btnEliminar);
            tabRetiros.Controls.Add(btnGuardar);
            tabRetiros.Controls.Add(btnCerrar);
            tabRetiros.Name = "tabRetiros";
            tabRetiros.TabIndex = 2;
            // 
            // tabDividendos
            // 
            tabDividendos.Location = new System.Drawing.Point(4, 22);
            tabDividendos.Size = new System.Drawing.Size(968, 446);
            tabDividendos.Text = "Dividendos";
            tabDividendos.UseVisualStyleBackColor = true;
            tabDividendos.Enter += tabDividendos_Enter;
            tabDividendos.Name = "tabDividendos";
            tabDividendos.TabIndex = 3;
            // 
            // dgvRetiros
            // 
            dgvRetiros.AllowUserToAddRows = false;
            dgvRetiros.AllowUserToDeleteRows = false;
            dgvRetiros.AllowUserToResizeRows = false;
            dgvRetiros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dgvRetiros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRetiros.Location = new System.Drawing.Point(6, 6);
            dgvRetiros.Size = new System.Drawing.Size(956, 399);
            dgvRetiros.CellEndEdit += dgvRetiros_CellEndEdit;
            dgvRetiros.Name = "dgvRetiros";
            dgvRetiros.TabIndex = 4;
            // 
            // btnAgregar
            // 
            btnAgregar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnAgregar.Location = new System.Drawing.Point(6, 413);
            btnAgregar.Size = new System.Drawing.Size(75, 23);
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = true;
            btnAgregar.Click += btnAgregar_Click;
            btnAgregar.Name = "btnAgregar";
            btnAgregar.TabIndex = 5;
            // 
            // btnEliminar
            // 
            btnEliminar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnEliminar.Location = new System.Drawing.Point(87, 413);
            btnEliminar.Size = new System.Drawing.Size(75, 23);
            btnEliminar.Text = "Eliminar";
            btnEliminar.UseVisualStyleBackColor = true;
            btnEliminar.Click += btnEliminar_Click;
            btnEliminar.Name = "btnEliminar";
            btnEliminar.TabIndex = 6;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(800, 413);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 7;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCerrar.Location = new System.Drawing.Point(881, 413);
            btnCerrar.Size = new System.Drawing.Size(75, 23);
            btnCerrar.Text = "Cerrar";
            btnCerrar.UseVisualStyleBackColor = true;
            btnCerrar.Click += btnCerrar_Click;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.TabIndex = 8;
            // 
            // FrmDistribucionEmpresa
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 520);
            Controls.Add(tabControl);
            Controls.Add(lblTitulo);
            Name = "FrmDistribucionEmpresa";
            Tag = "HR-RAB";
            Text = "Distribuciones";
            FormClosed += FrmDistribucionEmpresa_FormClosed;
            Load += FrmDistribucionEmpresa_Load;
            ((System.ComponentModel.ISupportInitialize)dgvRetiros).EndInit();
            tabControl.ResumeLayout(false);
            tabControl.PerformLayout();
            tabRetiros.ResumeLayout(false);
            tabRetiros.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabRetiros;
        private System.Windows.Forms.TabPage tabDividendos;
        private System.Windows.Forms.DataGridView dgvRetiros;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCerrar;
    }
}
