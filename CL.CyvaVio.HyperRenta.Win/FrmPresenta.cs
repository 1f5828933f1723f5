using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    public partial class FrmPresenta : Form
    {
        public FrmPresenta()
        {
            InitializeComponent();

            tmrPresenta.Tick += tmrPresenta_Tick;
            // The 2000 ms interval replaces the 1000 ms set in InitializeComponent, so the splash
            // stays up for about two seconds.
            tmrPresenta.Interval = 2000; tmrPresenta.Start();
        }

        //--- Evento de carga del formulario ---------------------------------
        private void FrmPresenta_Load(object sender, EventArgs e)
        {
            //--- Graba mensaje identificando al Programa ----
            if (Program.Licencia) lblProducto.Text = "HR - Régimen A y D" + Program.GlosaFull;
            else lblProducto.Text = "HR - Régimen A y D DEMO";

            lblVersion.Text = "Versión: " + VarGlobal.AppVersion;
            lblCopyRight.Text = Constantes.GlbCopyRight;
            lblProteccion.Text = "Programa protegido por las leyes de derecho de autor y otros tratados internacionales.";
            lblWeb.Text = "www.sitio-producto.example";
        }

        //--- evento que acciona de acuerdo al tiempo definido ---------------
        private void tmrPresenta_Tick(object sender, EventArgs e)
        {
            // Under ShowDialog, assigning DialogResult ends the modal loop and closes the form,
            // returning OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
