using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    /// <summary>
    /// Whether the provisional payment for absorbed profits (PPUA) is recognised in the RLI
    /// (ShrT_Configuracion.ReconPpua). Saving recalculates the PPUA, which writes or clears its
    /// result and deduction nodes according to the setting.
    /// </summary>
    public partial class FrmConfigPpua : FormBase
    {
        #region Atributos

        private ConfigDto config;

        #endregion

        #region Constructor

        public FrmConfigPpua()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigPpua_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(ParametroBll.ObtenerConfiguracion()));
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

        private void Mostrar(ConfigDto dto)
        {
            config = dto;
            chkReconPpua.Checked = dto.ReconPpua.GetValueOrDefault();
        }

        private void Guardar()
        {
            if (config == null) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // The whole row is sent back so that a first insert finds every field set.
                config.ReconPpua = chkReconPpua.Checked;
                ParametroBll.GuardarConfiguracion(config);
                AutomatizacionBll.ActualizaPpua(VarGlobal.IdContribuyente);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }

        #endregion
    }
}
