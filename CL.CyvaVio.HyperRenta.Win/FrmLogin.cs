using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Login of the start path. On OK the user is in Program.UsrConectado, which the taxpayer
    /// selection and the audit records of every screen read.
    /// </summary>
    public partial class FrmLogin : Form
    {
        public FrmLogin()
        {
            InitializeComponent();
        }

        #region Eventos

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // An empty user name is refused before the user table is read.
            string login = txtUsuario.Text.Trim();
            if (string.IsNullOrEmpty(login))
            {
                lblMensaje.Text = ResourceSelnoRix.MsgCampoRequerido.Replace("###", lblUsuario.Text);
                txtUsuario.Focus();
                return;
            }

            // User and password must match an active user of the administration database.
            UsuarioDto usuario = MaUsuarioBll.ObtenerUsuario(login, txtClave.Text);
            if (usuario == null)
            {
                lblMensaje.Text = ResourceSelnoRix.MsgLoginNoValido;
                txtClave.Clear();
                txtClave.Focus();
                return;
            }

            // The user row does not carry the login, which the audit records read. The data layer
            // reads the user's id from VarGlobal.
            usuario.UsrLogin = login;
            Program.UsrConectado = usuario;
            VarGlobal.UsrIdUsuario = usuario.UsrIdUsuario;
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
