namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigIngresoRLI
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
            rbSugerida = new System.Windows.Forms.RadioButton();
            rbPropia = new System.Windows.Forms.RadioButton();
            rbOtraEmpresa = new System.Windows.Forms.RadioButton();
            cmbEmpresa = new System.Windows.Forms.ComboBox();
            tvEstructura = new System.Windows.Forms.TreeView();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(620, 29);
            lblTitulo.Text = "Ítems de la RLI disponibles para el ingreso de datos";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // rbSugerida
            // 
            rbSugerida.AutoSize = true;
            rbSugerida.Location = new System.Drawing.Point(15, 38);
            rbSugerida.Text = "Configuración sugerida para el régimen";
            rbSugerida.UseVisualStyleBackColor = true;
            rbSugerida.CheckedChanged += rbOpcion_CheckedChanged;
            rbSugerida.Name = "rbSugerida";
            rbSugerida.TabIndex = 1;
            // 
            // rbPropia
            // 
            rbPropia.AutoSize = true;
            rbPropia.Location = new System.Drawing.Point(15, 60);
            rbPropia.Text = "Configuración propia";
            rbPropia.UseVisualStyleBackColor = true;
            rbPropia.CheckedChanged += rbOpcion_CheckedChanged;
            rbPropia.Name = "rbPropia";
            rbPropia.TabIndex = 2;
            // 
            // rbOtraEmpresa
            // 
            rbOtraEmpresa.AutoSize = true;
            rbOtraEmpresa.Location = new System.Drawing.Point(15, 82);
            rbOtraEmpresa.Text = "Copiar la configuración de otra empresa:";
            rbOtraEmpresa.UseVisualStyleBackColor = true;
            rbOtraEmpresa.CheckedChanged += rbOpcion_CheckedChanged;
            rbOtraEmpresa.Name = "rbOtraEmpresa";
            rbOtraEmpresa.TabIndex = 3;
            // 
            // cmbEmpresa
            // 
            cmbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbEmpresa.FormattingEnabled = true;
            cmbEmpresa.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbEmpresa.Location = new System.Drawing.Point(260, 80);
            cmbEmpresa.Size = new System.Drawing.Size(345, 21);
            cmbEmpresa.SelectedIndexChanged += cmbEmpresa_SelectedIndexChanged;
            cmbEmpresa.Name = "cmbEmpresa";
            cmbEmpresa.TabIndex = 4;
            // 
            // tvEstructura
            // 
            tvEstructura.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tvEstructura.Location = new System.Drawing.Point(15, 110);
            tvEstructura.Size = new System.Drawing.Size(590, 400);
            tvEstructura.CheckBoxes = true;
            tvEstructura.AfterCheck += tvEstructura_AfterCheck;
            tvEstructura.Name = "tvEstructura";
            tvEstructura.TabIndex = 5;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(446, 522);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 6;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(533, 522);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 7;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmConfigIngresoRLI
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(620, 560);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(tvEstructura);
            Controls.Add(cmbEmpresa);
            Controls.Add(rbOtraEmpresa);
            Controls.Add(rbPropia);
            Controls.Add(rbSugerida);
            Controls.Add(lblTitulo);
            CancelButton = btnCancelar;
            Name = "FrmConfigIngresoRLI";
            Tag = "HR-RAB";
            Text = "Ingreso de datos RLI";
            Load += FrmConfigIngresoRLI_Load;
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.RadioButton rbSugerida;
        private System.Windows.Forms.RadioButton rbPropia;
        private System.Windows.Forms.RadioButton rbOtraEmpresa;
        private System.Windows.Forms.ComboBox cmbEmpresa;
        private System.Windows.Forms.TreeView tvEstructura;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
