using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Util.SelnoRixMessageBox
{
    /// <summary>
    /// Message box for the program's own errors: it shows what a SelnoRixException carries for
    /// the user (MessageUsuario), or its message when it carries nothing for the user.
    /// </summary>
    public static class SelnoRixMessageBox
    {
        public static DialogResult Show(SelnoRixException ex, string titulo)
        {
            string texto = string.IsNullOrEmpty(ex.MessageUsuario) ? ex.Message : ex.MessageUsuario;
            return MessageBox.Show(texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
