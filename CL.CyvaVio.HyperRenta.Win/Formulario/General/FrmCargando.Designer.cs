namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmCargando
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblCargando = new System.Windows.Forms.Label();
            this.pbCargando = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblCargando
            // 
            this.lblCargando.Location = new System.Drawing.Point(12, 15);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(296, 20);
            this.lblCargando.TabIndex = 0;
            this.lblCargando.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCargando
            // 
            this.pbCargando.Location = new System.Drawing.Point(12, 42);
            this.pbCargando.Name = "pbCargando";
            this.pbCargando.Size = new System.Drawing.Size(296, 18);
            this.pbCargando.TabIndex = 1;
            // 
            // FrmCargando
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 75);
            this.ControlBox = false;
            this.Controls.Add(this.lblCargando);
            this.Controls.Add(this.pbCargando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmCargando";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HR - Régimen A y D";
            this.Shown += new System.EventHandler(this.FrmCargando_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCargando;
        private System.Windows.Forms.ProgressBar pbCargando;
    }
}
