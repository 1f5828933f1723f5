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
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Context and helpers of the Herramientas screens tests: the taxpayer context Main sets
    /// behind the licence check, reflection on the screens' own members, and a timer that answers
    /// the modal windows (file dialog, message boxes, error list) the way a user would.
    /// </summary>
    internal static class PantallasHerramientas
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
            return form.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(form, args);
        }

        public static string Error(Form form, string control)
        {
            var errorProvider = (ErrorProvider)form.GetType().GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return errorProvider.GetError(form.Controls.Find(control, true)[0]);
        }

        /// <summary>
        /// Runs the action while every modal window is answered: a file dialog gets the given
        /// path, a message box its default button (Yes or OK), an error list is read and closed.
        /// Returns "caption|text" of each message box and "Fila|Columna|Descripción" of each error
        /// listed.
        /// </summary>
        public static List<string> Responder(Action accion, string archivo = null)
        {
            var respuestas = new List<string>();
            // Mono's file dialog opens in the folder saved in ~/.mono/mwf_config by its last use; once
            // that folder is gone it answers every Open with a "does not exist" box, so it opens here
            // in the folder of the given file.
            if (archivo != null)
                typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", System.IO.Path.GetDirectoryName(archivo) });
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is CL.CyvaVio.HyperRenta.Win.Formulario.General.FrmCargando)).ToList())
                    {
                        var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (texto != null) respuestas.Add(f.Text + "|" + texto.GetValue(f));
                        var errores = f.Controls.Find("dgvErrores", true).OfType<DataGridView>().FirstOrDefault();
                        if (errores != null)
                            respuestas.AddRange(errores.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value));
                        var nombre = Todos(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                        if (nombre != null && archivo != null) nombre.Text = archivo;
                        var aceptar = f.AcceptButton as Button;
                        if (aceptar != null) aceptar.PerformClick(); else f.Close();
                    }
                };
                timer.Start();
                accion();
            }
            return respuestas;
        }

        private static IEnumerable<Control> Todos(Control c)
        {
            foreach (Control h in c.Controls)
            {
                yield return h;
                foreach (var n in Todos(h)) yield return n;
            }
        }

        /// <summary>
        /// Runs a screen's print action, with the menu up, and returns the print window it opened,
        /// closed once it is on view.
        /// </summary>
        public static FrmImpresionGenerica Imprimir(Form pantalla, string accion = "btnImprimir_Click")
        {
            var anterior = Program.FormMenu;
            FrmImpresionGenerica impresion = null;
            try
            {
                using (Program.FormMenu = new FrmMenu())
                using (var cerrar = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    cerrar.Tick += (s, e) =>
                    {
                        foreach (var f in Application.OpenForms.OfType<FrmImpresionGenerica>().Where(f => f.Visible).ToList())
                        {
                            impresion = f;
                            f.Close();
                        }
                    };
                    cerrar.Start();
                    Llamar(pantalla, accion, null, EventArgs.Empty);
                }
            }
            finally
            {
                Program.FormMenu = anterior;
            }
            impresion.Dispose();
            return impresion;
        }
    }
}
