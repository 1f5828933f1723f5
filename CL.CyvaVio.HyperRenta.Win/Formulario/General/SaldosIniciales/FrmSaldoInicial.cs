using System;
using System.Collections.Generic;
using System.Linq;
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
    /// registers and then edited. The other opening balances sit on tabs of their own: the
    /// deferred income of the Ley 21.210 transition (Saldo14TransitorioBll) and of the 14 ter
    /// transition (SaldoRegimenTransBll), which the IDPC credits, the affected-income data and
    /// F22 box 7 read, and the profits pending from the semi-integrated and attributed-income
    /// regimes.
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
        /// SaldoSemiIntegradoDto amounts that SaldoSemiIntegradoBll saves, with their labels.
        /// </summary>
        private static readonly string[,] ConceptosSemiIntegrado =
        {
            { "Sim_RAI", "RAI - Rentas afectas a impuestos" },
            { "Sim_Excesosretiros", "Excesos de retiros" },
            { "Sim_SACIDPCSRes", "SAC - Crédito IDPC sin restitución" },
            { "Sim_SACIDPCCRes", "SAC - Crédito IDPC con restitución" }
        };

        /// <summary>
        /// SaldoRentaAtribuidaDto amounts that SaldoRentaAtribuidaBll saves, with their labels.
        /// </summary>
        private static readonly string[,] ConceptosRentaAtribuida =
        {
            { "Ren_CPTPositivo", "Capital propio tributario positivo" },
            { "Ren_ExcesosRetiros", "Excesos de retiros" },
            { "Ren_REX", "REX - Rentas exentas e ingresos no constitutivos de renta" },
            { "Ren_Capital", "Capital aportado" },
            { "Ren_SACIDPC_sinRes", "SAC - Crédito IDPC sin restitución" },
            { "Ren_SACIDPC_conRes", "SAC - Crédito IDPC con restitución" }
        };

        /// <summary>
        /// Rows of the two transitional deferred-income balances, by the id their readers ask for:
        /// F22 box 7 adds row 2 and takes off row 3; the RLI, the IDPC credits and the
        /// affected-income data read row 3 only.
        /// </summary>
        private static readonly object[,] FilasTransitorias =
        {
            { 2L, "Saldo pendiente de imputación al inicio del ejercicio" },
            { 3L, "Monto imputado en el ejercicio" }
        };

        /// <summary>
        /// When set, the screen opens with the previous year's closing balances instead of the
        /// stored ones; they are kept only when the user saves.
        /// </summary>
        private readonly bool _cargaAnioAnterior;

        /// <summary>
        /// Grids changed since they were shown or saved; a save runs only their savers.
        /// </summary>
        private readonly HashSet<DataGridView> _editadas = new HashSet<DataGridView>();

        #endregion

        #region Constructor

        public FrmSaldoInicial(bool cargaAnioAnterior)
        {
            InitializeComponent();
            _cargaAnioAnterior = cargaAnioAnterior;
            PrepararGrilla(dgv, Conceptos);
            PrepararGrilla(dgvSemiIntegrado, ConceptosSemiIntegrado);
            PrepararGrilla(dgvRentaAtribuida, ConceptosRentaAtribuida);
            PrepararGrillaTransitoria(dgv14Transitorio);
            PrepararGrillaTransitoria(dgvRegimenTrans);
            // F22 box 7 takes article 14 when no article was stored.
            cmbArticulo.Items.AddRange(new object[] { "14", "15" });
            // Set before the change handler is attached, so the default choice does not count as
            // an edit.
            cmbArticulo.SelectedIndex = 0;
            // The Ley 21.210 saver writes RLI line Ingresodiferidocambioregimen under 14 A and 14 G;
            // where the regime has no such line (14 G) its rows are not offered, so not saved.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G") && Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "Ingresodiferidocambioregimen") == 0)
                tbcSaldos.TabPages.Remove(tab14Transitorio);
            foreach (var grilla in new[] { dgv, dgv14Transitorio, dgvRegimenTrans, dgvSemiIntegrado, dgvRentaAtribuida })
                grilla.CellValueChanged += (s, e) => _editadas.Add((DataGridView)s);
            // The article is saved with every Ley 21.210 row, so changing it alone is enough to
            // resave that grid.
            cmbArticulo.SelectedIndexChanged += (s, e) => _editadas.Add(dgv14Transitorio);
        }

        #endregion

        #region Eventos

        private void FrmSaldoInicial_Load(object sender, EventArgs e)
        {
            foreach (var grilla in new[] { dgv, dgv14Transitorio, dgvRegimenTrans, dgvSemiIntegrado, dgvRentaAtribuida })
                Program.EventosComunes.DataGridView_SetEventosGenericos(grilla);
            Ejecutar(() =>
            {
                // When no base row is stored, an empty dto is shown, so every amount is null.
                MostrarSaldos((_cargaAnioAnterior ? SaldoInicialBll.ObtenerSaldosInicialesBase() : SaldoInicialBll.ObtenerSaldosBase())
                              ?? new SaldoInicialBaseDto());
                MostrarSaldos14Transitorio(Saldo14TransitorioBll.ObtenerSaldo14TransitorioDto());
                MostrarSaldosRegimenTrans(SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto());
                MostrarSaldos(dgvSemiIntegrado, SaldoSemiIntegradoBll.ObtenerSaldoSemiIntegrado());
                MostrarSaldos(dgvRentaAtribuida, SaldoRentaAtribuidaBll.ObtenerSaldoRentaAtribuida());
                // Shown as stored; the previous year's balances are kept only by a save.
                _editadas.Clear();
                // Balances loaded from the previous year are not stored yet, so the base grid
                // counts as edited. A save then keeps them even if the user touches nothing.
                if (_cargaAnioAnterior) _editadas.Add(dgv);
            });
        }

        private void btnCargarAnioAnterior_Click(object sender, EventArgs e)
        {
            // Confirms before the shown base balances are replaced. Nothing is stored until a
            // save.
            if (MessageBox.Show(ResourceSelnoRix.MsgAdvertenciaCambiarSaldoInicial, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                var dto = SaldoInicialBll.ObtenerSaldosInicialesBase();
                // Null means there are no previous-year balances. The grid keeps what it shows.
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
                // The attributed-income balances have no delete and stay as they are.
                foreach (var saldo in Saldo14TransitorioBll.ObtenerSaldo14TransitorioDto())
                    Saldo14TransitorioBll.EliminarSaldo14TransitorioDto((int)saldo.Tra_id14Tra);
                foreach (var saldo in SaldoRegimenTransBll.ObtenerSaldoRegimenTransDto())
                    SaldoRegimenTransBll.EliminarSaldoRegimenTransDto((int)saldo.Regtra_idRegTra);
                SaldoSemiIntegradoBll.EliminarSaldoSemiIntegrado();
                SaldoInicialBll.EliminarSaldosIniciales();
                // Audited once the deletes succeeded, before the grids are cleared.
                Auditar(ConstantesAuditoria.TipoAccion.Eliminar);
                // These writes clear what is shown and fire CellValueChanged, which is undone
                // below.
                MostrarSaldos(new SaldoInicialBaseDto());
                MostrarSaldos14Transitorio(new List<Saldo14TransitorioDto>());
                MostrarSaldosRegimenTrans(new List<SaldoRegimenTransDto>());
                MostrarSaldos(dgvSemiIntegrado, new SaldoSemiIntegradoDto());
                // The other grids now match what is stored, which is nothing. Writing the empty
                // values marked them as edited, so they are unmarked here. The attributed-income
                // grid keeps its mark because its balances were not deleted.
                _editadas.RemoveWhere(grilla => grilla != dgvRentaAtribuida);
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
            // Drops the menu's reference so the next opening builds a new form.
            Program.FormMenu.FormSaldoInicial = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// One row per amount property of a single-row balance: hidden property name, label and
        /// amount.
        /// </summary>
        private static void PrepararGrilla(DataGridView grilla, string[,] conceptos)
        {
            grilla.Columns.AddRange(
                Gen.DgvTxtCol(5, "Propiedad", "Propiedad", true),
                Gen.DgvTxtCol(480, "Concepto", "Concepto", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(150, "Saldo inicial", "Monto", new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")));
            // The hidden column holds the property name that the show and read methods use.
            grilla.Columns["Propiedad"].Visible = false;
            for (int i = 0; i < conceptos.GetLength(0); i++)
                grilla.Rows.Add(conceptos[i, 0], conceptos[i, 1], "");
        }

        /// <summary>
        /// One row per transitional balance id, with its deferred income and its IDPC credits.
        /// </summary>
        private static void PrepararGrillaTransitoria(DataGridView grilla)
        {
            grilla.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(300, "Concepto", "Concepto", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(110, "Ingreso diferido", "UtilidadBruta", new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Crédito IDPC sin restitución", "CreditoIDPCsinrestitucion", new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Crédito IDPC con restitución", "CreditoIDPCconrestitucion", new DgvTxtColTag("negPos"), false, Gen.GetStyle("right")));
            // The hidden id is the key that the balances are matched and saved by.
            grilla.Columns["Id"].Visible = false;
            for (int i = 0; i < FilasTransitorias.GetLength(0); i++)
                grilla.Rows.Add(FilasTransitorias[i, 0], FilasTransitorias[i, 1], "", "", "");
        }

        /// <summary>
        /// The base balances always go to the first grid.
        /// </summary>
        private void MostrarSaldos(SaldoInicialBaseDto dto)
        {
            MostrarSaldos(dgv, dto);
        }

        /// <summary>
        /// Shows each row's amount from the dto property named in its hidden column.
        /// </summary>
        private static void MostrarSaldos(DataGridView grilla, object dto)
        {
            foreach (DataGridViewRow row in grilla.Rows)
            {
                // Every name in the concept table must be a public property of the dto's type
                // holding a long or long?. Otherwise GetProperty returns null or the cast fails.
                // The dto itself must not be null.
                var valor = (long?)dto.GetType().GetProperty((string)row.Cells["Propiedad"].Value).GetValue(dto);
                row.Cells["Monto"].Value = Gen.Format(valor, "numero");
            }
        }

        /// <summary>
        /// Fills a single-row balance from its grid; an empty amount is kept as no value.
        /// </summary>
        private static T LeerSaldos<T>(DataGridView grilla) where T : new()
        {
            var dto = new T();
            foreach (DataGridViewRow row in grilla.Rows)
                typeof(T).GetProperty((string)row.Cells["Propiedad"].Value).SetValue(dto, LeerCelda(row, "Monto"));
            return dto;
        }

        private static long? LeerCelda(DataGridViewRow row, string columna)
        {
            string texto = Gen.GetStr(row.Cells[columna].Value);
            // An empty cell is read as no value rather than zero.
            return texto == "" ? (long?)null : Gen.GetNum(texto);
        }

        /// <summary>
        /// The three amounts are written in the same order as the transitional columns.
        /// </summary>
        private static void MostrarFila(DataGridViewRow row, long? utilidadBruta, long? creditoSinRestitucion, long? creditoConRestitucion)
        {
            row.Cells["UtilidadBruta"].Value = Gen.Format(utilidadBruta, "numero");
            row.Cells["CreditoIDPCsinrestitucion"].Value = Gen.Format(creditoSinRestitucion, "numero");
            row.Cells["CreditoIDPCconrestitucion"].Value = Gen.Format(creditoConRestitucion, "numero");
        }

        /// <summary>
        /// Rows with other ids are not shown and the save leaves them as stored; the article shown is
        /// the one of row 3, which F22 box 7 reads.
        /// </summary>
        private void MostrarSaldos14Transitorio(List<Saldo14TransitorioDto> lista)
        {
            foreach (DataGridViewRow row in dgv14Transitorio.Rows)
            {
                // Id cells hold the boxed long from FilasTransitorias, so unboxing them as long
                // works. A missing row is shown as a dto with no amounts.
                var dto = lista.FirstOrDefault(p => p.Tra_id14Tra == (long)row.Cells["Id"].Value) ?? new Saldo14TransitorioDto();
                MostrarFila(row, dto.Tra_UtilidadBruta, dto.Tra_CreditoIDPCsinrestitucion, dto.Tra_CreditoIDPCconrestitucion);
            }
            // Only row 3 carries the article that F22 box 7 uses.
            var fila3 = lista.FirstOrDefault(p => p.Tra_id14Tra == 3);
            // An article not offered in the combo is ignored, and the current selection stays.
            if (fila3 != null && cmbArticulo.Items.Contains(fila3.Tra_Articulo))
                cmbArticulo.SelectedItem = fila3.Tra_Articulo;
        }

        private void MostrarSaldosRegimenTrans(List<SaldoRegimenTransDto> lista)
        {
            foreach (DataGridViewRow row in dgvRegimenTrans.Rows)
            {
                var dto = lista.FirstOrDefault(p => p.Regtra_idRegTra == (long)row.Cells["Id"].Value) ?? new SaldoRegimenTransDto();
                MostrarFila(row, dto.Regtra_UtilidadBruta, dto.Regtra_CreditoIDPCsinrestitucion, dto.Regtra_CreditoIDPCconrestitucion);
            }
        }

        private List<Saldo14TransitorioDto> LeerSaldos14Transitorio()
        {
            // One dto per row, with ids 2 and 3. Every row is saved, even when it is empty.
            return dgv14Transitorio.Rows.Cast<DataGridViewRow>().Select(row => new Saldo14TransitorioDto
            {
                Tra_id14Tra = (long)row.Cells["Id"].Value,
                Tra_UtilidadBruta = LeerCelda(row, "UtilidadBruta"),
                Tra_CreditoIDPCsinrestitucion = LeerCelda(row, "CreditoIDPCsinrestitucion"),
                Tra_CreditoIDPCconrestitucion = LeerCelda(row, "CreditoIDPCconrestitucion"),
                Tra_Articulo = (string)cmbArticulo.SelectedItem
            }).ToList();
        }

        private List<SaldoRegimenTransDto> LeerSaldosRegimenTrans()
        {
            return dgvRegimenTrans.Rows.Cast<DataGridViewRow>().Select(row => new SaldoRegimenTransDto
            {
                Regtra_idRegTra = (long)row.Cells["Id"].Value,
                Regtra_UtilidadBruta = LeerCelda(row, "UtilidadBruta"),
                Regtra_CreditoIDPCsinrestitucion = LeerCelda(row, "CreditoIDPCsinrestitucion"),
                Regtra_CreditoIDPCconrestitucion = LeerCelda(row, "CreditoIDPCconrestitucion")
            }).ToList();
        }

        /// <summary>
        /// Balances are whole amounts, and a credit balance (SAC, Art. 21 and IDPC credits) cannot
        /// be negative; an empty one is kept as no value.
        /// </summary>
        private bool ValidarDatos()
        {
            foreach (TabPage tab in tbcSaldos.TabPages)
            {
                // Each tab must hold exactly one grid, or Single throws. A tab removed in the
                // constructor is not validated.
                var grilla = tab.Controls.OfType<DataGridView>().Single();
                foreach (DataGridViewRow row in grilla.Rows)
                    foreach (DataGridViewColumn col in grilla.Columns)
                    {
                        // Only the amount columns are editable, so the key and label columns are
                        // never checked.
                        if (col.ReadOnly) continue;
                        // Separators are removed before parsing, so a formatted amount such as
                        // "1.234.567" is read as 1234567.
                        string texto = Gen.GetStr(row.Cells[col.Index].Value).Replace(".", "").Replace(",", "");
                        long monto;
                        if (texto == "") continue;
                        // In the single-row grids the rule goes by the hidden property name, and
                        // in the transitional grids by the column name. For example,
                        // "CreditoIDPCsinrestitucion", "Acum31SinDev", "CreditoImptoExArt21",
                        // "Sim_SACIDPCSRes" and "Ren_SACIDPC_conRes" must be zero or more.
                        // "UtilidadBruta", "Rai" and "CPTInicial" may be negative.
                        string concepto = col.Name == "Monto" ? (string)row.Cells["Propiedad"].Value : col.Name;
                        string error = null;
                        if (!long.TryParse(texto, out monto))
                            error = "El saldo debe ser un número entero.";
                        else if (monto < 0 && (concepto.StartsWith("Acum") || concepto.StartsWith("Credito") || concepto.StartsWith("RegBNoRes") || concepto.StartsWith("RegBSac") || concepto.Contains("_SAC")))
                            error = "El saldo de un crédito no puede ser negativo.";
                        if (error != null)
                        {
                            // The offending tab is shown before the message. Checking stops at the
                            // first bad cell.
                            tbcSaldos.SelectedTab = tab;
                            return Gen.MsgValDgv(grilla, row.Index, col.Index, error);
                        }
                    }
            }
            return true;
        }

        private void Guardar()
        {
            // Commits a cell still being edited. Its value is then validated, saved, and marks its
            // grid as edited.
            foreach (var grilla in new[] { dgv, dgv14Transitorio, dgvRegimenTrans, dgvSemiIntegrado, dgvRentaAtribuida })
                grilla.EndEdit();
            // Validation runs before the confirmation, so the user is asked only about data that
            // can be saved.
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                if (_editadas.Contains(dgv))
                {
                    // Row 1 is the only base-balance row SaldoInicialBll reads back.
                    var dto = LeerSaldos<SaldoInicialBaseDto>(dgv);
                    // The base balance is always saved under this id, whatever the grid held.
                    dto.Id = 1;
                    SaldoInicialBll.GuardarSaldosInicialesBase(dto);
                }
                // The same article taken from the combo is written on both rows.
                if (_editadas.Contains(dgv14Transitorio))
                    Saldo14TransitorioBll.GuardarSaldo14TransitorioDto(LeerSaldos14Transitorio(), VarGlobal.TipoRegimenContribuyente, VarGlobal.IdContribuyente);
                if (_editadas.Contains(dgvRegimenTrans))
                    SaldoRegimenTransBll.GuardarSaldoRegimenTransDto(LeerSaldosRegimenTrans());
                if (_editadas.Contains(dgvSemiIntegrado))
                    SaldoSemiIntegradoBll.GuardarSaldoSemiIntegrado(LeerSaldos<SaldoSemiIntegradoDto>(dgvSemiIntegrado));
                if (_editadas.Contains(dgvRentaAtribuida))
                    SaldoRentaAtribuidaBll.GuardarSaldoRentaAtribuida(LeerSaldos<SaldoRentaAtribuidaDto>(dgvRentaAtribuida));
                // Reached only when every saver above succeeded. If one throws, the marks stay and
                // a later save writes those grids again.
                _editadas.Clear();
                // Audited only after all savers ran, as a single modification.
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
