using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    /// <summary>
    /// Which items of the taxpayer's RLI structure are offered for data entry (ConfigRliDal): the
    /// configuration suggested for the regime, the taxpayer's own, or a copy of another company's
    /// own configuration of the same regime, which then becomes the taxpayer's own.
    /// </summary>
    public partial class FrmConfigIngresoRLI : FormBase
    {
        #region Atributos

        /// <summary>
        /// True while the taxpayer has no stored mode yet; the first save then inserts it.
        /// </summary>
        private bool configInicial;

        private bool cargando;

        #endregion

        #region Constructor

        public FrmConfigIngresoRLI()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigIngresoRLI_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                cmbEmpresa.Items.Clear();
                foreach (var empresa in ConfigRliDal.GetLstOtrasEmpresasConfigRli())
                    cmbEmpresa.Items.Add(empresa);
                string modo = ConfigRliDal.GetConfigRliEmpresa();
                configInicial = modo == null;
                Mostrar(ConfigRliDal.GetLstConfigRliDto(), modo == ConfigRli.PROPIA.ToString() ? ConfigRli.PROPIA : ConfigRli.SUGERIDA);
            });
        }

        private void rbOpcion_CheckedChanged(object sender, EventArgs e)
        {
            if (cargando || !((RadioButton)sender).Checked) return;
            Ejecutar(Marcar);
        }

        private void cmbEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cargando) return;
            if (!rbOtraEmpresa.Checked)
                rbOtraEmpresa.Checked = true;
            else
                Ejecutar(Marcar);
        }

        /// <summary>
        /// Marking a group marks or clears the items below it.
        /// </summary>
        private void tvEstructura_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown) return;
            MarcarHijos(e.Node, e.Node.Checked);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Builds the tree from the structure rows, which come parents first, and shows the
        /// stored mode with its items marked.
        /// </summary>
        private void Mostrar(List<ConfigRliDto> estructura, ConfigRli modo)
        {
            cargando = true;
            try
            {
                tvEstructura.Nodes.Clear();
                var nodos = new Dictionary<int, TreeNode>();
                foreach (var item in estructura)
                {
                    var nodo = item.ToNode();
                    TreeNode padre;
                    if (nodos.TryGetValue(item.Est_Parent, out padre))
                        padre.Nodes.Add(nodo);
                    else
                        tvEstructura.Nodes.Add(nodo);
                    nodos[item.Est_Id] = nodo;
                }
                rbPropia.Checked = modo == ConfigRli.PROPIA;
                rbSugerida.Checked = modo == ConfigRli.SUGERIDA;
            }
            finally
            {
                cargando = false;
            }
            Marcar();
        }

        /// <summary>
        /// Marks the items of the chosen mode. Only the own configuration is edited here; the
        /// other two are shown as they are.
        /// </summary>
        private void Marcar()
        {
            List<int> ids;
            if (rbSugerida.Checked)
                ids = ConfigRliDal.GetLstIdsNodosConfigSugerida();
            else if (rbOtraEmpresa.Checked)
                ids = cmbEmpresa.SelectedItem == null ? new List<int>() : ConfigRliDal.GetLstIdsNodosConfigOtraEmpresa(RutEmpresa(cmbEmpresa.SelectedItem.ToString()));
            else
                ids = ConfigRliDal.GetLstIdsNodosConfigPropia();
            foreach (var nodo in Todos(tvEstructura.Nodes))
                nodo.Checked = ids.Contains((int)nodo.Tag);
            tvEstructura.Enabled = rbPropia.Checked;
            cmbEmpresa.Enabled = cmbEmpresa.Items.Count > 0;
        }

        /// <summary>
        /// The company list shows "RUT-DV NAME" with the RUT padded to eight digits; the other
        /// company's database is named by those eight digits.
        /// </summary>
        private static string RutEmpresa(string empresa)
        {
            return empresa.Substring(0, 8);
        }

        private static void MarcarHijos(TreeNode nodo, bool marcado)
        {
            foreach (TreeNode hijo in nodo.Nodes)
            {
                hijo.Checked = marcado;
                MarcarHijos(hijo, marcado);
            }
        }

        private static IEnumerable<TreeNode> Todos(TreeNodeCollection nodos)
        {
            foreach (TreeNode nodo in nodos)
            {
                yield return nodo;
                foreach (var hijo in Todos(nodo.Nodes)) yield return hijo;
            }
        }

        /// <summary>
        /// An empty selection would hide every item of the RLI, and a copy needs the company it
        /// copies.
        /// </summary>
        private bool Validar()
        {
            errorProvider.Clear();
            if (rbOtraEmpresa.Checked && cmbEmpresa.SelectedItem == null)
            {
                errorProvider.SetError(cmbEmpresa, "Debe seleccionar la empresa cuya configuración se copia.");
                return false;
            }
            if (!Todos(tvEstructura.Nodes).Any(n => n.Checked))
            {
                errorProvider.SetError(tvEstructura, "Debe marcar al menos un ítem de la RLI.");
                return false;
            }
            return true;
        }

        private void Guardar()
        {
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            var modo = rbSugerida.Checked ? ConfigRli.SUGERIDA : ConfigRli.PROPIA;
            var ids = Todos(tvEstructura.Nodes).Where(n => n.Checked).Select(n => (int)n.Tag).ToList();
            Ejecutar(() =>
            {
                ConfigRliDal.GuardarConfig(modo, ids, configInicial);
                configInicial = false;
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
