namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    partial class FrmCredBienesRaices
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
            this.btnGuardar = new System.Windows.Forms.Button();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPagadasAnnio = new System.Windows.Forms.Label();
            this.txtPagadasAnnio = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.lblPagadasEneroAbril = new System.Windows.Forms.Label();
            this.txtPagadasEneroAbril = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardar.Location = new System.Drawing.Point(476, 148);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(564, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "TITULO";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblPagadasAnnio);
            this.groupBox1.Controls.Add(this.txtPagadasAnnio);
            this.groupBox1.Controls.Add(this.lblPagadasEneroAbril);
            this.groupBox1.Controls.Add(this.txtPagadasEneroAbril);
            this.groupBox1.Location = new System.Drawing.Point(13, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(538, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Contribuciones pagadas";
            // 
            // lblPagadasAnnio
            // 
            this.lblPagadasAnnio.AutoSize = true;
            this.lblPagadasAnnio.Location = new System.Drawing.Point(20, 34);
            this.lblPagadasAnnio.Name = "lblPagadasAnnio";
            this.lblPagadasAnnio.Size = new System.Drawing.Size(140, 13);
            this.lblPagadasAnnio.TabIndex = 0;
            this.lblPagadasAnnio.Text = "Pagadas en el año";
            // 
            // txtPagadasAnnio
            // 
            this.txtPagadasAnnio.Location = new System.Drawing.Point(250, 31);
            this.txtPagadasAnnio.MaxLength = 24;
            this.txtPagadasAnnio.Name = "txtPagadasAnnio";
            this.txtPagadasAnnio.Size = new System.Drawing.Size(121, 20);
            this.txtPagadasAnnio.TabIndex = 1;
            this.txtPagadasAnnio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPagadasEneroAbril
            // 
            this.lblPagadasEneroAbril.AutoSize = true;
            this.lblPagadasEneroAbril.Location = new System.Drawing.Point(20, 64);
            this.lblPagadasEneroAbril.Name = "lblPagadasEneroAbril";
            this.lblPagadasEneroAbril.Size = new System.Drawing.Size(220, 13);
            this.lblPagadasEneroAbril.TabIndex = 2;
            this.lblPagadasEneroAbril.Text = "Pagadas entre enero y abril del año siguiente";
            // 
            // txtPagadasEneroAbril
            // 
            this.txtPagadasEneroAbril.Location = new System.Drawing.Point(250, 61);
            this.txtPagadasEneroAbril.MaxLength = 24;
            this.txtPagadasEneroAbril.Name = "txtPagadasEneroAbril";
            this.txtPagadasEneroAbril.Size = new System.Drawing.Size(121, 20);
            this.txtPagadasEneroAbril.TabIndex = 3;
            this.txtPagadasEneroAbril.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FrmCredBienesRaices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 190);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmCredBienesRaices";
            this.Tag = "HR-RAB";
            this.Text = "FrmCredBienesRaices";
            this.Load += new System.EventHandler(this.FrmCredBienesRaices_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblPagadasAnnio;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtPagadasAnnio;
        private System.Windows.Forms.Label lblPagadasEneroAbril;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtPagadasEneroAbril;
    }
}
