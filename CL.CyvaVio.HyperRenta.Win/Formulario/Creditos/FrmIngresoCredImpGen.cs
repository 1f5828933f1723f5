/*
 * Lets the user view or edit one amount for the node described by ContextoFrm. On Load the
 * controls are cleared and then filled from that context; in consult mode input is disabled and
 * the save button hidden. Saving turns the text into a nullable integer, for node 30 checks it
 * against a limit based on an indicator, asks for confirmation, stores it, writes an audit record
 * and refreshes the credit tree on the main menu form. Errors other than SelnoRixException are
 * passed to the "WIN" exception policy and rethrown wrapped.
 */
using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    public partial class FrmIngresoCredImpGen : Extension.FormPanel
    {
        /// <summary>
        /// Must be set before the form loads, because SetEntityForm reads its members without a
        /// null check.
        /// </summary>
        public CreditosIngDto ContextoFrm { get; set; }

        public FrmIngresoCredImpGen()
        {
            InitializeComponent();
        }

        private void FrmIngresoCredImpGen_Load(object sender, EventArgs e)
        {
            // Clearing first keeps the title and amount from a previous context from remaining;
            // SetEntityForm then overwrites them.
            LimpiarFormulario();
            SetEntityForm();
        }

        #region Metodos Privados

        private void LimpiarFormulario()
        {
            errorProvider.Clear();
            lblTitulo.Text = string.Empty;
            txtIngMonto.Value = null;
            txtIngMonto.Refresh();
        }

        private void SetEntityForm()
        {
            lblTitulo.Text = ContextoFrm.Descripcion;
            txtIngMonto.Value = ContextoFrm.MontoNodoArbol;
            txtIngMonto.Refresh();
            // The consult-mode block below runs after this choice, so its group title replaces
            // either of these.
            if (ContextoFrm.Parent == 14) 
                groupBox1.Text = "Ingreso de Monto Histórico";
            else
                groupBox1.Text = "Ingreso de Monto";
            if (ContextoFrm.ModoConsulta)
            {
                txtIngMonto.Enabled = false;
                btnGuardar.Visible = false;
                groupBox1.Text = "Consulta de Monto";
            }
        }

        #endregion

        #region Eventos Controles

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Guardar

        private void Guardar()
        {
            errorProvider.Clear();
            // Returns without saving when the save button is disabled.
            if (!this.btnGuardar.Enabled) return;
            try
            {
                txtIngMonto.Refresh();

                Int64? monto = null;
                // Blank text is saved as null rather than zero; any other text is saved as the
                // converted Value.
                if (!string.IsNullOrEmpty(txtIngMonto.Text.Trim()))
                {
                    monto = Convert.ToInt64(txtIngMonto.Value);

                }

                if (30 == ContextoFrm.Id)
                {
                    decimal valorInd = 0;
                    var indicadores = IndicadorBll.ObtenerIndicador(2, 2022, null);
                    if (indicadores.Any())
                    {
                        var contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                        var mesTermino = contribuyente.MesTerminoActividad;
                        // Takes the latest indicator whose month is not after the month activity
                        // ended; if no such month exists, the value stays zero and the limit is not checked.
                        var indicador = indicadores.Where(p => p.Mes <= mesTermino).OrderByDescending(p => p.Mes).FirstOrDefault();
                        if (indicador != null)
                            valorInd = indicador.Valor;
                    }

                    int valorMax = 500;
                    // A null amount counts as zero, and a zero indicator gives a ratio of zero, so
                    // the check passes. For example, with an indicator of 60000, an amount of
                    // 30000000 gives 500 and passes, because only values above 500 are rejected;
                    // 30060000 gives 501 and is rejected.
                    var valorEnUtm = valorInd == 0 ? 0 : (decimal)(monto ?? 0) / valorInd;
                    if (valorEnUtm > valorMax)
                    {
                        errorProvider.SetError(txtIngMonto, string.Format(GlobalResources.ResourceSelnoRix.MsgMontMayorUtm, valorMax));
                        txtIngMonto.Focus();
                        return;
                    }
                }

                var confirm = MessageBox.Show(GlobalResources.ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Warning);

                // Any answer other than Yes leaves the stored data unchanged.
                if (confirm != DialogResult.Yes) return;

                // The amount is stored before the audit record is written, so a failure in
                // auditing reaches the catch blocks after the amount has already been saved.
                CreditoImpuestoBll.GuardarMontoArbol(ContextoFrm.Id, monto);
                var audit = new AuditoriaDto
                {
                    TipoModulo = 3,
                    TipoFuncionalidad = 10,
                    TipoAccion = 2,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = ContextoFrm.Descripcion
                };
                AuditoriaBll.GuardarAuditoria(audit);

                // Node 8 triggers a refresh of every amount in the tree; any other node updates
                // only its own entry with the saved value.
                if (ContextoFrm.Id == 8)
                    Program.FormMenu.FormCreditoImpuesto.RefreshMontoArbolAll();
                else
                    Program.FormMenu.FormCreditoImpuesto.RefreshMontoTreeView(ContextoFrm.Id, monto);
                MessageBox.Show(this, GlobalResources.ResourceSelnoRix.MsgGuardarExito, @"Guardar",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (SelnoRixException)
            {
                // Rethrown as is, so exceptions that already have this type are not wrapped a
                // second time.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion
    }
}
