namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigIsfut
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
            rbCalculadoUsuario = new System.Windows.Forms.RadioButton();
            rbDeterminadoF50 = new System.Windows.Forms.RadioButton();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(440, 29);
            lblTitulo.Text = "Determinación del pago de ISFUT";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // rbCalculadoUsuario
            // 
            rbCalculadoUsuario.AutoSize = true;
            rbCalculadoUsuario.Location = new System.Drawing.Point(20, 42);
            rbCalculadoUsuario.Text = "ISFUT calculado por el usuario";
            rbCalculadoUsuario.UseVisualStyleBackColor = true;
            rbCalculadoUsuario.Name = "rbCalculadoUsuario";
            rbCalculadoUsuario.TabIndex = 1;
            // 
            // rbDeterminadoF50
            // 
            rbDeterminadoF50.AutoSize = true;
            rbDeterminadoF50.Location = new System.Drawing.Point(20, 68);
            rbDeterminadoF50.Text = "ISFUT determinado en el formulario 50";
            rbDeterminadoF50.UseVisualStyleBackColor = true;
            rbDeterminadoF50.Name = "rbDeterminadoF50";
            rbDeterminadoF50.TabIndex = 2;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(266, 105);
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
            btnCancelar.Location = new System.Drawing.Point(353, 105);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 4;
            // 
            // FrmConfigIsfut
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(440, 140);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(rbDeterminadoF50);
            Controls.Add(rbCalculadoUsuario);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigIsfut";
            Tag = "HR-RAB";
            Text = "Determinación ISFUT en F50";
            Load += FrmConfigIsfut_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.RadioButton rbCalculadoUsuario;
        private System.Windows.Forms.RadioButton rbDeterminadoF50;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
