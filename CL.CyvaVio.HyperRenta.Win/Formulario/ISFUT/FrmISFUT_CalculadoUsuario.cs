/*
 * Lets the user enter ISFUT payments, one row per payment date, and derives from them a read-only
 * grid of year-end adjustments. On load the grid columns are built, then stored rows are read, and
 * each row's derived columns are filled from IsfutDto. Editing a cell recomputes only that row and
 * the value totals. Loading, leaving the values grid or deleting a row rebuilds the whole
 * adjustments grid, using factors that depend on the taxpayer's regime and on each payment date.
 * Saving replaces the stored rows, writes the summed adjustments, updates RLI nodes for the regime
 * and records an audit entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT
{
	public partial class FrmISFUT_CalculadoUsuario : FormBase
	{

        /// <summary>
        /// Validation rules passed to Gen.ValidarDgv before a row is added or the grid is saved.
        /// The list is built in CargarGrillas, so it stays null until the form has loaded.
        /// </summary>
        private List<DgvColVal> lstValDgv;

        /// <summary>
        /// Column names of dgvAjustes, in display order. The member order must match the positional
        /// values passed to dgvAjustes.Rows.Add in CalcularDgvAjustes.
        /// </summary>
        private enum NomColDgvAju
        {
            numero,
            diaPag,
            rebStu,
            sinDev,
            conDev,
            sumRli
        }

        /// <summary>
        /// Column names of dgvValores, in display order. Rows.Add calls in ObtenerDatos_detalle and
        /// btnNuevo_Click pass nine values positionally in this same order.
        /// </summary>
        private enum NomColDgvVal
        {
            numero,
            diaPag,
            utiAco,
            sinDev,
            conDev,
            basInc,
            isfTas,
            creIdp,
            isfPag
        }

        /// <summary>
        /// The enum member's name is both the column Name set in CargarGrillas and the key for
        /// every cell lookup, so renaming a member renames the column and all its lookups together.
        /// </summary>
        private string GetNCAju(NomColDgvAju n)
        {
            return n.ToString();
        }

        private string GetNCVal(NomColDgvVal n)
        {
            return n.ToString();
        }

        /// <summary>
        /// Day-month-year strings that bound the payment-date calendar column in both grids.
        /// MinDiaPagoIsfut is also the date every new row starts with.
        /// </summary>
        public string MinDiaPagoIsfut = "01-01-" + 2022.ToString();
        public string MaxDiaPago = "29-04-" + 2022.ToString();

        public ContextoFrmDto ContextoFrm { get; set; }

        public FrmISFUT_CalculadoUsuario(){
            InitializeComponent();
        }

        /// <summary>
        /// CargarGrillas must run first, because ObtenerDatos_detalle adds rows positionally and
        /// needs the columns to already exist.
        /// </summary>
        private void FrmISFUT_CalculadoUsuario_Load(object sender, EventArgs e){
            CargarGrillas();
            ObtenerDatos_detalle();
        }

        /// <summary>
        /// Rebuilds every adjustment row when focus leaves the values grid, so edits made there
        /// reach dgvAjustes.
        /// </summary>
        private void dgvValores_Leave(object sender, EventArgs e)
        {
            CalcularDgvAjustes();
        }

        /// <summary>
        /// Each stored row is added with zeros in the four derived columns, and RecalcularFila then
        /// fills them in. The number passed is Rows.Count + 1 at the moment of adding, giving 1, 2,
        /// 3 and so on.
        /// </summary>
        private void ObtenerDatos_detalle(){
            var ls = SqlZ.GetAll("ShrT_IsfutDetalle");
            foreach (SqlRow r in ls){
                var diaPago = r.GetStr("diaPago");
                var utiAco = Gen.Format(r.GetLng("utilidadAcogida"), "numero", 0, 0);
                var sinDev = Gen.Format(r.GetLng("idpcSinDev"), "numero", 0, 0);
                var conDev = Gen.Format(r.GetLng("idpcConDev"), "numero", 0, 0);
                dgvValores.Rows.Add(dgvValores.Rows.Count + 1, diaPago, utiAco, sinDev, conDev, 0, 0, 0, 0);
            }

            // Runs after all rows exist, so every row's derived columns are filled before the
            // totals and adjustments read them.
            foreach (DataGridViewRow rw in dgvValores.Rows)
                RecalcularFila(rw);

            SetHeightAndTopControlsDgvValores();
            ActualizarTotales_Valores();
            CalcularDgvAjustes();
        }

        /// <summary>
        /// Rebuilds dgvAjustes from the current rows of dgvValores. Each factor starts at 1, and a
        /// lookup that finds nothing leaves that value unadjusted. SingleOrDefault returns null on
        /// no match and throws if the lookup returns more than one variation.
        /// </summary>
        private void CalcularDgvAjustes()
        {
            decimal iPCPtrEntI = 1;
            decimal iPCPtrEntIAg = 1;
            decimal iPCPtrEntIIAg = 1;

            // Fixed window whose variation is the fallback for the per-row factor computed from
            // the window start to each payment date.
            DateTime inicIsf1 = new DateTime(2021, 12, 1);
            DateTime finIsf1 = new DateTime(2022, 7, 1);
            var ipcPtrEntI01 = VariacionBll.ObtenerVariacion(inicIsf1, finIsf1, false).SingleOrDefault();
            if (ipcPtrEntI01 != null) iPCPtrEntI = ipcPtrEntI01.Valor;

            
            // Only regimes "14 A" and "14 G" use the second fallback factor and the
            // activity-period factor. For every other regime both stay at 1.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                DateTime inicIsfPP = new DateTime(2022, 7, 1);
                DateTime finIsfPP = new DateTime(2022, 12, 1);
                var ipcPtrEntI01Ag = VariacionBll.ObtenerVariacion(inicIsfPP, finIsfPP, false).SingleOrDefault();
                if (ipcPtrEntI01Ag != null) iPCPtrEntIAg = ipcPtrEntI01Ag.Valor;


                // The factor over the taxpayer's whole activity period is computed once here and
                // is not recomputed per row.
                var c = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
                var ipcPtrEntIAg02 = VariacionBll.ObtenerVariacion(c.FechaIniActividad, c.FechaFinActividad, false).SingleOrDefault();
                if (ipcPtrEntIAg02 != null) iPCPtrEntIIAg = ipcPtrEntIAg02.Valor;
            }

            dgvAjustes.Rows.Clear();
            // Keep the window-based factors so that a row whose own lookup finds nothing falls
            // back to them, not to the value left by the previous row.
            var iPCPtrEntIBase = iPCPtrEntI;
            var iPCPtrEntIAgBase = iPCPtrEntIAg;
            foreach (DataGridViewRow rw in dgvValores.Rows){
                // The date is normalized through ToDateFromStr and ToDateStr, and this normalized
                // text is what goes into the adjustments grid.
                var diaPag = rw.Cells[GetNCVal(NomColDgvVal.diaPag)].Value.ToDateFromStr().ToDateStr();
                var utiAco = rw.Cells[GetNCVal(NomColDgvVal.utiAco)].Value.ToLong();
                var sinDev = rw.Cells[GetNCVal(NomColDgvVal.sinDev)].Value.ToLong();
                var conDev = rw.Cells[GetNCVal(NomColDgvVal.conDev)].Value.ToLong();
                var isfPag = rw.Cells[GetNCVal(NomColDgvVal.isfPag)].Value.ToLong();

                //IPC POR TR ENTRE 1 DE DIC. 21 Y FECHA DE PAGO
                var ipcPtrEntI02 = VariacionBll.ObtenerVariacion(inicIsf1, diaPag.ToDate(), false).SingleOrDefault();
                iPCPtrEntI = ipcPtrEntI02 != null ? ipcPtrEntI02.Valor : iPCPtrEntIBase;

                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G")){
                    var c = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
                    // The contribuyente is fetched again for each row, and the variation runs from
                    // this row's payment date to the end of activity. This factor later multiplies
                    // isfPag into sumRli.
                    var ipcPtrEntI04 = VariacionBll.ObtenerVariacion(diaPag.ToDate(), c.FechaFinActividad, false).SingleOrDefault();
                    iPCPtrEntIAg = ipcPtrEntI04 != null ? ipcPtrEntI04.Valor : iPCPtrEntIAgBase;
                }

                //CALCULOS
                var rebStu = "0";
                var sinDevAj = "0";
                var conDevAj = "0";
                // "14 A"/"14 G" deflate by the payment-date factor, round, then re-inflate by the
                // activity-period factor. For example, with utiAco 1,000,000, factor 1.05 and
                // activity factor 1.10, 1,000,000 / 1.05 = 952,380.95, which rounds to 952,381,
                // and × 1.10 = 1,047,619.1, which rounds to 1,047,619. Math.Round on decimal
                // rounds midpoints to even. "14 D3" copies the entered values unchanged, and any
                // other regime leaves all three as "0".
                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                {
                    rebStu = Gen.Format((long)Math.Round(Math.Round(utiAco / iPCPtrEntI) * iPCPtrEntIIAg), "numero", 0, 0);
                    sinDevAj = Gen.Format((long)Math.Round(Math.Round(sinDev / iPCPtrEntI) * iPCPtrEntIIAg), "numero", 0, 0);
                    conDevAj = Gen.Format((long)Math.Round(Math.Round(conDev / iPCPtrEntI) * iPCPtrEntIIAg), "numero", 0, 0);
                }
                else if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                {
                    rebStu = Gen.Format(utiAco, "numero", 0, 0);
                    sinDevAj = Gen.Format(sinDev, "numero", 0, 0);
                    conDevAj = Gen.Format(conDev, "numero", 0, 0);
                }
                // This step applies to every regime. Outside "14 A"/"14 G" the factor stays 1, so
                // sumRli equals isfPag. Inside them, isfPag 300,000 with factor 1.02 gives
                // 306,000.
                var sumRli = Gen.Format((long)Math.Round(isfPag * iPCPtrEntIAg), "numero", 0, 0);


                dgvAjustes.Rows.Add(dgvAjustes.Rows.Count + 1, diaPag, rebStu, sinDevAj, conDevAj, sumRli);
            }

            SetHeightAndTopControlsDgvAjustes();
            ActualizarTotales_Ajustes();
        }



        //GRILLAS
        private void CargarGrillas() {

            // Nine columns matching NomColDgvVal. Only diaPag, utiAco, sinDev and conDev are
            // editable; numero and the four derived columns are read-only.
            dgvValores.Columns.AddRange(
                Gen.DgvTxtCol(70, null, GetNCVal(NomColDgvVal.numero), true, Gen.GetStyle("center", true, false)),
                Gen.DgvCalCol(76, null, GetNCVal(NomColDgvVal.diaPag), new DgvCalColTag(MinDiaPagoIsfut, MaxDiaPago), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.utiAco), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.sinDev), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.conDev), new DgvTxtColTag("numero"), false, Gen.GetStyle("right", false, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.basInc), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.isfTas), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.creIdp), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCVal(NomColDgvVal.isfPag), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)));

            // Every adjustments column is read-only, because CalcularDgvAjustes rewrites this grid
            // completely.
            dgvAjustes.Columns.AddRange(
                Gen.DgvTxtCol(70, null, GetNCAju(NomColDgvAju.numero), true, Gen.GetStyle("center", true, false)),
                Gen.DgvCalCol(76, null, GetNCAju(NomColDgvAju.diaPag), new DgvCalColTag(MinDiaPagoIsfut, MaxDiaPago), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCAju(NomColDgvAju.rebStu), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCAju(NomColDgvAju.sinDev), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(76, null, GetNCAju(NomColDgvAju.conDev), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)),
                Gen.DgvTxtCol(73, null, GetNCAju(NomColDgvAju.sumRli), new DgvTxtColTag("numero"), true, Gen.GetStyle("right", true, false)));


            lstValDgv = new List<DgvColVal>{ new DgvColVal(DgvColVal.TipoReq.req, GetNCVal(NomColDgvVal.diaPag), "", "Debe ingresar Fecha de Pago") };

            // The shared handlers are attached before the CellLeave handler, so they run first for
            // the same event.
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvValores);

            dgvValores.CellLeave += (sender, e) => DgvValores_CellLeave(sender, e);
        }

        /// <summary>
        /// Recalculates the row returned by Gen.GetSelectedRow, not the row named by e.RowIndex,
        /// then refreshes the value totals. The adjustments grid is not touched here.
        /// </summary>
        private void DgvValores_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            var row = Gen.GetSelectedRow(dgvValores);
            RecalcularFila(row);

            ActualizarTotales_Valores();
        }


        //CALCULOS
        private void RecalcularFila(DataGridViewRow row) {
            var utiAco = Gen.GetNum(row.Cells[GetNCVal(NomColDgvVal.utiAco)].Value).ToLong();
            var sinDev = Gen.GetNum(row.Cells[GetNCVal(NomColDgvVal.sinDev)].Value).ToLong();
            var conDev = Gen.GetNum(row.Cells[GetNCVal(NomColDgvVal.conDev)].Value).ToLong();
            
            var sFn = new IsfutDto(utiAco, sinDev, conDev);
            row.Cells[GetNCVal(NomColDgvVal.basInc)].Value = Gen.Format(sFn.BasInc, "numero", 0, 0);
            row.Cells[GetNCVal(NomColDgvVal.isfTas)].Value = Gen.Format(sFn.IsfTas, "numero", 0, 0);
            row.Cells[GetNCVal(NomColDgvVal.creIdp)].Value = Gen.Format(sFn.CreIdp, "numero", 0, 0);
            row.Cells[GetNCVal(NomColDgvVal.isfPag)].Value = Gen.Format(sFn.IsfPag, "numero", 0, 0);
        }


        //IMPRESION
        private void btnVerInformeAjustes_Click(object sender, EventArgs e){
            if (dgvAjustes.Rows.Count == 0) return;

            var isfDet = new List<IsfutDetalleDto>();
            foreach (DataGridViewRow rw in dgvAjustes.Rows){
                isfDet.Add(new IsfutDetalleDto{
                    Numero = rw.Cells[GetNCAju(NomColDgvAju.numero)].Value.ToInt(),
                    DiaPag = rw.Cells[GetNCAju(NomColDgvAju.diaPag)].Value.ToDate(),
                    RebStu = rw.Cells[GetNCAju(NomColDgvAju.rebStu)].Value.ToLong(),
                    SinDev = rw.Cells[GetNCAju(NomColDgvAju.sinDev)].Value.ToLong(),
                    ConDev = rw.Cells[GetNCAju(NomColDgvAju.conDev)].Value.ToLong(),
                    SumRli = rw.Cells[GetNCAju(NomColDgvAju.sumRli)].Value.ToLong()
                });
            }
            new FrmImpresionGenerica { path = "CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT.ImpISFUT_Detalle.rdlc", titulo = "Impresión - ISFUT", TipoImpresion = Constantes.TipoImpresion.ViewReport, DataSetGenerico = isfDet }.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the adjustments report, but for all nine value columns.
        /// </summary>
        private void btnVerInforme_Click(object sender, EventArgs e){
            if (dgvValores.Rows.Count == 0) return;

            var isfDet = new List<IsfutDetalleValoresDto>();
            foreach (DataGridViewRow rw in dgvValores.Rows){
                isfDet.Add(new IsfutDetalleValoresDto{
                    Numero = rw.Cells[GetNCVal(NomColDgvVal.numero)].Value.ToInt(),
                    DiaPag = rw.Cells[GetNCVal(NomColDgvVal.diaPag)].Value.ToDate(),
                    UtiAco = rw.Cells[GetNCVal(NomColDgvVal.utiAco)].Value.ToLong(),
                    SinDev = rw.Cells[GetNCVal(NomColDgvVal.sinDev)].Value.ToLong(),
                    ConDev = rw.Cells[GetNCVal(NomColDgvVal.conDev)].Value.ToLong(),
                    BasInc = rw.Cells[GetNCVal(NomColDgvVal.basInc)].Value.ToLong(),
                    IsfTas = rw.Cells[GetNCVal(NomColDgvVal.isfTas)].Value.ToLong(),
                    CreIdp = rw.Cells[GetNCVal(NomColDgvVal.creIdp)].Value.ToLong(),
                    IsfPag = rw.Cells[GetNCVal(NomColDgvVal.isfPag)].Value.ToLong()
                });
            }
            new FrmImpresionGenerica { path = "CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT.ImpISFUT_DetalleValores.rdlc", titulo = "Impresión - " + "ISFUT", TipoImpresion = Constantes.TipoImpresion.ViewReport, DataSetGenerico = isfDet }.ShowDialog();
        }



        /// <summary>
        /// The target row is highlighted alone before the confirmation prompt so the user sees
        /// which row will go. After removal the grid is resized, the totals pass renumbers the
        /// remaining rows, and the adjustments are rebuilt.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e){
            var row = Gen.GetSelectedRow(dgvValores);
            if (row != null){
                dgvValores.ClearSelection();
                row.Selected = true;

                var sd = MessageBox.Show("Está seguro que desea eliminar la fila seleccionada?", "Advertencia!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (sd != DialogResult.Yes) return;

                dgvValores.Rows.RemoveAt(row.Index);

                SetHeightAndTopControlsDgvValores();
                ActualizarTotales_Valores();
                CalcularDgvAjustes();
            }
        }


        /// <summary>
        /// The duplicate check runs before the new row is added. Because every new row starts on
        /// MinDiaPagoIsfut, clicking Nuevo twice without changing the first new row's date is
        /// refused with the duplicate warning. The derived cells of the new row stay 0 until a
        /// CellLeave recalculates it.
        /// </summary>
        private void btnNuevo_Click(object sender, EventArgs e){
            if (HayFechasRepetidas()) return;
            if (!Gen.ValidarDgv(dgvValores, lstValDgv)) return;

            dgvValores.Rows.Add(dgvValores.Rows.Count + 1, MinDiaPagoIsfut, 0, 0, 0, 0, 0, 0, 0);
            SetHeightAndTopControlsDgvValores();
            dgvValores.ClearSelection();
            dgvValores.Rows[dgvValores.Rows.Count - 1].Selected = true;

            ActualizarTotales_Valores();
        }


        /// <summary>
        /// The height assumes 24-pixel rows, the same as the designer's RowTemplate.Height, plus 3
        /// pixels of border. For example, 3 rows give 75 and 0 rows give 27. The totals panel is
        /// then placed directly under the grid.
        /// </summary>
        private void SetHeightAndTopControlsDgvValores(){
            dgvValores.Height = Math.Max((dgvValores.Rows.Count * 24), 24);
            dgvValores.Height += 3;

            tblLayPanelTotDgvValores.Top = (dgvValores.Top + dgvValores.Height);
        }

        private void SetHeightAndTopControlsDgvAjustes(){
            dgvAjustes.Height = Math.Max((dgvAjustes.Rows.Count * 24), 24);
            dgvAjustes.Height += 3;

            tblLayPanelTotDgvAjustes.Top = (dgvAjustes.Top + dgvAjustes.Height);
        }

        /// <summary>
        /// Compares the raw cell values as strings. On the first repeat it shows the warning and
        /// returns true; otherwise it returns false, including for an empty grid.
        /// </summary>
        private bool HayFechasRepetidas(){
            var dias = new List<string>();
            foreach (DataGridViewRow rw in dgvValores.Rows){
                var f = rw.Cells[GetNCVal(NomColDgvVal.diaPag)].Value.ToString();
                
                if (dias.Contains(f))
                {
                    MessageBox.Show("No se puede repetir la fecha de pago", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }   

                dias.Add(f);
            }
            return false;
        }
        
        /// <summary>
        /// Steps in order: validate, empty five tables, insert one detail row per value row, sum
        /// the adjustment columns into one general row, update RLI nodes by regime, then audit. The
        /// sums are read from dgvAjustes as last rebuilt, and this handler does not call
        /// CalcularDgvAjustes itself.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e){
            if (HayFechasRepetidas()) return;
            if (!Gen.ValidarDgv(dgvValores, lstValDgv)) return;

            SqlZ.ExcQry("DELETE FROM ShrT_IsfutGeneral");
            SqlZ.ExcQry("DELETE FROM ShrT_IsfutDetalle");
            SqlZ.ExcQry("DELETE FROM ShrT_IsfutRentasAfectas");
            SqlZ.ExcQry("DELETE FROM ShrT_IsfutMovsReorgEmp");
            SqlZ.ExcQry("DELETE FROM ShrT_IsfutAjustesSII");

            // Parameters for each row are added right before that row's Insert. The date goes
            // through GetDiaPago so it is stored in the normalized form.
            foreach (DataGridViewRow rw in dgvValores.Rows)
            {
                SqlZ.AddPar("diaPago", GetDiaPago(rw));
                SqlZ.AddPar("utilidadAcogida", Gen.GetNum(rw.Cells[GetNCVal(NomColDgvVal.utiAco)].Value));
                SqlZ.AddPar("idpcSinDev", Gen.GetNum(rw.Cells[GetNCVal(NomColDgvVal.sinDev)].Value));
                SqlZ.AddPar("idpcConDev", Gen.GetNum(rw.Cells[GetNCVal(NomColDgvVal.conDev)].Value));
                SqlZ.Insert("ShrT_IsfutDetalle");
            }

            long rebajaStutRai = 0;
            long rebajaSacSinDev = 0;
            long rebajaSacConDev = 0;
            long rebajaRexSumaRLI = 0;
            foreach (DataGridViewRow rw in dgvAjustes.Rows){
                rebajaStutRai += rw.Cells[GetNCAju(NomColDgvAju.rebStu)].Value.ToLong();
                rebajaSacSinDev += rw.Cells[GetNCAju(NomColDgvAju.sinDev)].Value.ToLong();
                rebajaSacConDev += rw.Cells[GetNCAju(NomColDgvAju.conDev)].Value.ToLong();
                rebajaRexSumaRLI += rw.Cells[GetNCAju(NomColDgvAju.sumRli)].Value.ToLong();
            }
            SqlZ.AddPar("rebajaStutRai", rebajaStutRai);
            SqlZ.AddPar("rebajaSacSinDev", rebajaSacSinDev);
            SqlZ.AddPar("rebajaSacConDev", rebajaSacConDev);
            SqlZ.AddPar("rebajaRexSumaRLI", rebajaRexSumaRLI);
            SqlZ.Insert("ShrT_IsfutGeneral");
            
            // "14 A"/"14 G" update a single node, "14 D3" updates two nodes with the same total,
            // and any other regime updates none. Each result is passed to
            // Program.ActualizarNodoRLI_Programa.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                var ok0812 = FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "IsfutPagadoDurante2020");
                Program.ActualizarNodoRLI_Programa(ok0812);
            }
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                var ok0829 = FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "Pago30PorcientoIsfut");
                Program.ActualizarNodoRLI_Programa(ok0829);
                var ok11426 = FuncionesDB.ActualizarNodoRLI(rebajaRexSumaRLI, "Pago30PorcientoIsfutMirror");
                Program.ActualizarNodoRLI_Programa(ok11426);
            }


            //Guarda Auditoria
            var auditoria = new AuditoriaDto
            {
                TipoModulo = 11,
                TipoFuncionalidad = 70,
                TipoAccion = 2,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = null
            };
            AuditoriaBll.GuardarAuditoria(auditoria);


            MessageBox.Show("Los datos han sido guardados correctamente", "Datos Guardados", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Returns an empty string for a null row. Otherwise it returns the payment date re-parsed
        /// and re-formatted.
        /// </summary>
        private string GetDiaPago(DataGridViewRow row){
            return row == null ? "" : row.Cells[GetNCVal(NomColDgvVal.diaPag)].Value.ToDateFromStr().ToDateStr();
        }


        //TOTALES
        private void ActualizarTotales_Valores(){
            var ord = 1;
            long utiAco = 0, sinDev = 0, conDev = 0;
            long basInc = 0, isfTas = 0, creIdp = 0, isfPag = 0;
            foreach (DataGridViewRow rw in dgvValores.Rows){
                rw.Cells[GetNCVal(NomColDgvVal.numero)].Value = ord++;
                utiAco += rw.Cells[GetNCVal(NomColDgvVal.utiAco)].Value.ToLong();
                sinDev += rw.Cells[GetNCVal(NomColDgvVal.sinDev)].Value.ToLong();
                conDev += rw.Cells[GetNCVal(NomColDgvVal.conDev)].Value.ToLong();
                basInc += rw.Cells[GetNCVal(NomColDgvVal.basInc)].Value.ToLong();
                isfTas += rw.Cells[GetNCVal(NomColDgvVal.isfTas)].Value.ToLong();
                creIdp += rw.Cells[GetNCVal(NomColDgvVal.creIdp)].Value.ToLong();
                isfPag += rw.Cells[GetNCVal(NomColDgvVal.isfPag)].Value.ToLong();
            }
            lblTotVal_utiAco.Text = Gen.Format(utiAco, "numero", 0, 0);
            lblTotVal_sinDev.Text = Gen.Format(sinDev, "numero", 0, 0);
            lblTotVal_conDev.Text = Gen.Format(conDev, "numero", 0, 0);
            lblTotVal_basInc.Text = Gen.Format(basInc, "numero", 0, 0);
            lblTotVal_isfTas.Text = Gen.Format(isfTas, "numero", 0, 0);
            lblTotVal_creIdp.Text = Gen.Format(creIdp, "numero", 0, 0);
            lblTotVal_isfPag.Text = Gen.Format(isfPag, "numero", 0, 0);
        }

        /// <summary>
        /// Same pattern for the adjustments grid: renumbers the rows and sums the four amount
        /// columns into the total labels.
        /// </summary>
        private void ActualizarTotales_Ajustes(){
            var ord = 1;
            long rebStu = 0, sinDev = 0, conDev = 0, sumRli = 0;
            foreach (DataGridViewRow rw in dgvAjustes.Rows){
                rw.Cells[GetNCAju(NomColDgvAju.numero)].Value = ord++;
                rebStu += rw.Cells[GetNCAju(NomColDgvAju.rebStu)].Value.ToLong();
                sinDev += rw.Cells[GetNCAju(NomColDgvAju.sinDev)].Value.ToLong();
                conDev += rw.Cells[GetNCAju(NomColDgvAju.conDev)].Value.ToLong();
                sumRli += rw.Cells[GetNCAju(NomColDgvAju.sumRli)].Value.ToLong();
            }
            lblTotAju_rebStu.Text = Gen.Format(rebStu, "numero", 0, 0);
            lblTotAju_sinDev.Text = Gen.Format(sinDev, "numero", 0, 0);
            lblTotAju_conDev.Text = Gen.Format(conDev, "numero", 0, 0);
            lblTotAju_sumRli.Text = Gen.Format(sumRli, "numero", 0, 0);
        }

	}
}
