using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.UControls
{
    /// <summary>
    /// Small "Ayuda" link placed beside a grid; it opens the screen's help template (a spreadsheet
    /// at the support site) with the program the system has for it.
    /// </summary>
    public class UCHelpPlantilla : UserControl
    {
        private readonly LinkLabel lnkAyuda;

        /// <param name="url">Address of the help template.</param>
        public UCHelpPlantilla(string url)
        {
            Url = url;
            lnkAyuda = new LinkLabel { Dock = DockStyle.Fill, Text = "Ayuda", TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            lnkAyuda.LinkClicked += (s, e) => AbrirPlantilla();
            new ToolTip().SetToolTip(lnkAyuda, "Descargar plantilla de ayuda");
            Controls.Add(lnkAyuda);
        }

        /// <summary>
        /// Address of the help template.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// Opens the template; when no program can open it the user is told so.
        /// </summary>
        public void AbrirPlantilla()
        {
            try
            {
                Process.Start(new ProcessStartInfo(Url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show("No fue posible abrir la plantilla de ayuda: " + ex.Message, "Ayuda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
