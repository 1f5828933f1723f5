using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    /// <summary>
    /// IDPC e imputación de créditos: the tax and credit tree of the taxpayer. Selecting a leaf
    /// opens its entry on the right: the free-zone branches, the property-tax payments or the
    /// credits on dividends and withdrawals received for their nodes, the single amount
    /// (FrmIngresoCredImpGen) for the others. Each saves through its Bll and then refreshes this
    /// tree.
    /// </summary>
    public partial class FrmCreditoImpuesto : FormBase
    {
        private Extension.FormPanel _frmIngreso;

        public FrmCreditoImpuesto()
        {
            InitializeComponent();
        }

        #region Eventos

        private void FrmCreditoImpuesto_Load(object sender, EventArgs e)
        {
            RefreshMontoArbolAll();
        }

        private void FrmCreditoImpuesto_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.FormMenu.FormCreditoImpuesto == this)
                Program.FormMenu.FormCreditoImpuesto = null;
        }

        private void tvCreditos_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MostrarIngreso(e.Node == null ? null : (CreditosIngDto)e.Node.Tag);
        }

        private void btnCalcular_Click(object sender, EventArgs e)
        {
            try
            {
                CreditoImpuestoBll.CalculoCredImpCat();
                RefreshMontoArbolAll();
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

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            Ejecutar(() => Imprimir(CreditoImpuestoBll.ObtenerCtlRemanenteImpCreditos()));
        }

        #endregion

        #region Metodos publicos

        /// <summary>
        /// Reloads every amount of the tree (the tree amounts depend on each other).
        /// </summary>
        public void RefreshMontoArbolAll()
        {
            MostrarArbol(CreditoImpuestoBll.ObtenerArbol());
        }

        /// <summary>
        /// Shows the amount just saved for one node.
        /// </summary>
        public void RefreshMontoTreeView(int idNodo, long? monto)
        {
            var nodo = tvCreditos.Nodes.Find(idNodo.ToString(), true).FirstOrDefault();
            if (nodo == null) return;
            var dto = (CreditosIngDto)nodo.Tag;
            dto.MontoNodoArbol = monto;
            nodo.Text = TextoNodo(dto);
        }

        #endregion

        #region Metodos privados

        private static string TextoNodo(CreditosIngDto dto)
        {
            return dto.NodoHoja ? dto.Descripcion + "   " + dto.MontoNodoArbol.GetValueOrDefault().ToString("N0") : dto.Descripcion;
        }

        /// <summary>
        /// Builds the tree from the flat list (Parent 0 or unknown means a root). The selected
        /// node and expanded nodes are kept across reloads.
        /// </summary>
        private void MostrarArbol(List<CreditosIngDto> lista)
        {
            string seleccionado = tvCreditos.SelectedNode == null ? null : tvCreditos.SelectedNode.Name;
            var nodos = lista.ToDictionary(p => p.Id, p => new TreeNode { Name = p.Id.ToString(), Tag = p, Text = TextoNodo(p) });
            tvCreditos.BeginUpdate();
            tvCreditos.Nodes.Clear();
            foreach (var dto in lista.OrderBy(p => p.Orden))
            {
                if (dto.Parent != dto.Id && nodos.ContainsKey(dto.Parent))
                    nodos[dto.Parent].Nodes.Add(nodos[dto.Id]);
                else
                    tvCreditos.Nodes.Add(nodos[dto.Id]);
            }
            tvCreditos.ExpandAll();
            tvCreditos.EndUpdate();
            if (seleccionado != null)
            {
                var sel = tvCreditos.Nodes.Find(seleccionado, true).FirstOrDefault();
                if (sel != null) tvCreditos.SelectedNode = sel;
            }
        }

        /// <summary>
        /// Only leaves take an amount; selecting a group clears the right side.
        /// </summary>
        private void MostrarIngreso(CreditosIngDto dto)
        {
            if (_frmIngreso != null)
            {
                _frmIngreso.Close();
                _frmIngreso.Dispose();
                _frmIngreso = null;
            }
            if (dto == null || !dto.NodoHoja) return;

            _frmIngreso = CrearIngreso(dto);
            _frmIngreso.MostrarEn(pnlIngreso);
        }

        /// <summary>
        /// The entry of a leaf. No constant of the code names the tree's template ids
        /// (Aci_IdPlantilla), so the leaves are told by the nodes their savers write:
        /// GuardarZonaFranca the free-zone RLI (10) and its credit (31),
        /// GuardarContribucionBienesRaices node 26, and GuardarCredRetDivRecibidos the structure
        /// line node 37 is read from, where the regime has that RLI line (14 A, 14 G).
        /// </summary>
        private static Extension.FormPanel CrearIngreso(CreditosIngDto dto)
        {
            switch ((Constantes.NodoCredIdpc)dto.Id)
            {
                case Constantes.NodoCredIdpc.RLIZonaFranca:
                case Constantes.NodoCredIdpc.CredRtaZonasFrancas:
                    return new FrmCredZonaFranca { ContextoFrm = dto };
                case Constantes.NodoCredIdpc.ContribucionesBienesRaices:
                    return new FrmCredBienesRaices { ContextoFrm = dto };
                case Constantes.NodoCredIdpc.CredIPELetraAC when Constantes.GetNodo("CredIDPCRetirosDividendos") != 0:
                    return new FrmCredRetDivRecibidos { ContextoFrm = dto };
                default:
                    return new FrmIngresoCredImpGen { ContextoFrm = dto };
            }
        }

        /// <summary>
        /// After an entry saved its leaf: the audit entry of its functionality, the success message
        /// and the tree reloaded, and with it the entry.
        /// </summary>
        internal void IngresoGuardado(Form ingreso, ConstantesAuditoria.TipoModulo modulo, ConstantesAuditoria.TipoFuncionalidad funcionalidad, string nodo)
        {
            AuditoriaBll.GuardarAuditoria(new AuditoriaDto
            {
                TipoModulo = (int)modulo,
                TipoFuncionalidad = (int)funcionalidad,
                TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = nodo
            });
            MessageBox.Show(ingreso, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            RefreshMontoArbolAll();
        }

        /// <summary>
        /// The print of the credits against the first-category tax: the remainder control rows.
        /// </summary>
        private void Imprimir(List<CtlRemanenteImpCredDto> lista)
        {
            var frm = new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.CreditosContraImpuestoPrimeraCategoria,
                InfRemImpCred = lista
            };
            frm.ShowDialog();
        }

        #endregion
    }
}
