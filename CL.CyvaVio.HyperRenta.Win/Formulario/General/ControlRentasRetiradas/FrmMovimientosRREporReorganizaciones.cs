using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.ControlRentasRetiradas
{
    /// <summary>
    /// Movements of the company registers caused by mergers and divisions, kept in
    /// ShrT_MovimientosRREreorganizaciones. The engine sums them by tipReo and, for divisions,
    /// also sums the readjustments that CalculoReajusteValoresDirecto writes to
    /// ShrT_MovimientosRREreorganizaciones_reajustes.
    /// </summary>
    public partial class FrmMovimientosRREporReorganizaciones : FormBase
    {
        #region Atributos

        /// <summary>
        /// Amount columns shared by the reorganization tables and ShrT_ControlRentasRetiradas, as
        /// column name and header, in the order the engine reads them.
        /// </summary>
        internal static readonly string[,] ColumnasMontos =
        {
            { "renAfe", "RAI" },
            { "difDep", "DDAN" },
            { "renRap", "REX Rentas RAP" },
            { "renPer", "REX Otras rentas percibidas" },
            { "excDis", "REX Exceso distrib. desproporcionadas" },
            { "utiAfe", "REX Rentas afectas ISFUT" },
            { "renGen", "REX Rentas generadas al 31.12.1983" },
            { "renExe", "REX Rentas capitales populares" },
            { "otrRen", "REX Rentas exentas" },
            { "ingRen", "REX Ingresos no renta" },
            { "nr19sd", "SAC No sujeto restitución sin dev. (hasta 2019)" },
            { "nr19cd", "SAC No sujeto restitución con dev. (hasta 2019)" },
            { "nr20sd", "SAC No sujeto restitución sin dev. (2020)" },
            { "nr20cd", "SAC No sujeto restitución con dev. (2020)" },
            { "suReSd", "SAC Sujeto restitución sin dev." },
            { "suReCd", "SAC Sujeto restitución con dev." },
            { "crIp17", "SAC Crédito IPE (desde 2017)" },
            { "ac16sd", "SAC Acumulado hasta 2016 sin dev." },
            { "ac16cd", "SAC Acumulado hasta 2016 con dev." },
            { "crIp16", "SAC Crédito IPE (hasta 2016)" },
            { "creImp", "Crédito Art. 21" },
            { "salTot", "STUT" }
        };

        private const string Tabla = "ShrT_MovimientosRREreorganizaciones";
        private const string TablaReajustes = "ShrT_MovimientosRREreorganizaciones_reajustes";

        /// <summary>
        /// Dates are stored as text in this form, as the PPM tables do.
        /// </summary>
        private const string FormatoFecha = "dd-MM-yyyy";

        #endregion

        #region Constructor

        public FrmMovimientosRREporReorganizaciones()
        {
            InitializeComponent();
            // The calendar is limited to 2022, the same year ValidarDatos enforces, so a picked
            // date always passes the year check.
            dgv.Columns.AddRange(
                Gen.DgvCbbCol(170, "Tipo de reorganización", "tipReo", false, "ValueStr", "Text", Gen.LstTipoReorganizacion(), Gen.GetStyle("left")),
                Gen.DgvCalCol(90, "Fecha", "fecha", new DgvCalColTag("01-01-2022", "31-12-2022"), false, Gen.GetStyle("center")));
            // Each amount column is named after its table column, so CargarValores, Guardar and
            // the calculation can address cells and fields by the same name.
            for (int i = 0; i < ColumnasMontos.GetLength(0); i++)
                dgv.Columns.Add(Gen.DgvTxtCol(110, ColumnasMontos[i, 1], ColumnasMontos[i, 0], new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")));
        }

        #endregion

        #region Eventos

        private void FrmMovimientosRREporReorganizaciones_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            CargarValores();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            dgv.Rows.Add();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            dgv.Rows.RemoveAt(row.Index);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmMovimientosRREporReorganizaciones_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormMovimientosRREporReorganizaciones = null;
        }

        #endregion

        #region Metodos

        private void CargarValores()
        {
            try
            {
                // The grid is cleared first, so reloading does not duplicate rows.
                dgv.Rows.Clear();
                foreach (SqlRow fila in SqlZ.ExcQry("SELECT * FROM " + Tabla))
                {
                    int i = dgv.Rows.Add();
                    DataGridViewRow row = dgv.Rows[i];
                    row.Cells["tipReo"].Value = Gen.GetStr(fila.GetStr("tipReo"));
                    // Dates are stored as text and turned into a DateTime for the calendar cell;
                    // text that is not a date leaves the cell empty.
                    row.Cells["fecha"].Value = LeerFecha(fila.GetStr("fecha"));
                    for (int c = 0; c < ColumnasMontos.GetLength(0); c++)
                        row.Cells[ColumnasMontos[c, 0]].Value = Gen.Format(fila.GetLng(ColumnasMontos[c, 0]), "numero");
                }
            }
            catch (SelnoRixException)
            {
                // An exception that is already a SelnoRixException is rethrown as is, so it is not
                // logged and wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Each row needs a type and a date of the commercial year, since the readjustment of a
        /// division runs from that date; amounts are whole numbers and may be negative.
        /// </summary>
        private bool ValidarDatos()
        {
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, "tipReo", "", "Debe seleccionar el tipo de reorganización."),
                new DgvColVal(DgvColVal.TipoReq.req, "fecha", "", "Debe ingresar la fecha de la reorganización.")
            };
            if (!Gen.ValidarDgv(dgv, lstVal)) return false;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                DateTime? fecha = LeerFecha(row.Cells["fecha"].Value);
                // A date that cannot be read fails here too, not only one from another year.
                if (fecha == null || fecha.Value.Year != 2022)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["fecha"].Index, "La fecha debe corresponder al año comercial 2022.");

                for (int c = 0; c < ColumnasMontos.GetLength(0); c++)
                {
                    // Thousands separators are removed before parsing, so "-1.234" is read as
                    // -1234; an empty cell is accepted.
                    string texto = Gen.GetStr(row.Cells[ColumnasMontos[c, 0]].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    if (texto != "" && !long.TryParse(texto, out monto))
                        return Gen.MsgValDgv(dgv, row.Index, dgv.Columns[ColumnasMontos[c, 0]].Index, "El monto debe ser un número entero.");
                }
            }
            return true;
        }

        private void Guardar()
        {
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // The grid holds the whole table: every stored row is deleted and the grid rows
                // are inserted again, so a row removed on screen is gone after saving.
                SqlZ.ExcQry("DELETE FROM " + Tabla);
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    SqlZ.AddPar("tipReo", Gen.GetStr(row.Cells["tipReo"].Value));
                    // ValidarDatos has already rejected rows without a readable date.
                    SqlZ.AddPar("fecha", LeerFecha(row.Cells["fecha"].Value).Value.ToString(FormatoFecha));
                    for (int c = 0; c < ColumnasMontos.GetLength(0); c++)
                        SqlZ.AddPar(ColumnasMontos[c, 0], Gen.GetNum(row.Cells[ColumnasMontos[c, 0]].Value));
                    SqlZ.Insert(Tabla);
                }

                // This runs after the inserts because the calculation reads the division rows from
                // the table, not from the grid.
                CalculoReajusteValoresDirecto();

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.MOVRRE,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.MOVRRE,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                });

                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Reads a date picked in the calendar cell, or typed or stored as dd-MM-yyyy or
        /// dd/MM/yyyy; null when it is not one.
        /// </summary>
        private static DateTime? LeerFecha(object valor)
        {
            if (valor is DateTime) return (DateTime)valor;
            DateTime fecha;
            if (DateTime.TryParseExact(Gen.GetStr(valor), new[] { FormatoFecha, "dd/MM/yyyy", "d-M-yyyy", "d/M/yyyy" },
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return null;
        }

        #endregion

        #region Calculo

        /// <summary>
        /// Rebuilds the readjustment table from the stored division rows, without the screen: each
        /// amount is readjusted by the CPI variation from the division date to the end of the
        /// taxpayer's activity, and the difference is written with the amount's own sign. FrmMenu
        /// runs this before each register calculation for 14 A and 14 G.
        /// </summary>
        public void CalculoReajusteValoresDirecto()
        {
            try
            {
                var contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
                // The type is trimmed before comparing, so padded stored values still match the
                // division code.
                var divisiones = SqlZ.ExcQry("SELECT * FROM " + Tabla + " WHERE RTRIM(LTRIM(tipReo)) = 'divisi'");

                // The readjustment table is rebuilt every time; with no division rows it ends
                // empty.
                SqlZ.ExcQry("DELETE FROM " + TablaReajustes);
                foreach (SqlRow fila in divisiones)
                {
                    // Division rows are written by Guardar in FormatoFecha, which LeerFecha reads.
                    DateTime fecha = LeerFecha(fila.GetStr("fecha")).Value;
                    decimal factor = VariacionBll.ObtenerVariacion(fecha, contrib.FechaFinActividad).SingleOrDefault().Valor;

                    for (int c = 0; c < ColumnasMontos.GetLength(0); c++)
                    {
                        long monto = fila.GetLng(ColumnasMontos[c, 0]);
                        // The readjusted amount is rounded to a whole number, away from zero,
                        // before the original is subtracted. For example, 1000 with factor 1.0345
                        // gives 1034.5, rounded to 1035, so 35 is written. The same amount
                        // negated, -1000, gives -1035 and -35, keeping the sign.
                        SqlZ.AddPar(ColumnasMontos[c, 0], (long)Math.Round(monto * factor, 0, MidpointRounding.AwayFromZero) - monto);
                    }
                    // There is one readjustment row per division row, with every amount column
                    // filled.
                    SqlZ.Insert(TablaReajustes);
                }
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

        #endregion
    }
}
