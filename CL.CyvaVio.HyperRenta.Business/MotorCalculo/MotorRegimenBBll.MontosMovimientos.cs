/*
 * Reads summed tax amounts from the reorganization, readjustment and withdrawn-income tables into
 * caller-supplied ref values and DTO fields, answers whether those tables hold matching rows,
 * derives amounts for new report lines, and drives a per-cut-date cycle over withdrawals or
 * dividends. Every query is built as a string, run through SqlZ.ExcQry, and read back row by row
 * with GetLngN as a null guard before GetLng. The two Existen methods count rows with the same
 * filters that the matching Montos methods sum over. The cycle relies on instance state
 * (OrigenDistribucion, listFechasCorte, fechaCorte, the saldoRetDiv fields), which it resets
 * before the loop and again after each date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {




        /// <summary>
        /// Fills the ref outputs from one SUM query whose table depends on tipo. A target is
        /// written only when its summed column is not NULL. If nothing matches, SQL returns a
        /// single all-NULL row, so every ref value keeps what the caller passed in. montoDdan is
        /// set only here; MontosMovRentasRetiradas has no matching output.
        /// </summary>
        private void MontosMovReorGanizacion(string concepto, int tipo, ref long montorai, ref long montoDdan, ref RexDto rexDtoa, ref SacDto sacDtoa, ref long montoStut)
        {
            var sql = "";
            //0 Fusion
            //1 division
            sql = "";
            // Only 0 selects the filtered reorganization table; any other value, not just 1, takes
            // the else branch.
            if (tipo == 0)
            {
                sql = "select ";
                sql += " sum(renAfe) renAfe1,";
                sql += " sum(difDep) difDep,";
                sql += " sum(renRap) renRap,";
                sql += " sum(renPer) renPer,";
                sql += " sum(excDis) excDis,";
                sql += " sum(utiAfe) utiAfe,";
                sql += " sum(renGen) renGen,";
                sql += " sum(renExe) renExe,";
                sql += " sum(otrRen) otrRen,";
                sql += " sum(ingRen) ingRen,";
                sql += " sum(nr19sd) nr19sd,";
                sql += " sum(nr19cd) nr19cd,";
                sql += " sum(nr20sd) nr20sd,";
                sql += " sum(nr20cd) nr20cd,";
                sql += " sum(suReSd) suReSd,";
                sql += " sum(suReCd) suReCd,";
                sql += " sum(crIp17) crIp17,";
                sql += " sum(ac16sd) ac16sd,";
                sql += " sum(ac16cd) ac16cd,";
                sql += " sum(crIp16) crIp16,";
                sql += " sum(creImp) creImp,";
                sql += " sum(salTot) salTot";
                // concepto is pasted into the IN list unchanged, so the caller must pass a
                // comma-separated list that is already valid SQL, e.g. quoted codes. Values are
                // compared after trimming spaces on both sides of tipReo.
                sql += " from ShrT_MovimientosRREreorganizaciones where rtrim(ltrim(tipReo))  in (" + concepto + ")";
            }
            else
            {
                sql = "select ";
                sql += " sum(renAfe) renAfe1,";
                sql += " sum(difDep) difDep,";
                sql += " sum(renRap) renRap,";
                sql += " sum(renPer) renPer,";
                sql += " sum(excDis) excDis,";
                sql += " sum(utiAfe) utiAfe,";
                sql += " sum(renGen) renGen,";
                sql += " sum(renExe) renExe,";
                sql += " sum(otrRen) otrRen,";
                sql += " sum(ingRen) ingRen,";
                sql += " sum(nr19sd) nr19sd,";
                sql += " sum(nr19cd) nr19cd,";
                sql += " sum(nr20sd) nr20sd,";
                sql += " sum(nr20cd) nr20cd,";
                sql += " sum(suReSd) suReSd,";
                sql += " sum(suReCd) suReCd,";
                sql += " sum(crIp17) crIp17,";
                sql += " sum(ac16sd) ac16sd,";
                sql += " sum(ac16cd) ac16cd,";
                sql += " sum(crIp16) crIp16,";
                sql += " sum(creImp) creImp,";
                sql += " sum(salTot) salTot";
                // This branch has no WHERE clause and no use of concepto: it sums the whole
                // readjustment table.
                sql += " from ShrT_MovimientosRREreorganizaciones_reajustes";
            }


            // An aggregate with no GROUP BY gives exactly one row, so the loop below runs once per
            // call.
            SqlRows listaSqlRow = SqlZ.ExcQry(sql, true);
            if (listaSqlRow != null)
            {
                foreach (var item in listaSqlRow)
                {
                    // The alias is renAfe1 here, not renAfe as in MontosMovRentasRetiradas.
                    // Renaming the alias in the SELECT without renaming it here would leave
                    // montorai unset.
                    if (item.GetLngN("renAfe1") != null)
                    {
                        montorai = item.GetLng("renAfe1");
                    }

                    if (item.GetLngN("difDep") != null)
                    {
                        montoDdan = item.GetLng("difDep");

                    }

                    if (item.GetLngN("renRap") != null)
                    {
                        // The column-to-property mapping below (renPer to OtrasRentas, renExe to
                        // RenCapPopu, otrRen to RentasExentas, and so on) is repeated in
                        // MontosMovRentasRetiradas, so keep the two in step.
                        rexDtoa.RentasRap = item.GetLng("renRap");

                    }

                    if (item.GetLngN("renPer") != null)
                    {
                        rexDtoa.OtrasRentas = item.GetLng("renPer");

                    }

                    if (item.GetLngN("excDis") != null)
                    {
                        rexDtoa.RegBRentasExcesoDistrD = item.GetLng("excDis");

                    }

                    if (item.GetLngN("utiAfe") != null)
                    {
                        rexDtoa.RtaIsFut = item.GetLng("utiAfe");

                    }

                    if (item.GetLngN("renGen") != null)
                    {
                        rexDtoa.RegBRentasG31121983 = item.GetLng("renGen");

                    }

                    if (item.GetLngN("renExe") != null)
                    {
                        rexDtoa.RenCapPopu = item.GetLng("renExe");

                    }

                    if (item.GetLngN("otrRen") != null)
                    {
                        rexDtoa.RentasExentas = item.GetLng("otrRen");

                    }

                    if (item.GetLngN("ingRen") != null)
                    {
                        rexDtoa.INR = item.GetLng("ingRen");

                    }

                    // From here on the columns go into the SAC DTO instead of the REX DTO. Each
                    // column replaces the property's value; nothing is added to it.
                    if (item.GetLngN("nr19sd") != null)
                    {
                        sacDtoa.Acum01NoRestSinDerechoDev = item.GetLng("nr19sd");

                    }

                    if (item.GetLngN("nr19cd") != null)
                    {
                        sacDtoa.Acum01NoRestConDerechoDev = item.GetLng("nr19cd");

                    }

                    if (item.GetLngN("nr20sd") != null)
                    {
                        sacDtoa.RegBNoRes2020SinDev = item.GetLng("nr20sd");

                    }

                    if (item.GetLngN("nr20cd") != null)
                    {
                        sacDtoa.RegBNoRes2020ConDev = item.GetLng("nr20cd");

                    }

                    if (item.GetLngN("suReSd") != null)
                    {
                        sacDtoa.Acum01RestSinDerechoDev = item.GetLng("suReSd");

                    }

                    if (item.GetLngN("suReCd") != null)
                    {
                        sacDtoa.Acum01RestConDerechoDev = item.GetLng("suReCd");

                    }

                    if (item.GetLngN("crIp17") != null)
                    {
                        sacDtoa.Credito01Ipe = item.GetLng("crIp17");

                    }

                    if (item.GetLngN("ac16sd") != null)
                    {
                        sacDtoa.Acum31SinDerechoDev = item.GetLng("ac16sd");

                    }

                    if (item.GetLngN("ac16cd") != null)
                    {
                        sacDtoa.Acum31ConDerechoDev = item.GetLng("ac16cd");

                    }

                    if (item.GetLngN("crIp16") != null)
                    {
                        sacDtoa.Credito31Ipe = item.GetLng("crIp16");

                    }

                    if (item.GetLngN("creImp") != null)
                    {
                        sacDtoa.CreditoArt21 = item.GetLng("creImp");

                    }

                    // The total balance goes back through its own ref parameter, not through
                    // either DTO.
                    if (item.GetLngN("salTot") != null)
                    {
                        montoStut = item.GetLng("salTot");

                    }



                }


            }
        }


        /// <summary>
        /// Sums the adjudicated rows of the withdrawn-income control table into the same REX and
        /// SAC properties as MontosMovReorGanizacion, minus the difDep output. NULL sums leave the
        /// caller's values as they were.
        /// </summary>
        private void MontosMovRentasRetiradas(ref long montorai, ref RexDto rexDtoa, ref SacDto sacDtoa, ref long montoStut)
        {
            var sql = "";
            sql = "";

            sql = " Select sum(renAfe) renAfe ,";
            sql += "sum(renRap) renRap  ,";
            sql += "sum(renPer) renPer  ,";
            sql += "sum(excDis) excDis  ,";
            sql += "sum(utiAfe) utiAfe  ,";
            sql += "sum(renGen) renGen  ,";
            sql += "sum(renExe) renExe  ,";
            sql += "sum(otrRen) otrRen  ,";
            sql += "sum(ingRen) ingRen  ,";
            sql += "sum(nr19sd) nr19sd  ,";
            sql += "sum(nr19cd) nr19cd  ,";
            sql += "sum(nr20sd) nr20sd  ,";
            sql += "sum(nr20cd) nr20cd  ,";
            sql += "sum(suReSd) suReSd  ,";
            sql += "sum(suReCd) suReCd  ,";
            sql += "sum(crIp17) crIp17  ,";
            sql += "sum(ac16sd) ac16sd  ,";
            sql += "sum(ac16cd) ac16cd  ,";
            sql += "sum(crIp16) crIp16  ,";
            sql += "sum(creImp) creImp  ,";
            sql += "sum(salTot) salTot  ";
            // This adjudi = 1 filter must match ExistenMovRentasRetiradas, so that a true result
            // there means these sums cover at least one row.
            sql += " from [ShrT_ControlRentasRetiradas]  where adjudi = 1 ";
            SqlRows listaSqlRow = SqlZ.ExcQry(sql, true);

            if (listaSqlRow != null)
            {
                foreach (var item in listaSqlRow)
                {
                    // The plain alias renAfe is read here, unlike the renAfe1 alias in the
                    // reorganization query.
                    if (item.GetLngN("renAfe") != null)
                    {
                        montorai = item.GetLng("renAfe");
                    }


                    if (item.GetLngN("renRap") != null)
                    {
                        rexDtoa.RentasRap = item.GetLng("renRap");

                    }

                    if (item.GetLngN("renPer") != null)
                    {
                        rexDtoa.OtrasRentas = item.GetLng("renPer");

                    }

                    if (item.GetLngN("excDis") != null)
                    {
                        rexDtoa.RegBRentasExcesoDistrD = item.GetLng("excDis");

                    }

                    if (item.GetLngN("utiAfe") != null)
                    {
                        rexDtoa.RtaIsFut = item.GetLng("utiAfe");

                    }

                    if (item.GetLngN("renGen") != null)
                    {
                        rexDtoa.RegBRentasG31121983 = item.GetLng("renGen");

                    }

                    if (item.GetLngN("renExe") != null)
                    {
                        rexDtoa.RenCapPopu = item.GetLng("renExe");

                    }

                    if (item.GetLngN("otrRen") != null)
                    {
                        rexDtoa.RentasExentas = item.GetLng("otrRen");

                    }

                    if (item.GetLngN("ingRen") != null)
                    {
                        rexDtoa.INR = item.GetLng("ingRen");

                    }

                    if (item.GetLngN("nr19sd") != null)
                    {
                        sacDtoa.Acum01NoRestSinDerechoDev = item.GetLng("nr19sd");

                    }

                    if (item.GetLngN("nr19cd") != null)
                    {
                        sacDtoa.Acum01NoRestConDerechoDev = item.GetLng("nr19cd");

                    }

                    if (item.GetLngN("nr20sd") != null)
                    {
                        sacDtoa.RegBNoRes2020SinDev = item.GetLng("nr20sd");

                    }

                    if (item.GetLngN("nr20cd") != null)
                    {
                        sacDtoa.RegBNoRes2020ConDev = item.GetLng("nr20cd");

                    }

                    if (item.GetLngN("suReSd") != null)
                    {
                        sacDtoa.Acum01RestSinDerechoDev = item.GetLng("suReSd");

                    }

                    if (item.GetLngN("suReCd") != null)
                    {
                        sacDtoa.Acum01RestConDerechoDev = item.GetLng("suReCd");

                    }

                    if (item.GetLngN("crIp17") != null)
                    {
                        sacDtoa.Credito01Ipe = item.GetLng("crIp17");

                    }

                    if (item.GetLngN("ac16sd") != null)
                    {
                        sacDtoa.Acum31SinDerechoDev = item.GetLng("ac16sd");

                    }

                    if (item.GetLngN("ac16cd") != null)
                    {
                        sacDtoa.Acum31ConDerechoDev = item.GetLng("ac16cd");

                    }

                    if (item.GetLngN("crIp16") != null)
                    {
                        sacDtoa.Credito31Ipe = item.GetLng("crIp16");

                    }

                    if (item.GetLngN("creImp") != null)
                    {
                        sacDtoa.CreditoArt21 = item.GetLng("creImp");

                    }

                    if (item.GetLngN("salTot") != null)
                    {
                        montoStut = item.GetLng("salTot");

                    }



                }


            }
        }

        /// <summary>
        /// COUNT(*) always returns one row, so GetRow(0) has a row to read. The result is true once
        /// at least one adjudicated row exists.
        /// </summary>
        private Boolean ExistenMovRentasRetiradas()
        {
            string sql = "SELECT COUNT(*) valor FROM ShrT_ControlRentasRetiradas WHERE adjudi = 1";

            SqlRows sqlRows = SqlZ.ExcQry(sql, true);

            return sqlRows.GetRow(0).GetInt("valor") > 0;
        }


        /// <summary>
        /// Counts with the same table choice and filter as MontosMovReorGanizacion, including the
        /// unfiltered readjustment table when tipo is not 0. concepto must be a valid SQL IN list
        /// here too.
        /// </summary>
        private Boolean ExistenMovReorGanizacion(string concepto, int tipo = 0)
        {//0 Fusion
            //1 division
            string sql;
            if (tipo == 0)
            {
                sql = "SELECT COUNT(*) valor FROM ShrT_MovimientosRREreorganizaciones WHERE RTRIM(LTRIM(tipReo)) IN (" + concepto + ")";
            }
            else
            {
                sql = "SELECT COUNT(*) valor FROM ShrT_MovimientosRREreorganizaciones_reajustes";
            }

            SqlRows sqlRows = SqlZ.ExcQry(sql, true);

            return sqlRows.GetRow(0).GetInt("valor") > 0;
        }

        /// <summary>
        /// Returns the amount for a new line, chosen by concept: 301 reads a contributor-structure
        /// total, 302 reads one reduction column picked by op, and 303 reads the REX reduction with
        /// its sign flipped. Any other concept returns 0. When a query returns several rows, the
        /// last non-NULL value wins.
        /// </summary>
        private long MontosLineasNuevas(int concepto, int tiporegimen, int op = 0)
        {
            long monto = 0;
            int estructura = 0;
            long gastoNoTributario = 0;
            SqlRows listaSqlRow = new SqlRows();

            // Regime 2 sets the structure id whatever the concept, but only concept 301 uses it.
            if (tiporegimen == 2)//14 D3
            {
                estructura = 866;
            }

            // For regime 1 the structure id, and the rejected-expense sum that is added later,
            // apply only when the concept is 301.
            if (tiporegimen == 1) //14 D8
            {
                if (concepto == 301)
                {
                    estructura = 763;
                    // The enum member is cast to int and concatenated as the Gna_Id filter. The
                    // sum of its current-paid amounts becomes gastoNoTributario.
                    listaSqlRow = SqlZ.ExcQry("select sum([Gnd_MontoPagadoAct]) valor from [ShrT_GastoProvNoAfectoDetalle] where [Gna_Id] =" + (int)EstructuraNegativos.PagosImpGastosRechazados + "", true);

                    if (listaSqlRow != null)
                    {
                        foreach (var item in listaSqlRow)
                        {
                            if (item.GetLngN("valor") != null)
                            {
                                gastoNoTributario = item.GetLngN("valor").Value;
                            }
                        }
                    }

                }

            }

            switch (concepto)
            {
                case 301:
                    // With any regime other than 1 or 2, estructura stays 0. No structure total is
                    // read then, so concept 301 returns just gastoNoTributario, which is 0 outside
                    // regime 1.
                    if (estructura != 0)
                    {
                        listaSqlRow = SqlZ.ExcQry("select [Eco_MonTotAcum] valor from [ShrT_EstructuraContrib] where[Est_Id] = " + estructura.ToString() + "", true);
                        if (listaSqlRow != null)
                        {
                            foreach (var item in listaSqlRow)
                            {
                                if (item.GetLngN("valor") != null)
                                {
                                    monto = item.GetLngN("valor").Value;
                                }
                            }
                        }

                    }
                    // Example: regime 1, Eco_MonTotAcum 1000 and rejected-expense payments 200
                    // give 1200. Regime 2 with a total of 1000 gives 1000.
                    monto = monto + gastoNoTributario;
                    break;
                case 302:
                    var campoSel = "";
                    // op selects which reduction column of ShrT_IsfutGeneral is read: 0 the RAI
                    // reduction, 1 SAC without refunds, 2 SAC with refunds.
                    switch (op)
                    {
                        case 0: //RTI
                            campoSel = "rebajastutrai";
                            break;
                        case 1: //SAC SIN DEVOLUCIONES
                            campoSel = "rebajaSacSinDev";
                            break;
                        case 2: //SAC CON DEVOLUCIONES
                            campoSel = "rebajaSacConDev";
                            break;

                    }
                    var sql1 = "select " + campoSel + " valor from ShrT_IsfutGeneral";

                    listaSqlRow = SqlZ.ExcQry(sql1, true);

                    if (listaSqlRow != null)
                    {
                        foreach (var item in listaSqlRow)
                        {
                            if (item.GetLngN("valor") != null)
                            {
                                monto = item.GetLngN("valor").Value;
                            }
                        }
                    }
                    break;
                case 303:
                    listaSqlRow = SqlZ.ExcQry("select rebajarexsumarli valor from ShrT_IsfutGeneral", true);
                    if (listaSqlRow != null)
                    {

                        foreach (var item in listaSqlRow)
                        {
                            if (item.GetLngN("valor") != null)
                            {
                                monto = item.GetLngN("valor").Value;
                            }
                        }
                    }

                    // The stored reduction is returned negated, e.g. 500 becomes -500. A NULL
                    // value leaves monto at 0, which stays 0.
                    monto *= -1;
                    break;
            }


            return monto;
        }


        /// <summary>
        /// Rebuilds the Regimen B sequence for one year: it picks the cut dates for the current
        /// distribution source, then for each date it distributes, computes credits and works out
        /// the composition. Running totals and the two saldo fields are cleared between dates, so
        /// each date starts from zero.
        /// </summary>
        private void CicloGastosRetirosDividendosAnio(int tipoAnexo, string tiporegimen)
        {
            // The sequence list and its correlative counter are reset on each call, so sequences
            // built by an earlier call are dropped.
            listSecuenciaRegimenB = new List<SecuenciaDto>();
            CorrelativoId = 0;

            var idVariacion = string.Empty;
            var valorVariacion = 0m;

            // Only "RETIROS" and "DIVIDENDOS" pick a date list. Any other origin yields null, and
            // the method returns before touching balances or loading provisional dividends.
            listFechasCorte = OrigenDistribucion == "RETIROS" ? retirosData.ListFechasCorte : OrigenDistribucion == "DIVIDENDOS" ? dividendoData.ListFechasCorte : null;

            if (listFechasCorte == null)
                return;

            saldoRetDivImpNormalNoImp = 0L;
            saldoRetDivIsFutNoImp = 0L;

            //Obtener Dividendos Provisorios
            DividendosProvisorios = DividendosDal.ObtieneDividendosProvisorios();

            // Dates are handled oldest first. fechaCorte keeps only the date part, while
            // fechaInicioCorte keeps the full value that was read.
            foreach (var fecha in listFechasCorte.OrderBy(x => x.Date))
            {
                fechaCorte = fecha.Date;
                fechaInicioCorte = fecha;

                // SingleOrDefault gives null when no IPC variation is found, which leaves the
                // factor at 0 below. It throws if more than one is returned.
                var variacionIpc = VariacionIpc(fecha, FechaFinal)
                    .SingleOrDefault();

                idVariacion = "B_5.1.1.1";
                valorVariacion = 0;
                if (variacionIpc != null)
                    valorVariacion = variacionIpc.Valor;


                // tiporegimen is upper-cased before the check, so "14 d3" also matches. A null
                // tiporegimen would throw here.
                if (tiporegimen.ToUpper().In("14 D3"))
                {
                    // The 14 D3 path passes a fixed factor of 1 instead of the IPC variation read
                    // above.
                    DistribuirRetirosDividendosProvisorios14D3(tipoAnexo, null, fechaCorte, 1, false);
                }
                else
                {
                    DistribuirRetirosDividendosProvisorios(tipoAnexo, null, fechaCorte, valorVariacion, false);
                }

                // Credits are computed against FechaFinal with the fixed variation id set above,
                // after the distribution step and before the composition step.
                CalculaCreditosRmteInicial(FechaFinal, true, idVariacion);

                if (tiporegimen.ToUpper().In("14 D3"))
                {
                    // Same split as the distribution step: 14 D3 gets factor 1, every other regime
                    // gets the date's IPC variation.
                    DeterminaComposicionRetDiv(fecha.Date, true, 1);
                }
                else
                {
                    DeterminaComposicionRetDiv(fecha.Date, true, valorVariacion);
                }


                // Totals and both saldo fields are cleared after each date so that amounts from
                // one cut date do not carry into the next.
                LimpiaTotalesComposicion();
                saldoRetDivImpNormalNoImp = 0L;
                saldoRetDivIsFutNoImp = 0L;
            }
        }

        /// <summary>
        /// Sends the work to the withdrawals or the dividends composition method, based on
        /// OrigenDistribucion. Any other origin value does nothing. The IPC factor defaults to 1
        /// when the caller leaves it out.
        /// </summary>
        public void DeterminaComposicionRetDiv(DateTime fechaCorte, bool anio = false, decimal variacionIpc = 1)
        {
            if (OrigenDistribucion == "RETIROS")
                DeterminaComposicionRetirosRegimenB(fechaCorte, anio, variacionIpc);

            if (OrigenDistribucion == "DIVIDENDOS")
                DeterminaComposicionDividendosRegimenB(fechaCorte, anio, variacionIpc);
        }



    }
}
