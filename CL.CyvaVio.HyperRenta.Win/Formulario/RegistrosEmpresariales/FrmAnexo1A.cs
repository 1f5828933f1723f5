using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// The annex tree of the taxpayer's regime with the amount of each line (AnexoBll.ObtenerArbol);
    /// a group shows the sum of its lines.
    /// </summary>
    public partial class FrmAnexo1A : FormBase
    {
        #region Constructor

        public FrmAnexo1A()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmAnexo1A_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(AnexoBll.ObtenerArbol(Constantes.GetTipoAnexoSegunTipoRegimen())));
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmAnexo1A_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormAnexo1A = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Links each line to its parent by Id; a line whose parent is not listed is a root.
        /// </summary>
        private void Mostrar(List<ArbolAnexoDto> nodos)
        {
            var porId = new Dictionary<int, ArbolAnexoDto>();
            foreach (var n in nodos) porId[n.Id] = n;
            var raices = new List<ArbolAnexoDto>();
            foreach (var n in nodos)
            {
                ArbolAnexoDto padre;
                if (n.Parent != n.Id && porId.TryGetValue(n.Parent, out padre))
                    padre.Children.Add(n);
                else
                    raices.Add(n);
            }

            tvAnexo.BeginUpdate();
            tvAnexo.Nodes.Clear();
            foreach (var r in raices) tvAnexo.Nodes.Add(Nodo(r));
            tvAnexo.ExpandAll();
            tvAnexo.EndUpdate();
        }

        private static TreeNode Nodo(ArbolAnexoDto dto)
        {
            var nodo = new TreeNode(dto.MontoColumn == "" ? dto.Descripcion : dto.Descripcion + ": " + dto.MontoColumn) { Tag = dto.Id };
            dto.Children.Sort((a, b) => a.Orden.CompareTo(b.Orden));
            foreach (var hijo in dto.Children) nodo.Nodes.Add(Nodo(hijo));
            return nodo;
        }
        #endregion
    }
}
