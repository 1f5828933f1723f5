/*
 * Recomputes the CPT summary rows stored in ShrT_CPTSimplificado and turns them into the box
 * values of two tax forms. RecalculoCPT drives the work. It first calls GuardarResumen so that all
 * 28 summary rows exist. It then writes each item through GuardarCPTSimplificadoPorItem, using
 * amounts from ObtenerDatosRLI, direct SQL sums and other DAL classes, and calls
 * GuardarCPTSimplificado to recompute the total rows 1 and 20. For regime "14 D3" it also mirrors
 * row 20 into ShrT_SaldoFinalRAI. recuadro19, recuadro23 and ObtenerCPTSimplificado only read the
 * stored rows back, so the state they share is the database tables, the SqlZ parameter calls and
 * VarGlobal.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.Repository;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Has no fields. Every method works through SqlZ queries against the database; the
    /// recalculation also reads VarGlobal for the current contributor id and regime.
    /// </summary>
    public static class CPTSimplificadoDal
    {

        /// <summary>
        /// Recomputes the two total rows from the item amounts currently stored: row 1 from ids 2
        /// to 9, and row 20 from ids 10 to 28. Only TipoOrigen 0 reads the table. Any other value
        /// leaves every monto at 0, so rows 1 and 20 are both written as 0. RecalculoCPT calls it
        /// with 0, after the items have been written.
        /// </summary>
        public static void GuardarCPTSimplificado(int TipoOrigen, string tiporegimen)
        {
            try
            {
                // Subtotals for row 1: ite_11 collects the added items, ite_10 the deducted ones,
                // and ite_13 is their difference.
                long ite_10 = 0;
                long ite_11 = 0;
                long ite_13 = 0;

                // One accumulator per CPT_Id. Ids 1 and 20 have none because they are the totals
                // this method writes. Every accumulator starts at 0, so an id with no row in the
                // table counts as 0 in both formulas.
                long monto2 = 0;
                long monto3 = 0;
                long monto4 = 0;
                long monto5 = 0;
                long monto6 = 0;
                long monto7 = 0;
                long monto8 = 0;
                long monto9 = 0;
                long monto10 = 0;
                long monto11 = 0;
                long monto12 = 0;
                long monto13 = 0;
                long monto14 = 0;
                long monto15 = 0;
                long monto16 = 0;
                long monto17 = 0;
                long monto18 = 0;
                long monto19 = 0;
                long monto21 = 0;
                long monto22 = 0;
                long monto23 = 0;
                long monto24 = 0;
                long monto25 = 0;
                long monto26 = 0;
                long monto27 = 0;
                long monto28 = 0;
                long itefinal = 0;
                long itefinal1 = 0;

                if (TipoOrigen == 0)
                {
                    // Reads every summary row in CPT_Id order. Each row's amount lands in the
                    // variable whose suffix is its id.
                    var dtResCPT = SqlZ.ExcQry("Select [CPT_Id],[CPT_NOMBRE],[CPT_TIPOINGRESO],[CPT_MONTO] from [ShrT_CPTSimplificado] order by [CPT_Id] ", true);

                    if (dtResCPT != null)
                    {
                        foreach (var dr in dtResCPT)
                        {
                            // GetIntN returns a nullable id. A null id, and ids 1, 20 or anything
                            // above 28, match no case, and the row adds nothing.
                            switch (dr.GetIntN("CPT_Id"))
                            {
                                case 2:
                                    // A null CPT_MONTO makes this nullable-to-long cast throw, and
                                    // the catch block then rethrows it as SelnoRixException.
                                    monto2 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 3:
                                    monto3 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 4:
                                    monto4 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 5:
                                    monto5 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 6:
                                    monto6 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 7:
                                    monto7 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 8:
                                    monto8 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 9:
                                    monto9 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 10:
                                    monto10 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 11:
                                    monto11 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 12:
                                    monto12 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 13:
                                    monto13 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 14:
                                    monto14 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 15:
                                    monto15 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 16:
                                    monto16 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 17:
                                    monto17 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 18:
                                    monto18 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 19:
                                    monto19 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 21:
                                    monto21 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 22:
                                    monto22 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 23:
                                    monto23 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 24:
                                    monto24 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 25:
                                    monto25 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 26:
                                    monto26 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 27:
                                    monto27 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                                case 28:
                                    monto28 = (long)dr.GetLngN("CPT_MONTO");
                                    break;
                            }
                        }
                    }
                }

                // Row 1 adds ids 2, 3, 4 and 8 and subtracts ids 5, 6, 7 and 9 with their signs as
                // stored, without Abs. The deduction rows therefore have to hold positive amounts.
                // Example: 2=1000, 3=200, 4=50, 8=0 give ite_11=1250; 5=100, 6=0, 7=300, 9=50 give
                // ite_10=450; ite_13 is 800.
                ite_10 = monto7 + monto6 + monto5 + monto9;
                ite_11 = monto2 + monto3 + monto4 + monto8;
                ite_13 = ite_11 - ite_10;
                // The CPT_MONTO parameter is set just before the Update that targets the row with
                // CPT_Id 1.
                SqlZ.AddPar("CPT_MONTO", ite_13);
                SqlZ.Update("ShrT_CPTSimplificado", "CPT_Id", 1);

                // For "14 D3" the added group also includes ids 22, 27 and 28, and id 23 is
                // deducted. Otherwise ids 27 and 28 move to the deducted group, and ids 22 and 23
                // are not used at all.
                if ((tiporegimen.ToUpper()).In(new string[] { "14 D3" }))
                {
                    // Example for 14 D3: 10=5000, 13=1000, 27=200 with 16=-300 and 17=500 give
                    // 6200 minus 800, so 5400. The same values in the other branch give 6000 minus
                    // (300+500+200), so 5000.
                    itefinal = monto10 + monto21 + monto11 + monto12 + monto13 + monto22 + monto14 + monto27 + monto28 + monto18;
                    // Abs makes each deducted item reduce the total whatever sign it was stored
                    // with. RecalculoCPT stores some of these items as negatives (retiros and
                    // dividendos are negated) and others as positives.
                    itefinal1 = System.Math.Abs(monto23) + System.Math.Abs(monto24) + System.Math.Abs(monto15) + System.Math.Abs(monto16) + System.Math.Abs(monto17) + System.Math.Abs(monto25) + System.Math.Abs(monto26) + System.Math.Abs(monto19);
                    itefinal = itefinal - itefinal1;
                }
                else
                {
                    itefinal = monto10 + monto21 + monto11 + monto12 + monto13 + monto18;
                    itefinal1 = System.Math.Abs(monto15) + System.Math.Abs(monto16) + System.Math.Abs(monto17) + System.Math.Abs(monto19) + System.Math.Abs(monto24) + System.Math.Abs(monto25) + System.Math.Abs(monto26) + System.Math.Abs(monto27) + System.Math.Abs(monto28);
                    itefinal = itefinal - itefinal1;
                }

                // The closing total goes to the row with CPT_Id 20. RecalculoCPT later reads it
                // back for the ShrT_SaldoFinalRAI mirror.
                SqlZ.AddPar("CPT_MONTO", itefinal);
                SqlZ.Update("ShrT_CPTSimplificado", "CPT_Id", 20);
            }
            catch (Exception ex)
            {
                // The exception goes to the "DAL" policy first. It is then wrapped and rethrown in
                // every case, so callers always see a SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// An Item above 0 updates that existing row's amount and CPT_METODO and resets
        /// CPT_TIPOINGRESO to 0. CPT_NOMBRE is left untouched, so texto is only used on insert. An
        /// Item of 0 or below inserts a new row with that id and texto as its name. An inserted row
        /// with an empty texto is exactly what GuardarResumen's empty-name check detects, and its
        /// next run wipes both tables.
        /// </summary>
        public static void GuardarCPTSimplificadoPorItem(int Item, int Modo, string texto, long monto)
        {
            try
            {
                if (Item > 0)
                {
                    // CPT_TIPOINGRESO is written as 0 on both paths, whatever the row held before.
                    SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                    SqlZ.AddPar("CPT_MONTO", monto);
                    SqlZ.AddPar("CPT_METODO", Modo);
                    SqlZ.Update("ShrT_CPTSimplificado", "CPT_Id", Item);
                }
                else
                {
                    // The id inserted is the Item value itself, so it is 0 or negative on this
                    // path.
                    SqlZ.AddPar("CPT_Id", Item);
                    SqlZ.AddPar("CPT_NOMBRE", texto);
                    SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                    SqlZ.AddPar("CPT_MONTO", monto);
                    SqlZ.AddPar("CPT_METODO", Modo);
                    SqlZ.Insert("ShrT_CPTSimplificado");
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Sums Eco_MonTotAcum over a fixed set of ShrT_EstructuraContrib Est_Id values, chosen by
        /// regime and TipoOrigen, and then applies a sign. A regime other than "14 D3" or "14 D8"
        /// returns 0, and so does the one origin per regime that skips the query. The method has no
        /// try/catch of its own.
        /// </summary>
        public static long ObtenerDatosRLI(int TipoOrigen, string tiporegimen)
        {
            long resultado = 0;
            // The D3 test passes tiporegimen as given, while the D8 test below uppercases it
            // first.
            if ((tiporegimen).In(new string[] { "14 D3" }))
            {

                // idEstructura is spliced as a comma-separated list into the SQL IN clause.
                // multiplicacion turns the sum negative for the origins whose CPT item is a
                // deduction.
                string idEstructura = "";
                int multiplicacion = 1;

                // Example: DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA sums Est_Id 998. A sum
                // of 5000 comes back as -5000.
                switch (TipoOrigen)
                {
                    //Item 24
                    case (int)ORIGENES.DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA:
                        idEstructura = "998";
                        multiplicacion = -1;
                        break;
                    //Item 12                    
                    case (int)ORIGENES.DETALLE_REPOSICION_PERDIDAS_ARRASTRE:
                        idEstructura = "988,888";
                        break;
                    //Item 25
                    case (int)ORIGENES.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO:
                        idEstructura = "835";
                        multiplicacion = -1;
                        break;
                    //Item 26
                    case (int)ORIGENES.CTD_IMPUTABLE_CONTRA_IPE:
                        // This empty list is never sent to SQL, because the check below skips the
                        // query for this origin. In 14 D3 it therefore returns 0, and RecalculoCPT
                        // uses its own montoCTD instead.
                        idEstructura = "";
                        break;
                    //Item 27
                    case (int)ORIGENES.INCENTIVO_AHORRO:
                        idEstructura = "892";
                        break;
                    //Item 28
                    case (int)ORIGENES.BASE_IDPC_VOLUNTARIO:
                        idEstructura = "893";
                        break;
                    //Item 16
                    case (int)ORIGENES.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR:
                        // The tab inside this list is whitespace to SQL, so the IN clause still
                        // reads six ids.
                        idEstructura = "864,865,866\t,867,868,869";
                        break;
                }

                if ((TipoOrigen) != (int)ORIGENES.CTD_IMPUTABLE_CONTRA_IPE)
                {
                    // SUM yields exactly one row. Its value is NULL when no Est_Id matches, and
                    // the HasValue check then leaves resultado at 0.
                    var resultados3 = SqlZ.ExcQry("select Sum([eco_MontotAcum]) valor from [ShrT_EstructuraContrib] where [Est_Id] in (" + idEstructura + ")", true);
                    if (resultados3 != null)
                    {
                        foreach (var reg3 in resultados3)
                        {
                            if (reg3.GetLngN("valor").HasValue)
                            {
                                resultado = (long)reg3.GetLngN("valor");
                            }
                        }
                    }
                }
                // A skipped query leaves resultado at 0, so the sign change has no effect for that
                // origin.
                resultado = resultado * multiplicacion;

                return resultado;
            }
            else if ((tiporegimen.ToUpper()).In(new string[] { "14 D8" }))
            {
                // In 14 D8 every listed origin except reposición de pérdidas is negated. Example:
                // CTD_IMPUTABLE_CONTRA_IPE with Est_Id 917 summing 300 and 945 summing 200 returns
                // -500.
                string idEstructura2 = "";
                int multiplicacion2 = 1;
                switch (TipoOrigen)
                {

                    //Item 12
                    case (int)ORIGENES.DETALLE_REPOSICION_PERDIDAS_ARRASTRE:
                        idEstructura2 = "1006,981";
                        break;
                    //Item 16
                    case (int)ORIGENES.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR:
                        idEstructura2 = "967";
                        multiplicacion2 = -1;
                        break;
                    //Item 25
                    case (int)ORIGENES.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO:
                        idEstructura2 = "939,941";
                        multiplicacion2 = -1;
                        break;
                    //Item 26
                    case (int)ORIGENES.CTD_IMPUTABLE_CONTRA_IPE:
                        idEstructura2 = "917,945";
                        multiplicacion2 = -1;
                        break;
                    //Item 27
                    case (int)ORIGENES.INCENTIVO_AHORRO:
                        idEstructura2 = "944";
                        multiplicacion2 = -1;
                        break;
                    //Item 28
                    case (int)ORIGENES.BASE_IDPC_VOLUNTARIO:
                        idEstructura2 = "916";
                        multiplicacion2 = -1;
                        break;
                }

                // DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA has no case in this switch and
                // skips the query here, so in 14 D8 it returns 0.
                if ((TipoOrigen) != (int)ORIGENES.DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA)
                {
                    var resultados4 = SqlZ.ExcQry("select Sum([Eco_MonTotAcum]) valor from [ShrT_EstructuraContrib] where [Est_Id] in (" + idEstructura2 + ")", true);
                    if (resultados4 != null)
                    {
                        foreach (var reg4 in resultados4)
                        {
                            if (reg4.GetLngN("valor").HasValue)
                            {
                                resultado = (long)reg4.GetLngN("valor");
                            }
                        }
                    }
                }
                resultado = resultado * multiplicacion2;
                return resultado;
            }


            // Reached only by regimes that match neither branch, and returns 0 without querying.
            return resultado;
        }

        /// <summary>
        /// Copies selected ShrT_EstructuraContrib lines, with their Est_Descripcion, into the
        /// detail list of type TipoOrigen through CPTSimplificadoDetalladoDal. It does so only for
        /// TipoOrigen 18 in 14 D3, and for TipoOrigen 19 in 14 D3 or 14 D8. The return value is
        /// always 0; the work is the side effect.
        /// </summary>
        public static Int64 ObtenerMasMenosAjustes(int TipoOrigen, string tiporegimen)
        {
            int mesTerminoLibros = 0;
            DateTime FechaTerminoEjercicio;
            string full_sql;
            long resultado;

            ShrT_Contribuyente miContrib;
            // The contributor is looked up by VarGlobal.IdContribuyente. SingleOrDefault yields
            // null when no row matches, and the next line reads from it, so a contributor row must
            // exist for that id.
            using (UnitOfWork uow = new UnitOfWork())
            {
                miContrib = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                mesTerminoLibros = miContrib.Cnt_MesTerminoActividad;
            }
            // This default stays for any month value outside 1 to 12, including 0, because the
            // switch then matches no case.
            FechaTerminoEjercicio = Convert.ToDateTime("01/01/1999");
            // Each case builds a "day/month/2022" string, with the day its case gives, and
            // converts it with the ToDate extension. Example: month 4 gives "30/4/2022". The year
            // is fixed at 2022 and matches the Año set on each detail below.
            switch (mesTerminoLibros)
            {
                case 1:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 3:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 5:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 7:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 9:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 10:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 12:
                    FechaTerminoEjercicio = ("31/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 4:
                    FechaTerminoEjercicio = ("30/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 6:
                    FechaTerminoEjercicio = ("30/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 8:
                    FechaTerminoEjercicio = ("30/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 11:
                    FechaTerminoEjercicio = ("30/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
                case 2:
                    FechaTerminoEjercicio = ("28/" + mesTerminoLibros.ToString() + "/" + 2022.ToString()).ToDate();
                    break;
            }

            // An empty full_sql means there is no source for this origin and regime, and nothing
            // is saved.
            full_sql = "";

            // 14 D3 with origin 18 reads Est_Id 890, 889, 892 and 893, restricted to Tie_Id 4
            // through the join.
            if ((tiporegimen.ToUpper()).In(new string[] { "14 D3" }) && TipoOrigen == 18)
            {
                full_sql = "select [Eco_MonTotAcum], [Est_Descripcion] from [ShrT_EstructuraContrib] inner join [ShrT_Estructura] on [ShrT_EstructuraContrib].[Est_Id] = [ShrT_Estructura].[Est_Id] and [Tie_Id] = 4 where[ShrT_EstructuraContrib].[Est_Id] in (890, 889, 892, 893)";
            }
            // Origin 19 reads Est_Id 835 under Tie_Id 4 in 14 D3, and Est_Id 916, 917, 937 and 945
            // under Tie_Id 5 in 14 D8. A regime cannot be both, so at most one of these queries is
            // chosen.
            if (TipoOrigen == 19)
            {
                if ((tiporegimen.ToUpper()).In(new string[] { "14 D3" }))
                {
                    full_sql = "select[Eco_MonTotAcum], [Est_Descripcion] from [ShrT_EstructuraContrib] inner join [ShrT_Estructura] on [ShrT_EstructuraContrib].[Est_Id] = [ShrT_Estructura].[Est_Id] and [Tie_Id] = 4 where [ShrT_EstructuraContrib].[Est_Id] in (835)";
                }
                if ((tiporegimen.ToUpper()).In(new string[] { "14 D8" }))
                {
                    full_sql = "select [Eco_MonTotAcum], [Est_Descripcion] from [ShrT_EstructuraContrib] inner join [ShrT_Estructura] on [ShrT_EstructuraContrib].[Est_Id] = [ShrT_Estructura].[Est_Id] and [Tie_Id] = 5 where[ShrT_EstructuraContrib].[Est_Id] in (916,917,937,945)";
                }
            }
            if (full_sql != "")
            {
                // Rows get Orden 1, 2, 3 and so on, in the order the query returns them.
                int itEco = 1;
                var MiListaItem = new List<CPTSimpliDetalleDto>();
                var resultados = SqlZ.ExcQry(full_sql, true);
                if (resultados != null)
                {
                    foreach (var reg in resultados)
                    {
                        CPTSimpliDetalleDto ct = new CPTSimpliDetalleDto();
                        // A null amount is stored as 0. A null description leaves Nombre at the
                        // DTO default.
                        if (reg.GetLngN("Eco_MonTotAcum") != null)
                        {
                            ct.Monto = (long)reg.GetLngN("Eco_MonTotAcum");
                        }
                        else
                        {
                            ct.Monto = 0;
                        }
                        if (reg.GetStr("Est_Descripcion") != null)
                        {
                            ct.Nombre = (string)reg.GetStr("Est_Descripcion");
                        }
                        ct.Año = 2022;
                        ct.TipoOrigen = TipoOrigen;
                        ct.Orden = itEco;
                        ct.Fecha = FechaTerminoEjercicio;
                        MiListaItem.Add(ct);
                        itEco = itEco + 1;
                    }
                }
                // An empty result skips the save call entirely.
                if (MiListaItem.Count != 0)
                {
                    CPTSimplificadoDetalladoDal.GuardarCPTSimplificadoDetalladoTipoDal(TipoOrigen, MiListaItem);
                }
            }
            // The result is fixed at 0 whatever was saved.
            resultado = (0);
            return resultado;
        }

        /// <summary>
        /// Recomputes every summary item in a fixed order and returns 0. Items go through
        /// GuardarCPTSimplificadoPorItem with Modo 0, so each updated row's CPT_METODO becomes 0.
        /// Rows 2 to 7 of the first block go through RecalculoCPTDetallado, and the totals are
        /// rebuilt twice by GuardarCPTSimplificado. In 14 D3 the closing total is then mirrored
        /// into ShrT_SaldoFinalRAI. Anio and Idcontri are only passed on to RecalculoCPTDetallado.
        /// </summary>
        public static int RecalculoCPT(int Anio, int Idcontri, string tiporegimen, ContribuyenteDto contrib, int UsrIdUsuario, string UsrLogin, long montoCTD)
        {
            // Runs first so that a table holding an empty-named row is reset, and so that every
            // row the Updates below target by CPT_Id has been seeded.
            GuardarResumen();
            long montoCapAportado = 0;
            // The query always runs, but its result is used only when contrib.MesInicioActividad
            // is 0. Otherwise the opening item is written as 0. With several rows the last one
            // wins, and a null Sab_CPTInicial gives 0.
            var resultados = SqlZ.ExcQry("Select [Sab_CPTInicial] from [ShrT_SaldoInicialBase]", true);
            if (contrib.MesInicioActividad == 0)
            {
                if (resultados != null)
                {

                    foreach (var reg in resultados)
                    {
                        if (reg.GetLngN("Sab_CPTInicial").HasValue)
                        {
                            montoCapAportado = (long)reg.GetLngN("Sab_CPTInicial");
                        }
                        else
                        {
                            montoCapAportado = (long)0;
                        }

                    }
                }
            }

            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.MAS_MENOS_CPT_AL_INICIO_EJERCICIO, 0, "+/- CPT al inicio del ejercicio", montoCapAportado);

            // No amount is computed here for the capital items. They are left to
            // CPTSimplificadoDetalladoDal.Sumadetalle.
            CPTSimplificadoDetalladoDal.Sumadetalle((int)ITEMSCPT.CAPITAL_APORTADO, 0);

            CPTSimplificadoDetalladoDal.Sumadetalle((int)ITEMSCPT.MAS_APORTES_POSTERIORES_CAPITAL, 0);

            long montorepo;
            // Abs stores reposición as a positive amount in either regime. Example: in 14 D3 a sum
            // of -700 over Est_Id 988 and 888 is saved as 700.
            montorepo = System.Math.Abs(ObtenerDatosRLI((int)ORIGENES.DETALLE_REPOSICION_PERDIDAS_ARRASTRE, tiporegimen));
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.REPOSICION_PERDIDAS_ARRASTRE, 0, "+\tReposición de pérdidas de arrastre", montorepo);
            FExCalculoRenfeDto calculoRenfe = new FExCalculoRenfeDto(VarGlobal.TipoRegimenContribuyente == "14 D8");

            calculoRenfe.DecTopeUnilateral = 0.35M;
            calculoRenfe.DecTopeBilateral = 0.35M;
            calculoRenfe.DecTasaIdpc = Constantes.GetTasaSegunTipoRegimen() / 100M;
            List<EstructuraDto> lstEstructuraTr = new List<EstructuraDto>();
            // The structure lines come from the structure type that Constantes maps from
            // contrib.TipoRegimen.
            lstEstructuraTr = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(contrib.TipoRegimen), false);

            long monto13 = lstEstructuraTr.Where((p) => p.SignoPositivo == true).Sum(p => p.MontoTotalAcum ?? 0) - lstEstructuraTr.Where((p) => p.SignoPositivo == false).Sum(p => p.MontoTotalAcum ?? 0);

            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.BASE_IMPONIBLE, 0, "+/- Base Imponible  del ejercicio", monto13);

            long montoRentasExentasTributarias;
            montoRentasExentasTributarias = 0;
            // Codes 1 and 3 are summed and stored as a positive amount. With no matching rows SUM
            // gives NULL and the amount stays 0.
            resultados = SqlZ.ExcQry("SELECT SUM(monto) montoTotal FROM ShrT_IngresoDirectoINR where codigo in (1, 3)", true);
            if (resultados != null)
            {
                foreach (var reg2 in resultados)
                {
                    if (reg2.GetLngN("montoTotal").HasValue)
                    {
                        montoRentasExentasTributarias = (long)reg2.GetLngN("montoTotal");
                    }
                }
            }
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.RENTAS_E_INGRESOS_NO_RTA_PROPIOS, 0, "+ Rentas exentas e ingresos no renta propios", montoRentasExentasTributarias);

            long montoRentasExentasNoTributarias;
            montoRentasExentasNoTributarias = 0;
            // Codes 2 and 4 are summed and negated before saving. Example: a total of 400 is
            // stored as -400.
            resultados = SqlZ.ExcQry("SELECT SUM(monto) montoTotal FROM ShrT_IngresoDirectoINR where codigo in (2, 4)", true);
            if (resultados != null)
            {
                foreach (var reg2 in resultados)
                {
                    if (reg2.GetLngN("montoTotal").HasValue)
                    {
                        montoRentasExentasNoTributarias = (long)reg2.GetLngN("montoTotal") * -1;
                    }
                }
            }
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.RENTAS_E_INGRESOS_NO_RTA_PROPIOS_EJERCICIO, 0, "- Pérdida por rentas exentas e ingresos no renta del ejercicio", montoRentasExentasNoTributarias);

            long montorentasparticipaciones;
            montorentasparticipaciones = 0;
            // 14 D8 always stores 0 for participaciones. Other regimes add nine ShrT_Percepciones
            // columns, with COALESCE making each null column count as 0.
            if ((tiporegimen).In(new string[] { "14 D8" }))
            {
                montorentasparticipaciones = 0;
            }
            else
            {
                resultados = SqlZ.ExcQry("select (sum(COALESCE([Pcp_AfecCredAnio],0)) + sum(COALESCE([Pcp_AfecCredAnioAnt],0)) + sum(COALESCE([Pcp_AfecIdpcVol],0))  + sum(COALESCE([Pcp_AfecSinCred],0)) + sum(COALESCE([Pcp_RtaEx],0)) + sum(COALESCE([Pcp_IngNoRta],0)) + sum(COALESCE([Pcp_IngRtaPerc],0)) + sum(COALESCE([Pcp_IngRtaAtribRap],0)) + sum(COALESCE([Pcp_IngRtaAtribIsfut],0)))  as Pcp_AfecSinCred from [ShrT_Percepciones]", true);
                if (resultados != null)
                {
                    foreach (var reg41 in resultados)
                    {
                        // An empty ShrT_Percepciones still returns one row with a NULL total, and
                        // that gives 0.
                        if (reg41.GetLngN("Pcp_AfecSinCred").HasValue)
                        {
                            montorentasparticipaciones = (long)reg41.GetLngN("Pcp_AfecSinCred");
                        }
                        else
                        {
                            montorentasparticipaciones = 0;
                        }
                    }
                }
            }
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.RENTAS_PERCIBIDAS_PARTICIPACIONES, 0, "+\tRentas percibidas por participaciones", montorentasparticipaciones);

            long monto24;
            // Returns the negated sum of Est_Id 998 in 14 D3 and 0 in 14 D8, because that origin
            // skips the query there.
            monto24 = ObtenerDatosRLI((int)ORIGENES.DETALLE_BASE_DISTRIBUCION_PROPORCIONAL_PERDIDA, tiporegimen);
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.UTILIDADES_PERCIBIDAS_IMPUTADAS_A_PERDIDA, 0, "- Utilidades percibidas imputadas a la pérdida  del ejercicio", monto24);

            //15 agregado por metodos
            CPTSimplificadoDetalladoDal.Sumadetalle((int)ITEMSCPT.DISMINUCIONES_FORMALES_CAPITAL, 0);

            long monto16;
            // The sign depends on the regime: 14 D3 returns the plain sum of Est_Id 864 to 869,
            // while 14 D8 returns the negated sum of Est_Id 967.
            monto16 = ObtenerDatosRLI((int)ORIGENES.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR, tiporegimen);
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR, 0, "-\tGastos pagados no gravados con el art 21 LIR", monto16);

            long montoretdiv;
            montoretdiv = 0;
            long montoretiros;
            // Retiros and dividendos are added and stored as one negative item. Example: 1000 in
            // retiros and 500 in dividendos store -1500. The same sums are fetched again further
            // down as positive ite_07.
            montoretiros = DistribucionRetiroDal.ObtenerDistribucionRetiro(false).Sum(p => p.MontoHist ?? 0);
            montoretdiv = DistribucionDividendoDal.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente, false).Sum(p => p.MontoGlbHist ?? 0);
            montoretdiv = (montoretiros + montoretdiv) * -1;

            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.RETIROS_O_DIVIDENDOS_REPARTIDOS, 0, "- Retiros o dividendos efectuados a los propietarios", montoretdiv);

            long montoingdif;
            montoingdif = ObtenerDatosRLI((int)ORIGENES.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO, tiporegimen);
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO, 0, "- Ingreso diferido incrementado imputado en el año", montoingdif);

            // The caller's montoCTD is negated, so 300 is stored as -300. When the global regime
            // is "14 D8", it is replaced by ObtenerDatosRLI, which there already returns the
            // negated sum of Est_Id 917 and 945. This test reads
            // VarGlobal.TipoRegimenContribuyente, not the tiporegimen argument.
            montoCTD = montoCTD * -1;
            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
            {
                montoCTD = ObtenerDatosRLI((int)ORIGENES.CTD_IMPUTABLE_CONTRA_IPE, tiporegimen);
            }
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.CTD_IMPUTABLE_CONTRA_IPE, 0, "- CTD imputable contra Impuestos Finales(IPE)", montoCTD);

            long montoincentivoahorro;
            // Positive sums of Est_Id 892 and 893 in 14 D3. Negated sums of Est_Id 944 and 916 in
            // 14 D8.
            montoincentivoahorro = ObtenerDatosRLI((int)ORIGENES.INCENTIVO_AHORRO, tiporegimen);
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.INCENTIVO_AHORRO_ART_14_LETRA_E, 0, "+ Incentivo al ahorro según art. 14 Letra E) de la LIR", montoincentivoahorro);

            long montoBaseIDPCVoluntario;
            montoBaseIDPCVoluntario = ObtenerDatosRLI((int)ORIGENES.BASE_IDPC_VOLUNTARIO, tiporegimen);
            GuardarCPTSimplificadoPorItem((int)ITEMSCPT.BASE_IDPC_VOLUNTARIO_ART_14_LETRA_A_NUM_6, 0, "+ Base IDPC Voluntario, según art. 14 Letra A n°6 LIR", montoBaseIDPCVoluntario);

            // The two otros-ajustes items are also left to Sumadetalle, with no amount computed
            // here.
            CPTSimplificadoDetalladoDal.Sumadetalle((int)ITEMSCPT.MAS_OTROS_AJUSTES_CPT, 0);
            CPTSimplificadoDetalladoDal.Sumadetalle((int)ITEMSCPT.MENOS_OTROS_AJUSTES_CPT, 0);

            long ite_02;
            ite_02 = 0;
            // Rows 2 to 7 are each recalculated through RecalculoCPTDetallado with an amount
            // prepared here. Row 2 gets 0, and rows 3, 5 and 6 get the amounts just stored in rows
            // 13, 15 and 16. These reads therefore have to follow the item writes above.
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(2, ite_02, Anio, Idcontri, tiporegimen);

            long ite_03;
            ite_03 = 0;
            // The last row with a non-null CPT_MONTO wins. If the row holds null, ite_03 stays 0.
            resultados = SqlZ.ExcQry("select CPT_MONTO from ShrT_CPTSimplificado where CPT_Id = " + "13", true);
            if (resultados != null)
            {
                foreach (var reg3 in resultados)
                {
                    if (reg3.GetLngN("CPT_MONTO").HasValue)
                    {
                        ite_03 = (long)reg3.GetLngN("CPT_MONTO");
                    }
                }

            }
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(3, ite_03, Anio, Idcontri, tiporegimen);

            long ite_04;
            ite_04 = 0;
            // 14 D8 passes 0 for row 4. Other regimes pass the amount stored in row 14.
            if ((tiporegimen.ToUpper()).In(new string[] { "14 D8" }))
            {
                ite_04 = 0;
            }
            else
            {
                resultados = SqlZ.ExcQry("select CPT_MONTO from ShrT_CPTSimplificado where CPT_Id = " + "14", true);
                if (resultados != null)
                {
                    foreach (var reg3 in resultados)
                    {
                        if (reg3.GetLngN("CPT_MONTO").HasValue)
                        {
                            ite_04 = (long)reg3.GetLngN("CPT_MONTO");
                        }
                    }
                }
            }
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(4, ite_04, Anio, Idcontri, tiporegimen);

            long ite_05;
            ite_05 = 0;

            // Unlike the reads for rows 3 and 4, a null amount here explicitly resets ite_05 to 0.
            resultados = SqlZ.ExcQry("select CPT_MONTO from ShrT_CPTSimplificado where CPT_Id = " + "15", true);
            if (resultados != null)
            {
                foreach (var reg in resultados)
                {
                    if (reg.GetLngN("CPT_MONTO").HasValue)
                    {
                        ite_05 = (long)reg.GetLngN("CPT_MONTO");
                    }
                    else
                    {
                        ite_05 = 0;
                    }
                }
            }
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(5, ite_05, Anio, Idcontri, tiporegimen);

            long ite_06;
            ite_06 = 0;

            resultados = SqlZ.ExcQry("select CPT_MONTO from ShrT_CPTSimplificado where CPT_Id = " + "16", true);
            if (resultados != null)
            {
                foreach (var reg2 in resultados)
                {
                    if (reg2.GetLngN("CPT_MONTO").HasValue)
                    {
                        ite_06 = (long)reg2.GetLngN("CPT_MONTO");
                    }
                    else
                    {
                        ite_06 = 0;
                    }
                }
            }
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(6, ite_06, Anio, Idcontri, tiporegimen);

            long ite_07;
            ite_07 = 0;
            // The retiros and dividendos sums are read again, but stay positive here. Example:
            // 1000 plus 500 gives 1500, while the item saved earlier holds -1500. Row 1's formula
            // subtracts row 7 as stored, so row 7 needs the positive value.
            montoretdiv = 0;
            montoretiros = DistribucionRetiroDal.ObtenerDistribucionRetiro(false).Sum(p => p.MontoHist ?? 0);
            montoretdiv = DistribucionDividendoDal.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente, false).Sum(p => p.MontoGlbHist ?? 0);
            ite_07 = montoretiros + montoretdiv;
            CPTSimplificadoDetalladoDal.RecalculoCPTDetallado(7, ite_07, Anio, Idcontri, tiporegimen);

            List<CPTSimpliDetalleDto> ListaDetalleCPT;
            ListaDetalleCPT = null;

            // The MAS_OTROS_AJUSTES_CPT details are copied into detail type 8, summed into row 8,
            // and then the totals are rebuilt. The same three steps repeat for
            // MENOS_OTROS_AJUSTES_CPT and row 9. After the second GuardarCPTSimplificado call,
            // rows 1 and 20 reflect both adjustments.
            ListaDetalleCPT = CPTSimplificadoDetalladoDal.ObtenerCPTSimplificadoDetallado((int)ITEMSCPT.MAS_OTROS_AJUSTES_CPT);
            CPTSimplificadoDetalladoDal.GuardarCPTSimplificadoDetalladoTipoDal(8, ListaDetalleCPT);

            //8 agregado por metodos
            CPTSimplificadoDetalladoDal.Sumadetalle(8, 0);

            // TipoOrigen 0 is needed here. Any other value would make GuardarCPTSimplificado write
            // 0 into rows 1 and 20.
            GuardarCPTSimplificado(0, tiporegimen);

            ListaDetalleCPT = CPTSimplificadoDetalladoDal.ObtenerCPTSimplificadoDetallado((int)ITEMSCPT.MENOS_OTROS_AJUSTES_CPT);
            CPTSimplificadoDetalladoDal.GuardarCPTSimplificadoDetalladoTipoDal(9, ListaDetalleCPT);

            //9 agregado por metodos
            CPTSimplificadoDetalladoDal.Sumadetalle(9, 0);

            GuardarCPTSimplificado(0, tiporegimen);

            // Only 14 D3 mirrors the closing total. The amount goes to Fra_CapitalPropio when it
            // is positive, and otherwise its absolute value goes to Fra_CapitalPropioNegativo.
            // Example: -2500 writes 0 and 2500. A total of 0 takes the second branch and writes 0
            // to both columns.
            if ((tiporegimen.ToUpper()).In(new string[] { "14 D3" }))
            {
                resultados = SqlZ.ExcQry("Select CPT_MONTO from ShrT_CPTSimplificado where CPT_Id = " + "20", true);

                int idsaldofinalraicap14;
                long montocaprain14;
                idsaldofinalraicap14 = 0;
                montocaprain14 = 0;


                if (resultados != null)
                {
                    foreach (var reg2 in resultados)
                    {
                        montocaprain14 = (long)reg2.GetLngN("CPT_MONTO");
                    }
                }
                // The last Fra_Id read is kept. A value of 0 means the table has no row, and a new
                // one is inserted below.
                resultados = SqlZ.ExcQry("Select [Fra_Id],[Fra_CapitalPropio] from [ShrT_SaldoFinalRAI]", true);
                if (resultados != null)
                {
                    foreach (var reg4 in resultados)
                    {
                        idsaldofinalraicap14 = reg4.GetInt("Fra_Id");
                    }
                }
                if (montocaprain14 > 0)
                {
                    SqlZ.AddPar("Fra_CapitalPropio", montocaprain14);
                    SqlZ.AddPar("Fra_CapitalPropioNegativo", 0);
                }
                else
                {
                    SqlZ.AddPar("Fra_CapitalPropioNegativo", System.Math.Abs(montocaprain14));
                    SqlZ.AddPar("Fra_CapitalPropio", 0);
                }

                if (idsaldofinalraicap14 != 0)
                {
                    SqlZ.Update("ShrT_SaldoFinalRAI", "Fra_Id", idsaldofinalraicap14);
                }
                else
                {
                    // On insert, three more columns are set to 0 along with the two capital
                    // parameters already added above.
                    SqlZ.AddPar("Fra_CapitalAportado", 0);
                    SqlZ.AddPar("Fra_SaldoFUR", 0);
                    SqlZ.AddPar("Fra_SobrePrecio", 0);

                    SqlZ.Insert("ShrT_SaldoFinalRAI");
                }
            }
            // The result is always 0; callers get nothing from it beyond the writes.
            int devolver;
            devolver = 0;
            return devolver;
        }

        /// <summary>
        /// Keeps ShrT_CPTSimplificado seeded with CPT_Id 1 to 28. A row with an empty CPT_NOMBRE
        /// makes the method delete every detail and summary row first. The row count then reads 0
        /// and the full set is reseeded with zero amounts, so such a reset loses every stored
        /// amount and detail.
        /// </summary>
        public static void GuardarResumen ()
        {

            // COUNT(*) always returns exactly one row, so GetRow(0) has a row to read even on an
            // empty table.
            var rows2 = SqlZ.ExcQry("select count(*) as contar from ShrT_CPTSimplificado WHERE CPT_NOMBRE = ''", true);
            var contarit2 = rows2.GetRow(0).GetInt("contar");
            if (contarit2 > 0)
            {
            // The details are deleted before the summary rows, and both deletes go through ExcQry.
            SqlZ.ExcQry("DELETE FROM ShrT_CPTSimpliDetalle",true);
            SqlZ.ExcQry("DELETE FROM ShrT_CPTSimplificado",true);
            }

            // The count is read once, and the branches below test that single value. 0 seeds all
            // 28 rows, 7 adds ids 8 to 28, 20 adds ids 21 to 28, and 21 adds ids 22 to 28. Any
            // other count adds nothing. The branches go by row count alone, not by which ids are
            // present.
            var rows = SqlZ.ExcQry("select count(*) as contar from ShrT_CPTSimplificado",true);
            var contarit = rows.GetRow(0).GetInt("contar");
            if (contarit == 0)
            {
                // The seed inserts ids 2 to 7, then 1, then 8 onward. Ids 1 to 9 get CPT_METODO 1
                // and ids 10 to 28 get 0, which is the split that ObtenerCPTSimplificado filters
                // on.
                SqlZ.AddPar("CPT_Id", 2);
                SqlZ.AddPar("CPT_NOMBRE", "+ Capital Aportado");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 3);
                SqlZ.AddPar("CPT_NOMBRE", "+/- Bases Imponible");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 4);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas Percibidas por participaciones");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 5);
                SqlZ.AddPar("CPT_NOMBRE", "- Disminuciones de Capital");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 6);
                SqlZ.AddPar("CPT_NOMBRE", "- Gastos pagados no gravados con el art. 21 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 7);
                SqlZ.AddPar("CPT_NOMBRE", "- Retiros y Dividendos repartidos");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 1);
                SqlZ.AddPar("CPT_NOMBRE", "= Capital Propio Tributario Simplificado");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 8);
                SqlZ.AddPar("CPT_NOMBRE", "+ Mas otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 9);
                SqlZ.AddPar("CPT_NOMBRE", "- Menos otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                //nuevos CP14D3               

                SqlZ.AddPar("CPT_Id", 10);
                // Ids 10 to 20 form the second block. Row 20 is the closing total that
                // GuardarCPTSimplificado computes from ids 10 to 28.
                SqlZ.AddPar("CPT_NOMBRE", "+/- CPT al inicio del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 11);
                SqlZ.AddPar("CPT_NOMBRE", "+ Aumentos posteriores de Capital");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 12);
                SqlZ.AddPar("CPT_NOMBRE", "+ Reposición de pérdidas de arrastre");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 13);
                SqlZ.AddPar("CPT_NOMBRE", "+/- Base Imponible  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 14);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas percibidas por participaciones ");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 15);
                SqlZ.AddPar("CPT_NOMBRE", "- Disminuciones formales de capital");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 16);
                SqlZ.AddPar("CPT_NOMBRE", "- Gastos pagados no gravados con el art 21 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 17);
                SqlZ.AddPar("CPT_NOMBRE", "- Retiros o dividendos efectuados a los propietarios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 18);
                SqlZ.AddPar("CPT_NOMBRE", "+ Mas otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 19);
                SqlZ.AddPar("CPT_NOMBRE", "-Menos otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 20);
                SqlZ.AddPar("CPT_NOMBRE", "= CPT Simplificado al cierre del año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                //nuevs cp14D8
                SqlZ.AddPar("CPT_Id", 21);
                // Ids 21 to 28 extend the second block. GuardarCPTSimplificado reads them into row
                // 20.
                SqlZ.AddPar("CPT_NOMBRE", "+ Capital aportado");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 22);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas exentas e ingresos no renta propios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 23);
                SqlZ.AddPar("CPT_NOMBRE", "- Pérdida por rentas exentas e ingresos no renta del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 24);
                SqlZ.AddPar("CPT_NOMBRE", "- Utilidades percibidas imputadas a la pérdida  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 25);
                SqlZ.AddPar("CPT_NOMBRE", "- Ingreso diferido incrementado imputado en el año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 26);
                SqlZ.AddPar("CPT_NOMBRE", "- CTD imputable contra Impuestos Finales (IPE)");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 27);
                SqlZ.AddPar("CPT_NOMBRE", "+ Incentivo al ahorro según art. 14 Letra E) de la LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 28);
                SqlZ.AddPar("CPT_NOMBRE", "+ Base IDPC Voluntario, según art. 14 Letra A n°6 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");
            }

            // Extends a seven-row table with the same ids 8 to 28, names and CPT_METODO values as
            // the full seed. Any change to a seeded row's name or method has to be repeated in
            // each branch that inserts that id.
            if (contarit == 7)
            {
                SqlZ.AddPar("CPT_Id", 8);
                SqlZ.AddPar("CPT_NOMBRE", "+ Mas otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 9);
                SqlZ.AddPar("CPT_NOMBRE", "- Menos otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 1);
                SqlZ.Insert("ShrT_CPTSimplificado");

                //nuevos CP14D3               

                SqlZ.AddPar("CPT_Id", 10);
                SqlZ.AddPar("CPT_NOMBRE", "+/- CPT al inicio del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 11);
                SqlZ.AddPar("CPT_NOMBRE", "+ Aumentos posteriores de Capital");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 12);
                SqlZ.AddPar("CPT_NOMBRE", "+ Reposición de pérdidas de arrastre");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 13);
                SqlZ.AddPar("CPT_NOMBRE", "+/- Base Imponible  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 14);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas percibidas por participaciones ");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 15);
                SqlZ.AddPar("CPT_NOMBRE", "- Disminuciones formales de capital");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 16);
                SqlZ.AddPar("CPT_NOMBRE", "- Gastos pagados no gravados con el art 21 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 17);
                SqlZ.AddPar("CPT_NOMBRE", "- Retiros o dividendos efectuados a los propietarios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 18);
                SqlZ.AddPar("CPT_NOMBRE", "+ Mas otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 19);
                SqlZ.AddPar("CPT_NOMBRE", "-Menos otros ajustes");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 20);
                SqlZ.AddPar("CPT_NOMBRE", "= CPT Simplificado al cierre del año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                //nuevs cp14D8
                SqlZ.AddPar("CPT_Id", 21);
                SqlZ.AddPar("CPT_NOMBRE", "+ Capital aportado");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 22);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas exentas e ingresos no renta propios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 23);
                SqlZ.AddPar("CPT_NOMBRE", "- Pérdida por rentas exentas e ingresos no renta del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 24);
                SqlZ.AddPar("CPT_NOMBRE", "- Utilidades percibidas imputadas a la pérdida  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 25);
                SqlZ.AddPar("CPT_NOMBRE", "- Ingreso diferido incrementado imputado en el año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 26);
                SqlZ.AddPar("CPT_NOMBRE", "- CTD imputable contra Impuestos Finales (IPE)");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 27);
                SqlZ.AddPar("CPT_NOMBRE", "+ Incentivo al ahorro según art. 14 Letra E) de la LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 28);
                SqlZ.AddPar("CPT_NOMBRE", "+ Base IDPC Voluntario, según art. 14 Letra A n°6 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");
            }

            // A twenty-row table gets only ids 21 to 28, with the same values as the full seed.
            if (contarit == 20)
            {
                //nuevs cp14D8
                SqlZ.AddPar("CPT_Id", 21);
                SqlZ.AddPar("CPT_NOMBRE", "+ Capital aportado");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 22);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas exentas e ingresos no renta propios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 23);
                SqlZ.AddPar("CPT_NOMBRE", "- Pérdida por rentas exentas e ingresos no renta del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 24);
                SqlZ.AddPar("CPT_NOMBRE", "- Utilidades percibidas imputadas a la pérdida  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 25);
                SqlZ.AddPar("CPT_NOMBRE", "- Ingreso diferido incrementado imputado en el año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 26);
                SqlZ.AddPar("CPT_NOMBRE", "- CTD imputable contra Impuestos Finales (IPE)");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 27);
                SqlZ.AddPar("CPT_NOMBRE", "+ Incentivo al ahorro según art. 14 Letra E) de la LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 28);
                SqlZ.AddPar("CPT_NOMBRE", "+ Base IDPC Voluntario, según art. 14 Letra A n°6 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");
            }

            // A twenty-one-row table gets only ids 22 to 28, with the same values as the full
            // seed.
            if (contarit == 21)
            {
                //nuevs cp14D8
                SqlZ.AddPar("CPT_Id", 22);
                SqlZ.AddPar("CPT_NOMBRE", "+ Rentas exentas e ingresos no renta propios");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 23);
                SqlZ.AddPar("CPT_NOMBRE", "- Pérdida por rentas exentas e ingresos no renta del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 24);
                SqlZ.AddPar("CPT_NOMBRE", "- Utilidades percibidas imputadas a la pérdida  del ejercicio");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 25);
                SqlZ.AddPar("CPT_NOMBRE", "- Ingreso diferido incrementado imputado en el año");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 26);
                SqlZ.AddPar("CPT_NOMBRE", "- CTD imputable contra Impuestos Finales (IPE)");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 27);
                SqlZ.AddPar("CPT_NOMBRE", "+ Incentivo al ahorro según art. 14 Letra E) de la LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");

                SqlZ.AddPar("CPT_Id", 28);
                SqlZ.AddPar("CPT_NOMBRE", "+ Base IDPC Voluntario, según art. 14 Letra A n°6 LIR");
                SqlZ.AddPar("CPT_TIPOINGRESO", 0);
                SqlZ.AddPar("CPT_MONTO", 0);
                SqlZ.AddPar("CPT_METODO", 0);
                SqlZ.Insert("ShrT_CPTSimplificado");
            }

        }

        /// <summary>
        /// Maps the stored summary rows onto the box codes of the "14 D3" form DTO. Each recognised
        /// ITEMSCPT id sets one field, or two for signed items. Rows with other ids are ignored,
        /// and fields no row sets keep the DTO default. Deduction items are written with Abs, so a
        /// stored -1500 for retiros becomes 1500 in COD1479.
        /// </summary>
        public static RecuadroCPT1914D3Dto recuadro19()
        {
            RecuadroCPT1914D3Dto ObtenerRecuadroCPT1914D3Dto;
            var resultados = SqlZ.GetAll("ShrT_CPTSimplificado", "CPT_Id");
            ObtenerRecuadroCPT1914D3Dto = new RecuadroCPT1914D3Dto();
            long monpos;
            long monneg;
            monpos = 0;
            monneg = 0;
            foreach (var rw in resultados)
            {
                switch (rw.GetInt("CPT_Id"))
                {

                    // A signed item is split into two boxes, and monpos and monneg are reset first
                    // so no value carries over from an earlier case. Example: 800 gives COD1445
                    // 800 and COD1446 0. -800 gives 0 and 800, and 0 gives 0 in both.
                    case (int)ITEMSCPT.MAS_MENOS_CPT_AL_INICIO_EJERCICIO:
                        monneg = 0;
                        monpos = 0;
                        if ((rw.GetLngN("CPT_MONTO") ?? 0) > (0))
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT1914D3Dto.COD1445 = monpos;
                        ObtenerRecuadroCPT1914D3Dto.COD1446 = System.Math.Abs(monneg);

                        break;

                    case (int)ITEMSCPT.CAPITAL_APORTADO:
                        // The capital items are copied with their stored sign.
                        ObtenerRecuadroCPT1914D3Dto.COD1374 = (long)rw.GetLngN("CPT_MONTO");
                        break;
                    case (int)ITEMSCPT.MAS_APORTES_POSTERIORES_CAPITAL:
                        ObtenerRecuadroCPT1914D3Dto.COD1375 = (long)rw.GetLngN("CPT_MONTO");
                        break;

                    case (int)ITEMSCPT.DISMINUCIONES_FORMALES_CAPITAL:
                        // Abs puts the deduction into its box as a positive number, whatever sign
                        // it was stored with.
                        ObtenerRecuadroCPT1914D3Dto.COD1376 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.BASE_IMPONIBLE:
                        monneg = 0;
                        monpos = 0;
                        if ((rw.GetLngN("CPT_MONTO") ?? 0) > (0))
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT1914D3Dto.COD1705 = monpos;
                        ObtenerRecuadroCPT1914D3Dto.COD1706 = System.Math.Abs(monneg);
                        break;

                    case (int)ITEMSCPT.REPOSICION_PERDIDAS_ARRASTRE:
                        // Copied as stored. RecalculoCPT already saves reposición through Abs.
                        ObtenerRecuadroCPT1914D3Dto.COD1707 = (long)rw.GetLngN("CPT_MONTO");
                        break;


                    case (int)ITEMSCPT.RENTAS_E_INGRESOS_NO_RTA_PROPIOS:
                        ObtenerRecuadroCPT1914D3Dto.COD1377 = (long)rw.GetLngN("CPT_MONTO");
                        break;


                    case (int)ITEMSCPT.RENTAS_E_INGRESOS_NO_RTA_PROPIOS_EJERCICIO:
                        ObtenerRecuadroCPT1914D3Dto.COD1378 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.RENTAS_PERCIBIDAS_PARTICIPACIONES:
                        ObtenerRecuadroCPT1914D3Dto.COD1726 = (long)rw.GetLngN("CPT_MONTO");
                        break;


                    case (int)ITEMSCPT.UTILIDADES_PERCIBIDAS_IMPUTADAS_A_PERDIDA:
                        ObtenerRecuadroCPT1914D3Dto.COD1591 = (long)System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.RETIROS_O_DIVIDENDOS_REPARTIDOS:
                        ObtenerRecuadroCPT1914D3Dto.COD1479 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.GASTOS_PAGADOS_NO_GRAVADOS_CON_EL_ART_21_LIR:
                        ObtenerRecuadroCPT1914D3Dto.COD1708 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.INGRESO_DIFERIDO_INCREMENTADO_IMPUTADO_EN_EL_ANIO:
                        ObtenerRecuadroCPT1914D3Dto.COD1709 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.CTD_IMPUTABLE_CONTRA_IPE:
                        ObtenerRecuadroCPT1914D3Dto.COD1379 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case (int)ITEMSCPT.INCENTIVO_AHORRO_ART_14_LETRA_E:
                        ObtenerRecuadroCPT1914D3Dto.COD1710 = (long)rw.GetLngN("CPT_MONTO");
                        break;

                    case (int)ITEMSCPT.BASE_IDPC_VOLUNTARIO_ART_14_LETRA_A_NUM_6:
                        ObtenerRecuadroCPT1914D3Dto.COD1711 = (long)rw.GetLngN("CPT_MONTO");
                        break;

                    case (int)ITEMSCPT.MAS_OTROS_AJUSTES_CPT:
                        ObtenerRecuadroCPT1914D3Dto.COD1380 = (long)rw.GetLngN("CPT_MONTO");
                        break;

                    case (int)ITEMSCPT.MENOS_OTROS_AJUSTES_CPT:
                        ObtenerRecuadroCPT1914D3Dto.COD1381 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    // The closing total is split the same way as the opening item: a positive
                    // amount fills COD1545, and zero or a negative amount fills COD1546 with its
                    // absolute value.
                    case (int)ITEMSCPT.CPT_SIMPLIFICADO_AL_CIERRE_DEL_ANIO:
                        monneg = 0;
                        monpos = 0;
                        if ((rw.GetLngN("CPT_MONTO") ?? 0) > (0))
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT1914D3Dto.COD1545 = monpos;
                        ObtenerRecuadroCPT1914D3Dto.COD1546 = System.Math.Abs(monneg);
                        break;

                }
            }

            return ObtenerRecuadroCPT1914D3Dto;
        }

        /// <summary>
        /// Maps the stored rows onto the box codes of the "14 D8" form DTO, selecting rows by
        /// literal CPT_Id. Ids 1 to 9, 14, 22, 23 and 24 have no case and are ignored. Rows 10, 13
        /// and 20 are split by sign, and most other rows are written with Abs.
        /// </summary>
        public static RecuadroCPT2314D8Dto recuadro23()
        {
            RecuadroCPT2314D8Dto ObtenerRecuadroCPT2314D8Dto;
            var resultados = SqlZ.GetAll("ShrT_CPTSimplificado", "CPT_Id");
            ObtenerRecuadroCPT2314D8Dto = new RecuadroCPT2314D8Dto();
            long monpos;
            long monneg;
            monpos = 0;
            monneg = 0;

            foreach (var rw in resultados)
            {
                switch (rw.GetInt("CPT_Id"))
                {

                    // Row 10 is split by sign: a positive amount fills COD1580, and zero or a
                    // negative amount fills COD1582 with its absolute value.
                    case 10:
                        monneg = 0;
                        monpos = 0;
                        if ((long)rw.GetLngN("CPT_MONTO") > 0)
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT2314D8Dto.COD1580 = monpos;
                        ObtenerRecuadroCPT2314D8Dto.COD1582 = System.Math.Abs(monneg);

                        break;

                    case 21:
                        // Rows 21 and 11 are copied with their stored sign.
                        ObtenerRecuadroCPT2314D8Dto.COD1573 = (long)rw.GetLngN("CPT_MONTO");
                        break;
                    case 11:
                        // This box is read with GetLngN, like the other boxes.
                        ObtenerRecuadroCPT2314D8Dto.COD1574 = (long)rw.GetLngN("CPT_MONTO");
                        break;

                    case 15:
                        ObtenerRecuadroCPT2314D8Dto.COD1575 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    // Row 13 is split like row 10: a positive amount fills COD1712, and otherwise
                    // the absolute value fills COD1713. Example: -1200 gives 0 and 1200.
                    case 13:
                        monneg = 0;
                        monpos = 0;
                        if ((long)rw.GetLngN("CPT_MONTO") > 0)
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT2314D8Dto.COD1712 = monpos;
                        ObtenerRecuadroCPT2314D8Dto.COD1713 = System.Math.Abs(monneg);
                        break;
                    case 12:
                        // This form writes row 12 through Abs, while recuadro19 copies the same
                        // amount as stored.
                        ObtenerRecuadroCPT2314D8Dto.COD1714 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 17:
                        ObtenerRecuadroCPT2314D8Dto.COD1576 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 16:
                        ObtenerRecuadroCPT2314D8Dto.COD1577 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 25:
                        ObtenerRecuadroCPT2314D8Dto.COD1715 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 26:
                        ObtenerRecuadroCPT2314D8Dto.COD1579 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 27:
                        ObtenerRecuadroCPT2314D8Dto.COD1716 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 28:
                        ObtenerRecuadroCPT2314D8Dto.COD1578 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;

                    case 18:
                        // Row 18 keeps its sign, and row 19 is written as a positive deduction
                        // through Abs.
                        ObtenerRecuadroCPT2314D8Dto.COD1584 = (long)rw.GetLngN("CPT_MONTO");
                        break;
                    case 19:
                        ObtenerRecuadroCPT2314D8Dto.COD1585 = System.Math.Abs((long)rw.GetLngN("CPT_MONTO"));
                        break;
                    // The closing total in row 20 fills COD1581 when positive, and otherwise
                    // COD1583 with its absolute value.
                    case 20:
                        monneg = 0;
                        monpos = 0;
                        if ((long)rw.GetLngN("CPT_MONTO") > 0)
                        {
                            monpos = (long)rw.GetLngN("CPT_MONTO");
                        }
                        else
                        {
                            monneg = (long)rw.GetLngN("CPT_MONTO");
                        }
                        ObtenerRecuadroCPT2314D8Dto.COD1581 = monpos;
                        ObtenerRecuadroCPT2314D8Dto.COD1583 = System.Math.Abs(monneg);
                        break;

                }
            }
            return ObtenerRecuadroCPT2314D8Dto;
        }
        /// <summary>
        /// Lists the summary rows whose CPT_METODO equals Metodo, in CPT_Id order, with Metodo
        /// concatenated into the SQL text. As seeded, 1 returns ids 1 to 9 and 0 returns ids 10 to
        /// 28. GuardarCPTSimplificadoPorItem overwrites CPT_METODO with its Modo argument, and
        /// RecalculoCPT passes 0, so the rows it updates report under 0 afterwards.
        /// </summary>
        public static List<CPTSimplificadoDto> ObtenerCPTSimplificado(int Metodo)
        {
            var misItemsCPT = new List<CPTSimplificadoDto>();
            var resultados = SqlZ.ExcQry("Select [CPT_Id],[CPT_NOMBRE],[CPT_TIPOINGRESO],[CPT_MONTO],[CPT_METODO] from [ShrT_CPTSimplificado] where [CPT_METODO] = " + Metodo.ToString() + "  order by [CPT_Id] ", true);
            if (resultados != null)
            {
                foreach (var reg in resultados)
                {
                    CPTSimplificadoDto misitemsCP = new CPTSimplificadoDto();
                    // Each column is copied only when it is non-null. A null column leaves the
                    // DTO's default value, and the row is still added to the list.
                    if (reg.GetIntN("CPT_Id").HasValue)
                    {
                        misitemsCP.Id = (int)reg.GetInt("CPT_Id");
                    }
                    if (reg.GetStr("CPT_NOMBRE") != null)
                    {
                        misitemsCP.Nombre = (string)reg.GetStr("CPT_NOMBRE");
                    }
                    if (reg.GetIntN("CPT_TIPOINGRESO").HasValue)
                    {
                        misitemsCP.TipoIngreso = (int)reg.GetInt("CPT_TIPOINGRESO");
                    }
                    if (reg.GetLngN("CPT_MONTO").HasValue)
                    {
                        // The amount is kept as long when it is placed in the DTO.
                        misitemsCP.Monto = (long)reg.GetLngN("CPT_MONTO");
                    }
                    if (reg.GetLngN("CPT_METODO").HasValue)
                    {
                        // CPT_METODO is read as a nullable long and narrowed to int for the DTO.
                        misitemsCP.METODO = (int)reg.GetLngN("CPT_METODO");
                    }
                    misItemsCPT.Add(misitemsCP);
                }
            }
            return misItemsCPT;
        }

    }
}
