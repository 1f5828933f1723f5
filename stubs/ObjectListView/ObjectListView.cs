// Stands in for ObjectListView (namespace BrightIdeasSoftware), a list view library that no
// package registry serves. Small working replacement over Windows Forms' own ListView, with only
// the members the program uses: rows are model objects, each column shows the property named by
// its AspectName, and the tree list shows nested models (roots, children, expand all) indented in
// its first column. Hot-item styles and owner drawing are kept as settings and not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A list view whose rows are model objects.</summary>
    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        /// <summary>How the column chooser is offered on a right click.</summary>
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        private List<object> objetos = new List<object>();
        private List<object> filas = new List<object>();

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            View = View.Details;
            FullRowSelect = true;
        }

        /// <summary>Designer batch start and end; nothing is deferred here.</summary>
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Every column, shown or not.</summary>
        public List<OLVColumn> AllColumns { get; private set; }

        /// <summary>The model objects of the list, in order.</summary>
        public virtual IEnumerable Objects
        {
            get { return objetos; }
            set
            {
                objetos = value == null ? new List<object>() : value.Cast<object>().ToList();
                BuildList();
            }
        }

        /// <summary>The model objects now shown as rows, in display order.</summary>
        public virtual IEnumerable FilteredObjects
        {
            get { return filas.ToList(); }
        }

        /// <summary>The model of the selected row, or null.</summary>
        public object SelectedObject
        {
            get { return SelectedIndices.Count == 0 ? null : filas[SelectedIndices[0]]; }
            set
            {
                SelectedIndices.Clear();
                int i = filas.IndexOf(value);
                if (i >= 0) Items[i].Selected = true;
            }
        }

        /// <summary>Index of the selected row, or -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get { return SelectedIndices.Count == 0 ? -1 : SelectedIndices[0]; }
            set
            {
                SelectedIndices.Clear();
                if (value >= 0 && value < Items.Count) Items[value].Selected = true;
            }
        }

        /// <summary>Kept as a setting: rows are drawn by the ListView itself.</summary>
        public new bool OwnerDraw { get; set; }
        /// <summary>Kept as a setting: rows are always real ListView items here.</summary>
        public new bool VirtualMode { get; set; }

        public bool CellEditUseWholeCell { get; set; }
        public int HeaderMaximumHeight { get; set; }
        public int HeaderMinimumHeight { get; set; }
        public bool IsSearchOnSortColumn { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public Color SelectedForeColor { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool ShowHeaderInAllViews { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool ShowSortIndicators { get; set; }
        public Color UnfocusedSelectedBackColor { get; set; }
        public Color UnfocusedSelectedForeColor { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool UseFilterIndicator { get; set; }
        public bool UseFiltering { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseTranslucentHotItem { get; set; }
        public bool UseExplorerTheme { get; set; }
        public HotItemStyle HotItemStyle { get; set; }

        /// <summary>The rows to show, in order; a tree list shows its expanded branches.</summary>
        protected virtual List<object> ObtenerFilas()
        {
            return objetos.ToList();
        }

        /// <summary>Depth of a row's model, used to indent the first column.</summary>
        protected virtual int Profundidad(object modelo)
        {
            return 0;
        }

        /// <summary>Rebuilds the ListView items from the models.</summary>
        public void BuildList()
        {
            filas = ObtenerFilas();
            BeginUpdate();
            Items.Clear();
            var columnas = Columns.OfType<OLVColumn>().ToList();
            foreach (var modelo in filas)
            {
                var item = new ListViewItem { Tag = modelo };
                for (int c = 0; c < columnas.Count; c++)
                {
                    string texto = columnas[c].GetStringValue(modelo);
                    if (c == 0) texto = new string(' ', 4 * Profundidad(modelo)) + texto;
                    if (c == 0) item.Text = texto; else item.SubItems.Add(texto);
                }
                Items.Add(item);
            }
            EndUpdate();
        }
    }

    /// <summary>A list of models shown as a tree: roots and, when expanded, their children.</summary>
    public class TreeListView : ObjectListView
    {
        public delegate bool CanExpandGetterDelegate(object model);
        public delegate IEnumerable ChildrenGetterDelegate(object model);

        private List<object> raices = new List<object>();
        private readonly HashSet<object> expandidos = new HashSet<object>();
        private readonly Dictionary<object, int> profundidades = new Dictionary<object, int>();

        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        /// <summary>The top models of the tree; setting them collapses every branch.</summary>
        public virtual IEnumerable Roots
        {
            get { return raices; }
            set
            {
                raices = value == null ? new List<object>() : value.Cast<object>().ToList();
                expandidos.Clear();
                BuildList();
            }
        }

        public override IEnumerable Objects
        {
            get { return raices; }
            set { Roots = value; }
        }

        private bool PuedeExpandir(object modelo)
        {
            return CanExpandGetter != null ? CanExpandGetter(modelo) : ObtenerHijos(modelo).Any();
        }

        private IEnumerable<object> ObtenerHijos(object modelo)
        {
            var hijos = ChildrenGetter == null ? null : ChildrenGetter(modelo);
            return hijos == null ? Enumerable.Empty<object>() : hijos.Cast<object>();
        }

        /// <summary>Opens every branch of the tree.</summary>
        public void ExpandAll()
        {
            var pendientes = new Stack<object>(raices);
            while (pendientes.Count > 0)
            {
                var modelo = pendientes.Pop();
                if (!PuedeExpandir(modelo) || !expandidos.Add(modelo)) continue;
                foreach (var hijo in ObtenerHijos(modelo)) pendientes.Push(hijo);
            }
            BuildList();
        }

        /// <summary>Closes every branch of the tree.</summary>
        public void CollapseAll()
        {
            expandidos.Clear();
            BuildList();
        }

        protected override List<object> ObtenerFilas()
        {
            var filas = new List<object>();
            profundidades.Clear();
            foreach (var raiz in raices) Agregar(raiz, 0, filas);
            return filas;
        }

        private void Agregar(object modelo, int nivel, List<object> filas)
        {
            filas.Add(modelo);
            profundidades[modelo] = nivel;
            if (!expandidos.Contains(modelo)) return;
            foreach (var hijo in ObtenerHijos(modelo)) Agregar(hijo, nivel + 1, filas);
        }

        protected override int Profundidad(object modelo)
        {
            int nivel;
            return profundidades.TryGetValue(modelo, out nivel) ? nivel : 0;
        }
    }

    /// <summary>A tree list that may also be bound to a data source by key and parent key.</summary>
    public class DataTreeListView : TreeListView
    {
        public bool AutoGenerateColumns { get; set; }
        public object DataSource { get; set; }
        public string KeyAspectName { get; set; }
        public string ParentKeyAspectName { get; set; }
        public object RootKeyValue { get; set; }
        public string RootKeyValueString { get; set; }
        public bool ShowKeyColumns { get; set; }
    }

    /// <summary>A column that shows one property (its AspectName) of each row's model.</summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public string AspectToStringFormat { get; set; }
        public bool FillsFreeSpace { get; set; }
        public bool Groupable { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public HorizontalAlignment? HeaderTextAlign { get; set; }
        public bool Hideable { get; set; }
        public bool Hyperlink { get; set; }
        public bool IsEditable { get; set; }
        public bool IsVisible { get; set; } = true;
        public int MaximumWidth { get; set; }
        public int MinimumWidth { get; set; }
        public bool Searchable { get; set; }
        public bool Sortable { get; set; }
        public bool UseFiltering { get; set; }

        /// <summary>The value of the AspectName property of the model (dotted names follow the path).</summary>
        public object GetValue(object modelo)
        {
            if (modelo == null || string.IsNullOrEmpty(AspectName)) return null;
            object valor = modelo;
            foreach (var nombre in AspectName.Split('.'))
            {
                if (valor == null) return null;
                var propiedad = valor.GetType().GetProperty(nombre);
                if (propiedad == null) return null;
                valor = propiedad.GetValue(valor, null);
            }
            return valor;
        }

        /// <summary>The value as the cell shows it, through AspectToStringFormat when set.</summary>
        public string GetStringValue(object modelo)
        {
            var valor = GetValue(modelo);
            if (valor == null) return string.Empty;
            return string.IsNullOrEmpty(AspectToStringFormat) ? Convert.ToString(valor) : string.Format(AspectToStringFormat, valor);
        }
    }

    /// <summary>Something drawn over a row.</summary>
    public interface IDecoration
    {
    }

    /// <summary>How the row under the mouse is shown.</summary>
    public class HotItemStyle
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public IDecoration Decoration { get; set; }
    }

    /// <summary>A border drawn around a row.</summary>
    public class RowBorderDecoration : IDecoration
    {
        public Pen BorderPen { get; set; }
        public Brush FillBrush { get; set; }
        public float CornerRounding { get; set; }
    }

    /// <summary>Dims everything but the row.</summary>
    public class LightBoxDecoration : IDecoration
    {
    }
}
