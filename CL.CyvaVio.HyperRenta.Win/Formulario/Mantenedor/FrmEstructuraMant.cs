using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Mantenedor
{
    /// <summary>
    /// Debug-mode maintenance of the RLI structures of the source database (GenFormBll): the lines
    /// of a structure type with their parent, order, template, sign and whether they are
    /// imputable. Only the lines changed or added are saved; a line in use cannot be deleted.
    /// </summary>
    public partial class FrmEstructuraMant : FormBase
    {
        #region Atributos

        /// <summary>
        /// Lines of the structure being shown, by grid row.
        /// </summary>
        private readonly Dictionary<DataGridViewRow, EstructuraDto> lineas = new Dictionary<DataGridViewRow, EstructuraDto>();

        /// <summary>
        /// Rows edited or added since the last load.
        /// </summary>
        private readonly HashSet<DataGridViewRow> cambiadas = new HashSet<DataGridViewRow>();

        /// <summary>
        /// True while Mostrar fills the grid, so values set by code do not mark rows as changed.
        /// </summary>
        private bool cargando;

        #endregion

        #region Constructor

        public FrmEstructuraMant()
        {
            InitializeComponent();
            // Value holds the structure type as int; Load matches it against
            // Constantes.GetTipoEstructura().
            cmbTipoEstructura.Items.Add(new ComboBoxItem((int)Constantes.TablaTipoEstructura.Rli14A, "RLI 14 A"));
            cmbTipoEstructura.Items.Add(new ComboBoxItem((int)Constantes.TablaTipoEstructura.Rli14D3, "RLI 14 D N° 3"));
            cmbTipoEstructura.Items.Add(new ComboBoxItem((int)Constantes.TablaTipoEstructura.Rli14D8, "RLI 14 D N° 8"));
            cmbTipoEstructura.Items.Add(new ComboBoxItem((int)Constantes.TablaTipoEstructura.Rli14G, "RLI 14 G"));

            // Validar and Guardar read cells by these column names. Mostrar's Rows.Add passes
            // values in this column order.
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(60, "Id", "Id", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(60, "Padre", "Parent", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(60, "Orden", "Orden", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(380, "Descripción", "Descripcion", null, 250),
                Gen.DgvCbbCol(220, "Plantilla", "IdPlantilla", false, "Value", "Text", new List<ComboBoxItem>()),
                Gen.DgvChkCol(70, "Imputable", "Imputable"),
                Gen.DgvChkCol(70, "Positivo", "SignoPositivo"));
            dgv.CellValueChanged += (s, e) =>
            {
                // RowIndex -1 is the header row.
                if (!cargando && e.RowIndex >= 0) cambiadas.Add(dgv.Rows[e.RowIndex]);
            };
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Opens on the structure of the taxpayer's regime.
        /// </summary>
        private void FrmEstructuraMant_Load(object sender, EventArgs e)
        {
            // Falls back to the first type when the regime's type is not listed. Setting
            // SelectedItem raises SelectedIndexChanged, and that loads the grid.
            cmbTipoEstructura.SelectedItem = cmbTipoEstructura.Items.Cast<ComboBoxItem>().FirstOrDefault(p => p.Value == Constantes.GetTipoEstructura())
                                             ?? cmbTipoEstructura.Items[0];
        }

        private void cmbTipoEstructura_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cargar();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            var tipo = cmbTipoEstructura.SelectedItem as ComboBoxItem;
            if (tipo == null) return;
            int i = dgv.Rows.Add();
            // A new line has Id 0. Eliminar and Validar treat that as not yet stored.
            lineas[dgv.Rows[i]] = new EstructuraDto { IdTipoEstructura = tipo.Value, SignoPositivo = true };
            // 0 is the "(sin plantilla)" option, which Guardar saves as a null template.
            dgv.Rows[i].Cells["IdPlantilla"].Value = 0;
            dgv.Rows[i].Cells["Imputable"].Value = false;
            dgv.Rows[i].Cells["SignoPositivo"].Value = true;
            // The HashSet ignores the repeat if CellValueChanged already added the row.
            cambiadas.Add(dgv.Rows[i]);
            dgv.CurrentCell = dgv.Rows[i].Cells["Descripcion"];
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        private void Cargar()
        {
            var tipo = cmbTipoEstructura.SelectedItem as ComboBoxItem;
            if (tipo == null) return;
            Ejecutar(() => Mostrar(GenFormBll.ObtenerEstructuraByTipoEstructura(tipo.Value), GenFormBll.ObtenerPlantillaAll()));
        }

        private void Mostrar(List<EstructuraDto> estructura, List<PlantillaDto> plantillas)
        {
            cargando = true;
            try
            {
                // Option 0 must be in the DataSource before rows are added, because lines without
                // a template hold 0 in that cell.
                var opciones = new List<ComboBoxItem> { new ComboBoxItem(0, "(sin plantilla)") };
                opciones.AddRange(plantillas.Select(p => new ComboBoxItem(p.Id, p.Id + " - " + p.Descripcion)));
                ((DataGridViewComboBoxColumn)dgv.Columns["IdPlantilla"]).DataSource = opciones;

                // Every reload, including a type change, drops pending edits and removes keys for
                // rows that no longer exist.
                lineas.Clear();
                cambiadas.Clear();
                dgv.Rows.Clear();
                // Lines with no parent sort as parent 0 and come first. The rest are grouped by
                // parent id, then by order; this is not a tree walk.
                foreach (var e in estructura.OrderBy(p => p.Parent ?? 0).ThenBy(p => p.Orden))
                {
                    int i = dgv.Rows.Add(e.Id, e.Parent, e.Orden, e.Descripcion, e.IdPlantilla ?? 0, e.Imputable, e.SignoPositivo);
                    lineas[dgv.Rows[i]] = e;
                }
            }
            finally
            {
                cargando = false;
            }
        }

        /// <summary>
        /// A line needs a description, an order that fits the stored short, and a parent, when
        /// given, among the other lines of the structure.
        /// </summary>
        private bool Validar()
        {
            // Only stored lines (Id other than 0) can be parents, so a new line cannot point to
            // another unsaved one.
            var ids = dgv.Rows.Cast<DataGridViewRow>().Select(r => Gen.GetNum(r.Cells["Id"].Value)).Where(id => id != 0).ToList();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (Gen.GetStr(row.Cells["Descripcion"].Value) == "")
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Descripcion"].Index, "Debe ingresar la descripción.");
                long orden = Gen.GetNum(row.Cells["Orden"].Value);
                if (orden < 1 || orden > short.MaxValue)
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Orden"].Index, "El orden debe ser un número entre 1 y " + short.MaxValue + ".");
                long padre = Gen.GetNum(row.Cells["Parent"].Value);
                if (Gen.GetStr(row.Cells["Parent"].Value) != "" && (padre == Gen.GetNum(row.Cells["Id"].Value) || !ids.Contains(padre)))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Parent"].Index, "El padre debe ser otra línea de la estructura.");
            }
            return true;
        }

        private void Guardar()
        {
            // Commits the cell being edited, so its value is validated and counted as changed.
            dgv.EndEdit();
            // All rows are validated, not only the changed ones.
            if (!Validar()) return;
            if (!cambiadas.Any()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // Index -1 means the row is no longer in the grid.
                foreach (var row in cambiadas.Where(r => r.Index >= 0))
                {
                    var dto = lineas[row];
                    // The casts rely on Validar; Orden is already within 1..short.MaxValue.
                    dto.Parent = Gen.GetStr(row.Cells["Parent"].Value) == "" ? (int?)null : (int)Gen.GetNum(row.Cells["Parent"].Value);
                    dto.Orden = (int)Gen.GetNum(row.Cells["Orden"].Value);
                    dto.Descripcion = Gen.GetStr(row.Cells["Descripcion"].Value);
                    int plantilla = Convert.ToInt32(row.Cells["IdPlantilla"].Value ?? 0);
                    dto.IdPlantilla = plantilla == 0 ? (int?)null : plantilla;
                    dto.Imputable = Convert.ToBoolean(row.Cells["Imputable"].Value ?? false);
                    dto.SignoPositivo = Convert.ToBoolean(row.Cells["SignoPositivo"].Value ?? false);
                    GenFormBll.GuardarEstructura(dto);
                }
                // Reloading brings the new lines' Ids and empties cambiadas.
                Cargar();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        /// <summary>
        /// A line still used by the taxpayers' data is kept.
        /// </summary>
        private void Eliminar()
        {
            var row = dgv.CurrentRow;
            if (row == null) return;
            int id = (int)Gen.GetNum(row.Cells["Id"].Value);
            // An unsaved line is only removed from the grid, with no database call or
            // confirmation.
            if (id == 0)
            {
                lineas.Remove(row);
                cambiadas.Remove(row);
                dgv.Rows.Remove(row);
                return;
            }
            Ejecutar(() =>
            {
                // The in-use check comes first, so the user is not asked to confirm a delete that
                // will be refused.
                if (GenFormBll.EstructuraEnUso(id))
                {
                    MessageBox.Show(this, "La línea está en uso y no puede eliminarse.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(this, ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
                GenFormBll.EliminarEstructura(id);
                // The reload also discards any unsaved edits on other lines.
                Cargar();
            });
        }
        #endregion
    }
}
