using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// Percepciones as FrmMenu opens it: the regime list, the amounts the Business layer reads,
    /// the suggested credit on manual entry and the print. The taxpayer's database is not on
    /// this machine, so the load stops at its first read and the tests feed what the Bll returns.
    /// </summary>
    [Collection("WinForms")]
    public class PercepcionesTests
    {
        /// <summary>
        /// Adds one row through btnAgregar, as the user would, and fills its key cells. The regime
        /// column gets its list here because the load that would fill it stops at its first read.
        /// The value 2 is the "14 D3" item of that list.
        /// </summary>
        private static DataGridViewRow FilaManual(FrmPercepciones frm)
        {
            var dgv = PantallasContribuyente.Grilla(frm);
            ((DataGridViewComboBoxColumn)dgv.Columns["TipoRegimenEmpresa"]).DataSource = new List<ComboBoxItem> { new ComboBoxItem(1, "14 A"), new ComboBoxItem(2, "14 D3") };
            PantallasContribuyente.Clic(frm, "btnAgregar");
            // The new row is taken as the last one, so this relies on btnAgregar appending.
            var row = dgv.Rows[dgv.Rows.Count - 1];
            row.Cells["Fecha"].Value = "31-03-2022";
            row.Cells["NumCertificado"].Value = "5";
            row.Cells["RutEmpresa"].Value = "76.123.456-0";
            row.Cells["TipoRegimenEmpresa"].Value = 2;
            return row;
        }

        [Fact]
        public void Percepciones_RegimenDeLaEmpresaSeLeeDeLaTablaDeParametros()
        {
            PantallasContribuyente.Contexto();
            using (var frm = new FrmPercepciones())
            {
                // The handler is called through reflection, so the failure comes back wrapped in
                // TargetInvocationException and the real exception is InnerException.
                var error = Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "FrmPercepciones_Load", null, EventArgs.Empty));

                // The regime list is the first read of the load: ParametroBll, stopped at SQL Server.
                Assert.IsType<SelnoRixException>(error.InnerException);
                Assert.Contains("ParametroBll.ObtenerParametro", error.InnerException.StackTrace);
                var regimen = (DataGridViewComboBoxColumn)PantallasContribuyente.Grilla(frm).Columns["TipoRegimenEmpresa"];
                // The list is still empty because the read failed before anything was bound to it.
                Assert.Empty((System.Collections.IList)regimen.DataSource);
            }
        }

        [Fact]
        public void Percepciones_GuardaLosMontosQueLeeElNegocio()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmPercepciones()))
            {
                var row = FilaManual(frm);
                foreach (var col in new[] { "AfecCredAnioAnt", "AfecIdpcVol", "IngRtaPerc", "ExeDisDespro", "NoSujetoSDDev", "SacAnioAntConDev", "CredRX2016CDDev", "CredRX2017SujetoSDDev" })
                    row.Cells[col].Value = "1000";

                // Confirmed, the amounts go into the certificate; the write stops at SQL Server.
                Assert.Throws<SelnoRixException>(() => PantallasHerramientas.Responder(() => ((Button)PantallasContribuyente.Control(frm, "btnGuardar")).PerformClick()));
                // row.Tag holds the PercepcionDto behind the row. It is read after the throw: the
                // amounts were copied from the cells before the write was attempted.
                var dto = (PercepcionDto)row.Tag;
                // Each cell was given the text "1000", and each must come back as the long 1000.
                Assert.All(new[] { dto.AfecCredAnioAnt, dto.AfecIdpcVol, dto.IngRtaPerc, dto.ExeDisDespro, dto.NoSujetoSDDev, dto.SacAnioAntConDev, dto.CredRX2016CDDev, dto.CredRX2017SujetoSDDev },
                           m => Assert.Equal(1000L, m));
            }
        }

        [Fact]
        public void Percepciones_IngresoManualVaAlCreditoSugerido()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmPercepciones()))
            {
                // As ShrT_Configuracion would give it: for regime B the credit from 01.01.2017 goes to 25.
                typeof(FrmPercepciones).GetField("_config", BindingFlags.NonPublic | BindingFlags.Instance)
                                       .SetValue(frm, new ConfigDto { CredContar01EmpFueRegB = (int)Constantes.ConfigPercepciones.ConCredSinResConDerDevAct });
                var row = FilaManual(frm);
                var dgv = PantallasContribuyente.Grilla(frm);
                // Setting CurrentCell and writing into EditingControl mirrors typing. EndEdit
                // commits the value, and DoEvents lets queued messages run before the focus is
                // checked.
                dgv.CurrentCell = row.Cells["AfecCredAnio"];
                dgv.EditingControl.Text = "1000";
                dgv.EndEdit();
                Application.DoEvents();

                // With that configuration, the manual amount moves the focus to NoSujetoCDDev on
                // the same row.
                Assert.Equal("NoSujetoCDDev", dgv.CurrentCell.OwningColumn.Name);
                Assert.Equal(row.Index, dgv.CurrentCell.RowIndex);
            }
        }

        [Fact]
        public void Percepciones_InformeRecibeLasPercepcionesDeLaPantalla()
        {
            InicioPrograma.DetrasDeLicencia();
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmPercepciones()))
            {
                // Assert.Same below needs this exact instance in the report, not an equal copy.
                var dto = (PercepcionDto)FilaManual(frm).Tag;
                var informe = PantallasHerramientas.Imprimir(frm, "btnVerInforme_Click");

                Assert.Equal(Constantes.TipoImpresion.ImpPercepciones, informe.TipoImpresion);
                Assert.Same(dto, Assert.Single(informe.ImpPercepciones));
            }
        }
    }
}
