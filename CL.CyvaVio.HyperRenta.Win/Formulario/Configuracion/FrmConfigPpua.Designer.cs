namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigPpua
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
            chkReconPpua = new System.Windows.Forms.CheckBox();
            lblNota = new System.Windows.Forms.Label();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(420, 29);
            lblTitulo.Text = "Pago provisional por utilidades absorbidas (PPUA)";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // chkReconPpua
            // 
            chkReconPpua.AutoSize = true;
            chkReconPpua.Location = new System.Drawing.Point(20, 45);
            chkReconPpua.Text = "Reconocer el PPUA en la determinación de la RLI";
            chkReconPpua.UseVisualStyleBackColor = true;
            chkReconPpua.Name = "chkReconPpua";
            chkReconPpua.TabIndex = 1;
            // 
            // lblNota
            // 
            lblNota.Location = new System.Drawing.Point(20, 72);
            lblNota.Size = new System.Drawing.Size(380, 30);
            lblNota.Text = "Al guardar se recalcula el PPUA y se actualizan sus nodos en la RLI.";
            lblNota.Name = "lblNota";
            lblNota.TabIndex = 2;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(246, 115);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 3;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(333, 115);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 4;
            // 
            // FrmConfigPpua
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(420, 150);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(lblNota);
            Controls.Add(chkReconPpua);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigPpua";
            Tag = "HR-RAB";
            Text = "Configuración PPUA";
            Load += FrmConfigPpua_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.CheckBox chkReconPpua;
        private System.Windows.Forms.Label lblNota;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
