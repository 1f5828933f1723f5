using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.Contexto;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The start as Main leaves it behind the licence check (which refuses here): VarGlobal, the
    /// product and the culture, with paths of this machine. Errors of event handlers are kept in
    /// Errores, as Main's ThreadException handler would show them.
    /// </summary>
    internal static class InicioPrograma
    {
        public static readonly List<Exception> Errores = new List<Exception>();

        static InicioPrograma()
        {
            Application.ThreadException += (s, e) => Errores.Add(e.Exception);
        }

        public static void DetrasDeLicencia()
        {
            Errores.Clear();
            Program.Home = Path.Combine(Path.GetTempPath(), "HyperRentaStart");
            VarGlobal.AppVersion = "1.0.0.0";
            VarGlobal.VersionEnterprise = Program.VersionEnterprise;
            VarGlobal.PathAppHrRab = Path.Combine(Program.Home, "BIN", "HRRAB22") + Path.DirectorySeparatorChar;
            VarGlobal.PathAppHrRabBase = Path.Combine(Program.Home, "BIN", "HRRAB21") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(VarGlobal.PathAppHrRab, "LOG"));
            VarGlobal.PathAppLogTraza = Path.Combine(VarGlobal.PathAppHrRab, "LOG", "traza.txt");
            VarGlobal.DbMdbHrAdmin = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};", Path.Combine(Program.Home, "PAR", "BD_HR_ADMIN.mdb"));
            Program.IdProdExt = VarGlobal.IdProdExt = 1;
            VarContexto.ListTipoContrib = new List<TipoContribuyenteDto> { new TipoContribuyenteDto { IdTipoContrib = 1, nombre = "EMPRESA" } };

            var cultura = new CultureInfo("es-CL");
            cultura.NumberFormat.NumberDecimalSeparator = ",";
            cultura.NumberFormat.NumberGroupSeparator = ".";
            Thread.CurrentThread.CurrentCulture = cultura;
        }

        public static Control Control(Form form, string nombre)
        {
            return form.Controls.Find(nombre, true)[0];
        }
    }

    [Collection("WinForms")]
    public class StartTests
    {
        [Fact]
        public void Login_RechazaUsuarioVacio()
        {
            InicioPrograma.DetrasDeLicencia();
            Program.UsrConectado = null;

            using (var login = new FrmLogin())
            {
                login.Show();
                InicioPrograma.Control(login, "txtUsuario").Text = "   ";
                ((Button)InicioPrograma.Control(login, "btnAceptar")).PerformClick();

                // Refused before the user table is read: no user, the dialog stays open.
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.Null(Program.UsrConectado);
                Assert.Equal("Usuario requerido.", InicioPrograma.Control(login, "lblMensaje").Text);
            }
        }

        [Fact]
        public void Seleccion_SinContribuyenteNoAcepta()
        {
            InicioPrograma.DetrasDeLicencia();
            Program.UsrConectado = new UsuarioDto { UsrIdUsuario = 1, UsrLogin = "usuario" };

            // Not shown: its Load reads the administration database (Access), which this machine
            // lacks; the list stays empty and Aceptar is pressed as the user would.
            using (var seleccion = new FrmContribuyenteSelect())
            {
                typeof(FrmContribuyenteSelect).GetMethod("btnAceptar_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(seleccion, new object[] { null, EventArgs.Empty });

                Assert.Equal(DialogResult.None, seleccion.DialogResult);
                Assert.Null(seleccion.ContribSelected);
                Assert.Equal("Seleccione un registro.", InicioPrograma.Control(seleccion, "lblMensaje").Text);
            }
        }

        [Fact]
        public void Presenta_SinLicenciaMuestraDemoYSeCierraSola()
        {
            InicioPrograma.DetrasDeLicencia();

            using (var presenta = new FrmPresenta())
            {
                // The splash closes itself on its timer, as Main waits for it.
                Assert.Equal(DialogResult.OK, presenta.ShowDialog());
                Assert.Equal("HR - Régimen A y D DEMO", InicioPrograma.Control(presenta, "lblProducto").Text);
                Assert.Equal("Versión: 1.0.0.0", InicioPrograma.Control(presenta, "lblVersion").Text);
            }
        }
    }
}
