/*
 * Imports a semicolon-separated CSV into the simplified CPT detail table once the user accepts
 * that earlier entries will be lost. CargarArchivo checks the file size with ValidarArchivo, then
 * parses every data row into a CPTSimDto, collecting ErrorDto entries through NewErr. If any row
 * fails, the error grid is shown and nothing is written. Otherwise each row with method VA
 * replaces the stored rows of the origin type tied to its item, with tiposEliminados limiting each
 * delete to once per import. CPT is recalculated before and after the writes, and an audit record
 * is saved.
 */
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Win.Formulario;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    public class CargaArchivoCPTSimp
    {
        private int numLine = 0;
        /// <summary>
        /// Origin types already deleted during the current import. It is cleared before the write
        /// loop and filled by EliminarCPTDetalle.
        /// </summary>
        private HashSet<int> tiposEliminados = new HashSet<int>();
        /// <summary>
        /// Returns false when the user declines, the file is rejected or any row has an error. It
        /// returns true otherwise, including when the file dialog is closed without a choice.
        /// </summary>
        public bool CargarArchivo()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = false;
                dialog.Filter = "Archivos csv | *.csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string message = "Al cargar este archivo, se perderá toda la información ingresada en CPT Simplificado." 
                        + "\n¿Desea Continuar?";
                    DialogResult result = MessageBox.Show(message, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result != DialogResult.Yes) return false;

                    int nroCol = 5;
                    string filePath = dialog.FileName;
                    FileInfo f = new FileInfo(filePath);
                    if (!ValidarArchivo(f)) return false;
                    List<ErrorDto> lsErrors = new List<ErrorDto>();
                    var lstDto = new List<CPTSimDto>();
                    foreach (string line in File.ReadLines(filePath, System.Text.Encoding.Default))
                    {
                        numLine++;
                        if (numLine == 1) continue;

                        string[] cells = line.Split(';');
                        // A row with the wrong cell count gets this one error and skips its other
                        // checks.
                        if (cells.Length != nroCol) { lsErrors.Add(NewErr(0, "La cantidad de columnas deben ser " + nroCol)); continue; }

                        // Enum.IsDefined matches exact member names, so "va" is rejected. The VA
                        // and AC defaults only fill rows that already carry an error.
                        Metodos met = Metodos.VA;
                        var metStr = cells[0];
                        if (!Enum.IsDefined(typeof(Metodos), metStr)) lsErrors.Add(NewErr(1, "El Método \"" + cells[0] + "\" no está en el listado"));
                        else met = (Metodos)Enum.Parse(typeof(Metodos), metStr);

                        Items itm = Items.AC;
                        var itmStr = cells[1];
                        if (!Enum.IsDefined(typeof(Items), itmStr)) lsErrors.Add(NewErr(1, "El Item \"" + cells[1] + "\" no está en el listado"));
                        else itm = (Items)Enum.Parse(typeof(Items), itmStr);

                        // The exact pattern needs two-digit day and month: 05/03/2022 parses and
                        // 5/3/2022 does not. Only dates in 2022 pass the next check.
                        if (!DateTime.TryParseExact(cells[2], "dd/MM/yyyy", null, DateTimeStyles.None, out DateTime fecha))
                            lsErrors.Add(NewErr(2, "La Fecha ingresada no es correcta"));
                        else
                        {
                            if (fecha.Year != 2022) lsErrors.Add(NewErr(2, "El Año ingresado no corresponde"));
                        }
                                               
                        if (string.IsNullOrWhiteSpace(cells[3])) lsErrors.Add(NewErr(3, "Debe ingresar la Descripción"));

                        // Dots are stripped as thousands separators, so "1.234.567" becomes
                        // 1234567. Text that is empty, not numeric or too large for Int64 fails,
                        // and so does any amount of zero or less.
                        if (!Int64.TryParse((cells[4] ?? "").Replace(".", ""), out var monto)) lsErrors.Add(NewErr(4, "El Monto ingresado no es correcto"));
                        else if (monto <= 0) lsErrors.Add(NewErr(4, "El Monto ingresado debe ser mayor a cero"));

                        // Rows with errors are still added, because the whole list is dropped when
                        // lsErrors is not empty.
                        lstDto.Add(new CPTSimDto(met, itm, fecha, cells[3], monto));
                    }

                    if (lsErrors.Count > 0)
                    {
                        new FrmListaErrorGrilla { ListErrorDto = lsErrors }.Mostrar();
                        return false;
                    }

                    Program.FormMenu.ShowCargando();
                    Program.FormMenu.CalculoCPT();

                    tiposEliminados.Clear();
                    foreach (var r in lstDto)
                    {
                        // Rows with a method other than VA, or an item outside these five cases,
                        // are validated but never stored.
                        if (r.Met == Metodos.VA)
                        {
                            switch (r.Itm)
                            {
                                case Items.AC:
                                    // Each item deletes the stored rows of its origin type once per
                                    // import and then inserts one, so every row of the file is kept.
                                    EliminarCPTDetalle((int)TipoOrigenSimp.CPTInicial);
                                    InsertarCPTDetalle((int)TipoOrigenSimp.CPTInicial, r.Desc, r.Monto, r.Fecha, (int)TipoIngresoCPTSimp.Especial);
                                    break;
                                case Items.DC:
                                    EliminarCPTDetalle((int)TipoOrigenSimp.DepreciacionAGregarse);
                                    InsertarCPTDetalle((int)TipoOrigenSimp.DepreciacionAGregarse, r.Desc, r.Monto, r.Fecha, (int)TipoIngresoCPTSimp.Especial);
                                    break;
                                // OAA and OAD clear two origin types but insert only under the
                                // second, so the first type is left with no rows.
                                case Items.OAA:
                                    EliminarCPTDetalle((int)TipoOrigenSimp.IngresosProvenientesCapitalCongelado);
                                    EliminarCPTDetalle((int)TipoOrigenSimp.ReajusteCapitalPropio);
                                    InsertarCPTDetalle((int)TipoOrigenSimp.ReajusteCapitalPropio, r.Desc, r.Monto, r.Fecha, (int)TipoIngresoCPTSimp.Manual);
                                    break;
                                case Items.OAD:
                                    EliminarCPTDetalle((int)TipoOrigenSimp.RetirosDevoCapNomAreajusManualCap);
                                    EliminarCPTDetalle((int)TipoOrigenSimp.ReajusteCapPropio);
                                    InsertarCPTDetalle((int)TipoOrigenSimp.ReajusteCapPropio, r.Desc, r.Monto, r.Fecha, (int)TipoIngresoCPTSimp.Manual);
                                    break;
                                case Items.CAP:
                                    EliminarCPTDetalle((int)TipoOrigenSimp.CPTPromedio);
                                    InsertarCPTDetalle((int)TipoOrigenSimp.CPTPromedio, r.Desc, r.Monto, r.Fecha, (int)TipoIngresoCPTSimp.Especial);
                                    break;
                            }
                        }
                    }
                    Program.FormMenu.CalculoCPT();

                    AuditoriaDto auditoriaObj = new AuditoriaDto
                    {
                        TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI,
                        TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.CARGA_CPT_DESDEARCHIVOCONTA,
                        TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar,
                        IdUsuario = Program.UsrConectado.UsrIdUsuario,
                        Usuario = Program.UsrConectado.UsrLogin,
                        NodoDescripcion = null
                    };
                    AuditoriaBll.GuardarAuditoria(auditoriaObj);
                    Program.FormMenu.FormCargando.CancelCargando();
                    MostrarMensaje("Carga Archivo", "El archivo ha sido cargado correctamente", MessageBoxIcon.Information);
                }
            }
            return true;
        }
        /// <summary>
        /// Only the first call for a type runs the DELETE. HashSet.Add returns false for a type
        /// already seen, so two AC rows give one delete and two inserts.
        /// </summary>
        void EliminarCPTDetalle(int tipo)
        {
            if (!tiposEliminados.Add(tipo)) return;
            SqlZ.ExcQry("DELETE ShrT_CPTSimpliDetalle WHERE CSD_TipoOrigen = " + tipo, true);
        }
        /// <summary>
        /// CSD_ORDEN is always 0, and CSD_AÑO comes from fecha, so it matches the year in
        /// CSD_FECHA.
        /// </summary>
        void InsertarCPTDetalle(int tipo, string desc, long monto, DateTime fecha, int tipoIngreso)
        {
            SqlZ.AddPar("CSD_TipoOrigen", tipo);
            SqlZ.AddPar("CSD_NOMBRE", desc);
            SqlZ.AddPar("CSD_AÑO", fecha.Year);
            SqlZ.AddPar("CSD_MONTO", monto);
            SqlZ.AddPar("CSD_ORDEN", 0);
            SqlZ.AddPar("CDT_TIPOINGRESO", tipoIngreso);
            SqlZ.AddPar("CSD_FECHA", fecha);
            SqlZ.Insert("ShrT_CPTSimpliDetalle");
        }
        /// <summary>
        /// Refreshes the amounts in the RLI tree only when that form is open, then runs the general
        /// update in every case.
        /// </summary>
        public void RefreshMontoArbol()
        {
            if (Program.FormMenu.FormRli != null)
                Program.FormMenu.FormRli.ucTreeViewMenu1.RefreshMontoArbol(DrareNor.Constantes.GetTipoEstructura(""));
            Funciones.Automatizacion.ActualizacionGeneral();
        }
        public ErrorDto NewErr(int col, string error)
        {
            return new ErrorDto(col, numLine, error);
        }
        /// <summary>
        /// Rejects a zero-byte file and any file over 62,500,000 bytes. A file holding only a
        /// header line is not empty and passes.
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
        /// <summary>
        /// Maps 251 to 255 onto 258 to 262, each seven higher; for example, 253 gives 260. Any
        /// other id gives 0.
        /// </summary>
        public int GetIdNodoMirrorInvertido(int id)
        {
            switch (id)
            {
                case 251: return 258;
                case 252: return 259;
                case 253: return 260;
                case 254: return 261;
                case 255: return 262;
                default:  return 0;
            }
        }
    }
    public class CPTSimDto
    {
        public Metodos Met;
        public Items Itm;
        public DateTime Fecha;
        public string Desc;
        public Int64 Monto;
        /// <summary>
        /// These use the default ToString, so FechaStr follows the current culture and includes the
        /// time.
        /// </summary>
        public string FechaStr => Fecha.ToString();
        public string DescStr => Desc.ToString();
        public string MontoStr => Monto.ToString();
        public CPTSimDto(Metodos met, Items itm, DateTime f, string d, Int64 m)
        {
            Met = met;
            Itm = itm;
            Fecha = f;
            Desc = d;
            Monto = m;
        }
    }
}
