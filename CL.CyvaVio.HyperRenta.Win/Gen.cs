using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    public static class Gen
    {
        #region COMBOS y LISTAS de Valores Fijos

        /// <summary>
        /// Linear search by ValueStr; returns an empty string when no item matches or the list is
        /// empty.
        /// </summary>
        public static string GetCbbTextByValue(string val, List<ComboBoxItem> lstCbb)
        {
            foreach (ComboBoxItem item in lstCbb) if (item.ValueStr == val) return item.Text;
            return "";
        }

        public static List<ComboBoxItem> LstTipoReorganizacion()
        {
            return new List<ComboBoxItem>
            {
                new ComboBoxItem("fusInc", "Fusión por Incorporación"),
                new ComboBoxItem("fusImp", "Fusión Impropia"),
                new ComboBoxItem("divisi", "División"),
            };
        }

        public static List<ComboBoxItem> LstTerminoGiro()
        {
            return new List<ComboBoxItem>
            {
                new ComboBoxItem(1, "IGC"),
                new ComboBoxItem(2, "IGC Reliquida"),
                new ComboBoxItem(3, "IA"),
                new ComboBoxItem(4, "14A"),
                new ComboBoxItem(5, "14B"),
                new ComboBoxItem(6, "14D3"),
                new ComboBoxItem(7, "14D8"),
            };
        }

        /// <summary>
        /// Return kinds allowed per taxpayer type: 2 and 3 get only IA, 8 gets only 14A, 4-7 and
        /// 9-13 get the four 14 regimes, and any other id falls back to IGC and IGC Reliquida.
        /// </summary>
        public static List<ComboBoxItem> LstTerminoGiroByTipoPersona(int idTipoContrib)
        {
            switch (idTipoContrib)
            {
                case 2:
                case 3:
                    return new List<ComboBoxItem> {
                        new ComboBoxItem(3, "IA"),
                    };
                case 8:
                    return new List<ComboBoxItem> {
                        new ComboBoxItem(4, "14A"),
                    };
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    return new List<ComboBoxItem> {
                        new ComboBoxItem(4, "14A"),
                        new ComboBoxItem(5, "14B"),
                        new ComboBoxItem(6, "14D3"),
                        new ComboBoxItem(7, "14D8"),
                    };
                default:
                    return new List<ComboBoxItem> {
                        new ComboBoxItem(1, "IGC"),
                        new ComboBoxItem(2, "IGC Reliquida"),
                    };
            }
        }

        /// <summary>
        /// Months 1 to 12, with the same number used as value and text.
        /// </summary>
        public static List<ComboBoxItem> LstCbbItemsMeses()
        {
            return new List<ComboBoxItem> {
                    new ComboBoxItem(1, 1), new ComboBoxItem(2, 2), new ComboBoxItem(3, 3), new ComboBoxItem(4, 4), new ComboBoxItem(5, 5), new ComboBoxItem(6, 6),
                    new ComboBoxItem(7, 7), new ComboBoxItem(8, 8), new ComboBoxItem(9, 9), new ComboBoxItem(10, 10), new ComboBoxItem(11, 11), new ComboBoxItem(12, 12),
                };
        }

        /// <summary>
        /// Lo que comibina, está en la tabla Constantes.TipoPatrimonio
        /// </summary>
        public static List<ComboBoxItem> LstCbbTipBien()
        {
            return new List<ComboBoxItem> {
                new ComboBoxItem(0, "Seleccione"), new ComboBoxItem(1, "Automóvil y Similares"),
                new ComboBoxItem(2, "Bien Raíz"), new ComboBoxItem(3, "Otro Bien")
            };
        }

        /// <summary>
        /// Values are the enum member names for 0..5, so ValueStr comparisons must use those names,
        /// not the numbers.
        /// </summary>
        public static List<ComboBoxItem> LstNormaRelacion()
        {
            return new List<ComboBoxItem> {
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(0)).ToString(), "Seleccione"),
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(1)).ToString(), "a)"),
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(2)).ToString(), "b)"),
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(3)).ToString(), "c)"),
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(4)).ToString(), "d)"),
                new ComboBoxItem(((DrareNor.Constantes.IngRelacionadosNormaRelacion)(5)).ToString(), "e)"),
            };
        }

        #endregion COMBOS y LISTAS de Valores Fijos

        #region Funciones genericas para Validar

        /// <summary>
        /// Valida el contenido de filas y columnas determinadas
        /// </summary>
        public static bool ValidarDgv(DataGridView dgv, List<DgvColVal> lstVal)
        {
            // Stops at the first invalid row, so at most one warning is shown per call.
            dgv.ClearSelection();
            foreach (DataGridViewRow row in dgv.Rows)
                if (!ValidarFila(dgv, row, lstVal)) return false;
            return true;
        }

        /// <summary>
        /// Rules run in list order, and the first failing rule ends the row check.
        /// </summary>
        public static bool ValidarFila(DataGridView dgv, DataGridViewRow row, List<DgvColVal> lstVal)
        {
            foreach (DgvColVal val in lstVal)
                if (!ValidarCelda(dgv, row, val.Tipo, val.NomCol, val.NoVal, val.MsgVal)) return false;
            return true;
        }

        /// <summary>
        /// Throws if nomCol is not a column of dgv, because the indexer returns null.
        /// </summary>
        public static bool ValidarCelda(DataGridView dgv, DataGridViewRow row, DgvColVal.TipoReq valTipo, string nomCol, string noVal, string msg)
        {
            //Usamos el nombre de la columna para obtener la columna.
            int numCol = dgv.Columns[nomCol].Index;

            // Cell text is trimmed by GetStr before comparing, so whitespace-only input matches an
            // empty noVal.
            if (valTipo == DgvColVal.TipoReq.req)//Requerido
                if (Gen.GetStr(row.Cells[numCol].Value) == noVal) return Gen.MsgValDgv(dgv, row.Index, numCol, msg);

            if (valTipo == DgvColVal.TipoReq.dif)//Diferente (a noVal)
                if (Gen.GetStr(row.Cells[numCol].Value) == noVal) return Gen.MsgValDgv(dgv, row.Index, numCol, msg);

            // noVal is ignored here; an empty or null cell fails the check.
            if (valTipo == DgvColVal.TipoReq.rut)//Rut Válido. El parámetro de noVal no tiene ningún sentido.
                if (!Gen.RutValido(row.Cells[numCol].Value)) return Gen.MsgValDgv(dgv, row.Index, numCol, msg);

            return true;
        }

        /// <summary>
        /// Muestra el mensaje de Advertencia y posiciona en el control y fila colocado.
        /// </summary>
        public static bool MsgValDgv(DataGridView dgv, int numRow, int numCol, string msg)
        {
            // Row number is shown 1-based; moving CurrentCell can raise the grid's cell events.
            MessageBox.Show("Fila " + (numRow + 1).ToString() + ": " + msg, "Advertencia!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dgv.CurrentCell = dgv.Rows[numRow].Cells[numCol];
            return false;
        }

        #endregion Funciones genericas para Validar

        #region Funciones genericas para GridView

        /// <summary>
        /// A column's default minimum width. Windows Forms on .NET uses it when a narrower width is
        /// set (hidden columns pass 0); Mono throws instead, so the text columns take it themselves.
        /// </summary>
        private const int MinimumWidthColumna = 5;

        /// <summary>
        /// When ml is 0 or negative, the grid's default MaxInputLength is kept.
        /// </summary>
        public static DataGridViewTextBoxColumn DgvTxtCol(int w, string ht, string n, object tag = null, int ml = 0, bool readOnly = false, DataGridViewCellStyle style = null)
        {
            var col = new DataGridViewTextBoxColumn() { HeaderText = ht, Name = n, Width = Math.Max(w, MinimumWidthColumna), Tag = tag, ReadOnly = readOnly, DefaultCellStyle = style };
            if (ml > 0) col.MaxInputLength = ml;
            return col;
        }

        /// <summary>
        /// Calls that omit ml and pass only optional arguments are ambiguous with the overload
        /// above, so callers must pass named or positional arguments that fit exactly one overload.
        /// </summary>
        public static DataGridViewTextBoxColumn DgvTxtCol(int w, string ht, string n, object tag = null, bool readOnly = false, DataGridViewCellStyle style = null)
        {
            return new DataGridViewTextBoxColumn() { HeaderText = ht, Name = n, Width = Math.Max(w, MinimumWidthColumna), Tag = tag, ReadOnly = readOnly, DefaultCellStyle = style };
        }

        public static DataGridViewTextBoxColumn DgvTxtCol(int w, string ht, string n, int ml)
        {
            return new DataGridViewTextBoxColumn() { HeaderText = ht, Name = n, Width = Math.Max(w, MinimumWidthColumna), MaxInputLength = ml };
        }

        public static DataGridViewTextBoxColumn DgvTxtCol(int w, string ht, string n, bool readOnly)
        {
            return new DataGridViewTextBoxColumn() { HeaderText = ht, Name = n, Width = Math.Max(w, MinimumWidthColumna), ReadOnly = readOnly };
        }

        public static DataGridViewTextBoxColumn DgvTxtCol(int w, string ht, string n, bool readOnly, DataGridViewCellStyle style)
        {
            return new DataGridViewTextBoxColumn() { HeaderText = ht, Name = n, Width = Math.Max(w, MinimumWidthColumna), ReadOnly = readOnly, DefaultCellStyle = style };
        }

        public static DataGridViewCheckBoxColumn DgvChkCol(int w, string ht, string n, bool readOnly = false, DataGridViewCellStyle style = null)
        {
            return new DataGridViewCheckBoxColumn() { HeaderText = ht, Name = n, Width = w, ReadOnly = readOnly, DefaultCellStyle = style };
        }

        public static DataGridViewComboBoxColumn DgvCbbCol(int w, string ht, string n, bool readOnly, string vm, string dm, object ds, DataGridViewCellStyle style = null)
        {
            return new DataGridViewComboBoxColumn() { HeaderText = ht, Name = n, Width = w, DataSource = ds, ValueMember = vm, DisplayMember = dm, ReadOnly = readOnly, DefaultCellStyle = style };
        }

        public static Extension.DataGridViewTextCalendarColumn DgvCalCol(int w, string ht, string s, bool readOnly, DataGridViewCellStyle style)
        {
            return new Extension.DataGridViewTextCalendarColumn() { HeaderText = ht, Name = s, Width = w, ReadOnly = readOnly, DefaultCellStyle = style };
        }

        public static Extension.DataGridViewTextCalendarColumn DgvCalCol(int w, string ht, string s, object tag = null, bool readOnly = false, DataGridViewCellStyle style = null)
        {
            return new Extension.DataGridViewTextCalendarColumn(tag) { HeaderText = ht, Name = s, Width = w, ReadOnly = readOnly, DefaultCellStyle = style };
        }

        /// <summary>
        /// Retorna DataGridViewCellStyle del Color y alineación recibidos
        /// </summary>
        public static DataGridViewCellStyle GetStyle(bool disabled = false)
        {
            return GetStyle("left", disabled);
        }

        /// <summary>
        /// Retorna DataGridViewCellStyle del Color y alineación recibidos
        /// </summary>
        public static DataGridViewCellStyle GetStyle(string align, bool disabled = false, bool bold = false)
        {
            var style = new DataGridViewCellStyle();
            switch (align)
            {
                case "left": style.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                case "center": style.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                case "right": style.Alignment = DataGridViewContentAlignment.MiddleRight; break;
            }
            if (disabled) style.BackColor = Color.LightGray;
            if (bold) style.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            return style;
        }

        /// <summary>
        /// Retorna la fila seleccionada
        /// </summary>
        public static DataGridViewRow GetSelectedRow(this DataGridView dgv)
        {
            // The first selected row wins; if none is selected, the current row is used; the
            // result is null when the grid has neither.
            DataGridViewRow item = null;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Selected)
                {
                    item = row;
                    break;
                }
            }
            if (item == null) item = dgv.CurrentRow;
            if (item != null)
            {
                // Marks the row and then clears the whole selection, so nothing stays highlighted
                // after this returns.
                item.Selected = true;
                dgv.ClearSelection();
                dgv.Focus();
            }
            return item;
        }

        /// <summary>
        /// Setea los eventos comunes para un grillas
        /// </summary>
        public static void SetEventosGenericos(this DataGridView dgv)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
        }

        public static void SetDisableSelection(this DataGridView dgv)
        {
            // Disables the grid and uses gray and black selection colors so that any highlight
            // left over does not look active.
            dgv.Enabled = false;
            dgv.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            dgv.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgv.ClearSelection();
        }

        #endregion

        /// <summary>
        /// Validacion de Rut incluyendo la validación del dígito
        /// </summary>
        public static bool RutValido(object o)
        {
            // Dots and dash are removed before splitting, so "12.345.678-5" and "123456785" are
            // read the same way; the last character is the check digit and is upper-cased so "k"
            // matches "K".
            if (o == null || o.ToString() == "") return false;
            
            string strRut = o.ToString().ToUpper().Replace(".", "").Replace("-", "");
            // The body must fit an int; how Extensiones.ToInt handles text that is not numeric is
            // outside this file.
            int rut = Extensiones.ToInt(Extensiones.RemoveLastChars(strRut, 1));
            string vendedorCalDigito = Extensiones.Right(strRut, 1);
            string calDigito = ValidacionRut.Digito(rut);
            return calDigito == vendedorCalDigito; //rut valido solo si ambos digitos verificadores coinciden
        }

        /// <summary>
        /// Formats as "N0" body plus dash and digit only when the check digit matches, e.g.
        /// 12345678 with a valid digit d gives "12,345,678-d" under an en-US culture; otherwise it
        /// returns the stripped, upper-cased input.
        /// </summary>
        public static string FormatRut(object o)
        {
            if (o == null || o.ToString() == "") return "";

            string strRut = o.ToString().ToUpper().Replace(".", "").Replace("-", "");
            int rut = Extensiones.ToInt(Extensiones.RemoveLastChars(strRut, 1));
            string vendedorCalDigito = Extensiones.Right(strRut, 1);
            string calDigito = ValidacionRut.Digito(rut);
            return calDigito == vendedorCalDigito ? rut.ToString("N0") + "-" + vendedorCalDigito : strRut;
        }

        /// <summary>
        /// "negPos" is formatted the same as "numero"; an unknown Tipo gives an empty string.
        /// </summary>
        public static string Format(object s, DgvTxtColTag t)
        {
            if (t.Tipo == "numRut") return FormatRut(s);
            else if (t.Tipo == "numero") return Format(s, "numero");
            else if (t.Tipo == "negPos") return Format(s, "numero");
            else if (t.Tipo == "decimal") return Format(s, "decimal", t.Decimales, t.MaxValue);
            else return "";
        }

        public static string Format(object o, string t = "numero", int decs = 0, int mv = 0)
        {
            if (o == null || o.ToString() == "") return "";
            else if (t == "numero")
            {
                // Both separators are stripped before parsing, so a decimal like "1,5" becomes 15;
                // the output uses the current culture's group separator, and invalid or
                // overflowing text gives "".
                try { return long.Parse(o.ToString().Replace(".", "").Replace(",", "")).ToString("N0"); }
                catch (Exception) { return ""; }
            }
            else if (t == "decimal")
            {
                try
                {
                    decimal d = 0;
                    // The current culture's decimal separator decides which character is the
                    // decimal point and which is dropped as a group mark, e.g. "1.234,5" becomes
                    // 1234.5 in a comma culture.
                    if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        d = decimal.Parse(o.ToString().Replace(",", ""), new NumberFormatInfo { NumberDecimalSeparator = "." });
                    else
                        d = decimal.Parse(o.ToString().Replace(".", ""), new NumberFormatInfo { NumberDecimalSeparator = "," });

                    // Values are capped at mv only when mv is positive; zero means no cap, and
                    // there is no lower bound.
                    if (mv > 0 && d > mv) d = mv;
                    // decs sets the number of decimal places shown, and the value is rounded to
                    // that many places.
                    return d.ToString("N" + decs.ToString());
                }
                catch (Exception) { return ""; }
            }
            else return "";
        }

        /// <summary>
        /// Obtiene el string desde una variable object. Si es null retorna ""
        /// </summary>
        public static string GetStr(this object val)
        {
            if (val == null) return "";
            else return val.ToString().Trim();
        }

        /// <summary>
        /// Obtiene el número desde una variable object.
        /// </summary>
        public static long GetNum(this object o)
        {
            // Null, empty, text that is not a number or overflowing text all yield 0, so a bad
            // value looks the same as a real zero.
            if (o == null || o.ToString() == "") return 0;
            try { return long.Parse(o.ToString().Replace(".", "").Replace(",", "")); }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// Obtiene el decimal desde una variable object.
        /// </summary>
        public static decimal GetDec(this object o)
        {
            // Uses the same separator rules as Format with "decimal"; text that fails to parse
            // gives 0.
            if (o == null || o.ToString() == "") return 0;

            try
            {
                decimal d = 0;
                if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    d = decimal.Parse(o.ToString().Replace(",", ""), new NumberFormatInfo { NumberDecimalSeparator = "." });
                else
                    d = decimal.Parse(o.ToString().Replace(".", ""), new NumberFormatInfo { NumberDecimalSeparator = "," });

                return d;
            }
            catch (Exception) { return 0; }
        }

        public static bool TipoEmpresaDividendo()
        {
            // True only for taxpayer type ids 2, 4, 5 and 9; this requires Program.Contribuyente
            // and its TipoContrib to be set.
            return Extensiones.In(Program.Contribuyente.TipoContrib.IdTipoContrib, new int[] { 2, 4, 5, 9 });
        }
    }

}
