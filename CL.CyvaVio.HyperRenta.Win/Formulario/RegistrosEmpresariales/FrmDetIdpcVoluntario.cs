using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MotorCalculo;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Voluntary IDPC of the year: the balance carried from the previous year and its deduction
    /// from the RLI, and the voluntary payment, spread over the partners in proportion to their
    /// taxable income without credit. The payment gives the taxable base and the tax
    /// (IdpcVoluntarioBll.CalculoPagoIdpc); saving stores the control row and runs the process of
    /// the calculation engine (SubCalculoMotorBll.ProcesoImpuestoVoluntario).
    /// </summary>
    public partial class FrmDetIdpcVoluntario : FormBase
    {
        #region Atributos

        /// <summary>
        /// Rows of the control grid: property shown, caption and whether the user types it.
        /// </summary>
        private static readonly string[,] Conceptos =
        {
            { "CivSaldoAcumAnioAnt", "Saldo acumulado del año anterior", "S" },
            { "CivReajusteAnual", "Reajuste anual", "N" },
            { "SaldoAnioAnterior", "Saldo del año anterior reajustado", "N" },
            { "CivTopeDeduRliPositiva", "Tope: RLI positiva", "N" },
            { "CivMontoDeduRli", "Deducción de la RLI", "N" },
            { "MontoPago", "Pago voluntario de IDPC", "S" },
            { "TotalMontoCredAfectosSin", "Total rentas afectas sin crédito", "N" },
            { "MontoBaseImponible", "Base imponible IDPC voluntario", "N" },
            { "MontoIdpcPagar", "IDPC voluntario a pagar", "N" },
            { "SaldoAcumuladoAnioSig", "Saldo acumulado para el año siguiente", "N" }
        };

        private DetIdpcVolDto control;
        private List<DetIdpcVolDto> personas;

        #endregion

        #region Constructor

        public FrmDetIdpcVoluntario()
        {
            InitializeComponent();
            dgvControl.Columns.AddRange(
                Gen.DgvTxtCol(5, "", "Propiedad", true),
                Gen.DgvTxtCol(360, "Concepto", "Concepto", true),
                Gen.DgvTxtCol(150, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            dgvControl.Columns["Propiedad"].Visible = false;
            for (int i = 0; i < Conceptos.GetLength(0); i++)
            {
                int fila = dgvControl.Rows.Add(Conceptos[i, 0], Conceptos[i, 1], "");
                if (Conceptos[i, 2] == "N")
                {
                    dgvControl.Rows[fila].ReadOnly = true;
                    dgvControl.Rows[fila].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
            }

            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(100, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(260, "Nombre", "NombrePersona", true),
                Gen.DgvTxtCol(120, "Tipo", "TipoPersonaGlosa", true),
                Gen.DgvTxtCol(170, "Rentas afectas sin crédito", "MontoCredAfectosSin", true, numero),
                Gen.DgvTxtCol(150, "Pago distribuido", "MontoPagoDistribuido", true, numero));
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmDetIdpcVoluntario_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvControl);
            Cargar();
        }

        /// <summary>
        /// Prints the figures on view: the partners' shares and the control row.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (control == null) return;
            new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.DeterminacionIdpcVoluntario,
                InfIdpcVol = personas,
                InfIdpcVolRes = new List<DetIdpcVolDto> { control }
            }.ShowDialog();
        }

        private void btnCalcular_Click(object sender, EventArgs e)
        {
            if (control == null) return;
            dgvControl.EndEdit();
            if (Validar()) Calcular();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDetIdpcVoluntario_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormDetIdpcVoluntario = null;
        }

        #endregion

        #region Metodos

        private void Cargar()
        {
            Ejecutar(() => Mostrar(IdpcVoluntarioBll.ObtenerIdpcVol(false),
                                   SubCalculoMotorBll.DeterminaImpuestoVoluntario(VarGlobal.TipoRegimenContribuyente)));
        }

        private void Mostrar(DetIdpcVolDto dtoControl, List<DetIdpcVolDto> lista)
        {
            control = dtoControl;
            personas = lista;
            Calcular(false);
        }

        private DataGridViewCell Celda(string propiedad)
        {
            return dgvControl.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Propiedad"].Value == propiedad).Cells["Monto"];
        }

        /// <summary>
        /// Takes the balance and payment typed in the grid, unless the figures were just loaded.
        /// Spreads the payment over the partners by their income without credit and works out the
        /// base and the tax; CalculoPagoIdpc puts the rounding gap on one partner so the shares
        /// add up to the payment.
        /// </summary>
        private void Calcular(bool desdeGrilla = true)
        {
            if (desdeGrilla)
            {
                control.CivSaldoAcumAnioAnt = Gen.GetNum(Celda("CivSaldoAcumAnioAnt").Value);
                control.MontoPago = Gen.GetNum(Celda("MontoPago").Value);
            }
            long total = personas.Sum(p => p.MontoCredAfectosSin.GetValueOrDefault());
            foreach (var p in personas)
                p.MontoPagoDistribuido = total == 0 ? 0 : (long)Math.Round((decimal)control.MontoPago * p.MontoCredAfectosSin.GetValueOrDefault() / total, 0);
            var lista = personas;
            var dto = control;
            personas = IdpcVoluntarioBll.CalculoPagoIdpc(ref lista, ref dto, VarGlobal.TipoRegimenContribuyente);
            control = dto;
            control.CivBaseIdpcAnioActual = control.MontoBaseImponible;

            for (int i = 0; i < Conceptos.GetLength(0); i++)
            {
                object valor = typeof(DetIdpcVolDto).GetProperty(Conceptos[i, 0]).GetValue(control);
                Celda(Conceptos[i, 0]).Value = Gen.Format(valor);
            }
            dgv.DataSource = null;
            dgv.DataSource = personas;
        }

        /// <summary>
        /// Balances and payment are amounts of zero or more, and the payment cannot exceed the
        /// income it is paid on: the taxable base takes the smaller of the two.
        /// </summary>
        private bool Validar()
        {
            var saldo = Celda("CivSaldoAcumAnioAnt");
            var pago = Celda("MontoPago");
            if (Gen.GetNum(saldo.Value) < 0)
                return Gen.MsgValDgv(dgvControl, saldo.RowIndex, saldo.ColumnIndex, "El saldo del año anterior no puede ser negativo.");
            if (Gen.GetNum(pago.Value) < 0)
                return Gen.MsgValDgv(dgvControl, pago.RowIndex, pago.ColumnIndex, "El pago voluntario no puede ser negativo.");
            if (Gen.GetNum(pago.Value) > personas.Sum(p => p.MontoCredAfectosSin.GetValueOrDefault()))
                return Gen.MsgValDgv(dgvControl, pago.RowIndex, pago.ColumnIndex, "El pago voluntario no puede superar el total de rentas afectas sin crédito.");
            return true;
        }

        private void Guardar()
        {
            if (control == null) return;
            dgvControl.EndEdit();
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                Calcular();
                // The balance is stored first; the process then reads the control row back and
                // stores the payment, base and partner shares.
                IdpcVoluntarioBll.GuardarIdpcVol(control);
                SubCalculoMotorBll.ProcesoImpuestoVoluntario(personas, Program.UsrConectado, VarGlobal.TipoRegimenContribuyente);
                Cargar();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
