using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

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

        /// <summary>
        /// Runs a data step with the screens' usual error handling.
        /// </summary>
        protected static void Ejecutar(Action accion)
        {
            try
            {
                accion();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Whole amount of zero or more; blank counts as zero and anything else is null.
        /// </summary>
        protected static long? LeerMonto(string texto)
        {
            texto = (texto ?? "").Trim().Replace(".", "").Replace(",", "");
            if (texto == "") return 0;
            long monto;
            return long.TryParse(texto, out monto) && monto >= 0 ? monto : (long?)null;
        }
    }
}
