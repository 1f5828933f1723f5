using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.Contexto;
using CL.CyvaVio.HyperRenta.Win;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Context and helpers of the configuration and report screen tests: the taxpayer context
    /// Main sets behind the licence check, the screens' own members reached by reflection, and a
    /// timer that reads and closes the message boxes a screen raises.
    /// </summary>
    internal static class PantallasConfiguracion
    {
        public static void Contexto(string regimen = "14 A")
        {
            VarGlobal.VersionEnterprise = Program.VersionEnterprise;
            VarContexto.ListTipoContrib = new List<TipoContribuyenteDto> { new TipoContribuyenteDto { IdTipoContrib = 1, nombre = "EMPRESA" } };
            Program.UsrConectado = new UsuarioDto { UsrIdUsuario = 1, UsrLogin = "usuario" };
            Program.Contribuyente = new ContribuyenteDto { Id = 1, Rut = 76123456, RutDv = "0", NombreCorto = "EMPRESA", TipoRegimen = regimen, IdTipoContrib_Aux = 1, MesTerminoActividad = 12 };
            VarGlobal.IdContribuyente = 1;
            VarGlobal.RutContribuyente = "76123456";
            VarGlobal.TipoRegimenContribuyente = regimen;
            VarGlobal.Hr14BdEntitiesConection = "Data Source=localhost;initial catalog=HrRabBd_76123456_22;user id=sa;password=;Connection Timeout=1";
            VarGlobal.HrRabCcBdEntitiesConection = "Data Source=localhost;initial catalog=HrRabCcBd_22;user id=sa;password=;Connection Timeout=1";
            var cultura = new CultureInfo("es-CL");
            cultura.NumberFormat.NumberDecimalSeparator = ",";
            cultura.NumberFormat.NumberGroupSeparator = ".";
            Thread.CurrentThread.CurrentCulture = cultura;
        }

        public static T Control<T>(Control form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true)[0];
        }

        public static object Llamar(object form, string metodo, params object[] args)
        {
            return form.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public static string Error(Form form, string control)
        {
            var errorProvider = (ErrorProvider)form.GetType().GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return errorProvider.GetError(form.Controls.Find(control, true)[0]);
        }

        /// <summary>
        /// Runs the action and returns "caption|text" of each message box it raises, closing each.
        /// The menu's loading window is none of them: it runs on a worker thread of its own and
        /// takes itself down once cancelled.
        /// </summary>
        public static List<string> Dialogos(Action accion)
        {
            var dialogos = new List<string>();
            using (var cerrar = new System.Windows.Forms.Timer { Interval = 200 })
            {
                cerrar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is CL.CyvaVio.HyperRenta.Win.Formulario.General.FrmCargando)).ToList())
                    {
                        var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        dialogos.Add(f.Text + "|" + (texto == null ? "" : texto.GetValue(f)));
                        f.Close();
                    }
                };
                cerrar.Start();
                accion();
            }
            return dialogos;
        }

        /// <summary>
        /// Texts of a grid's column, row by row.
        /// </summary>
        public static List<string> Columna(DataGridView dgv, string columna)
        {
            return dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[columna].Value)).ToList();
        }
    }
}
