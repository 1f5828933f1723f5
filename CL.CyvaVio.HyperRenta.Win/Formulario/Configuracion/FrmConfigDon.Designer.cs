namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigDon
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
            rbBasico = new System.Windows.Forms.RadioButton();
            rbPlus = new System.Windows.Forms.RadioButton();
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
            lblTitulo.Text = "Modalidad de ingreso de las donaciones";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // rbBasico
            // 
            rbBasico.AutoSize = true;
            rbBasico.Location = new System.Drawing.Point(20, 42);
            rbBasico.Text = "Donaciones básico: por línea de la RLI";
            rbBasico.UseVisualStyleBackColor = true;
            rbBasico.Name = "rbBasico";
            rbBasico.TabIndex = 1;
            // 
            // rbPlus
            // 
            rbPlus.AutoSize = true;
            rbPlus.Location = new System.Drawing.Point(20, 66);
            rbPlus.Text = "Donaciones plus: detalle por donación, con imputación a socios";
            rbPlus.UseVisualStyleBackColor = true;
            rbPlus.Name = "rbPlus";
            rbPlus.TabIndex = 2;
            // 
            // lblNota
            // 
            lblNota.Location = new System.Drawing.Point(20, 94);
            lblNota.Size = new System.Drawing.Size(380, 30);
            lblNota.Text = "Cambiar la modalidad borra las imputaciones a socios y los gastos aceptados calculados.";
            lblNota.Name = "lblNota";
            lblNota.TabIndex = 3;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(246, 135);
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
            btnCancelar.Location = new System.Drawing.Point(333, 135);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 5;
            // 
            // FrmConfigDon
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(420, 170);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(lblNota);
            Controls.Add(rbPlus);
            Controls.Add(rbBasico);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigDon";
            Tag = "HR-RAB";
            Text = "Configuración de donaciones";
            Load += FrmConfigDon_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.RadioButton rbBasico;
        private System.Windows.Forms.RadioButton rbPlus;
        private System.Windows.Forms.Label lblNota;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
