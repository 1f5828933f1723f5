using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// About box of the Ayuda menu: product, edition and version of the running program.
    /// </summary>
    public partial class FrmAcerca : Form
    {
        public FrmAcerca()
        {
            InitializeComponent();
        }

        private void FrmAcerca_Load(object sender, EventArgs e)
        {
            // Same texts as the splash screen.
            lblProducto.Text = "HR - Régimen A y D" + Program.GlosaFull;
            lblVersion.Text = "Versión: " + VarGlobal.AppVersion;
            lblCopyRight.Text = Constantes.GlbCopyRight;
        }
    }
}
