using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    [Collection("WinForms")]
    public class MenuTests
    {
        /// <summary>
        /// The entry of one of the top menus, by name.
        /// </summary>
        private static ToolStripItem Opcion(MenuStrip barra, string nombre)
        {
            return barra.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == nombre);
        }

        [Fact]
        public void Menu_UnaOpcionDeCadaMenuLlegaASuPantalla()
        {
            // What Main has set once a taxpayer of regime 14 A is chosen. The taxpayer's server
            // database is not on this machine: the screens' reads stop at that host call.
            InicioPrograma.DetrasDeLicencia();
            Program.UsrConectado = new UsuarioDto { UsrIdUsuario = 1, UsrLogin = "usuario" };
            Program.Contribuyente = new ContribuyenteDto { Id = 1, Rut = 76123456, RutDv = "0", NombreCorto = "EMPRESA", TipoRegimen = "14 A", IdTipoContrib_Aux = 1, MesTerminoActividad = 12 };
            Program.ContextoSocAcc = "Socio";
            VarGlobal.IdContribuyente = 1;
            VarGlobal.RutContribuyente = "76123456";
            VarGlobal.TipoRegimenContribuyente = "14 A";
            VarGlobal.Hr14BdEntitiesConection = "Data Source=localhost;initial catalog=HrRabBd_76123456_22;user id=sa;password=;Connection Timeout=1";
            VarGlobal.HrRabCcBdEntitiesConection = "Data Source=localhost;initial catalog=HrRabCcBd_22;user id=sa;password=;Connection Timeout=1";

            var menu = Program.FormMenu = new FrmMenu();
            menu.Show();
            var barra = (MenuStrip)menu.Controls.Find("BarraMenu", true)[0];

            // Configuración and Ayuda open dialogs: each one is noted and closed once it is up.
            var dialogos = new System.Collections.Generic.List<Form>();
            using (var cerrar = new Timer { Interval = 300 })
            {
                cerrar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FrmCargando)).ToList())
                    {
                        dialogos.Add(f);
                        f.Close();
                    }
                };
                cerrar.Start();
                Opcion(barra, "tsmConfigPercepciones").PerformClick();
                Opcion(barra, "tsmAcercaDeHr").PerformClick();
            }
            Assert.IsType<FrmConfigPercep>(dialogos[0]);
            Assert.IsType<FrmAcerca>(dialogos[1]);

            // The other menus open their screen as a window of the menu, one after the other as a
            // user would: each screen's Shown, which comes through the message queue once the
            // window is up, takes down the loading window its opening put up before the next
            // opening puts up another.
            var cancelado = typeof(FrmCargando).GetField("_cancelado", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string opcion in new[] { "tsmParametros", "tsmPercepciones", "tsmRtaExterna", "tsmOpeExterior", "tsmDistribucionesDesproporcionadas" })
            {
                Opcion(barra, opcion).PerformClick();
                for (int i = 0; i < 250 && !(bool)cancelado.GetValue(menu.FormCargando); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True((bool)cancelado.GetValue(menu.FormCargando));
            }
            Assert.IsType<FrmParametros>(menu.FormParametros);
            Assert.IsType<FrmPercepciones>(menu.FormPercepciones);
            Assert.IsType<FrmRentasFuenteExtranjera>(menu.FormRentasFuenteExtranjera);
            Assert.IsType<FrmOpeExterior>(menu.FormOpeExterior);
            Assert.IsType<FrmDistribucionesDesproporcionadas>(menu.FormDistribucionesDesproporcionadas);
            Assert.All(new Form[] { menu.FormParametros, menu.FormPercepciones, menu.FormRentasFuenteExtranjera, menu.FormOpeExterior, menu.FormDistribucionesDesproporcionadas },
                f => Assert.Same(menu, f.MdiParent));

            if (menu.FormCargando != null)
                menu.FormCargando.CancelCargando();
        }
    }
}
