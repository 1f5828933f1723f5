namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    partial class UcTreeViewMenu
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tvArbol = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvArbol
            // 
            this.tvArbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvArbol.HideSelection = false;
            this.tvArbol.Location = new System.Drawing.Point(0, 0);
            this.tvArbol.Name = "tvArbol";
            this.tvArbol.Size = new System.Drawing.Size(400, 500);
            this.tvArbol.TabIndex = 0;
            this.tvArbol.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvArbol_AfterSelect);
            // 
            // UcTreeViewMenu
            // 
            this.Controls.Add(this.tvArbol);
            this.Name = "UcTreeViewMenu";
            this.Size = new System.Drawing.Size(400, 500);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView tvArbol;
    }
}
