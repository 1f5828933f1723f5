using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Creditos
{
    /// <summary>
    /// Entry of the property-tax (contribuciones de bienes raíces) leaf of the credit tree: the
    /// payments of the year and those of January to April. CreditoImpuestoBll stores them and
    /// writes their sum into the leaf; the tree is then reloaded.
    /// </summary>
    public partial class FrmCredBienesRaices : Extension.FormPanel
    {
        public CreditosIngDto ContextoFrm { get; set; }

        private ConBienesRaicesDto _dto;

        public FrmCredBienesRaices()
        {
            InitializeComponent();
        }

        #region Eventos

        private void FrmCredBienesRaices_Load(object sender, EventArgs e)
        {
            lblTitulo.Text = ContextoFrm.Descripcion;
            Mostrar(CreditoImpuestoDal.ObtenerContribucionBienesRaices(VarGlobal.IdContribuyente));
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        private void Mostrar(ConBienesRaicesDto dto)
        {
            _dto = dto;
            txtPagadasAnnio.Value = dto.MontoPagadasAnnio;
            // Under 14 A the Dal gives the year's payments from the RLI ImpuestoTerritorial line.
            txtPagadasAnnio.ReadOnly = VarGlobal.TipoRegimenContribuyente == Constantes.ContribRegimen14A;
            txtPagadasEneroAbril.Value = dto.MontoPagadasEneroAbril;
        }

        private void Guardar()
        {
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                _dto.MontoPagadasAnnio = Convert.ToInt64(txtPagadasAnnio.Value.GetValueOrDefault());
                _dto.MontoPagadasEneroAbril = Convert.ToInt64(txtPagadasEneroAbril.Value.GetValueOrDefault());
                CreditoImpuestoBll.GuardarContribucionBienesRaices(_dto);
                Program.FormMenu.FormCreditoImpuesto.IngresoGuardado(this, ConstantesAuditoria.TipoModulo.IDPC, ConstantesAuditoria.TipoFuncionalidad.IDPC_ContribBienesRaices, ContextoFrm.Descripcion);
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
