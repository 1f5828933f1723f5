/*
 * Edits two lists of dated payment amounts, the obligatory grid and the voluntary grid, each with
 * an adjusted amount derived from a variation factor for its payment date. CargarValores reads
 * both tables, computes the adjusted amounts, fills the grids and recomputes the totals. The
 * cell-edit handlers recompute only the edited row. Saving replaces both tables with the grid
 * contents and writes the combined readjustment into the contributor's structure node. The IVA
 * transfer and the CSV import also overwrite the tables and then reload through CargarValores.
 * ContextoFrm must be set before the form loads.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.UControls;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    public partial class FrmReajustePPM : Form
    {
        #region Atributos
        /// <summary>
        /// Current 1-based line of the CSV being imported. NewErr stamps each error with it, so it
        /// only means something inside the import loop, which resets it to 0.
        /// </summary>
        int numLine;
        /// <summary>
        /// Set by CargarValores. Its FechaFinActividad feeds every variation lookup, so the edit
        /// handlers rely on CargarValores having run first, which Load ensures.
        /// </summary>
        ContribuyenteDto contrib;

        /// <summary>
        /// Load reads GlosaConcepto and btnSave_Click reads NombreNodo, so the caller must assign
        /// this before showing the form.
        /// </summary>
        public ContextoFrmDto ContextoFrm { get; set; }
        #endregion

        #region Constructor
        public FrmReajustePPM()
        {
            InitializeComponent();
        }
        #endregion

        #region Eventos

        #region FrmMain

        /// <summary>
        /// These two years drive the calendar ranges, the default date of new rows, the note text,
        /// the IVA file name and the CSV year check. For example, with AT_1 = 2022 the obligatory
        /// calendar spans 01-01-2022 to 20-01-2023 and the voluntary one 01-01-2022 to 31-12-2022.
        /// </summary>
        int AT = 2023;
        int AT_1 = 2022;

        private void FrmReajustePPM_Load(object sender, EventArgs e)
        {
            #region Varios

            // Appends the concept code on a second line of the title.
            label1.Text += "\n (CODIGO " + ContextoFrm.GlosaConcepto + ")";

            #endregion

            #region Grillas

            // The column names FechaPago, Monto and MontoAct are the keys used by the totals, the
            // edit handlers and save. Rows are added positionally, so the values passed to
            // Rows.Add must follow this column order.
            dgvObl.Columns.AddRange(
                Gen.DgvCalCol(125, "Fecha Pago", "FechaPago", new DgvCalColTag("01-01-" + AT_1, "20-01-" + AT), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(125, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(125, "Monto Actualizado", "MontoAct", new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true))
            );
            dgvVol.Columns.AddRange(
                Gen.DgvCalCol(125, "Fecha Pago", "FechaPago", new DgvCalColTag("01-01-" + AT_1, "31-12-" + AT_1), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(125, "Monto", "Monto", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(125, "Monto Actualizado", "MontoAct", new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true))
            );

            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvObl);
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvVol);

            #endregion

            label8.Text = "Nota: Por favor ingrese la fecha en que realmente el PPM se entero en arcas fiscales."
                        + "Respecto al PPM Obligatorio de Diciembre del " + AT_1
                        + " que se pago dentro del plazo legal en  Enero del " + AT + " ingreselo con fecha 31.12." + AT_1 + ".";

            // Runs last, because filling the grids needs the columns created above.
            CargarValores();
        }

        private void CargarValores()
        {
            // The contributor is re-read on every reload, so later variation lookups use its
            // current end-of-activity date.
            contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);

            // Carga PPM Obl
            dgvObl.Rows.Clear();
            // fechaPago is stored as text, is parsed with Convert.ToDateTime, and is shown in the
            // grid exactly as stored.
            SqlRows rs = SqlZ.ExcQry("SELECT * FROM ShrT_ReajustesPPM_obl ORDER BY fechaPago");
            foreach (SqlRow row in rs)
            {
                long mon = row.GetLng("monto");

                DateTime fechaP = Convert.ToDateTime(row.GetStr("fechaPago"));

                long monAct;
                // An obligatory payment dated January 2023 keeps its amount. Any other date is
                // multiplied by the single variation value returned for that date and the
                // contributor's end date, then rounded with ToLongAproximado. For example, an
                // amount of 100000 with a value of 1.05 gives 105000.
                if (fechaP.Month == 1 && fechaP.Year == 2023)
                    monAct = mon;
                else
                    monAct = (mon * VariacionBll.ObtenerVariacion(fechaP, contrib.FechaFinActividad).SingleOrDefault().Valor).ToLongAproximado();

                dgvObl.Rows.Add(
                    row.GetStr("fechaPago"),
                    Gen.Format(mon, "numero"),
                    Gen.Format(monAct, "numero")
                );
            }

            // Carga PPM Vol
            dgvVol.Rows.Clear();
            rs = SqlZ.ExcQry("SELECT * FROM ShrT_ReajustesPPM_vol ORDER BY fechaPago");
            foreach (SqlRow row in rs)
            {
                long mon = row.GetLng("monto");

                DateTime fechaP = Convert.ToDateTime(row.GetStr("fechaPago"));
                // Voluntary payments have no January exception, so every row is multiplied by its
                // variation value.
                long monAct = (mon * VariacionBll.ObtenerVariacion(fechaP, contrib.FechaFinActividad).SingleOrDefault().Valor).ToLongAproximado();

                dgvVol.Rows.Add(
                    row.GetStr("fechaPago"),
                    Gen.Format(mon, "numero"),
                    Gen.Format(monAct, "numero")
                );
            }

            // Totals are recomputed from the grid cells just filled, not from the database.
            Actualizar_totales_obl();
            Actualizar_totales_vol();
        }
        #endregion

        #region Botones
        private void btnOblAdd_Click(object sender, EventArgs e)
        {
            // A new row defaults to 1 January of AT_1 with zero amounts, so it adds nothing to the
            // totals until it is edited.
            dgvObl.Rows.Add("01-01-" + AT_1, 0, 0);
        }

        private void btnOblDel_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected. Otherwise the selection is narrowed to that
            // single row so the user sees exactly what the confirmation refers to.
            DataGridViewRow row = dgvObl.GetSelectedRow();
            if (row != null)
            {
                dgvObl.ClearSelection();
                row.Selected = true;
                DialogResult result = MessageBox.Show("Está seguro que desea eliminar la fila seleccionada?", "Advertencia!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result != DialogResult.Yes)
                    return;

                // The row is removed only from the grid. The table changes only when Guardar is
                // pressed.
                dgvObl.Rows.RemoveAt(row.Index);
                Actualizar_totales_obl();
            }
        }

        private void btnVolAdd_Click(object sender, EventArgs e)
        {
            dgvVol.Rows.Add("01-01-" + AT_1, 0, 0);
        }

        private void btnVolDel_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvVol.GetSelectedRow();
            if (row != null)
            {
                dgvVol.ClearSelection();
                row.Selected = true;
                DialogResult result = MessageBox.Show("Está seguro que desea eliminar la fila seleccionada?", "Advertencia!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result != DialogResult.Yes)
                    return;

                dgvVol.Rows.RemoveAt(row.Index);
                Actualizar_totales_vol();
            }
        }

        /// <summary>
        /// Sums both amount columns through Gen.GetNum. The same helper reads the formatted strings
        /// placed by CargarValores and the raw numbers written by the edit handler.
        /// </summary>
        private void Actualizar_totales_obl()
        {
            long mon = 0, monAct = 0;

            foreach (DataGridViewRow row in dgvObl.Rows)
            {
                mon += Gen.GetNum(row.Cells["Monto"].Value);
                monAct += Gen.GetNum(row.Cells["MontoAct"].Value);
            }

            txtOblMonTot.Text = Gen.Format(mon, "numero");
            txtOblMonTotAct.Text = Gen.Format(monAct, "numero");
            // The readjustment is the adjusted total minus the nominal total, floored at zero. For
            // example, 312000 and 300000 give 12000, while a lower adjusted total shows 0.
            txtOblRea.Text = Gen.Format(Math.Max(0, Gen.GetNum(monAct) - Gen.GetNum(mon)), "numero");
        }

        private void Actualizar_totales_vol()
        {
            long mon = 0, monAct = 0;

            foreach (DataGridViewRow row in dgvVol.Rows)
            {
                mon += Gen.GetNum(row.Cells["Monto"].Value);
                monAct += Gen.GetNum(row.Cells["MontoAct"].Value);
            }

            txtVolMonTot.Text = Gen.Format(mon, "numero");
            txtVolMonTotAct.Text = Gen.Format(monAct, "numero");
            txtVolRea.Text = Gen.Format(Math.Max(0, Gen.GetNum(monAct) - Gen.GetNum(mon)), "numero");
        }

        /// <summary>
        /// The steps run in this order: confirm, close the active RLI forms, rewrite both tables
        /// from the grids, store the combined readjustment in the structure node, audit the save,
        /// then refresh the RLI amount.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result != DialogResult.Yes)
                    return;

                // If the active forms are not closed, the save stops before any database change.
                bool frmRLIClosed = Program.FormMenu.CierraFormularioActivos(Program.FormMenu.FormRli);
                if (!frmRLIClosed) return;

                // Guarda PPM Obl
                SqlZ.ExcQry("DELETE FROM ShrT_ReajustesPPM_obl");
                // The table was just emptied, so after this loop it mirrors the grid exactly. Each
                // row's two parameters are added immediately before its Insert.
                foreach (DataGridViewRow row in dgvObl.Rows)
                {
                    string fecha = row.Cells["FechaPago"].Value.ToString();

                    // Only the first ten characters are stored, for example 20-02-2022 taken from
                    // a longer date-time string.
                    SqlZ.AddPar("fechaPago", fecha.Substring(0, 10));
                    SqlZ.AddPar("monto", Gen.GetNum(row.Cells["Monto"].Value));
                    SqlZ.Insert("ShrT_ReajustesPPM_obl");
                }

                // Guarda PPM Vol
                SqlZ.ExcQry("DELETE FROM ShrT_ReajustesPPM_vol");
                foreach (DataGridViewRow row in dgvVol.Rows)
                {
                    string fecha = row.Cells["FechaPago"].Value.ToString();

                    SqlZ.AddPar("fechaPago", fecha.Substring(0, 10));
                    SqlZ.AddPar("monto", Gen.GetNum(row.Cells["Monto"].Value));
                    SqlZ.Insert("ShrT_ReajustesPPM_vol");
                }

                // Looks up the contributor's row for the ReajustePPM node. GetRow(0) expects that
                // row to exist.
                int idEst = DrareNor.Constantes.GetNodo("ReajustePPM");
                int ecoId = SqlZ.ExcQry("SELECT Eco_Id FROM ShrT_EstructuraContrib WHERE Cnt_Id = " + VarGlobal.IdContribuyente + " AND Est_Id = " + idEst).GetRow(0).GetInt("Eco_Id");
                // The value is read back from the two REAJUSTE boxes, so it depends on the totals
                // methods having kept them current. For example, 12000 obligatory plus 3000
                // voluntary stores 15000.
                long monAct = Gen.GetNum(txtOblRea.Text) + Gen.GetNum(txtVolRea.Text);
                SqlZ.ExcQry("UPDATE ShrT_EstructuraContrib SET Eco_MonTotAcum = " + monAct + " WHERE Eco_Id = " + ecoId);

                AuditoriaDto auditoria = new AuditoriaDto()
                {
                    TipoModulo = 1,
                    TipoFuncionalidad = 65,
                    TipoAccion = 1, //Guardar
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = ContextoFrm.NombreNodo
                };

                AuditoriaBll.GuardarAuditoria(auditoria);

                // Lets the RLI form show the new accumulated amount for this node.
                Program.FormMenu.FormRli.RefreshMontoNodo(ecoId);

                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                // Domain exceptions pass through unchanged. Any other exception is logged under
                // the WIN policy and rethrown wrapped with the generic error message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        /// <summary>
        /// Imports obligatory payments from the contributor's Access file for AT_1. The path is the
        /// root, then the RUT padded to eight digits, then AVF29 followed by AT_1 minus 2000; with
        /// AT_1 = 2022 the file is AVF2922.mdb.
        /// </summary>
        private void btnTraspasoPPMO_IVA_Click(object sender, EventArgs e)
        {
            string msg = "";
            msg  += "¿Esta seguro que quiere cargar el PPMO ingresado en el código 62 de HR IVA durante los meses del año " + AT_1 + "?\n";
            msg  += "Si la respuesta es SI, se asumirá que se pagó en arcas fiscales dentro del plazo legal.";

            DialogResult result = MessageBox.Show(msg, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                int anioTrab  = (AT_1) - 2000;
                string dirCnt = VarGlobal.PathDirTrabajoContribRaiz + "\\" + VarGlobal.RutContribuyente.ToString().PadLeft(8, '0');
                string ivaDir = dirCnt + "\\AVF29" + anioTrab + ".mdb";

                try
                {
                    // Probes the January table first. Any exception means there is nothing to
                    // transfer, and the method returns before the existing rows are deleted.
                    MaIvaDal.ConexionIva(ivaDir, "F29_01", "ndc62");
                }
                catch (Exception)
                {
                    MessageBox.Show("No existen datos en HR IVA para traspasar", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                SqlZ.ExcQry("DELETE FROM ShrT_ReajustesPPM_obl");
                // Reads field ndc62 from tables F29_01 through F29_12, one inserted row per month.
                // A null amount is passed through as null.
                for (int i = 1; i <= 12; i++)
                {
                    long? monto = MaIvaDal.ConexionIva(ivaDir, "F29_" + i.ToString("D2"), "ndc62"); ;

                    // Month i is dated the 20th of the following month, so i = 3 gives 20-04-2022.
                    // December is dated 31-12 instead, since the following month would be 13.
                    string fechaP = "20-" + (i + 1).ToString("D2") + "-" + AT_1; if (i == 12) fechaP = "31-12-" + AT_1;
                    SqlZ.AddPar("fechaPago", fechaP);
                    SqlZ.AddPar("monto", monto);
                    SqlZ.Insert("ShrT_ReajustesPPM_obl");
                }

                // Reloading recomputes the adjusted amounts and totals. The voluntary table is
                // left untouched.
                CargarValores();
                MessageBox.Show("Valores obtenidos correctamente", "Datos obtenidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Cargar PPM desde Archivo
        /// <summary>
        /// Each CSV line after the header holds four ';'-separated columns: obligatory date,
        /// obligatory amount, voluntary date and voluntary amount. All errors are collected first,
        /// and any error aborts the import before the tables are touched.
        /// </summary>
        private void btnCargarPPM_Archivo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Archivos csv|*.csv";
                DialogResult result = ofd.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // Resets the shared counter so NewErr reports line numbers for this file.
                    numLine = 0;
                    int cantCol_Caratula = 4;

                    string name_Caratula = ofd.FileName;

                    List<ErrorDto> lstError = new List<ErrorDto>();

                    if (!ValidarArchivo(new FileInfo(name_Caratula))) return;

                    List<PPM> lstPpmObl = new List<PPM>();
                    List<PPM> lstPpmVol = new List<PPM>();
                    foreach (string line in File.ReadLines(name_Caratula, Encoding.Default))
                    {
                        numLine++;
                        // Skips the header line.
                        if (numLine == 1) continue;

                        string[] arrCol = line.Split(new Char[] { ';' });
                        if (arrCol.Length != cantCol_Caratula)
                        {
                            // A line with the wrong column count is reported with column 0 and its
                            // values are skipped.
                            lstError.Add(NewErr(0, "La cantidad de columnas deben ser " + cantCol_Caratula));
                            continue;
                        }

                        // When the date does not parse, the whole pair is ignored, so a line may
                        // carry only a voluntary payment or only an obligatory one.
                        DateTime? fechaObl = arrCol[0].ToDateFromStr();
                        if (fechaObl != null)
                        {
                            if (fechaObl.Value.Year != AT_1)
                                lstError.Add(NewErr(1, "El Año ingresado en PPMO no corresponde"));

                            long? monObl = arrCol[1].ToLongN();
                            if (monObl == null)
                                lstError.Add(NewErr(2, "El Monto ingresado en PPMO no es correcto"));
                            else
                                if (!(monObl > 0))
                                lstError.Add(NewErr(2, "El Monto ingresado en PPMO debe ser positivo"));

                            // Invalid entries are still collected, but any recorded error stops
                            // the import before these lists are inserted.
                            lstPpmObl.Add(new PPM { fecha = fechaObl, monto = monObl });
                        }

                        DateTime? fechaVol = arrCol[2].ToDateFromStr();
                        if (fechaVol != null)
                        {
                            if (fechaVol.Value.Year != AT_1)
                                lstError.Add(NewErr(3, "El Año ingresado en PPMV no corresponde"));

                            long? monVol = arrCol[3].ToLongN();
                            if (monVol == null)
                                lstError.Add(NewErr(4, "El Monto ingresado en PPMV no es correcto"));
                            else
                                if (!(monVol > 0))
                                lstError.Add(NewErr(4, "El Monto ingresado en PPMV debe ser positivo"));

                            lstPpmVol.Add(new PPM { fecha = fechaVol, monto = monVol });
                        }
                    }

                    // Errors are shown in a grid and nothing is written.
                    if (lstError.Count > 0) { new FrmListaErrorGrilla() { ListErrorDto = lstError }.Mostrar(); return; }

                    Program.FormMenu.ShowCargando();

                    // Both tables are cleared, even when the file only has entries of one kind.
                    SqlZ.ExcQry("DELETE FROM ShrT_ReajustesPPM_obl");
                    SqlZ.ExcQry("DELETE FROM ShrT_ReajustesPPM_vol");
                    foreach (PPM ppm in lstPpmObl)
                    {
                        SqlZ.AddPar("fechaPago", ppm.fecha.ToDateStr());
                        SqlZ.AddPar("monto", ppm.monto);
                        SqlZ.Insert("ShrT_ReajustesPPM_obl");
                    }

                    foreach (PPM ppm in lstPpmVol)
                    {
                        SqlZ.AddPar("fechaPago", ppm.fecha.ToDateStr());
                        SqlZ.AddPar("monto", ppm.monto);
                        SqlZ.Insert("ShrT_ReajustesPPM_vol");
                    }

                    // Reloads from the tables just written, so the grids show the stored dates and
                    // recomputed adjusted amounts.
                    CargarValores();

                    Program.FormMenu.FormCargando.CancelCargando();
                    MostrarMensaje("Carga Archivo", "El archivo ha sido cargado correctamente", MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Uses the current value of numLine as the line number, so it must be called while that
        /// line is being processed.
        /// </summary>
        public ErrorDto NewErr(int col, string error)
        {
            return new ErrorDto(col, numLine, error);
        }

        /// <summary>
        /// Rejects empty files and files over 62,500,000 bytes, returning the false that
        /// MostrarMensaje produces.
        /// </summary>
        public bool ValidarArchivo(FileInfo f)
        {
            if (f.Length == 0) return MostrarMensaje("Error Validación", "El archivo seleccionado no contiene filas, por favor seleccione un archivo válido");
            else if (f.Length > 62500000) return MostrarMensaje("Error Validación", "El tamaño del archivo (" + f.Length.ToString("N0") + " bytes), supera el máximo permitido");
            else return true;
        }

        /// <summary>
        /// Always returns false, so callers can write return MostrarMensaje(...) as a failure
        /// result.
        /// </summary>
        public bool MostrarMensaje(string tit, string msg, MessageBoxIcon icon = MessageBoxIcon.Warning)
        {
            MessageBox.Show(msg, tit, MessageBoxButtons.OK, icon);
            return false;
        }
        #endregion

        #region Grillas
        /// <summary>
        /// Recomputes MontoAct for the selected row, not for e.RowIndex, using the same January
        /// 2023 exception as CargarValores. The result is stored as a raw number and the totals are
        /// refreshed.
        /// </summary>
        private void dgvObl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dgvObl.GetSelectedRow();
            if (row != null)
            {
                long mon = Gen.GetNum(row.Cells["Monto"].Value);

                DateTime fechaP = Convert.ToDateTime(row.Cells["FechaPago"].Value);

                long monAct;
                if (fechaP.Month == 1 && fechaP.Year == 2023)
                    monAct = mon;
                else
                    monAct = (mon * VariacionBll.ObtenerVariacion(fechaP, contrib.FechaFinActividad).SingleOrDefault().Valor).ToLongAproximado();

                row.Cells["MontoAct"].Value = monAct;

                Actualizar_totales_obl();
            }

        }

        /// <summary>
        /// Same as the obligatory handler but without the January exception, so every amount is
        /// multiplied by its variation value.
        /// </summary>
        private void dgvVol_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dgvVol.GetSelectedRow();
            if (row != null)
            {
                long mon = Gen.GetNum(row.Cells["Monto"].Value);

                DateTime fechaP = Convert.ToDateTime(row.Cells["FechaPago"].Value);
                long monAct = (mon * VariacionBll.ObtenerVariacion(fechaP, contrib.FechaFinActividad).SingleOrDefault().Valor).ToLongAproximado();

                row.Cells["MontoAct"].Value = monAct;

                Actualizar_totales_vol();
            }
        }

        #endregion

        #endregion
    }
}
