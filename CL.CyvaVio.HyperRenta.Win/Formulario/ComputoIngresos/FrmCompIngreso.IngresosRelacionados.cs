/*
 * Saves, imports and reloads income figures for one company over three commercial years before the
 * assessment year (AT1 to AT3), backing two tabs of the income form. Saving own income removes the
 * stored rows for the company and year and inserts one row per grid row, then writes an audit
 * entry. The monthly IVA import first makes sure such rows exist, then reads per-year Access files
 * from the taxpayer's working folder into the giro columns. Building the related-income tab
 * creates both grids, loads rows that may be rolled forward from an earlier year, and then
 * recomputes totals and layout from the grid contents.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Win.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static CL.CyvaVio.HyperRenta.Data.SqlZ;
using static CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.ComputoIngresos
{
    /// <summary>
    /// Representa la clase para el formulario el cálculo para el ingreso de 
    /// impuesto del Contribuyente
    /// </summary>
    public partial class FrmCompIngreso : FormBase
    {
        #region Metodos Genericos
        /// <summary>
        /// Replaces the stored rows for the company and year with the current grid contents, so
        /// after a run the table holds one row per grid row. An empty grid leaves no rows. Passing
        /// false saves without the confirmation dialog, as the IVA import does.
        /// </summary>
        private void SaveIngPropios(bool showMessage = true)
        {
            // Single quotes in the RUT are doubled before it goes into the literal, so O'X is
            // matched as 'O''X'. A null RUT interpolates as an empty string, so the WHERE compares
            // against ''.
            SqlZ.ExcQry("DELETE FROM ShrT_MovimientosIngresosPropios " +
                        $"WHERE IngPropRutEmp = '{PropIngPropRutEmp?.Replace("'", "''")}' AND IngPropATIngreso = {PropATIngreso}");

            foreach (DataGridViewRow row in dgvIngPropiosDetalle.Rows)
            {
                // Every grid row adds its own full parameter set, company and year first, before
                // Insert writes that row.
                SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp);
                SqlZ.AddPar("IngPropATIngreso", PropATIngreso);

                // ToString is called on the detail cell, so its Value must not be null. Any text
                // other than the credit label goes to the int cast below, which throws if the
                // value is not a boxed int.
                if (row.Cells[GetNCVal(IngPropiosDgvColumns.detalle)].Value.ToString() != "Créditos Incobrables")
                {
                    // The same cell supplies both the numeric id and the stored detail text.
                    SqlZ.AddPar("IngPropIDdetalle", Gen.GetNum((int)row.Cells[GetNCVal(IngPropiosDgvColumns.detalle)].Value));
                    SqlZ.AddPar("IngPropDetalle", Gen.GetStr(row.Cells[GetNCVal(IngPropiosDgvColumns.detalle)].Value));
                }
                else
                {
                    // The credit row is stored under the fixed id 13 and an unaccented label
                    // instead of its cell value. The IVA import only updates ids 1 to 12, so this
                    // row is never overwritten by it.
                    SqlZ.AddPar("IngPropIDdetalle", 13);
                    SqlZ.AddPar("IngPropDetalle", "CreditosIncobrables");
                }

                // Each year has a giro amount and a renta amount, six values in all, each
                // converted with Gen.GetNum.
                SqlZ.AddPar("IngPropAT1IngGiro", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at1IngGiro)].Value));
                SqlZ.AddPar("IngPropAT1IngRenta", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at1IngRenta)].Value));
                SqlZ.AddPar("IngPropAT2IngGiro", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at2IngGiro)].Value));
                SqlZ.AddPar("IngPropAT2IngRenta", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at2IngRenta)].Value));
                SqlZ.AddPar("IngPropAT3IngGiro", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at3IngGiro)].Value));
                SqlZ.AddPar("IngPropAT3IngRenta", Gen.GetNum(row.Cells[GetNCVal(IngPropiosDgvColumns.at3IngRenta)].Value));
                Insert("ShrT_MovimientosIngresosPropios");

                // The flag is set inside the loop, so it turns true only when at least one row was
                // inserted. With an empty grid it keeps its earlier value.
                tabSavedIngPropios = true;
            }

            // The audit entry is written once per call, after all inserts, even when the grid had
            // no rows.
            var audit = new AuditoriaDto()
            {
                TipoModulo = 12,
                TipoFuncionalidad = 76,
                TipoAccion = 2,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = null
            };
            AuditoriaBll.GuardarAuditoria(audit);

            // Only interactive saves show the dialog. The silent call made before the IVA import
            // skips it.
            if (showMessage) MessageBox.Show($"Los Registros han sido guardados con exito!", "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns true once any of the three yearly Access files was found and its twelve monthly
        /// UPDATEs ran. The result does not depend on how many rows those UPDATEs matched. It
        /// returns false when the working folder or all three files are missing.
        /// </summary>
        private bool TraerIngresoGiroIVA()
        {
            bool update = false;
            // The value is nullable because ConexionIva can return null. Each null is reset to 0
            // before it is used in the UPDATE text.
            long? montoTotalVentasIva = 0;
            var nameAvf = "AVF2919.MDB";
            var tablaF29 = $"F29_01";
            var columnIngresoGiroIva = "";
            // The RUT is left-padded with zeros to eight characters, so 1234567 gives the folder
            // "01234567" under the working root.
            var path = VarGlobal.PathDirTrabajoContribRaiz + "\\" + VarGlobal.RutContribuyente.ToString().PadLeft(8, '0');

            SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp ?? string.Empty);
            SqlZ.AddPar("IngPropATIngreso", PropATIngreso);
            var sql = "select * from [ShrT_MovimientosIngresosPropios] WHERE IngPropRutEmp = @IngPropRutEmp AND IngPropATIngreso = @IngPropATIngreso";
            // This lookup only checks whether stored rows exist for the company and year.
            var dt = SqlZ.ExcQry(sql);
            // When this company and year have no rows, the current grid is saved first so that the
            // UPDATEs below have rows to change.
            if (dt.Count == 0)
            {
                // This silent save also writes an audit entry. It runs even if no IVA files are
                // found afterwards.
                SaveIngPropios(false);
            }

            // Without the taxpayer folder nothing is imported and false is returned, although any
            // save above has already happened.
            if (System.IO.Directory.Exists(path))
            {
                // i counts down from 3 to 1 as anio counts down from PropATIngreso - 1. This maps
                // AT1 to PropATIngreso - 1, AT2 to PropATIngreso - 2 and AT3 to PropATIngreso - 3.
                var i = 3;
                var anio = PropATIngreso - 1;

                while (i > 0)
                {
                    // The switch only chooses which of the three giro columns this pass writes; i
                    // never goes outside 1 to 3.
                    switch (i)
                    {
                        case 3:
                            columnIngresoGiroIva = "IngPropAT1IngGiro";
                            break;
                        case 2:
                            columnIngresoGiroIva = "IngPropAT2IngGiro";
                            break;
                        case 1:
                            columnIngresoGiroIva = "IngPropAT3IngGiro";
                            break;
                    }
                    // The file name takes anio minus 2000 without padding. For example, 2023 gives
                    // AVF2923.mdb but 2005 gives AVF295.mdb. With PropATIngreso 2024, the passes
                    // read the 2023, 2022 and 2021 files.
                    nameAvf = path + "\\" + $@"AVF29{anio - 2000}.mdb";

                    // A missing file skips that year, and its column keeps whatever value was
                    // saved.
                    if (System.IO.File.Exists(nameAvf))
                    {
                        // z serves as both the month table number and the detail id the UPDATE
                        // targets, so month 3 is read from table F29_03 and written to the row
                        // with id 3.
                        for (int z = 1; z <= 12; z++)
                        {
                            tablaF29 = "F29_" + z.ToString("D2");
                            // The return value is null-checked on the next line before it is
                            // concatenated.
                            montoTotalVentasIva = Data.MicrosoftAccess.MaIvaDal.ConexionIva(nameAvf, tablaF29, "<avf-password>");
                            if (montoTotalVentasIva == null) montoTotalVentasIva = 0;

                            // The column name always comes from the three fixed names in the
                            // switch. The amount is concatenated as a number; without the null
                            // reset a null would render as empty text and leave "SET col = "
                            // incomplete.
                            sql = "UPDATE [ShrT_MovimientosIngresosPropios] SET " + columnIngresoGiroIva + " = " + montoTotalVentasIva;
                            // The UPDATE matches on company, year and detail id.
                            sql += " WHERE [IngPropATIngreso] = " + PropATIngreso + " AND [IngPropIDdetalle] = " + z;
                            sql += " AND [IngPropRutEmp] = @IngPropRutEmp";
                            // The RUT is bound for every UPDATE, with null replaced by an empty
                            // string as in the initial lookup.
                            SqlZ.AddPar("IngPropRutEmp", PropIngPropRutEmp ?? string.Empty);
                            SqlZ.ExcQry(sql);
                            // This is set even when the UPDATE matched no row.
                            update = true;
                        }
                    }
                    anio--;
                    i--;
                }
            }
            return update;
        }

        /// <summary>
        /// Each grid gets 24 pixels per row, with a minimum of one row, plus 3. Five rows give 123
        /// and zero rows give 27. The heights must be set before the Top values below, because
        /// those read the new height: the totals panel sits 2 pixels below the detail grid and the
        /// lower panel 100 pixels below it.
        /// </summary>
        private void SetHeightAndTopControlsDgvIngPropiosDetalle()
        {
            dgvIngPropiosDetalle.Height = Math.Max(dgvIngPropiosDetalle.Rows.Count * 24, 24);
            dgvIngPropiosDetalle.Height += 3;

            dgvIngPropiosSimbols.Height = Math.Max(dgvIngPropiosSimbols.Rows.Count * 24, 24);
            dgvIngPropiosSimbols.Height += 3;

            tblLayPanelIngPropTotDetalle.Top = dgvIngPropiosDetalle.Top + dgvIngPropiosDetalle.Height + 2;
            panelIngpropiosDown.Top = dgvIngPropiosDetalle.Top + dgvIngPropiosDetalle.Height + 100;
        }

        /// <summary>
        /// Uses the same sizing rule as the detail grid, so three rows give 75.
        /// </summary>
        private void SetHeightAndTopControlsDgvIngPropiosResumen()
        {
            dgvIngPropiosResumen.Height = Math.Max(dgvIngPropiosResumen.Rows.Count * 24, 24);
            dgvIngPropiosResumen.Height += 3;
        }

        /// <summary>
        /// Columns and rows are added rather than replaced, so calling this a second time would
        /// duplicate both grids' columns and the summary rows.
        /// </summary>
        private void RenderGridViewsAndOthersTabIngRelacionados()
        {
            //Header title
            #region Header Title
            panelIngRelacionadosUp.Top = 30;
            // Both panels get fixed positions. The own-income tab instead places its lower panel
            // relative to the grid height.
            panelIngRelacionadosDown.Top = 390;

            // Each header shows the year before the assessment year, so 2024 gives 2023, 2022 and
            // 2021 for AT1, AT2 and AT3.
            lblIngRelUFAT1Header.Text = "Año comercial " + (PropATIngreso - 1);
            lblIngRelUFAT2Header.Text = "Año comercial " + (PropATIngreso - 2);
            lblIngRelUFAT3Header.Text = "Año comercial " + (PropATIngreso - 3);
            lblIngRelPorcAT1Header.Text = "Año comercial " + (PropATIngreso - 1);
            lblIngRelPorcAT2Header.Text = "Año comercial " + (PropATIngreso - 2);
            lblIngRelPorcAT3Header.Text = "Año comercial " + (PropATIngreso - 3);
            lblIngRelSumAT1Header.Text = "Año comercial " + (PropATIngreso - 1);
            lblIngRelSumAT2Header.Text = "Año comercial " + (PropATIngreso - 2);
            lblIngRelSumAT3Header.Text = "Año comercial " + (PropATIngreso - 3);
            #endregion

            // DETALLE
            #region Ingresos Relacionados - DETALLE
            dgvIngRelacionadoDetalle.Columns.AddRange(
                    Gen.DgvTxtCol(103, null, GetNCVal(IngRelacionadosDgvColumns.ingRelNomEmp), false, Gen.GetStyle("left")),
                    Gen.DgvTxtCol(95, null, GetNCVal(IngRelacionadosDgvColumns.ingRelRutEmp), new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                    Gen.DgvCbbCol(103, null, GetNCVal(IngRelacionadosDgvColumns.ingRelNorma), false, "ValueStr", "Text", Gen.LstNormaRelacion(), Gen.GetStyle("center")),
                    Gen.DgvTxtCol(95, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT1IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(103, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT1IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(101, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT2IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(107, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT2IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(103, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT3IngGiro), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(101, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT3IngRenta), new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(105, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT1PorcPar), new DgvTxtColTag("decimal", 2), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(105, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT2PorcPar), new DgvTxtColTag("decimal", 2), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(110, null, GetNCVal(IngRelacionadosDgvColumns.ingRelAT3PorcPar), new DgvTxtColTag("decimal", 2), false, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(111, null, GetNCVal(IngRelacionadosDgvColumns.ingRelResAt1), new DgvTxtColTag("numero"), true, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(106, null, GetNCVal(IngRelacionadosDgvColumns.ingRelResAt2), new DgvTxtColTag("numero"), true, Gen.GetStyle("right")),
                    Gen.DgvTxtCol(100, null, GetNCVal(IngRelacionadosDgvColumns.ingRelResAt3), new DgvTxtColTag("numero"), true, Gen.GetStyle("right"))
                );

            #region DGV Validaciones
            // The name, RUT and norma columns each have one rule. Each percentage column has two
            // req rules, one given "0" and one given "", with the same message.
            lstValDgvIngRelacionados = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelNomEmp), "", "Debe ingresar nombre Empresa"),
                new DgvColVal(DgvColVal.TipoReq.rut, GetNCVal(IngRelacionadosDgvColumns.ingRelRutEmp), "El Rut ingresado no es válido"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelNorma), "Seleccione", "Debe ingresar tipo Norma"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT1PorcPar), "0", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT1PorcPar), "", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT2PorcPar), "0", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT2PorcPar), "", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT3PorcPar), "0", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
                new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(IngRelacionadosDgvColumns.ingRelAT3PorcPar), "", "El monto de participacion Directa/Indirecta ingresado" + Environment.NewLine + "debe ser mayor a 0"),
            };
            #endregion

            // Set events
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvIngRelacionadoDetalle);
            // This handler is attached after the generic events, so it runs after any CellLeave
            // handlers they added.
            dgvIngRelacionadoDetalle.CellLeave += (sender, e) => DgvIngRelacionadosDetalle_CellLeave(sender, e);

            #endregion

            // RESUMEN
            #region Ingresos relacionados - RESUMEN
            lblIngRelResumAT1Header.Text = "Año comercial " + (PropATIngreso - 1);
            // The summary headers use the same year offsets as the detail headers.
            lblIngRelResumAT2Header.Text = "Año comercial " + (PropATIngreso - 2);
            lblIngRelResumAT3Header.Text = "Año comercial " + (PropATIngreso - 3);

            // The summary columns are named "0" to "3": a label column followed by one number
            // column per year.
            dgvIngRelacionadosResumen.Columns.AddRange(
                Gen.DgvTxtCol(180, null, "0", new DgvTxtColTag("Text"), true, Gen.GetStyle("center", true)),
                Gen.DgvTxtCol(130, null, "1", new DgvTxtColTag("numero"), true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(130, null, "2", new DgvTxtColTag("numero"), true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(130, null, "3", new DgvTxtColTag("numero"), true, Gen.GetStyle("center"))
                );
            // The three rows start at zero and are later filled by the totals update below.
            dgvIngRelacionadosResumen.Rows.Add(new object[] { "Ingresos propios en UF", 0, 0, 0 });
            dgvIngRelacionadosResumen.Rows.Add(new object[] { "Ingresos de relacionados en UF", 0, 0, 0 });
            dgvIngRelacionadosResumen.Rows.Add(new object[] { "Total", 0, 0, 0 });
            #endregion

            // Detail rows must be loaded before the summary totals are computed. Loading only
            // updates the summary when rows exist, so the call that follows also covers the empty
            // case.
            LoadDgvIngRelacionados();
            UpdateIngRelacionadosResumenTotalesForm();
            SetHeightAndTopControlsDgvIngRelacionadosResumen();

            // Show/Hide messages
            lblMsg1IngRelacionado.Visible = VarGlobal.TipoRegimenContribuyente.In(new[] { "14 D3", "14 D8" });
            // Regimes "14 D3" and "14 D8" show the first message, "14 A" and "14 G" the second,
            // and any other regime hides both.
            lblMsg2IngRelacionado.Visible = VarGlobal.TipoRegimenContribuyente.In(new[] { "14 A", "14 G" });
        }

        /// <summary>
        /// Turns each loaded record into one grid row. Null amounts and percentages become 0
        /// through GetValueOrDefault. Each year's result column is computed from that year's norma,
        /// giro, renta and percentage.
        /// </summary>
        private void LoadDgvIngRelacionados()
        {
            bool preSave;

            var listaDetalle = GetIngRelacionadoDetalle(out preSave);
            foreach (var item in listaDetalle)
            {
                // The 15 values follow the 15 columns in the order they were added: name, RUT,
                // norma, six amounts, three percentages and three results.
                dgvIngRelacionadoDetalle.Rows.Add(new[] {
                    item.IngRelNomEmp,
                    item.IngRelRutEmp,
                    item.IngRelNorma,
                    Gen.Format(item.IngRelAT1IngGiro.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT1IngRenta.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT2IngGiro.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT2IngRenta.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT3IngGiro.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT3IngRenta.GetValueOrDefault(), "numero", 0),
                    Gen.Format(item.IngRelAT1PorcPar.GetValueOrDefault(), "decimal", 2),
                    Gen.Format(item.IngRelAT2PorcPar.GetValueOrDefault(), "decimal", 2),
                    Gen.Format(item.IngRelAT3PorcPar.GetValueOrDefault(), "decimal", 2),
                    Gen.Format(GetIngresoSumarDgvIngRelacionadosDetalle(item.IngRelNorma, item.IngRelAT1IngGiro.GetValueOrDefault(), item.IngRelAT1IngRenta.GetValueOrDefault(), item.IngRelAT1PorcPar.GetValueOrDefault()), "numero", 0),
                    Gen.Format(GetIngresoSumarDgvIngRelacionadosDetalle(item.IngRelNorma, item.IngRelAT2IngGiro.GetValueOrDefault(), item.IngRelAT2IngRenta.GetValueOrDefault(), item.IngRelAT2PorcPar.GetValueOrDefault()), "numero", 0),
                    Gen.Format(GetIngresoSumarDgvIngRelacionadosDetalle(item.IngRelNorma, item.IngRelAT3IngGiro.GetValueOrDefault(), item.IngRelAT3IngRenta.GetValueOrDefault(), item.IngRelAT3PorcPar.GetValueOrDefault()), "numero", 0)
                    });
            }

            // With no records none of this runs, so the layout and totals stay as they were.
            if (listaDetalle != null && listaDetalle.Count > 0)
            {
                // For rolled-forward records, IngRelATIngreso still holds the earlier year,
                // because the shift does not change it.
                PropMovIngRelacionadosDto = listaDetalle.FirstOrDefault();

                SetHeightAndTopControlsDgvIngRelacionadosDetalle();
                UpdateIngRelacionadosDetalleTotalesForm();
                UpdateIngRelacionadosResumenTotalesForm();

                // preSave is true only for records copied from an earlier year, so those are saved
                // silently right after loading.
                if (preSave) SaveIngRelacionados(false);
            }
        }

        /// <summary>
        /// Reads every stored year for the company, then picks the first match among the current
        /// year, the year before and two years before. preSave is set only when one of the two
        /// earlier years is used. When nothing matches, or nothing is stored, an empty list is
        /// returned.
        /// </summary>
        private List<MovIngRelacionadosDto> GetIngRelacionadoDetalle(out bool preSave)
        {
            preSave = false;

            var listIngDet = new List<MovIngRelacionadosDto>();
            // The RUT is quoted the same way as in the own-income delete.
            var dt = SqlZ.GetAll("ShrT_MovimientosIngresosRelacionados " +
                                 $"WHERE IngPropRutEmp = '{PropIngPropRutEmp?.Replace("'", "''")}'");

            foreach (SqlRow row in dt)
            {
                listIngDet.Add(new MovIngRelacionadosDto
                {
                    IngRelATIngreso = row.GetInt("IngRelATIngreso"),
                    IngRelRutEmp = row.GetStr("IngRelRutEmp"),
                    IngRelNomEmp = row.GetStr("IngRelNomEmp"),
                    IngRelNorma = row.GetStr("IngRelNorma"),
                    IngRelAT1IngGiro = row.GetLng("IngRelAT1IngGiro"),
                    IngRelAT1IngRenta = row.GetLng("IngRelAT1IngRenta"),
                    IngRelAT2IngGiro = row.GetLng("IngRelAT2IngGiro"),
                    IngRelAT2IngRenta = row.GetLng("IngRelAT2IngRenta"),
                    IngRelAT3IngGiro = row.GetLng("IngRelAT3IngGiro"),
                    IngRelAT3IngRenta = row.GetLng("IngRelAT3IngRenta"),
                    IngRelAT1PorcPar = row.GetDec("IngRelAT1PorcPar"),
                    IngRelAT2PorcPar = row.GetDec("IngRelAT2PorcPar"),
                    IngRelAT3PorcPar = row.GetDec("IngRelAT3PorcPar"),
                });
            }

            // With no stored rows at all, the empty list is returned unchanged.
            if (listIngDet.Count > 0)
            {
                // For PropATIngreso 2024, rows for 2024 are taken first, then 2023, then 2022.
                var listIngRelacionadosResultado = listIngDet.Where(o => o.IngRelATIngreso == PropATIngreso).ToList();

                if (listIngRelacionadosResultado != null && listIngRelacionadosResultado.Count > 0)
                    listIngDet = listIngRelacionadosResultado;
                else
                {
                    var listIngRelacionadosAnterior = listIngDet.Where(o => o.IngRelATIngreso == (PropATIngreso - 1)).ToList();
                    if (listIngRelacionadosAnterior != null && listIngRelacionadosAnterior.Count > 0)
                    {
                        // The previous year's AT1 becomes this year's AT2 and its AT2 becomes AT3,
                        // and AT1 starts at 0. For example, Giro of 100 and 50 becomes 0, 100 and
                        // 50. The percentages move with their amounts.
                        foreach (var item in listIngRelacionadosAnterior)
                        {
                            // The assignments run from AT3 down, so AT3 copies AT2 before AT2 is
                            // overwritten; in the other order AT1 would end up in both. AT1PorcPar
                            // is not cleared, so it stays equal to the new AT2PorcPar.
                            item.IngRelAT3IngGiro = item.IngRelAT2IngGiro;
                            item.IngRelAT3IngRenta = item.IngRelAT2IngRenta;
                            item.IngRelAT2IngGiro = item.IngRelAT1IngGiro;
                            item.IngRelAT2IngRenta = item.IngRelAT1IngRenta;
                            item.IngRelAT3PorcPar = item.IngRelAT2PorcPar;
                            item.IngRelAT2PorcPar = item.IngRelAT1PorcPar;
                            item.IngRelAT1IngGiro = 0;
                            item.IngRelAT1IngRenta = 0;
                        }

                        listIngDet = listIngRelacionadosAnterior;
                        preSave = true;
                    }
                    else
                    {
                        var listIngRelacionadosAnterior2 = listIngDet.Where(o => o.IngRelATIngreso == (PropATIngreso - 2)).ToList();
                        if (listIngRelacionadosAnterior2 != null && listIngRelacionadosAnterior2.Count > 0)
                        {
                            // Rows from two years back keep only one amount, with its percentage,
                            // as AT3, and both AT1 and AT2 amounts are cleared.
                            foreach (var item in listIngRelacionadosAnterior2)
                            {
                                // For example, AT1 Giro 100 becomes AT3 Giro 100, with AT1 and AT2
                                // set to 0. AT1PorcPar and AT2PorcPar keep their earlier values.
                                item.IngRelAT3IngGiro = item.IngRelAT1IngGiro;
                                item.IngRelAT3IngRenta = item.IngRelAT1IngRenta;
                                item.IngRelAT3PorcPar = item.IngRelAT1PorcPar;
                                item.IngRelAT2IngGiro = 0;
                                item.IngRelAT2IngRenta = 0;
                                item.IngRelAT1IngGiro = 0;
                                item.IngRelAT1IngRenta = 0;
                            }

                            listIngDet = listIngRelacionadosAnterior2;
                            preSave = true;
                        }
                        else listIngDet = new List<MovIngRelacionadosDto>();
                    }
                }
            }

            return listIngDet;
        }

        /// <summary>
        /// Sums the three result columns over all grid rows, converting each cell with ToLong. The
        /// sums are shown with "N0", which adds the current culture's group separators, so 1234567
        /// shows as 1,234,567 under en-US.
        /// </summary>
        private void UpdateIngRelacionadosDetalleTotalesForm()
        {
            long totGiroAt1 = 0;
            long totGiroAt2 = 0;
            long totGiroAt3 = 0;

            foreach (DataGridViewRow row in dgvIngRelacionadoDetalle.Rows)
            {
                totGiroAt1 += row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelResAt1)].Value.ToLong();
                totGiroAt2 += row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelResAt2)].Value.ToLong();
                totGiroAt3 += row.Cells[GetNCVal(IngRelacionadosDgvColumns.ingRelResAt3)].Value.ToLong();
            }

            lblTotIngSumaAt1.Text = totGiroAt1.ToString("N0");
            lblTotIngSumaAt2.Text = totGiroAt2.ToString("N0");
            lblTotIngSumaAt3.Text = totGiroAt3.ToString("N0");
        }
        #endregion
    }
}
