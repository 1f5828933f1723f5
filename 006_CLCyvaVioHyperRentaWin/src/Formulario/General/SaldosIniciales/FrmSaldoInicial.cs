using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.SaldosIniciales
{
    /// <summary>
    /// Opening balances of the company registers (the single row SaldoInicialBll keeps), which
    /// the calculation engine starts from. They can be taken from the previous year's closing
    /// registers and then edited.
    /// </summary>
    public partial class FrmSaldoInicial : FormBase
    {
        #region Atributos

        /// <summary>
        /// SaldoInicialBaseDto amount properties that SaldoInicialBll saves, with their labels.
        /// </summary>
        private static readonly string[,] Conceptos =
        {
            { "Rai", "RAI - Rentas afectas a impuestos" },
            { "Rap", "RAP - Rentas atribuidas propias" },
            { "Ddan", "DDAN - Diferencia depreciación acelerada y normal" },
            { "Stut", "STUT - Saldo total de utilidades tributables" },
            { "RentaExenta", "REX - Rentas exentas" },
            { "INR", "REX - Ingresos no constitutivos de renta" },
            { "OtrasRentas", "REX - Otras rentas" },
            { "RentasRap", "REX - Rentas RAP" },
            { "RentasIsFut", "REX - Rentas con ISFUT" },
            { "RentasRapMasOtras", "REX - Rentas RAP más otras rentas" },
            { "Renex14tera", "REX - Rentas exentas Art. 14 ter A" },
            { "RenCapPopu", "REX - Rentas capitales populares" },
            { "RegBRentasExcesoDistrD", "REX - Exceso distribuciones desproporcionadas" },
            { "RegBRentasG31121983", "REX - Rentas generadas al 31.12.1983" },
            { "Acum01NoRestDev", "SAC - Crédito desde 2017 no sujeto a restitución sin devolución" },
            { "Acum01NoRestConDev", "SAC - Crédito desde 2017 no sujeto a restitución con devolución" },
            { "Acum01RestSinDev", "SAC - Crédito desde 2017 sujeto a restitución sin devolución" },
            { "Acum01RestConDev", "SAC - Crédito desde 2017 sujeto a restitución con devolución" },
            { "Acum01SinDev", "SAC - Crédito desde 2017 sin devolución" },
            { "Acum01ConDev", "SAC - Crédito desde 2017 con devolución" },
            { "Credito01Ipe", "SAC - Crédito IPE desde 2017" },
            { "Acum31SinDev", "SAC - Crédito hasta 2016 sin devolución" },
            { "Acum31ConDev", "SAC - Crédito hasta 2016 con devolución" },
            { "Credito31Ipe", "SAC - Crédito IPE hasta 2016" },
            { "RegBNoRes2020SinDev", "SAC - No sujeto a restitución 2020 sin devolución" },
            { "RegBNoRes2020ConDev", "SAC - No sujeto a restitución 2020 con devolución" },
            { "RegBSacEspResSinDev", "SAC - Sujeto a restitución sin devolución" },
            { "RegBSacEspResConDev", "SAC - Sujeto a restitución con devolución" },
            { "RegBSacEspGenSinDev", "SAC - No sujeto a restitución sin devolución" },
            { "RegBSacEspGenConDev", "SAC - No sujeto a restitución con devolución" },
            { "CreditoImptoExArt21", "Crédito impuestos Art. 21" },
            { "CreditoImptoExArt2140", "Crédito impuestos Art. 21 (tasa 40%)" },
            { "CreditoImptoExArt2130", "Crédito impuestos Art. 21 (tasa 35%)" },
            { "CreditoImptoExArt2115", "Crédito impuestos Art. 21 (tasa 15%)" },
            { "CPTInicial", "Capital propio tributario inicial" }
        };

        /// <summary>
        /// When set, the screen opens with the previous year's closing balances instead of the
        /// stored ones; they are kept only when the user saves.
        /// </summary>
        private readonly bool _cargaAnioAnterior;

        #endregion

        #region Constructor

        public FrmSaldoInicial(bool cargaAnioAnterior)
        {
            InitializeComponent();
            _cargaAnioAnterior = cargaAnioAnterior;
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "Propiedad", "Propiedad", true),
                Gen.DgvTxtCol(480, "Concepto", "Concepto", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(150, "Saldo inicial", "Monto", new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")));
            dgv.Columns["Propiedad"].Visible = false;
            for (int i = 0; i < Conceptos.GetLength(0); i++)
                dgv.Rows.Add(Conceptos[i, 0], Conceptos[i, 1], "");
        }

        #endregion

        #region Eventos

        private void FrmSaldoInicial_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            Ejecutar(() => MostrarSaldos((_cargaAnioAnterior ? SaldoInicialBll.ObtenerSaldosInicialesBase() : SaldoInicialBll.ObtenerSaldosBase())
                                         ?? new SaldoInicialBaseDto()));
        }

        private void btnCargarAnioAnterior_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ResourceSelnoRix.MsgAdvertenciaCambiarSaldoInicial, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                var dto = SaldoInicialBll.ObtenerSaldosInicialesBase();
                if (dto == null)
                    MessageBox.Show(this, ResourceSelnoRix.MsgNotieneSaldos, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MostrarSaldos(dto);
            });
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ResourceSelnoRix.MsgAdvertenciaEliminaSaldosIniciales, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                SaldoInicialBll.EliminarSaldosIniciales();
                Auditar(ConstantesAuditoria.TipoAccion.Eliminar);
                MostrarSaldos(new SaldoInicialBaseDto());
            });
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmSaldoInicial_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormSaldoInicial = null;
        }

        #endregion

        #region Metodos

        private void MostrarSaldos(SaldoInicialBaseDto dto)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                var valor = (long?)typeof(SaldoInicialBaseDto).GetProperty((string)row.Cells["Propiedad"].Value).GetValue(dto);
                row.Cells["Monto"].Value = Gen.Format(valor, "numero");
            }
        }

        /// <summary>
        /// Balances are whole amounts, and a credit balance (SAC and Art. 21 credits) cannot be
        /// negative; an empty one is kept as no value.
        /// </summary>
        private bool ValidarDatos()
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string texto = Gen.GetStr(row.Cells["Monto"].Value).Replace(".", "").Replace(",", "");
                long monto;
                if (texto == "") continue;
                if (!long.TryParse(texto, out monto))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Monto"].Index, "El saldo debe ser un número entero.");
                string propiedad = (string)row.Cells["Propiedad"].Value;
                if (monto < 0 && (propiedad.StartsWith("Acum") || propiedad.StartsWith("Credito") || propiedad.StartsWith("RegBNoRes") || propiedad.StartsWith("RegBSac")))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["Monto"].Index, "El saldo de un crédito no puede ser negativo.");
            }
            return true;
        }

        private void Guardar()
        {
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // Row 1 is the only base-balance row SaldoInicialBll reads back.
                var dto = new SaldoInicialBaseDto { Id = 1 };
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    string texto = Gen.GetStr(row.Cells["Monto"].Value);
                    typeof(SaldoInicialBaseDto).GetProperty((string)row.Cells["Propiedad"].Value)
                                               .SetValue(dto, texto == "" ? (long?)null : Gen.GetNum(texto));
                }
                SaldoInicialBll.GuardarSaldosInicialesBase(dto);
                Auditar(ConstantesAuditoria.TipoAccion.Modificar);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        private void Auditar(ConstantesAuditoria.TipoAccion accion)
        {
            AuditoriaBll.GuardarAuditoria(new AuditoriaDto
            {
                TipoModulo = (int)ConstantesAuditoria.TipoModulo.FLUJOSALDOS,
                TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.FLUJOSALDOS_SALDOINICIAL,
                TipoAccion = (int)accion,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = null
            });
        }

        #endregion
    }
}
