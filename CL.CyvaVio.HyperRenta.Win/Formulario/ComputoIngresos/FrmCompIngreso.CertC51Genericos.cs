/*
 * Computes and shows income totals for related companies, saves them, and prepares the certificate
 * tab built from those same companies. Each detail row gets one sum per year from its norma letter
 * and participation percentage. The resumen grid then gets three rows per year, and its last row
 * drives the average, the 75000 and 85000 threshold flags and the red or black regime messages.
 * Related-company rows and the tab settings (years considered, city, date) are stored by deleting
 * the company-and-year rows and then inserting new ones. The certificate grid is rebuilt from the
 * detail grid and checked before reports are issued. The tabSaved flags record which parts were
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using static CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Extension.ObjectListView;
using CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Business;
using Gen = CL.CyvaVio.HyperRenta.Win.Gen;
using Microsoft.Reporting.WinForms;
using ReportDataSource = Microsoft.Reporting.WinForms.ReportDataSource;
using ReportParameter = Microsoft.Reporting.WinForms.ReportParameter;
using TrUtil = CL.CyvaVio.HyperRenta.Util.DrareNor.TrUtil;
using Microsoft.VisualBasic.PowerPacks;
using Microsoft.VisualBasic.PowerPacks.Printing;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos
{
    /// <summary>
    /// Formulario CI-Cómputo de Ingresos
    /// </summary>
    public partial class FrmCompIngreso : FormBase
    {
        /// <summary>
        /// Accion de actualizar totales de tab(Resumen)
        /// </summary>
        private void UpdateIngRelacionadosResumenTotalesForm()
        {
            // Fills every row of the resumen grid, one column per year. It must run after the
            // own-income resumen and the sum and peso labels hold values, because it reads them
            // all.
            foreach (DataGridViewRow fila in dgvIngRelacionadosResumen.Rows)
            {
                switch (fila.Index)
                {
                    case 0:
                        // Row 0 takes years 1 to 3 from rows 0 to 2 of the own-income resumen,
                        // column "1", so that grid needs at least three rows.
                        fila.Cells[1].Value = dgvIngPropiosResumen.Rows[0].Cells["1"].Value.ToString();
                        fila.Cells[2].Value = dgvIngPropiosResumen.Rows[1].Cells["1"].Value.ToString();
                        fila.Cells[3].Value = dgvIngPropiosResumen.Rows[2].Cells["1"].Value.ToString();
                        break;
                    case 1:
                        // An empty label becomes "0" so that the later double.Parse calls get a
                        // number instead of an empty string.
                        fila.Cells[1].Value = string.IsNullOrEmpty(lblTotIngSumaAt1.Text) ? "0" : lblTotIngSumaAt1.Text;
                        fila.Cells[2].Value = string.IsNullOrEmpty(lblTotIngSumaAt2.Text) ? "0" : lblTotIngSumaAt2.Text;
                        fila.Cells[3].Value = string.IsNullOrEmpty(lblTotIngSumaAt3.Text) ? "0" : lblTotIngSumaAt3.Text;
                        break;
                    // Row 2 divides the year's peso total by its December UF label, rounds to two
                    // decimals and adds the year's sum. For example, 1,000,000 / 30,000 = 33.33,
                    // plus 500 gives 533.33, shown as "533" by N0.
                    case 2:
                        //(ANT1/UFSEG1)+S3
                        fila.Cells[1].Value = ((Math.Round((double.Parse(lblTotPesoIngGiroAt1.Text)) / double.Parse(lblUFDicIngGiroAt1.Text), 2)
                                               + double.Parse(string.IsNullOrEmpty(lblTotIngSumaAt1.Text) ? "0" : lblTotIngSumaAt1.Text))).ToString("N0");

                        fila.Cells[2].Value = ((Math.Round(double.Parse(lblTotPesoIngGiroAt2.Text) / double.Parse(lblUFDicIngGiroAt2.Text), 2) +
                                                (double.Parse(string.IsNullOrEmpty(lblTotIngSumaAt2.Text) ? "0" : lblTotIngSumaAt2.Text)))).ToString("N0");

                        fila.Cells[3].Value = ((Math.Round(double.Parse(lblTotPesoIngGiroAt3.Text) / double.Parse(lblUFDicIngGiroAt3.Text), 2) +
                                                (double.Parse(string.IsNullOrEmpty(lblTotIngSumaAt3.Text) ? "0" : lblTotIngSumaAt3.Text)))).ToString("N0");

                        break;
                }

                //validacion para formuladas en Format("0.0#.##")
                if (double.IsNaN(double.Parse(fila.Cells[1].Value.ToString())) ||
                    double.IsInfinity(double.Parse(fila.Cells[1].Value.ToString())))
                    fila.Cells[1].Value = "0";

                // Each year cell is parsed back from its text. Dividing by a zero UF label gives
                // Infinity or NaN, which N0 writes as a symbol that parses back, and such a cell
                // is reset to "0". Rows after index 2 skip the switch but still pass these checks.
                if (double.IsNaN(double.Parse(fila.Cells[2].Value.ToString())) ||
                    double.IsInfinity(double.Parse(fila.Cells[2].Value.ToString())))
                    fila.Cells[2].Value = "0";

                if (double.IsNaN(double.Parse(fila.Cells[3].Value.ToString())) ||
                    double.IsInfinity(double.Parse(fila.Cells[3].Value.ToString())))
                    fila.Cells[3].Value = "0";
            }
            // Runs after the loop because the average and the messages read the last resumen row,
            // which is only complete once row 2 has been written.
            SetIngresoPromedioYMensajesIngRelacionado();
        }

        /// <summary>
        /// Obtiene la suma de un registro del tab(Ingresos de empresas) para el SUMA Resumen del Tab(Resumen)
        /// </summary>
        /// <param name="norma"></param>
        /// <param name="atIngGiro"></param>
        /// <param name="atIngRenta"></param>
        /// <param name="atPorcPar"></param>
        /// <returns></returns>
        private long GetIngresoSumarDgvIngRelacionadosDetalle(string norma, long atIngGiro, long atIngRenta, decimal atPorcPar)
        {
            // Any norma other than "a" to "e" returns 0.
            var result = 0L;
            // Norma "a" and "b" add giro and renta as they are. Norma "c", "d" and "e" scale that
            // sum by the participation percentage.
            switch (norma)
            {
                case "a":
                    result = atIngGiro + atIngRenta;
                    break;
                case "b":
                    result = atIngGiro + atIngRenta;
                    break;
                case "c":
                    // The long sum times the decimal percentage is worked in decimal. Math.Round
                    // rounds to even by default: (1,000 + 1) × 50 / 100 = 500.5 gives 500, while
                    // 1,500 at 30 gives 450.
                    result = Math.Round((atIngGiro + atIngRenta) * atPorcPar * 1 / 100, 0).ToLong();
                    break;
                case "d":
                    result = Math.Round((atIngGiro + atIngRenta) * atPorcPar * 1 / 100, 0).ToLong();
                    break;
                case "e":
                    result = Math.Round((atIngGiro + atIngRenta) * atPorcPar * 1 / 100, 0).ToLong();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Establece la suma de un registro en el tab(Ingresos de empresas)
        /// </summary>
        /// <param name="row"></param>
        private void SetIngresoSumarDgvIngRelacionadosDetalle(DataGridViewRow row)
        {
            // The cells are read by position. Column 2 holds the norma; columns 3/4, 5/6 and 7/8
            // hold giro and renta for years 1, 2 and 3; columns 9 to 11 hold the percentages;
            // columns 12 to 14 receive the sums.
            var cnorma = row.Cells[2];
            var cat1IngGiro = row.Cells[3];
            var cat1IngRenta = row.Cells[4];
            var cat1PorcPart = row.Cells[9];
            var cat2IngGiro = row.Cells[5];
            var cat2IngRenta = row.Cells[6];
            var cat2PorcPart = row.Cells[10];
            var cat3IngGiro = row.Cells[7];
            var cat3IngRenta = row.Cells[8];
            var cat3PorcPart = row.Cells[11];
            var csum1 = row.Cells[12];
            var csum2 = row.Cells[13];
            var csum3 = row.Cells[14];

            // Applies the same rule as GetIngresoSumarDgvIngRelacionadosDetalle to all three years
            // at once. For "a" and "b" the cells get a long, and for "c" to "e" they get a rounded
            // decimal.
            switch (cnorma.Value.ToString())
            {
                case "a":
                    csum1.Value = cat1IngGiro.Value.ToLong() + cat1IngRenta.Value.ToLong();
                    csum2.Value = cat2IngGiro.Value.ToLong() + cat2IngRenta.Value.ToLong();
                    csum3.Value = cat3IngGiro.Value.ToLong() + cat3IngRenta.Value.ToLong();
                    break;
                case "b":
                    csum1.Value = cat1IngGiro.Value.ToLong() + cat1IngRenta.Value.ToLong();
                    csum2.Value = cat2IngGiro.Value.ToLong() + cat2IngRenta.Value.ToLong();
                    csum3.Value = cat3IngGiro.Value.ToLong() + cat3IngRenta.Value.ToLong();
                    break;
                case "c":
                    // For example, giro 2,000, renta 1,000 and 20% in year 1 store 600 in column
                    // 12.
                    csum1.Value = Math.Round((cat1IngGiro.Value.ToLong() + cat1IngRenta.Value.ToLong()) * cat1PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum2.Value = Math.Round((cat2IngGiro.Value.ToLong() + cat2IngRenta.Value.ToLong()) * cat2PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum3.Value = Math.Round((cat3IngGiro.Value.ToLong() + cat3IngRenta.Value.ToLong()) * cat3PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    break;
                case "d":
                    csum1.Value = Math.Round((cat1IngGiro.Value.ToLong() + cat1IngRenta.Value.ToLong()) * cat1PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum2.Value = Math.Round((cat2IngGiro.Value.ToLong() + cat2IngRenta.Value.ToLong()) * cat2PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum3.Value = Math.Round((cat3IngGiro.Value.ToLong() + cat3IngRenta.Value.ToLong()) * cat3PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    break;
                case "e":
                    csum1.Value = Math.Round((cat1IngGiro.Value.ToLong() + cat1IngRenta.Value.ToLong()) * cat1PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum2.Value = Math.Round((cat2IngGiro.Value.ToLong() + cat2IngRenta.Value.ToLong()) * cat2PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    csum3.Value = Math.Round((cat3IngGiro.Value.ToLong() + cat3IngRenta.Value.ToLong()) * cat3PorcPart.Value.ToDecimal() * 1 / 100, 0);
                    break;
                default:
                    // A blank or unknown norma clears all three sums to 0 instead of leaving old
                    // values behind.
                    csum1.Value = 0;
                    csum2.Value = 0;
                    csum3.Value = 0;
                    break;
            }
        }

        /// <summary>
        /// Sets the average income and the regime messages from the resumen grid. Nothing changes
        /// if the grid has no rows.
        /// </summary>
        private void SetIngresoPromedioYMensajesIngRelacionado()
        {
            if (dgvIngRelacionadosResumen.Rows.Count > 0)
            {
                // The last row is the one filled as row 2 by
                // UpdateIngRelacionadosResumenTotalesForm, which holds the combined total for each
                // year.
                var row = dgvIngRelacionadosResumen.Rows[dgvIngRelacionadosResumen.Rows.Count - 1];
                // The selected index of the years combo picks how many year columns are averaged:
                // 0 uses one year, 1 uses two, 2 uses three. Any other index leaves the label as
                // it was.
                switch (cmbAnosIngDetalle.SelectedIndex)
                {
                    case 0:
                        lblIngPromedioRelacionados.Text = row.Cells[1].Value.ToLong().ToString("N0");
                        break;
                    case 1:
                        // This is integer division, so 80,001 + 71,000 = 151,001 / 2 gives 75,500,
                        // and the remainder is dropped.
                        lblIngPromedioRelacionados.Text = ((row.Cells[1].Value.ToLong() + row.Cells[2].Value.ToLong()) / 2).ToString("N0");
                        break;
                    case 2:
                        lblIngPromedioRelacionados.Text = ((row.Cells[1].Value.ToLong() + row.Cells[2].Value.ToLong() + row.Cells[3].Value.ToLong()) / 3).ToString("N0");
                        break;
                }

                // The average is read back from the label's N0 text. 75,500 is above 75000 and
                // gives "SI", while exactly 75,000 gives "NO".
                lblUper7500UF.Text = lblIngPromedioRelacionados.Text.ToLong() > 75000 ? "SI" : "NO";
                // This is "SI" when any of the three year columns is above 85000, whatever number
                // of years the combo has selected.
                lblUper8500UF.Text = !(row.Cells[1].Value.ToLong() <= 85000 && row.Cells[2].Value.ToLong() <= 85000 &&
                                     row.Cells[3].Value.ToLong() <= 85000) ? "SI" : "NO";

                // The 85000 flag is checked first. The average-based message only appears when no
                // single year exceeds 85000.
                if (lblUper8500UF.Text == "SI")
                {
                    lblMsg1IngRelacionado.Text = "No puede mantenerse en el régimen de la letra D, del art 14 de la LIR";
                    lblMsg2IngRelacionado.Text = "No puede acogerse al régimen de la letra D, del art 14 de la LIR";
                    lblMsg1IngRelacionado.ForeColor = Color.Red;
                    lblMsg2IngRelacionado.ForeColor = Color.Red;
                }
                else if (lblUper7500UF.Text == "SI")
                {
                    lblMsg1IngRelacionado.Text = "No puede mantenerse en el régimen de la letra D, del art 14 de la LIR, a menos que sea la 1° vez que supera el promedio de 75.000 UF";
                    lblMsg2IngRelacionado.Text = "No puede acogerse al régimen de la letra D, del art 14 de la LIR";
                    lblMsg1IngRelacionado.ForeColor = Color.Red;
                    lblMsg2IngRelacionado.ForeColor = Color.Red;
                }
                else
                {
                    lblMsg1IngRelacionado.Text = "Puede mantenerse en el régimen de la letra D, del art 14 de la LIR";
                    lblMsg2IngRelacionado.Text = "Puede acogerse al régimen de la letra D, del art 14 de la LIR";
                    lblMsg1IngRelacionado.ForeColor = Color.Black;
                    lblMsg2IngRelacionado.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Obtiene la normal en texto de la fila editada
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string GetNormaFromGridRow(DataGridViewRow row)
        {
            // A null row gives "" instead of throwing.
            if (row == null) return "";
            // Reads the norma cell by the column named after the enum member.
            return row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelNorma)].Value
                .ToString();
        }

        private bool SaveIngRelacionados(bool showMessage = true)
        {
            bool savedAny = false;
            // Removes every stored row for the company and year before inserting. The RUT is put
            // into the SQL text with each single quote doubled.
            SqlZ.ExcQry(
                    string.Format(
                        @" DELETE FROM ShrT_MovimientosIngresosRelacionados WHERE IngPropRutEmp = '{0}' AND IngRelATIngreso = {1}",
                        (PropIngPropRutEmp ?? string.Empty).Replace("'", "''"), PropATIngreso), true);

            // Inserts one row per detail row, taking its values from the named columns. GetNum and
            // GetDec read the amounts and the percentages.
            foreach (DataGridViewRow row in dgvIngRelacionadoDetalle.Rows)
            {
                SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp);
                SqlZ.AddPar("IngRelATIngreso", PropATIngreso);
                SqlZ.AddPar("IngRelRutEmp", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelRutEmp)].Value.GetStr());
                SqlZ.AddPar("IngRelNomEmp", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelNomEmp)].Value.GetStr());
                SqlZ.AddPar("IngRelNorma", GetNormaFromGridRow(row));
                SqlZ.AddPar("IngRelAT1IngGiro", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT1IngGiro)].Value.GetNum());
                SqlZ.AddPar("IngRelAT1IngRenta", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT1IngRenta)].Value.GetNum());
                SqlZ.AddPar("IngRelAT2IngGiro", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT2IngGiro)].Value.GetNum());
                SqlZ.AddPar("IngRelAT2IngRenta", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT2IngRenta)].Value.GetNum());
                SqlZ.AddPar("IngRelAT3IngGiro", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT3IngGiro)].Value.GetNum());
                SqlZ.AddPar("IngRelAT3IngRenta", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT3IngRenta)].Value.GetNum());
                SqlZ.AddPar("IngRelAT1PorcPar", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT1PorcPar)].Value.GetDec());
                SqlZ.AddPar("IngRelAT2PorcPar", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT2PorcPar)].Value.GetDec());
                SqlZ.AddPar("IngRelAT3PorcPar", row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelAT3PorcPar)].Value.GetDec());
                SqlZ.Insert("ShrT_MovimientosIngresosRelacionados");
                // savedAny becomes true as soon as one row is inserted. With an empty grid the
                // delete still runs, and the method returns false with no message and no audit.
                savedAny = true;
            }

            // The tab is marked as saved only when at least one row was written.
            if (savedAny)
            {
                tabSavedIngRelacionados = true;

                // A false showMessage only suppresses the message box; the audit entry is still
                // written.
                if(showMessage)
                MessageBox.Show(
                       string.Format("Los Registros han sido guardados con exito!"),
                       "Guardar",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Information
                       );

                //Auditoria
                AuditoriaDto objAuditoria = new AuditoriaDto();
                // The audit entry uses fixed module, functionality and action codes, together with
                // the connected user.
                objAuditoria.TipoModulo = 12;
                objAuditoria.TipoFuncionalidad = 76;
                objAuditoria.TipoAccion = 2;
                objAuditoria.IdUsuario = Program.UsrConectado.UsrIdUsuario;
                objAuditoria.Usuario = Program.UsrConectado.UsrLogin;
                objAuditoria.NodoDescripcion = null;
                AuditoriaBll.GuardarAuditoria(objAuditoria);
            }

            return savedAny;
        }

        /// <summary>
        /// Valida los valores ingresados en las filas del DgvRelacionados
        /// </summary>
        /// <returns></returns>
        private bool ValidaValoresFilaSegunTipoNorma()
        {
            // Checks the rows in grid order and stops at the first bad cell. It hands the row,
            // column and message to Gen.MsgValDgv and returns that call's result.
            foreach (DataGridViewRow row in dgvIngRelacionadoDetalle.Rows)
            {
                string msg = string.Empty;
                var norma = row.Cells[2].Value.ToString();

                var porc1 = row.Cells[9].Value.ToDecimal();
                var porc2 = row.Cells[10].Value.ToDecimal();
                var porc3 = row.Cells[11].Value.ToDecimal();

                // For "a" and "b" the only check is that no percentage is above 100.
                if (norma == "a" || norma == "b")
                {
                    msg = "El monto(s) de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0% y menor al 100%";
                    if (porc1 > 100) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 9, msg);
                    if (porc2 > 100) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 10, msg);
                    if (porc3 > 100) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 11, msg);
                }
                else
                {
                    // Any other norma, including a blank one, needs each percentage above 10 and
                    // at most 50. For example, 10 fails, 10.01 passes, 50 passes and 50.5 fails.
                    msg = "El monto(s) de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 10% y no mayor al 50%";
                    if (!(porc1 > 10 && porc1 <= 50)) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 9, msg);
                    if (!(porc2 > 10 && porc2 <= 50)) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 10, msg);
                    if (!(porc3 > 10 && porc3 <= 50)) return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 11, msg);
                }
            }
            return true;
        }

        private bool ValidaValoresFilaSegunRut()
        {
            // Stays true when the grid is empty or no RUT repeats.
            bool valid = true;
            if (dgvIngRelacionadoDetalle.Rows.Count > 0)
            {
                string msg = "Existen rut(s) repetidos, favor corregir!";
                // Collects the raw value at cell index 1, the RUT, from every row so that each row
                // can be counted against all of them.
                List<object> listRuts = dgvIngRelacionadoDetalle.Rows.OfType<DataGridViewRow>()
                    .Select(r => r.Cells.OfType<DataGridViewCell>().Select(
                        c => c.Value).ToArray()).Select(o => o[1])
                        .ToList();
                foreach (DataGridViewRow row in dgvIngRelacionadoDetalle.Rows)
                {
                    string rutValue = row.Cells[1].Value.ToString().Trim();
                    // A RUT repeats when more than one trimmed value equals the row's trimmed RUT.
                    // Rows whose RUT contains "55.555.555-5" are never reported.
                    if (
                        listRuts.Where(
                            o => !rutValue.Contains("55.555.555-5") && o.ToString().Trim()
                            == rutValue).Count() > 1)
                    {
                        // The message points at column 0 of the first row found to repeat.
                        return Gen.MsgValDgv(dgvIngRelacionadoDetalle, row.Index, 0, msg);
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Grid columns are looked up by name, so each column's Name must match the enum member
        /// name exactly.
        /// </summary>
        private string GetNCVal(IngRelacionadosDgvColumns n)
        {
            return n.ToString();
        }

        /// <summary>
        /// Establece altura y top de paneles del grid del Resumen del tab (ingresos relacionados)
        /// </summary>
        private void SetHeightAndTopControlsDgvIngRelacionadosDetalle()
        {
            // Each row gets 24 px, with one row as the minimum, plus 3 px. For example, 5 rows
            // give 123 and 0 rows give 27.
            this.dgvIngRelacionadoDetalle.Height = Math.Max((this.dgvIngRelacionadoDetalle.Rows.Count) * 24, 24);
            this.dgvIngRelacionadoDetalle.Height += 3;//una linea mas del cosa iri.

            // The totals panel sits 2 px under the grid and the lower panel 100 px under it, so
            // both move whenever the row count changes.
            this.tblLayPanelIngRelTotDetalle.Top = dgvIngRelacionadoDetalle.Top + dgvIngRelacionadoDetalle.Height + 2;
            this.panelIngRelacionadosDown.Top = dgvIngRelacionadoDetalle.Top + dgvIngRelacionadoDetalle.Height + 100;
        }

        private void SetHeightAndTopControlsDgvIngRelacionadosResumen()
        {
            // Uses the same height rule as the detail grid, with no controls to move.
            this.dgvIngRelacionadosResumen.Height = Math.Max((this.dgvIngRelacionadosResumen.Rows.Count) * 24, 24);
            this.dgvIngRelacionadosResumen.Height += 3;//una linea mas del cosa iri.
        }

        /// <summary>
        /// Representa las acciones de carga y validaciones para el tab de (C51) certificados
        /// </summary>
        private void RenderGridViewsAndOthersTabCertC51()
        {
            // The three columns are named "0" (company name), "1" (RUT) and "2" (a checkbox).
            // ValidaValoresTabCert51 reads the checkbox through the name "2".
            this.dgvCert51.Columns.AddRange(new DataGridViewColumn[]
                                             {
                                                 Gen.DgvTxtCol(240, null, "0", new DgvTxtColTag("Text"), true,
                                                               Gen.GetStyle("center", true, false)),
                                                 Gen.DgvTxtCol(188, null, "1", new DgvTxtColTag("Text"), true,
                                                               Gen.GetStyle("center", false, false)),
                                                 Gen.DgvChkCol(120, null, "2", false,
                                                               Gen.GetStyle("center", false, false))
                                             });

            // Column "0" is required and column "1" must be a valid RUT. Both messages send the
            // user back to the related-companies tab, because the cells are copied from there.
            this.lstValDgvCert51 = new List<DgvColVal>()
                            {
                                new DgvColVal(DgvColVal.TipoReq.req, "0", "", "El nombre Empresa no debe ser estar vacia, " + Environment.NewLine + "corrija en pestaña (Ingreso de empresas relacionadas)"),
                                new DgvColVal(DgvColVal.TipoReq.rut, "1", "El Rut no es válido," + Environment.NewLine + "corrija en pestaña (Ingreso de empresas relacionadas)"),
                            };

            // Loading runs after the columns exist, because Rows.Add fills them by position.
            this.LoadDgvCertC51();
        }

        /// <summary>
        /// Carga los registros del grid de (Ingresos de empresas) excepto los fantasmas y los de norma (d) en (C51)
        /// </summary>
        private void LoadDgvCertC51()
        {
            // Rebuilds the list from scratch, so checks made earlier are lost.
            dgvCert51.Rows.Clear();
            foreach (DataGridViewRow row in dgvIngRelacionadoDetalle.Rows)
            {
                var nomEmp = row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelNomEmp)].Value.ToString();
                var rutEmp = row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelRutEmp)].Value.ToString();
                var norma = row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelNorma)].Value.ToString();

                // Rows whose RUT contains "55.555.555" and rows with norma "d" are not copied.
                // Each copied row starts unchecked.
                if(!rutEmp.Contains("55.555.555") && norma != "d")dgvCert51.Rows.Add(nomEmp, rutEmp, false);
            }
            // Resizes only after all rows are added, so the height matches the final count.
            SetHeightAndTopControlsDgvCertC51();
        }

        /// <summary>
        /// Valida carga y requeridos del tab (C51), en un dgv
        /// </summary>
        /// <returns></returns>
        private bool ValidaValoresTabCert51(bool checkGrid = false)
        {
            //no hay registro
            if (dgvCert51.Rows.Count == 0 & checkGrid)
            {
                // Both grid checks run only when checkGrid is true. The non-short-circuit & gives
                // the same result as && here, since both sides are plain bools.
                MessageBox.Show("Necesita tener informacion registrada en el Tab (Ingresos de empresas relacionadas) para emitir informes!",
                                  "Advertencia!",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Exclamation);
                return false;
            }

            //si ningun checkbox seleccionado
            if (dgvCert51.Rows.Count > 0 & checkGrid)
            {
                bool any= false;
                foreach (DataGridViewRow row in dgvCert51.Rows)
                {
                    // The cast relies on each checkbox cell holding a bool, as LoadDgvCertC51 adds
                    // them with false.
                    if((bool) row.Cells["2"].Value){
                        any = true;
                        break;
                    }
                }

                if (!any)
                {
                    MessageBox.Show("Debe checkear alguno de los informes de la lista para emitir informes!",
                                      "Advertencia!",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            //ciudad no vacio
            if (string.IsNullOrWhiteSpace(txtCiudadC51.Text) || string.IsNullOrEmpty(txtCiudadC51.Text))
            {
                // IsNullOrWhiteSpace already covers the empty case, so a city of only spaces is
                // rejected too.
                MessageBox.Show("El campo Ciudad no puede ser vacio!",
                                  "Advertencia!",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Exclamation);
                return false;
            }

            //fecha valida
            DateTime checkFecha;
            // The date text is parsed with the current culture; any text that cannot be parsed
            // blocks the report.
            if (!DateTime.TryParse(txtFechaC51.Text, out checkFecha))
            {
                MessageBox.Show("El campo Fecha no tiene formato valido!",
                                  "Advertencia!",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Exclamation);
                return false;
            }

            // Reached only when every check that applies has passed, in the order grid, checkbox,
            // city, date.
            return true;
        }

        private void SetHeightAndTopControlsDgvCertC51()
        {
            // Uses the same height rule as the other grids: 24 px per row, minimum 24, plus 3.
            this.dgvCert51.Height = Math.Max((this.dgvCert51.Rows.Count) * 24, 24);
            this.dgvCert51.Height += 3;//una linea mas del cosa iri.

            // The two buttons sit 50 and 90 px under the grid, so they move down as certificate
            // rows are added.
            this.btnCertC51.Top = dgvCert51.Top + dgvCert51.Height + 50;
            this.btnDestino.Top = dgvCert51.Top + dgvCert51.Height + 90;
        }

        /// <summary>
        /// Renderiza los datos del tab "Ingreso Genericos"
        /// </summary>
        private void RenderGenericosControl()
        {
            //inicializar guardar a false
            tabSavedIngPropios = false;
            // The three saved flags start false on each render. SaveIngGenericos can set
            // tabSavedC51 back to true in the same call.
            tabSavedIngRelacionados = false;
            tabSavedC51 = false;

            //obtener registros 
            bool validSaveGenerico;
            // validSaveGenerico is true only when the records came from the previous year and were
            // moved to the current one.
            var genericoRecords = GetIngGenericos(out validSaveGenerico);

            if (genericoRecords != null && genericoRecords.Count > 0)
            {
                var fisrtRecord = genericoRecords.FirstOrDefault(); //todos pertenecen al mismo idingreso por eso se toma el primero no mas
                // The stored year count of 1 to 3 maps to combo index 0 to 2, the inverse of the
                // +1 in SaveIngGenericos.
                cmbAnosIngDetalle.SelectedIndex = fisrtRecord.IngGenAnosConsidera - 1;
                // The date was stored as dd/MM/yyyy text and is converted back with ToDate.
                txtFechaC51.Value = fisrtRecord.IngGenFecha.ToDate();
                txtCiudadC51.Text = fisrtRecord.IngGenCiudad;
                //guardar si requiere actualizacion de registros de reuperacion de datos
                if (validSaveGenerico) SaveIngGenericos();
            }
            else
            {
                // With no stored settings, the city comes from the contributor's address for the
                // year.
                var dir = MaContribuyenteBll.ObtenerDireccion(Program.Contribuyente.Id, PropATIngreso);
                // Regime "14 A" or "14 G" defaults to index 2 (three years); any other regime
                // defaults to index 1 (two years).
                cmbAnosIngDetalle.SelectedIndex = VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G") ? 2 : 1;
                txtFechaC51.Value = DateTime.Now;
                txtCiudadC51.Text = dir.Ciudad;
            }
        }

        /// <summary>
        /// Reads the settings of the certificate tab (years considered, date and city) stored for
        /// the company. The current year's record is used as stored; otherwise the previous year's
        /// is carried forward to the current year and preSave is raised so the caller stores it.
        /// </summary>
        private List<MovIngGenericosDto> GetIngGenericos(out bool preSave)
        {
            // The query filters only by company; the year is chosen in memory. When neither year
            // has rows, an empty list comes back and preSave stays false.
            preSave = false;
            SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp ?? string.Empty);
            var filas = SqlZ.ExcQry("SELECT * FROM ShrT_MovimientosIngresosGenericos WHERE IngPropRutEmp = @IngPropRutEmp");
            var lst = new List<MovIngGenericosDto>();
            foreach (SqlRow fila in filas)
                lst.Add(new MovIngGenericosDto
                {
                    IngPropRutEmp = fila.GetStr("IngPropRutEmp"),
                    IngGenATIngreso = fila.GetInt("IngGenATIngreso"),
                    IngGenAnosConsidera = fila.GetInt("IngGenAnosConsidera"),
                    IngGenCiudad = fila.GetStr("IngGenCiudad"),
                    IngGenFecha = fila.GetStr("IngGenFecha")
                });

            // Current-year rows win, and years older than the previous one are never used.
            var actual = lst.Where(o => o.IngGenATIngreso == PropATIngreso).ToList();
            if (actual.Count > 0) return actual;

            var anterior = lst.Where(o => o.IngGenATIngreso == PropATIngreso - 1).ToList();
            // The carried rows are changed in place to the current year, so a later save stores
            // them under the current year.
            foreach (var item in anterior) item.IngGenATIngreso = PropATIngreso;
            preSave = anterior.Count > 0;
            return anterior;
        }

        /// <summary>
        /// Stores the settings of the certificate tab for the company and year, replacing the
        /// ones stored before.
        /// </summary>
        private bool SaveIngGenericos()
        {
            SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp ?? string.Empty);
            SqlZ.AddPar("IngGenATIngreso", PropATIngreso);
            // Delete-then-insert keeps at most one settings row per company and year from this
            // method.
            SqlZ.ExcQry("DELETE FROM ShrT_MovimientosIngresosGenericos WHERE IngPropRutEmp = @IngPropRutEmp AND IngGenATIngreso = @IngGenATIngreso");

            SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp ?? string.Empty);
            SqlZ.AddPar("IngGenATIngreso", PropATIngreso);
            // The combo lists 1 to 3 years in that order.
            SqlZ.AddPar("IngGenAnosConsidera", cmbAnosIngDetalle.SelectedIndex + 1);
            SqlZ.AddPar("IngGenCiudad", txtCiudadC51.Text.Trim());
            // Stored as dd/MM/yyyy text, which RenderGenericosControl reads back through ToDate.
            SqlZ.AddPar("IngGenFecha", txtFechaC51.Value.ToString("dd/MM/yyyy"));
            SqlZ.Insert("ShrT_MovimientosIngresosGenericos");

            // Marks the certificate tab as saved; the method returns true in every case that
            // finishes.
            tabSavedC51 = true;
            return true;
        }

        /// <summary>
        /// Obtiene la info UF de meses en orden cronologico (ASC) a contrario de (IndicadorBll.ObtenerIndicador) que lo trae en (DESC)
        /// </summary>
        /// <param name="atIngreso"></param>
        /// <returns></returns>
        private long GetUFMesUltimo(int atIngreso)
        {
            // Stays 0 when the indicator query returns no entries.
            long result = 0;
            var ufs = IndicadorBll.ObtenerIndicador(1, atIngreso);
            // Takes the last entry of the returned list and rounds it to even, so 30,123.5 gives
            // 30,124.
            if(ufs.Count > 0) result = (long)Math.Round(ufs.Last().Valor);
            return result;
        }
    }
}
