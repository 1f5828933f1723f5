using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    /// <summary>
    /// Tree of the taxpayer's RLI structure with the amount of each line. Group lines without a
    /// stored amount show the signed sum of their children.
    /// </summary>
    public partial class UcTreeViewMenu : UserControl
    {
        /// <summary>
        /// Raised when the user selects a line; not raised while the tree is rebuilt.
        /// </summary>
        public event Action<EstructuraDto> NodoSeleccionado;

        private bool _cargando;

        public UcTreeViewMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the structure of the given type with its current amounts. Expanded lines and
        /// the selected line are kept.
        /// </summary>
        public void RefreshMontoArbol(int tipoEstructura)
        {
            var expandidos = new HashSet<string>();
            foreach (TreeNode n in TodosLosNodos(tvArbol.Nodes))
                if (n.IsExpanded) expandidos.Add(n.Name);
            string seleccionado = tvArbol.SelectedNode == null ? null : tvArbol.SelectedNode.Name;

            var lista = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(tipoEstructura);
            var hijos = lista.ToLookup(p => p.Parent);
            var nodos = lista.ToDictionary(p => p.Id, p => new TreeNode { Name = p.Id.ToString(), Tag = p });

            _cargando = true;
            tvArbol.BeginUpdate();
            try
            {
                tvArbol.Nodes.Clear();
                foreach (var est in lista.OrderBy(p => p.Orden))
                {
                    var nodo = nodos[est.Id];
                    nodo.Text = est.Descripcion + "   " + MontoNodo(est, hijos).ToString("N0");
                    if (est.Parent.HasValue && nodos.ContainsKey(est.Parent.Value))
                        nodos[est.Parent.Value].Nodes.Add(nodo);
                    else
                        tvArbol.Nodes.Add(nodo);
                }
                foreach (TreeNode n in TodosLosNodos(tvArbol.Nodes))
                    if (expandidos.Contains(n.Name)) n.Expand();
                if (seleccionado != null)
                {
                    var sel = tvArbol.Nodes.Find(seleccionado, true).FirstOrDefault();
                    if (sel != null) tvArbol.SelectedNode = sel;
                }
            }
            finally
            {
                tvArbol.EndUpdate();
                _cargando = false;
            }
        }

        /// <summary>
        /// A stored amount wins; a group without one adds its children, subtracting those with a
        /// negative sign.
        /// </summary>
        private static long MontoNodo(EstructuraDto est, ILookup<int?, EstructuraDto> hijos)
        {
            if (est.MontoTotalAcum.HasValue || !hijos[est.Id].Any())
                return est.MontoTotalAcum.GetValueOrDefault();
            return hijos[est.Id].Sum(h => (h.SignoPositivo ? 1 : -1) * MontoNodo(h, hijos));
        }

        private static IEnumerable<TreeNode> TodosLosNodos(TreeNodeCollection nodos)
        {
            foreach (TreeNode n in nodos)
            {
                yield return n;
                foreach (var h in TodosLosNodos(n.Nodes)) yield return h;
            }
        }

        private void tvArbol_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_cargando || e.Node == null) return;
            var handler = NodoSeleccionado;
            if (handler != null) handler((EstructuraDto)e.Node.Tag);
        }
    }
}
