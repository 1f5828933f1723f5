namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Business;
    using CL.CyvaVio.HyperRenta.Util;
    using CL.CyvaVio.HyperRenta.Win.GlobalResources;
    using System.Windows.Forms;

    public partial class FrmAGPNRNASIG : CL.CyvaVio.HyperRenta.Win.Extension.FormPanel
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel PanelTitulo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel PnlBody;
        private System.Windows.Forms.Button BtnNuevo;
        private System.Windows.Forms.Button BtnEliminar;
        private System.Windows.Forms.Button BtnGuardar;
        private System.Windows.Forms.DataGridView dgGen;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IdRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_NumFila;
        private CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn Column_24;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_26;   
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label lblTotalMontoAct;
        private System.Windows.Forms.Label label1;   
  }
}
