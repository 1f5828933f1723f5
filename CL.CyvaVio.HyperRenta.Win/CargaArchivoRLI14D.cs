/*
 * Replaces the stored Base Imponible values with rows read from a semicolon-separated CSV, once
 * the user accepts that earlier data will be lost. CargarArchivo validates the file and reads two
 * lookup sets from the database once. It then parses each data row into an Rli14DDto, whose
 * constructor turns the code into an Eco_Id using the contributor regime and the Est_Id rows. If
 * any row fails, the loading screen is closed and the errors are listed. Otherwise every
 * ShrT_ItemValor row is deleted, accumulated amounts are cleared, and each row is saved as three
 * grid items under its Eco_Id and under a mirror id when one exists; an audit record and a tree
 * refresh follow.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Win.Formulario;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Follows the same steps as the CPT import, but with four columns, a single code instead of
    /// method and item, a duplicate check and grid items in place of detail rows.
    /// </summary>
    public class CargaArchivoRLI14D
    {
        int numLine = 0;
        /// <summary>
        /// Returns false when the user declines, the file is rejected or any row fails. It returns
        /// true otherwise, including when no file is chosen. Until every row has passed, the
        /// database is only read.
        /// </summary>
        public bool CargarArchivo()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = false;
                dialog.Filter = "Archivos csv | *.csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string message = "Al cargar este archivo, se perderá toda la información ingresada anteriormente en la Base Imponible." + "\n¿Desea Continuar?";
                    DialogResult result = MessageBox.Show(message, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result != DialogResult.Yes) return false;

                    // Each data row must hold exactly four cells: code without its C prefix, date,
                    // description and amount.
                    int nroCol = 4;
                    string filePath = dialog.FileName;
                    FileInfo f = new FileInfo(filePath);
                    if (!ValidarArchivo(f)) return false;

                    // The loading screen is shown before validation, and the error path hides it
                    // before listing the errors.
                    Program.FormMenu.ShowCargando();
                    // Both lookups are read once per import. rows pairs Est_Id with Eco_Id for
                    // every DTO constructor, and the mirror list is searched for every saved row.
                    var rows = FuncionesDB.SqlRows_ListEstIdToEcoId();
                    var eco_id_mirror_invertido = FuncionesDB.SqlRows_ListEcoIdMirrorInvertido();
                    List<ErrorDto> lsErrors = new List<ErrorDto>();
                    var lstDto = new List<Rli14DDto>();
                    foreach (string line in File.ReadLines(filePath, System.Text.Encoding.Default))
                    {
                        numLine++;
                        if (numLine == 1) continue;
                        string[] cells = line.Split(';');
                        // A row with the wrong cell count gets this one error and skips its other
                        // checks and the duplicate test.
                        if (cells.Length != nroCol) { lsErrors.Add(NewErr(0, "La cantidad de columnas deben ser " + nroCol)); continue; }

                        CodsFw cod = CodsFw.C400;
                        // The cell gets a C prefix to match the member names, so "400" is checked
                        // as C400. An unknown code is reported and cod keeps the C400 default; the
                        // error then discards the import.
                        var codStr = "C" + cells[0];
                        if (!Enum.IsDefined(typeof(CodsFw), codStr)) lsErrors.Add(NewErr(1, "El Código \"" + cells[0] + "\" no está en el listado"));
                        else cod = (CodsFw)Enum.Parse(typeof(CodsFw), codStr);
                        // A code named in CodsFwNoAdmitidos ends the row here. It is not added to
                        // lstDto and skips the date, description, amount and duplicate checks,
                        // though an unknown-code error already recorded for it stays.
                        if (Enum.IsDefined(typeof(CodsFwNoAdmitidos), codStr)) continue;

                        // ToDateFromStr gives null for text it cannot read, which becomes an
                        // error. A readable date outside 2022 is rejected as well.
                        var fec = cells[1].ToDateFromStr();
                        if (fec == null) lsErrors.Add(NewErr(2, "La Fecha ingresada no es correcta"));
                        else
                        {
                            if (fec.Value.Year != 2022) lsErrors.Add(NewErr(2, "El Año ingresado no corresponde"));
                        }

                        if (string.IsNullOrWhiteSpace(cells[2])) lsErrors.Add(NewErr(3, "Debe ingresar la Descripción"));

                        Int64 mon;
                        // Dots are stripped as thousands separators, so "1.000" parses as 1000.
                        // When parsing fails, mon is 0, which the duplicate test below still
                        // compares.
                        if (!Int64.TryParse((cells[3] ?? "").Replace(".", ""), out mon)) lsErrors.Add(NewErr(4, "El Monto ingresado no es correcto"));
                        else if (mon <= 0) lsErrors.Add(NewErr(4, "El Monto ingresado debe ser mayor a cero"));

                        // Code, date and amount must not match any earlier row; the description
                        // plays no part. For example, "400;…;Ventas;1.000" followed by
                        // "400;…;Otros;1.000" with the same date fails on the second row. The
                        // search runs before the add, so a row is never compared with itself.
                        if (lstDto.Find(r => r.Cod == cod && r.Fecha == fec && r.Monto == mon) != null) lsErrors.Add(NewErr(0, "Los Campos Código, Fecha y Monto no se pueden repetir"));
                        // The constructor resolves IdEstContrib right away from rows and the
                        // current regime. A code with no mapping gives 0.
                        lstDto.Add(new Rli14DDto(rows, cod, fec, cells[2], mon));
                    }

                    if (lsErrors.Count > 0)
                    {
                        Program.FormMenu.FormCargando.CancelCargando();
                        new FrmListaErrorGrilla { ListErrorDto = lsErrors }.Mostrar();
                        return false;
                    }

                    // Every ShrT_ItemValor row is deleted, not only those for codes in the file.
                    // The accumulated and grouped amounts of every structure row are set to NULL
                    // before any new value is saved.
                    SqlZ.ExcQry("DELETE ShrT_ItemValor", true);
                    SqlZ.ExcQry("UPDATE ShrT_EstructuraContrib SET Eco_MonTotAcum = NULL, MontoAgrupado = NULL", true);
                    foreach (var r in lstDto)
                    {
                        // Each row becomes three grid items: 27 holds the date text, 28 the
                        // description and 29 the amount text. Item 29 is the only one passed with
                        // true.
                        var lst = new List<ItemPlantillaDto>();
                        lst.Add(new ItemPlantillaDto(27, r.FechaStr));
                        lst.Add(new ItemPlantillaDto(28, r.Desc));
                        lst.Add(new ItemPlantillaDto(29, r.MontoStr, true));
                        ItemBll.GuardarItemsGrilla(lst, r.IdEstContrib);

                        // GetEcoIdMirrorInvertido returns 0 when the Eco_Id has no mirror in the
                        // list. Otherwise the same three items are saved again under that second
                        // id.
                        int agr = FuncionesDB.GetEcoIdMirrorInvertido(r.IdEstContrib, eco_id_mirror_invertido);
                        if (agr != 0)
                            ItemBll.GuardarItemsGrilla(new List<ItemPlantillaDto> { new ItemPlantillaDto(27, r.FechaStr), new ItemPlantillaDto(28, r.Desc), new ItemPlantillaDto(29, r.MontoStr, true) }, agr);
                    }
                    // The audit record is written only after every row has been saved, and it is
                    // marked with the CARGA_BI_DESDEARCHIVOCONTA functionality.
                    AuditoriaDto auditoriaObj = new AuditoriaDto
                    {
                        TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI,
                        TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.CARGA_BI_DESDEARCHIVOCONTA,
                        TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar,
                        IdUsuario = Program.UsrConectado.UsrIdUsuario,
                        Usuario = Program.UsrConectado.UsrLogin,
                        NodoDescripcion = null
                    };
                    AuditoriaBll.GuardarAuditoria(auditoriaObj);
                    // The tree is refreshed before the loading screen closes and before the
                    // success message appears.
                    RefreshMontoArbol();
                    Program.FormMenu.FormCargando.CancelCargando();
                    MostrarMensaje("Carga Archivo", "El archivo ha sido cargado correctamente", MessageBoxIcon.Asterisk);
                }
            }
            return true;
        }
        /// <summary>
        /// Refreshes the amount tree of the RLI form only when that form is open, then runs the
        /// general update in every case.
        /// </summary>
        public void RefreshMontoArbol()
        {
            if (Program.FormMenu.FormRli != null)
                Program.FormMenu.FormRli.ucTreeViewMenu1.RefreshMontoArbol(DrareNor.Constantes.GetTipoEstructura(""));
            Funciones.Automatizacion.ActualizacionGeneral();
        }
        /// <summary>
        /// Builds an error for the given column at the line held in numLine, so it must be called
        /// while that line is being processed.
        /// </summary>
        public ErrorDto NewErr(int col, string error)
        {
            return new ErrorDto(col, numLine, error);
        }
        /// <summary>
        /// Rejects a zero-byte file and any file over 62,500,000 bytes, showing the size with group
        /// separators. A file holding only a header line passes.
        /// </summary>
        public bool ValidarArchivo(FileInfo f)
        {
            if (f.Length == 0) return MostrarMensaje("Error Validación", "El archivo seleccionado no contiene filas, por favor seleccione un archivo válido", MessageBoxIcon.Warning);
            else if (f.Length > 62500000) return MostrarMensaje("Error Validación", "El tamaño del archivo (" + f.Length.ToString("N0") + " bytes), supera el máximo permitido",
                MessageBoxIcon.Warning);
            else return true;
        }
        /// <summary>
        /// Always returns false, so a failing check can show its warning and return in one
        /// statement.
        /// </summary>
        public bool MostrarMensaje(string tit, string msg, MessageBoxIcon icon = MessageBoxIcon.Warning)
        {
            MessageBox.Show(msg, tit, MessageBoxButtons.OK, icon);
            return false;
        }
    }
    /// <summary>
    /// One validated row of the file. Its string views supply the text of the three grid items
    /// saved by CargarArchivo.
    /// </summary>
    public class Rli14DDto
    {
        public int IdEstContrib;
        public CodsFw Cod;
        public DateTime? Fecha;
        public string Desc;
        public Int64 Monto;
        /// <summary>
        /// Nullable ToString gives an empty string for a missing date and otherwise the
        /// current-culture date and time. MontoStr has no separators, so 1.234.567 in the file is
        /// saved as "1234567".
        /// </summary>
        public string FechaStr => Fecha.ToString();
        public string MontoStr => Monto.ToString();
        public Rli14DDto(SqlRows sqlRows, CodsFw c, DateTime? f, string d, Int64 m)
        {
            // The code first becomes an Est_Id through the regime and then an Eco_Id through the
            // rows. A 0 from the first step is looked up as Est_Id 0.
            IdEstContrib = GetEcoIdByEstId(sqlRows, GetIdEstCodigoFairware(c));
            Cod = c;
            Fecha = f;
            Desc = d;
            Monto = m;
        }
        /// <summary>
        /// Linear search that returns the Eco_Id of the first row whose Est_Id matches, or 0 when
        /// no row matches.
        /// </summary>
        public int GetEcoIdByEstId(SqlRows rows, int Est_id)
        {
            foreach (var r in rows) if (r.GetInt("Est_Id") == Est_id) return r.GetInt("Eco_Id");
            return 0;
        }
        /// <summary>
        /// Maps a code to the EstructuraCodigoWeb value for the contributor regime, which is
        /// compared exactly with "14 D3" and "14 D8"; any other regime gives 0. The two lists
        /// differ: C4300, C8100 and C8300 map only under 14 D8, while the listed C7100 to C7900
        /// codes, C9800, C9900, C10100, C10800, C11500 and C11600 map only under 14 D3.
        /// </summary>
        public int GetIdEstCodigoFairware(CodsFw cod)
        {
            // A code missing from the 14 D3 switch leaves it, fails the 14 D8 test and reaches the
            // final return. For example, C4300 under 14 D3 yields 0.
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                switch (cod)
                {
                    case CodsFw.C400: return (int)EstructuraCodigoWeb.C14D3_C400;
                    case CodsFw.C401: return (int)EstructuraCodigoWeb.C14D3_C401;
                    case CodsFw.C500: return (int)EstructuraCodigoWeb.C14D3_C500;
                    case CodsFw.C700: return (int)EstructuraCodigoWeb.C14D3_C700;
                    case CodsFw.C800: return (int)EstructuraCodigoWeb.C14D3_C800;
                    case CodsFw.C900: return (int)EstructuraCodigoWeb.C14D3_C900;
                    case CodsFw.C1100: return (int)EstructuraCodigoWeb.C14D3_C1100;
                    case CodsFw.C1200: return (int)EstructuraCodigoWeb.C14D3_C1200;
                    case CodsFw.C1300: return (int)EstructuraCodigoWeb.C14D3_C1300;
                    case CodsFw.C1900: return (int)EstructuraCodigoWeb.C14D3_C1900;
                    case CodsFw.C2000: return (int)EstructuraCodigoWeb.C14D3_C2000;
                    case CodsFw.C2100: return (int)EstructuraCodigoWeb.C14D3_C2100;
                    case CodsFw.C2200: return (int)EstructuraCodigoWeb.C14D3_C2200;
                    case CodsFw.C2300: return (int)EstructuraCodigoWeb.C14D3_C2300;
                    case CodsFw.C2400: return (int)EstructuraCodigoWeb.C14D3_C2400;
                    case CodsFw.C2600: return (int)EstructuraCodigoWeb.C14D3_C2600;
                    case CodsFw.C2800: return (int)EstructuraCodigoWeb.C14D3_C2800;
                    case CodsFw.C2900: return (int)EstructuraCodigoWeb.C14D3_C2900;
                    case CodsFw.C3000: return (int)EstructuraCodigoWeb.C14D3_C3000;
                    case CodsFw.C3100: return (int)EstructuraCodigoWeb.C14D3_C3100;
                    case CodsFw.C3300: return (int)EstructuraCodigoWeb.C14D3_C3300;
                    case CodsFw.C3600: return (int)EstructuraCodigoWeb.C14D3_C3600;
                    case CodsFw.C3800: return (int)EstructuraCodigoWeb.C14D3_C3800;
                    case CodsFw.C4100: return (int)EstructuraCodigoWeb.C14D3_C4100;
                    case CodsFw.C4600: return (int)EstructuraCodigoWeb.C14D3_C4600;
                    case CodsFw.C4700: return (int)EstructuraCodigoWeb.C14D3_C4700;
                    case CodsFw.C4800: return (int)EstructuraCodigoWeb.C14D3_C4800;
                    case CodsFw.C5200: return (int)EstructuraCodigoWeb.C14D3_C5200;
                    case CodsFw.C5201: return (int)EstructuraCodigoWeb.C14D3_C5201;
                    case CodsFw.C5500: return (int)EstructuraCodigoWeb.C14D3_C5500;
                    case CodsFw.C5700: return (int)EstructuraCodigoWeb.C14D3_C5700;
                    case CodsFw.C5800: return (int)EstructuraCodigoWeb.C14D3_C5800;
                    case CodsFw.C5900: return (int)EstructuraCodigoWeb.C14D3_C5900;
                    case CodsFw.C6000: return (int)EstructuraCodigoWeb.C14D3_C6000;
                    case CodsFw.C6100: return (int)EstructuraCodigoWeb.C14D3_C6100;
                    case CodsFw.C6200: return (int)EstructuraCodigoWeb.C14D3_C6200;
                    case CodsFw.C6400: return (int)EstructuraCodigoWeb.C14D3_C6400;
                    case CodsFw.C6500: return (int)EstructuraCodigoWeb.C14D3_C6500;
                    case CodsFw.C6600: return (int)EstructuraCodigoWeb.C14D3_C6600;
                    case CodsFw.C6700: return (int)EstructuraCodigoWeb.C14D3_C6700;
                    case CodsFw.C6800: return (int)EstructuraCodigoWeb.C14D3_C6800;
                    case CodsFw.C6900: return (int)EstructuraCodigoWeb.C14D3_C6900;
                    case CodsFw.C7100: return (int)EstructuraCodigoWeb.C14D3_C7100;
                    case CodsFw.C7200: return (int)EstructuraCodigoWeb.C14D3_C7200;
                    case CodsFw.C7400: return (int)EstructuraCodigoWeb.C14D3_C7400;
                    case CodsFw.C7500: return (int)EstructuraCodigoWeb.C14D3_C7500;
                    case CodsFw.C7600: return (int)EstructuraCodigoWeb.C14D3_C7600;
                    case CodsFw.C7700: return (int)EstructuraCodigoWeb.C14D3_C7700;
                    case CodsFw.C7800: return (int)EstructuraCodigoWeb.C14D3_C7800;
                    case CodsFw.C7900: return (int)EstructuraCodigoWeb.C14D3_C7900;
                    case CodsFw.C8600: return (int)EstructuraCodigoWeb.C14D3_C8600;
                    case CodsFw.C8900: return (int)EstructuraCodigoWeb.C14D3_C8900;
                    case CodsFw.C9000: return (int)EstructuraCodigoWeb.C14D3_C9000;
                    case CodsFw.C9100: return (int)EstructuraCodigoWeb.C14D3_C9100;
                    case CodsFw.C9200: return (int)EstructuraCodigoWeb.C14D3_C9200;
                    case CodsFw.C9500: return (int)EstructuraCodigoWeb.C14D3_C9500;
                    case CodsFw.C9600: return (int)EstructuraCodigoWeb.C14D3_C9600;
                    case CodsFw.C9700: return (int)EstructuraCodigoWeb.C14D3_C9700;
                    case CodsFw.C9800: return (int)EstructuraCodigoWeb.C14D3_C9800;
                    case CodsFw.C9900: return (int)EstructuraCodigoWeb.C14D3_C9900;
                    case CodsFw.C10000: return (int)EstructuraCodigoWeb.C14D3_C10000;
                    case CodsFw.C10100: return (int)EstructuraCodigoWeb.C14D3_C10100;
                    case CodsFw.C10400: return (int)EstructuraCodigoWeb.C14D3_C10400;
                    case CodsFw.C10800: return (int)EstructuraCodigoWeb.C14D3_C10800;
                    case CodsFw.C11500: return (int)EstructuraCodigoWeb.C14D3_C11500;
                    case CodsFw.C11600: return (int)EstructuraCodigoWeb.C14D3_C11600;
                }

            // Reached only when the regime is not 14 D3, since every 14 D3 code that matches has
            // already returned.
            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
                switch (cod)
                {
                    case CodsFw.C400: return (int)EstructuraCodigoWeb.C14D8_C400;
                    case CodsFw.C401: return (int)EstructuraCodigoWeb.C14D8_C401;
                    case CodsFw.C500: return (int)EstructuraCodigoWeb.C14D8_C500;
                    case CodsFw.C700: return (int)EstructuraCodigoWeb.C14D8_C700;
                    case CodsFw.C800: return (int)EstructuraCodigoWeb.C14D8_C800;
                    case CodsFw.C900: return (int)EstructuraCodigoWeb.C14D8_C900;
                    case CodsFw.C1100: return (int)EstructuraCodigoWeb.C14D8_C1100;
                    case CodsFw.C1200: return (int)EstructuraCodigoWeb.C14D8_C1200;
                    case CodsFw.C1300: return (int)EstructuraCodigoWeb.C14D8_C1300;
                    case CodsFw.C1900: return (int)EstructuraCodigoWeb.C14D8_C1900;
                    case CodsFw.C2000: return (int)EstructuraCodigoWeb.C14D8_C2000;
                    case CodsFw.C2100: return (int)EstructuraCodigoWeb.C14D8_C2100;
                    case CodsFw.C2200: return (int)EstructuraCodigoWeb.C14D8_C2200;
                    case CodsFw.C2300: return (int)EstructuraCodigoWeb.C14D8_C2300;
                    case CodsFw.C2400: return (int)EstructuraCodigoWeb.C14D8_C2400;
                    case CodsFw.C2600: return (int)EstructuraCodigoWeb.C14D8_C2600;
                    case CodsFw.C2800: return (int)EstructuraCodigoWeb.C14D8_C2800;
                    case CodsFw.C2900: return (int)EstructuraCodigoWeb.C14D8_C2900;
                    case CodsFw.C3000: return (int)EstructuraCodigoWeb.C14D8_C3000;
                    case CodsFw.C3100: return (int)EstructuraCodigoWeb.C14D8_C3100;
                    case CodsFw.C3300: return (int)EstructuraCodigoWeb.C14D8_C3300;
                    case CodsFw.C3600: return (int)EstructuraCodigoWeb.C14D8_C3600;
                    case CodsFw.C3800: return (int)EstructuraCodigoWeb.C14D8_C3800;
                    case CodsFw.C4100: return (int)EstructuraCodigoWeb.C14D8_C4100;
                    case CodsFw.C4300: return (int)EstructuraCodigoWeb.C14D8_C4300;
                    case CodsFw.C4600: return (int)EstructuraCodigoWeb.C14D8_C4600;
                    case CodsFw.C4700: return (int)EstructuraCodigoWeb.C14D8_C4700;
                    case CodsFw.C4800: return (int)EstructuraCodigoWeb.C14D8_C4800;
                    case CodsFw.C5200: return (int)EstructuraCodigoWeb.C14D8_C5200;
                    case CodsFw.C5201: return (int)EstructuraCodigoWeb.C14D8_C5201;
                    case CodsFw.C5500: return (int)EstructuraCodigoWeb.C14D8_C5500;
                    case CodsFw.C5700: return (int)EstructuraCodigoWeb.C14D8_C5700;
                    case CodsFw.C5800: return (int)EstructuraCodigoWeb.C14D8_C5800;
                    case CodsFw.C5900: return (int)EstructuraCodigoWeb.C14D8_C5900;
                    case CodsFw.C6000: return (int)EstructuraCodigoWeb.C14D8_C6000;
                    case CodsFw.C6100: return (int)EstructuraCodigoWeb.C14D8_C6100;
                    case CodsFw.C6200: return (int)EstructuraCodigoWeb.C14D8_C6200;
                    case CodsFw.C6400: return (int)EstructuraCodigoWeb.C14D8_C6400;
                    case CodsFw.C6500: return (int)EstructuraCodigoWeb.C14D8_C6500;
                    case CodsFw.C6600: return (int)EstructuraCodigoWeb.C14D8_C6600;
                    case CodsFw.C6700: return (int)EstructuraCodigoWeb.C14D8_C6700;
                    case CodsFw.C6800: return (int)EstructuraCodigoWeb.C14D8_C6800;
                    case CodsFw.C6900: return (int)EstructuraCodigoWeb.C14D8_C6900;
                    case CodsFw.C8100: return (int)EstructuraCodigoWeb.C14D8_C8100;
                    case CodsFw.C8300: return (int)EstructuraCodigoWeb.C14D8_C8300;
                    case CodsFw.C8600: return (int)EstructuraCodigoWeb.C14D8_C8600;
                    case CodsFw.C8900: return (int)EstructuraCodigoWeb.C14D8_C8900;
                    case CodsFw.C9000: return (int)EstructuraCodigoWeb.C14D8_C9000;
                    case CodsFw.C9100: return (int)EstructuraCodigoWeb.C14D8_C9100;
                    case CodsFw.C9200: return (int)EstructuraCodigoWeb.C14D8_C9200;
                    case CodsFw.C9500: return (int)EstructuraCodigoWeb.C14D8_C9500;
                    case CodsFw.C9600: return (int)EstructuraCodigoWeb.C14D8_C9600;
                    case CodsFw.C9700: return (int)EstructuraCodigoWeb.C14D8_C9700;
                    case CodsFw.C10000: return (int)EstructuraCodigoWeb.C14D8_C10000;
                    case CodsFw.C10400: return (int)EstructuraCodigoWeb.C14D8_C10400;
                }
            // Covers codes missing from the active regime's list and every other regime value.
            return 0;
        }
    }
}
