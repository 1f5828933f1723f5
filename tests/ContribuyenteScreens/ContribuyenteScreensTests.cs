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
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.Socios;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Opens the screens of the Contribuyente, Flujos y Saldos and Socios y Accionistas menus with
    /// the taxpayer context Main sets behind the licence check. The taxpayer's server database is
    /// not on this machine, so each screen's load stops at that host call (Main's ThreadException
    /// handler receives it) and the tests work on what the user types.
    /// </summary>
    internal static class PantallasContribuyente
    {
        /// <summary>
        /// Exceptions that reach Application.ThreadException while a screen loads are collected
        /// here instead of ending the run, including the host error each load stops at.
        /// </summary>
        public static readonly List<Exception> Errores = new List<Exception>();

        /// <summary>
        /// A static constructor runs once per process, so the handler is attached once however many
        /// tests call Contexto.
        /// </summary>
        static PantallasContribuyente()
        {
            Application.ThreadException += (s, e) => Errores.Add(e.Exception);
        }

        /// <summary>
        /// Every test calls this first: the tests share static state, and the regimen is written to
        /// both Program.Contribuyente and VarGlobal so that readers of either agree.
        /// </summary>
        public static void Contexto(string regimen = "14 A")
        {
            VarGlobal.VersionEnterprise = Program.VersionEnterprise;
            VarContexto.ListTipoContrib = new List<TipoContribuyenteDto> { new TipoContribuyenteDto { IdTipoContrib = 1, nombre = "EMPRESA" } };
            Program.UsrConectado = new UsuarioDto { UsrIdUsuario = 1, UsrLogin = "usuario" };
            Program.Contribuyente = new ContribuyenteDto { Id = 1, Rut = 76123456, RutDv = "0", NombreCorto = "EMPRESA", TipoRegimen = regimen, IdTipoContrib_Aux = 1, MesTerminoActividad = 12 };
            VarGlobal.IdContribuyente = 1;
            VarGlobal.RutContribuyente = "76123456";
            VarGlobal.TipoRegimenContribuyente = regimen;
            // Connection Timeout=1 keeps each screen's failing database call to about a second.
            VarGlobal.Hr14BdEntitiesConection = "Data Source=localhost;initial catalog=HrRabBd_76123456_22;user id=sa;password=;Connection Timeout=1";
            VarGlobal.HrRabCcBdEntitiesConection = "Data Source=localhost;initial catalog=HrRabCcBd_22;user id=sa;password=;Connection Timeout=1";
            // The number format is pinned to comma decimals and dot grouping, so "1.500" and "100"
            // parse the same on any machine.
            var cultura = new CultureInfo("es-CL");
            cultura.NumberFormat.NumberDecimalSeparator = ",";
            cultura.NumberFormat.NumberGroupSeparator = ".";
            Thread.CurrentThread.CurrentCulture = cultura;
        }

        public static T Abrir<T>(T form) where T : Form
        {
            form.Show();
            // Show raises Load; DoEvents pumps the queued messages so the load and its host error
            // finish before the test types anything.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the action and returns "caption|text" of each message box it raises, answering
        /// each with Cancel.
        /// </summary>
        public static List<string> Dialogos(Action accion)
        {
            var dialogos = new List<string>();
            // A WinForms timer ticks on the UI thread's message loop, which keeps running while
            // the action sits in a modal dialog; each tick closes every modal form it finds.
            using (var cerrar = new System.Windows.Forms.Timer { Interval = 200 })
            {
                cerrar.Tick += (s, e) =>
                {
                    // Modal FrmCargando windows are skipped and not recorded. ToList copies the
                    // list first because closing a form changes OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FrmCargando)).ToList())
                    {
                        // The text comes from the private field msgbox_text; a form without that
                        // field records an empty text after the "|".
                        var texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        dialogos.Add(f.Text + "|" + (texto == null ? "" : texto.GetValue(f)));
                        // Closing a modal form with no DialogResult set returns Cancel from its
                        // ShowDialog.
                        f.Close();
                    }
                };
                cerrar.Start();
                accion();
            }
            // Empty when the action raised no dialog.
            return dialogos;
        }

        public static Control Control(Form form, string nombre)
        {
            // Searches nested children too. It throws IndexOutOfRangeException when no control has
            // that name.
            return form.Controls.Find(nombre, true)[0];
        }

        public static DataGridView Grilla(Form form, string nombre = "dgv")
        {
            return (DataGridView)Control(form, nombre);
        }

        public static List<string> Clic(Form form, string boton)
        {
            return Dialogos(() => ((Button)Control(form, boton)).PerformClick());
        }

        public static string Error(Form form, string control)
        {
            // Reads the private errorProvider field. GetError gives an empty string when the
            // control has no error.
            var errorProvider = (ErrorProvider)form.GetType().GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return errorProvider.GetError(Control(form, control));
        }
    }

    [Collection("WinForms")]
    public class ContribuyenteScreensTests
    {
        [Fact]
        public void Parametros_RechazaIpcEnCero()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmParametros()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                foreach (DataGridViewRow row in dgv.Rows)
                    foreach (var col in new[] { "UF", "UTM", "IPC" })
                        row.Cells[col].Value = "100";
                // Rows[5] is reported as "Fila 6" because the message counts rows from 1.
                dgv.Rows[5].Cells["IPC"].Value = "0";

                // Refused before the confirmation: no indicator is written.
                Assert.Equal(new[] { "Advertencia!|Fila 6: El valor de IPC debe ser mayor a cero." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void CompSociet_RechazaParticipacionesSobre100()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmCompSociet()))
            {
                PantallasContribuyente.Clic(frm, "btnNueva");
                var regla = (ComboBox)PantallasContribuyente.Control(frm, "cmbReglaAsignacion");
                // Items.Add returns the new index, so this selects the item just added.
                regla.SelectedIndex = regla.Items.Add(new ComboBoxItem(1, "Regla general"));
                var socios = PantallasContribuyente.Grilla(frm, "dgvSocios");
                // 60 + 50 = 110, which is over 100. The refusal names row 1.
                socios.Rows.Add(10, 0, "12.345.678-5", "SOCIO UNO", "Natural", "60", "", "", "");
                socios.Rows.Add(11, 0, "76.123.456-0", "SOCIO DOS", "Jurídica", "50", "", "", "");

                Assert.Equal(new[] { "Advertencia!|Fila 1: La suma de los porcentajes de participación no puede superar el 100%." },
                             PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }
    }
}
