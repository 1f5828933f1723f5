using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    /// <summary>
    /// How a dividend is split among the shareholders (context variable DistribucionDividendos):
    /// by number of shares or by share of capital, as the dividend screen reads it.
    /// </summary>
    public partial class FrmConfigDisDiv : FormBase
    {
        #region Constructor

        public FrmConfigDisDiv()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigDisDiv_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.DistribucionDividendos, false)));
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

        private void Mostrar(VarContextoDto variable)
        {
            int? valor = variable == null ? null : variable.Contexto;
            rbAcciones.Checked = valor == (int)Enumerador.CalculAproxiDistrProp.Acciones;
            rbCapital.Checked = valor == (int)Enumerador.CalculAproxiDistrProp.Capital;
        }

        /// <summary>
        /// The dividend screen splits only by one of the two bases; with none stored it leaves the
        /// amounts unset, so one must be chosen.
        /// </summary>
        private bool Validar()
        {
            errorProvider.Clear();
            if (rbAcciones.Checked || rbCapital.Checked) return true;
            errorProvider.SetError(grpOpciones, "Debe seleccionar la proporción de la distribución.");
            return false;
        }

        private void Guardar()
        {
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            var valor = rbAcciones.Checked ? Enumerador.CalculAproxiDistrProp.Acciones : Enumerador.CalculAproxiDistrProp.Capital;
            Ejecutar(() =>
            {
                DistribucionDividendoBll.DistribucionDividendosConfiguracion((int)valor);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
