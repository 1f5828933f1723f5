using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.UControls
{
    /// <summary>
    /// Grid that charges one row's amount to the partners or shareholders of the shareholding
    /// composition in force at the row's date. A row with no stored split starts from the
    /// composition's rule (1: capital share, 2: paid share), rounded per partner, the last
    /// partner taking what rounding left over; the user may then change each percentage or
    /// amount. The host compares MontoTotalAct (the row's updated amount) with MontoTotalImp
    /// (the sum charged) before it keeps the split.
    /// </summary>
    public class UCImputacionSociosDistrib : UserControl
    {
        #region Controles

        private readonly Label lblTitulo;
        private readonly Label lblTotales;
        private readonly DataGridView dgvSocios;
        private readonly DataGridViewTextBoxColumn colNombre, colRut, colPorcentaje, colMonto, colMontoHist;

        #endregion

        #region Campos

        private List<CompSocietDto> filas = new List<CompSocietDto>();
        private DateTime fechaImputacion;
        private long montoHistoricoTotal;

        #endregion

        public UCImputacionSociosDistrib()
        {
            lblTitulo = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(Font, FontStyle.Bold), Text = "Imputación a socios" };
            lblTotales = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleRight };
            colNombre = new DataGridViewTextBoxColumn { HeaderText = "Nombre", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            colRut = new DataGridViewTextBoxColumn { HeaderText = "RUT", ReadOnly = true, Width = 90 };
            colPorcentaje = new DataGridViewTextBoxColumn { HeaderText = "% Imputado", Width = 80, DefaultCellStyle = { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight } };
            colMonto = new DataGridViewTextBoxColumn { HeaderText = "Monto Imputado", Width = 110, DefaultCellStyle = { Format = "N0", Alignment = DataGridViewContentAlignment.MiddleRight } };
            colMontoHist = new DataGridViewTextBoxColumn { HeaderText = "Monto Histórico", ReadOnly = true, Width = 110, DefaultCellStyle = { Format = "N0", Alignment = DataGridViewContentAlignment.MiddleRight } };
            dgvSocios = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect
            };
            dgvSocios.Columns.AddRange(colNombre, colRut, colPorcentaje, colMonto, colMontoHist);
            dgvSocios.CellValueChanged += DgvSocios_CellValueChanged;
            dgvSocios.DataError += (s, e) => { e.ThrowException = false; };
            Controls.Add(dgvSocios);
            Controls.Add(lblTotales);
            Controls.Add(lblTitulo);
        }

        #region Propiedades

        /// <summary>Id of the host grid's row whose amount is split.</summary>
        public int IdRow { get; set; }

        /// <summary>Row number of that row in the stored items, null for a new row.</summary>
        public int? NumFila { get; set; }

        /// <summary>The row's updated amount, the total to charge.</summary>
        public long MontoTotalAct { get; set; }

        /// <summary>The sum charged to the partners.</summary>
        public long MontoTotalImp { get; set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Shows the split of one row: the stored split when listDist holds one, otherwise the one
        /// the composition in force at the date gives.
        /// </summary>
        public void CargarGrilla(int idRow, int? numFila, DateTime fecha, long monto, List<CompSocietDto> listDist, string descripcion, long montoHistorico)
        {
            IdRow = idRow;
            NumFila = numFila;
            MontoTotalAct = monto;
            fechaImputacion = fecha;
            montoHistoricoTotal = montoHistorico;
            lblTitulo.Text = "Imputación a socios: " + descripcion;

            filas = listDist != null && listDist.Any()
                ? listDist.Select(Copiar).ToList()
                : Distribuir(ObtenerSocios(fecha), monto, montoHistorico, fecha);
            Mostrar();
        }

        /// <summary>Empties the grid and forgets the row.</summary>
        public void LimpiarGrilla()
        {
            IdRow = 0;
            NumFila = null;
            MontoTotalAct = 0;
            MontoTotalImp = 0;
            montoHistoricoTotal = 0;
            filas = new List<CompSocietDto>();
            lblTitulo.Text = "Imputación a socios";
            Mostrar();
        }

        /// <summary>The split as shown, one entry per partner, ready to be stored.</summary>
        public List<CompSocietDto> GetEntityGrilla()
        {
            return filas.Select(Copiar).ToList();
        }

        /// <summary>
        /// Partners of the composition in force at the date, with the percentage each is charged
        /// by the composition's rule; none when there is no composition.
        /// </summary>
        private static List<CompSocietDto> ObtenerSocios(DateTime fecha)
        {
            var comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(Program.Contribuyente.Id, fecha);
            if (comp == null) return new List<CompSocietDto>();
            var socios = CompSocietBll.ObtenerSocioAccionista(comp.Id);
            foreach (var s in socios)
                s.PorcentajeImputado = (comp.ReglaAsignacion == 2 ? s.PorcentajeMontPag : s.Porcentaje) ?? 0;
            return socios;
        }

        /// <summary>
        /// Splits the amounts by each partner's PorcentajeImputado, rounded to whole pesos; the
        /// last partner takes the rest, so the charged amounts add up to the totals exactly.
        /// </summary>
        public static List<CompSocietDto> Distribuir(List<CompSocietDto> socios, long monto, long montoHistorico, DateTime fecha)
        {
            long acumulado = 0, acumuladoHist = 0;
            for (int i = 0; i < socios.Count; i++)
            {
                var s = socios[i];
                bool ultimo = i == socios.Count - 1;
                s.MontoImputado = ultimo ? monto - acumulado : (long)Math.Round(monto * s.PorcentajeImputado / 100, 0);
                s.MontoHistorico = ultimo ? montoHistorico - acumuladoHist : (long)Math.Round(montoHistorico * s.PorcentajeImputado / 100, 0);
                s.FechaImputacion = fecha;
                s.AsigImputacion = true;
                acumulado += s.MontoImputado.Value;
                acumuladoHist += s.MontoHistorico.Value;
            }
            return socios;
        }

        private void Mostrar()
        {
            dgvSocios.CellValueChanged -= DgvSocios_CellValueChanged;
            dgvSocios.Rows.Clear();
            foreach (var s in filas)
                dgvSocios.Rows.Add(s.NombrePersona, s.Rut == 0 ? string.Empty : s.RutFormat, s.PorcentajeImputado, s.MontoImputado, s.MontoHistorico);
            dgvSocios.CellValueChanged += DgvSocios_CellValueChanged;
            ActualizarTotales();
        }

        private void ActualizarTotales()
        {
            MontoTotalImp = filas.Sum(p => p.MontoImputado ?? 0);
            lblTotales.Text = string.Format(CultureInfo.CurrentCulture, "Total imputado {0:N0} de {1:N0}", MontoTotalImp, MontoTotalAct);
            lblTotales.ForeColor = MontoTotalImp == MontoTotalAct ? SystemColors.ControlText : Color.Red;
        }

        /// <summary>
        /// A changed percentage recomputes that partner's amounts from the row's totals; a
        /// changed amount is kept as typed. The totals follow.
        /// </summary>
        private void DgvSocios_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= filas.Count) return;
            var socio = filas[e.RowIndex];
            var celda = dgvSocios.Rows[e.RowIndex].Cells[e.ColumnIndex];
            decimal numero;
            bool valido = decimal.TryParse(Convert.ToString(celda.Value), NumberStyles.Number, CultureInfo.CurrentCulture, out numero);

            if (e.ColumnIndex == colPorcentaje.Index)
            {
                socio.PorcentajeImputado = valido ? numero : 0;
                socio.MontoImputado = (long)Math.Round(MontoTotalAct * socio.PorcentajeImputado / 100, 0);
                socio.MontoHistorico = (long)Math.Round(montoHistoricoTotal * socio.PorcentajeImputado / 100, 0);
            }
            else if (e.ColumnIndex == colMonto.Index)
                socio.MontoImputado = valido ? (long)Math.Round(numero, 0) : 0;

            dgvSocios.CellValueChanged -= DgvSocios_CellValueChanged;
            var fila = dgvSocios.Rows[e.RowIndex];
            fila.Cells[colPorcentaje.Index].Value = socio.PorcentajeImputado;
            fila.Cells[colMonto.Index].Value = socio.MontoImputado;
            fila.Cells[colMontoHist.Index].Value = socio.MontoHistorico;
            dgvSocios.CellValueChanged += DgvSocios_CellValueChanged;
            ActualizarTotales();
        }

        private CompSocietDto Copiar(CompSocietDto s)
        {
            var copia = (CompSocietDto)s.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(s, null);
            if (copia.FechaImputacion == default(DateTime)) copia.FechaImputacion = fechaImputacion;
            return copia;
        }

        #endregion
    }
}
