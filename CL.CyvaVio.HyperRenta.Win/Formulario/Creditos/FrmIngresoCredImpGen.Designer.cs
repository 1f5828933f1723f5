namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    partial class FrmIngresoCredImpGen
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
            components = new System.ComponentModel.Container();
            btnGuardar = new System.Windows.Forms.Button();
            lblTitulo = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblNomMonto = new System.Windows.Forms.Label();
            txtIngMonto = new Extension.TextBoxNumerico();
            errorProvider = new System.Windows.Forms.ErrorProvider(components);
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // btnGuardar
            // 
            btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnGuardar.Location = new System.Drawing.Point(490, 123);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new System.Drawing.Size(75, 23);
            btnGuardar.TabIndex = 53;
            btnGuardar.Text = "Guardar";
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += btnGuardar_Click;
            // 
            // lblTitulo
            // 
            lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitulo.Location = new System.Drawing.Point(0, 0);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new System.Drawing.Size(577, 29);
            lblTitulo.TabIndex = 52;
            lblTitulo.Text = "TITULO";
            lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            groupBox1.Controls.Add(lblNomMonto);
            groupBox1.Controls.Add(txtIngMonto);
            groupBox1.Location = new System.Drawing.Point(13, 42);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(550, 75);
            groupBox1.TabIndex = 51;
            groupBox1.TabStop = false;
            groupBox1.Text = "Ingreso de Monto";
            // 
            // lblNomMonto
            // 
            lblNomMonto.AutoSize = true;
            lblNomMonto.Location = new System.Drawing.Point(36, 34);
            lblNomMonto.Name = "lblNomMonto";
            lblNomMonto.Size = new System.Drawing.Size(37, 13);
            lblNomMonto.TabIndex = 7;
            lblNomMonto.Text = "Monto";
            // 
            // txtIngMonto
            // 
            txtIngMonto.ErrorProvider = null;
            txtIngMonto.FormatOnlyRead = false;
            txtIngMonto.Location = new System.Drawing.Point(152, 31);
            txtIngMonto.MaxLength = 24;
            txtIngMonto.Name = "txtIngMonto";
            txtIngMonto.Negative = false;
            txtIngMonto.SignoNegativo = false;
            txtIngMonto.Size = new System.Drawing.Size(121, 20);
            txtIngMonto.TabIndex = 10;
            txtIngMonto.Text = "0";
            txtIngMonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtIngMonto.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // FrmIngresoCredImpGen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(577, 171);
            Controls.Add(btnGuardar);
            Controls.Add(lblTitulo);
            Controls.Add(groupBox1);
            Name = "FrmIngresoCredImpGen";
            Tag = "HR-RAB";
            Text = "FrmIngresoCredImpGen";
            Load += FrmIngresoCredImpGen_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNomMonto;
        private Extension.TextBoxNumerico txtIngMonto;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
