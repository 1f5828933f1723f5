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
    /// Whether the register calculation works out the effective credit rate (context variable
    /// CalculoTEF: 0 calculates it, 1 keeps the stored rates); the stored initial and final rates
    /// are shown.
    /// </summary>
    public partial class FrmConfigCalTef : FormBase
    {
        private const int Calcular = 0;
        private const int NoCalcular = 1;

        #region Constructor

        public FrmConfigCalTef()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigCalTef_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CalculoTEF, false),
                                   VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefInicial, false),
                                   VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefFinal, false)));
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
        /// With nothing stored the engine keeps the rates, so that choice is shown.
        /// </summary>
        private void Mostrar(VarContextoDto calculo, VarContextoDto tefInicial, VarContextoDto tefFinal)
        {
            // Any stored value other than Calcular (0) is also shown as "keep the stored rates",
            // not only a missing variable.
            bool calcular = calculo != null && calculo.Contexto == Calcular;
            rbCalcular.Checked = calcular;
            rbNoCalcular.Checked = !calcular;
            // A missing variable leaves the label blank, but a stored one with no decimal value
            // shows 0 formatted as N6, e.g. "0.000000".
            lblTefInicialValor.Text = tefInicial == null ? "" : tefInicial.ValorDecimal.GetValueOrDefault().ToString("N6");
            lblTefFinalValor.Text = tefFinal == null ? "" : tefFinal.ValorDecimal.GetValueOrDefault().ToString("N6");
        }

        private void Guardar()
        {
            // Any answer other than Yes leaves the stored choice unchanged.
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Only CalculoTEF is written; the initial and final rates are display-only here.
            var dto = new VarContextoDto
            {
                Id = (int)Constantes.TablaVariableContexto.CalculoTEF,
                Contexto = rbCalcular.Checked ? Calcular : NoCalcular
            };
            Ejecutar(() =>
            {
                // The message, result and close come after the save in the same lambda, so they
                // run only if the save returns without throwing.
                VariableContextoBll.GuardarVariableContexto(dto);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
