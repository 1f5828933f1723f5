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
    /// Donations mode: basic or plus (context variable DonacionPlus). A change goes through
    /// DonacionBll.DonacionCambioConfiguracion, which resets what depends on the mode.
    /// </summary>
    public partial class FrmConfigDon : FormBase
    {
        #region Atributos

        private bool plusActual;

        #endregion

        #region Constructor

        public FrmConfigDon()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigDon_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.DonacionPlus, false)));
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
        /// A missing variable or flag reads as the basic mode, as Program does at start.
        /// </summary>
        private void Mostrar(VarContextoDto variable)
        {
            plusActual = variable != null && variable.Flag.GetValueOrDefault();
            rbPlus.Checked = plusActual;
            rbBasico.Checked = !plusActual;
        }

        private void Guardar()
        {
            bool plus = rbPlus.Checked;
            // Nothing to change: the Bll would find the same mode and write nothing.
            if (plus == plusActual)
            {
                Close();
                return;
            }
            if (MessageBox.Show(this, lblNota.Text, ResourceSelnoRix.MsgGuardarConfigDonacion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                DonacionBll.DonacionCambioConfiguracion(plus);
                VarGlobal.DonacionesPlus = plus;
                plusActual = plus;
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
