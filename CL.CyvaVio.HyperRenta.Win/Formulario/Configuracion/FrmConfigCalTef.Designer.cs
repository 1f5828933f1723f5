namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigCalTef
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
            rbCalcular = new System.Windows.Forms.RadioButton();
            rbNoCalcular = new System.Windows.Forms.RadioButton();
            lblTefInicial = new System.Windows.Forms.Label();
            lblTefInicialValor = new System.Windows.Forms.Label();
            lblTefFinal = new System.Windows.Forms.Label();
            lblTefFinalValor = new System.Windows.Forms.Label();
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
            lblTitulo.Text = "Cálculo de la tasa efectiva de crédito (TEF)";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // rbCalcular
            // 
            rbCalcular.AutoSize = true;
            rbCalcular.Location = new System.Drawing.Point(20, 42);
            rbCalcular.Text = "Calcular la TEF con los saldos de créditos y del STUT";
            rbCalcular.UseVisualStyleBackColor = true;
            rbCalcular.Name = "rbCalcular";
            rbCalcular.TabIndex = 1;
            // 
            // rbNoCalcular
            // 
            rbNoCalcular.AutoSize = true;
            rbNoCalcular.Location = new System.Drawing.Point(20, 68);
            rbNoCalcular.Text = "No calcular la TEF: se mantienen las tasas registradas";
            rbNoCalcular.UseVisualStyleBackColor = true;
            rbNoCalcular.Name = "rbNoCalcular";
            rbNoCalcular.TabIndex = 2;
            // 
            // lblTefInicial
            // 
            lblTefInicial.AutoSize = true;
            lblTefInicial.Location = new System.Drawing.Point(20, 100);
            lblTefInicial.Text = "TEF inicial:";
            lblTefInicial.Name = "lblTefInicial";
            lblTefInicial.TabIndex = 3;
            // 
            // lblTefInicialValor
            // 
            lblTefInicialValor.AutoSize = true;
            lblTefInicialValor.Location = new System.Drawing.Point(120, 100);
            lblTefInicialValor.Text = "";
            lblTefInicialValor.Name = "lblTefInicialValor";
            lblTefInicialValor.TabIndex = 4;
            // 
            // lblTefFinal
            // 
            lblTefFinal.AutoSize = true;
            lblTefFinal.Location = new System.Drawing.Point(20, 122);
            lblTefFinal.Text = "TEF final:";
            lblTefFinal.Name = "lblTefFinal";
            lblTefFinal.TabIndex = 5;
            // 
            // lblTefFinalValor
            // 
            lblTefFinalValor.AutoSize = true;
            lblTefFinalValor.Location = new System.Drawing.Point(120, 122);
            lblTefFinalValor.Text = "";
            lblTefFinalValor.Name = "lblTefFinalValor";
            lblTefFinalValor.TabIndex = 6;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(286, 155);
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            btnGuardar.Name = "btnGuardar";
            btnGuardar.TabIndex = 7;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(373, 155);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 8;
            // 
            // FrmConfigCalTef
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 190);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(lblTefFinalValor);
            Controls.Add(lblTefFinal);
            Controls.Add(lblTefInicialValor);
            Controls.Add(lblTefInicial);
            Controls.Add(rbNoCalcular);
            Controls.Add(rbCalcular);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigCalTef";
            Tag = "HR-RAB";
            Text = "Cálculo TEF";
            Load += FrmConfigCalTef_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.RadioButton rbCalcular;
        private System.Windows.Forms.RadioButton rbNoCalcular;
        private System.Windows.Forms.Label lblTefInicial;
        private System.Windows.Forms.Label lblTefInicialValor;
        private System.Windows.Forms.Label lblTefFinal;
        private System.Windows.Forms.Label lblTefFinalValor;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
