namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    partial class FrmConfigDisDiv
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
            grpOpciones = new System.Windows.Forms.GroupBox();
            rbAcciones = new System.Windows.Forms.RadioButton();
            rbCapital = new System.Windows.Forms.RadioButton();
            btnGuardar = new System.Windows.Forms.Button();
            btnCancelar = new System.Windows.Forms.Button();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            grpOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitulo.Size = new System.Drawing.Size(440, 29);
            lblTitulo.Text = "Distribución de los dividendos entre los accionistas";
            lblTitulo.Name = "lblTitulo";
            lblTitulo.TabIndex = 0;
            // 
            // grpOpciones
            // 
            grpOpciones.Location = new System.Drawing.Point(12, 36);
            grpOpciones.Size = new System.Drawing.Size(416, 80);
            grpOpciones.Text = "Proporción";
            grpOpciones.Controls.Add(rbCapital);
            grpOpciones.Controls.Add(rbAcciones);
            grpOpciones.Name = "grpOpciones";
            grpOpciones.TabIndex = 1;
            // 
            // rbAcciones
            // 
            rbAcciones.AutoSize = true;
            rbAcciones.Location = new System.Drawing.Point(12, 22);
            rbAcciones.Text = "Según el número de acciones de cada accionista";
            rbAcciones.UseVisualStyleBackColor = true;
            rbAcciones.Name = "rbAcciones";
            rbAcciones.TabIndex = 2;
            // 
            // rbCapital
            // 
            rbCapital.AutoSize = true;
            rbCapital.Location = new System.Drawing.Point(12, 48);
            rbCapital.Text = "Según el porcentaje de capital de cada accionista";
            rbCapital.UseVisualStyleBackColor = true;
            rbCapital.Name = "rbCapital";
            rbCapital.TabIndex = 3;
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(266, 126);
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
            btnCancelar.Location = new System.Drawing.Point(353, 126);
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.TabIndex = 5;
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmConfigDisDiv
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(440, 160);
            Controls.Add(btnCancelar);
            Controls.Add(btnGuardar);
            Controls.Add(grpOpciones);
            Controls.Add(lblTitulo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            CancelButton = btnCancelar;
            Name = "FrmConfigDisDiv";
            Tag = "HR-RAB";
            Text = "Distribución de dividendos";
            Load += FrmConfigDisDiv_Load;
            grpOpciones.ResumeLayout(false);
            grpOpciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox grpOpciones;
        private System.Windows.Forms.RadioButton rbAcciones;
        private System.Windows.Forms.RadioButton rbCapital;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
