/*
 * Loads the stored item values for the structure id in ContextoFrm and shows them in a grid with
 * date, description and amount columns. Items are grouped by their row number into one DataTable
 * row each. The user adds, edits and deletes rows, with checks on each cell and a running total of
 * the amounts. On save the whole grid is validated, flattened back into item DTOs and stored
 * together with the row numbers of deleted rows, an audit record is written, and the grid is
 * reloaded. The DataSet, the deleted-row list and two flags are shared by the event handlers.
 * ContextoFrm must be set before Load, and DefineDataSet must run before RefreshGrilla.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    public class FrmAGANRNASIG : FormPanel 
    {
        /// <summary>
        /// Holds the single table "dtGrilla" from DefineDataSet, which dgGen is bound to; the
        /// buttons and the Enter key add rows directly to this table.
        /// </summary>
        private DataSet DsGrilla; //datagridview
        
        /// <summary>
        /// Supplies NombreNodo for the title and the audit record, and EstructuraContrib_Id for
        /// both loading and saving; Load dereferences it, so it must be assigned first.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }
      
        /// <summary>
        /// Rebuilt by GetDataGridViewToEntity with one DTO per grid row and data column, then
        /// handed to GuardarItemsGrilla.
        /// </summary>
        private List<ItemPlantillaDto> GlbDto
        { get; set; }         //datagridview
        
        /// <summary>
        /// Stays false until Shown, and during reloads after a save, so cell events raised by data
        /// binding neither validate nor recompute the total.
        /// </summary>
        private bool _habilitaValidacion
        { get; set; }           //datagridview
        
        /// <summary>
        /// Row numbers (NumFila) of stored rows the user deleted; rows added in this form have no
        /// NumFila and are not recorded. Cleared by Limpiar after each save.
        /// </summary>
        private List<int> _idFilasEliminadas
        { get; set; }       //datagridview

        /// <summary>
        /// Last sum computed by RefreshMontoTotalAct, reset to 0 by Limpiar.
        /// </summary>
        private long MontoTotalPrincipalFrm
        { get; set; }    
        public FrmAGANRNASIG()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// The order matters: the table must exist before Limpiar resets state and RefreshGrilla
        /// fills and binds it.
        /// </summary>
        private void FrmAGANRNASIG_Load(object sender, EventArgs e)
        {
            //EVENTOS DatagridView
            this.dgGen.DataError += new DataGridViewDataErrorEventHandler(dgGen_DataError);                                           

            lblTitulo.Text = this.ContextoFrm.NombreNodo.ToUpper();

            DefineDataSet(); //definición de columnas y datos del datagridview                      
            Limpiar();  //limpia y define estructuras métadatos.
            RefreshGrilla(true); //carga grilla inicial con datos                                        
        }

        private void FrmAGANRNASIG_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so validation starts only once the first binding is
            // complete.
            _habilitaValidacion = true;
        }

       
        /// <summary>
        /// Column names match the DataPropertyName of the grid columns: Fecha binds to Column_27,
        /// Descripción to Column_28 and Monto to Column_29. The table's column order (IdRow 0,
        /// NumFila 1, data from 2) also matches the grid's order. Other methods rely on that when
        /// they read dataRow.Row by a grid column index.
        /// </summary>
        private void DefineDataSet()
        {
            System.Data.DataTable tabla = new DataTable("dtGrilla");
            System.Data.DataColumn col = new DataColumn();

            col.DataType = System.Type.GetType("System.Int32");
            col.AllowDBNull = true;
            col.ColumnName = "IdRow";
            tabla.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Int32");
            col.AllowDBNull = true;
            col.ColumnName = "NumFila";
            tabla.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.DateTime");
            col.AllowDBNull = true;
            col.ColumnName = "Fecha";
            tabla.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.AllowDBNull = true;
            col.ColumnName = "Descripción";
            tabla.Columns.Add(col);

            col = new DataColumn();
            // Int64 amounts match the long total built in RefreshMontoTotalAct.
            col.DataType = System.Type.GetType("System.Int64");
            col.AllowDBNull = true;
            col.ColumnName = "Monto";
            tabla.Columns.Add(col);

            DsGrilla = new DataSet();
            DsGrilla.Tables.Add(tabla);
        }


        private void dgGen_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Exception ex = e.Exception;
        }

        /// <summary>
        /// Asks for confirmation, then deletes the current row; nothing is stored until Guardar
        /// runs.
        /// </summary>
        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            if (dgGen.CurrentRow == null) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            EliminarFilaSelected();

        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }
        
        /// <summary>
        /// The grid reuses one editing control across cells, so each key filter is removed before
        /// it may be added again. Without that, the numeric filter from an amount cell would stay
        /// on a description cell, or the same handler would be attached twice.
        /// </summary>
        private void dgGen_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var columnIndex = dgGen.CurrentCell.ColumnIndex;
            var tipo = dgGen.Columns[columnIndex].ValueType.FullName;
            				
            //sólo números en celda tipo entero / decimal
            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
            // Substring match on the type's full name, for example "System.Int64" contains
            // "Int64".
            if (tipo.Contains(typeof(int).Name)|| tipo.Contains(typeof(long).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloNumero_KeyPress);
            }

            //sólo números y decimal(punto) en celda tipo decimal
            e.Control.KeyPress -= new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
            if (tipo.Contains(typeof(decimal).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += new KeyPressEventHandler(Program.EventosComunes.CeldaSoloDecimal_KeyPress);
            }

        }

        /// <summary>
        /// Checks the typed text against the column type with the shared helper. Cancelling keeps
        /// the user in the cell until the text is valid.
        /// </summary>
        private void dgGen_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!_habilitaValidacion)  return;

            var colIndex = e.ColumnIndex;
            var rowIndex = e.RowIndex;
            var celdaNuevoValor = e.FormattedValue.ToString();
            var tipo = dgGen.Columns[colIndex].ValueType.FullName;
            var valido = Program.EventosComunes.ValidaCelda_TipoDato(tipo, celdaNuevoValor);
            if (!valido) e.Cancel = true;
        }

        /// <summary>
        /// Runs the required-field and zero-amount rules after a cell is left and only warns; the
        /// value stays. Needs both flags, so nothing is shown while loading or before the user has
        /// entered the grid.
        /// </summary>
        private void dgGen_CellValidated(object sender, DataGridViewCellEventArgs e)
        {            
            if (!_habilitaValidacion) return;
            if (!_habilitaRowEnter) return;  
        
            var colIndex = e.ColumnIndex;
            var rowIndex = e.RowIndex;
            var dataRow = (System.Data.DataRowView)(dgGen.Rows[rowIndex].DataBoundItem);
            var itemError = ValidaCelda(rowIndex, colIndex, dataRow);
            
            if (itemError != null)
            {
                MessageBox.Show(this, itemError.Descripcion, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }            
           
        }


        /// <summary>
        /// The full-grid check runs first and may delete a blank last row. The new row gets the
        /// next IdRow, for example ids 1, 2, 5 give 6. Its NumFila stays empty, which marks it as
        /// new when saved.
        /// </summary>
        private void BtnNuevo_Click(object sender, EventArgs e)
        {            
            if (HayErroresEnGrillaCompleta()) return;

            System.Data.DataRow prmRow = DsGrilla.Tables[0].NewRow();
            prmRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
            DsGrilla.Tables[0].Rows.Add(prmRow);
            
        }


        /// <summary>
        /// Pressing Enter in the last cell of the last row appends a row. The queued Tab then moves
        /// focus from that cell into the new row. Returning true consumes the Enter key, so the
        /// grid does not also handle it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                //se agrega una fila nueva si se apreta el enter en la última celda de la última fila
                //sendkeys para llegar a esa celda
                if (dgGen.ContainsFocus && keyData == Keys.Return && dgGen.CurrentCell != null)
                {
                    var rowIndex = dgGen.CurrentCell.RowIndex;
                    var colIndex = dgGen.CurrentCell.ColumnIndex;

                    // The last column is Column_29 (index 4), because the two id columns are
                    // hidden but still counted.
                    if (rowIndex == dgGen.RowCount - 1 && colIndex == dgGen.Columns.Count - 1)
                    {
                        System.Data.DataRow prmRow = DsGrilla.Tables[0].NewRow();
                        prmRow["IdRow"] = ObtieneMaxIdRowGrilla() + 1;
                        DsGrilla.Tables[0].Rows.Add(prmRow);
                        SendKeys.Send("{TAB}");
                        return true;
                    }

                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // Logs the exception under the "WIN" policy and rethrows it wrapped with the
                // generic error message.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Becomes true the first time the grid gets focus and is never reset here. From then on
        /// CellValidated shows warnings and DataBindingComplete stops clearing the selection.
        /// </summary>
        private bool _habilitaRowEnter
        { get; set; }

        private void dgGen_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnter = true;
        }

        private void dgGen_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

    

        /// <summary>
        /// Only the recomputed total has an effect here. It is skipped before Shown and during
        /// reloads.
        /// </summary>
        private void dgGen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion) return;

            var colIndex = e.ColumnIndex;
            var rowIndex = e.RowIndex;

            //seteo automático de valores en columnas automáticas
            var dataRow = (System.Data.DataRowView)(dgGen.Rows[rowIndex].DataBoundItem);
            int? numFila = null;
            if (!string.IsNullOrEmpty(dataRow.Row["NumFila"].ToString()))
                numFila = Convert.ToInt32(dataRow.Row["NumFila"].ToString());
            int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());

            RefreshMontoTotalAct();
        }

        /// <summary>
        /// Until the user enters the grid, every binding ends with no selected or current cell, so
        /// the form opens without a cell in edit mode.
        /// </summary>
        private void dgGen_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_habilitaRowEnter) return;

            dgGen.ClearSelection();
            dgGen.CurrentCell = null;
        }


        /// <summary>
        /// Deleting through the DataRowView removes rows added in this form at once. Loaded rows
        /// are marked deleted and hidden from the bound view. Only rows with a NumFila are recorded
        /// for the save.
        /// </summary>
        private void EliminarFilaSelected()
        {
            try
            {
                if (dgGen.CurrentRow == null) return;

                int currRowIndex = dgGen.CurrentRow.Index;
                var dataRow = (System.Data.DataRowView)(dgGen.Rows[currRowIndex].DataBoundItem);
                var numFilaStr = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(numFilaStr))
                {
                    int numFila = Convert.ToInt32(numFilaStr);
                    _idFilasEliminadas.Add(numFila);
                }
                dataRow.Delete();

                dgGen.Refresh();
                dgGen.Refresh();
                RefreshMontoTotalAct();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                //Logging
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }


        /// <summary>
        /// Sums the amount of every visible row. It reads the bound row at Column_29's grid index,
        /// which works because Monto is also column 4 of the table. Blank amounts count as 0, so
        /// 1500, blank and 2500 give 4000, shown with group separators of the current culture.
        /// </summary>
        private void RefreshMontoTotalAct()
        {
            var listError = new List<ErrorDto>();
            var rows = dgGen.RowCount;
            var columns = dgGen.ColumnCount;
            var colPosMontoTotalAct = dgGen.Columns["Column_29"].Index; //monto

            long montoAct = 0;            

            for (int row = 0; row < rows; row++)
            {
                var dataRow = (System.Data.DataRowView)(dgGen.Rows[row].DataBoundItem);
                var montoActValorStr = dataRow.Row[colPosMontoTotalAct].ToString();
                long montoActValor = !string.IsNullOrEmpty(montoActValorStr)  ? Convert.ToInt64(montoActValorStr) : 0;
                montoAct += montoActValor; //acumula la sumatoria.
              
            }

            lblTotalMontoAct.Text = montoAct.ToString("N0");
            MontoTotalPrincipalFrm =  montoAct;
        }


        /// <summary>
        /// Resets errors, DTOs, the deleted-row list and the total; the grid data is left as is.
        /// Called on load and after each save.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                errorProvider.Clear();

                GlbDto = new List<ItemPlantillaDto>();
                _idFilasEliminadas = new List<int>();

                lblTotalMontoAct.Text = "0";
                MontoTotalPrincipalFrm = 0;
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                //Logging
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }


        /// <summary>
        /// With primeraVez false the validation flag is turned off for the reload and restored in
        /// finally, even if loading throws. On first load the flag is already false until Shown.
        /// </summary>
        private void RefreshGrilla(bool primeraVez)
        {
            if (!primeraVez)
                _habilitaValidacion = false; //para evitar la captura reiterativa de algún evento si se refresca la grilla
            
            try
            {
                // Clears every table of DsGrilla, since Tables[0].DataSet is DsGrilla itself.
                DsGrilla.Tables[0].DataSet.Clear(); //limpia datos existentes

                //hace Query a la tabla entity en base de datos 
                var itemPlantilla = ItemBll.ObtenerItemsValor(this.ContextoFrm.EstructuraContrib_Id);


                //agrupa los items en su respectiva fila/row
                var rowList = from p in itemPlantilla
                              group p by p.Fila into g
                              select new { NumFila = g.Key, Items = g.ToList(), Count = g.Count()};


                // Each group of items sharing a Fila becomes one row, and IdRow is renumbered 1..n
                // in group order. For example, Fila 7 and Fila 9 become IdRow 1 and 2 and keep
                // NumFila 7 and 9.
                System.Data.DataRow filaDs;
                //Captura Dynamicamente los Id de las filas existentes
                var idFinal = 1;

                foreach (var registro in rowList)
                {
                    filaDs = DsGrilla.Tables[0].NewRow();
                    filaDs["NumFila"] = registro.NumFila; //para poder almacenar y actualizar
                    filaDs["IdRow"] = idFinal;            //para poder almacenar y actualizar
                    foreach (var itemPlantillaDto in registro.Items)
                    {
                        // Each item's Nombre must equal a table column name, or the indexer
                        // throws. The string value is converted to the column's type by the
                        // DataTable, and a value that fails conversion ends in the catch below.
                        filaDs[itemPlantillaDto.Nombre] = itemPlantillaDto.Valor;
                    }

                    //Agrega la fila
                    DsGrilla.Tables[0].Rows.Add(filaDs);

                    idFinal++;
                }

                //agrega una fila si no existen filas
                if (DsGrilla.Tables[0].Rows.Count == 0)
                {
                    // An empty result still gives one blank row with IdRow 1, so the user can
                    // start typing. The early return skips the total, which Limpiar has already
                    // set to 0.
                    System.Data.DataRow prmRow = DsGrilla.Tables[0].NewRow();
                    prmRow["IdRow"] = 1;
                    DsGrilla.Tables[0].Rows.Add(prmRow);

                    dgGen.DataSource = DsGrilla;
                    dgGen.DataMember = "dtGrilla";

                    dgGen.ClearSelection();
                    dgGen.CurrentCell = null;
                    
                        
                    return;
                }

                dgGen.ClearSelection();
                dgGen.CurrentCell = null;

                // Binding happens only after the table is filled, so the bound grid shows the
                // complete data.
                dgGen.DataSource = DsGrilla;
                dgGen.DataMember = "dtGrilla";

                RefreshMontoTotalAct();        
        

            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                //Logging
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
            finally
            {
                if (!primeraVez) _habilitaValidacion = true;
            }
        }

        /// <summary>
        /// Flattens the grid into one DTO per row and data column, so 3 rows give 9 DTOs. Fila
        /// stays null for rows added in this form. Columns 0 and 1 (IdRow, NumFila) are skipped.
        /// </summary>
        private void GetDataGridViewToEntity()
        {
            GlbDto = new List<ItemPlantillaDto>();

            var celdaStr = string.Empty;

            //definir fila principal
            var itemPrincipalFrm = Convert.ToInt32("29");
            var rowCount = dgGen.RowCount;
            var colCount = dgGen.ColumnCount;
            
            //validación datos
            if (rowCount == 0) return;
                        
            for (int row = 0; row < rowCount; row++)
            {                
                var dataRow = (System.Data.DataRowView)(dgGen.Rows[row].DataBoundItem);
                int? numFila = null;
                var numFilaStr = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(numFilaStr)) numFila = Convert.ToInt32(numFilaStr);                
                var idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());


                for (int column = 2; column < colCount; column++)
                {
                    var colName = dgGen.Columns[column].Name;
                    // Requires grid column names of the form "Column_<number>": Column_28 gives
                    // 28, and any other name makes this line throw.
                    var colId = Convert.ToInt32(colName.Split('_')[1]); //Se agregó al final el id columna
                    var colValueType = dgGen.Columns[column].ValueType.Name;

                    var regGrilla = new ItemPlantillaDto();
                    regGrilla.Fila = numFila;
                    regGrilla.Id = colId; //ID LÍNEA
                    // Reads the bound row by the grid column index, which relies on the grid and
                    // table having the same column order.
                    regGrilla.Valor = dataRow.Row[column].ToString();
                    if (colId == itemPrincipalFrm) regGrilla.ItemPrincipalFrm = true;
                    //conversión datos
                    if (!string.IsNullOrEmpty(regGrilla.Valor) && colValueType.Contains(typeof(DateTime).Name)) //detecta el tipo y agrega el código
                        regGrilla.Valor = Convert.ToDateTime(regGrilla.Valor).ToShortDateString();
                   

                    //Agrega el substancial
                    GlbDto.Add(regGrilla);
                }

            }
        }


        /// <summary>
        /// Returns null when the cell is read-only or passes. Otherwise it returns the first broken
        /// rule and paints the cell pink. The cell is reset to white first, so a fixed cell loses
        /// its highlight. The error holds columnIndex - 1 and rowIndex + 1, for example a blank
        /// amount in the first row gives (3, 1).
        /// </summary>
        private ErrorDto ValidaCelda(int rowIndex, int columnIndex, System.Data.DataRowView dataRow)
        {
            if (dgGen.Rows[rowIndex].Cells[columnIndex].ReadOnly) return null;


            var celdaValor = dataRow.Row[columnIndex].ToString();

            dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White; //quita el color de error
            var desColumna = dgGen.Columns[columnIndex].HeaderText;

            if (columnIndex == dgGen.Columns["Column_27"].Index) //Fecha
            {
                if (string.IsNullOrEmpty(celdaValor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, string.Format(ResourceSelnoRix.MsgCampoParRequerido, desColumna));
                }
            }

            if (columnIndex == dgGen.Columns["Column_28"].Index) //Glosa
            {
                if (string.IsNullOrEmpty(celdaValor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, string.Format(ResourceSelnoRix.MsgCampoParRequerido, desColumna));
                }
            }

            if (columnIndex == dgGen.Columns["Column_29"].Index) //Monto
            {
                if (string.IsNullOrEmpty(celdaValor.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, string.Format(ResourceSelnoRix.MsgCampoParRequerido, desColumna));
                }

                // Compares the stored text; an Int64 zero converts to "0", so any zero amount is
                // caught.
                if (celdaValor.Trim().Equals("0"))//si es igual a cero
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto(columnIndex - 1, rowIndex + 1, ResourceSelnoRix.ErrorMontoMinimo);
                }
            }

            return null;

        }



        /// <summary>
        /// Order: validate, flatten, confirm, close related forms, store, audit, then reset and
        /// reload. Any step that returns early leaves storage untouched.
        /// </summary>
        private void Guardar()
        {
            
            try
            {
                // Moving focus off the grid ends an open cell edit, so its value is validated and
                // committed before the grid is read.
                BtnGuardar.Focus();
                
                //Valida celdas vacias de datagrid
                if (HayErroresEnGrillaCompleta()) return;

                //obtiene metadata grilla
                GetDataGridViewToEntity();

                if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

                //Cierra formularios abiertos clonados iguales al actual o del mismo Nodo (Dr, CPTTASA, etc)
                bool cerroFrm = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormRli, true);
                // If another open form is not closed, the save stops before anything is stored.
                if (!cerroFrm) return;

                GlbDto = ItemBll.GuardarItemsGrilla(GlbDto, this.ContextoFrm.EstructuraContrib_Id, _idFilasEliminadas);
                                
                var auditoriaDto = new AuditoriaDto();
                auditoriaDto.TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI;
                auditoriaDto.TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.AGA_NR_NASIG;
                auditoriaDto.TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar;
                auditoriaDto.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                auditoriaDto.Usuario = Program.UsrConectado.UsrLogin;                
                auditoriaDto.NodoDescripcion = this.ContextoFrm.NombreNodo;
                
                AuditoriaBll.GuardarAuditoria(auditoriaDto);

                // Limpiar runs before the reload, so deleted row numbers already sent are not sent
                // again on the next save.
                Limpiar();                
			    RefreshGrilla(false);

                // Lets the menu form recompute its total for this structure id after the stored
                // values changed.
                Program.FormMenu.FormRli.RefreshMontoNodo(this.ContextoFrm.EstructuraContrib_Id);

                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                          
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                //Logging
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Valida todas las filas de la grilla y genera una ventana emergente con los errores.
        /// </summary>
        private bool HayErroresEnGrillaCompleta()
        {
            // A last row whose Descripción (index 3) and Monto (index 4) are both blank is deleted
            // without asking, not reported. Every other row is checked from column 2 on, and all
            // errors are collected before one modal list is shown. Returns true when that list was
            // shown.
            bool omitirDatoGrilla;
            var rows = dgGen.RowCount;
            var cols = dgGen.ColumnCount;            
            var listError = new List<ErrorDto>();

            for (int row = 0; row < rows; row++)
            {
                omitirDatoGrilla = false;

                var dataRow = (System.Data.DataRowView)(dgGen.Rows[row].DataBoundItem);
                //omite la fila vacía del final
                if (row == rows - 1)
                {                    
                    //campo Descripción|Monto (column_28, column_29) sin datos
                    if (string.IsNullOrEmpty(dataRow.Row[3].ToString().Trim()) && string.IsNullOrEmpty(dataRow.Row[4].ToString().Trim()))
                    {
                        // Making a cell of that row current makes it the CurrentRow that
                        // EliminarFilaSelected deletes; that method also updates the total.
                        dgGen.CurrentCell = dgGen.Rows[row].Cells[2];
                        EliminarFilaSelected();
                        omitirDatoGrilla = true;
                    }
                }


                if (!omitirDatoGrilla)
                {
                    for (int col = 2; col < cols; col++)
                    {                       
                        var itemError = ValidaCelda(row, col, dataRow);
                        if (itemError!= null) listError.Add(itemError);
                    }
                }

            }

            if (listError.Count() > 0)
            {
                //VENTANA MUESTRA ERRORES DE CELDAS EN DATAGRIDVIEW
                FrmListaErrorGrilla fl = new FrmListaErrorGrilla();
                fl.ListErrorDto = listError.ToList();
                fl.ShowRefreshGrilla();
                fl.ShowDialog();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary> 
        /// Captura el máximo Id asociado a la Grilla
        /// </summary>
        private int ObtieneMaxIdRowGrilla()
        {
            var rows = dgGen.RowCount;
            
            var colPosFilaId = dgGen.Columns["Column_IdRow"].Index;

            List<int> idRowList = new List<int>();

            for (int row = 0; row < rows; row++)
            {                
                var idRow = Convert.ToInt32(dgGen.Rows[row].Cells[colPosFilaId].FormattedValue);                
                idRowList.Add(idRow);
            }

            if (idRowList.Any())
                return idRowList.Max(); //el más alto del id row            
            else
                return 0;
        }


        /// <summary>
        /// Holds designer components such as the error provider, which are disposed together in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid does not let the user add or delete rows itself, so rows change only through
        /// Nuevo, Enter in the last cell, Eliminar or the blank-row cleanup. EditOnEnter opens a
        /// cell for editing as soon as it becomes current. Descripción is limited to 100 characters
        /// and Monto to 24.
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
            this.Column_27 = new CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.lblTitulo.Text = "AGA-NR-NASIG (AGREGADOS ADEUDADOS, NO REAJUSTABLES, NO ASIGNABLES)";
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
            this.Column_27,
            this.Column_28,
            this.Column_29});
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
            // Column_27
            // 
            this.Column_27.DataPropertyName = "Fecha";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_27.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column_27.HeaderText = "Fecha";
            this.Column_27.Name = "Column_27";
            this.Column_27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_28
            // 
            this.Column_28.DataPropertyName = "Descripción";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_28.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column_28.HeaderText = "Descripción";
            this.Column_28.Name = "Column_28";
            this.Column_28.MaxInputLength = 100;
            this.Column_28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_29
            // 
            this.Column_29.DataPropertyName = "Monto";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            this.Column_29.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column_29.HeaderText = "Monto";
            this.Column_29.Name = "Column_29";
            this.Column_29.MaxInputLength = 24;
            this.Column_29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            this.lblTotalMontoAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // FrmAGANRNASIG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 555);
            this.Controls.Add(this.PanelTitulo);
            this.Controls.Add(this.PnlBody);
            this.Name = "FrmAGANRNASIG";
            this.Tag = "HR-RAB";
            this.Text = "AGA-NR-NASIG (AGREGADOS ADEUDADOS, NO REAJUSTABLES, NO ASIGNABLES)";
            this.Load += new System.EventHandler(this.FrmAGANRNASIG_Load);
            this.Shown += new System.EventHandler(this.FrmAGANRNASIG_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.PnlBody.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGen)).EndInit();
            this.PanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel PanelTitulo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel PnlBody;
        private System.Windows.Forms.Button BtnNuevo;
        private System.Windows.Forms.Button BtnEliminar;
        private System.Windows.Forms.Button BtnGuardar;
        /// <summary>
        /// Bound to DsGrilla's "dtGrilla" by RefreshGrilla, with its columns in the same order as
        /// the table.
        /// </summary>
        private System.Windows.Forms.DataGridView dgGen;
        /// <summary>
        /// Hidden; ObtieneMaxIdRowGrilla finds it by this name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IdRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_NumFila;
        private CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn Column_27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_28;
        /// <summary>
        /// Looked up by name in RefreshMontoTotalAct and ValidaCelda, and its number marks the
        /// principal item in GetDataGridViewToEntity.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_29;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label lblTotalMontoAct;
        private System.Windows.Forms.Label label1;
    }
}
