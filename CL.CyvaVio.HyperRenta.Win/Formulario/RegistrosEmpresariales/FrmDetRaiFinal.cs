using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Taxable income (RAI) at year end: the figures the registers give (distributions, REX
    /// balances, provisional distributions) and the balances the user states (tax equity, paid-in
    /// capital, FUR balance, share premium), with the subtotal, the RAI and the adjusted tax
    /// equity worked out as DeterRaiFinalDto does. The stated balances are saved through
    /// DeterRaiFinalBll.
    /// </summary>
    public partial class FrmDetRaiFinal : FormBase
    {
        #region Atributos

        /// <summary>
        /// Rows of the grid: property, caption and whether the user types it.
        /// </summary>
        private static readonly string[,] Conceptos =
        {
            { "CapPropioTribPositivo", "Capital propio tributario positivo", "S" },
            { "CapPropioTribNegativo", "Capital propio tributario negativo", "S" },
            { "RetRemDisRea", "(+) Retiros, remesas o distribuciones reajustados del ejercicio", "N" },
            { "RegREXNegativo", "(+) Saldo negativo del registro REX", "N" },
            { "RegSubtotalPositivo", "Subtotal", "N" },
            { "RegREXPositivo", "(-) Saldo positivo del registro REX", "N" },
            { "CapAportadoReajustado", "(-) Capital aportado efectivamente, reajustado", "S" },
            { "SaldoFUR", "(-) Saldo del FUR", "S" },
            { "SobrePrecio", "(-) Sobreprecio en colocación de acciones", "S" },
            { "RentasAfectasRai", "Rentas afectas a impuestos (RAI) al término del ejercicio", "N" },
            { "RemRetDivProvisorios", "Remesas, retiros o dividendos provisorios", "N" },
            { "CapPropioTributarioAjustado", "Capital propio tributario ajustado", "N" }
        };

        private DeterRaiFinalDto dto;

        #endregion

        #region Constructor

        public FrmDetRaiFinal()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "", "Propiedad", true),
                Gen.DgvTxtCol(400, "Concepto", "Concepto", true),
                Gen.DgvTxtCol(150, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            dgv.Columns["Propiedad"].Visible = false;
            for (int i = 0; i < Conceptos.GetLength(0); i++)
            {
                int fila = dgv.Rows.Add(Conceptos[i, 0], Conceptos[i, 1], "");
                if (Conceptos[i, 2] == "N")
                {
                    dgv.Rows[fila].ReadOnly = true;
                    dgv.Rows[fila].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
            }
            dgv.CellEndEdit += (s, e) => { if (dto != null) Mostrar(Leer()); };
        }

        #endregion

        #region Eventos

        private void FrmDetRaiFinal_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            Ejecutar(() => Mostrar(DeterRaiFinalBll.ObtenerRaiFinal(VarGlobal.TipoRegimenContribuyente)));
        }

        /// <summary>
        /// The print works the stored figures out again for the regime.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.CalculoRaiFinal }.ShowDialog();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDetRaiFinal_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormDetRaiFinal = null;
        }

        #endregion

        #region Metodos

        private DataGridViewRow Fila(string propiedad)
        {
            return dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Propiedad"].Value == propiedad);
        }

        private void Mostrar(DeterRaiFinalDto datos)
        {
            dto = datos;
            for (int i = 0; i < Conceptos.GetLength(0); i++)
                Fila(Conceptos[i, 0]).Cells["Monto"].Value = Gen.Format(typeof(DeterRaiFinalDto).GetProperty(Conceptos[i, 0]).GetValue(dto));
        }

        /// <summary>
        /// Copies the typed balances into the figures loaded.
        /// </summary>
        private DeterRaiFinalDto Leer()
        {
            for (int i = 0; i < Conceptos.GetLength(0); i++)
                if (Conceptos[i, 2] == "S")
                    typeof(DeterRaiFinalDto).GetProperty(Conceptos[i, 0]).SetValue(dto, (long?)Gen.GetNum(Fila(Conceptos[i, 0]).Cells["Monto"].Value));
            return dto;
        }

        /// <summary>
        /// Each stated balance is an amount of zero or more; the negative tax equity is entered as
        /// its magnitude, which the subtotal subtracts.
        /// </summary>
        private bool Validar()
        {
            for (int i = 0; i < Conceptos.GetLength(0); i++)
            {
                var fila = Fila(Conceptos[i, 0]);
                if (Conceptos[i, 2] == "S" && Gen.GetNum(fila.Cells["Monto"].Value) < 0)
                    return Gen.MsgValDgv(dgv, fila.Index, dgv.Columns["Monto"].Index, "El monto de \"" + Conceptos[i, 1] + "\" no puede ser negativo.");
            }
            return true;
        }

        private void Guardar()
        {
            if (dto == null) return;
            dgv.EndEdit();
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                DeterRaiFinalBll.GuardarRaiFinal(Leer());
                Mostrar(DeterRaiFinalBll.ObtenerRaiFinal(VarGlobal.TipoRegimenContribuyente));
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
