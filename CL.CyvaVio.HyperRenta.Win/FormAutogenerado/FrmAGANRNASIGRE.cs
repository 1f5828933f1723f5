/*
 * Shows and edits the rows of one grid-type template node. The rows come from
 * ItemBll.ObtenerItemsValor. RefreshGrilla groups the items by Fila into rows of the local
 * DataTable bound to dgGen. The user adds, deletes and edits rows, and every edit refreshes the
 * amount total. Guardar validates every cell and turns the rows back into ItemPlantillaDto
 * objects. It sends those, together with the row numbers of stored rows the user deleted, to
 * ItemBll.GuardarItemsGrilla, records an audit entry and reloads. ContextoFrm must be set before
 * Load. Load builds the table and binds it, and Shown then switches cell validation on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    public partial class FrmAGANRNASIGRE : FormPanel
    {

        #region Objetos

        /// <summary>
        /// Must be assigned before the form loads: Load reads NombreNodo, and RefreshGrilla and
        /// Guardar read EstructuraContrib_Id, so a null context throws there.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }
        /// <summary>
        /// Holds the items built by GetDataGridViewToEntity, then whatever GuardarItemsGrilla
        /// returns; Limpiar replaces it with an empty list.
        /// </summary>
        List<ItemPlantillaDto> GlbDto { get; set; }

        /// <summary>
        /// Stays false until Shown, so validating and value-changed events raised while the grid is
        /// first filled and bound are ignored; RefreshGrilla(false) also clears it during a reload
        /// and restores it in its finally block.
        /// </summary>
        bool _habilitaValidacion { get; set; }
        /// <summary>
        /// Collects the NumFila of deleted rows that were loaded from storage (rows added in the
        /// form have no NumFila and are not recorded); Guardar passes it to GuardarItemsGrilla and
        /// Limpiar empties it.
        /// </summary>
        List<int> _idFilasEliminadas { get; set; }

        /// <summary>
        /// Last total computed by RefreshMontoTotalAct from the Monto Crédito IPE column; reset to
        /// zero by Limpiar.
        /// </summary>
        long MontoTotalPrincipalFrm { get; set; }
        #endregion

        #region Eventos Formulario

        /// <summary>
        /// Only builds the controls; the grid gets its data in Load, after ContextoFrm has been
        /// set.
        /// </summary>
        public FrmAGANRNASIGRE()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: DefineDataSet creates DsGrilla, which RefreshGrilla fills, and
        /// Limpiar creates the lists before any row can be deleted or saved.
        /// </summary>
        private void FrmAGANRNASIGRE_Load(object sender, EventArgs e)
        {
            //eventos
            this.dgGen.DataError += new DataGridViewDataErrorEventHandler(dgGen_DataError);

            // Replaces the fixed designer title with the node name in upper case.
            this.lblTitulo.Text = this.ContextoFrm.NombreNodo.ToUpper();

            DefineDataSet();

            Limpiar();
            RefreshGrilla(true);
        }

        /// <summary>
        /// Shown fires after Load, so validation is enabled only once the first binding has
        /// finished.
        /// </summary>
        private void FrmAGANRNASIGRE_Shown(object sender, EventArgs e)
        {
            _habilitaValidacion = true;
        }

        #endregion
        #region Metodos formulario

        /// <summary>
        /// The column names must match the grid columns' DataPropertyName values and the item
        /// Nombre values written by RefreshGrilla. The order (IdRow, NumFila, Fecha, Descripción,
        /// Monto Crédito IPE) must also match the grid column order, because several methods index
        /// the DataRow with a grid column index.
        /// </summary>
        private void DefineDataSet()
        {
            DataTable table = new DataTable("dtGrilla");
            //General
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.AllowDBNull = true;
            column.ColumnName = "IdRow";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.AllowDBNull = true;
            column.ColumnName = "NumFila";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.DateTime");
            column.AllowDBNull = true;
            column.ColumnName = "Fecha";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.AllowDBNull = true;
            column.ColumnName = "Descripción";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int64");
            column.AllowDBNull = true;
            column.ColumnName = "Monto Crédito IPE";
            table.Columns.Add(column);

            this.DsGrilla = new DataSet();
            this.DsGrilla.Tables.Add(table);
        }

        /// <summary>
        /// Having a handler stops the DataGridView from showing its default error dialog when a
        /// cell value cannot be formatted or parsed.
        /// </summary>
        private void dgGen_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Exception ex = e.Exception;
        }

        //eliminar con mensaje
        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is nothing to delete and no question is asked.
            if (dgGen.CurrentRow == null) return;

            DialogResult dr = MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dr != System.Windows.Forms.DialogResult.Yes) return;

            EliminarFilaSelected();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// The grid reuses one editing TextBox for every cell. The numeric key filters are
        /// therefore removed first and added again only for a column whose value type name contains
        /// Int32, Int64 or Decimal. Without the removal, a filter added in the amount column would
        /// stay on the description cell or be attached twice.
        /// </summary>
        private void dgGen_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int columnIndex = dgGen.CurrentCell.ColumnIndex;
            string tipoColumnName = dgGen.Columns[columnIndex].ValueType.FullName;

            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
            //solo numero int y decimal
            if (tipoColumnName.Contains(typeof(int).Name)
                || tipoColumnName.Contains(typeof(long).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
            }

            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
            if (tipoColumnName.Contains(typeof(Decimal).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
            }

        }

        /// <summary>
        /// On a failed type check, setting Cancel keeps the user in the cell until the text matches
        /// the column's type.
        /// </summary>
        private void dgGen_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!_habilitaValidacion) return;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            string value = e.FormattedValue.ToString();

            string tipoColumnName = dgGen.Columns[columnIndex].ValueType.FullName;

            //TipoDato
            bool respuestaTipoDato = Program.EventosComunes.ValidaCelda_TipoDato(tipoColumnName, value);
            if (!respuestaTipoDato)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs the required-field rules on a cell the user leaves. It only runs after Shown and
        /// after the grid has received focus, so values set by code before the user enters the grid
        /// raise no message. Only the first rule broken for that cell is shown.
        /// </summary>
        private void dgGen_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion) return;
            if (!_habilitaRowEnter) return;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            // Every grid row is bound to a row of dtGrilla, and AllowUserToAddRows is off, so no
            // placeholder row lacks a bound item.
            DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;

            //Requerido
            ErrorDto dto = ValidaCelda(rowIndex, columnIndex, dataRow);
            if (dto != null)
            {
                MessageBox.Show(this, dto.Descripcion, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// The new row gets an IdRow one above the current highest (1, 2 and 5 give 6). Its NumFila
        /// stays empty, and that is what marks it as not yet stored.
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {
            DataRow dataRow = DsGrilla.Tables[0].NewRow();
            dataRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
            DsGrilla.Tables[0].Rows.Add(dataRow);
        }

        /// <summary>
        /// Enter on the last column of the last row appends a row the same way as BtnNuevo, then
        /// sends Tab so the focus moves into the new row. Returning true consumes the Enter. Every
        /// other key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                //enter crea una nueva fila si se encuentra en la ultima celda 
                if (dgGen.ContainsFocus && keyData == Keys.Enter && dgGen.CurrentCell != null)
                {
                    int rowIndex = dgGen.CurrentCell.RowIndex;
                    int columnIndex = dgGen.CurrentCell.ColumnIndex;

                    if (rowIndex == dgGen.RowCount - 1 && columnIndex == dgGen.Columns.Count - 1)
                    {
                        DataRow dataRow = DsGrilla.Tables[0].NewRow();
                        dataRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
                        DsGrilla.Tables[0].Rows.Add(dataRow);

                        //ir a la primera celda de la nueva fila
                        SendKeys.Send("{TAB}");
                        return true;
                    }
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // Logs through the WIN exception policy and rethrows wrapped with the generic
                // error text, as the other methods here do.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Set on the grid's first Enter and never cleared in this form; until then, CellValidated
        /// does nothing and DataBindingComplete keeps clearing the selection.
        /// </summary>
        bool _habilitaRowEnter { get; set; }
        private void dgGen_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnter = true;
        }

        private void dgGen_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Every value change, in any column, recomputes the total. The per-column branches are
        /// empty, so only the total refresh has an effect. IdRow is parsed from every row, which
        /// relies on each row having one.
        /// </summary>
        private void dgGen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion) return;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;

            //Numero de fila
            int? numFila = null;
            if (!string.IsNullOrEmpty(dataRow.Row["NumFila"].ToString()))
                numFila = Convert.ToInt32(dataRow.Row["NumFila"].ToString());

            //Id de Fila
            int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());
            //validaciones generales
            if (columnIndex == dgGen.Columns["Column_52"].Index)
            {
            }
            if (columnIndex == dgGen.Columns["Column_48"].Index)
            {
            }
            if (columnIndex == dgGen.Columns["Column_49"].Index)
            {
            }
            //refresh MontoTotal
            RefreshMontoTotalAct();
        }

        private void dgGen_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Once the user has been in the grid, rebinding no longer removes the current cell.
            if (_habilitaRowEnter) return;

            dgGen.ClearSelection();
            dgGen.CurrentCell = null;
        }

        /// <summary>
        /// Records the stored row number before deleting, because after Delete that value can no
        /// longer be read from the row. The deleted row leaves the grid's view, which then drops
        /// out of the total and of later saves.
        /// </summary>
        private void EliminarFilaSelected()
        {
            try
            {
                if (dgGen.CurrentRow == null) return;
                int rowIndex = dgGen.CurrentRow.Index;

                DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;

                string numFilaStr = dataRow.Row["NumFila"].ToString();

                if (!string.IsNullOrEmpty(numFilaStr))
                {
                    int numFila = Convert.ToInt32(numFilaStr);
                    _idFilasEliminadas.Add(numFila);
                }

                dataRow.Delete();
                dgGen.Refresh();

                dgGen.Refresh();

                //Refrescar
                RefreshMontoTotalAct();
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
        /// Adds up the amount column over the rows currently in the grid, and counts an empty cell
        /// as zero. For example, 1000, empty and 250 give 1250, which N0 shows with the culture's
        /// group separator. It indexes the DataRow with the grid index of Column_49, which relies
        /// on the table and the grid sharing the same column order.
        /// </summary>
        private void RefreshMontoTotalAct()
        {
            List<ErrorDto> listError = new List<ErrorDto>();

            int rowCount = dgGen.RowCount;
            int columnCount = dgGen.ColumnCount;

            int columnIndex = dgGen.Columns["Column_49"].Index;

            long montoTotal = 0L;
            for (int i = 0; i < rowCount; i++)
            {
                DataRowView dataRow = (DataRowView)dgGen.Rows[i].DataBoundItem;

                string value = dataRow.Row[columnIndex].ToString();
                long monto = !string.IsNullOrEmpty(value) ? Convert.ToInt64(value) : 0;

                montoTotal += monto;
            }

            lblTotalMontoAct.Text = montoTotal.ToString("N0");
            MontoTotalPrincipalFrm = montoTotal;
        }

        /// <summary>
        /// Resets only the form state (errors, item list, deleted-row list and total); the grid
        /// rows are left as they are until RefreshGrilla.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                this.errorProvider.Clear();
                GlbDto = new List<ItemPlantillaDto>();
                _idFilasEliminadas = new List<int>();

                lblTotalMontoAct.Text = "0";
                MontoTotalPrincipalFrm = 0L;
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
        /// Clears the table and rebuilds one row per distinct Fila, with IdRow numbered from 1 in
        /// group order. For example, two items with Fila 3 and one with Fila 7 give two rows: IdRow
        /// 1 with NumFila 3, and IdRow 2 with NumFila 7. With no items it adds one blank row with
        /// IdRow 1 so the user has a row to type in.
        /// </summary>
        private void RefreshGrilla(bool primeraVez)
        {
            if (!primeraVez) //deshabilitar validacion si no es la primera vez
                _habilitaValidacion = false;

            try
            {
                // Clearing through the DataSet removes the rows of all its tables but keeps the
                // schema built by DefineDataSet.
                this.DsGrilla.Tables[0].DataSet.Clear();
                DataRow dataRow;

                List<ItemPlantillaDto> listRli = ItemBll.ObtenerItemsValor(this.ContextoFrm.EstructuraContrib_Id);
                //agrupar por NumFila
                var groupByFila = from p in listRli
                                  group p by p.Fila
                                      into grupo
                                      select new { NumFila = grupo.Key, Cantidad = grupo.Count(), Items = grupo.ToList() };

                int idRow = 1;
                foreach (var fila in groupByFila)
                {
                    dataRow = DsGrilla.Tables[0].NewRow();
                    dataRow["NumFila"] = fila.NumFila;
                    dataRow["IdRow"] = idRow;
                    //asignar datos
                    foreach (var item in fila.Items)
                    {
                        // Each item's Nombre must match a DataTable column name exactly, accents
                        // and spaces included. An unknown name throws and is rethrown as
                        // SelnoRixException.
                        dataRow[item.Nombre] = item.Valor;
                    }
                    DsGrilla.Tables[0].Rows.Add(dataRow);
                    idRow++;
                }

                //Crear linea en blanco en caso que no exista
                if (DsGrilla.Tables[0].Rows.Count == 0)
                {
                    dataRow = DsGrilla.Tables[0].NewRow();
                    dataRow["IdRow"] = 1;
                    DsGrilla.Tables[0].Rows.Add(dataRow);

                    // The empty case has to bind here because it returns before the general
                    // binding below; it skips the total, which keeps the "0" that Limpiar set.
                    dgGen.DataSource = DsGrilla;
                    dgGen.DataMember = "dtGrilla";
                    dgGen.ClearSelection();
                    dgGen.CurrentCell = null;
                    return;
                }

                dgGen.ClearSelection();
                dgGen.CurrentCell = null;

                dgGen.DataSource = DsGrilla;
                dgGen.DataMember = "dtGrilla";
                // The total is computed only after binding, because RefreshMontoTotalAct reads the
                // rows through the grid.
                RefreshMontoTotalAct();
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
            finally
            {
                // Because this is in finally, validation is turned back on even when loading
                // fails.
                if (!primeraVez) //habilitar validacion si no es la primera vez
                    _habilitaValidacion = true;
            }

        }

        /// <summary>
        /// Builds one ItemPlantillaDto for each grid row and each column from index 2 onward. For
        /// example, a row with NumFila 4 gives three items with Fila 4 and Ids 52, 48 and 49. The
        /// item with Id 49 is flagged ItemPrincipalFrm. Rows added in the form give items with a
        /// null Fila.
        /// </summary>
        private void GetDataGridViewToEntity()
        {
            GlbDto = new List<ItemPlantillaDto>();
            string tipoInput = string.Empty;

            //obtener el id del campo(columna) que representa el pk de la tabla
            int columnIDPk = Convert.ToInt32("49");

            int rowCount = dgGen.RowCount;
            int columnCount = dgGen.ColumnCount;

            if (rowCount == 0) return;
            //por fila
            for (int i = 0; i < rowCount; i++)
            {
                DataRowView dataRow = (DataRowView)dgGen.Rows[i].DataBoundItem;

                //Numero de fila
                int? numFila = null;
                string numFilaStr = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(numFilaStr))
                    numFila = Convert.ToInt32(numFilaStr);

                //Id de Fila
                int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());

                //por columna
                for (int j = 2; j < columnCount; j++)
                {
                    //obtiene el Id del Campo(Celda)
                    string colName = dgGen.Columns[j].Name;
                    // The field Id is the text after the underscore in the column name (Column_52
                    // gives 52). This is why the loop starts at 2: the hidden IdRow and NumFila
                    // columns have no numeric suffix.
                    int idCampo = Convert.ToInt32(colName.Split('_')[1]);

                    string dataType = dgGen.Columns[j].ValueType.Name;

                    ItemPlantillaDto dto = new ItemPlantillaDto()
                    {
                        Fila = numFila,
                        Id = idCampo,
                        Valor = dataRow.Row[j].ToString(),
                    };

                    if (idCampo == columnIDPk)
                        dto.ItemPrincipalFrm = true;

                    //formato de fecha
                    if (!string.IsNullOrEmpty(dto.Valor))
                        if (dataType.Contains(typeof(DateTime).Name))
                            dto.Valor = Convert.ToDateTime(dto.Valor).ToShortDateString();

                    GlbDto.Add(dto);
                }
            }
        }

        /// <summary>
        /// Returns null when the cell is read-only or satisfies its rule; otherwise it returns the
        /// first broken rule and paints the cell pink. The cell is reset to white first, so a
        /// corrected cell loses the pink on its next check. In the amount column, an empty value
        /// and exactly "0" are both rejected.
        /// </summary>
        private ErrorDto ValidaCelda(int rowIndex, int columnIndex, DataRowView dataRow)
        {
            if (dgGen.Rows[rowIndex].Cells[columnIndex].ReadOnly) return null;

            string value = dataRow.Row[columnIndex].ToString();

            dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White;

            string nombreCampo = dgGen.Columns[columnIndex].HeaderText;

            if (columnIndex == dgGen.Columns["Column_52"].Index)
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    // The arguments are the column index minus one and the row index plus one, so
                    // the Fecha cell in the first row gives 1 and 1.
                    return new ErrorDto(columnIndex - 1, rowIndex + 1,
                        string.Format(ResourceSelnoRix.MsgCampoParRequerido, nombreCampo));
                }
            }

            if (columnIndex == dgGen.Columns["Column_48"].Index)
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1,
                        string.Format(ResourceSelnoRix.MsgCampoParRequerido, nombreCampo));
                }
            }

            if (columnIndex == dgGen.Columns["Column_49"].Index)
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1,
                        string.Format(ResourceSelnoRix.MsgCampoParRequerido, nombreCampo));
                }

                if (value.Trim().Equals("0"))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1,
                        ResourceSelnoRix.ErrorMontoMinimo);//monto mayor a 0
                }
            }

            return null;
        }

        /// <summary>
        /// Only saves when no cell breaks a rule, the user confirms and every other active form can
        /// be closed; any of these failing ends the method with nothing saved. Focusing the button
        /// first takes the focus out of the grid, which ends a pending cell edit so its value is in
        /// the DataRow before validation reads it.
        /// </summary>
        private void Guardar()
        {
            try
            {
                BtnGuardar.Focus();
                List<ErrorDto> listError = new List<ErrorDto>();

                int rowCount = dgGen.RowCount;
                int columnCount = dgGen.ColumnCount;

                for (int i = 0; i < rowCount; i++)
                {
                    DataRowView dataRow = (DataRowView)dgGen.Rows[i].DataBoundItem;

                    //validaciones por fila
                    for (int j = 2; j < columnCount; j++)
                    {
                        ErrorDto err = ValidaCelda(i, j, dataRow);
                        if (err != null)
                            listError.Add(err);
                    }
                }

                //Mostrar grilla de errores
                if (listError.Count() > 0)
                {
                    FrmListaErrorGrilla frmVentana = new FrmListaErrorGrilla();
                    frmVentana.ListErrorDto = listError.ToList();
                    frmVentana.ShowRefreshGrilla();
                    // Shows every collected error at once in a modal list and stops without
                    // saving.
                    frmVentana.ShowDialog();
                    return;
                }

                GetDataGridViewToEntity();
                DialogResult dr = MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr != System.Windows.Forms.DialogResult.Yes) return;

                //salir de todos los formularios activos
                bool cierraTodo = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormRli, true);
                // Aborts the save when the other open forms could not be closed.
                if (!cierraTodo) return;

                //Guardar
                GlbDto = ItemBll.GuardarItemsGrilla(GlbDto, this.ContextoFrm.EstructuraContrib_Id, this._idFilasEliminadas);

                //Guardar Auditoria
                AuditoriaDto auditoriaDto = new AuditoriaDto();
                auditoriaDto.TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI;
                auditoriaDto.TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.AGA_NR_NASIG_RE;
                auditoriaDto.TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar;
                auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;
                auditoriaDto.NodoDescripcion = this.ContextoFrm.NombreNodo;

                AuditoriaBll.GuardarAuditoria(auditoriaDto);

                //Limpiar
                Limpiar();
                // Reloads with validation off, so binding the fresh rows raises no messages.
                // Limpiar runs first, so the deleted-row list sent with this save is emptied.
                RefreshGrilla(false);

                // Updates the node amount in the main menu form after the stored rows have
                // changed.
                Program.FormMenu.FormRli.RefreshMontoNodo(this.ContextoFrm.EstructuraContrib_Id);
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

        #endregion
        #region Metodos generales

        /// <summary>
        /// Returns the highest IdRow among the grid rows, or 0 when the grid has no rows, so the
        /// first added row gets 1. It parses the cell's formatted text, which relies on each row
        /// having an IdRow.
        /// </summary>
        private int ObtieneMaxIdRowGrilla()
        {
            int rowCount = dgGen.RowCount;
            int columnIndex = dgGen.Columns["Column_IdRow"].Index;

            List<int> lstIdRow = new List<int>();
            for (int i = 0; i < rowCount; i++)
            {
                int val = Convert.ToInt32(dgGen.Rows[i].Cells[columnIndex].FormattedValue);
                lstIdRow.Add(val);
            }

            if (lstIdRow.Any())// si tiene datos
                return lstIdRow.Max();
            else // si no tiene datos
                return 0;
        }
        #endregion
    }
}
