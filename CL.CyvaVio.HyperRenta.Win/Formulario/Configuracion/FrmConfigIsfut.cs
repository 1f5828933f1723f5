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
    /// Which ISFUT payment screen the menu opens (context variable DeterminacionIsfut): 1 for the
    /// tax calculated by the user, 2 for the tax determined in form 50.
    /// </summary>
    public partial class FrmConfigIsfut : FormBase
    {
        /// <summary>
        /// These values are what Guardar writes; Mostrar treats every stored value other than
        /// CalculadoUsuario as the form 50 choice.
        /// </summary>
        private const int CalculadoUsuario = 1;
        private const int DeterminadoF50 = 2;

        #region Constructor

        public FrmConfigIsfut()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigIsfut_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.DeterminacionIsfut, false)));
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
        /// With nothing stored the menu opens the user-calculated screen, so that is shown.
        /// </summary>
        private void Mostrar(VarContextoDto variable)
        {
            // Any stored value other than 1, including ones outside 1 and 2, shows the form 50
            // option; a missing variable or a null Contexto shows the user-calculated one.
            bool f50 = variable != null && variable.Contexto != null && variable.Contexto != CalculadoUsuario;
            rbDeterminadoF50.Checked = f50;
            rbCalculadoUsuario.Checked = !f50;
        }

        private void Guardar()
        {
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Only 1 or 2 is ever written, so saving replaces any other stored value, which
            // becomes 2 while the form 50 option is checked.
            var dto = new VarContextoDto
            {
                Id = (int)Constantes.TablaVariableContexto.DeterminacionIsfut,
                Contexto = rbDeterminadoF50.Checked ? DeterminadoF50 : CalculadoUsuario
            };
            Ejecutar(() =>
            {
                VariableContextoBll.GuardarVariableContexto(dto);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reached only when the save returns without throwing, so the caller sees OK only
                // after a stored change.
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
