namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigPercep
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
            grpRegA = new System.Windows.Forms.GroupBox();
            lblContar01RegA = new System.Windows.Forms.Label();
            cmbContar01RegA = new System.Windows.Forms.ComboBox();
            lblHasta31RegA = new System.Windows.Forms.Label();
            cmbHasta31RegA = new System.Windows.Forms.ComboBox();
            lblPagVolRegA = new System.Windows.Forms.Label();
            cmbPagVolRegA = new System.Windows.Forms.ComboBox();
            grpRegB = new System.Windows.Forms.GroupBox();
            lblContar01RegB = new System.Windows.Forms.Label();
            cmbContar01RegB = new System.Windows.Forms.ComboBox();
            lblHasta31RegB = new System.Windows.Forms.Label();
            cmbHasta31RegB = new System.Windows.Forms.ComboBox();
            lblPagVolRegB = new System.Windows.Forms.Label();
            cmbPagVolRegB = new System.Windows.Forms.ComboBox();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            grpRegA.SuspendLayout();
            grpRegB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(560, 29);
            lblTitulo.Text = "Créditos de las percepciones según el régimen de la empresa fuente";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // grpRegA
            // 
            grpRegA.Location = new System.Drawing.Point(12, 36);
            grpRegA.Size = new System.Drawing.Size(265, 210);
            grpRegA.Text = "Empresa fuente régimen A";
            grpRegA.Controls.Add(cmbPagVolRegA);
            grpRegA.Controls.Add(lblPagVolRegA);
            grpRegA.Controls.Add(cmbHasta31RegA);
            grpRegA.Controls.Add(lblHasta31RegA);
            grpRegA.Controls.Add(cmbContar01RegA);
            grpRegA.Controls.Add(lblContar01RegA);
            grpRegA.Name = "grpRegA";
            grpRegA.TabIndex = 1;
            // 
            // lblContar01RegA
            // 
            lblContar01RegA.AutoSize = true;
            lblContar01RegA.Location = new System.Drawing.Point(10, 25);
            lblContar01RegA.Text = "Crédito a contar del 01.01.2017:";
            lblContar01RegA.Name = "lblContar01RegA";
            lblContar01RegA.TabIndex = 2;
            // 
            // cmbContar01RegA
            // 
            cmbContar01RegA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContar01RegA.FormattingEnabled = true;
            cmbContar01RegA.Location = new System.Drawing.Point(10, 42);
            cmbContar01RegA.Size = new System.Drawing.Size(240, 21);
            cmbContar01RegA.Name = "cmbContar01RegA";
            cmbContar01RegA.TabIndex = 3;
            // 
            // lblHasta31RegA
            // 
            lblHasta31RegA.AutoSize = true;
            lblHasta31RegA.Location = new System.Drawing.Point(10, 80);
            lblHasta31RegA.Text = "Crédito hasta el 31.12.2016:";
            lblHasta31RegA.Name = "lblHasta31RegA";
            lblHasta31RegA.TabIndex = 4;
            // 
            // cmbHasta31RegA
            // 
            cmbHasta31RegA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbHasta31RegA.FormattingEnabled = true;
            cmbHasta31RegA.Location = new System.Drawing.Point(10, 97);
            cmbHasta31RegA.Size = new System.Drawing.Size(240, 21);
            cmbHasta31RegA.Name = "cmbHasta31RegA";
            cmbHasta31RegA.TabIndex = 5;
            // 
            // lblPagVolRegA
            // 
            lblPagVolRegA.AutoSize = true;
            lblPagVolRegA.Location = new System.Drawing.Point(10, 135);
            lblPagVolRegA.Text = "Crédito por IDPC voluntario:";
            lblPagVolRegA.Name = "lblPagVolRegA";
            lblPagVolRegA.TabIndex = 6;
            // 
            // cmbPagVolRegA
            // 
            cmbPagVolRegA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPagVolRegA.FormattingEnabled = true;
            cmbPagVolRegA.Location = new System.Drawing.Point(10, 152);
            cmbPagVolRegA.Size = new System.Drawing.Size(240, 21);
            cmbPagVolRegA.Name = "cmbPagVolRegA";
            cmbPagVolRegA.TabIndex = 7;
            // 
            // grpRegB
            // 
            grpRegB.Location = new System.Drawing.Point(283, 36);
            grpRegB.Size = new System.Drawing.Size(265, 210);
            grpRegB.Text = "Empresa fuente régimen B";
            grpRegB.Controls.Add(cmbPagVolRegB);
            grpRegB.Controls.Add(lblPagVolRegB);
            grpRegB.Controls.Add(cmbHasta31RegB);
            grpRegB.Controls.Add(lblHasta31RegB);
            grpRegB.Controls.Add(cmbContar01RegB);
            grpRegB.Controls.Add(lblContar01RegB);
            grpRegB.Name = "grpRegB";
            grpRegB.TabIndex = 8;
            // 
            // lblContar01RegB
            // 
            lblContar01RegB.AutoSize = true;
            lblContar01RegB.Location = new System.Drawing.Point(10, 25);
            lblContar01RegB.Text = "Crédito a contar del 01.01.2017:";
            lblContar01RegB.Name = "lblContar01RegB";
            lblContar01RegB.TabIndex = 9;
            // 
            // cmbContar01RegB
            // 
            cmbContar01RegB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContar01RegB.FormattingEnabled = true;
            cmbContar01RegB.Location = new System.Drawing.Point(10, 42);
            cmbContar01RegB.Size = new System.Drawing.Size(240, 21);
            cmbContar01RegB.Name = "cmbContar01RegB";
            cmbContar01RegB.TabIndex = 10;
            // 
            // lblHasta31RegB
            // 
            lblHasta31RegB.AutoSize = true;
            lblHasta31RegB.Location = new System.Drawing.Point(10, 80);
            lblHasta31RegB.Text = "Crédito hasta el 31.12.2016:";
            lblHasta31RegB.Name = "lblHasta31RegB";
            lblHasta31RegB.TabIndex = 11;
            // 
            // cmbHasta31RegB
            // 
            cmbHasta31RegB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbHasta31RegB.FormattingEnabled = true;
            cmbHasta31RegB.Location = new System.Drawing.Point(10, 97);
            cmbHasta31RegB.Size = new System.Drawing.Size(240, 21);
            cmbHasta31RegB.Name = "cmbHasta31RegB";
            cmbHasta31RegB.TabIndex = 12;
            // 
            // lblPagVolRegB
            // 
            lblPagVolRegB.AutoSize = true;
            lblPagVolRegB.Location = new System.Drawing.Point(10, 135);
            lblPagVolRegB.Text = "Crédito por IDPC voluntario:";
            lblPagVolRegB.Name = "lblPagVolRegB";
            lblPagVolRegB.TabIndex = 13;
            // 
            // cmbPagVolRegB
            // 
            cmbPagVolRegB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPagVolRegB.FormattingEnabled = true;
            cmbPagVolRegB.Location = new System.Drawing.Point(10, 152);
            cmbPagVolRegB.Size = new System.Drawing.Size(240, 21);
            cmbPagVolRegB.Name = "cmbPagVolRegB";
            cmbPagVolRegB.TabIndex = 14;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(386, 262);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 15;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(473, 262);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 16;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmConfigPercep
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(560, 300);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(grpRegB);
            Controls.Add(grpRegA);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigPercep";
            Tag = "HR-RAB";
            Text = "Configuración de percepciones";
            Load += FrmConfigPercep_Load;
            grpRegA.ResumeLayout(false);
            grpRegA.PerformLayout();
            grpRegB.ResumeLayout(false);
            grpRegB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox grpRegA;
        private System.Windows.Forms.Label lblContar01RegA;
        private System.Windows.Forms.ComboBox cmbContar01RegA;
        private System.Windows.Forms.Label lblHasta31RegA;
        private System.Windows.Forms.ComboBox cmbHasta31RegA;
        private System.Windows.Forms.Label lblPagVolRegA;
        private System.Windows.Forms.ComboBox cmbPagVolRegA;
        private System.Windows.Forms.GroupBox grpRegB;
        private System.Windows.Forms.Label lblContar01RegB;
        private System.Windows.Forms.ComboBox cmbContar01RegB;
        private System.Windows.Forms.Label lblHasta31RegB;
        private System.Windows.Forms.ComboBox cmbHasta31RegB;
        private System.Windows.Forms.Label lblPagVolRegB;
        private System.Windows.Forms.ComboBox cmbPagVolRegB;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
