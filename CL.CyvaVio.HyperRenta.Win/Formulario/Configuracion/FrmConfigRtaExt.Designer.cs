namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigRtaExt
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
            chkPaisCdti = new System.Windows.Forms.CheckBox();
            lblPaises = new System.Windows.Forms.Label();
            lstPaises = new System.Windows.Forms.ListBox();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(460, 29);
            lblTitulo.Text = "Países con convenio para evitar la doble tributación (CDTI)";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // chkPaisCdti
            // 
            chkPaisCdti.AutoSize = true;
            chkPaisCdti.Location = new System.Drawing.Point(15, 40);
            chkPaisCdti.Text = "Considerar los países con CDTI en el módulo de rentas externas";
            chkPaisCdti.UseVisualStyleBackColor = true;
            chkPaisCdti.Name = "chkPaisCdti";
            chkPaisCdti.TabIndex = 1;
            // 
            // lblPaises
            // 
            lblPaises.AutoSize = true;
            lblPaises.Location = new System.Drawing.Point(15, 68);
            lblPaises.Text = "Países con CDTI vigente:";
            lblPaises.Name = "lblPaises";
            lblPaises.TabIndex = 2;
            // 
            // lstPaises
            // 
            lstPaises.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstPaises.Location = new System.Drawing.Point(15, 86);
            lstPaises.Size = new System.Drawing.Size(430, 225);
            lstPaises.Name = "lstPaises";
            lstPaises.TabIndex = 3;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(286, 325);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 4;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(373, 325);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 5;
            // 
            // FrmConfigRtaExt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 360);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(lstPaises);
            Controls.Add(lblPaises);
            Controls.Add(chkPaisCdti);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigRtaExt";
            Tag = "HR-RAB";
            Text = "Países con CDTI - Rentas externas";
            Load += FrmConfigRtaExt_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.CheckBox chkPaisCdti;
        private System.Windows.Forms.Label lblPaises;
        private System.Windows.Forms.ListBox lstPaises;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
