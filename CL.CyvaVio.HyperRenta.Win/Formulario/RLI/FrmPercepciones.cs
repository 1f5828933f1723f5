using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    /// <summary>
    /// Income received from other companies, one row per certificate (PercepcionesBll). Rows can
    /// also be brought from client companies kept in this program (FrmPercContribuyente), which
    /// refreshes this screen when it finishes.
    /// </summary>
    public partial class FrmPercepciones : FormBase
    {
        #region Atributos

        /// <summary>
        /// Amount columns shown, by PercepcionDto property, with their headers: every amount the
        /// Business layer reads; the Ppua amounts are worked out by AutomatizacionBll.CalculoPpua.
        /// </summary>
        private static readonly string[,] Montos =
        {
            { "AfecCredAnio", "Afecto IGC/IA con crédito" },
            { "AfecCredAnioAnt", "Afecto IGC/IA con crédito años anteriores" },
            { "AfecIdpcVol", "Afecto IGC/IA con crédito IDPC voluntario" },
            { "AfecSinCred", "Afecto IGC/IA sin crédito" },
            { "RtaEx", "Rentas exentas" },
            { "IngNoRta", "Ingresos no renta" },
            { "IngRtaPerc", "Rentas percibidas" },
            { "IngRtaAtribRap", "Rentas atribuidas RAP" },
            { "IngRtaAtribIsfut", "Rentas con ISFUT" },
            { "ExeDisDespro", "Exceso distribuciones desproporcionadas" },
            { "Ren1983AfecISFUT", "Rentas hasta el 31.12.1983 o afectas ISFUT" },
            { "RenExeIGC", "Rentas exentas de IGC" },
            { "SacNsrSinDev", "Crédito no sujeto a restitución sin dev." },
            { "SacNsrConDev", "Crédito no sujeto a restitución con dev." },
            { "NoSujetoSDDev", "Crédito no sujeto a restitución desde 2020 sin dev." },
            { "NoSujetoCDDev", "Crédito no sujeto a restitución desde 2020 con dev." },
            { "SacSrSinDev", "Crédito sujeto a restitución sin dev." },
            { "SacSrConDev", "Crédito sujeto a restitución con dev." },
            { "SacCredIpe", "Crédito IPE" },
            { "SacAnioAntSinDev", "Crédito años anteriores sin dev." },
            { "SacAnioAntConDev", "Crédito años anteriores con dev." },
            { "SacAnioAntCredIpe", "Crédito IPE años anteriores" },
            { "SacCredImpTasaAdic", "Crédito impuesto tasa adicional" },
            { "CredRX2017SujetoSDDev", "Crédito RX desde 2017 sujeto a restitución sin dev." },
            { "CredRX2017SujetoCDDev", "Crédito RX desde 2017 sujeto a restitución con dev." },
            { "CredRX2016SDDev", "Crédito RX hasta 2016 sin dev." },
            { "CredRX2016CDDev", "Crédito RX hasta 2016 con dev." },
            { "DevCapital", "Devolución de capital" }
        };

        /// <summary>
        /// Suggested credit of each source-company regime (ShrT_Configuracion, saved by
        /// FrmConfigPercep), applied to the certificates entered by hand.
        /// </summary>
        private ConfigDto _config;

        /// <summary>
        /// Ids of stored certificates removed from the grid, deleted on the next save.
        /// </summary>
        private readonly List<int> _idFilasEliminadas = new List<int>();

        #endregion

        #region Constructor

        public FrmPercepciones()
        {
            InitializeComponent();
            // The five fixed columns come first, then one amount column per Montos row, named
            // after its PercepcionDto property; RefreshGrilla, ValidarDatos and Guardar find the
            // amount cells by those names.
            dgv.Columns.AddRange(
                Gen.DgvCalCol(90, "Fecha", "Fecha", new DgvCalColTag("01-01-2022", "31-12-2022"), false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(80, "N° Certificado", "NumCertificado", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "RUT Empresa", "RutEmpresa", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvCbbCol(80, "Régimen", "TipoRegimenEmpresa", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")),
                Gen.DgvCbbCol(150, "Contabilización", "TipoContabilizacion", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")));
            // Every Montos name must be a PercepcionDto property: GetProperty returns null for any
            // other, and the reflection in RefreshGrilla and Guardar then throws.
            for (int i = 0; i < Montos.GetLength(0); i++)
                dgv.Columns.Add(Gen.DgvTxtCol(110, Montos[i, 1], Montos[i, 0], new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
        }

        #endregion

        #region Eventos

        private void FrmPercepciones_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            // The combo sources are set before the rows are loaded, so the stored regime and
            // accounting codes find their items.
            Ejecutar(() =>
            {
                ((DataGridViewComboBoxColumn)dgv.Columns["TipoRegimenEmpresa"]).DataSource =
                    ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.RegimenEmpFuente, null)
                                .Select(p => new ComboBoxItem(p.ParRegistro.GetValueOrDefault(), p.ParGlosaLarga)).ToList();
                ((DataGridViewComboBoxColumn)dgv.Columns["TipoContabilizacion"]).DataSource =
                    ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.ContaPercep, null)
                                .Select(p => new ComboBoxItem(p.ParRegistro.GetValueOrDefault(), p.ParGlosaLarga)).ToList();
                // While _config is null, CreditoSugerido returns null and no credit is suggested.
                _config = ParametroBll.ObtenerConfiguracion();
                // LimpiarFormulario also drops pending deletions, so a reload never carries
                // deletions over.
                LimpiarFormulario();
                RefreshGrilla();
                RefreshMontoCredTerm();
            });
        }

        private void btnCargarContribuyentes_Click(object sender, EventArgs e)
        {
            new FrmPercContribuyente().ShowDialog(this);
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            int i = dgv.Rows.Add();
            // Id 0 marks a row not yet stored: only such rows get credit suggestions, and removing
            // one queues no deletion.
            dgv.Rows[i].Tag = new PercepcionDto { IdContrib = Program.Contribuyente.Id };
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            var dto = row.Tag as PercepcionDto;
            // Only stored certificates are queued. They are deleted on the next save, so closing
            // without saving keeps them.
            if (dto != null && dto.Id != 0) _idFilasEliminadas.Add(dto.Id);
            dgv.Rows.RemoveAt(row.Index);
        }

        /// <summary>
        /// On a certificate entered by hand, an amount affected with credit of a company of
        /// regime A or B, once typed, takes the cursor to the credit column configured for it.
        /// </summary>
        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dgv.Rows[e.RowIndex];
            var dto = row.Tag as PercepcionDto;
            // Stored certificates and rows without a DTO get no suggestion.
            if (dto == null || dto.Id != 0) return;

            // Convert.ToInt32 turns a blank regime cell into 0.
            int? codigo = CreditoSugerido(dgv.Columns[e.ColumnIndex].Name, Convert.ToInt32(row.Cells["TipoRegimenEmpresa"].Value));
            // No jump when the line has no configured credit, the code is SinPropuesta, or the
            // typed amount is zero or less.
            if (codigo == null || codigo == (int)Constantes.ConfigPercepciones.SinPropuesta || Gen.GetNum(row.Cells[e.ColumnIndex].Value) <= 0) return;
            // The code's MapeoNodoPercepcion name must equal a grid column name; codes without a
            // column are dropped by the next check.
            string columna = ((Constantes.MapeoNodoPercepcion)codigo).ToString();
            if (!dgv.Columns.Contains(columna)) return;

            DataGridViewCell celda = row.Cells[columna];
            celda.ToolTipText = "Crédito sugerido";
            // Setting CurrentCell inside CellEndEdit is a reentrant call the grid rejects;
            // BeginInvoke moves the cursor once the edit has ended.
            BeginInvoke((Action)(() => dgv.CurrentCell = celda));
        }

        private void btnVerInforme_Click(object sender, EventArgs e)
        {
            // The report reads the row DTOs, which only Guardar fills from the cells: unsaved
            // edits do not appear, and rows added since the last save carry only IdContrib.
            var frm = new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.ImpPercepciones,
                ImpPercepciones = dgv.Rows.Cast<DataGridViewRow>().Select(r => (PercepcionDto)r.Tag).ToList()
            };
            frm.ShowDialog();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmPercepciones_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The menu keeps a reference to this screen; it is cleared when the screen closes.
            Program.FormMenu.FormPercepciones = null;
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Empties the grid and the pending deletions.
        /// </summary>
        public void LimpiarFormulario()
        {
            dgv.Rows.Clear();
            _idFilasEliminadas.Clear();
            lblCredTermGiro.Text = string.Empty;
        }

        /// <summary>
        /// Reloads the taxpayer's certificates; each row keeps its DTO so the amounts not shown
        /// are saved back unchanged.
        /// </summary>
        public void RefreshGrilla()
        {
            dgv.Rows.Clear();
            foreach (var dto in PercepcionesBll.ObtenerPercepcion(null, Program.Contribuyente.Id, null))
            {
                DataGridViewRow row = dgv.Rows[dgv.Rows.Add()];
                // The stored DTO stays on the row; Guardar writes the shown fields onto it, so
                // fields not shown go back unchanged.
                row.Tag = dto;
                row.Cells["Fecha"].Value = dto.Fecha;
                row.Cells["NumCertificado"].Value = Gen.Format(dto.NumCertificado, "numero");
                row.Cells["RutEmpresa"].Value = dto.RutEmpFormat;
                row.Cells["TipoRegimenEmpresa"].Value = dto.TipoRegimenEmpresa;
                row.Cells["TipoContabilizacion"].Value = dto.TipoContabilizacion;
                for (int i = 0; i < Montos.GetLength(0); i++)
                    row.Cells[Montos[i, 0]].Value = Gen.Format(typeof(PercepcionDto).GetProperty(Montos[i, 0]).GetValue(dto), "numero");
            }
        }

        /// <summary>
        /// Shows the tax credit received from companies that ended their business.
        /// </summary>
        public void RefreshMontoCredTerm()
        {
            var creditos = CredImpTerminoGiroBll.ObtenerCredImpTerminoGiro(Program.Contribuyente.Id);
            // A missing amount counts as 0, and with no credits both totals are 0.
            lblCredTermGiro.Text = "Crédito por término de giro: sin devolución " + Gen.Format(creditos.Sum(p => p.MontSinDev.GetValueOrDefault()), "numero") +
                                   " / con devolución " + Gen.Format(creditos.Sum(p => p.MontConDev.GetValueOrDefault()), "numero");
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Code of the credit suggested for an amount affected with credit (from 01.01.2017, up to
        /// 31.12.2016, IDPC voluntario) of a company of regime A or B; null for any other.
        /// </summary>
        private int? CreditoSugerido(string columna, int regimen)
        {
            bool regA = regimen == (int)TipoRegimenUsuario.RegimenGeneralVenta;
            // && binds tighter than ||: null is returned when _config is null or the regime is
            // neither A nor B.
            if (_config == null || !regA && regimen != (int)TipoRegimenUsuario.RegimenGeneralRenta) return null;
            switch (columna)
            {
                case "AfecCredAnio": return regA ? _config.CredContar01EmpFueRegA : _config.CredContar01EmpFueRegB;
                case "AfecCredAnioAnt": return regA ? _config.CredHasta31EmpFueRegA : _config.CredHasta31EmpFueRegB;
                case "AfecIdpcVol": return regA ? _config.CredPagVolEmpFueRegA : _config.CredPagVolEmpFueRegB;
                default: return null;
            }
        }

        private static DateTime? LeerFecha(object valor)
        {
            // A calendar edit can leave a DateTime in the cell. Typed text is read day first, with
            // '-' or '/' and with or without leading zeros, so "5-3-2022" is 5 March 2022. Any
            // other text gives null.
            if (valor is DateTime) return (DateTime)valor;
            DateTime fecha;
            if (DateTime.TryParseExact(Gen.GetStr(valor), new[] { "dd-MM-yyyy", "dd/MM/yyyy", "d-M-yyyy", "d/M/yyyy" },
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return null;
        }

        /// <summary>
        /// Each certificate needs its date in the commercial year, a number, the company's valid
        /// RUT and its regime, and is entered once per company; amounts are whole and not
        /// negative.
        /// </summary>
        private bool ValidarDatos()
        {
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, "Fecha", "", "Debe ingresar la fecha de la percepción."),
                new DgvColVal(DgvColVal.TipoReq.rut, "RutEmpresa", "El RUT de la empresa no es válido."),
                new DgvColVal(DgvColVal.TipoReq.req, "TipoRegimenEmpresa", "", "Debe seleccionar el régimen de la empresa.")
            };
            // The generic checks (date present, valid RUT, regime chosen) run first; the loop
            // checks what they don't.
            if (!Gen.ValidarDgv(dgv, lstVal)) return false;

            var certificados = new HashSet<string>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                DateTime? fecha = LeerFecha(row.Cells["Fecha"].Value);
                // The year is fixed at 2022, the same range the calendar column gets in the
                // constructor.
                if (fecha == null || fecha.Value.Year != 2022)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Fecha"].Index, "La fecha debe corresponder al año comercial 2022.");
                if (Gen.GetNum(row.Cells["NumCertificado"].Value) <= 0)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["NumCertificado"].Index, "Debe ingresar el número de certificado.");
                // The key is RUT plus certificate number: certificate 15 twice for one company
                // fails on the second row, while number 15 for another RUT passes.
                if (!certificados.Add(Gen.FormatRut(row.Cells["RutEmpresa"].Value) + "/" + Gen.GetNum(row.Cells["NumCertificado"].Value)))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["NumCertificado"].Index, "El certificado ya fue ingresado para esa empresa.");

                for (int i = 0; i < Montos.GetLength(0); i++)
                {
                    // Separators are removed, so "1.250.000" parses as 1250000. A blank cell
                    // passes and is saved as null; "-5" fails.
                    string texto = Gen.GetStr(row.Cells[Montos[i, 0]].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    if (texto != "" && (!long.TryParse(texto, out monto) || monto < 0))
                        return Gen.MsgValDgv(dgv, row.Index, dgv.Columns[Montos[i, 0]].Index, "El monto debe ser un número entero positivo.");
                }
            }
            return true;
        }

        private void Guardar()
        {
            // EndEdit commits the cell being typed, so validation and saving see its value.
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                var lst = new List<PercepcionDto>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // The row's DTO is reused, so its Id and the fields not in the grid go back as
                    // they were.
                    var dto = row.Tag as PercepcionDto ?? new PercepcionDto();
                    // The RUT is reduced to body and check digit: "12.345.678-k" becomes
                    // "12345678K", body 12345678 and DvEmpresa "K". This relies on ValidarDatos
                    // having accepted the RUT.
                    string rut = Gen.GetStr(row.Cells["RutEmpresa"].Value).ToUpper().Replace(".", "").Replace("-", "");
                    dto.IdContrib = Program.Contribuyente.Id;
                    // Dates that don't parse were rejected by ValidarDatos, so Value is present
                    // here.
                    dto.Fecha = LeerFecha(row.Cells["Fecha"].Value).Value;
                    dto.NumCertificado = Gen.GetNum(row.Cells["NumCertificado"].Value);
                    dto.RutEmpresa = Convert.ToInt32(rut.Substring(0, rut.Length - 1));
                    dto.DvEmpresa = rut.Substring(rut.Length - 1);
                    dto.TipoRegimenEmpresa = Convert.ToInt32(row.Cells["TipoRegimenEmpresa"].Value);
                    // Accounting is optional; a blank cell is stored as null.
                    dto.TipoContabilizacion = row.Cells["TipoContabilizacion"].Value == null ? (int?)null : Convert.ToInt32(row.Cells["TipoContabilizacion"].Value);
                    for (int i = 0; i < Montos.GetLength(0); i++)
                    {
                        string texto = Gen.GetStr(row.Cells[Montos[i, 0]].Value);
                        // A blank amount is stored as null, not 0, keeping "not entered" apart
                        // from zero.
                        typeof(PercepcionDto).GetProperty(Montos[i, 0]).SetValue(dto, texto == "" ? (long?)null : Gen.GetNum(texto));
                    }
                    lst.Add(dto);
                }

                // If a deletion or the save throws, LimpiarFormulario is never reached and the
                // pending ids stay queued.
                foreach (int id in _idFilasEliminadas)
                    PercepcionesBll.EliminarPercepcion(id, Program.Contribuyente.Id);
                PercepcionesBll.GuardarPercepcion(lst, Program.Contribuyente.Id);

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.RLI,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.RLI_PERCEPCIONES,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                });

                // The reload puts the stored DTOs, with their Ids, back on the rows. Recalculation
                // and the RLI reload follow the save so they read the new certificates.
                LimpiarFormulario();
                RefreshGrilla();
                RefreshMontoCredTerm();
                Automatizacion.ActualizacionGeneral();
                Program.FormMenu.ReloadRli(this);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
