using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    /// <summary>
    /// Template of the RLI line for the tax loss carried forward (PERDIDA_ARRASTRE): its nominal
    /// and its updated amount. Loads and saves through PerdidaTribArrBll, which puts the updated
    /// amount in the loss line of the taxpayer's regime.
    /// </summary>
    public partial class FrmPerdidaArrastre : FormBase
    {
        #region Propiedades

        /// <summary>
        /// The RLI line that opened the template; must be set before Load.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }

        #endregion

        #region Constructores

        public FrmPerdidaArrastre()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmPerdidaArrastre_Load(object sender, EventArgs e)
        {
            // ContextoFrm must already be set, or this throws before anything is loaded. The title
            // is the node name in upper case.
            lblTitulo.Text = ContextoFrm.NombreNodo.ToUpper();
            Ejecutar(() =>
            {
                // The read runs inside Ejecutar, so a failure is logged and reaches the caller as
                // a SelnoRixException.
                var perdida = PerdidaTribArrBll.ObtenerPerdidaTribArr();
                txtMontoNominal.Text = Gen.Format(perdida.MontoNominal);
                txtMontoActualizado.Text = Gen.Format(perdida.MontoActualizado);
            });
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Both amounts are whole numbers of zero or more.
        /// </summary>
        private bool Validar(out long? nominal, out long? actualizado)
        {
            // Marks from an earlier attempt are cleared first, so only the current errors show.
            errorProvider.Clear();
            nominal = LeerMonto(txtMontoNominal.Text);
            actualizado = LeerMonto(txtMontoActualizado.Text);
            // Both fields are checked before returning, so the user sees every bad amount at once.
            if (nominal == null) errorProvider.SetError(txtMontoNominal, "El monto debe ser un número entero mayor o igual a cero.");
            if (actualizado == null) errorProvider.SetError(txtMontoActualizado, "El monto debe ser un número entero mayor o igual a cero.");
            return nominal != null && actualizado != null;
        }

        private void Guardar()
        {
            long? nominal, actualizado;
            // Validation runs before the confirmation, so the question is only asked when both
            // amounts can be saved.
            if (!Validar(out nominal, out actualizado)) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                // Validar returns true only when both amounts have a value, so .Value does not
                // throw here.
                PerdidaTribArrBll.GuardarPerdidaTribArr(new PerdidaArrastreDto { MontoNominal = nominal.Value, MontoActualizado = actualizado.Value });

                // The audit row is written only after the save returns. A failed save leaves no
                // audit entry.
                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.RLI,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.RLI_PerdidaArrastre,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = ContextoFrm.NombreNodo
                });

                // The RLI form may not be open. When it is, only the line that opened this
                // template is refreshed.
                if (Program.FormMenu.FormRli != null)
                    Program.FormMenu.FormRli.RefreshMontoNodo(ContextoFrm.EstructuraContrib_Id);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
