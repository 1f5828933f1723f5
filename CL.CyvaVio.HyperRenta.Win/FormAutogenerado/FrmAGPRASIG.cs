/*
 * Lets the user edit a grid of dated amounts for one structure node, each row holding a date, a
 * description, a historic amount, a read-only updated amount and an assignable flag. The grid is
 * bound to an in-memory DataTable. Each grid row may also carry a partner distribution list, kept
 * in GlbListContribDistDto under the row's IdRow and NumFila and edited in the embedded
 * UCImputacionSociosDistrib control. Load builds the table, resets state and fills rows from
 * stored items and distributions. Edits recompute the updated amount and reload the row's
 * distribution. Guardar validates every row, flattens the grid into item DTOs, saves them along
 * with the deleted row numbers, writes an audit record and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{

    //*****************************************************************************
    // Nombre Tabla: N/A
    // Descripcion : Capturar datos par cada formulario x tabla, para nuevo y modificación.
    //*****************************************************************************

    public partial class FrmAGPRASIG : Extension.FormPanel
    {

        #region Propiedades

        /// <summary>
        /// Must be assigned before the form loads, because Load reads NombreNodo, Estructura_Id and
        /// EstructuraContrib_Id from it without a null check.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }

        /// <summary>
        /// Holds the single table "dtGrilla". The grid binds to it through DataMember, and its
        /// column names match the grid columns' DataPropertyName values.
        /// </summary>
        DataSet DsGrilla;
        /// <summary>
        /// Flattened items built by GetDataGridViewToEntity just before saving, then replaced by
        /// the list that GuardarItemsGrilla returns.
        /// </summary>
        private List<ItemPlantillaDto> GlbDto { get; set; }

        /// <summary>
        /// Holds one distribution entry per grid row, keyed by IdRow plus NumFila. Lookups use
        /// SingleOrDefault, so a key must appear only once. GuardarCambiosControlDistSociet removes
        /// any existing entry before it adds one, which keeps this true.
        /// </summary>
        private List<ItemListContribDistDto> GlbListContribDistDto { get; set; }

        /// <summary>
        /// Stays false until the form is shown, and is switched off again during the reload after a
        /// save. While false, the cell and row events that fire during binding are ignored.
        /// </summary>
        private bool _habilitaValidacion { get; set; }

        /// <summary>
        /// Stored row numbers (NumFila) of rows the user deleted, passed to GuardarItemsGrilla. New
        /// rows have no NumFila and are never added here.
        /// </summary>
        private List<int> _idFilasEliminadas { get; set; }

        /// <summary>
        /// The distribution most recently stored by GuardarCambiosControlDistSociet. RowEnter uses
        /// it to avoid reloading and re-prompting when focus comes back to that same row.
        /// </summary>
        private ItemListContribDistDto _itemDistGuardada { get; set; }

        /// <summary>
        /// Total of the updated-amount column, as last computed by RefreshMontoTotalAct.
        /// </summary>
        private long MontoTotalPrincipalFrm { get; set; }

        #endregion

        #region Constructores

        public FrmAGPRASIG()
        {
            InitializeComponent();
        }

        #endregion

        #region EventoFormulario

        /// <summary>
        /// The steps run in a fixed order: the table is defined first, state is reset next, and
        /// only then is the table filled and bound.
        /// </summary>
        private void FrmAGPRASIG_Load(object sender, EventArgs e)
        {
            // Subscribing to DataError stops the grid from showing its default error dialog. The
            // handler reads the exception and takes no further action.
            dgGen.DataError += (dgGen_DataError);
            // The node name in upper case becomes the title label text.
            string nombreFrmPadre = ContextoFrm.NombreNodo.ToUpper();

            // When the regime value equals this text, both the inciso 1 and inciso 3 nodes are
            // redirected to the inciso 1 node, so both edit the same stored rows. Guardar later
            // splits the total back across the two nodes.
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                // Cambio de nodo a Inc1, inc3 de normal por prorrata
                if (ContextoFrm.Estructura_Id.In(
                    Constantes.GetNodo("GastosAfectosAlInciso1DelArt21LIR"),
                    Constantes.GetNodo("GastosAfectosAlInciso3DelArt21LIR")
                    ))
                {
                    ContextoFrm.Estructura_Id = Constantes.GetNodo("GastosAfectosAlInciso1DelArt21LIR");
                    ContextoFrm.EstructuraContrib_Id = FuncionesDB.GetEcoIdNodo("GastosAfectosAlInciso1DelArt21LIR");
                }
            }

            lblTitulo.Text = nombreFrmPadre;
            // DefineDataSet must run before RefreshGrilla, which clears and fills DsGrilla.
            // Limpiar must also run first, because it creates the lists that RefreshGrilla appends
            // to.
            DefineDataSet();
            Limpiar();
            // Passing true leaves _habilitaValidacion untouched. It is still false here, so
            // binding events do not trigger validation or distribution loading.
            RefreshGrilla(true);
        }

        private void FrmAGPRASIG_Shown(object sender, EventArgs e)
        {
            // Validation is enabled only once the initial binding events have already fired.
            _habilitaValidacion = true;
        }

        /// <summary>
        /// The column order must match the grid's column order. Several methods index dataRow.Row
        /// with grid column indices, for example Column_10 at index 4 reading "Monto Histórico".
        /// Column names must also match the item Nombre values that RefreshGrilla assigns by name.
        /// </summary>
        private void DefineDataSet()
        {
            DataTable dtGrilla = new DataTable("dtGrilla");
            dtGrilla.Columns.Add(DC("IdRow", "int32"));
            dtGrilla.Columns.Add(DC("NumFila", "int32"));
            dtGrilla.Columns.Add(DC("Fecha", "datetime"));
            dtGrilla.Columns.Add(DC("Descripción", "string"));
            dtGrilla.Columns.Add(DC("Monto Histórico", "int64"));
            dtGrilla.Columns.Add(DC("Monto Actualizado", "int64"));
            // Asignable is given a non-null default of false, so ShowGrillaControlDistSociet can
            // convert it to bool even for new rows.
            dtGrilla.Columns.Add(DC("Asignable", "bool", false, false));
            DsGrilla = new DataSet();
            DsGrilla.Tables.Add(dtGrilla);
        }

        /// <summary>
        /// For non-bool columns only AllowDBNull is set. For bool columns only DefaultValue is set,
        /// so the allowNull argument has no effect on them.
        /// </summary>
        private DataColumn DC(string name, string type, bool allowNull = true, object defaultValue = null)
        {
            DataColumn dc = new DataColumn(name, GetType(type));
            if (type != "bool")
                dc.AllowDBNull = allowNull;
            else
                dc.DefaultValue = defaultValue;
            return dc;
        }
        /// <summary>
        /// Maps the short type names used in DefineDataSet to full CLR type names. Any other string
        /// is passed to Type.GetType unchanged.
        /// </summary>
        private Type GetType(string type)
        {
            switch (type)
            {
                case "bool": type = "System.Boolean"; break;
                case "int32": type = "System.Int32"; break;
                case "int64": type = "System.Int64"; break;
                case "string": type = "System.String"; break;
                case "datetime": type = "System.DateTime"; break;
            }
            return Type.GetType(type);
        }

        private void dgGen_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The exception is read into a local and then discarded.
            Exception ex = e.Exception;
        }

        #endregion

        #region Eventos

        private void BtnEliminar_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is current. Otherwise the user must confirm before the
            // row is deleted.
            if (dgGen.CurrentRow == null)
                return;
            DialogResult dr = MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dr != DialogResult.Yes)
                return;
            EliminarFilaSelected();
        }

        private void BtnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// The grid reuses its editing control across cells, so the key filters are removed before
        /// being added back conditionally. This prevents duplicate subscriptions and keeps a
        /// numeric filter from carrying over to a text column. Integer columns match because their
        /// full type names contain "Int32" or "Int64". The as-cast skips any editor that is not a
        /// TextBox.
        /// </summary>
        private void dgGen_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int columnIndex = dgGen.CurrentCell.ColumnIndex;
            string type = dgGen.Columns[columnIndex].ValueType.FullName;

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloNumero_KeyPress;
            if (type.Contains(typeof(int).Name) || type.Contains(typeof(long).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += Program.EventosComunes.CeldaSoloNumero_KeyPress;
            }

            e.Control.KeyPress -= Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            if (type.Contains(typeof(decimal).Name))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                    tb.KeyPress += Program.EventosComunes.CeldaSoloDecimal_KeyPress;
            }
        }

        /// <summary>
        /// Checks the typed text against the column's value type before it is committed. Setting
        /// e.Cancel keeps the user in the cell until the text parses.
        /// </summary>
        private void dgGen_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //VALIDAR
            if (!_habilitaValidacion)
                return;

            int columnIndex = e.ColumnIndex;
            string newValue = e.FormattedValue.ToString();
            string type = dgGen.Columns[columnIndex].ValueType.FullName;
            bool valido = Program.EventosComunes.ValidaCelda_TipoDato(type, newValue);
            if (!valido)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs only after the form is shown and the grid has received focus. It shows the first
        /// rule failure from ValidaCelda as a warning but does not block the edit.
        /// </summary>
        private void dgGen_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion)
                return;
            if (!_habilitaRowEnter)
                return;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            ErrorDto error = ValidaCelda(rowIndex, columnIndex, (DataRowView)dgGen.Rows[rowIndex].DataBoundItem);
            if (error != null)
            {
                MessageBox.Show(this, error.Descripcion, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// No row is added while any row has errors, and the check may first delete a blank last
        /// row. The new IdRow is one more than the current maximum, for example ids 1, 2 and 4 give
        /// 5. NumFila stays null, which marks the row as new.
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
        /// Pressing Enter on the last column of the last row appends a row and sends Tab to move
        /// into it. Returning true consumes the key. With 3 rows and 7 columns, that means cell (2,
        /// 6). Unlike BtnNuevo, this path does not validate first.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (dgGen.ContainsFocus && keyData == Keys.Return && dgGen.CurrentCell != null)
                {
                    int rowIndex = dgGen.CurrentCell.RowIndex;
                    int columIndex = dgGen.CurrentCell.ColumnIndex;
                    if (rowIndex == dgGen.RowCount - 1 && columIndex == dgGen.Columns.Count - 1)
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
                // The exception is logged under the "WIN" policy and rethrown wrapped with the
                // generic error message.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Set once the grid first receives focus. Until then, RowEnter and CellValidated do
        /// nothing and DataBindingComplete clears the selection.
        /// </summary>
        private bool _habilitaRowEnter { get; set; }
        private void dgGen_Enter(object sender, EventArgs e)
        {
            _habilitaRowEnter = true;
        }

        /// <summary>
        /// Loads the entered row's distribution into the control and stores it straight back into
        /// GlbListContribDistDto. The control is cleared first so that a row which does not qualify
        /// leaves it empty.
        /// </summary>
        private void dgGen_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion)
                return;
            if (!_habilitaRowEnter)
                return;

            int rowIndex = e.RowIndex;
            DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
            int? numFila = null;
            // New rows have an empty NumFila, which becomes null. Key comparisons use int?
            // equality, so a null NumFila matches only another null.
            if (!string.IsNullOrEmpty(dataRow.Row["NumFila"].ToString()))
                numFila = Convert.ToInt32(dataRow.Row["NumFila"].ToString());
            int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());

            //Evalua Cambios guardar en bd antes de cambiar de Linea
            if (_itemDistGuardada != null)
            {
                // Returning to the row whose distribution was just stored only clears the marker.
                // This avoids reloading the row and showing the amount-difference prompt a second
                // time.
                if (_itemDistGuardada.IdRow == idRow && _itemDistGuardada.NumFila == numFila) //se regreso a la linea ya guardada
                {
                    _itemDistGuardada = null;
                    return;
                }
            }

            ucImputacionSociosDistrib1.LimpiarGrilla();
            bool grillaActiva = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
            GuardarCambiosControlDistSociet(grillaActiva);
        }

        /// <summary>
        /// Editing the date or historic amount recomputes the updated amount through
        /// MontoActualizadoIPC(date, historic amount). Editing the date, amount or Asignable also
        /// discards the row's stored distribution, because it was based on the old values, and
        /// reloads the control. Indices come from grid columns, which relies on the table having
        /// the same column order.
        /// </summary>
        private void dgGen_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_habilitaValidacion)
                return;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
            int? numFila = null;

            if (!string.IsNullOrEmpty(dataRow.Row["NumFila"].ToString()))
                numFila = Convert.ToInt32(dataRow.Row["NumFila"].ToString());
            int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());


            if (columnIndex == dgGen.Columns["Column_7"].Index)
            {
                long newMontoActPct;
                newMontoActPct = FuncionesFormulario.MontoActualizadoIPC(dataRow.Row[dgGen.Columns["Column_7"].Index],
                                                                         dataRow.Row[dgGen.Columns["Column_10"].Index]);
                // The result is stored as text into the Int64 column, and the DataTable converts
                // it.
                dataRow.Row[dgGen.Columns["Column_18"].Index] = newMontoActPct.ToString();
                dgGen.Refresh();
                EliminaGlbListDistByRow(idRow, numFila);
                ucImputacionSociosDistrib1.LimpiarGrilla();
                bool grillaActiva = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
                GuardarCambiosControlDistSociet(grillaActiva);
            }

            if (columnIndex == dgGen.Columns["Column_10"].Index)
            {
                long newMontoActPct;
                newMontoActPct = FuncionesFormulario.MontoActualizadoIPC(dataRow.Row[dgGen.Columns["Column_7"].Index],
                                                                         dataRow.Row[dgGen.Columns["Column_10"].Index]);
                dataRow.Row[dgGen.Columns["Column_18"].Index] = newMontoActPct.ToString();
                dgGen.Refresh();
                EliminaGlbListDistByRow(idRow, numFila);
                ucImputacionSociosDistrib1.LimpiarGrilla();
                bool grillaActiva = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
                GuardarCambiosControlDistSociet(grillaActiva);
            }

            if (columnIndex == dgGen.Columns["Column_19"].Index)
            {
                EliminaGlbListDistByRow(idRow, numFila);
                ucImputacionSociosDistrib1.LimpiarGrilla();
                bool grillaActiva = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
                GuardarCambiosControlDistSociet(grillaActiva);
            }

            // Runs for every edited column, including Descripción. After one of the branches
            // above, this means the row is loaded and stored a second time.
            bool grillaActiva2 = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
            GuardarCambiosControlDistSociet(grillaActiva2);
            // The footer total is recomputed after every handled edit.
            RefreshMontoTotalAct();
        }

        /// <summary>
        /// Until the user has focused the grid, each completed binding clears the selection and
        /// current cell, so the form opens with no row entered.
        /// </summary>
        private void dgGen_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (_habilitaRowEnter)
                return;

            dgGen.ClearSelection();
            dgGen.CurrentCell = null;
        }

        #endregion
        #region Metodos

        /// <summary>
        /// The NumFila of a stored row is recorded so the save deletes it. The row is then removed
        /// from the bound table. If the grid becomes empty, the distribution control is cleared
        /// too.
        /// </summary>
        private void EliminarFilaSelected()
        {
            try
            {
                // validar antes de eliminar
                if (dgGen.CurrentRow == null)
                    return;

                int rowIndex = dgGen.CurrentRow.Index;
                DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
                string numFila = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(numFila))
                {
                    int val = Convert.ToInt32(numFila);
                    _idFilasEliminadas.Add(val);
                }

                dataRow.Delete();
                dgGen.Refresh();
                if (dgGen.RowCount == 0)
                    ucImputacionSociosDistrib1.LimpiarGrilla();
                dgGen.Refresh();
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
        /// Empty cells count as 0. For example, 1000, an empty cell and 2500 total 3500, displayed
        /// with the "N0" format using the current culture's group separator.
        /// </summary>
        private void RefreshMontoTotalAct()
        {
            int rows = dgGen.RowCount;

            int columnIndex = dgGen.Columns["Column_18"].Index;
            long totalMontoAct = 0;
            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
                string valorStr = dataRow.Row[columnIndex].ToString();
                long valor = (!string.IsNullOrEmpty(valorStr) ? Convert.ToInt64(valorStr) : 0);

                totalMontoAct += valor;
            }
            lblTotalMontoAct.Text = totalMontoAct.ToString("N0");
            MontoTotalPrincipalFrm = totalMontoAct;
        }

        /// <summary>
        /// Must run before RefreshGrilla and before any deletion, because it creates the lists
        /// those steps add to. It also clears the stored-distribution marker and resets the
        /// displayed total.
        /// </summary>
        private void Limpiar()
        {
            try
            {
                errorProvider.Clear();
                GlbDto = new List<ItemPlantillaDto>();
                GlbListContribDistDto = new List<ItemListContribDistDto>();
                _idFilasEliminadas = new List<int>();
                _itemDistGuardada = null;
                ucImputacionSociosDistrib1.LimpiarGrilla();
                lblTotalMontoAct.Text = "0";
                MontoTotalPrincipalFrm = 0;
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

        #region RefreshGrilla
        private void RefreshGrilla(bool primeraVez)
        {
            // On a reload, handlers are switched off while the table is refilled. The finally
            // block turns them back on even if loading fails.
            if (!primeraVez) _habilitaValidacion = false;
            try
            {
                // Clearing the DataSet removes the rows of every table in it.
                DsGrilla.Tables[0].DataSet.Clear();
                DataRow nuevaFila;

                // Stored items are grouped by Fila, and each group becomes one grid row. Each
                // item's Nombre must name a table column, or the indexer throws. IdRow numbers
                // rows from 1 in group order, so groups for Fila 7 and Fila 9 give (IdRow 1,
                // NumFila 7) and (IdRow 2, NumFila 9).
                List<ItemPlantillaDto> items = ItemBll.ObtenerItemsValor(ContextoFrm.EstructuraContrib_Id);
                var itemsAgrup = items.GroupBy(p => p.Fila)
                    .Select(group => new
                    {
                        NumFila = group.Key,
                        Count = group.Count(),
                        Items = group.ToList()
                    });
                int idRow = 1;
                foreach (var item in itemsAgrup)
                {
                    nuevaFila = DsGrilla.Tables[0].NewRow();
                    nuevaFila["NumFila"] = item.NumFila; // no viene para nuevos
                    nuevaFila["IdRow"] = idRow;
                    foreach (var p in item.Items)
                    {
                        nuevaFila[p.Nombre] = p.Valor;
                    }
                    DsGrilla.Tables[0].Rows.Add(nuevaFila);
                    idRow++;
                }

                // With nothing stored, one blank row with IdRow 1 is bound. The method returns
                // early, skipping the distribution lookup and the total.
                if (DsGrilla.Tables[0].Rows.Count == 0)
                {
                    nuevaFila = DsGrilla.Tables[0].NewRow();
                    nuevaFila["IdRow"] = 1;
                    DsGrilla.Tables[0].Rows.Add(nuevaFila);
                    dgGen.DataSource = DsGrilla;
                    dgGen.DataMember = "dtGrilla";
                    dgGen.ClearSelection();
                    dgGen.CurrentCell = null;
                    return;
                }

                dgGen.ClearSelection();
                dgGen.CurrentCell = null;

                // The grid is bound only after the table is filled, so it never shows the previous
                // data.
                dgGen.DataSource = DsGrilla; //se setea despues para que no setee con la data anterior
                dgGen.DataMember = "dtGrilla";

                #region LoadDistSociedad
                
                // Distributions of type 1 for this node are grouped by NumFila and matched to grid
                // rows by the NumFila cell. Every row at this point came from stored items, so its
                // NumFila is set. Each match is stored under that row's IdRow.
                List<CompSocietDto> listDist = CompSocietBll.ObtenerImputacionSocioByNodo(ContextoFrm.EstructuraContrib_Id, 1);//tipo=1
                var listDistAgrup = listDist.GroupBy(p => p.NumFila)
                    .Select(group => new
                    {
                        NumFila = group.Key,
                        Count = group.Count(),
                        Items = group.ToList()
                    });

                int idRowIndice = dgGen.Columns["Column_IdRow"].Index;
                int numFilaIndice = dgGen.Columns["Column_NumFila"].Index;
                if (listDist.Any())
                {
                    for (int rowIndex = 0; rowIndex < dgGen.RowCount; rowIndex++)
                    {
                        int dgIdRow = Convert.ToInt32(dgGen.Rows[rowIndex].Cells[idRowIndice].FormattedValue);
                        int numFilaDg = Convert.ToInt32(dgGen.Rows[rowIndex].Cells[numFilaIndice].FormattedValue);
                        var distNumFila = listDistAgrup.Where(p => p.NumFila == numFilaDg).SingleOrDefault();
                        if (distNumFila != null)
                        {
                            ItemListContribDistDto itemListDist = new ItemListContribDistDto();
                            itemListDist.IdRow = dgIdRow;
                            itemListDist.NumFila = distNumFila.NumFila;
                            itemListDist.ListDistCompSociet = distNumFila.Items;
                            GlbListContribDistDto.Add(itemListDist);
                        }
                    }
                } 
                #endregion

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
                if (!primeraVez) _habilitaValidacion = true;
            }
        }

        #endregion

        #region GetDataGridViewToEntity


        /// <summary>
        /// Produces one ItemPlantillaDto for each row and each column from index 2 onward, which
        /// skips IdRow and NumFila. The item id is the number after the underscore in the column
        /// name, so Column_10 gives 10. A row therefore yields items 7, 8, 10, 18 and 19, with
        /// values as text and dates shortened to ToShortDateString.
        /// </summary>
        private void GetDataGridViewToEntity()
        {
            GlbDto = new List<ItemPlantillaDto>();
            // The value 18 matches Column_18, so only that column's item is flagged
            // ItemPrincipalFrm.
            int idMontoHistorico = Convert.ToInt32("18");

            #region GetDataAll

            int rows = dgGen.RowCount;
            int columns = dgGen.ColumnCount;
            // An empty grid leaves GlbDto as an empty list.
            if (rows == 0) //si la grilla no tenia ninguna row 
                return;

            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                int? numFila;
                DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
                numFila = null;
                string value = dataRow.Row["NumFila"].ToString();
                if (!string.IsNullOrEmpty(value))
                    numFila = Convert.ToInt32(value);
                int idRow = Convert.ToInt32(dataRow.Row["IdRow"].ToString());

                // Finds this row's stored distribution, if it has one.
                ItemListContribDistDto itemDist = GlbListContribDistDto.Where(p => p.IdRow == idRow && p.NumFila == numFila).SingleOrDefault();
                
                for (int columnIndex = 2; columnIndex < columns; columnIndex++)
                {
                    string columnName = dgGen.Columns[columnIndex].Name;
                    int itemId = Convert.ToInt32(columnName.Split('_')[1]);
                    string valueType = dgGen.Columns[columnIndex].ValueType.Name;

                    ItemPlantillaDto item = new ItemPlantillaDto();
                    item.ListaImputacionSocios = new List<CompSocietDto>();
                    item.Fila = numFila;
                    item.Id = itemId;
                    item.Valor = dataRow.Row[columnIndex].ToString();
                    if (itemId == idMontoHistorico)
                        item.ItemPrincipalFrm = true;//id de refresco
                    if (!string.IsNullOrEmpty(item.Valor) && valueType.Contains(typeof(DateTime).Name))
                        item.Valor = Convert.ToDateTime(item.Valor).ToShortDateString();
                    // The distribution list is attached only to the item whose header contains
                    // "ASIG" and whose value reads True or False. All other items keep an empty
                    // list.
                    if (itemDist != null)
                        if (dgGen.Columns[columnIndex].HeaderText.ToString().ToUpper().Contains("ASIG"))
                            if (item.Valor.Equals(true.ToString()) || item.Valor.Equals(false.ToString()))
                                item.ListaImputacionSocios = itemDist.ListDistCompSociet;

                    GlbDto.Add(item);
                }
            }

            #endregion
        }
        #endregion

        #region ValidaCelda
        /// <summary>
        /// Read-only cells, such as the updated amount, are skipped. Otherwise the background is
        /// reset before checking. Date, description, historic amount and Asignable are required.
        /// The error reports the column index minus 1 and a 1-based row, so an empty Descripción in
        /// the first row gives (2, 1). A historic amount whose text is exactly "0" is rejected.
        /// </summary>
        private ErrorDto ValidaCelda(int rowIndex, int columnIndex, DataRowView dataRow)
        {
            if (dgGen.Rows[rowIndex].Cells[columnIndex].ReadOnly)
                return null;
            string value = dataRow.Row[columnIndex].ToString();
            dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.White; //reset
            string columnTitle = dgGen.Columns[columnIndex].HeaderText;
            //validaciones req
            if (columnIndex == dgGen.Columns["Column_7"].Index ||
                    columnIndex == dgGen.Columns["Column_8"].Index ||
                    columnIndex == dgGen.Columns["Column_10"].Index ||
                    columnIndex == dgGen.Columns["Column_19"].Index)
            {
                if (string.IsNullOrEmpty(value.Trim()))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto((columnIndex - 1), (rowIndex + 1), string.Format(ResourceSelnoRix.MsgCampoParRequerido, columnTitle));
                }
            }

            if (columnIndex == dgGen.Columns["Column_10"].Index)
            {
                if (value.Trim().Equals("0"))
                {
                    dgGen.Rows[rowIndex].Cells[columnIndex].Style.BackColor = Color.LightPink;
                    return new ErrorDto((columnIndex - 1), (rowIndex + 1), ResourceSelnoRix.ErrorMontoMinimo);
                }
            }
            return null;
        }
        #endregion


        #region ValidaGrillaCompleta
        /// <summary>
        /// Moving focus to the button first makes the current cell finish its edit. Next come
        /// validation and building the DTOs, then confirmation and closing the other active forms;
        /// refusing either one aborts the save. After that the data is saved, the node totals are
        /// recalculated, the audit record is written, and the form resets and reloads.
        /// </summary>
        private void Guardar()
        {
            try
            {
                BtnGuardar.Focus();

                if (HayErroresEnGrillaCompleta())
                    return;

                GetDataGridViewToEntity();
                DialogResult dr = MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr != DialogResult.Yes)
                    return;

                bool cerroTodo = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormRli, true);
                if (!cerroTodo) return;

                // The returned list replaces GlbDto and is used below to read the saved
                // distributions.
                GlbDto = ItemBll.GuardarItemsGrilla(GlbDto, ContextoFrm.EstructuraContrib_Id, _idFilasEliminadas);

                #region Actualiza nodos Rli
                // Cambio de nodo a Inc1, inc3 de normal por prorrata
                if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                {
                    // Inciso 1 starts as the sum of all stored "Monto Histórico" values for this
                    // node. Inciso 3 is the historic amount of distribution entries whose person
                    // type is one of the three listed, and it is subtracted from inciso 1. For
                    // example, stored 1,000,000 and 300,000 with 200,000 distributed to those
                    // types gives 1,100,000 and 200,000.
                    if (ContextoFrm.Estructura_Id == Constantes.GetNodo("GastosAfectosAlInciso1DelArt21LIR"))
                    {
                        long? acumInc1 = 0;
                        long? acumInc3 = 0;

                        string strSql = @"
              SELECT Itv_Valor
              FROM ShrT_ItemValor IV
              JOIN ShrT_ItemPlantilla IP
                ON IV.Ipn_Id = IP.Ipn_Id
              WHERE Ipn_Nombre = 'Monto Histórico'
                AND Eco_Id = " + ContextoFrm.EstructuraContrib_Id.ToString();
                        SqlRows rows = SqlZ.ExcQry(strSql, true);
                        foreach (var row in rows)
                        {
                            acumInc1 += (row.GetLng("Itv_Valor"));
                        }

                        #region Totales por pide sociedades ficha
                        List<CompSocietDto> listAux = new List<CompSocietDto>();
                        // Only items that carry a distribution list contribute to inciso 3.
                        var listAux2 = GlbDto.Where(p => p.ListaImputacionSocios.Any());
                        foreach (var itemsItem in listAux2)
                        {
                            foreach (CompSocietDto compSocietDto in itemsItem.ListaImputacionSocios)
                                listAux.Add(compSocietDto);
                        }
                        foreach (var item in listAux)
                        {
                            if (item.TipoPersona.In((int)Constantes.TablaTipoPersona.PerNaturalNacional, (int)Constantes.TablaTipoPersona.PerNaturalExt, (int)Constantes.TablaTipoPersona.PerJuridicaExt))
                                acumInc3 += item.MontoHistorico;
                        }            
                        #endregion

                        acumInc1 = acumInc1 - acumInc3;
                        Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(acumInc1.ZeroAsNull(), "GastosAfectosAlInciso1DelArt21LIR"));
                        Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(acumInc3.ZeroAsNull(), "GastosAfectosAlInciso3DelArt21LIR"));
                    }
                }
                #endregion

                #region Auditoria
                // The audit record records a modification of this functionality, with the
                // connected user and the node name.
                AuditoriaDto auditoria = new AuditoriaDto
                    {
                        TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI,
                        TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.AGP_R_ASIG,
                        TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar,
                        IdUsuario = Program.UsrConectado.UsrIdUsuario,
                        Usuario = Program.UsrConectado.UsrLogin,
                        NodoDescripcion = ContextoFrm.NombreNodo
                    };
                AuditoriaBll.GuardarAuditoria(auditoria);
                #endregion

                Limpiar();
                // Passing false suppresses the cell handlers during the reload. Afterwards the RLI
                // form redisplays this node's amount.
                RefreshGrilla(false);
                Program.FormMenu.FormRli.RefreshMontoNodo(ContextoFrm.EstructuraContrib_Id);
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
        /// If the last row has an empty Descripción (index 3) and an empty historic amount (index
        /// 4), that row is deleted instead of validated. Every other row is checked from column 2
        /// onward, and all failures are collected. Any errors appear in a modal list and the method
        /// returns true, which stops the caller.
        /// </summary>
        private bool HayErroresEnGrillaCompleta()
        {
            //VALIDAR GRILLA COMPLETA
            bool eliminarUltimaFila;
            int rows = dgGen.RowCount;
            int columns = dgGen.ColumnCount;
            List<ErrorDto> listError = new List<ErrorDto>();
            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                eliminarUltimaFila = false;
                DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
                //validacion para la ultima fila
                if (rowIndex == rows - 1)
                {
                    if (string.IsNullOrEmpty(dataRow.Row[3].ToString().Trim()) &&
                        string.IsNullOrEmpty(dataRow.Row[4].ToString().Trim()))
                    {
                        // The cell is made current so that EliminarFilaSelected deletes this row.
                        // This only happens on the loop's final pass, so the deletion does not
                        // shift any row still to be read.
                        dgGen.CurrentCell = dgGen.Rows[rowIndex].Cells[2]; //para que contenga el focus antes de eliminar - para evitar errores de eliminacion
                        EliminarFilaSelected();
                        eliminarUltimaFila = true;
                    }
                }

                if (!eliminarUltimaFila)
                {
                    //validar en orden de referencia
                    for (int columnIndex = 2; columnIndex < columns; columnIndex++)
                    {
                        ErrorDto error = ValidaCelda(rowIndex, columnIndex, dataRow);
                        if (error != null)
                            listError.Add(error);
                    }
                }
            }
            if (listError.Count() > 0)
            {
                FrmListaErrorGrilla frmListaErrorGrilla = new FrmListaErrorGrilla();
                frmListaErrorGrilla.ListErrorDto = listError.ToList();
                frmListaErrorGrilla.ShowRefreshGrilla();
                frmListaErrorGrilla.ShowDialog();
                return true;
            }
            return false;
        }


        #endregion


        #region IdRowNuevoRow
        /// <summary>
        /// Returns the largest IdRow shown in the grid, or 0 when the grid has no rows.
        /// </summary>
        private int ObtieneMaxIdRowGrilla()
        {
            int rows = dgGen.RowCount;
            int columnIndex = dgGen.Columns["Column_IdRow"].Index;
            List<int> list = new List<int>();
            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                int val = Convert.ToInt32(dgGen.Rows[rowIndex].Cells[columnIndex].FormattedValue);
                list.Add(val);
            }
            if (list.Any())
                return list.Max();
            else
                return 0;

        }
        #endregion

        #region <<< MetodosControDistSocied >>>

        /// <summary>
        /// Removes the entry keyed by this IdRow and NumFila, if one exists.
        /// </summary>
        public void EliminaGlbListDistByRow(int idRow, int? numFila)
        {
            if (GlbListContribDistDto.Any())
            {
                ItemListContribDistDto item = GlbListContribDistDto.Where(p => p.IdRow == idRow && p.NumFila == numFila).SingleOrDefault();
                if (item != null)
                    GlbListContribDistDto.Remove(item);
            }
        }

        /// <summary>
        /// When the control finishes validating on losing focus, its contents are stored for the
        /// row it shows.
        /// </summary>
        private void ucImputacionSociosDistrib1_Validated(object sender, EventArgs e)
        {
            GuardarCambiosControlDistSociet(true);
        }

        /// <summary>
        /// The marker is always cleared first. If the control holds no row, nothing else happens.
        /// When the control's updated and imputed totals differ, the user is asked. Yes discards
        /// the stored list, reloads the row blank and calls this method again, so the prompt
        /// repeats while the totals still differ and the answer is Yes. No returns focus to the
        /// control without storing. Matching totals replace the row's entry and set the marker.
        /// </summary>
        public void GuardarCambiosControlDistSociet(bool grillaActiva)
        {
            _itemDistGuardada = null;

            if (!grillaActiva)
                return;
            int idRow = ucImputacionSociosDistrib1.IdRow;
            int? numFila = ucImputacionSociosDistrib1.NumFila;
            var listDist = ucImputacionSociosDistrib1.GetEntityGrilla();
            if (ucImputacionSociosDistrib1.MontoTotalAct != ucImputacionSociosDistrib1.MontoTotalImp)
            {
                DialogResult dr = MessageBox.Show(ResourceSelnoRix.MsgMontImpActDiferencia,
                                                  "Advertencia",
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    EliminaGlbListDistByRow(idRow, numFila);
                    ucImputacionSociosDistrib1.LimpiarGrilla();
                    int columnIndex = dgGen.Columns["Column_IdRow"].Index;
                    int rowIndex = 0;
                    // Finds the grid row with the control's IdRow. If no row matches, the index
                    // stays 0.
                    for (int i = 0; i < dgGen.RowCount; i++)
                    {
                        int idRowDg = Convert.ToInt32(dgGen.Rows[i].Cells[columnIndex].FormattedValue);
                        if (idRow == idRowDg)
                        {
                            rowIndex = dgGen.Rows[i].Cells[columnIndex].RowIndex;
                            break;
                        }
                    }
                    DataRowView dataRow = (DataRowView)dgGen.Rows[rowIndex].DataBoundItem;
                    bool grillaActiva2 = ShowGrillaControlDistSociet(idRow, numFila, dataRow);
                    GuardarCambiosControlDistSociet(grillaActiva2);
                }
                else
                {
                    ucImputacionSociosDistrib1.Focus();
                }
            }
            else
            {
                EliminaGlbListDistByRow(idRow, numFila);
                ItemListContribDistDto item = new ItemListContribDistDto();
                item.IdRow = idRow;
                item.NumFila = numFila;
                item.ListDistCompSociet = ucImputacionSociosDistrib1.GetEntityGrilla();
                GlbListContribDistDto.Add(item);
                _itemDistGuardada = item;
            }
        }

        /// <summary>
        /// A row qualifies only if its date and updated amount are set and Asignable is true. The
        /// control is then loaded with the row's key, date, updated amount, stored list (or null
        /// when none exists), description and historic amount, using 0 when the amount is empty.
        /// The return value tells callers whether anything was loaded.
        /// </summary>
        public bool ShowGrillaControlDistSociet(int idRow, int? numFila, DataRowView dataRow)
        {
            bool grillaActiva = false;
            string value_0 = null;
            string value_1 = null;
            string value_2 = null;
            bool value_3 = false;
            string value_4 = string.Empty;
            value_0 = dataRow.Row[dgGen.Columns["Column_7"].Index].ToString();
            value_1 = dataRow.Row[dgGen.Columns["Column_18"].Index].ToString();
            value_2 = dataRow.Row[dgGen.Columns["Column_10"].Index].ToString();
            value_3 = Convert.ToBoolean(dataRow.Row[dgGen.Columns["Column_19"].Index]);
            value_4 = dataRow.Row[dgGen.Columns["Column_8"].Index].ToString();
            if (!string.IsNullOrEmpty(value_0) && !string.IsNullOrEmpty(value_1) && value_3)
            {
                grillaActiva = true;
                DateTime fecha = Convert.ToDateTime(value_0);
                long monto = Convert.ToInt64(value_1);
                long montoHistorico = (!string.IsNullOrEmpty(value_2) ? Convert.ToInt64(value_2) : 0);
                ItemListContribDistDto itemDist = GlbListContribDistDto.Where(p => p.IdRow == idRow && p.NumFila == numFila).SingleOrDefault();
                if (itemDist == null)
                    ucImputacionSociosDistrib1.CargarGrilla(idRow, numFila, fecha, monto, null, value_4, montoHistorico);
                else
                    ucImputacionSociosDistrib1.CargarGrilla(idRow, numFila, fecha, monto, itemDist.ListDistCompSociet, value_4, montoHistorico);
            }
            return grillaActiva;
        }

        #endregion

        #endregion
    }
}
