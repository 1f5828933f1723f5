namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    partial class FrmPerdidaArrastre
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblMontoNominal = new System.Windows.Forms.Label();
            this.txtMontoNominal = new System.Windows.Forms.TextBox();
            this.lblMontoActualizado = new System.Windows.Forms.Label();
            this.txtMontoActualizado = new System.Windows.Forms.TextBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(520, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Pérdida Tributaria de Arrastre";
            // 
            // lblMontoNominal
            // 
            this.lblMontoNominal.AutoSize = true;
            this.lblMontoNominal.Location = new System.Drawing.Point(12, 48);
            this.lblMontoNominal.Name = "lblMontoNominal";
            this.lblMontoNominal.TabIndex = 1;
            this.lblMontoNominal.Text = "Monto histórico";
            // 
            // txtMontoNominal
            // 
            this.txtMontoNominal.Location = new System.Drawing.Point(160, 44);
            this.txtMontoNominal.Name = "txtMontoNominal";
            this.txtMontoNominal.Size = new System.Drawing.Size(160, 20);
            this.txtMontoNominal.TabIndex = 2;
            this.txtMontoNominal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMontoActualizado
            // 
            this.lblMontoActualizado.AutoSize = true;
            this.lblMontoActualizado.Location = new System.Drawing.Point(12, 78);
            this.lblMontoActualizado.Name = "lblMontoActualizado";
            this.lblMontoActualizado.TabIndex = 3;
            this.lblMontoActualizado.Text = "Monto actualizado";
            // 
            // txtMontoActualizado
            // 
            this.txtMontoActualizado.Location = new System.Drawing.Point(160, 74);
            this.txtMontoActualizado.Name = "txtMontoActualizado";
            this.txtMontoActualizado.Size = new System.Drawing.Size(160, 20);
            this.txtMontoActualizado.TabIndex = 4;
            this.txtMontoActualizado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(336, 72);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 5;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmPerdidaArrastre
            // 
            this.ClientSize = new System.Drawing.Size(520, 140);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.txtMontoActualizado);
            this.Controls.Add(this.lblMontoActualizado);
            this.Controls.Add(this.txtMontoNominal);
            this.Controls.Add(this.lblMontoNominal);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmPerdidaArrastre";
            this.Text = "Pérdida Tributaria de Arrastre";
            this.Load += new System.EventHandler(this.FrmPerdidaArrastre_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblMontoNominal;
        private System.Windows.Forms.TextBox txtMontoNominal;
        private System.Windows.Forms.Label lblMontoActualizado;
        private System.Windows.Forms.TextBox txtMontoActualizado;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
