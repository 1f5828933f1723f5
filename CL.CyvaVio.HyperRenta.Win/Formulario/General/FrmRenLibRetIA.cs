using System;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Income released from additional-tax withholding: for each dividend or withdrawal
    /// ("retDiv") of a shareholder, the amounts taken from each kind of income, kept in
    /// ShrT_RenLibRetIA. RetencionIARegBBll reads these rows by shareholder RUT and date when it
    /// builds the form 50 withholding. Shown inside a tab of FrmRetencionIARegB.
    /// </summary>
    public partial class FrmRenLibRetIA : FormBase
    {
        private const string CodigoRetiroDividendo = "retDiv";

        /// <summary>
        /// Stored column and grid header of each amount, in grid order.
        /// </summary>
        private static readonly string[,] ColumnasMonto =
        {
            { "monAfeImpFin", "Afecto Imp. Finales" },
            { "renAfe899Sal", "Rentas Afectas 899" },
            { "renAfe210Sal", "Rentas Afectas 210" },
            { "renImpRapSal", "Rentas RAP" },
            { "creIpeProSal", "Crédito IPE" }
        };

        public FrmRenLibRetIA()
        {
            InitializeComponent();
            dgvRentas.Columns.AddRange(
                Gen.DgvTxtCol(110, "RUT Accionista", "rutdvContrib", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(90, "Fecha", "fechaMovimie", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(220, "Detalle", "detalMovimie", false, Gen.GetStyle()));
            for (int i = 0; i < ColumnasMonto.GetLength(0); i++)
                dgvRentas.Columns.Add(Gen.DgvTxtCol(120, ColumnasMonto[i, 1], ColumnasMonto[i, 0], new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
        }

        #region Eventos

        private void FrmRenLibRetIA_Load(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

        #region Metodos

        private void CargarDatos()
        {
            dgvRentas.Rows.Clear();
            SqlZ.AddPar("cod", CodigoRetiroDividendo);
            foreach (SqlRow r in SqlZ.ExcQry("SELECT * FROM ShrT_RenLibRetIA WHERE codigMovimie = @cod"))
            {
                int i = dgvRentas.Rows.Add();
                var row = dgvRentas.Rows[i];
                row.Cells["rutdvContrib"].Value = r.GetStr("rutdvContrib");
                row.Cells["fechaMovimie"].Value = Gen.GetStr(r.GetStr("fechaMovimie"));
                row.Cells["detalMovimie"].Value = r.GetStr("detalMovimie");
                for (int c = 0; c < ColumnasMonto.GetLength(0); c++)
                    row.Cells[ColumnasMonto[c, 0]].Value = Gen.Format(r.GetLngN(ColumnasMonto[c, 0]));
            }
        }

        /// <summary>
        /// A row needs a valid RUT and date, and whole amounts of zero or more. Each bad cell gets
        /// its error text; the new-row placeholder is skipped.
        /// </summary>
        private bool ValidarFilas()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvRentas.Rows)
            {
                if (row.IsNewRow) continue;
                row.Cells["rutdvContrib"].ErrorText = Gen.RutValido(row.Cells["rutdvContrib"].Value) ? "" : "Debe ingresar un RUT válido.";
                row.Cells["fechaMovimie"].ErrorText = row.Cells["fechaMovimie"].Value.ToDateFromStr() != null ? "" : "Debe ingresar una fecha válida.";
                for (int c = 0; c < ColumnasMonto.GetLength(0); c++)
                {
                    var celda = row.Cells[ColumnasMonto[c, 0]];
                    celda.ErrorText = LeerMonto(Gen.GetStr(celda.Value)) != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                }
                foreach (DataGridViewCell celda in row.Cells)
                    if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            dgvRentas.EndEdit();
            if (!ValidarFilas()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                SqlZ.AddPar("cod", CodigoRetiroDividendo);
                SqlZ.ExcQry("DELETE FROM ShrT_RenLibRetIA WHERE codigMovimie = @cod");
                foreach (DataGridViewRow row in dgvRentas.Rows)
                {
                    if (row.IsNewRow) continue;
                    // RUT and date are stored in the same text form the withholding lookup builds:
                    // RUT with group separators and check digit, and the first ten characters of
                    // the date.
                    string rut = Gen.GetStr(row.Cells["rutdvContrib"].Value).ToUpper().Replace(".", "").Replace(",", "").Replace("-", "");
                    SqlZ.AddPar("codigMovimie", CodigoRetiroDividendo);
                    SqlZ.AddPar("rutdvContrib", int.Parse(rut.Substring(0, rut.Length - 1)).ToString("N0") + "-" + rut.Substring(rut.Length - 1));
                    SqlZ.AddPar("fechaMovimie", row.Cells["fechaMovimie"].Value.ToDate().ToString().Substring(0, 10));
                    SqlZ.AddPar("detalMovimie", Gen.GetStr(row.Cells["detalMovimie"].Value));
                    for (int c = 0; c < ColumnasMonto.GetLength(0); c++)
                        SqlZ.AddPar(ColumnasMonto[c, 0], Gen.GetNum(row.Cells[ColumnasMonto[c, 0]].Value));
                    SqlZ.Insert("ShrT_RenLibRetIA");
                }
                CargarDatos();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
