using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// The taxpayer's data and the year's monthly economic parameters (UF, UTM and CPI). The
    /// parameters can be refreshed from the parameters service or corrected by hand; a CPI change
    /// rebuilds the CPI factors as the service refresh does.
    /// </summary>
    public partial class FrmParametros : FormBase
    {
        #region Atributos

        /// <summary>
        /// Every read and save of the parameters uses this year, whatever the taxpayer's activity
        /// period.
        /// </summary>
        private const int AnioComercial = 2022;

        /// <summary>
        /// Indicator type by grid column.
        /// </summary>
        private static readonly Dictionary<string, int> Indicadores = new Dictionary<string, int>
        {
            { "UF", (int)Constantes.TipoIndicador.UF },
            { "UTM", (int)Constantes.TipoIndicador.UTM },
            { "IPC", (int)Constantes.TipoIndicador.IPC }
        };

        #endregion

        #region Constructor

        public FrmParametros()
        {
            InitializeComponent();
            // The column names are the keys of Indicadores, and the tags carry the decimals used
            // by CargarIndicadores: two for UF and UTM, three for CPI.
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "N°", "Mes", true),
                Gen.DgvTxtCol(110, "Mes", "MesGlosa", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(120, "UF", "UF", new DgvTxtColTag("decimal", 2), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "UTM", "UTM", new DgvTxtColTag("decimal", 2), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "IPC", "IPC", new DgvTxtColTag("decimal", 3), false, Gen.GetStyle("right")));
            // Hidden, but load and save read the month number from this cell.
            dgv.Columns["Mes"].Visible = false;
            // Always twelve rows, months 1 to 12, blank until CargarIndicadores fills them.
            for (int mes = 1; mes <= 12; mes++)
                dgv.Rows.Add(mes, new IndicadorDto { Mes = mes }.MesGlosa, "", "", "");
        }

        #endregion

        #region Eventos

        private void FrmParametros_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            Ejecutar(() =>
            {
                // Only the activity period comes from this read; when it returns null that label
                // stays as it was. The other labels come from Program.Contribuyente.
                var contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
                lblRutValor.Text = Program.Contribuyente.RutFormat;
                lblNombreValor.Text = Program.Contribuyente.NombreCorto;
                lblRegimenValor.Text = VarGlobal.TipoRegimenContribuyente;
                lblTipoValor.Text = Program.Contribuyente.TipoContrib == null ? string.Empty : Program.Contribuyente.TipoContrib.nombre;
                if (contrib != null)
                    lblActividadValor.Text = contrib.FechaIniActividad.ToString("dd-MM-yyyy") + " al " + contrib.FechaFinActividad.ToString("dd-MM-yyyy");
                CargarIndicadores();
            });
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            // The refresh asks the same confirmation as saving, and the grid is reloaded after it
            // so it shows what was stored.
            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                FuncionesFormulario.ActualizarParametros();
                CargarIndicadores();
                MessageBox.Show(this, ResourceSelnoRix.MsgIndicadorActualizadoExito, "Parámetros", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmParametros_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormParametros = null;
        }

        #endregion

        #region Metodos

        private void CargarIndicadores()
        {
            foreach (var ind in Indicadores)
            {
                var valores = IndicadorBll.ObtenerIndicador(ind.Value, AnioComercial, null);
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // A month with no stored value shows a blank cell.
                    var valor = valores.FirstOrDefault(p => p.Mes == Convert.ToInt32(row.Cells["Mes"].Value));
                    row.Cells[ind.Key].Value = valor == null ? "" : Gen.Format(valor.Valor.ToString(), "decimal", ((DgvTxtColTag)dgv.Columns[ind.Key].Tag).Decimales);
                }
            }
        }

        /// <summary>
        /// Every month needs each parameter, above zero: the CPI factors and the readjustments use
        /// all twelve months.
        /// </summary>
        private bool ValidarDatos()
        {
            // Stops at the first value not above zero and points the message at that cell.
            foreach (DataGridViewRow row in dgv.Rows)
                foreach (var ind in Indicadores.Keys)
                    if (Gen.GetDec(row.Cells[ind].Value) <= 0)
                        return Gen.MsgValDgv(dgv, row.Index, dgv.Columns[ind].Index, "El valor de " + ind + " debe ser mayor a cero.");
            return true;
        }

        private void Guardar()
        {
            // Commits the cell being edited so its value is validated and saved.
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                foreach (var ind in Indicadores)
                {
                    // Each indicator is saved as its own list of the twelve months.
                    var lista = dgv.Rows.Cast<DataGridViewRow>().Select(row => new IndicadorDto
                    {
                        Tipo = ind.Value,
                        Anio = AnioComercial,
                        Mes = Convert.ToInt32(row.Cells["Mes"].Value),
                        Valor = Gen.GetDec(row.Cells[ind.Key].Value)
                    }).ToList();
                    IndicadorBll.ActualizaIndicador(lista);

                    if (ind.Value == (int)Constantes.TipoIndicador.IPC)
                    {
                        // Same steps as the service refresh of the CPI.
                        IndicadorBll.ActualizaIndicadorIPCCliente(lista);
                        // The CPI factors are built from the stored factor list for the year and
                        // the taxpayer's activity start and end months.
                        var cont = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
                        var factores = FuncionesFormulario.GenerarFactorIpc(FactorBll.ObtenerFactor((int)Constantes.TipoFactor.FactorIPC, AnioComercial, null).ToList(),
                                                                            cont.MesInicioActividad, cont.MesTerminoActividad);
                        FactorBll.GuardarFactor(factores, cont.MesInicioActividad, cont.MesTerminoActividad, null, true);
                    }
                }

                // Runs once, after all three indicators and the CPI factors are stored.
                Automatizacion.ActualizacionGeneral();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
