/*
 * Lets the user edit three linked sets of data for the current taxpayer: the dividends distributed
 * in the year, how each dividend is split among shareholders, and loans and executions of pledged
 * goods. Dividend rows live in a binding list, and showing a row's split fills the second grid
 * with the same objects held in that row's ListaDividendoAccionista, so edits there flow straight
 * into the dividend. Amount columns derive each other: per-share amount times shares gives the
 * historical total, and the historical total gives an updated amount through MontoActualizadoIPC.
 * Rounding leftovers are then pushed into a single shareholder. Flag properties keep handlers from
 * running during programmatic loading and rebinding, and each save validates every cell, persists
 * with queued deletions, writes an audit record and reloads from what the business layer returned.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones
{
    public partial class FrmDistDividendo : Extension.FormPanel
    {
        #region Declaración De Variables

        /// <summary>
        /// Rows of the dividend grid. Each DTO carries its own ListaDividendoAccionista, which must
        /// not be null because several handlers call Any() on it; BtnNuevo_Click and ProcessCmdKey
        /// create it empty for new rows.
        /// </summary>
        private BindingList<DividendoGeneralDto> _dsDistDividendo { get; set; }
        /// <summary>
        /// Rows shown in the shareholder grid for the selected dividend. LimpiaGrillaDivAccionista
        /// replaces it with a new empty list, and ShowGrillaDivAccionista fills it with the very
        /// objects in the dividend's ListaDividendoAccionista, so changing a row here changes that
        /// list too.
        /// </summary>
        private BindingList<DividendoAccionistaDto> _dsDivAcc { get; set; }        
        /// <summary>
        /// Rows of the pledged-goods grid. LimpiarBienes creates it empty, and CargaGrillaBienes,
        /// the new-row actions and GuardarBienes fill it.
        /// </summary>
        private BindingList<EjecucionBienesDto> _dsEjecBienes { get; set; }
        /// <summary>
        /// Gate for the dividend grid's validating and value-changed handlers. It starts false, so
        /// the binding done during Load runs none of the derived-amount logic;
        /// FrmDistDividendo_Shown turns it on.
        /// </summary>
        private bool _habilitaValidacion { get; set; }
        /// <summary>
        /// Gate for the shareholder grid's handlers. It is turned on in FrmDistDividendo_Shown and
        /// again whenever ShowGrillaDivAccionista loads a split.
        /// </summary>
        private bool _habilitaValidacionAcc { get; set; }
        /// <summary>
        /// Gate for the pledged-goods handlers. CargaGrillaBienes turns it off while loading and
        /// back on in its finally block, so it is already on before Shown sets it.
        /// </summary>
        private bool _habilitaValidacionBienes { get; set; }
        /// <summary>
        /// Ids of saved dividends that were removed from the grid. They are sent with the next save
        /// so the business layer can delete them, and the list is then cleared. Rows with Id 0 were
        /// never saved and are not queued.
        /// </summary>
        private List<int> _idFilasEliminadas { get; set; }        
        /// <summary>
        /// The same deletion queue for pledged-goods rows. It is also filled when the whole section
        /// is switched off in chkEjecBienes_CheckedChanged.
        /// </summary>
        private List<int> _idFilasEliminadasBienes { get; set; }


        #endregion

        #region Constructor

        public FrmDistDividendo()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos del Form

        /// <summary>
        /// Wires error handling and column colours and empties both sections. It then loads data
        /// only for certain taxpayer types and, for those types, decides whether the import button
        /// and the footnote are shown. Limpiar and LimpiarBienes must run first because they create
        /// the binding lists that CargaGrilla and CargaGrillaBienes add to.
        /// </summary>
        private void FrmDistDividendo_Load(object sender, EventArgs e)
        {
            // One handler serves all three grids. While a DataError handler is attached, a value
            // the grid can't convert does not raise the grid's default error dialog.
            dgDistDividendo.DataError += Dgrid_DataError;
            dgDistAccionista.DataError += Dgrid_DataError;
            dgEjecBienes.DataError += Dgrid_DataError;

            // Light gray marks columns the user can't type into, because they are read-only or are
            // filled by lookups and calculations.
            montoActDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            totAccionesDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            rutAccFormatDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            nombreAccDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            CantAccionesDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            montoActDataGridViewTextBoxColumn1.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            nombreDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            fechaDataGridViewTextBoxColumn1.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

            #region Limpia

            Limpiar();
            LimpiarBienes();

            #endregion

            #region Llena Grilla Distribucion dividendos

            // Grids load only when IdTipoContrib is 5, 2, 4 or 9: the first clause is true for 5,
            // 2 and 4, and the second adds 9. Any other type disables all sections and returns,
            // which also skips the import and footnote logic below.
            if (!(Program.Contribuyente.TipoContrib.IdTipoContrib != 5 &&
                  Program.Contribuyente.TipoContrib.IdTipoContrib != 2 &&
                  Program.Contribuyente.TipoContrib.IdTipoContrib != 4) ||
                (Program.Contribuyente.TipoContrib.IdTipoContrib == 9))
            {
                CargaGrilla();
                CargaGrillaBienes();
            }
            else
            {
                DeshabilitarDividendo();
                return;
            }

            #endregion

            #region Logica de botom Importar

            // Non-short-circuit & over three negations hides the button unless the type is 5, 2 or
            // 4. For type 9 the grids load but the import stays hidden.
            if (!(Program.Contribuyente.TipoContrib.IdTipoContrib == 5) &
                !(Program.Contribuyente.TipoContrib.IdTipoContrib == 2) &
                !(Program.Contribuyente.TipoContrib.IdTipoContrib == 4))
            {
                cmdImportar.Visible = false;
            }

            #endregion

            #region Mostrar Nota al pie

            // The footnote label starts hidden in the designer. It appears when the regime passes
            // the In check against "14 A", "14 G" and "14 D3" and the type is neither 6 nor 10.
            if ((VarGlobal.TipoRegimenContribuyente.In("14 A","14 G","14 D3")))
            {
                if (!(Program.Contribuyente.TipoContrib.IdTipoContrib == 6) &
                    !(Program.Contribuyente.TipoContrib.IdTipoContrib == 10))
                {
                    label2.Visible = true;
                }
            }            

            #endregion
        }

        /// <summary>
        /// The exception is read into a local and nothing else is done with it; attaching the
        /// handler is what keeps the grid's default dialog from appearing.
        /// </summary>
        private void Dgrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Exception exception = e.Exception;
        }

        /// <summary>
        /// Runs after Load has bound the data. Clearing the selection and current cell leaves no
        /// dividend row active, and the shareholder grid is emptied to match. The three validation
        /// gates are switched on only afterwards, so this clearing triggers none of the cell
        /// handlers.
        /// </summary>
        private void FrmDistDividendo_Shown(object sender, EventArgs e)
        {
            #region Logica de seleccion

            dgDistDividendo.ClearSelection();
            dgDistDividendo.CurrentCell = null;
            LimpiaGrillaDivAccionista();

            _habilitaValidacion = true;
            _habilitaValidacionAcc = true;
            _habilitaValidacionBienes = true;

            #endregion
        }

        #endregion

        #region Eventos de botones

        /// <summary>
        /// Asks for confirmation with the shared delete message before removing the current
        /// dividend row. Nothing happens when there is no current row.
        /// </summary>
        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            if (dgDistDividendo.CurrentRow == null) return;

            #region Confirmar eliminar

            System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(
                GlobalResources.ResourceSelnoRix.MsgEliminarConfirm, @"Advertencia", System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning);
            if (dialogResult != System.Windows.Forms.DialogResult.Yes) return;
            EliminarFilaSelected();

            #endregion
        }

        /// <summary>
        /// A new row gets an empty shareholder list, so code that calls Any() on
        /// ListaDividendoAccionista works before any split exists. The row exists only in memory
        /// until Guardar runs.
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            #region Añadir Registro a la Grilla

            var registro = new DividendoGeneralDto();
            registro.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
            _dsDistDividendo.Add(registro);

            #endregion

            #region Refrescar Grilla

            dgDistDividendo.DataSource = _dsDistDividendo;
            dgDistDividendo.Refresh();

            #endregion
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// The same confirmation flow as BtnEliminar_Click, for the pledged-goods grid.
        /// </summary>
        private void BtnEliminarBienes_Click(object sender, System.EventArgs e)
        {
            if (dgEjecBienes.CurrentRow == null) return;

            #region Confirmar eliminar

            System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(
                GlobalResources.ResourceSelnoRix.MsgEliminarConfirm, @"Advertencia", System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning);
            if (dialogResult != System.Windows.Forms.DialogResult.Yes) return;
            EliminarFilaSelectedBienes();

            #endregion
        }

        /// <summary>
        /// New pledged-goods rows start with a fixed default date, because this grid's date column
        /// is read-only and can't be typed into.
        /// </summary>
        private void BtnNuevoBienes_Click(object sender, System.EventArgs e)
        {
            #region Añadir Registro a la Grilla

            var registro = new EjecucionBienesDto { Fecha = new DateTime(2022, 12, 31) };
            _dsEjecBienes.Add(registro);

            #endregion

            #region Refrescar Grilla

            dgEjecBienes.DataSource = _dsEjecBienes;
            dgEjecBienes.Refresh();

            #endregion
        }

        private void BtnGuardarBienes_Click(object sender, System.EventArgs e)
        {
            GuardarBienes();
        }


        #endregion

        #region Eventos Grilla Distribucioin dividendos

        /// <summary>
        /// Restricts keystrokes in the editing text box according to the column's value type. The
        /// grid reuses one editing control per cell type, so both handlers are removed first;
        /// otherwise a handler added for a numeric cell would stay attached while a text cell is
        /// edited, or would be added twice. Matching on type names makes nullable columns count
        /// too, since the full name of Nullable&lt;long&gt; contains "Int64".
        /// </summary>
        private void dgDistDividendo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int colIndex = dgDistDividendo.CurrentCell.ColumnIndex;
            string valueType = dgDistDividendo.Columns[colIndex].ValueType.FullName;

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloNumero_KeyPress;
            if (valueType.Contains(typeof(int).Name) || valueType.Contains(typeof(long).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloNumero_KeyPress;
            }

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            if (valueType.Contains(typeof(decimal).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            }
        }

        /// <summary>
        /// Cancels the edit when Program.EventosComunes.ValidaCelda_TipoDato rejects the typed text
        /// for the column's value type. Cancelling keeps focus in the cell until the text is
        /// corrected or the edit is abandoned.
        /// </summary>
        private void dgDistDividendo_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            if (!_habilitaValidacion) return;
            int rowIndex = e.RowIndex;

            var valueNew = e.FormattedValue.ToString();

            string valueType = dgDistDividendo.Columns[colIndex].ValueType.FullName;
            bool validaTipoDato = Program.EventosComunes.ValidaCelda_TipoDato(valueType, valueNew);
            if (!validaTipoDato) e.Cancel = true;
        }

        /// <summary>
        /// After a cell is accepted, checks business rules with ValidaCelda and shows the first
        /// failure as a warning; unlike CellValidating, it does not block leaving the cell. It runs
        /// only once the user has entered the grid, so rebinding after a save produces no messages.
        /// </summary>
        private void dgDistDividendo_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion) return;
            if (!_habilitaRowEnter) return;

            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            var dataRow = (DividendoGeneralDto)dgDistDividendo.Rows[rowIndex].DataBoundItem;
            ErrorDto errorDto = ValidaCelda(rowIndex, colIndex, dataRow);
            if (errorDto != null)
            {
                System.Windows.Forms.MessageBox.Show(this, errorDto.Descripcion, @"Advertencia",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// True once the dividend grid has received focus. It gates CellValidated and RowEnter, and
        /// while it is false DataBindingComplete clears the selection; Guardar and CargaArchivo
        /// reset it before they rebind.
        /// </summary>
        private bool _habilitaRowEnter { get; set; }
        private void dgDistDividendo_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnter = true;
        }

        /// <summary>
        /// Pressing Enter on the last cell of the last row of either editable grid appends a blank
        /// row instead of the default Enter behaviour. Returning true consumes the key; every other
        /// key falls through to the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (dgDistDividendo.ContainsFocus && keyData == Keys.Return && dgDistDividendo.CurrentCell != null)
                {
                    int rowIndex = dgDistDividendo.CurrentCell.RowIndex;
                    int colIndex = dgDistDividendo.CurrentCell.ColumnIndex;

                    // Example: with 3 rows and 9 columns, including the hidden Id, only row 2,
                    // column 8 (the ISFUT check box) triggers the append.
                    if (rowIndex == (dgDistDividendo.RowCount - 1) && colIndex == (dgDistDividendo.Columns.Count - 1))
                    {
                        #region Añadir Registro a la Grilla

                        var registro = new DividendoGeneralDto();
                        registro.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                        _dsDistDividendo.Add(registro);

                        #endregion

                        #region Refrescar Grilla

                        dgDistDividendo.DataSource = _dsDistDividendo;
                        dgDistDividendo.Refresh();

                        #endregion

                        // Queues a Tab so the current cell moves on once the new row is bound. The
                        // Enter itself was consumed and never reaches the grid.
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                        return true;
                    }
                }
                else
                {
                    if (dgEjecBienes.ContainsFocus && keyData == Keys.Return && dgEjecBienes.CurrentCell != null)
                    {
                        int rowIndex = dgEjecBienes.CurrentCell.RowIndex;
                        int colIndex = dgEjecBienes.CurrentCell.ColumnIndex;

                        if (rowIndex == (dgEjecBienes.RowCount - 1) && colIndex == (dgEjecBienes.Columns.Count - 1))
                        {
                            #region Añadir Registro a la Grilla

                            // The same fixed default date as BtnNuevoBienes_Click.
                            var registro = new EjecucionBienesDto { Fecha = new DateTime(2022, 12, 31) };
                            _dsEjecBienes.Add(registro);

                            #endregion

                            #region Refrescar Grilla

                            dgEjecBienes.DataSource = _dsEjecBienes;
                            dgEjecBienes.Refresh();

                            #endregion

                            System.Windows.Forms.SendKeys.Send("{TAB}");
                            return true;
                        }
                    }
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }

        }

        /// <summary>
        /// Keeps the row's derived columns consistent when the date, the per-share amount or the
        /// global historical amount changes. It then rebuilds the shareholder split from scratch,
        /// because any of these changes makes the old split stale. Each branch ends with
        /// GuardarCambiosGrillaDivAcc, which reconciles the new split and may ask the user about
        /// differences.
        /// </summary>
        private void dgDistDividendo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion) return;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            #region Logica de interaccion entre Columnas

            var row0 = (DividendoGeneralDto)dgDistDividendo.Rows[rowIndex].DataBoundItem;
            long monto;
            decimal coef;
            // Date branch: the updated amount depends on the date, so it is recomputed first, and
            // then the share count is looked up as of the new date.
            if (colIndex == fechaDataGridViewTextBoxColumn.Index)
            {
                #region Calcula Monto Actualizado

                // FuncionesFormulario.MontoActualizadoIPC takes the date and the historical global
                // amount; the cast truncates its result to long.
                monto = (long)FuncionesFormulario.MontoActualizadoIPC(row0.Fecha, row0.MontoGlbHist);
                row0.MontoAct = monto;
                dgDistDividendo.Refresh();

                #endregion

                #region Actualiza RefreshMontoTotal

                RefreshMontoTotal();

                #endregion

                #region Obtien valor acciones en fecha ingresada

                // Without a date the total share count keeps its previous value.
                if (row0.Fecha != null)
                {
                    long totAcciones =
                        CompSocietBll.ObtenerAccionesByFecha(Program.Contribuyente.Id, (DateTime)row0.Fecha);
                    row0.TotAcciones = totAcciones;
                    dgDistDividendo.Refresh();
                }

                #endregion

                #region Limpia Grilla Accionistas

                // Discarding the list makes ShowGrillaDivAccionista generate an automatic split,
                // since it generates only when the list is empty. Reassigning the binding source's
                // data source makes the dividend grid reread its rows.
                row0.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                dsDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();
                LimpiaGrillaDivAccionista();

                #endregion

                #region Muestra Grilla Accionistas

                ShowGrillaDivAccionista(row0);

                #endregion

                #region Guarda los cambios de la grilla Socio Acc.

                GuardarCambiosGrillaDivAcc(rowIndex);

                #endregion
            }

            // Per-share branch: global historical amount = total shares × per-share amount,
            // rounded half away from zero to whole units. Example: 1,001 shares × 12.5 = 12,512.5,
            // stored as 12,513. If either value is missing nothing is recalculated, but the split
            // is still rebuilt.
            if (colIndex == montoAccionesDataGridViewTextBoxColumn.Index)
            {
                #region Si cambia el Monto por Acción calcula el Monto Global Histórico y el Monto Actualizado

                if (row0.MontoAcciones != null && row0.TotAcciones != null)
                {
                    decimal monTotDivHist = Convert.ToDecimal(row0.TotAcciones) * (decimal)row0.MontoAcciones;
                    monTotDivHist = Math.Round(monTotDivHist, 0, MidpointRounding.AwayFromZero);
                    row0.MontoGlbHist = Convert.ToInt64(monTotDivHist);
                    dgDistDividendo.Refresh();

                    monto = (long)FuncionesFormulario.MontoActualizadoIPC(row0.Fecha, row0.MontoGlbHist);
                    row0.MontoAct = monto;
                    dgDistDividendo.Refresh();

                    RefreshMontoTotal();
                }

                #endregion

                #region Limpia Grilla Accionistas

                row0.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                dsDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();
                LimpiaGrillaDivAccionista();

                #endregion

                #region Muestra Grilla Accionistas

                ShowGrillaDivAccionista(row0);

                #endregion

                #region Guarda los cambios de la grilla Socio Acc.

                GuardarCambiosGrillaDivAcc(rowIndex);

                #endregion
            }

            // The global branch works in the other direction: per-share amount = global amount ÷
            // shares, rounded to 4 decimals. Example: 1,000,000 over 3 shares gives 333,333.3333.
            // Zero shares give a per-share amount of 0 instead of a division.
            if (colIndex == montoGlbHistDataGridViewTextBoxColumn.Index)
            {
                #region Calculo si los montos por acción cambian según Monto Global Historico

                if (row0.MontoGlbHist != null && row0.TotAcciones != null)
                {
                    if (row0.TotAcciones == 0)
                    {
                        row0.MontoAcciones = 0;
                        dgDistDividendo.Refresh();
                    }
                    else
                    {
                        decimal montoHistGlb = Convert.ToDecimal((long)row0.MontoGlbHist);
                        decimal totAcciones = Convert.ToDecimal((long)row0.TotAcciones);
                        coef = montoHistGlb/totAcciones;

                        coef = Math.Round(coef, 4, MidpointRounding.AwayFromZero);
                        row0.MontoAcciones = coef;
                        dgDistDividendo.Refresh();
                    }
                }

                #endregion

                #region Calcula Monto Actualizado

                // Runs even when the per-share step was skipped, because the updated amount
                // depends only on the date and the global amount.
                monto = (long)FuncionesFormulario.MontoActualizadoIPC(row0.Fecha, row0.MontoGlbHist);
                row0.MontoAct = monto;
                dgDistDividendo.Refresh();

                #endregion

                #region Actualiza RefreshMontoTotal

                RefreshMontoTotal();

                #endregion                

                #region Limpia Grilla Accionistas

                row0.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                dsDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();
                LimpiaGrillaDivAccionista();

                #endregion

                #region Muestra Grilla Accionistas

                ShowGrillaDivAccionista(row0);

                #endregion

                #region Guarda los cambios de la grilla Socio Acc.

                GuardarCambiosGrillaDivAcc(rowIndex);

                #endregion
            }

            #endregion            
        }

        /// <summary>
        /// Shows the stored split when the entered row has one, and otherwise empties the
        /// shareholder grid. Unlike the value-changed path, entering a row never generates a split.
        /// It is ignored until the user has focused the grid.
        /// </summary>
        private void dgDistDividendo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            #region Muestra Grilla Accionistas

            if (!_habilitaValidacion) return;
            if (!_habilitaRowEnter) return;
            int rowIndex = e.RowIndex;
            var dataSelected = (DividendoGeneralDto)dgDistDividendo.Rows[rowIndex].DataBoundItem;

            if (dataSelected.ListaDividendoAccionista.Any())
            {
                ShowGrillaDivAccionista(dataSelected);
            }
            else
            {
                LimpiaGrillaDivAccionista();
            }

            #endregion



        }

        /// <summary>
        /// Only while _habilitaRowEnter is false (initial load and after a save) does rebinding
        /// leave no current cell; once the user works in the grid, rebinding keeps the user's
        /// position.
        /// </summary>
        private void dgDistDividendo_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_habilitaRowEnter) return;

            #region Logica de seleccion

            dgDistDividendo.ClearSelection();
            dgDistDividendo.CurrentCell = null;

            #endregion
        }

        #endregion

        #region Metodos

        #region Dividendos

        /// <summary>
        /// Used for taxpayer types that don't record dividends. Unchecking chkEjecBienes also runs
        /// its CheckedChanged handler.
        /// </summary>
        private void DeshabilitarDividendo()
        {
            groupBox2.Enabled = false;
            groupBox1.Enabled = false;
            chkManual.Checked = false;
            gbBienes.Enabled = false;
            chkEjecBienes.Checked = false;
            chkEjecBienes.Enabled = false;
        }

        /// <summary>
        /// Resets the dividend section: a new empty binding list, an empty deletion queue, blank
        /// totals and an empty shareholder grid.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                #region Limpiar

                dgDistDividendo.ClearSelection();
                dgDistDividendo.Rows.Clear();
                dgDistDividendo.Refresh();

                #endregion

                #region Creando datasource

                _dsDistDividendo = new BindingList<DividendoGeneralDto>();

                #endregion

                dgDistDividendo.DataSource = _dsDistDividendo;

                _idFilasEliminadas = new List<int>();

                lblTotMontoAct.Text = string.Empty;
                lblTotMontoHist.Text = string.Empty;

                LimpiaGrillaDivAccionista();

                dgDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();

            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged under the WIN policy and rethrown as
                // SelnoRixException with the generic message. A SelnoRixException passes through
                // unchanged; the same pattern is used throughout the form.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Removes the current row from the binding list by position, so it relies on the grid
        /// showing rows in list order. A saved row has its Id queued, and its database record is
        /// removed only on the next Guardar.
        /// </summary>
        private void EliminarFilaSelected()
        {
            try
            {

                #region Validacion

                if (!_dsDistDividendo.Any()) return;
                if (dgDistDividendo.CurrentRow == null) return;

                #endregion

                #region Obtiene el dato y lo elimina de la grilla

                int rowIndex = dgDistDividendo.CurrentCell.RowIndex;
                var dataRow = _dsDistDividendo[rowIndex];
                if (dataRow.Id != 0) _idFilasEliminadas.Add(dataRow.Id); // Guardo id's en lista para eliminar de la BD
                _dsDistDividendo.Remove(dataRow);

                dgDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();
                #endregion

                dgDistDividendo.Refresh();
                RefreshMontoTotal();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Computes the totals shown under the dividend grid. Nullable sums skip null values, so
        /// blank amounts count as zero, and an empty list shows 0.
        /// </summary>
        private void RefreshMontoTotal()
        {
            var data = _dsDistDividendo.ToList();
            long totMontoHist = 0;
            long totMontoAct = 0;

            if (data.Any())
            {
                totMontoHist = data.Sum(p => p.MontoGlbHist) ?? 0;
                totMontoAct = data.Sum(p => p.MontoAct) ?? 0;
            }

            lblTotMontoHist.Text = totMontoHist.ToString("N0");
            lblTotMontoAct.Text = totMontoAct.ToString("N0");
        }

        /// <summary>
        /// Checks one cell of a dividend row and returns the first failure as an ErrorDto with a
        /// 1-based row number, colouring the cell pink; null means the cell is valid. Read-only
        /// cells, including every cell of a read-only column, are skipped, so calculated columns
        /// are never flagged. It is used after each cell edit and for every cell on save.
        /// </summary>
        private ErrorDto ValidaCelda(int rowIndex, int columnIndex, DividendoGeneralDto dataRow)
        {
            if (dgDistDividendo.Rows[rowIndex].Cells[columnIndex].ReadOnly) return null; // Si celdas es ReadOnly == True, No se valida

            string headerText = dgDistDividendo.Columns[columnIndex].HeaderText;
            // Resetting to white first removes the pink left by an earlier failure once the value
            // has been fixed.
            dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;

            if (columnIndex == fechaDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.Fecha == null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }
            }

            if (columnIndex == numeroDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.Numero == null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                if (dataRow.Numero != null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;

                    #region Valida solo por numero no nulo

                    // The row being checked is itself in the list, so a count above 1 means
                    // another row has the same number.
                    var listaDividendo = _dsDistDividendo.ToList();
                    var listaDividendoFiltrada = listaDividendo.Where(p => p.Numero != null).ToList();

                    var numeroCount = listaDividendoFiltrada.Where(p => p.Numero == dataRow.Numero).Count();
                    if (numeroCount > 1)
                    {
                        dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                        return new ErrorDto(columnIndex, rowIndex + 1,
                            string.Format(GlobalResources.ResourceSelnoRix.MsgValorDupligadoGen, headerText));
                    }

                    #endregion
                }
            }

            if (columnIndex == serieDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.Serie == null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                if (dataRow.Serie != null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;

                    #region Valida solo por serie no nula

                    // Series are compared without regard to case through ToUpper: "a" and "A"
                    // count as duplicates, and both rows are flagged when each one is validated.
                    var listaDatos = _dsDistDividendo.ToList();
                    var listaRegistros = listaDatos.Where(p => p.Serie != null).ToList();

                    var serieCount = listaRegistros.Where(p => p.Serie.ToUpper().Equals(dataRow.Serie.ToUpper())).Count();
                    if (serieCount > 1)
                    {
                        dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                        return new ErrorDto(columnIndex, rowIndex + 1,
                            string.Format(GlobalResources.ResourceSelnoRix.MsgValorDupligadoGen, headerText));
                    }

                    #endregion
                }
            }

            if (columnIndex == montoAccionesDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.MontoAcciones == null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                // Zero is rejected separately from a blank value, with the minimum-amount message;
                // the global amount below follows the same rule.
                if (dataRow.MontoAcciones == 0)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorMontoMinimo);
                }
            }

            if (columnIndex == montoGlbHistDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.MontoGlbHist == null)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                if (dataRow.MontoGlbHist == 0)
                {
                    dgDistDividendo.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorMontoMinimo);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the taxpayer's saved dividends into the list that Limpiar created, binds it and
        /// shows the totals. An empty result leaves the grid empty.
        /// </summary>
        private void CargaGrilla()
        {
            try
            {
                var lista = DistribucionDividendoBll.ObtenerDistribucionDividendo(Program.Contribuyente.Id);

                if (lista.Any())
                {
                    foreach (DividendoGeneralDto variable in lista)
                    {
                        _dsDistDividendo.Add(variable);
                    }
                }
                else
                {

                }

                dgDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();

                RefreshMontoTotal();

            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Saves the whole dividend grid in this order: validate every cell, require a split for
        /// each dividend, confirm, let the menu close the active distribution form, persist, write
        /// the audit record, then reload the grid from what the business layer returned.
        /// </summary>
        private void Guardar()
        {
            try
            {
                // Moving focus to the button ends any edit in progress, so the bound DTOs hold the
                // typed value before they are read.
                BtnGuardar.Focus();

                var data = _dsDistDividendo.ToList();
                int cantidadData = data.Count;

                #region Valida campos obligatorios


                var listaErrorDto = new List<ErrorDto>();
                int totalFilas = dgDistDividendo.RowCount;
                int totalColumnas = dgDistDividendo.ColumnCount;

                for (int i = 0; i < totalFilas; i++)
                {
                    var row = (DividendoGeneralDto)dgDistDividendo.Rows[i].DataBoundItem;
                    for (int j = 0; j < totalColumnas; j++)
                    {
                        var errorDto = ValidaCelda(i, j, row);
                        // Keeps one error per column-and-row pair for the error list dialog.
                        if (errorDto != null && !listaErrorDto.Where(p => p.Columna == errorDto.Columna && p.Fila == errorDto.Fila).Any())
                            listaErrorDto.Add(errorDto);
                    }
                }

                if (listaErrorDto.Count() > 0)
                {
                    var formErrorGrilla = new FrmListaErrorGrilla();
                    formErrorGrilla.ListErrorDto = listaErrorDto.ToList();
                    formErrorGrilla.ShowRefreshGrilla();
                    formErrorGrilla.ShowDialog();
                    return;
                }

                #endregion

                #region Chequea que grilla de socios accionistas tenga datos

                // A dividend without shareholders can't be saved; the first one found stops the
                // save with a warning.
                foreach (var item in data)
                {
                    if (!item.ListaDividendoAccionista.Any())
                    {
                        MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgDivNoAcc, @"Advertencia", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                }

                #endregion

                #region Messagebox confirmacion

                System.Windows.Forms.DialogResult dialogResult = MessageBox.Show(
                GlobalResources.ResourceSelnoRix.MsgGuardarCambios, @"Advertencia", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
                if (dialogResult != System.Windows.Forms.DialogResult.Yes) return;

                // Saving stops if FormMenu.CierraFormularioActivos returns false for the
                // distribution form.
                bool cerrado = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormDistribucionEmpresa, true);
                if (!cerrado) return;

                #endregion

                #region Logica guardar

                // Unsaved rows have Id 0, so a zero sum means nothing was saved before and the
                // audit records an insert. Example: Ids 0 and 17 sum to 17, which is recorded as a
                // modification.
                bool esInsert = data.Sum(p => p.Id) == 0 ? true : false;

                // The returned list replaces the rows in memory. The deletion queue is sent along
                // with it and cleared afterwards.
                data = DistribucionDividendoBll.GuardarDistribucionDividendo(Program.Contribuyente.Id, data, _idFilasEliminadas);

                var auditoriaDto = new AuditoriaDto();
                int tipoModulo = (int)Enumerador.ModuloSistema.Distribuciones;
                auditoriaDto.TipoModulo = tipoModulo;
                int tipoFuncionalidad = (int)Enumerador.FuncionalidadSistema.DividendoDistribuidoDuranteElAño;
                auditoriaDto.TipoFuncionalidad = tipoFuncionalidad;
                int tipoAccion = esInsert ? (int)Enumerador.Accion.Agregar : (int)Enumerador.Accion.Modificar;
                auditoriaDto.TipoAccion = tipoAccion;
                auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;
                auditoriaDto.NodoDescripcion = null;

                AuditoriaBll.GuardarAuditoria(auditoriaDto);

                _dsDistDividendo.Clear();
                _idFilasEliminadas.Clear();
                // Resetting this flag makes the rebinding below leave no current row and keeps
                // RowEnter from reopening a split until the user enters the grid again.
                _habilitaRowEnter = false;
                foreach (var dto in data)
                {
                    _dsDistDividendo.Add(dto);
                }
                dgDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();

                LimpiaGrillaDivAccionista();

                // After the save, Automatizacion.ActualizacionGeneral runs and the menu reloads
                // the distribution form through ReloadRli.
                Automatizacion.ActualizacionGeneral();
                Program.FormMenu.ReloadRli(Program.FormMenu.FormDistribucionEmpresa);

                MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgGuardarExito, @"Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);

                #endregion
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }
        #endregion

        #region Dividendos accionistas

        /// <summary>
        /// The same keystroke filtering as in the dividend grid, applied to the shareholder grid's
        /// editable amount columns.
        /// </summary>
        private void dgDistAccionista_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int colIndex = dgDistAccionista.CurrentCell.ColumnIndex;
            string valueType = dgDistAccionista.Columns[colIndex].ValueType.FullName;

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloNumero_KeyPress;
            if (valueType.Contains(typeof(int).Name) || valueType.Contains(typeof(long).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloNumero_KeyPress;
            }

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            if (valueType.Contains(typeof(decimal).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            }
        }

        /// <summary>
        /// The same type check as dgDistDividendo_CellValidating, gated by _habilitaValidacionAcc.
        /// </summary>
        private void dgDistAccionista_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!_habilitaValidacionAcc) return;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            var valueNew = e.FormattedValue.ToString();

            string valueType = dgDistAccionista.Columns[colIndex].ValueType.FullName;
            bool validaTipoDato = Program.EventosComunes.ValidaCelda_TipoDato(valueType, valueNew);
            if (!validaTipoDato) e.Cancel = true;
        }

        /// <summary>
        /// Keeps a shareholder's per-share, historical and updated amounts consistent when either
        /// editable column changes; those columns are editable only in manual mode. The updated
        /// amount uses the date of the dividend row that is current in the upper grid, since the
        /// shareholder row has no date of its own.
        /// </summary>
        private void dgDistAccionista_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacionAcc) return;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            #region Logica de interaccion entre Columnas

            var row0 = (DividendoAccionistaDto)dgDistAccionista.Rows[rowIndex].DataBoundItem;
            var divG = (DividendoGeneralDto)dgDistDividendo.Rows[dgDistDividendo.CurrentRow.Index].DataBoundItem;
            if (colIndex == montoAccionDataGridViewTextBoxColumn.Index)
            {
                // Historical amount = shares × per-share amount, rounded half away from zero to
                // whole units. Example: 300 shares × 2.5005 = 750.15, stored as 750.
                if (row0.MontoAccion != null && row0.CantAcciones != null)
                {
                    decimal monTotDivHist = Convert.ToDecimal((long)row0.CantAcciones) * (decimal)row0.MontoAccion;
                    monTotDivHist = Math.Round(monTotDivHist, 0, MidpointRounding.AwayFromZero);
                    row0.MontoHist = Convert.ToInt64(monTotDivHist);
                    dgDistAccionista.Refresh();

                    long monto = (long)FuncionesFormulario.MontoActualizadoIPC(divG.Fecha, row0.MontoHist);
                    row0.MontoAct = monto;
                    dgDistAccionista.Refresh();

                    RefreshMontoTotalDivAcc();
                }
            }

            // Per-share amount = historical amount ÷ shares, rounded to 4 decimals. Example:
            // 10,000 over 3 shares gives 3,333.3333. A holder with 0 shares gets a per-share
            // amount of 0.
            if (colIndex == montoHistDataGridViewTextBoxColumn.Index)
            {
                if (row0.MontoHist != null && row0.CantAcciones != null)
                {
                    if (row0.CantAcciones == 0)
                    {
                        row0.MontoAccion = 0;
                        dgDistAccionista.Refresh();
                    }
                    else
                    {
                        decimal montoHist = Convert.ToDecimal((long)row0.MontoHist);
                        decimal numAcciones = Convert.ToDecimal((long)row0.CantAcciones);
                        decimal coef = montoHist / numAcciones;

                        coef = Math.Round(coef, 4, MidpointRounding.AwayFromZero);
                        row0.MontoAccion = coef;
                        dgDistAccionista.Refresh();
                    }
                }

                // Recomputed even when the per-share step was skipped.
                long monto = (long)FuncionesFormulario.MontoActualizadoIPC(divG.Fecha, row0.MontoHist);
                row0.MontoAct = monto;
                dgDistAccionista.Refresh();

                RefreshMontoTotalDivAcc();
            }

            #endregion            
        }

        /// <summary>
        /// Leaving the shareholder grid commits its edits into the current dividend:
        /// GuardarCambiosGrillaDivAcc fills blanks, reconciles the amounts and checks the totals.
        /// </summary>
        private void dgDistAccionista_Validated(object sender, EventArgs e)
        {
            if (dgDistDividendo.CurrentRow != null) GuardarCambiosGrillaDivAcc(dgDistDividendo.CurrentRow.Index);
        }

        private void dgDistAccionista_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dgDistAccionista.ClearSelection();
        }

        /// <summary>
        /// Builds an automatic split of a dividend among the shareholders in the company
        /// composition valid at the dividend's date, ordered by RutFormat. It returns an empty list
        /// when the global amount or the date is missing. Amounts are proportional to shares or to
        /// capital percentage, as chosen by the CalculAproxiDistrProp context variable. Rounding
        /// leftovers are then pushed into a single shareholder so the totals match the dividend
        /// exactly.
        /// </summary>
        private List<DividendoAccionistaDto> GeneraDistribucionAutomatica(DividendoGeneralDto dtoSelected)
        {
            var listaDistAcc = new List<DividendoAccionistaDto>();
            if (dtoSelected.MontoGlbHist == null) return listaDistAcc;
            if (dtoSelected.Fecha == null) return listaDistAcc;

            var compSocietDto = CompSocietBll.ObtenerCompSocietVigenteByFecha(Program.Contribuyente.Id,
                dtoSelected.Fecha.Value.Date,false);

            var data = CompSocietBll.ObtenerSocioAccionista(compSocietDto.Id,
                false).OrderBy(
                    p =>
                        p.RutFormat).ToList();

            #region Crea Lista DividendoAccionista para provisionar grilla

            foreach (CompSocietDto item in data)
            {
                var distAcc = new DividendoAccionistaDto();
                // Each entry keeps the dividend id, the shareholder's id and identity, the share
                // count and the dividend's per-share amount.
                distAcc.IdDivGeneral = dtoSelected.Id;
                distAcc.IdSocAcc = item.IdSocAcc;
                distAcc.RutAcc = item.Rut;
                distAcc.DvAcc = item.RutDv;
                distAcc.NombreAcc = item.NombrePersona;
                distAcc.CantAcciones = (long)item.NumAcciones;
                distAcc.MontoAccion = dtoSelected.MontoAcciones;

                var varContexto = VariableContextoBll.ObtenerVariableContexto((int)Enumerador.VariableContexto.CalculAproxiDistrProp, false);

                // Share mode: factor = holder's shares ÷ dividend's total shares, with a null
                // total taken as 1. Example: 250 of 1,000 shares on a global amount of 1,000,003
                // gives 250,000.75, rounded half away from zero to 250,001. The updated amount
                // uses the same factor.
                if (varContexto.Contexto == (int)Enumerador.CalculAproxiDistrProp.Acciones)
                {
                    decimal coeficienteProp = Convert.ToDecimal(item.NumAcciones ?? 0) / Convert.ToDecimal(dtoSelected.TotAcciones ?? 1);
                    distAcc.MontoHist = (long)Math.Round(((decimal)coeficienteProp * Convert.ToDecimal(dtoSelected.MontoGlbHist ?? 1)), 0, MidpointRounding.AwayFromZero);
                    distAcc.MontoAct = (long)Math.Round(((decimal)coeficienteProp * Convert.ToDecimal(dtoSelected.MontoAct ?? 1)), 0, MidpointRounding.AwayFromZero);
                }
                else
                {
                    if (varContexto.Contexto == (int)Enumerador.CalculAproxiDistrProp.Capital)
                    {
                        // Capital mode uses the holder's percentage as the factor; 12.5 becomes
                        // 0.125.
                        decimal coeficientePorcentajeAcciones = (decimal)item.Porcentaje / 100;

                        distAcc.MontoHist = (long)Math.Round(((decimal)coeficientePorcentajeAcciones * Convert.ToDecimal(dtoSelected.MontoGlbHist ?? 1)), 0, MidpointRounding.AwayFromZero);
                        distAcc.MontoAct = (long)Math.Round(((decimal)coeficientePorcentajeAcciones * Convert.ToDecimal(dtoSelected.MontoAct ?? 1)), 0, MidpointRounding.AwayFromZero);
                    }
                }

                listaDistAcc.Add(distAcc);
            }
            #endregion

            #region Asegura que la suma de los dividendos sea igual al monto global del dividendo en la grilla padre


            // Rounding each share separately can leave the sum a few units off. Example: three
            // equal holders of a 100 dividend get 33 each, which sums to 99 and leaves a
            // difference of 1.
            long totalMontoHist = listaDistAcc.Sum(p => (long)p.MontoHist);
            long difMontoHist = (long)dtoSelected.MontoGlbHist - totalMontoHist;

            // A positive difference goes to the holder with the smallest amount, the first in RUT
            // order among ties; in the example above the amounts become 34, 33 and 33.
            if (difMontoHist > 0)
            {
                foreach (DividendoAccionistaDto item in listaDistAcc.OrderBy(p => p.MontoHist))
                {
                    item.MontoHist += Math.Abs(difMontoHist);
                    break;
                }
            }

            // A negative difference is taken from the holder with the largest amount. Example: 200
            // among three equal holders gives 67 each, summing to 201, so the first holder drops
            // to 66. The loop breaks after one item, so the whole difference lands on a single
            // holder.
            if (difMontoHist < 0)
            {
                foreach (DividendoAccionistaDto item in listaDistAcc.OrderByDescending(p => p.MontoHist))
                {
                    item.MontoHist -= Math.Abs(difMontoHist);
                    break;
                }
            }

            // The same correction for the updated amounts, measured against the dividend's
            // MontoAct.
            long totalMontoAct = listaDistAcc.Sum(p => (long)p.MontoAct);
            long difMontoAct = (long)dtoSelected.MontoAct - totalMontoAct;

            if (difMontoAct > 0)
            {
                foreach (DividendoAccionistaDto item in listaDistAcc.OrderBy(p => p.MontoAct))
                {
                    item.MontoAct += Math.Abs(difMontoAct);
                    break;
                }
            }

            if (difMontoAct < 0)
            {
                foreach (DividendoAccionistaDto item in listaDistAcc.OrderByDescending(p => p.MontoAct))
                {
                    item.MontoAct -= Math.Abs(difMontoAct);
                    break;
                }
            }

            #endregion



            return listaDistAcc;
        }

        /// <summary>
        /// Fills the shareholder grid for a dividend. An empty split is generated automatically and
        /// marked non-manual, while an existing split is shown with its stored manual flag. It
        /// needs the date, the per-share amount and the updated amount; without them the grid stays
        /// empty and chkManual stays disabled.
        /// </summary>
        private void ShowGrillaDivAccionista(DividendoGeneralDto dtoSelected)
        {
            LimpiaGrillaDivAccionista();

            #region Show Grilla

            try
            {
                if (dtoSelected.Fecha != null && dtoSelected.MontoAcciones != null && dtoSelected.MontoAct != null)
                {
                    if (!dtoSelected.ListaDividendoAccionista.Any())
                    {
                        var listaDistAcc = GeneraDistribucionAutomatica(dtoSelected);
                        foreach (DividendoAccionistaDto variable in listaDistAcc)
                        {
                            dtoSelected.ListaDividendoAccionista.Add(variable);
                        }

                        dtoSelected.DistManual = false;
                        // chkManual is still disabled from LimpiaGrillaDivAccionista, so its
                        // CheckedChanged handler returns early and does not rebuild the split a
                        // second time.
                        chkManual.Checked = false;
                    }
                    else
                    {
                        chkManual.Checked = dtoSelected.DistManual;
                    }

                    // Sets the read-only state of the amount columns to match the manual flag just
                    // applied.
                    LogicaCheckDistManual();

                    // The objects are added by reference, so edits in the grid change the
                    // dividend's own list.
                    foreach (DividendoAccionistaDto variable in dtoSelected.ListaDividendoAccionista)
                    {
                        _dsDivAcc.Add(variable);
                    }

                    dsDistAccionista.DataSource = _dsDivAcc;
                    dgDistAccionista.Refresh();

                    // Enabled only at this point, so later clicks on the check box by the user
                    // take effect.
                    chkManual.Enabled = true;

                    _habilitaValidacionAcc = true;

                    RefreshMontoTotalDivAcc();
                }
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }

            #endregion
        }

        /// <summary>
        /// Empties the shareholder grid and its totals, disables chkManual and binds a fresh list
        /// through the designer BindingSource. It is called before every refill, so a previous
        /// dividend's rows never mix with the new ones.
        /// </summary>
        private void LimpiaGrillaDivAccionista()
        {
            #region Limpia

            dgDistAccionista.ClearSelection();
            dgDistAccionista.Rows.Clear();
            dgDistAccionista.Refresh();

            lblTotMontoHistAcc.Text = string.Empty;
            lblTotMontoActAcc.Text = string.Empty;

            #endregion

            chkManual.Enabled = false;

            #region Creando y asignando datasource en limpieza

            _dsDivAcc = new BindingList<DividendoAccionistaDto>();
            dsDistAccionista.DataSource = _dsDivAcc;
            dgDistAccionista.DataSource = dsDistAccionista;

            #endregion

        }

        /// <summary>
        /// Computes the shareholder totals, with null amounts counting as zero.
        /// </summary>
        private void RefreshMontoTotalDivAcc()
        {
            var data = _dsDivAcc.ToList();
            long totMontoHist = 0;
            long totMontoAct = 0;

            if (data.Any())
            {
                totMontoHist = data.Sum(p => p.MontoHist) ?? 0;
                totMontoAct = data.Sum(p => p.MontoAct) ?? 0;
            }

            lblTotMontoHistAcc.Text = totMontoHist.ToString("N0");
            lblTotMontoActAcc.Text = totMontoAct.ToString("N0");
        }

        /// <summary>
        /// Commits the shareholder grid into the dividend at rowIndex and checks its totals. Blank
        /// per-share and historical amounts become 0. When the historical totals match but the
        /// updated totals don't, the difference goes to one shareholder. Any difference still left
        /// in the updated total is compared against a tolerance, and the user is asked either to
        /// regenerate the split or to accept it.
        /// </summary>
        public void GuardarCambiosGrillaDivAcc(int rowIndex)
        {
            // An empty split has nothing to commit or check.
            if (!_dsDivAcc.Any()) return;
            var divGeneral = (DividendoGeneralDto)dgDistDividendo.Rows[rowIndex].DataBoundItem;

            foreach (var row in _dsDivAcc.ToList())
            {
                if (row.MontoAccion == null) row.MontoAccion = 0;
                if (row.MontoHist == null) row.MontoHist = 0;
            }

            dgDistAccionista.DataSource = _dsDivAcc;
            dgDistAccionista.Refresh();

            long totalMontoAct = divGeneral.ListaDividendoAccionista.Sum(p => p.MontoAct ?? 0);
            long totalMontoHist = divGeneral.ListaDividendoAccionista.Sum(p => p.MontoHist ?? 0);
            // Example: the global historical amount of 900 equals the holders' 900, but the
            // updated amount is 1,050 against the holders' 1,048, so the holder with the smallest
            // updated amount gets +2.
            if (divGeneral.MontoGlbHist == totalMontoHist && divGeneral.MontoAct != totalMontoAct)
            {
                long montoAct = (long)divGeneral.MontoAct;
                long difMontoAct = montoAct - totalMontoAct;

                if (difMontoAct > 0)
                {
                    foreach (DividendoAccionistaDto item in divGeneral.ListaDividendoAccionista.OrderBy(p => p.MontoAct))
                    {
                        item.MontoAct += Math.Abs(difMontoAct);
                        break;
                    }
                }

                if (difMontoAct < 0)
                {
                    foreach (DividendoAccionistaDto item in divGeneral.ListaDividendoAccionista.OrderByDescending(p => p.MontoAct))
                    {
                        item.MontoAct -= Math.Abs(difMontoAct);
                        break;
                    }
                }

                dgDistDividendo.Refresh();
                dsDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();
            }
            // The tolerance depends on size. Above a total of 100,000,000, differences over 50,000
            // prompt regeneration and smaller ones get a warning naming "$50.000"; otherwise the
            // cut-off is 1,000. Example: a total of 5,000,000 that is 800 off gives the "$1.000"
            // warning, while 1,500 off asks to regenerate.
            long totalMontoActAcc = divGeneral.ListaDividendoAccionista.Sum(p => p.MontoAct ?? 0);
            long difMonto = Math.Abs(totalMontoActAcc - (long)divGeneral.MontoAct);
            if (difMonto != 0)
            {
                if (totalMontoActAcc > 100000000L)
                {
                    if (difMonto > 50000L)
                    {
                        ConsultaDeseaObtenerSaldosIniciales(divGeneral);
                    }
                    else
                    {
                        ConsultaDeseaGuardarSaldosConRangoDiferencia("$50.000");
                    }
                }
                else
                {
                    if (difMonto > 1000L)
                    {
                        ConsultaDeseaObtenerSaldosIniciales(divGeneral);
                    }
                    else
                    {
                        ConsultaDeseaGuardarSaldosConRangoDiferencia("$1.000");
                    }
                }
            }
            dsDistDividendo.DataSource = _dsDistDividendo;
            dgDistDividendo.Refresh();

        }

        /// <summary>
        /// Warns that the updated totals differ within the given range and asks whether to keep
        /// them. On No, focus returns to the shareholder grid.
        /// </summary>
        private bool ConsultaDeseaGuardarSaldosConRangoDiferencia(string rango)
        {
            string texto = string.Format(GlobalResources.ResourceSelnoRix.MsgMonActGlbAccDiferenciaRango, rango);
            DialogResult dialogResult = MessageBox.Show(texto,
                @"Advertencia", System.Windows.Forms.MessageBoxButtons.YesNo,
           System.Windows.Forms.MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                dgDistAccionista.Focus();
                return false;
            }
        }

        /// <summary>
        /// Warns about the difference and offers to rebuild the split. Yes discards the list, so
        /// ShowGrillaDivAccionista regenerates it automatically and marks it non-manual; on No,
        /// focus returns to the shareholder grid and the split stays as it is.
        /// </summary>
        private bool ConsultaDeseaObtenerSaldosIniciales(DividendoGeneralDto dtoSelected)
        {
            DialogResult dialogResult = MessageBox.Show(GlobalResources.ResourceSelnoRix.MsgMonActGlbAccDiferencia,
                @"Advertencia", System.Windows.Forms.MessageBoxButtons.YesNo,
           System.Windows.Forms.MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
            {
                dtoSelected.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                LimpiaGrillaDivAccionista();
                ShowGrillaDivAccionista(dtoSelected);
                return true;
            }
            else
            {
                dgDistAccionista.Focus();
                return false;
            }
        }       

        /// <summary>
        /// Switching to automatic rebuilds the split with GeneraDistribucionAutomatica. Switching
        /// to manual keeps the shareholders but blanks their amounts, for the user or a file import
        /// to fill. The handler is ignored while chkManual is disabled, which keeps programmatic
        /// changes during loading from running it.
        /// </summary>
        private void chkManual_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                #region Validacion principal

                if (dgDistDividendo.CurrentRow == null) return;
                if (!chkManual.Enabled) return;

                #endregion

                #region Modificas propiedad DistManual

                int rowIndex = dgDistDividendo.CurrentCell.RowIndex;
                // Uses the current cell's row index as the list position, as EliminarFilaSelected
                // does.
                var dtoSelected = _dsDistDividendo[rowIndex];

                dtoSelected.DistManual = chkManual.Checked;
                #endregion

                #region Lógica de manual chekeado
                if (!dtoSelected.DistManual)
                {
                    LimpiaGrillaDivAccionista();
                    dtoSelected.ListaDividendoAccionista = new List<DividendoAccionistaDto>();
                    var listaDistAcc = GeneraDistribucionAutomatica(dtoSelected);
                    foreach (DividendoAccionistaDto variable in listaDistAcc)
                    {
                        dtoSelected.ListaDividendoAccionista.Add(variable);
                    }

                    foreach (DividendoAccionistaDto variable in dtoSelected.ListaDividendoAccionista)
                    {
                        _dsDivAcc.Add(variable);
                    }

                    dsDistAccionista.DataSource = _dsDivAcc;
                    dgDistAccionista.Refresh();
                }
                else
                {
                    LimpiaGrillaDivAccionista();                    

                    // Blanks the amounts on the same objects the dividend holds, so the dividend's
                    // split keeps null amounts until new ones are entered.
                    // GuardarCambiosGrillaDivAcc later turns blank historical and per-share
                    // amounts into 0.
                    foreach (DividendoAccionistaDto variable in dtoSelected.ListaDividendoAccionista)
                    {
                        variable.MontoAccion = null;
                        variable.MontoHist = null;
                        variable.MontoAct = null;
                        _dsDivAcc.Add(variable);
                    }

                    dsDistAccionista.DataSource = _dsDivAcc;
                    dgDistAccionista.Refresh();

                    dgDistAccionista.Focus();
                }

                dsDistDividendo.DataSource = _dsDistDividendo;
                dgDistDividendo.Refresh();

                LogicaCheckDistManual();

                RefreshMontoTotalDivAcc();

                #endregion
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Manual mode makes the per-share and historical columns editable with a white background,
        /// while automatic mode makes them read-only and gray. The updated amount column stays
        /// read-only in both modes.
        /// </summary>
        private void LogicaCheckDistManual()
        {
            #region Asigna lógica

            bool distManual = chkManual.Checked;

            if (distManual)
            {
                montoAccionDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                montoAccionDataGridViewTextBoxColumn.ReadOnly = false;

                montoHistDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                montoHistDataGridViewTextBoxColumn.ReadOnly = false;
            }
            else
            {
                montoAccionDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                montoAccionDataGridViewTextBoxColumn.ReadOnly = true;

                montoHistDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                montoHistDataGridViewTextBoxColumn.ReadOnly = true;
            }

            #endregion
        }
        #endregion

        #region EjecBienes

        /// <summary>
        /// The same filtering as in the other grids, except for the concept column, whose combo-box
        /// editing control is not a text box.
        /// </summary>
        private void dgEjecBienes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int colIndex = dgEjecBienes.CurrentCell.ColumnIndex;

            if (tipoConceptoDataGridViewTextBoxColumn.Index == colIndex) return;

            string valueType = dgEjecBienes.Columns[colIndex].ValueType.FullName;

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloNumero_KeyPress;
            if (valueType.Contains(typeof(int).Name) || valueType.Contains(typeof(long).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloNumero_KeyPress;
            }

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            if (valueType.Contains(typeof(decimal).Name))
            {
                var txt = e.Control as TextBox;
                if (txt != null)
                    txt.KeyPress += Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            }
        }

        private void dgEjecBienes_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            if (!_habilitaValidacionBienes) return;

            // The concept combo is skipped because its formatted value is display text, not the
            // stored number.
            if (tipoConceptoDataGridViewTextBoxColumn.Index == colIndex) return;

            int rowIndex = e.RowIndex;

            var valueNew = e.FormattedValue.ToString();

            string valueType = dgEjecBienes.Columns[colIndex].ValueType.FullName;
            bool validaTipoDato = Program.EventosComunes.ValidaCelda_TipoDato(valueType, valueNew);
            if (!validaTipoDato) e.Cancel = true;
        }

        /// <summary>
        /// The same as dgDistDividendo_CellValidated, using ValidaCeldaBienes and
        /// _habilitaRowEnterBienes.
        /// </summary>
        private void dgEjecBienes_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacionBienes) return;
            if (!_habilitaRowEnterBienes) return;

            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            var dataRow = (EjecucionBienesDto)dgEjecBienes.Rows[rowIndex].DataBoundItem;
            ErrorDto errorDto = ValidaCeldaBienes(rowIndex, colIndex, dataRow);
            if (errorDto != null)
            {
                System.Windows.Forms.MessageBox.Show(this, errorDto.Descripcion, @"Advertencia",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The pledged-goods counterpart of _habilitaRowEnter: it is set when the grid gets focus
        /// and reset by GuardarBienes before rebinding.
        /// </summary>
        private bool _habilitaRowEnterBienes { get; set; }
        private void dgEjecBienes_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnterBienes = true;
        }

        /// <summary>
        /// Amount edits update the total, and RUT edits are reformatted in place.
        /// </summary>
        private void dgEjecBienes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacionBienes) return;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            #region Logica de interaccion entre Columnas

            var row = (EjecucionBienesDto)dgEjecBienes.Rows[rowIndex].DataBoundItem;

            if (colIndex == montoDataGridViewTextBoxColumn.Index)
            {
                #region Totaliza el monto en la grilla

                RefreshMontoTotalBienes();

                #endregion
            }

            if (colIndex == rutStrIngresoDataGridViewTextBoxColumn.Index)
            {
                #region Formatea campo rut

                if (!string.IsNullOrEmpty(row.RutStrIngreso))
                {
                    // The trimmed input goes through FormatRut, and Refresh makes the grid show
                    // the rewritten text.
                    row.RutStrIngreso = FormatRut(row.RutStrIngreso.Trim());
                    dgEjecBienes.Refresh();
                }

                #endregion
            }
            #endregion            
        }

        /// <summary>
        /// Normalises a typed RUT by removing dots, commas and hyphens and taking the last
        /// character as the check digit. If ValidacionRut.ValidoConGuion accepts body-hyphen-digit,
        /// the body is regrouped with the culture's N0 separators; otherwise the stripped text is
        /// returned, for ValidaCeldaBienes to flag. Example: "12.345.678-k" gives body "12345678"
        /// and digit "K", shown when accepted as 12.345.678-K under a culture that groups with
        /// dots. Input shorter than 2 characters is returned unchanged.
        /// </summary>
        private string FormatRut(string rutIng)
        {
            if (rutIng.Count() < 2) return rutIng;
            string numero = rutIng.Replace(".", "").Replace(",", "").Replace("-", "").ToUpper();
            string rut1 = numero.Substring(0, numero.Count() - 1);
            string rutDv1 = numero.Substring(numero.Count() - 1, 1);
            bool valido = ValidacionRut.ValidoConGuion(rut1 + "-" + rutDv1);
            if (!valido) return numero;
            return Convert.ToInt32(rut1).ToString("N0") + "-" + rutDv1;
        }

        private void dgEjecBienes_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_habilitaRowEnterBienes) return;

            #region Logica de seleccion

            dgEjecBienes.ClearSelection();
            dgEjecBienes.CurrentCell = null;

            #endregion
        }

        #endregion

        #region Metodos EjecBienes

        /// <summary>
        /// Resets the pledged-goods section: a new list, an empty deletion queue, a blank total and
        /// an unchecked section box. The grid ends up bound directly to the new list rather than
        /// through the designer BindingSource.
        /// </summary>
        private void LimpiarBienes()
        {
            try
            {
                #region Limpiar

                dgEjecBienes.ClearSelection();
                dgEjecBienes.Rows.Clear();
                dgEjecBienes.Refresh();

                #endregion

                #region Creando datasource

                _dsEjecBienes = new BindingList<EjecucionBienesDto>();

                #endregion

                dgEjecBienes.DataSource = _dsEjecBienes;
                dgEjecBienes.DataSource = dsEjecucionBienes;

                _idFilasEliminadasBienes = new List<int>();

                lblTotMontoBienes.Text = string.Empty;

                // If the box was checked, this runs chkEjecBienes_CheckedChanged while the grid
                // has no rows, which only hides the section.
                chkEjecBienes.Checked = false;

                dgEjecBienes.ClearSelection();
                dgEjecBienes.Rows.Clear();
                dgEjecBienes.Refresh();
                dgEjecBienes.ClearSelection();
                dgEjecBienes.CurrentCell = null;
                dgEjecBienes.DataSource = _dsEjecBienes;
                dgEjecBienes.Refresh();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// The same as EliminarFilaSelected, for pledged goods.
        /// </summary>
        private void EliminarFilaSelectedBienes()
        {
            try
            {
                #region Validacion

                if (!_dsEjecBienes.Any()) return;
                if (dgEjecBienes.CurrentRow == null) return;

                #endregion

                #region Obtiene el dato y lo elimina de la grilla

                int rowIndex = dgEjecBienes.CurrentCell.RowIndex;
                var dataRow = _dsEjecBienes[rowIndex];
                if (dataRow.Id != 0) _idFilasEliminadasBienes.Add(dataRow.Id); // Guardo id's en lista para eliminar de la BD
                _dsEjecBienes.Remove(dataRow);

                dgEjecBienes.DataSource = _dsEjecBienes;
                dgEjecBienes.Refresh();
                #endregion

                dgEjecBienes.Refresh();
                RefreshMontoTotalBienes();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Computes the total of the amount column, with null amounts counting as zero.
        /// </summary>
        private void RefreshMontoTotalBienes()
        {
            var data = _dsEjecBienes.ToList();
            long totMonto = 0;

            if (data.Any())
            {
                totMonto = data.Sum(p => p.Monto) ?? 0;
            }

            lblTotMontoBienes.Text = totMonto.ToString("N0");
        }

        /// <summary>
        /// Checks one pledged-goods cell and returns the first failure with a pink cell; read-only
        /// cells are skipped. Besides required values, it checks that the RUT is valid and belongs
        /// to a shareholder in the company composition at the row's date, storing the shareholder
        /// id and name on success.
        /// </summary>
        private ErrorDto ValidaCeldaBienes(int rowIndex, int columnIndex, EjecucionBienesDto dataRow)
        {
            if (dgEjecBienes.Rows[rowIndex].Cells[columnIndex].ReadOnly) return null; // Si celdas es ReadOnly == True, No se valida

            string headerText = dgEjecBienes.Columns[columnIndex].HeaderText;
            dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.White;
            // Kept because a composition failure is reported on the RUT cell even when another
            // column is being checked.
            int rutStrIngresoDataGridViewTextBoxColumnIndex = rutStrIngresoDataGridViewTextBoxColumn.Index;
            // Compares with the index of the dividend grid's date column; both grids put their
            // date column second, so it lines up with this grid's date column.
            if (columnIndex == fechaDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.Fecha == null)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                #region Valida que porporciones del socio existan a la fecha ingresada

                if (dataRow.IdSocAcc != 0)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[rutStrIngresoDataGridViewTextBoxColumnIndex].Style.BackColor = System.Drawing.Color.White;
                    // The digits before the check digit become the numeric RUT; example:
                    // "12.345.678-9" strips to "123456789" and gives 12345678.
                    string numero = dataRow.RutStrIngreso.Replace(".", "").Replace(",", "").Replace("-", "").ToUpper();
                    dataRow.Rut = Convert.ToInt32(numero.Substring(0, numero.Count() - 1));
                    Entity.FiltroDto filtro = new FiltroDto();
                    filtro.RutPer = dataRow.Rut;

                    // SingleOrDefault gives null when no person has that RUT, in which case id 0
                    // is looked up, and it throws if more than one person matches.
                    PersonaDto persona = new List<PersonaDto>(PersonaBll.ObtenerPersona(filtro)).SingleOrDefault();
                    int idPersona = 0;
                    if (persona != null) idPersona = persona.Id;
                    var existeSocAcc = CompSocietBll.ExisteSocAccByIdFecha(Program.Contribuyente.Id, idPersona, (DateTime)dataRow.Fecha);
                    if (existeSocAcc == null)
                    {
                        dgEjecBienes.Rows[rowIndex].Cells[rutStrIngresoDataGridViewTextBoxColumnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                        return new ErrorDto(rutStrIngresoDataGridViewTextBoxColumnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorRutNoExisteComposicion);
                    }
                    dataRow.IdSocAcc = existeSocAcc.IdSocAcc;
                }

                #endregion
            }

            if (columnIndex == rutStrIngresoDataGridViewTextBoxColumn.Index)
            {
                // A blank RUT is reported as required; otherwise ValidacionRut.ValidoConGuion must
                // accept the text as typed.
                if (string.IsNullOrEmpty(dataRow.RutStrIngreso))
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                bool rutValido = ValidacionRut.ValidoConGuion(dataRow.RutStrIngreso);
                if (!rutValido)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorRutIncorrecto);
                }

                #region Valida que porporciones del socio existan a la fecha ingresada

                // The composition check needs a date; without one, only the form of the RUT is
                // checked.
                if (dataRow.Fecha != null)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[rutStrIngresoDataGridViewTextBoxColumnIndex].Style.BackColor = System.Drawing.Color.White;
                    string numero = dataRow.RutStrIngreso.Replace(".", "").Replace(",", "").Replace("-", "").ToUpper();
                    dataRow.Rut = Convert.ToInt32(numero.Substring(0, numero.Count() - 1));
                    Entity.FiltroDto filtro = new FiltroDto();
                    filtro.RutPer = dataRow.Rut;

                    PersonaDto persona = new List<PersonaDto>(PersonaBll.ObtenerPersona(filtro)).SingleOrDefault();
                    int idPersona = 0;
                    if (persona != null) idPersona = persona.Id;
                    var existeSocAcc = CompSocietBll.ExisteSocAccByIdFecha(Program.Contribuyente.Id, idPersona, (DateTime)dataRow.Fecha);
                    if (existeSocAcc == null)
                    {
                        dgEjecBienes.Rows[rowIndex].Cells[rutStrIngresoDataGridViewTextBoxColumnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                        return new ErrorDto(rutStrIngresoDataGridViewTextBoxColumnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorRutNoExisteComposicion);
                    }
                    dataRow.IdSocAcc = existeSocAcc.IdSocAcc;
                    // The Nombre column is read-only, and in this form a typed RUT gets its name
                    // only here.
                    dataRow.Nombre = persona.NombreBusqueda;
                }

                #endregion

            }

            if (columnIndex == tipoConceptoDataGridViewTextBoxColumn.Index)
            {
                // Concept 0 is the default combo entry that CargaGrillaBienes adds first, so it
                // counts as not chosen.
                if (dataRow.TipoConcepto == 0)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }
            }

            if (columnIndex == montoDataGridViewTextBoxColumn.Index)
            {
                if (dataRow.Monto == null)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, string.Format(GlobalResources.ResourceSelnoRix.MsgCampoParRequerido, headerText));
                }

                if (dataRow.Monto == 0)
                {
                    dgEjecBienes.Rows[rowIndex].Cells[columnIndex].Style.BackColor = System.Drawing.Color.LightPink;
                    return new ErrorDto(columnIndex, rowIndex + 1, GlobalResources.ResourceSelnoRix.ErrorMontoMinimo);
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the concept list and the saved pledged-goods rows with validation switched off.
        /// The combo always starts with a value-0 default entry, followed by each concept parameter
        /// except ParRegistro 1. Saved rows copy RutFormat into RutStrIngreso, the column the user
        /// edits. The section is shown and checked only when rows exist.
        /// </summary>
        private void CargaGrillaBienes()
        {
            _habilitaValidacionBienes = false;

            try
            {
                var parRegistro = (int)Enumerador.Parametro.ConceptEjecBienes;

                var parametros = ParametroBll.ObtenerParametro(parRegistro);

                comboBoxConcepto.Add(new ComboBoxItem(0, GlobalResources.ResourceSelnoRix.MsgComboBoxDefault));

                foreach (var parametroDto in parametros)
                {
                    if (parametroDto.ParRegistro != 1)
                    {
                        comboBoxConcepto.Add(new ComboBoxItem(parametroDto.ParRegistro.Value, parametroDto.ParGlosaLarga));
                    }
                }

                var lista = DistribucionDividendoBll.ObtenerEjecucionesBienes();

                if (lista.Any())
                {
                    foreach (EjecucionBienesDto variable in lista)
                    {
                        variable.RutStrIngreso = variable.RutFormat;
                        _dsEjecBienes.Add(variable);
                    }
                }

                if (lista.Any())
                {
                    gbBienes.Visible = true;
                    // Checking the box runs chkEjecBienes_CheckedChanged; rows are already bound
                    // at that point, so no default row is added.
                    chkEjecBienes.Checked = true;
                }
                else
                {
                    gbBienes.Visible = false;
                    chkEjecBienes.Checked = false;
                }

                dgEjecBienes.DataSource = _dsEjecBienes;
                dgEjecBienes.Refresh();

                dgEjecBienes.ClearSelection();
                dgEjecBienes.CurrentCell = null;

                RefreshMontoTotalBienes();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
            finally
            {
                // Runs even when loading failed, so validation is always switched back on.
                _habilitaValidacionBienes = true;
                dgEjecBienes.Focus();
            }
        }


        /// <summary>
        /// Saves the pledged-goods grid: validate every cell, confirm, split each RUT into number
        /// and check digit, persist with the queued deletions, write the audit record and reload
        /// from the returned list.
        /// </summary>
        private void GuardarBienes()
        {
            try
            {
                BtnGuardarBienes.Focus();

                var data = _dsEjecBienes.ToList();
                int cantidadData = data.Count;

                #region Valida campos obligatorios


                var listaErrorDto = new List<ErrorDto>();
                int totalFilas = dgEjecBienes.RowCount;
                int totalColumnas = dgEjecBienes.ColumnCount;

                for (int i = 0; i < totalFilas; i++)
                {
                    var row = (EjecucionBienesDto)dgEjecBienes.Rows[i].DataBoundItem;
                    for (int j = 0; j < totalColumnas; j++)
                    {
                        var errorDto = ValidaCeldaBienes(i, j, row);
                        if (errorDto != null && !listaErrorDto.Where(p => p.Columna == errorDto.Columna && p.Fila == errorDto.Fila).Any())
                            listaErrorDto.Add(errorDto);
                    }
                }

                if (listaErrorDto.Count() > 0)
                {
                    var formErrorGrilla = new FrmListaErrorGrilla();
                    formErrorGrilla.ListErrorDto = listaErrorDto.ToList();
                    formErrorGrilla.ShowRefreshGrilla();
                    formErrorGrilla.ShowDialog();
                    return;
                }

                #endregion

                #region Messagebox confirmacion

                System.Windows.Forms.DialogResult dialogResult = MessageBox.Show(
                GlobalResources.ResourceSelnoRix.MsgGuardarCambios, @"Advertencia", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
                if (dialogResult != System.Windows.Forms.DialogResult.Yes) return;
                #endregion

                #region Logica guardar
                foreach (EjecucionBienesDto variable in data)
                {
                    // Example: "12.345.678-9" gives Rut 12345678 and DvRut "9". Cell validation
                    // above already rejected blank RUTs for these rows.
                    string numero = variable.RutStrIngreso.Replace(".", "").Replace(",", "").Replace("-", "").ToUpper();
                    variable.Rut = Convert.ToInt32(numero.Substring(0, numero.Count() - 1));
                    variable.DvRut = numero.Substring(numero.Count() - 1, 1);
                }
                bool esInsert = data.Sum(p => p.Id) == 0 ? true : false;

                data = DistribucionDividendoBll.GuardarEjecucionesBienes(data, _idFilasEliminadasBienes);

                var auditoriaDto = new AuditoriaDto();
                int tipoModulo = (int)Enumerador.ModuloSistema.Distribuciones;
                auditoriaDto.TipoModulo = tipoModulo;
                // The audit functionality is the literal 15, also used by the delete-all path in
                // chkEjecBienes_CheckedChanged.
                int tipoFuncionalidad = 15;
                auditoriaDto.TipoFuncionalidad = tipoFuncionalidad;
                int tipoAccion = esInsert ? (int)Enumerador.Accion.Agregar : (int)Enumerador.Accion.Modificar;
                auditoriaDto.TipoAccion = tipoAccion;
                auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;
                auditoriaDto.NodoDescripcion = null;

                AuditoriaBll.GuardarAuditoria(auditoriaDto);

                _dsEjecBienes.Clear();
                _habilitaRowEnterBienes = false;
                foreach (var dto in data)
                {
                    // RutStrIngreso is rebuilt from RutFormat for the returned rows, as on load.
                    dto.RutStrIngreso = dto.RutFormat;
                    _dsEjecBienes.Add(dto);
                }

                dgEjecBienes.ClearSelection();
                dgEjecBienes.CurrentCell = null;
                dgEjecBienes.DataSource = _dsEjecBienes;
                dgEjecBienes.Refresh();

                MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgGuardarExito, @"Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);

                #endregion
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Checking shows the section and adds one default row if the grid is empty. Unchecking a
        /// section that has rows queues the saved ids and, after confirmation, deletes them at once
        /// through GuardarEjecucionesBienes with an empty list, then audits and clears; rows that
        /// were never saved are simply cleared.
        /// </summary>
        private void chkEjecBienes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var estadoCheck = chkEjecBienes.Checked;
                if (estadoCheck)
                {
                    gbBienes.Visible = true;
                    if (dgEjecBienes.Rows.Count == 0)
                    {
                        var registro = new EjecucionBienesDto { Fecha = new DateTime(2022, 12, 31) };
                        _dsEjecBienes.Add(registro);
                        dgEjecBienes.DataSource = _dsEjecBienes;
                        dgEjecBienes.Refresh();
                    }
                }
                else
                {
                    if (dgEjecBienes.Rows.Count == 0)
                    {
                        gbBienes.Visible = false;
                        return;
                    }

                    var data = _dsEjecBienes.ToList();
                    foreach (EjecucionBienesDto ejecs in data)
                    {
                        if (ejecs.Id != 0) _idFilasEliminadasBienes.Add(ejecs.Id);
                    }
                    if (_idFilasEliminadasBienes.Any())
                    {
                        DialogResult dialogResult = MessageBox.Show(GlobalResources.ResourceSelnoRix.MsgEliminarConfirmAll, "Advertencia", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                        if (dialogResult != System.Windows.Forms.DialogResult.Yes)
                        {
                            // On No, only the ids queued just now are taken back out, so earlier
                            // single-row deletions stay queued. Re-checking the box runs this
                            // handler again, which only shows the section because rows exist.
                            _idFilasEliminadasBienes.RemoveAll(id => data.Any(d => d.Id == id));
                            chkEjecBienes.Checked = true;
                            return;
                        }
                        gbBienes.Visible = false;
                        // Nothing from the grid is saved here; only the queued ids are deleted.
                        DistribucionDividendoBll.GuardarEjecucionesBienes(new List<EjecucionBienesDto>(), _idFilasEliminadasBienes);

                        var auditoriaDto = new AuditoriaDto();
                        int tipoModulo = (int)Enumerador.ModuloSistema.Distribuciones;
                        auditoriaDto.TipoModulo = tipoModulo;
                        int tipoFuncionalidad = 15;
                        auditoriaDto.TipoFuncionalidad = tipoFuncionalidad;
                        int tipoAccion = (int)Enumerador.Accion.Eliminar;
                        auditoriaDto.TipoAccion = tipoAccion;
                        auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                        auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;
                        auditoriaDto.NodoDescripcion = null;

                        AuditoriaBll.GuardarAuditoria(auditoriaDto);

                        // LimpiarBienes also creates a fresh deletion queue.
                        LimpiarBienes();
                        RefreshMontoTotalBienes();
                        MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgEliminarExito, @"Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        gbBienes.Visible = false;
                        LimpiarBienes();
                        RefreshMontoTotalBienes();
                    }
                }
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Importing needs a selected dividend. Checking chkManual first switches the split to
        /// manual, which blanks the amounts when the box is enabled, before CargaArchivo fills them
        /// from the file.
        /// </summary>
        private void cmdImportar_Click(object sender, EventArgs e)
        {
            if (dgDistDividendo.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show(                    
                    "Debe seleccionar o ingresar los datos de un dividendo distribuido durante el año, luego es factible cargar el archivo la distribución del dividendo por Accionista."
                    , "Advertencia"
                    , System.Windows.Forms.MessageBoxButtons.OK
                    , System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }
            else
            {
                chkManual.Checked = true;
                CargaArchivo();
            }
        }

        /// <summary>
        /// Reads a semicolon-separated file of shareholder RUT and historical amount and applies
        /// the amounts to the shareholder grid of the current dividend. It then checks that the
        /// totals match the dividend and, if every line and total passes, saves all dividends at
        /// once. Errors are collected with file line numbers and shown together; any error cancels
        /// the save, although amounts already written into the grid rows stay.
        /// </summary>
        private void CargaArchivo()
        {
            var rowIndex = dgDistDividendo.CurrentCell.RowIndex;
            var dividendoG = _dsDistDividendo[rowIndex];
            try
            {
                string linea;
                string[] fila = null;
                long monto = 0;
                // NumberStyles.Any with the current culture accepts grouping separators and a
                // currency symbol in that culture's format, e.g. "1.500.000" under a culture that
                // groups with dots.
                NumberStyles numbars = NumberStyles.Any;
                CultureInfo culturaMontoOrigen = Thread.CurrentThread.CurrentCulture;
                long montoNumerico;

                // ErrorDto columns refer to the file: 1 for the RUT, 2 for the amount and 0 for
                // the total checks.
                var listaErrorLocal = new List<ErrorDto>();
                DistribucionRetiroDto distribucionRetirosDtNew = null;

                var listaDistRetDtoNew = new List<DistribucionRetiroDto>();

                using (var openFile = new System.Windows.Forms.OpenFileDialog())
                {
                    openFile.Filter = "csv files | *.csv";
                    openFile.Multiselect = false;

                    if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        var info = new System.IO.FileInfo(openFile.FileName);
                        // Files above 62,500,000 bytes, and empty files, are rejected before any
                        // reading.
                        if (info.Length > 62500000L)
                        {
                            MessageBox.Show(this, @"El tamaño del archivo:" + info.Length.ToString("N0") + @" bytes, supera el máximo permitido para este tipo de archivo.", @"Error Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (info.Length == 0)
                        {
                            MessageBox.Show(this, @"El archivo seleccionado no contiene filas, por favor seleccion un archivo válido.", @"Error Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var pathArchivo = openFile.FileName;

                        int iteraLinea = 0;

                        using (var oportunidad = new System.IO.StreamReader(new System.IO.FileStream(pathArchivo, System.IO.FileMode.Open), System.Text.Encoding.Default))
                        {
                            while (!oportunidad.EndOfStream)
                            {
                                iteraLinea++;
                                linea = oportunidad.ReadLine();
                                if (linea != null) fila = linea.Split(';');
                                // Every line, header included, must split into exactly two fields.
                                // One bad line aborts the whole import with a message, and nothing
                                // is applied.
                                if (fila != null && fila.Count() != 2)
                                {
                                    System.Windows.Forms.MessageBox.Show(this,
                                        "La cantidad de columnas no corresponde, deben ser 2 (RUT Socio;Monto",
                                        "Guardar",
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.
                                            Stop);

                                    return;
                                }
                                // Lectura linea
                                if (iteraLinea > 1) // no lee cabecera
                                {
                                    if (fila != null)
                                    {
                                        #region Carga Datos de distribución por Accionista

                                        distribucionRetirosDtNew = new DistribucionRetiroDto();

                                        #region rut accionista y socio accionista
                                        if (string.IsNullOrEmpty(fila[0]))
                                        {
                                            listaErrorLocal.Add(new ErrorDto(1, iteraLinea, "El RUT del accionista es obligatorio."));
                                        }
                                        else
                                        {
                                            // A RUT without a hyphen gets one before its last
                                            // character: "123456789" becomes "12345678-9".
                                            if (!fila[0].Contains("-"))
                                            {
                                                fila[0] = fila[0].Substring(0, fila[0].Length - 1) + "-" +
                                                           fila[0].Substring(fila[0].Length - 1, 1);
                                            }

                                            var arrayRut = fila[0].Split('-');

                                            if (ValidacionRut.ValidoConGuion(fila[0]))
                                            {
                                                distribucionRetirosDtNew.Rut = int.Parse(arrayRut[0]);
                                                // The check digit is recomputed from the number with
                                                // ValidacionRut.Digito rather than taken from the
                                                // file.
                                                distribucionRetirosDtNew.DvRut =
                                                    ValidacionRut.Digito(distribucionRetirosDtNew.Rut);

                                                #region Valida socio accionista

                                                long rutTmp = distribucionRetirosDtNew.Rut;
                                                var personaFiltro = new FiltroDto();
                                                personaFiltro.RutPer = distribucionRetirosDtNew.Rut;

                                                PersonaDto persona =
                                                    new List<PersonaDto>(PersonaBll.ObtenerPersona(personaFiltro))
                                                        .SingleOrDefault();
                                                int idPersona = 0;
                                                if (persona != null) idPersona = persona.Id;

                                                // Without a dividend date the membership check is
                                                // skipped and IdSocAcc stays unset.
                                                if (dividendoG.Fecha != null)
                                                {
                                                    var existeSocAcc = CompSocietBll.ExisteSocAccByIdFecha(Program.Contribuyente.Id , idPersona, (DateTime)dividendoG.Fecha);

                                                    if (existeSocAcc == null)
                                                    {
                                                        listaErrorLocal.Add(new ErrorDto(1, iteraLinea, "El RUT del accionista:" + rutTmp.ToString() + " no existe en la composición societaria a la fecha de distribución"));
                                                        // continue skips this line's amount; the remaining
                                                        // lines are still read.
                                                        continue;
                                                    }
                                                    distribucionRetirosDtNew.IdSocAcc = existeSocAcc.IdSocAcc;
                                                }

                                                #endregion

                                            }
                                            else
                                            {
                                                listaErrorLocal.Add(new ErrorDto(1, iteraLinea, "El rut no es válido:" + fila[0]));
                                                continue;
                                            }

                                            if (long.TryParse(fila[1], numbars, culturaMontoOrigen, out montoNumerico))
                                                monto = montoNumerico;
                                            else
                                            {
                                                listaErrorLocal.Add(new ErrorDto(2, iteraLinea, "El monto no es válido."));
                                                continue;
                                            }

                                            // Amounts must be from 1 to 999,999,999,999,999 (15
                                            // digits). The updated value comes from
                                            // MontoActualizadoIPC with the dividend's date.
                                            if (monto <= 0 || monto > 999999999999999)
                                            {
                                                listaErrorLocal.Add(new ErrorDto(2, iteraLinea, "El monto debe ser mayor que cero y hasta de 15 dígitos."));
                                                continue;
                                            }
                                            else
                                            {
                                                distribucionRetirosDtNew.MontoHist = (long)monto;
                                                long montoActualizado = (long)FuncionesFormulario.MontoActualizadoIPC(dividendoG.Fecha, distribucionRetirosDtNew.MontoHist);
                                                distribucionRetirosDtNew.MontoAct = montoActualizado;
                                                listaDistRetDtoNew.Add(distribucionRetirosDtNew);
                                            }
                                        }

                                        #endregion
                                        #endregion
                                    }
                                }
                            }
                            #region Guarda porporción al accionista en la grilla
                            // Lines are matched to grid rows by numeric RUT. RUTs absent from the
                            // grid are ignored, and shareholders absent from the file keep their
                            // current amounts. Per-share amount = amount ÷ shares, rounded to 4
                            // decimals; example: 750,000 over 300 shares gives 2,500.
                            foreach (DistribucionRetiroDto div in listaDistRetDtoNew)
                            {
                                // SingleOrDefault throws when two grid rows have the same RUT.
                                DividendoAccionistaDto accion = _dsDivAcc.Where(x => x.RutAcc == div.Rut).SingleOrDefault();
                                if (accion != null)
                                {
                                    accion.MontoHist = div.MontoHist;

                                    accion.MontoAct = div.MontoAct;

                                    decimal coeficienteProp = Convert.ToDecimal(div.MontoHist) / Convert.ToDecimal((long)accion.CantAcciones);

                                    coeficienteProp = Math.Round(coeficienteProp, 4, MidpointRounding.AwayFromZero);
                                    accion.MontoAccion = coeficienteProp;
                                }
                            }
                            #endregion

                            // The grid's rows are the same objects as the dividend's list, so
                            // these sums include the imported amounts.
                            _idFilasEliminadas = _idFilasEliminadas ?? new List<int>();
                            long totMontoHist = dividendoG.ListaDividendoAccionista.Sum(p => p.MontoHist ?? 0);
                            long totMontoAct = dividendoG.ListaDividendoAccionista.Sum(p => p.MontoAct ?? 0);
                            // The same rounding absorption as GuardarCambiosGrillaDivAcc: when the
                            // historical totals already match, the whole updated-amount difference
                            // goes to one shareholder.
                            if (dividendoG.MontoGlbHist == totMontoHist && dividendoG.MontoAct != totMontoAct)
                            {
                                long montoAct = (long)dividendoG.MontoAct;
                                long difMontoAct = montoAct - totMontoAct;

                                if (difMontoAct > 0)
                                {
                                    foreach (DividendoAccionistaDto item in dividendoG.ListaDividendoAccionista.OrderBy(p => p.MontoAct))
                                    {
                                        item.MontoAct += Math.Abs(difMontoAct);
                                        break;
                                    }
                                }

                                if (difMontoAct < 0)
                                {
                                    foreach (DividendoAccionistaDto item in dividendoG.ListaDividendoAccionista.OrderByDescending(p => p.MontoAct))
                                    {
                                        item.MontoAct -= Math.Abs(difMontoAct);
                                        break;
                                    }
                                }
                            }
                            #region Asegura que la suma de los dividendos sea igual al monto global del dividendo en la grilla padre

                            long totalMontoAct = dividendoG.ListaDividendoAccionista.Sum(p => p.MontoAct ?? 0);

                            // Total mismatches are reported with the last line number read.
                            if (dividendoG.MontoAct != totalMontoAct)
                                listaErrorLocal.Add(new ErrorDto(0, iteraLinea,
                                    "El total Actualizado de la distribución de diviendos por accionista es distinta del total dividendo del año."));

                            if (dividendoG.MontoGlbHist != totMontoHist)
                                listaErrorLocal.Add(new ErrorDto(0, iteraLinea,
                                    "El total Histórico de la distribución de diviendos por accionista es distinta del total dividendo del año."));
                            #endregion

                            if (listaErrorLocal.Count() > 0)
                            {
                                var formErrorGrilla = new FrmListaErrorGrilla();
                                formErrorGrilla.ListErrorDto = listaErrorLocal.ToList();
                                formErrorGrilla.ShowRefreshGrilla();
                                formErrorGrilla.ShowDialog();
                                return;
                            }

                            // Every dividend row is saved, not only the imported one, together
                            // with the deletion queue, and the audit always records an insert.
                            var data = _dsDistDividendo.ToList();
                            data = DistribucionDividendoBll.GuardarDistribucionDividendo(Program.Contribuyente.Id, data, _idFilasEliminadas);
                            var auditoriaDto = new AuditoriaDto();
                            int tipoModulo = (int)Enumerador.ModuloSistema.Distribuciones;
                            auditoriaDto.TipoModulo = tipoModulo;
                            int tipoFuncionalidad = (int)Enumerador.FuncionalidadSistema.DividendoDistribuidoDuranteElAño;
                            auditoriaDto.TipoFuncionalidad = tipoFuncionalidad;
                            int tipoAccion = (int)Enumerador.Accion.Agregar;
                            auditoriaDto.TipoAccion = tipoAccion;
                            auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                            auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;
                            auditoriaDto.NodoDescripcion = null;

                            AuditoriaBll.GuardarAuditoria(auditoriaDto);

                            _dsDistDividendo.Clear();
                            _idFilasEliminadas.Clear();
                            // The same reload sequence as Guardar.
                            _habilitaRowEnter = false;

                            foreach (var dto in data)
                            {
                                _dsDistDividendo.Add(dto);
                            }
                            dgDistDividendo.DataSource = _dsDistDividendo;
                            dgDistDividendo.Refresh();

                            LimpiaGrillaDivAccionista();

                            Automatizacion.ActualizacionGeneral();
                            Program.FormMenu.ReloadRli(Program.FormMenu.FormDistribucionEmpresa);

                            MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgGuardarExito, @"Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }
    }
}
