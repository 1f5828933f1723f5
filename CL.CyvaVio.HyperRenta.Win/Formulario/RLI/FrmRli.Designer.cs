namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    partial class FrmRli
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
            this.splitRli = new System.Windows.Forms.SplitContainer();
            this.ucTreeViewMenu1 = new CL.CyvaVio.HyperRenta.Win.Formulario.RLI.UcTreeViewMenu();
            this.lblNodo = new System.Windows.Forms.Label();
            this.pnlDetalle = new System.Windows.Forms.Panel();
            this.pnlMonto = new System.Windows.Forms.Panel();
            this.lblMonto = new System.Windows.Forms.Label();
            this.txtMonto = new System.Windows.Forms.TextBox();
            this.btnGuardarMonto = new System.Windows.Forms.Button();
            this.lblAyuda = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitRli)).BeginInit();
            this.splitRli.Panel1.SuspendLayout();
            this.splitRli.Panel2.SuspendLayout();
            this.splitRli.SuspendLayout();
            this.pnlDetalle.SuspendLayout();
            this.pnlMonto.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1280, 29);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Determinación RLI";
            // 
            // splitRli
            // 
            this.splitRli.Panel1.Controls.Add(this.ucTreeViewMenu1);
            this.splitRli.Panel2.Controls.Add(this.pnlDetalle);
            this.splitRli.Panel2.Controls.Add(this.lblNodo);
            this.splitRli.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitRli.Location = new System.Drawing.Point(0, 32);
            this.splitRli.Name = "splitRli";
            this.splitRli.Size = new System.Drawing.Size(1280, 668);
            this.splitRli.TabIndex = 1;
            this.splitRli.SplitterDistance = 460;
            // 
            // ucTreeViewMenu1
            // 
            this.ucTreeViewMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTreeViewMenu1.Name = "ucTreeViewMenu1";
            this.ucTreeViewMenu1.TabIndex = 2;
            // 
            // lblNodo
            // 
            this.lblNodo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblNodo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNodo.Name = "lblNodo";
            this.lblNodo.Size = new System.Drawing.Size(816, 29);
            this.lblNodo.TabIndex = 3;
            // 
            // pnlDetalle
            // 
            this.pnlDetalle.Controls.Add(this.pnlMonto);
            this.pnlDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlDetalle.Location = new System.Drawing.Point(0, 32);
            this.pnlDetalle.Name = "pnlDetalle";
            this.pnlDetalle.Size = new System.Drawing.Size(816, 636);
            this.pnlDetalle.TabIndex = 4;
            // 
            // pnlMonto
            // 
            this.pnlMonto.Controls.Add(this.lblMonto);
            this.pnlMonto.Controls.Add(this.txtMonto);
            this.pnlMonto.Controls.Add(this.btnGuardarMonto);
            this.pnlMonto.Controls.Add(this.lblAyuda);
            this.pnlMonto.Location = new System.Drawing.Point(12, 12);
            this.pnlMonto.Name = "pnlMonto";
            this.pnlMonto.Size = new System.Drawing.Size(520, 120);
            this.pnlMonto.TabIndex = 5;
            // 
            // lblMonto
            // 
            this.lblMonto.AutoSize = true;
            this.lblMonto.Location = new System.Drawing.Point(8, 16);
            this.lblMonto.Name = "lblMonto";
            this.lblMonto.TabIndex = 6;
            this.lblMonto.Text = "Monto";
            // 
            // txtMonto
            // 
            this.txtMonto.Location = new System.Drawing.Point(80, 12);
            this.txtMonto.Name = "txtMonto";
            this.txtMonto.Size = new System.Drawing.Size(160, 20);
            this.txtMonto.TabIndex = 7;
            this.txtMonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnGuardarMonto
            // 
            this.btnGuardarMonto.Location = new System.Drawing.Point(256, 10);
            this.btnGuardarMonto.Name = "btnGuardarMonto";
            this.btnGuardarMonto.Size = new System.Drawing.Size(75, 23);
            this.btnGuardarMonto.TabIndex = 8;
            this.btnGuardarMonto.Text = "Guardar";
            this.btnGuardarMonto.UseVisualStyleBackColor = true;
            this.btnGuardarMonto.Click += new System.EventHandler(this.btnGuardarMonto_Click);
            // 
            // lblAyuda
            // 
            this.lblAyuda.AutoSize = true;
            this.lblAyuda.Location = new System.Drawing.Point(8, 52);
            this.lblAyuda.Name = "lblAyuda";
            this.lblAyuda.TabIndex = 9;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // FrmRli
            // 
            this.ClientSize = new System.Drawing.Size(1280, 700);
            this.Controls.Add(this.splitRli);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FrmRli";
            this.Text = "Determinación RLI";
            this.Load += new System.EventHandler(this.FrmRli_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRli_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitRli.Panel1.ResumeLayout(false);
            this.splitRli.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitRli)).EndInit();
            this.splitRli.ResumeLayout(false);
            this.pnlDetalle.ResumeLayout(false);
            this.pnlDetalle.PerformLayout();
            this.pnlMonto.ResumeLayout(false);
            this.pnlMonto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.SplitContainer splitRli;
        public CL.CyvaVio.HyperRenta.Win.Formulario.RLI.UcTreeViewMenu ucTreeViewMenu1;
        private System.Windows.Forms.Label lblNodo;
        private System.Windows.Forms.Panel pnlDetalle;
        private System.Windows.Forms.Panel pnlMonto;
        private System.Windows.Forms.Label lblMonto;
        private System.Windows.Forms.TextBox txtMonto;
        private System.Windows.Forms.Button btnGuardarMonto;
        private System.Windows.Forms.Label lblAyuda;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
