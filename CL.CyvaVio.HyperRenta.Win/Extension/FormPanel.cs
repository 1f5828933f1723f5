using System;
using System.Linq;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    /// <summary>
    /// A form that its host screen shows inside one of its panels, filling it, instead of as a
    /// window of its own (the item templates of the RLI tree, credits, dividends).
    /// </summary>
    public class FormPanel : Form
    {
        /// <summary>
        /// Shows this form inside the container, filling it. A form the container held before is
        /// closed first, so the panel shows one form at a time.
        /// </summary>
        public void MostrarEn(Control contenedor)
        {
            foreach (var anterior in contenedor.Controls.OfType<Form>().Where(f => f != this).ToList())
            {
                anterior.Close();
                contenedor.Controls.Remove(anterior);
            }

            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            if (!contenedor.Controls.Contains(this)) contenedor.Controls.Add(this);
            Show();
            BringToFront();
        }
    }
}
