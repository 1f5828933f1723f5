using System;
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Base of the program's working screens, opened by FrmMenu as MDI children or dialogs.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// FrmMenu shows its loading screen before it builds a screen (FormInitialize); it is
        /// taken down once the screen is on view.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Program.FormMenu != null && Program.FormMenu.FormCargando != null)
                Program.FormMenu.FormCargando.CancelCargando();
        }
    }
}
