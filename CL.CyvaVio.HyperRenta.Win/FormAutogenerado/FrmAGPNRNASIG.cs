/*
 * Edits, as a grid, the values stored for one structure node (ContextoFrm.EstructuraContrib_Id).
 * Each row groups the items that share a Fila number and shows them in Fecha, Descripción and
 * Monto columns, with a running Monto total below the grid. Load builds an untyped DataSet, fills
 * it from ItemBll.ObtenerItemsValor and binds it; edits pass through key filters and type checks,
 * and rows can be appended or deleted. Guardar validates every row, flattens the grid into
 * ItemPlantillaDto objects, sends them with the Fila numbers of deleted rows to
 * ItemBll.GuardarItemsGrilla, logs an audit record and reloads. Grid column indexes are used to
 * read DataTable columns, so both must keep the order IdRow, NumFila, Fecha, Descripción, Monto.
 */
namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    using System.Data;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Business;
    using CL.CyvaVio.HyperRenta.Util;
    using CL.CyvaVio.HyperRenta.Win.GlobalResources;
    using CL.CyvaVio.HyperRenta.Win.Formulario.General;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;

    public partial class FrmAGPNRNASIG : CL.CyvaVio.HyperRenta.Win.Extension.FormPanel
    {
        #region "Propiedades"

        /// <summary>
        /// Must be set before the form loads: Load reads NombreNodo for the title, and
        /// RefreshGrilla and Guardar read EstructuraContrib_Id.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }
        /// <summary>
        /// Holds the single table "dtGrilla" built by DefineDataSet and bound to dgGen;
        /// RefreshGrilla clears and refills it rather than replacing it.
        /// </summary>
        private DataSet DsGrilla;
        /// <summary>
        /// Items to save, rebuilt by GetDataGridViewToEntity and then replaced by what
        /// GuardarItemsGrilla returns.
        /// </summary>
        private List<ItemPlantillaDto> GlbDto { get; set; }
        /// <summary>
        /// False until the form is first shown and while RefreshGrilla(false) reloads, so the
        /// cell-change and type-check handlers ignore values written by code.
        /// </summary>
        private bool _habilitaValidacion { get; set; }
        /// <summary>
        /// Becomes true once the grid first receives focus; until then DataBindingComplete keeps
        /// clearing the selection.
        /// </summary>
        private bool _habilitaRowEnter { get; set; }
        /// <summary>
        /// NumFila values of stored rows the user removed, sent with the save so they are deleted
        /// there; rows added on screen have no NumFila and never enter it.
        /// </summary>
        private List<int> _idFilasEliminadas { get; set; }
        /// <summary>
        /// Last Monto total computed by RefreshMontoTotalAct, reset to 0 by Limpiar.
        /// </summary>
        private long MontoTotalPrincipalFrm { get; set; } 

        #endregion

        #region "Constructor y eventos del Formulario"
        public FrmAGPNRNASIG()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order matters: RefreshGrilla fills the table that DefineDataSet creates, and Limpiar
        /// creates the deleted-row list that later deletions add to.
        /// </summary>
        private void FrmAGPNRNASIG_Load(object sender, EventArgs e)
        {
            // The handler does nothing with the exception, so a value the grid cannot format or
            // commit does not bring up the grid's default error dialog.
            dgGen.DataError += new DataGridViewDataErrorEventHandler(dgGen_DataError);
            this.lblTitulo.Text = ContextoFrm.NombreNodo.ToUpper();
            DefineDataSet();
            Limpiar();
            RefreshGrilla(true);
        }

        /// <summary>
        /// Validation is switched on only here, after Load's initial fill and binding have already
        /// raised their cell events.
        /// </summary>
        private void FrmAGPNRNASIG_Shown(object sender, EventArgs e)
        {
            _habilitaValidacion = true;
        }

        /// <summary>
        /// Column names must equal the DataPropertyName of the grid columns and the Nombre of
        /// loaded items. Other methods read dataRow.Row by grid column index, so index 3 is
        /// Descripción and index 4 is Monto.
        /// </summary>
        private void DefineDataSet()
        {
            DataTable dtGrilla = new DataTable("dtGrilla");

            //LOOP de columnas
            DataColumn columna = new DataColumn();
            // Every column allows DBNull, so a row added by Nuevo or by Enter can carry only its
            // IdRow until the user fills it.
            columna.DataType = System.Type.GetType("System.Int32");
            columna.AllowDBNull = true;
            columna.ColumnName = "IdRow";
            dtGrilla.Columns.Add(columna);
            columna = new DataColumn();
            columna.DataType = System.Type.GetType("System.Int32");
            columna.AllowDBNull = true;
            columna.ColumnName = "NumFila";
            dtGrilla.Columns.Add(columna);
            columna = new DataColumn();
            columna.DataType = System.Type.GetType("System.DateTime");
            columna.AllowDBNull = true;
            columna.ColumnName = "Fecha"; 
            dtGrilla.Columns.Add(columna);
            columna = new DataColumn();
            columna.DataType = System.Type.GetType("System.String");
            columna.AllowDBNull = true;
            columna.ColumnName = "Descripción"; 
            dtGrilla.Columns.Add(columna);
            columna = new DataColumn();
            columna.DataType = System.Type.GetType("System.Int64");
            columna.AllowDBNull = true;
            columna.ColumnName = "Monto"; 
            dtGrilla.Columns.Add(columna);
            DsGrilla = new DataSet();
            DsGrilla.Tables.Add(dtGrilla);
        }

        #endregion

        #region "Eventos Grilla"

        private void dgGen_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Exception ErrorDatos = e.Exception;
            return;
        }

        /// <summary>
        /// Asks for confirmation before deleting the current row; nothing happens when no row is
        /// current.
        /// </summary>
        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            if (dgGen.CurrentRow == null)
                return;
            DialogResult res = MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (res != DialogResult.Yes)
                return;
            EliminarFilaSelected();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }
       
        /// <summary>
        /// The editing TextBox is reused across cells, so both key filters are detached first and
        /// then only the one that matches the column type is attached. Without the removal, a
        /// filter from a numeric column would stay on the text column or be attached twice.
        /// </summary>
        private void dgGen_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //quita evento de validacion de ser int.
            int CurrentColumn = dgGen.CurrentCell.ColumnIndex;
            string dataTypeCurrent = this.dgGen.Columns[CurrentColumn].ValueType.FullName;
            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
            // Matches the short type name inside FullName, so columns of type System.Int32 and
            // System.Int64 both get the digits-only filter.
            if (dataTypeCurrent.Contains(typeof(int).Name) || dataTypeCurrent.Contains(typeof(long).Name))
            {
                TextBox nro = e.Control as TextBox;
                if (nro != null)
                {
                    nro.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
                }
            }
            //quita evento de validacion de ser decimal.
            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
            if (dataTypeCurrent.Contains(typeof(decimal).Name))
            {
                TextBox nro = e.Control as TextBox;
                if (nro != null)
                {
                    nro.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
                }
            }
        }

        /// <summary>
        /// Setting e.Cancel when the text does not fit the column type keeps the user in the cell;
        /// before the form is shown nothing is checked.
        /// </summary>
        private void dgGen_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!_habilitaValidacion)
                return;
            int currentCol = e.ColumnIndex;
            int currentRow = e.RowIndex;
            string value = e.FormattedValue.ToString();
            //-----------------------
            string dataTypeCurrent = dgGen.Columns[currentCol].ValueType.FullName;
            bool ok = Program.EventosComunes.ValidaCelda_TipoDato(dataTypeCurrent, value);
            if (!ok)
                e.Cancel = true;
        }

        private void dgGen_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion)
                return;
            if (!_habilitaRowEnter)
                return;
            int currentCol = e.ColumnIndex;
            int currentRow = e.RowIndex;
            DataRowView dataRow = (DataRowView)this.dgGen.Rows[currentRow].DataBoundItem;
            //*-------------------------------------------------
            ErrorDto error = ValidaCelda(currentRow, currentCol, dataRow);
            if (error != null)
            {
                MessageBox.Show(this, error.Descripcion, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs the full-grid validation first, which also deletes a trailing row whose Descripción
        /// and Monto are blank. Pressing Nuevo on a blank last row therefore replaces it instead of
        /// stacking a second blank row. The new row gets only an IdRow, one above the current
        /// maximum.
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            if (HayErroresEnGrillaCompleta())
                return;
            DataRow newRow = DsGrilla.Tables[0].NewRow();
            newRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
            DsGrilla.Tables[0].Rows.Add(newRow);
        }

        /// <summary>
        /// Enter on the last cell of the last row appends a row with the next IdRow and sends TAB
        /// to move the cursor forward. It returns true so the grid does not also handle the key;
        /// every other key goes to the base class. Unlike Nuevo, no validation runs first.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            try
            {
                if (this.dgGen.ContainsFocus && keyData == Keys.Return && this.dgGen.CurrentCell != null)
                {
                    int selectedRow = this.dgGen.CurrentCell.RowIndex;
                    int selectedCol = this.dgGen.CurrentCell.ColumnIndex;
                    if (selectedRow == (dgGen.RowCount - 1) && selectedCol == (dgGen.Columns.Count - 1))
                    {
                        DataRow newRow = DsGrilla.Tables[0].NewRow();
                        newRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
                        DsGrilla.Tables[0].Rows.Add(newRow);
                        SendKeys.Send("{TAB}");
                        return true;
                    }
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // Logs through the Enterprise Library "WIN" policy, then rethrows as
                // SelnoRixException with the generic error text; the other try blocks below follow
                // the same pattern.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Marks the grid as entered, which stops DataBindingComplete from clearing the selection
        /// on later bindings.
        /// </summary>
        private void dgGen_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnter = true;
        }
       
        private void dgGen_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Whichever column changed, the Monto total is recomputed. Nothing runs while validation
        /// is off, so RefreshGrilla recomputes the total itself after a reload.
        /// </summary>
        private void dgGen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region "Propagar Nombre Nodo"
            if (!_habilitaValidacion)
                return;
            //------------
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            DataRowView dataRow = (DataRowView)this.dgGen.Rows[rowIndex].DataBoundItem;
            int? numFila = null; if (!string.IsNullOrEmpty(dataRow.Row["NumFila"].ToString())) numFila = Convert.ToInt32(dataRow.Row["NumFila"].ToString());
            int IdRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());
            //------------
            if (columnIndex == dgGen.Columns["Column_24"].Index){}
            if (columnIndex == dgGen.Columns["Column_25"].Index){}
            if (columnIndex == dgGen.Columns["Column_26"].Index){}
            RefreshMontoTotalAct();
            #endregion
        }

        /// <summary>
        /// Until the user first enters the grid, each binding completion leaves no cell selected or
        /// current, so the form opens without a highlighted cell.
        /// </summary>
        private void dgGen_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_habilitaRowEnter)
                return;
            //Siempre 1er evento DataBindingComplete OnOff :
            this.dgGen.ClearSelection();
            this.dgGen.CurrentCell = null;
        }

        #endregion

        #region "Metodos Locales"

        /// <summary>
        /// Removes the current row from the DataTable. If the row came from storage (NumFila set),
        /// its number is kept so Guardar can delete it; a row added on screen is simply dropped.
        /// The total is then recomputed.
        /// </summary>
        private void EliminarFilaSelected()
        {
            try
            {
                if (dgGen.CurrentRow == null)
                    return;
                int selectedRow = dgGen.CurrentRow.Index;
                DataRowView dataRow = (DataRowView)this.dgGen.Rows[selectedRow].DataBoundItem;
                string NumFila = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(NumFila))
                {
                    int NumFilaInt = Convert.ToInt32(NumFila);
                    _idFilasEliminadas.Add(NumFilaInt);
                }
                // Delete acts on the underlying DataRow and the bound view hides deleted rows, so
                // the grid's row count drops by one.
                dataRow.Delete();
                dgGen.Refresh();
                dgGen.Refresh();
                //Propagracion MontoTotal:
                RefreshMontoTotalAct();
            }
            catch (HyperRenta.CrossCutting.SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Sums the Monto column over every grid row, counting blanks as 0, shows the result with
        /// the N0 format and stores it. Example: 1500, a blank and 2500 give 4000, shown with
        /// thousands grouping.
        /// </summary>
        private void RefreshMontoTotalAct()
        {
            List<ErrorDto> ListError = new List<ErrorDto>();
            int totalRows = dgGen.RowCount;
            int totalCols = dgGen.ColumnCount;
            // The grid index of Column_26 is used to read the DataRow; this works only because the
            // table and the grid share their column order.
            int currentCol = dgGen.Columns["Column_26"].Index;
            long totalValueCol26 = 0;
            for (int currentRow = 0; currentRow < totalRows; currentRow++)
            {
                DataRowView dataRow = (DataRowView)this.dgGen.Rows[currentRow].DataBoundItem;
                string valor = dataRow.Row[currentCol].ToString();
                long valorInt = !string.IsNullOrEmpty(valor) ? Convert.ToInt64(valor) : 0;
                totalValueCol26 += valorInt;
            }
            lblTotalMontoAct.Text = totalValueCol26.ToString("N0");
            MontoTotalPrincipalFrm = totalValueCol26;
        }

        /// <summary>
        /// Resets the per-session state: the error provider, the DTO list, the deleted-row list and
        /// the total. Guardar calls it after a save so removed rows are not sent again.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                errorProvider.Clear();
                GlbDto = new List<ItemPlantillaDto>();
                _idFilasEliminadas = new List<int>();
                lblTotalMontoAct.Text = "0";MontoTotalPrincipalFrm = 0;
            }
            catch (HyperRenta.CrossCutting.SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }
        
        /// <summary>
        /// Reloads all rows for the node from ItemBll.ObtenerItemsValor. With primeraVez false,
        /// validation is turned off during the reload and restored in the finally block, even on
        /// failure. On the first call validation is already off because Shown has not fired yet.
        /// </summary>
        private void RefreshGrilla(bool primeraVez)
        {
            if (!primeraVez)
                _habilitaValidacion = false;
            try
            {
                // Clearing through the DataSet removes the rows of its only table while keeping
                // its columns and the grid binding.
                DsGrilla.Tables[0].DataSet.Clear();
                DataRow newRow;
                var list = ItemBll.ObtenerItemsValor(ContextoFrm.EstructuraContrib_Id);
                // Groups items by Fila so each group becomes one grid row; each item's Nombre
                // names the table column that receives its Valor. Example: two items with Fila 7
                // and one with Fila 9 give two rows, IdRow 1 with NumFila 7 and IdRow 2 with
                // NumFila 9.
                var groupByFilaResult = from p in list
                                        group p by p.Fila into grp
                                        select new
                                        {
                                            NumFila = grp.Key,
                                            Count = grp.Count(),
                                            Items = grp.ToList()
                                        };
                int idRow = 1;
                foreach (var item in groupByFilaResult)
                {
                    newRow = DsGrilla.Tables[0].NewRow();
                    newRow["NumFila"] = item.NumFila;newRow["IdRow"] = idRow;
                    foreach (var val in item.Items)
                    {
                        newRow[val.Nombre] = val.Valor;
                    } 
                    DsGrilla.Tables[0].Rows.Add(newRow);
                    idRow++;
                }
                //----------
                if (DsGrilla.Tables[0].Rows.Count == 0)
                {
                    // With nothing stored, one blank row with IdRow 1 is shown so the user can
                    // start typing. The total is not recomputed, so the label keeps the 0 that
                    // Limpiar wrote before this call.
                    DataRow newRow2 = DsGrilla.Tables[0].NewRow();
                    newRow2["IdRow"] = 1;
                    DsGrilla.Tables[0].Rows.Add(newRow2);
                    dgGen.DataSource = DsGrilla;dgGen.DataMember = "dtGrilla";
                    //Siempre 1er evento DataBindingComplete OnOff :
                    this.dgGen.ClearSelection();
                    this.dgGen.CurrentCell = null;
                    return;
                }
                //--------
                this.dgGen.ClearSelection();
                // Clears the selection before binding; in this non-empty case the total is
                // recomputed after the grid is bound.
                this.dgGen.CurrentCell = null;
                dgGen.DataSource = DsGrilla;dgGen.DataMember = "dtGrilla";
                //Propagracion MontoTotal:
                RefreshMontoTotalAct();
            }
            catch (HyperRenta.CrossCutting.SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
            finally
            {
                if (!primeraVez)
                    _habilitaValidacion = true;
            }
        }

        /// <summary>
        /// Flattens the grid into GlbDto, making one ItemPlantillaDto per row and per column. Fila
        /// is the row's NumFila, or null for a row added on screen. Id is the number after the
        /// underscore in the column name, and Valor is the cell text. Example: a row with NumFila 7
        /// yields three DTOs with Ids 24, 25 and 26.
        /// </summary>
        private void GetDataGridViewToEntity()
        {
            GlbDto = new List<ItemPlantillaDto>();
            //------
            string usuCreacion = String.Empty;
            // The item with id 26 (the Monto column) is the one flagged as ItemPrincipalFrm.
            int CurrentColPrincipal = Convert.ToInt32("26");
            int totalRows = dgGen.RowCount;
            int totalCols = dgGen.ColumnCount;
            if (totalRows == 0)
                return;
            for (int currentRow = 0; currentRow < totalRows; currentRow++)
            {
                DataRowView dataRow = (DataRowView)this.dgGen.Rows[currentRow].DataBoundItem;
                int? numFila = null; string NumFila = dataRow.Row["NumFila"].ToString(); if (!string.IsNullOrEmpty(NumFila)) numFila = Convert.ToInt32(NumFila);
                int IdRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());
                // Starting at index 2 skips the hidden IdRow and NumFila columns, whose names
                // carry no number.
                for (int currentCol = 2; currentCol < totalCols; currentCol++)
                {
                    string colName = dgGen.Columns[currentCol].Name;
                    // Relies on editable grid columns being named Column_<number>.
                    int id = Convert.ToInt32(colName.Split('_')[1]);
                    string tipoDato = dgGen.Columns[currentCol].ValueType.Name;
                    ItemPlantillaDto dto = new ItemPlantillaDto();
                    dto.Fila = numFila;
                    dto.Id = id;
                    dto.Valor = dataRow.Row[currentCol].ToString();
                    if (id == CurrentColPrincipal)
                        dto.ItemPrincipalFrm = true;
                    // Dates are sent as short date strings in the current culture rather than as
                    // the DateTime's full text.
                    if (!string.IsNullOrEmpty(dto.Valor) && tipoDato.Contains(typeof(DateTime).Name))
                        dto.Valor = Convert.ToDateTime(dto.Valor).ToShortDateString();
                    GlbDto.Add(dto);
                }
            }
        }

        /// <summary>
        /// Checks one cell against the required-field rules and returns its error, or null when the
        /// cell passes or is read-only. Fecha, Descripción and Monto must not be blank, and Monto
        /// must not be 0. The cell is reset to white first and turned light pink when it fails.
        /// </summary>
        private ErrorDto ValidaCelda(int rowIndex, int columnIndex, DataRowView dataRow)
        {
            if (this.dgGen.Rows[rowIndex].Cells[columnIndex].ReadOnly)
                return null;
            //------------
            string valor = dataRow.Row[columnIndex].ToString();
            this.dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White;
            string header = dgGen.Columns[columnIndex].HeaderText;
            //------ Fecha:
            if (columnIndex == dgGen.Columns["Column_24"].Index)
            {
                if (string.IsNullOrEmpty(valor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    // The ErrorDto receives columnIndex - 1 and rowIndex + 1. Because of the two
                    // hidden leading columns, these are the one-based visible column and row, so a
                    // blank Fecha in the first row gives (1, 1).
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, String.Format(ResourceSelnoRix.MsgCampoParRequerido, header));
                }
            }
            //------ Descripción:
            if (columnIndex == dgGen.Columns["Column_25"].Index){
                if (string.IsNullOrEmpty(valor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, String.Format(ResourceSelnoRix.MsgCampoParRequerido, header));
                }
            }
            //------ Monto:
            if (columnIndex == dgGen.Columns["Column_26"].Index){
                if (string.IsNullOrEmpty(valor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, String.Format(ResourceSelnoRix.MsgCampoParRequerido, header));
                }
                else if (valor.Trim().Equals("0"))
                {
                    // Monto is stored as Int64, so a zero value reads back as the text "0" and is
                    // caught here; negative amounts pass.
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, ResourceSelnoRix.ErrorMontoMinimo);
                }
            }
            return null;
        }
       
        /// <summary>
        /// Runs the save sequence: commit the cell being edited, validate the whole grid, build the
        /// DTOs, confirm, close other open forms, save, audit, reload and refresh the node amount
        /// in the menu form. A validation failure, a "No" answer or a refusal to close stops it
        /// before anything is saved.
        /// </summary>
        private void Guardar()
        {
            try
            {
                // Moving focus to the button ends the current cell edit, so the value being typed
                // is validated and written to the DataRow before the grid is read.
                BtnGuardar.Focus();
                if (HayErroresEnGrillaCompleta())
                    return;
                //Get Datos
                GetDataGridViewToEntity();
                DialogResult res = MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (res != DialogResult.Yes)
                    return;
                //////-------------------Cerrar ventanas anidadas------------
                //////-------------------------------------------------------
                bool closed = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormRli, true);
                // If CierraFormularioActivos returns false, the save stops with nothing written.
                if (!closed)
                    return;
                //////------------GUARDAR EN BD-----------------
                GlbDto = ItemBll.GuardarItemsGrilla(GlbDto, ContextoFrm.EstructuraContrib_Id, _idFilasEliminadas);
                //******Log Auditoria*******
                AuditoriaDto audiDto = new AuditoriaDto();
                // Builds the audit record for the update; the module and functionality codes are
                // passed as given.
                audiDto.TipoModulo = 1;
                audiDto.TipoFuncionalidad = 8;
                audiDto.TipoAccion = 2;//ACTUALIZAR
                audiDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                audiDto.Usuario = Program.UsrConectado.UsrLogin;
                audiDto.NodoDescripcion = ContextoFrm.NombreNodo;
                AuditoriaBll.GuardarAuditoria(audiDto);
                //********Limpiar y Refrescar**********
                Limpiar();
                // Reloads with primeraVez false, so the value-change handlers stay quiet while the
                // stored rows are read back.
                RefreshGrilla(false);
                //--------------------------------------------------------
                Program.FormMenu.FormRli.RefreshMontoNodo(ContextoFrm.EstructuraContrib_Id);
                //--------------------------------------------------------
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (HyperRenta.CrossCutting.SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new HyperRenta.CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Validates every cell from column 2 on in every row. When any cell fails, it lists the
        /// errors in a modal FrmListaErrorGrilla and returns true. The last row is deleted instead
        /// of checked when its Descripción and Monto are both blank; if it had a NumFila, that
        /// number joins the deleted list.
        /// </summary>
        private bool HayErroresEnGrillaCompleta()
        {
            #region "Validación errores"
            int totalRows = dgGen.RowCount;
            int totalCols = dgGen.ColumnCount;
            List<ErrorDto> _lstError = new List<ErrorDto>();
            for (int currentRow = 0; currentRow < totalRows; currentRow++)
            {
                bool borrar = false;
                DataRowView dataRow = (DataRowView)this.dgGen.Rows[currentRow].DataBoundItem;
                //--Eliminar ultima fila vacia : col Descripción , Monto
                if (currentRow == (totalRows - 1)) {
                    if (string.IsNullOrEmpty(dataRow.Row[3].ToString().Trim()) && string.IsNullOrEmpty(dataRow.Row[4].ToString().Trim()))
                    {
                        // EliminarFilaSelected works on the current row, so the current cell is
                        // first moved to this row's Fecha cell.
                        dgGen.CurrentCell = dgGen.Rows[currentRow].Cells[2];EliminarFilaSelected(); borrar = true;
                    }
                }
                if (!borrar)
                {
                    for (int currentCol = 2; currentCol < totalCols; currentCol++)
                    {
                        ErrorDto _ErrorDto = ValidaCelda(currentRow, currentCol, dataRow);
                        if (_ErrorDto != null)
                            _lstError.Add(_ErrorDto);
                    }
                }
            }
            if (_lstError.Count() > 0)
            {
                FrmListaErrorGrilla frm = new FrmListaErrorGrilla();
                frm.ListErrorDto = _lstError.ToList();
                frm.ShowRefreshGrilla();
                frm.ShowDialog();return true;
            }
            else
                return false;
            #endregion
        }
        
        /// <summary>
        /// Returns the largest IdRow shown in the grid, or 0 when there are no rows; callers add 1
        /// for a new row. Example: IdRows 1, 2 and 5 give 5, so the next row gets 6.
        /// </summary>
        private int ObtieneMaxIdRowGrilla()
        {
            int totalRows = dgGen.RowCount;
            int indexIdRowColumn = dgGen.Columns["Column_IdRow"].Index;
            List<int> listIdRow = new List<int>();
            for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
            {
                // Reads the formatted value of the hidden IdRow cell.
                int IdRow = Convert.ToInt32(dgGen.Rows[rowIndex].Cells[indexIdRowColumn].FormattedValue);
                listIdRow.Add(IdRow);
            }
            if (listIdRow.Any())
                return listIdRow.Max();
            else
                return 0;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container that owns the error provider, then runs the base class
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblTitulo = new System.Windows.Forms.Label();
            this.PnlBody = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.BtnNuevo = new System.Windows.Forms.Button();
            this.dgGen = new System.Windows.Forms.DataGridView();
            this.Column_IdRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_NumFila = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_24 = new CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnEliminar = new System.Windows.Forms.Button();
            this.BtnGuardar = new System.Windows.Forms.Button();
            this.PanelTitulo = new System.Windows.Forms.Panel();
            this.lblTotalMontoAct = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.PnlBody.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGen)).BeginInit();
            this.PanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(675, 39);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "AGP-NR-NASIG (AGREGADOS PAGADOS, NO REAJUSTABLES, NO ASIGNABLES)";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlBody
            // 
            this.PnlBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlBody.Controls.Add(this.groupBox);
            this.PnlBody.Location = new System.Drawing.Point(0, 39);
            this.PnlBody.Name = "PnlBody";
            this.PnlBody.Size = new System.Drawing.Size(675, 515);
            this.PnlBody.TabIndex = 1;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.lblTotalMontoAct);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.BtnNuevo);
            this.groupBox.Controls.Add(this.dgGen);
            this.groupBox.Controls.Add(this.BtnEliminar);
            this.groupBox.Controls.Add(this.BtnGuardar);
            this.groupBox.Location = new System.Drawing.Point(3, 5);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(666, 507);
            this.groupBox.TabIndex = 2;
            this.groupBox.TabStop = false;
            // 
            // BtnNuevo
            // 
            this.BtnNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNuevo.Location = new System.Drawing.Point(501, 475);
            this.BtnNuevo.Name = "BtnNuevo";
            this.BtnNuevo.Size = new System.Drawing.Size(75, 23);
            this.BtnNuevo.TabIndex = 20;
            this.BtnNuevo.Text = "Nuevo";
            this.BtnNuevo.UseVisualStyleBackColor = true;
            this.BtnNuevo.Click += new System.EventHandler(this.BtnNuevo_Click);
            // 
            // BtnGuardar
            // 
            this.BtnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnGuardar.Location = new System.Drawing.Point(582, 475);
            this.BtnGuardar.Name = "BtnGuardar";
            this.BtnGuardar.Size = new System.Drawing.Size(75, 23);
            this.BtnGuardar.TabIndex = 30;
            this.BtnGuardar.Text = "Guardar";
            this.BtnGuardar.UseVisualStyleBackColor = true;
            this.BtnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // 
            // BtnEliminar
            // 
            this.BtnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEliminar.Location = new System.Drawing.Point(420, 475);
            this.BtnEliminar.Name = "BtnEliminar";
            this.BtnEliminar.Size = new System.Drawing.Size(75, 23);
            this.BtnEliminar.TabIndex = 10;
            this.BtnEliminar.Text = "Eliminar";
            this.BtnEliminar.UseVisualStyleBackColor = true;
            this.BtnEliminar.Click += new System.EventHandler(this.BtnEliminar_Click);
            // 
            // dgGen
            // 
            this.dgGen.AllowUserToAddRows = false;
            this.dgGen.AllowUserToDeleteRows = false;
            this.dgGen.AllowUserToResizeColumns = false;
            this.dgGen.AllowUserToResizeRows = false;
            this.dgGen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgGen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_IdRow,
            this.Column_NumFila,
            this.Column_24,
            this.Column_25,
            this.Column_26});
            this.dgGen.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgGen.Location = new System.Drawing.Point(8, 14);
            this.dgGen.MultiSelect = false;
            this.dgGen.Name = "dgGen";
            this.dgGen.RowHeadersWidth = 26;
            this.dgGen.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgGen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgGen.Size = new System.Drawing.Size(649, 455);
            this.dgGen.TabIndex = 0;
            this.dgGen.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgGen_CellValidating);
            this.dgGen.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGen_CellValueChanged);
            this.dgGen.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgGen_DataBindingComplete);
            this.dgGen.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgGen_EditingControlShowing);
            this.dgGen.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGen_RowEnter);
            this.dgGen.Enter += new System.EventHandler(this.dgGen_Enter);
            // 
            // Column_IdRow
            // 
            this.Column_IdRow.DataPropertyName = "IdRow";
            this.Column_IdRow.HeaderText = "IdRow";
            this.Column_IdRow.Name = "Column_IdRow";
            this.Column_IdRow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_IdRow.Visible = false;
            // 
            // Column_NumFila
            // 
            this.Column_NumFila.DataPropertyName = "NumFila";
            this.Column_NumFila.HeaderText = "NumFila";
            this.Column_NumFila.Name = "Column_NumFila";
            this.Column_NumFila.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_NumFila.Visible = false;
            // 
            // Column_24
            // 
            this.Column_24.DataPropertyName = "Fecha";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_24.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column_24.HeaderText = "Fecha";
            this.Column_24.Name = "Column_24";
            this.Column_24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_25
            // 
            this.Column_25.DataPropertyName = "Descripción";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_25.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column_25.HeaderText = "Descripción";
            this.Column_25.Name = "Column_25";
            this.Column_25.MaxInputLength = 100;
            this.Column_25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_26
            // 
            this.Column_26.DataPropertyName = "Monto";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            this.Column_26.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column_26.HeaderText = "Monto";
            this.Column_26.Name = "Column_26";
            this.Column_26.MaxInputLength = 24;
            this.Column_26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PanelTitulo
            // 
            this.PanelTitulo.Controls.Add(this.lblTitulo);
            this.PanelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.PanelTitulo.Name = "PanelTitulo";
            this.PanelTitulo.Size = new System.Drawing.Size(675, 39);
            this.PanelTitulo.TabIndex = 0;
            // 
            // lblTotalMontoAct
            // 
            this.lblTotalMontoAct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalMontoAct.AutoSize = true;
            this.lblTotalMontoAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMontoAct.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTotalMontoAct.Location = new System.Drawing.Point(134, 481);
            this.lblTotalMontoAct.Name = "lblTotalMontoAct";
            this.lblTotalMontoAct.Size = new System.Drawing.Size(103, 13);
            this.lblTotalMontoAct.TabIndex = 0;
            this.lblTotalMontoAct.Text = "lblTotalMontoAct";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 481);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total Monto: ";
            // 
            // FrmAGPNRNASIG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 555);
            this.Controls.Add(this.PanelTitulo);
            this.Controls.Add(this.PnlBody);
            this.Name = "FrmAGPNRNASIG";
            this.Tag = "HR-RAB";
            this.Text = "AGP-NR-NASIG (AGREGADOS PAGADOS, NO REAJUSTABLES, NO ASIGNABLES)";
            this.Load += new System.EventHandler(this.FrmAGPNRNASIG_Load);
            this.Shown += new System.EventHandler(this.FrmAGPNRNASIG_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.PnlBody.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGen)).EndInit();
            this.PanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
