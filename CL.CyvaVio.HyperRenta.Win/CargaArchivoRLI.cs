/*
 * Imports a semicolon-separated CSV of RLI entries into the current taxpayer's tax base, replacing
 * what was there before. CargarArchivo checks every data row first and gathers all errors. It
 * writes nothing unless the whole file is clean. It then clears the existing items and donations,
 * groups the rows by structure node, and saves them as grid items. The J1 amounts are saved as a
 * single financial total. Rli_14A_14G_Dto turns each row's code into a node id by looking up a
 * structure id that depends on the regime (VarGlobal.TipoRegimenContribuyente). NewErr tags each
 * error with the line counter kept in numLine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Drives one file import from start to finish. The numLine field is shared by the read loop
    /// and NewErr, so both must run on the same instance.
    /// </summary>
    public class CargaArchivoRLI
    {
        int numLine = 0;

        /// <summary>
        /// Returns false when the user declines the warning, when the file fails ValidarArchivo, or
        /// when any row has an error; in each of these cases no data is changed. A cancelled file
        /// dialog falls through to return true.
        /// </summary>
        public bool CargarArchivo()
        {
            using (var opfd = new OpenFileDialog())
            {
                opfd.Multiselect = false;
                opfd.Filter = "Archivos csv | *.csv";
                if (opfd.ShowDialog() == DialogResult.OK)
                {
                    // The confirmation is asked before the file is read, because a successful load
                    // overwrites the existing tax base.
                    const string msg = "Al cargar este archivo, se perderá toda la información ingresada anteriormente en la Base Imponible.\n¿Desea Continuar?";
                    var confirm = MessageBox.Show(msg, @"Advertencia", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                    if (confirm != DialogResult.Yes) return false;

                    // Each row must split into exactly four fields: code, date, description and
                    // amount.
                    var _cols = 4;
                    var f = opfd.FileName;
                    FileInfo infoArc = new FileInfo(f);
                    if (!ValidarArchivo(infoArc)) return false;

                    // The loading indicator opened here is closed on both exits below, through
                    // FormCargando.CancelCargando.
                    Program.FormMenu.ShowCargando();

                    // The rows loaded here are handed to every Rli_14A_14G_Dto so it can map a
                    // structure id to its Eco_Id.
                    var arbolFull = FuncionesDB.SqlRows_ListEstIdToEcoId();
                    var conStr = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
                    var lstErr = new List<ErrorDto>();
                    var lstRLI_14A_14G = new List<Rli_14A_14G_Dto>();
                    // Lines are decoded with the system default encoding. File.ReadLines streams
                    // the file, so the whole file is never held in memory.
                    foreach (var line in File.ReadLines(f, System.Text.Encoding.Default))
                    {
                        // Skips the header line.
                        if (++numLine == 1) continue;

                        // The split does not handle quoting, so a description containing a
                        // semicolon changes the field count and gets reported as a column error.
                        var cols = line.Split(';');
                        if (cols.Length != _cols)
                        {
                            lstErr.Add(NewErr(0, @"La cantidad de columnas deben ser " + _cols));
                            continue;
                        }

                        // A6 is only a placeholder used when the code is invalid. That row has
                        // already produced an error, so it can never be saved.
                        var enum_cod = CodsRLI.A6;
                        var cod = cols[0];
                        // A string passed to Enum.IsDefined is matched case-sensitively against
                        // member names, so "a6" or a numeric value is rejected.
                        if (!Enum.IsDefined(typeof(CodsRLI), cod)) lstErr.Add(NewErr(1, @"El Código """ + cols[0] + @""" no está en el listado"));
                        else
                            enum_cod = (CodsRLI)Enum.Parse(typeof(CodsRLI), cod);

                        // For taxpayer types 7 and 10, D2 rows are dropped without any further
                        // checks. The code check above has still run for them.
                        if (conStr.TipoContrib.IdTipoContrib.In(7, 10) && cod == CodsRLI.D2.ToString()) continue;

                        // In regime "14 G", codes listed in CodsRLI_noAdmitidos14G are dropped in
                        // the same way, before their date, description and amount are checked.
                        if (VarGlobal.TipoRegimenContribuyente == "14 G")
                            if (Enum.IsDefined(typeof(CodsRLI_noAdmitidos14G), cod)) continue;

                        // Only dates in the year 2022 are accepted. An unparseable date leaves fec
                        // null and adds an error.
                        var fec = cols[1].ToDateFromStr();
                        if (fec == null) lstErr.Add(NewErr(2, "La Fecha ingresada no es correcta"));
                        else if (fec.Value.Year != 2022) lstErr.Add(NewErr(2, "El Año ingresado no corresponde"));

                        if (string.IsNullOrWhiteSpace(cols[2])) lstErr.Add(NewErr(3, "Debe ingresar la Descripción"));

                        long mon;
                        // Dots are removed as thousands separators before parsing, so "1.250.000"
                        // becomes 1250000. Zero, negative values and text that is not an integer
                        // are rejected.
                        if (!long.TryParse((cols[3] ?? "").Replace(".", ""), out mon)) lstErr.Add(NewErr(4, "El Monto ingresado no es correcto"));
                        else if (mon <= 0) lstErr.Add(NewErr(4, "El Monto ingresado debe ser mayor a cero"));

                        // A row is a duplicate when an earlier row has the same code, date and
                        // amount. Earlier rows with errors also count, because every row is added
                        // below.
                        if (lstRLI_14A_14G.Find(r => r.Cod == enum_cod && r.Fecha == fec && r.Monto == mon) != null) lstErr.Add(NewErr(0, "Los Campos Código, Fecha y Monto no se pueden repetir"));

                        // The row is added even when it has errors. That is harmless, because any
                        // error stops the import before anything is saved.
                        lstRLI_14A_14G.Add(new Rli_14A_14G_Dto(arbolFull, enum_cod, fec, cols[2], mon));
                    }
                    // All the errors are shown together in a grid, and the method returns before
                    // the deletes below, so the existing data stays as it was.
                    if (lstErr.Count > 0)
                    {
                        Program.FormMenu.FormCargando.CancelCargando();
                        new FrmListaErrorGrilla { ListErrorDto = lstErr }.Mostrar();
                        return false;
                    }

                    // Clears the existing items, the partner allocations, the accumulated node
                    // totals and the donations. This must run before the new items are saved, or
                    // the old and new data would mix.
                    SqlZ.ExcQry("DELETE ShrT_ImputacionSocio", true);
                    SqlZ.ExcQry("DELETE ShrT_ItemValor", true);
                    SqlZ.ExcQry("UPDATE ShrT_EstructuraContrib SET Eco_MonTotAcum = NULL, MontoAgrupado = NULL", true);
                    DonacionBll.EliminarDonaciones();

                    // dep adds up the J1 amounts. CountDup is the 1-based row number (Fila) inside
                    // the current node. idEstPadre is the node whose items are waiting in lstItem.
                    long dep = 0;
                    int CountDup = 0;
                    int idEstPadre = 0;
                    var lstItem = new List<ItemPlantillaDto>();
                    // Sorting by node puts all rows of one node next to each other. This lets the
                    // items be flushed once per node as soon as the node id changes.
                    lstRLI_14A_14G = lstRLI_14A_14G.OrderBy(r => r.IdEstContrib).ToList();
                    foreach (var i in lstRLI_14A_14G)
                    {
                        // Worked example for nodes 40, 40, 55. The first row starts with CountDup
                        // = 1. The second row sets CountDup to 2. The third row flushes both rows'
                        // items for node 40 and starts node 55 again at CountDup = 1.
                        if (idEstPadre == i.IdEstContrib) CountDup++;
                        else
                        {
                            if (lstItem.Count > 0)
                            {
                                ItemBll.GuardarItemsGrilla(lstItem, idEstPadre);
                                lstItem = new List<ItemPlantillaDto>();
                            }
                            CountDup = 1;
                        }

                        // Each group of codes fills a different set of template item ids for the
                        // same row (Fila). In each set, the item marked with ItemPrincipalFrm
                        // carries the row's main amount.
                        if (i.Cod.In(CodsRLI.A6, CodsRLI.A7))
                        {
                            idEstPadre = i.IdEstContrib;
                            // Fecha is null only in rows that also produced an error. This loop is
                            // reached only after an error-free read, so it never sees a null here.
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 7, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 8, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 10, Valor = i.Monto.ToString() });
                            // A6 and A7 also store the amount adjusted by MontoActualizadoIPC,
                            // taken from the date and the amount, plus a fixed "false" value.
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 18, Valor = FuncionesFormulario.MontoActualizadoIPC(i.Fecha, i.Monto).ToString(), ItemPrincipalFrm = true });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 19, Valor = "false" });
                        }
                        else if (i.Cod.In(CodsRLI.B1, CodsRLI.B2, CodsRLI.B3, CodsRLI.B4, CodsRLI.B6, CodsRLI.B7, CodsRLI.B8, CodsRLI.B9, CodsRLI.C1, CodsRLI.C2, CodsRLI.D4))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 20, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 21, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 22, Valor = i.Monto.ToString() });
                            // These B, C and D4 codes also store an adjusted amount in item 23.
                            // The D, E, G to I, K to N and P groups below store only the amount as
                            // entered.
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 23, Valor = FuncionesFormulario.MontoActualizadoIPC(i.Fecha, i.Monto).ToString(), ItemPrincipalFrm = true });
                        }
                        else if (i.Cod.In(CodsRLI.D1, CodsRLI.D2, CodsRLI.E1))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 24, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 25, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 26, Valor = i.Monto.ToString(), ItemPrincipalFrm = true });
                        }
                        else if (i.Cod.In(CodsRLI.G1, CodsRLI.G2, CodsRLI.G3, CodsRLI.G4, CodsRLI.G5, CodsRLI.G6, CodsRLI.H1, CodsRLI.H2, CodsRLI.H3, CodsRLI.H5, CodsRLI.H6, CodsRLI.H7, CodsRLI.H8, CodsRLI.H9, CodsRLI.H10, CodsRLI.H11, CodsRLI.H12, CodsRLI.I1, CodsRLI.I2, CodsRLI.I3, CodsRLI.I4, CodsRLI.I5, CodsRLI.I6, CodsRLI.I7, CodsRLI.I8, CodsRLI.I9, CodsRLI.I10, CodsRLI.I11, CodsRLI.I12, CodsRLI.I13, CodsRLI.I14))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 27, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 28, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 29, Valor = i.Monto.ToString(), ItemPrincipalFrm = true });
                        }
                        else if (i.Cod.In(CodsRLI.J1))
                        {
                            dep += i.Monto;
                            idEstPadre = 0;
                        }
                        else if (i.Cod.In(CodsRLI.K1, CodsRLI.K2, CodsRLI.K3, CodsRLI.L1, CodsRLI.M1))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 30, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 32, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 33, Valor = i.Monto.ToString(), ItemPrincipalFrm = true });
                        }
                        else if (i.Cod.In(CodsRLI.N1, CodsRLI.N2, CodsRLI.N3, CodsRLI.N4, CodsRLI.N5, CodsRLI.N6, CodsRLI.N7, CodsRLI.N8, CodsRLI.N9, CodsRLI.N10, CodsRLI.N11, CodsRLI.N12, CodsRLI.N13))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 34, Valor = i.Fecha.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 35, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 36, Valor = i.Monto.ToString(), ItemPrincipalFrm = true });
                        }
                        else if (i.Cod.In(CodsRLI.P1, CodsRLI.P2, CodsRLI.P3, CodsRLI.P4))
                        {
                            idEstPadre = i.IdEstContrib;
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 50, Valor = i.Desc.ToString() });
                            lstItem.Add(new ItemPlantillaDto { Fila = CountDup, Id = 51, Valor = i.Monto.ToString(), ItemPrincipalFrm = true });
                        }
                    }

                    // Reuses the existing record when there is one, so fields other than
                    // DepFinanciera keep their values. Otherwise a new record is created for this
                    // taxpayer.
                    var d = new DdanDto { IdContrib = Program.Contribuyente.Id };
                    var dtmp = DdanBll.ObtenerDdan(null, Program.Contribuyente.Id);
                    if (dtmp != null) d = dtmp;

                    // Replaces the stored financial total with the sum of this file's J1 amounts.
                    // A file with no J1 rows stores 0.
                    d.DepFinanciera = dep;
                    d = DdanBll.GuardarDdan(d);

                    // Flushes the last node's items, which the loop never reaches because no later
                    // node id comes after them.
                    if (lstItem.Count > 0) ItemBll.GuardarItemsGrilla(lstItem, idEstPadre);

                    var auditoriaDd = new AuditoriaDto
                    {
                        TipoModulo = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoModulo.RLI,
                        TipoFuncionalidad = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoFuncionalidad.RLI_CARGADESDEARCHIVO,
                        TipoAccion = (int)CL.CyvaVio.HyperRenta.Util.DrareNor.ConstantesAuditoria.TipoAccion.Modificar,
                        IdUsuario = Program.UsrConectado.UsrIdUsuario,
                        Usuario = Program.UsrConectado.UsrLogin,
                        NodoDescripcion = null
                    };
                    // The recalculations after the audit entry run in this order: the balance
                    // first, then the donations, then the tree totals.
                    AuditoriaBll.GuardarAuditoria(auditoriaDd);
                    ResBalanceBll.ActualizarResBalance();
                    // The result of a first donation calculation is passed into a second
                    // calculation.
                    DonacionBll.CalculoDonacionesFull(DonacionBll.CalculoDonacionesFull(new DonacionesCalculoDto()));
                    RefreshMontoArbol();

                    Program.FormMenu.FormCargando.CancelCargando();
                    MostrarMensaje("Carga Archivo", "El archivo ha sido cargado correctamente", MessageBoxIcon.Asterisk);
                }
            }
            return true;
        }

        /// <summary>
        /// Redraws the node amounts in the RLI tree only when that form is open. The general update
        /// always runs.
        /// </summary>
        public void RefreshMontoArbol()
        {
            if (Program.FormMenu.FormRli != null)
                Program.FormMenu.FormRli.ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura());
            Automatizacion.ActualizacionGeneral();
        }

        /// <summary>
        /// col is the 0-based index of the field with the error (0 for row-level problems). The
        /// line number comes from numLine when the error is created.
        /// </summary>
        public ErrorDto NewErr(int col, string error)
        {
            return new ErrorDto(col, numLine, error);
        }

        /// <summary>
        /// Rejects empty files and files larger than 62,500,000 bytes. Because MostrarMensaje
        /// returns false, each rejection both shows a message and fails the check.
        /// </summary>
        public bool ValidarArchivo(FileInfo f)
        {
            if (f.Length == 0) return MostrarMensaje("Error Validación", "El archivo seleccionado no contiene filas, por favor seleccione un archivo válido");
            if (f.Length > 62500000) return MostrarMensaje("Error Validación", "El tamaño del archivo (" + f.Length.ToString("N0") + " bytes), supera el máximo permitido");
            return true;
        }

        /// <summary>
        /// Always returns false, so callers can show an error and return in one statement. The
        /// success message ignores this return value.
        /// </summary>
        public bool MostrarMensaje(string tit, string msg, MessageBoxIcon icon = MessageBoxIcon.Warning)
        {
            MessageBox.Show(msg, tit, MessageBoxButtons.OK, icon);
            return false;
        }
    }

    /// <summary>
    /// Holds one parsed CSV row. IdEstContrib is resolved in the constructor from the code and the
    /// current regime, and it is 0 when no node is found.
    /// </summary>
    public class Rli_14A_14G_Dto
    {
        public int IdEstContrib;
        public CodsRLI Cod;
        public DateTime? Fecha;
        public string Desc;
        public long Monto;
        public Rli_14A_14G_Dto(SqlRows sqlRows, CodsRLI c, DateTime? f, string d, long m)
        {
            // Needs VarGlobal.TipoRegimenContribuyente to be set before construction, because the
            // code-to-structure mapping depends on it.
            IdEstContrib = GetEcoIdByEstId(sqlRows, GetIdEstructura(c));
            Cod = c;
            Fecha = f;
            Desc = d;
            Monto = m;
        }

        /// <summary>
        /// Does a linear scan that returns the Eco_Id of the first row with a matching Est_Id, or 0
        /// when no row matches.
        /// </summary>
        public int GetEcoIdByEstId(SqlRows rows, int Est_id)
        {
            foreach (SqlRow r in rows)
                if (r.GetInt("Est_Id") == Est_id)
                    return r.GetInt("Eco_Id");
            return 0;
        }

        /// <summary>
        /// Maps a code to a structure id for regime "14 A" or "14 G". A code missing from the
        /// current regime's switch, or any other regime value, gives 0. For example, B9, D4, K1 and
        /// N1 have no "14 G" entry.
        /// </summary>
        public int GetIdEstructura(CodsRLI cod)
        {
            if (VarGlobal.TipoRegimenContribuyente == "14 A")
                switch (cod)
                {
                    case CodsRLI.A6: return 10;
                    case CodsRLI.A7: return 11;
                    case CodsRLI.B1: return 13;
                    case CodsRLI.B2: return 14;
                    case CodsRLI.B3: return 15;
                    case CodsRLI.B4: return 16;
                    case CodsRLI.B6: return 18;
                    case CodsRLI.B7: return 19;
                    case CodsRLI.B8: return 17;
                    case CodsRLI.B9: return 763;
                    case CodsRLI.C1: return 21;
                    case CodsRLI.C2: return 22;
                    case CodsRLI.D1: return 24;
                    case CodsRLI.D2: return 25;
                    case CodsRLI.D4: return 760;
                    case CodsRLI.E1: return 27;
                    case CodsRLI.G1: return 47;
                    case CodsRLI.G2: return 48;
                    case CodsRLI.G3: return 49;
                    case CodsRLI.G4: return 50;
                    case CodsRLI.G5: return 51;
                    case CodsRLI.G6: return 290;
                    case CodsRLI.H1: return 53;
                    case CodsRLI.H2: return 54;
                    case CodsRLI.H3: return 55;
                    case CodsRLI.H5: return 59;
                    case CodsRLI.H6: return 61;
                    case CodsRLI.H7: return 62;
                    case CodsRLI.H8: return 63;
                    case CodsRLI.H9: return 291;
                    case CodsRLI.H10: return 292;
                    case CodsRLI.H11: return 400;
                    case CodsRLI.H12: return 401;
                    case CodsRLI.I1: return 66;
                    case CodsRLI.I2: return 67;
                    case CodsRLI.I3: return 68;
                    case CodsRLI.I4: return 69;
                    case CodsRLI.I5: return 70;
                    case CodsRLI.I6: return 71;
                    case CodsRLI.I7: return 72;
                    case CodsRLI.I8: return 375;
                    case CodsRLI.I9: return 377;
                    case CodsRLI.I10: return 379;
                    case CodsRLI.I11: return 404;
                    case CodsRLI.I12: return 764;
                    case CodsRLI.I13: return 765;
                    case CodsRLI.I14: return 766;
                    case CodsRLI.K1: return 86;
                    case CodsRLI.K2: return 87;
                    case CodsRLI.K3: return 88;
                    case CodsRLI.L1: return 90;
                    case CodsRLI.M1: return 93;
                    case CodsRLI.N1: return 96;
                    case CodsRLI.N2: return 99;
                    case CodsRLI.N3: return 100;
                    case CodsRLI.N4: return 101;
                    case CodsRLI.N5: return 102;
                    case CodsRLI.N6: return 381;
                    case CodsRLI.N7: return 383;
                    case CodsRLI.N8: return 385;
                    case CodsRLI.N9: return 387;
                    case CodsRLI.N10: return 389;
                    case CodsRLI.N11: return 767;
                    case CodsRLI.N12: return 768;
                    case CodsRLI.N13: return 769;
                    case CodsRLI.P1: return 325;
                    case CodsRLI.P2: return 326;
                    case CodsRLI.P3: return 327;
                    case CodsRLI.P4: return 328;
                }
            // In "14 G", N11 to N13 and I13 map to ids that are not in the same order as the
            // codes. The values have to be taken as they are listed.
            if (VarGlobal.TipoRegimenContribuyente == "14 G")
                switch (cod)
                {
                    case CodsRLI.A6: return 1107;
                    case CodsRLI.A7: return 1108;
                    case CodsRLI.B1: return 1111;
                    case CodsRLI.B2: return 1112;
                    case CodsRLI.B3: return 1113;
                    case CodsRLI.B4: return 1114;
                    case CodsRLI.B6: return 1115;
                    case CodsRLI.B7: return 1116;
                    case CodsRLI.B8: return 1110;
                    case CodsRLI.C1: return 1118;
                    case CodsRLI.C2: return 1119;
                    case CodsRLI.D1: return 1121;
                    case CodsRLI.D2: return 1122;
                    case CodsRLI.E1: return 1124;
                    case CodsRLI.G1: return 1146;
                    case CodsRLI.G2: return 1147;
                    case CodsRLI.G3: return 1148;
                    case CodsRLI.G4: return 1149;
                    case CodsRLI.G5: return 1150;
                    case CodsRLI.H1: return 1152;
                    case CodsRLI.H2: return 1153;
                    case CodsRLI.H3: return 1154;
                    case CodsRLI.H5: return 1155;
                    case CodsRLI.H6: return 1156;
                    case CodsRLI.H7: return 1157;
                    case CodsRLI.H8: return 1158;
                    case CodsRLI.H9: return 1159;
                    case CodsRLI.H10: return 1160;
                    case CodsRLI.H11: return 1161;
                    case CodsRLI.H12: return 1162;
                    case CodsRLI.I1: return 1164;
                    case CodsRLI.I2: return 1165;
                    case CodsRLI.I3: return 1166;
                    case CodsRLI.I4: return 1167;
                    case CodsRLI.I5: return 1168;
                    case CodsRLI.I6: return 1169;
                    case CodsRLI.I7: return 1170;
                    case CodsRLI.I8: return 1171;
                    case CodsRLI.I9: return 1172;
                    case CodsRLI.I10: return 1173;
                    case CodsRLI.I11: return 1175;
                    case CodsRLI.I13: return 1174;
                    case CodsRLI.K2: return 1186;
                    case CodsRLI.K3: return 1187;
                    case CodsRLI.L1: return 1189;
                    case CodsRLI.M1: return 1191;
                    case CodsRLI.N2: return 1198;
                    case CodsRLI.N3: return 1199;
                    case CodsRLI.N4: return 1200;
                    case CodsRLI.N5: return 1201;
                    case CodsRLI.N6: return 1203;
                    case CodsRLI.N7: return 1204;
                    case CodsRLI.N8: return 1205;
                    case CodsRLI.N9: return 1206;
                    case CodsRLI.N10: return 1207;
                    case CodsRLI.N11: return 1194;
                    case CodsRLI.N12: return 1195;
                    case CodsRLI.N13: return 1196;
                    case CodsRLI.P1: return 1213;
                    case CodsRLI.P2: return 1214;
                    case CodsRLI.P3: return 1215;
                    case CodsRLI.P4: return 1216;
                }
            return 0;
        }
    }
}
