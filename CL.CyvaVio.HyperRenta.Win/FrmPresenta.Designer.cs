namespace CL.CyvaVio.HyperRenta.Win
{
    partial class FrmPresenta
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPresenta));
            this.lblProducto = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.lblProteccion = new System.Windows.Forms.Label();
            this.lblWeb = new System.Windows.Forms.Label();
            this.tmrPresenta = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblProducto
            // 
            this.lblProducto.BackColor = System.Drawing.Color.Transparent;
            this.lblProducto.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lblProducto.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblProducto.Location = new System.Drawing.Point(191, 125);
            this.lblProducto.Name = "lblProducto";
            this.lblProducto.Size = new System.Drawing.Size(260, 129);
            this.lblProducto.TabIndex = 0;
            this.lblProducto.Text = "Producto";
            this.lblProducto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProducto.UseWaitCursor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblVersion.Location = new System.Drawing.Point(196, 283);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(276, 33);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Versión";
            this.lblVersion.UseWaitCursor = true;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblCopyRight.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblCopyRight.Location = new System.Drawing.Point(-3, 437);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(486, 20);
            this.lblCopyRight.TabIndex = 2;
            this.lblCopyRight.Text = "CopyRight";
            this.lblCopyRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCopyRight.UseWaitCursor = true;
            // 
            // lblProteccion
            // 
            this.lblProteccion.BackColor = System.Drawing.Color.Transparent;
            this.lblProteccion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblProteccion.ForeColor = System.Drawing.Color.Black;
            this.lblProteccion.Location = new System.Drawing.Point(0, 466);
            this.lblProteccion.Name = "lblProteccion";
            this.lblProteccion.Size = new System.Drawing.Size(483, 25);
            this.lblProteccion.TabIndex = 3;
            this.lblProteccion.Text = "Proteccion";
            this.lblProteccion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblProteccion.UseWaitCursor = true;
            // 
            // lblWeb
            // 
            this.lblWeb.BackColor = System.Drawing.Color.Transparent;
            this.lblWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblWeb.ForeColor = System.Drawing.Color.DarkGray;
            this.lblWeb.Location = new System.Drawing.Point(196, 350);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new System.Drawing.Size(276, 30);
            this.lblWeb.TabIndex = 4;
            this.lblWeb.Text = "Web";
            this.lblWeb.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblWeb.UseWaitCursor = true;
            // 
            // tmrPresenta
            // 
            this.tmrPresenta.Enabled = true;
            this.tmrPresenta.Interval = 1000;
            this.tmrPresenta.Tick += new System.EventHandler(this.tmrPresenta_Tick);
            // 
            // FrmPresenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CL.CyvaVio.HyperRenta.Win.Properties.Resources.Presenta;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(484, 498);
            this.Controls.Add(this.lblWeb);
            this.Controls.Add(this.lblProteccion);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProducto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPresenta";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPresenta";
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.FrmPresenta_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblProducto;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyRight;
        private System.Windows.Forms.Label lblProteccion;
        private System.Windows.Forms.Label lblWeb;
        private System.Windows.Forms.Timer tmrPresenta;
    }
}
