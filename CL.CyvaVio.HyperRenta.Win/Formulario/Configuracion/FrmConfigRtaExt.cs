using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    /// <summary>
    /// Whether the foreign income module takes the countries with a double taxation treaty into
    /// account (ShrT_Configuracion.PaisCdti); the countries flagged with a treaty are listed.
    /// </summary>
    public partial class FrmConfigRtaExt : FormBase
    {
        #region Atributos

        /// <summary>
        /// The loaded configuration is kept whole so that saving writes back every other setting as
        /// it was read at load, changing only PaisCdti.
        /// </summary>
        private ConfigDto config;

        #endregion

        #region Constructor

        public FrmConfigRtaExt()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigRtaExt_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                Mostrar(ParametroBll.ObtenerConfiguracion());
                lstPaises.Items.Clear();
                // Only countries flagged Cdti are listed, as "Codigo - Descripcion" sorted by
                // description. The list is for reading only.
                foreach (var pais in TransversalBll.ObtenerPais().Where(p => p.Cdti).OrderBy(p => p.Descripcion))
                    lstPaises.Items.Add(pais.Codigo + " - " + pais.Descripcion);
            });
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
            // A null PaisCdti shows as unchecked.
            chkPaisCdti.Checked = dto.PaisCdti.GetValueOrDefault();
        }

        private void Guardar()
        {
            // config stays null until Load has shown a configuration, so there is nothing to save
            // before then.
            if (config == null) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                config.PaisCdti = chkPaisCdti.Checked;
                ParametroBll.GuardarConfiguracion(config);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Set only after GuardarConfiguracion returns, so a caller can tell a save apart
                // from Cancelar.
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
