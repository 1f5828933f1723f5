using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.FormAutogenerado;
using CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    /// <summary>
    /// Determinación RLI: the taxpayer's RLI tree on the left and, on the right, the entry screen
    /// of the selected line. Lines with a template open that template's screen; imputable lines
    /// without one take their amount directly. Only the lines of the RLI entry configuration
    /// (FrmConfigIngresoRLI) are offered for entry.
    /// </summary>
    public partial class FrmRli : FormBase
    {
        /// <summary>
        /// Line shown on the right; null until one is selected.
        /// </summary>
        private EstructuraDto _nodoActual;

        /// <summary>
        /// Template screen embedded on the right, if the current line has one.
        /// </summary>
        private Form _frmDetalle;

        /// <summary>
        /// Lines (Est_Id) the company's RLI entry configuration offers for entry; null until the
        /// configuration is read on load.
        /// </summary>
        private List<int> _idsIngreso;

        public FrmRli()
        {
            InitializeComponent();
            pnlMonto.Visible = false;
            ucTreeViewMenu1.NodoSeleccionado += MostrarDetalle;
        }

        #region Eventos

        private void FrmRli_Load(object sender, EventArgs e)
        {
            lblTitulo.Text = "Determinación RLI - Régimen " + VarGlobal.TipoRegimenContribuyente;
            ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura());
            // The company keeps either the configuration suggested for its regime or its own.
            _idsIngreso = ConfigRliDal.GetConfigRliEmpresa() == ConfigRli.PROPIA.ToString()
                ? ConfigRliDal.GetLstIdsNodosConfigPropia()
                : ConfigRliDal.GetLstIdsNodosConfigSugerida();
        }

        private void FrmRli_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.BtnRli(false);
            // Callers test FormRli for null to know whether the tree is on screen.
            if (Program.FormMenu.FormRli == this)
                Program.FormMenu.FormRli = null;
        }

        private void btnGuardarMonto_Click(object sender, EventArgs e)
        {
            GuardarMonto();
        }

        #endregion

        #region Metodos publicos

        /// <summary>
        /// Shows the new amount of a line saved by its template screen.
        /// </summary>
        public void RefreshMontoNodo(int idEstContrib)
        {
            ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura());
        }

        /// <summary>
        /// Shows the amount an automation recalculated. If that line is open with the direct
        /// amount entry, the entry shows the new amount too.
        /// </summary>
        public void RefreshMontoNodoAutomatizacion(int idEstContrib)
        {
            ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura());
            if (_nodoActual != null && _nodoActual.IdEstructuraContrib == idEstContrib && _frmDetalle == null)
            {
                _nodoActual = EstructuraBll.ObtenerEstructuraContribuyenteById(idEstContrib);
                txtMonto.Text = Gen.Format(_nodoActual.MontoTotalAcum);
            }
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Template screens available for a line, by template id; null when the line has none.
        /// </summary>
        private static Form CrearFormularioPlantilla(EstructuraDto nodo)
        {
            var contexto = new ContextoFrmDto
            {
                Estructura_Id = nodo.Id,
                Estructura_ParentId = nodo.Parent.GetValueOrDefault(),
                EstructuraContrib_Id = nodo.IdEstructuraContrib,
                EstructuraContrib_IdMirror = nodo.IdEstructuraContribMirror,
                Plantilla_Id = nodo.IdPlantilla.GetValueOrDefault(),
                NombreNodo = nodo.Descripcion,
                GlosaConcepto = string.IsNullOrEmpty(nodo.CodigoAnexoSii) ? nodo.Concepto.ToString() : nodo.CodigoAnexoSii
            };
            switch ((Constantes.TipoPlantilla)nodo.IdPlantilla.GetValueOrDefault())
            {
                case Constantes.TipoPlantilla.AGP_NR_NASIG: return new FrmAGPNRNASIG { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.AGP_R_ASIG: return new FrmAGPRASIG { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.AGA_NR_NASIG: return new FrmAGANRNASIG { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.AGA_NR_NASIG_RE: return new FrmAGANRNASIGRE { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.FrmReajustePPM: return new FrmReajustePPM { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.DONACIONES: return new FrmDon14D3();
                case Constantes.TipoPlantilla.ISFUT: return new FrmISFUT();
                case Constantes.TipoPlantilla.FrmPPUA_14D: return new FrmPPUA();
                case Constantes.TipoPlantilla.AGP_PROV_R_PAG_MODAL:
                case Constantes.TipoPlantilla.AGP_PROV_R_PAG_ESPECIAL: return new FrmAGPPROVRPAG { ContextoFrm = contexto };
                case Constantes.TipoPlantilla.PERDIDA_ARRASTRE: return new FrmPerdidaArrastre { ContextoFrm = contexto };
                default: return null;
            }
        }

        private void MostrarDetalle(EstructuraDto nodo)
        {
            if (_frmDetalle != null)
            {
                _frmDetalle.Close();
                _frmDetalle.Dispose();
                _frmDetalle = null;
            }
            errorProvider.Clear();
            _nodoActual = nodo;
            lblNodo.Text = nodo.Descripcion;

            // Lines outside the entry configuration are shown like group lines: amount only.
            bool ingreso = nodo.Imputable && (_idsIngreso == null || _idsIngreso.Contains(nodo.Id));
            var frm = ingreso ? CrearFormularioPlantilla(nodo) : null;
            if (frm != null)
            {
                pnlMonto.Visible = false;
                _frmDetalle = frm;
                if (frm is FormPanel)
                {
                    ((FormPanel)frm).MostrarEn(pnlDetalle);
                    return;
                }
                frm.TopLevel = false;
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Dock = DockStyle.Fill;
                pnlDetalle.Controls.Add(frm);
                frm.Show();
                return;
            }

            // A line without a screen of its own shows its amount; only imputable lines without
            // a template take a direct amount.
            bool editable = ingreso && !nodo.IdPlantilla.HasValue;
            pnlMonto.Visible = true;
            txtMonto.Text = Gen.Format(nodo.MontoTotalAcum);
            txtMonto.ReadOnly = !editable;
            btnGuardarMonto.Visible = editable;
            lblAyuda.Text = editable ? "Ingrese el monto de la línea."
                : ingreso ? "El monto de esta línea se calcula en su plantilla."
                : nodo.Imputable ? "La configuración de ingreso de la RLI no ofrece esta línea para ingreso."
                : "Línea agrupadora: su monto es la suma de sus líneas.";
        }

        /// <summary>
        /// The amount must be a whole number of zero or more (the line's sign decides whether it
        /// adds or subtracts); a blank amount clears the line.
        /// </summary>
        private bool ValidarMonto(out long? monto)
        {
            errorProvider.Clear();
            monto = null;
            if (_nodoActual == null || txtMonto.ReadOnly) return false;
            string texto = txtMonto.Text.Trim().Replace(".", "").Replace(",", "");
            if (texto == "") return true;
            long valor;
            if (!long.TryParse(texto, out valor) || valor < 0)
            {
                errorProvider.SetError(txtMonto, "El monto debe ser un número entero mayor o igual a cero.");
                return false;
            }
            monto = valor;
            return true;
        }

        private void GuardarMonto()
        {
            long? monto;
            if (!ValidarMonto(out monto)) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                EstructuraBll.GuardarMontoEstructuraContribuyente(_nodoActual.IdEstructuraContrib, monto);
                _nodoActual.MontoTotalAcum = monto;
                RefreshMontoNodo(_nodoActual.IdEstructuraContrib);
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
    }
}
