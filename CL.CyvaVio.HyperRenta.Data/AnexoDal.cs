/*
 * Reads the tax book tables through a UnitOfWork to build two annex views: an ordered tree of
 * annex nodes whose amounts come from single book rows, and the flat 2B annex list. The 2B path
 * first writes a header row. It then adds one non-positive aggregated row per source list and one
 * row per grouped sequence entry, with signs set per group. Next it rescales the group -1 STUT
 * amounts date by date. It ends with per-group totals tagged with operation types, followed by the
 * remaining detail rows. The three query methods each open their own UnitOfWork and rethrow
 * failures wrapped in SelnoRixException after the DAL exception policy has seen them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using System.Data;
using System.Data.SqlClient;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds only static methods and no fields. Besides its parameters, the 2B path reads two
    /// globals. VarGlobal.IdContribuyente selects the taxpayer row, and
    /// VarGlobal.TipoRegimenContribuyente changes how one sequence code is remapped. Both must
    /// therefore be set before ObtenerAnexo2B is called.
    /// </summary>
    public class AnexoDal
    {
        /// <summary>
        /// Obtiene la estructura para el inicializador del Arbol Anexo
        /// </summary>
        /// <param name="tipoAnexo"></param>
        /// <returns></returns>
        public static List<ArbolAnexoDto> ObtenerArbol(int tipoAnexo)
        {
            // Any failure below is passed to the "DAL" exception policy and then rethrown wrapped
            // in a SelnoRixException, so callers never receive a partial tree.
            try
            {
                // The list stays empty, and is returned empty, when no tree row has the requested
                // annex type. Nodes are appended in the order the repository yields them and are
                // only sorted at the very end.
                List<ArbolAnexoDto> Lista = new List<ArbolAnexoDto>();

                // The unit of work is disposed when this block ends, so every query that reads
                // tree or book rows has to run inside it. Only the final sort runs afterwards, on
                // DTOs that already hold copied values.
                using (UnitOfWork traccess = new UnitOfWork())
                {
                    // Only tree rows whose Aax_TipoAnexo equals the argument are kept. The
                    // resulting sequence is enumerated by both the Any check and the foreach
                    // below.
                    IEnumerable<ShrT_ArbolAnexo> pjson1 = traccess.ShrT_ArbolAnexo.GetAll().Where(p => p.Aax_TipoAnexo == tipoAnexo);
                    if (pjson1.Any())
                    {
                        #region Libros
                        // Each of these holds one row per book table, shared by every node of the
                        // tree. They start as null and stay null when no row carries the searched
                        // Sec_Orden. In that case the null-conditional reads below leave Monto
                        // null instead of throwing.
                        ShrT_LibroRAP secRap = null;
                        ShrT_LibroDDAN secDdan = null;
                        ShrT_LibroREX secRex = null;
                        ShrT_LibroSAC secSac = null;
                        ShrT_LibroSTUT secStut = null;
                        ShrT_LibroRAI secRai = null;
                        string secSaldo = string.Empty;
                        if(tipoAnexo.In(2, 2, 2)) secSaldo = "B_5.1.1.5"; //SACINIANEXOA
                        // SingleOrDefault returns null when no row matches and throws
                        // InvalidOperationException when two or more rows share the code. Such a
                        // throw reaches the catch and is rethrown wrapped, so a duplicated
                        // Sec_Orden in any of these six tables makes the whole tree call fail.
                        secRap = traccess.ShrT_LibroRAP.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        secDdan = traccess.ShrT_LibroDDAN.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        secRex = traccess.ShrT_LibroREX.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        secSac = traccess.ShrT_LibroSAC.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        secStut = traccess.ShrT_LibroSTUT.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        secRai = traccess.ShrT_LibroRAI.GetAll().Where(p => p.Sec_Orden.Equals(secSaldo)).SingleOrDefault();
                        #endregion

                        // Each tree row becomes exactly one DTO. Id, Orden, Parent, Descripcion
                        // and TipoVista are copied straight from the row; only Monto depends on
                        // the annex type and the node Id.
                        foreach (var item in pjson1)
                        {
                            ArbolAnexoDto n1 = new ArbolAnexoDto();
                            n1.Id = item.Aax_Id;
                            n1.Orden = item.Aax_Orden;
                            // A null parent becomes 0. As a result, root nodes cannot be told
                            // apart from children of a node whose Id is 0.
                            n1.Parent = item.Aax_Parent.GetValueOrDefault();
                            n1.Descripcion = item.Aax_Descripcion;

                            // Monto is only filled when the same In check on tipoAnexo passes. For
                            // any other annex type every node keeps a null Monto.
                            if (tipoAnexo.In(2, 2, 2))
                            {
                                // Node 0 is skipped and keeps a null Monto. For other nodes the
                                // chain tests the Id against the node lists that Constantes
                                // returns for each name, in the written order. The first branch
                                // whose In test passes picks the book column, so an Id present in
                                // two lists gets the earlier one. Constantes is asked for the
                                // lists again for every node. A null book row gives a null amount,
                                // and an Id found in no list keeps Monto null.
                                if (n1.Id == 0) { }
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("Rai")))
                                    n1.Monto = (long?)secRai?.Rai_Valor;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("Ddan")))
                                    n1.Monto = (long?)secDdan?.Dan_Valor;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRtaImpGlbCom")))
                                    n1.Monto = (long?)secRex?.Rex_ExentoGc;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexIngNoReta")))
                                    n1.Monto = (long?)secRex?.Rex_Inr;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexOtraRtaPerc")))
                                    n1.Monto = (long?)secRex?.Rex_OtrasRentas;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRtaRap")))
                                    n1.Monto = (long?)secRex?.Rex_RentasRap;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRtaGenAfectadas")))
                                    n1.Monto = (long?)secRex?.Rex_RtaIsFut;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRentasExcesoDistrD")))
                                    n1.Monto = (long?)secRex?.Rex_RentasExcesoDistrD;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRentasG31121983")))
                                    n1.Monto = (long?)secRex?.Rex_RentasG31121983;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("RexRenCapPopu")))
                                    n1.Monto = (long?)secRex?.Rex_RenCapPopu;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacRegBNoRes2020SinDev")))
                                    n1.Monto = (long?)secSac?.Sac_RegBNoRes2020SinDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacRegBNoRes2020ConDev")))
                                    n1.Monto = (long?)secSac?.Sac_RegBNoRes2020ConDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacNsrSinDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum01NoRestSinDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacNsrConDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum01NoRestConDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacSrSinDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum01RestSinDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacSrConDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum01RestConDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacCredTotalAnnioAct")))
                                    n1.Monto = (long?)secSac?.Sac_Credito01Ipe;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacConDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum31ConDerechoDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacSinDrDev")))
                                    n1.Monto = (long?)secSac?.Sac_Acum31SinDerechoDev;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SacCredTotalAnnioAnt")))
                                    n1.Monto = (long?)secSac?.Sac_CredTotDisponible;
                                else if (n1.Id.In(Constantes.GetNodosArbolPorNombre("SaldoTotalStut"))) // B_2.2.1.5
                                    n1.Monto = (long?)secStut?.Stu_Valor;
                            }
                            // TipoVista is copied for every node, whether or not the amount branch
                            // ran. The node is added even when no amount was assigned.
                            n1.TipoVista = item.Aax_TipoVista;
                            Lista.Add(n1);
                        }
                    }
                }

                // LINQ OrderBy is stable, and a second OrderBy re-sorts the whole sequence. The
                // final order is therefore by Orden, with the Parent order kept only among nodes
                // that share an Orden. Example: (Parent 2, Orden 1), (Parent 1, Orden 1) and
                // (Parent 1, Orden 0) come out with the Orden 0 node first, then Parent 1 before
                // Parent 2 for Orden 1.
                var pjson = Lista.OrderBy(p => p.Parent).OrderBy(p => p.Orden).ToList();
                return pjson;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene la estructura anexo2b
        /// </summary>
        /// <param name="tiporegimen"></param>
        /// <returns></returns>
        public static List<Anexo2BDto> ObtenerAnexo2B(string tiporegimen)
        {
            // Builds the 2B list in fixed stages: the header row, the aggregated rows for each
            // source list, and one row per grouped sequence entry. These are followed by
            // date-based STUT rescaling of the group -1 rows, then one totals row per handled
            // group, then the detail rows. The stages share the pjson list and the saldoAct
            // header, so the order of the steps matters. The totals only reflect source rows and
            // rescaling that ran before the grouping.
            try
            {         
                // pjson collects every working row, both aggregated and per sequence. pjsonSaldo
                // is the output, holding the header first, then the totals, then the details.
                // pjsonSaldoOk ends up pointing at the same list as pjsonSaldo.
                List<Anexo2BDto> pjson = new List<Anexo2BDto>();
                List<Anexo2BDto> pjsonSaldo = new List<Anexo2BDto>();
                List<Anexo2BDto> pjsonSaldoOk = new List<Anexo2BDto>();

                // This is the header row of the output. It is added to pjsonSaldo before the
                // source rows are built, and later steps still change it. Each aggregated block
                // adds to its SaldosRegNoImp, and the totals rows read its dates and effective
                // rate. The list holds the reference, so those later writes show in the returned
                // header.
                Anexo2BDto saldoAct = new Anexo2BDto();

                using (UnitOfWork traccess = new UnitOfWork())
                {
                    // The annex type that filters the sequence rows comes from this Constantes
                    // lookup, not from the tiporegimen argument. That argument only affects the
                    // rate labels and the Tiporegimen field copied into rows.
                    int tipoAnexo = Constantes.GetTipoAnexoSegunTipoRegimen("");
                    var ShrT_Secuencia = traccess.ShrT_Secuencia.GetAll().Where(p => p.Sec_TipoAnexo == tipoAnexo);
                    // When no sequence row has this annex type, the whole block is skipped:
                    // saldoAct is never added and pjson stays empty. The placeholder and grouping
                    // stages still run afterwards. The result is then one zero totals row for each
                    // of groups 1 to 10 and 12 to 15, dated with saldoAct's unset dates, followed
                    // by the empty placeholders for groups 11 and 16.
                    if (ShrT_Secuencia.Any())
                    {
                        // The book context is read as a single row. If there is no row, the
                        // current credit rate stays null; if there is more than one,
                        // SingleOrDefault throws.
                        decimal? sacTasaCreditoVigente = null;
                        var contexto = traccess.ShrT_LibroContexto.GetAll().SingleOrDefault();
                        if (contexto != null) sacTasaCreditoVigente = contexto.Lct_TasaCreditoVigente;

                        // Variable-context rows 4 and 5 must both exist. SingleOrDefault returns
                        // null for an absent Id, and reading Vcx_ValorDecimal on that null throws,
                        // which aborts the whole annex through the catch. A present row with a
                        // null value gives 0.
                        decimal sacTasaEfcIni = traccess.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == 4).SingleOrDefault().Vcx_ValorDecimal.GetValueOrDefault();
                        decimal sacTasaEfcFin = traccess.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == 5).SingleOrDefault().Vcx_ValorDecimal.GetValueOrDefault();

                        // The taxpayer row is chosen by the global VarGlobal.IdContribuyente and
                        // used without a null check. That global must therefore point to an
                        // existing taxpayer row.
                        var empresa = traccess.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                        int mesTerminoActividad = empresa.Cnt_MesTerminoActividad;
                        int mesInicioActividad = empresa.Cnt_MesInicioActividad;
                        int isoActividad = empresa.Cnt_MesInicioActividad;
                        // A start month of 0 is treated as January, so FechaInicio becomes 1
                        // January 2022. Any other value outside 1 to 12 makes the DateTime
                        // constructor throw ArgumentOutOfRangeException.
                        if (isoActividad == 0) isoActividad = 1;
                        saldoAct.FechaReporte = DateTime.Now;
                        // Grupo 0 sits outside the 1 to 16 range handled later. The header only
                        // lives in pjsonSaldo and never in pjson, so it is neither grouped nor
                        // summed.
                        saldoAct.Grupo = 0;
                        saldoAct.SacTasaEfcIni = sacTasaEfcIni;
                        saldoAct.SacTasaEfcFin = sacTasaEfcFin;
                        // The effective rate on the header and on every totals row is the larger
                        // of the two context rates. For example, 0.25 and 0.27 give 0.27.
                        saldoAct.SacTasaEfc = Math.Max(sacTasaEfcIni,sacTasaEfcFin);
                        saldoAct.SacTasaCredVgt = sacTasaCreditoVigente;
                        saldoAct.FechaInicio = new DateTime(2022, isoActividad, 1);
                        
                        // FechaFinal is the last day of the end activity month. For example, an
                        // end month of 6 gives 7, and 1 July minus one day is 30 June 2022. An end
                        // month of 12 gives 13, which falls into the 31 December branch. An end
                        // month of 0 is treated as 12 and also gives 31 December 2022.
                        int mesInicio = mesTerminoActividad == 0 ? 13 : mesTerminoActividad + 1;
                        // End months above 12 also take the 31 December branch. A negative end
                        // month gives a month of 0 or less, and the DateTime constructor then
                        // throws.
                        if (mesInicio > 12) saldoAct.FechaFinal = new DateTime(2022, 12, 31); 
                        else saldoAct.FechaFinal = (new DateTime(2022, mesInicio, 1)).AddDays(-1);
                        // Group 14 totals are dated with this fixed 31 December 2021 value instead
                        // of FechaFinal.
                        saldoAct.FechaTipoOperacion200 = new DateTime(2021, 12, 31);
                        // The comparison is an exact, case-sensitive match on "14 A". Any other
                        // value, including null, gives the 25% labels, and both label fields
                        // always receive the same text.
                        if (tiporegimen == "14 A")
                        {
                            saldoAct.TasaInforme1 = "Tasa 8%";
                            saldoAct.TasaInforme2 = "Tasa 8%";
                        }
                        else
                        {
                            saldoAct.TasaInforme1 = "Tasa 25%";
                            saldoAct.TasaInforme2 = "Tasa 25%";
                        }
                        pjsonSaldo.Add(saldoAct);

                        // Distribution rows are split on Dtr_Concepto. Concept 1 feeds the retiro
                        // row in group 12, and every other concept feeds the préstamos row in
                        // group 13. The lists are materialized here because each one is summed
                        // many times below.
                        List<ShrT_DistribucionRetiro> listRetRemEjer = traccess.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto == 1).ToList();
                        List<ShrT_DistribucionRetiro> listDistribucion = traccess.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto != 1).ToList();
                        List<ShrT_DividendoAccionista> listDividendo = traccess.ShrT_DividendoAccionista.GetAll().ToList();
                        List<ShrT_EjecucionBienes> listEjecucionBienes = traccess.ShrT_EjecucionBienes.GetAll().ToList();
                        // Tax adjustments are split by origin. Origin 1 is joined to retiro rows
                        // and origin 2 to dividend rows, and their final amounts reduce the
                        // SacRegBNoRes2020ConDev amount of the matching aggregated row.
                        List<ShrT_AjusteSituacionTributaria> listAjuTriRetRemEjer = traccess.ShrT_AjusteSituacionTributaria.GetAll().Where(p => p.Aju_Origen == 1).ToList();
                        List<ShrT_AjusteSituacionTributaria> listAjuTriDividendo = traccess.ShrT_AjusteSituacionTributaria.GetAll().Where(p => p.Aju_Origen == 2).ToList();
                        // Here the SAC row is matched on Sec_Orden, as in the other lookups. A
                        // null result only skips the Art21
                        // rate amounts below.
                        ShrT_LibroSAC sac1AD = traccess.ShrT_LibroSAC.GetAll().Where(p => p.Sec_Orden.Equals("B_5.1.1.1")).SingleOrDefault();

                        #region RetiroRemesaEjercicio/Preestamo

                        // These are four STUT shares, one per source list, whatever their names
                        // say: the retiro list, the other distributions, the dividends and the
                        // executions. Each is the magnitude of the summed ConCredito31 Ddan, Rai
                        // and NoImp columns of its list. Each becomes the SaldoTotalStut of the
                        // matching aggregated row, and stays 0 when its list is empty.
                        long sumaDdanRetiroRemesaEjer = 0;
                        long sumaDdanPreestamo = 0;
                        long sumaRaiRetiroRemesaEjer = 0;
                        long sumaRaiPreestamo = 0;

                        // Math.Abs is applied to the list total, not to each row, so mixed signs
                        // net out first. For example, rows summing to 300 and -100 give 200, not
                        // 400.
                        if (listRetRemEjer.Any())
                            sumaDdanRetiroRemesaEjer = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_ConCredito31NoImp.GetValueOrDefault())));

                        if (listDistribucion.Any())
                            sumaDdanPreestamo = Math.Abs(listDistribucion.Sum(p => (p.Dtr_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_ConCredito31NoImp.GetValueOrDefault())));

                        if (listDividendo.Any()) 
                            sumaRaiRetiroRemesaEjer = Math.Abs(listDividendo.Sum(p => (p.Dva_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                               (p.Dva_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                               (p.Dva_ConCredito31NoImp.GetValueOrDefault())));

                        if (listEjecucionBienes.Any()) 
                            sumaRaiPreestamo = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_ConCredito31NoImp.GetValueOrDefault())));

                        // SINIANEXOA
                        ShrT_LibroSTUT stut1AD = traccess.ShrT_LibroSTUT.GetAll().Where(p => p.Sec_Orden.Equals("B_5.1.1.1")).SingleOrDefault();
                        if (stut1AD != null) // Valida codigo nula
                        {
                            long valorStut1AD = stut1AD.Stu_Valor.GetValueOrDefault();
                            // This is the first pair: the retiro and other-distribution shares.
                            // They are rescaled together against the STUT value only when their
                            // sum exceeds it; otherwise both stay as they are.
                            if (sumaDdanRetiroRemesaEjer > 0 || sumaDdanPreestamo > 0)
                            { // Valida Calculo Ddan y Rai
                                long sumaRetRemEjerPreRAI = sumaDdanRetiroRemesaEjer + sumaDdanPreestamo;
                                if (sumaRetRemEjerPreRAI != 0 && sumaRetRemEjerPreRAI > valorStut1AD) // valida si es valido los dividendos
                                {
                                    // Each share becomes its fraction of the pair total times the
                                    // STUT value, rounded half away from zero. Example: shares 600
                                    // and 400 against a STUT value of 500 give fractions 0.6 and
                                    // 0.4 and new shares 300 and 200, which add up to exactly 500.
                                    decimal porcentajeDdan = Convert.ToDecimal(sumaDdanRetiroRemesaEjer) / Convert.ToDecimal(sumaRetRemEjerPreRAI);
                                    decimal porcentajeRai = Convert.ToDecimal(sumaDdanPreestamo) / Convert.ToDecimal(sumaRetRemEjerPreRAI);

                                    sumaDdanRetiroRemesaEjer = (long)Math.Round(Convert.ToDecimal(porcentajeDdan) * Convert.ToDecimal(valorStut1AD), MidpointRounding.AwayFromZero);
                                    sumaDdanPreestamo = (long)Math.Round(Convert.ToDecimal(porcentajeRai) * Convert.ToDecimal(valorStut1AD), MidpointRounding.AwayFromZero);

                                    // Rounding can leave the pair slightly off the STUT value. A
                                    // positive diffFinal is added to the smaller share, or to the
                                    // second one on a tie. A negative diffFinal has its magnitude
                                    // subtracted from the larger share, or from the second one on
                                    // a tie. With no residue, diffFinal is 0 and neither branch
                                    // runs.
                                    long diffFinal = sumaDdanRetiroRemesaEjer + sumaDdanPreestamo - valorStut1AD;
                                    if (diffFinal > 0)
                                    {
                                        if (sumaDdanRetiroRemesaEjer < sumaDdanPreestamo)
                                            sumaDdanRetiroRemesaEjer = sumaDdanRetiroRemesaEjer + (Math.Abs(diffFinal));
                                        else
                                            sumaDdanPreestamo = sumaDdanPreestamo + (Math.Abs(diffFinal));
                                    }
                                    if (diffFinal < 0)
                                    {
                                        if (sumaDdanRetiroRemesaEjer > sumaDdanPreestamo)
                                            sumaDdanRetiroRemesaEjer = sumaDdanRetiroRemesaEjer - (Math.Abs(diffFinal));
                                        else
                                            sumaDdanPreestamo = sumaDdanPreestamo - (Math.Abs(diffFinal));
                                    }
                                }
                            }
                            // The second pair, the dividend and execution shares, goes through the
                            // same steps against the same STUT value. It is handled independently
                            // of the first pair, so each pair on its own can reach that value.
                            if (sumaRaiRetiroRemesaEjer > 0 || sumaRaiPreestamo > 0)
                            { // Valida Calculo Ddan y Rai
                                long sumaRetRemEjerPreRAI = sumaRaiRetiroRemesaEjer + sumaRaiPreestamo;
                                if (sumaRetRemEjerPreRAI != 0 && sumaRetRemEjerPreRAI > valorStut1AD) // valida si es valido los remesa/etc
                                {
                                    decimal porcentajeDdan = Convert.ToDecimal(sumaRaiRetiroRemesaEjer) / Convert.ToDecimal(sumaRetRemEjerPreRAI);
                                    decimal porcentajeRai = Convert.ToDecimal(sumaRaiPreestamo) / Convert.ToDecimal(sumaRetRemEjerPreRAI);

                                    sumaRaiRetiroRemesaEjer = (long)Math.Round(Convert.ToDecimal(porcentajeDdan) * Convert.ToDecimal(valorStut1AD), MidpointRounding.AwayFromZero);
                                    sumaRaiPreestamo = (long)Math.Round(Convert.ToDecimal(porcentajeRai) * Convert.ToDecimal(valorStut1AD), MidpointRounding.AwayFromZero);

                                    long diffFinal = sumaRaiRetiroRemesaEjer + sumaRaiPreestamo - valorStut1AD;
                                    if (diffFinal > 0)
                                    {
                                        if (sumaRaiRetiroRemesaEjer < sumaRaiPreestamo)
                                            sumaRaiRetiroRemesaEjer = sumaRaiRetiroRemesaEjer + (Math.Abs(diffFinal));
                                        else
                                            sumaRaiPreestamo = sumaRaiPreestamo + (Math.Abs(diffFinal));
                                    }
                                    if (diffFinal < 0)
                                    {
                                        if (sumaRaiRetiroRemesaEjer > sumaRaiPreestamo)
                                            sumaRaiRetiroRemesaEjer = sumaRaiRetiroRemesaEjer - (Math.Abs(diffFinal));
                                        else
                                            sumaRaiPreestamo = sumaRaiPreestamo - (Math.Abs(diffFinal));
                                    }
                                }
                            }
                        }
                        #endregion

                        #region RetiroRemesaEjercicio

                        // This is the aggregated retiro row for concept-1 distributions, in group
                        // 12. Every amount is the magnitude of a column total multiplied by row,
                        // so each is zero or negative whatever the stored signs. The row is only
                        // built when the list has entries.
                        if (listRetRemEjer.Any())
                        {
                            int row = -1;
                            Anexo2BDto item = new Anexo2BDto();
                            item.Grupo = 12; //EstadoResultado
                            item.Descripion = "Retiros, remesas o distribuciones del ejercicio (RETIRO)";
                            // Rai adds the ConCredito01, ConCredito31, ConCreditoIDPCVoluntario
                            // and SinCredito Rai columns of each row, and Ddan adds the matching
                            // Ddan columns. Each total is then made negative as a whole. For
                            // example, 100, 50, 0 and 25 on a single row give -175.
                            item.Rai = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault()))) * row;
                            item.Ddan = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_SinCreditoDdanAnio.GetValueOrDefault()))) * row;
                            item.RexRtaExcIcgRia = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasExentasAnio.GetValueOrDefault())) * row;
                            item.RexIngNoRta = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_INRAnio.GetValueOrDefault())) * row;
                            item.RexOtraRtaPer = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_OtrasRentasAnio.GetValueOrDefault())) * row;
                            item.RexRtaRap = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasRAPAnio.GetValueOrDefault())) * row;
                            item.RexRtaIsfut = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasIsFutAnio.GetValueOrDefault())) * row;
                            item.RexRentasExcesoDistrD = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasExcesoDistrDAnio.GetValueOrDefault())) * row;
                            item.RexBRentasG31121983 = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasG31121983Anio.GetValueOrDefault())) * row;
                            item.RexRenCapPopu = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_RentasCapPopuAnio.GetValueOrDefault())) * row;
                            // Control sums only Rai, Ddan and the eight Rex fields; the Sac, STUT,
                            // NoImp and Art21 amounts are left out. Every addend is zero or
                            // negative, so Control is too.
                            item.Control = item.Rai.GetValueOrDefault() +
                                                     item.Ddan.GetValueOrDefault() +
                                                     item.RexRtaExcIcgRia.GetValueOrDefault() +
                                                     item.RexIngNoRta.GetValueOrDefault() +
                                                     item.RexOtraRtaPer.GetValueOrDefault() +
                                                     item.RexRtaRap.GetValueOrDefault() +
                                                     item.RexRtaIsfut.GetValueOrDefault() +
                                                     item.RexRentasExcesoDistrD.GetValueOrDefault() +
                                                     item.RexBRentasG31121983.GetValueOrDefault() +
                                                     item.RexRenCapPopu.GetValueOrDefault();

                            //SACINIANEXOA
                            item.SacNsrSinDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum01NoRestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacNsrConDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum01NoRestConDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestConDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacRegBNoRes2020SinDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_AcumNoRes2020SinDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020SinDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020SinDevNoImp.GetValueOrDefault()))) * row;
                            // JoinAjuRet pairs origin-1 adjustments with retiro rows whose Dtr_Id
                            // equals Aju_Id. Only matched pairs count, and an Id repeated on
                            // either side counts once per pair. The Aju_MontoFinal total is
                            // subtracted before the magnitude is taken.
                            var newListRetRemEjer = JoinAjuRet(listAjuTriRetRemEjer, listRetRemEjer);
                            long sumNewListRetRemEjer = newListRetRemEjer.Sum(p => p.Aju_MontoFinal);
                            // Example: ConDev columns summing to -1,000 with matched adjustments
                            // of 200 give Math.Abs(-1,000 - 200) = 1,200, stored as -1,200. A
                            // column total of 1,000 with the same adjustments gives 800, stored as
                            // -800.
                            item.SacRegBNoRes2020ConDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_AcumNoRes2020ConDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020ConDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020ConDevNoImp.GetValueOrDefault())) - sumNewListRetRemEjer) * row;
                            item.SacSrSinDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum01RestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrConDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum01RestConDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestConDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAct = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum01CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                                         (p.Dtr_Acum01CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                                         (p.Dtr_Acum01CreditoIPENoImp.GetValueOrDefault()))) * row;
                            item.SacConDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum31ConDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31ConDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSinDrDev = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum31SinDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31SinDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31SinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAnt = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_Acum31CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31CreditoIPENoImp.GetValueOrDefault()))) * row;
                            // SaldoTotalStut takes the retiro STUT share computed above, after any
                            // rescaling, rather than a column of the distribution rows.
                            item.SaldoTotalStut = Math.Abs(sumaDdanRetiroRemesaEjer) * row;
                            item.CreditoImpTasaEx21 = Math.Abs(listRetRemEjer.Sum(p => (p.Dtr_CreditoImpTasaEx21LirDdanAnio.GetValueOrDefault()) +
                                                                                       (p.Dtr_CreditoImpTasaEx21LirRaiAnio.GetValueOrDefault()) +
                                                                                       (p.Dtr_CreditoImpTasaEx21LirNoImp.GetValueOrDefault()))) * row;
                            item.NoImpSinDerCredito = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_SinCreditoNoImp.GetValueOrDefault())) * row;
                            item.NoImpConDerCreditoIdpcVol = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum31 = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_ConCredito31NoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum01 = Math.Abs(listRetRemEjer.Sum(p => p.Dtr_ConCredito01NoImp.GetValueOrDefault())) * row;
                            if (sac1AD != null)
                            {
                                item.Art21Tasa40 = Math.Abs(sac1AD.Sac_MontoTasa1.GetValueOrDefault()) * row;
                                item.Art21Tasa30 = Math.Abs(sac1AD.Sac_MontoTasa2.GetValueOrDefault()) * row;
                                item.Art21Tasa15 = Math.Abs(sac1AD.Sac_MontoTasa3.GetValueOrDefault()) * row;
                            }
                            // Adds the magnitude of this row's four NoImp amounts to the header's
                            // SaldosRegNoImp. Each of the four aggregated blocks that runs adds
                            // its own share the same way.
                            saldoAct.SaldosRegNoImp = saldoAct.SaldosRegNoImp + (Math.Abs(
                                                                    item.NoImpSinDerCredito.GetValueOrDefault() +
                                                                    item.NoImpConDerCreditoIdpcVol.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum31.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum01.GetValueOrDefault()));
                            pjson.Add(item);
                        }
                        #endregion

                        #region PrestamoEjecucionBienes

                        // This is the aggregated row for distributions with any concept other than
                        // 1, in group 13. It uses the same column sums and sign rule as the retiro
                        // row.
                        if (listDistribucion.Any())
                        {
                            int row = -1;
                            Anexo2BDto item = new Anexo2BDto();
                            item.Grupo = 13; //EstadoResultado
                            item.Descripion = "Préstamos y Ejecución de bienes en garantía (RETIRO)";
                            item.Rai = Math.Abs(listDistribucion.Sum(p => (p.Dtr_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault()))) * row;
                            item.Ddan = Math.Abs(listDistribucion.Sum(p => (p.Dtr_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                                                (p.Dtr_SinCreditoDdanAnio.GetValueOrDefault()))) * row;
                            item.RexRtaExcIcgRia = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasExentasAnio.GetValueOrDefault())) * row;
                            item.RexIngNoRta = Math.Abs(listDistribucion.Sum(p => p.Dtr_INRAnio.GetValueOrDefault())) * row;
                            item.RexOtraRtaPer = Math.Abs(listDistribucion.Sum(p => p.Dtr_OtrasRentasAnio.GetValueOrDefault())) * row;
                            item.RexRtaRap = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasRAPAnio.GetValueOrDefault())) * row;
                            item.RexRtaIsfut = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasIsFutAnio.GetValueOrDefault())) * row;
                            item.RexRentasExcesoDistrD = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasExcesoDistrDAnio.GetValueOrDefault())) * row;
                            item.RexBRentasG31121983 = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasG31121983Anio.GetValueOrDefault())) * row;
                            item.RexRenCapPopu = Math.Abs(listDistribucion.Sum(p => p.Dtr_RentasCapPopuAnio.GetValueOrDefault())) * row;
                            item.Control = item.Rai.GetValueOrDefault() +
                                                     item.Ddan.GetValueOrDefault() +
                                                     item.RexRtaExcIcgRia.GetValueOrDefault() +
                                                     item.RexIngNoRta.GetValueOrDefault() +
                                                     item.RexOtraRtaPer.GetValueOrDefault() +
                                                     item.RexRtaRap.GetValueOrDefault() +
                                                     item.RexRtaIsfut.GetValueOrDefault() +
                                                     item.RexRentasExcesoDistrD.GetValueOrDefault() +
                                                     item.RexBRentasG31121983.GetValueOrDefault() +
                                                     item.RexRenCapPopu.GetValueOrDefault();

                            //SACINIANEXOA
                            item.SacNsrSinDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum01NoRestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacNsrConDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum01NoRestConDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestConDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dtr_Acum01NoRestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacRegBNoRes2020SinDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_AcumNoRes2020SinDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020SinDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020SinDevNoImp.GetValueOrDefault()))) * row;
                            // Unlike the retiro and dividend rows, this ConDev amount is not
                            // reduced by tax adjustments, because no adjustment list is joined for
                            // these distributions.
                            item.SacRegBNoRes2020ConDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_AcumNoRes2020ConDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020ConDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dtr_AcumNoRes2020ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrSinDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum01RestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrConDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum01RestConDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestConDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dtr_Acum01RestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAct = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum01CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                                         (p.Dtr_Acum01CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                                         (p.Dtr_Acum01CreditoIPENoImp.GetValueOrDefault()))) * row;
                            item.SacConDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum31ConDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31ConDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSinDrDev = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum31SinDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31SinDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31SinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAnt = Math.Abs(listDistribucion.Sum(p => (p.Dtr_Acum31CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_Acum31CreditoIPENoImp.GetValueOrDefault()))) * row;
                            // Uses the second share of the first STUT pair.
                            item.SaldoTotalStut = Math.Abs(sumaDdanPreestamo) * row;
                            item.CreditoImpTasaEx21 = Math.Abs(listDistribucion.Sum(p => (p.Dtr_CreditoImpTasaEx21LirDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_CreditoImpTasaEx21LirRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dtr_CreditoImpTasaEx21LirNoImp.GetValueOrDefault()))) * row;
                            item.NoImpSinDerCredito = Math.Abs(listDistribucion.Sum(p => p.Dtr_SinCreditoNoImp.GetValueOrDefault())) * row;
                            item.NoImpConDerCreditoIdpcVol = Math.Abs(listDistribucion.Sum(p => p.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum31 = Math.Abs(listDistribucion.Sum(p => p.Dtr_ConCredito31NoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum01 = Math.Abs(listDistribucion.Sum(p => p.Dtr_ConCredito01NoImp.GetValueOrDefault())) * row;
                            if (sac1AD != null)
                            {
                                item.Art21Tasa40 = Math.Abs(sac1AD.Sac_MontoTasa1.GetValueOrDefault()) * row;
                                item.Art21Tasa30 = Math.Abs(sac1AD.Sac_MontoTasa2.GetValueOrDefault()) * row;
                                item.Art21Tasa15 = Math.Abs(sac1AD.Sac_MontoTasa3.GetValueOrDefault()) * row;
                            }
                            saldoAct.SaldosRegNoImp = saldoAct.SaldosRegNoImp + (Math.Abs(
                                                                    item.NoImpSinDerCredito.GetValueOrDefault() +
                                                                    item.NoImpConDerCreditoIdpcVol.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum31.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum01.GetValueOrDefault()));
                            pjson.Add(item);
                        }
                        #endregion

                        #region DividendoAccionista

                        // This is the aggregated dividend row, built from the Dva_ columns. It
                        // sits in group 12 next to the retiro row, so both feed the same group 12
                        // total.
                        if (listDividendo.Any())
                        { //Dividendo
                            int row = -1;
                            Anexo2BDto item = new Anexo2BDto();
                            item.Grupo = 12; //EstadoResultado
                            item.Descripion = "Retiros, remesas o distribuciones del ejercicio (DIVIDENDO)";
                            item.Rai = Math.Abs(listDividendo.Sum(p => (p.Dva_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_SinCreditoNoRaiAnio.GetValueOrDefault()))) * row;
                            item.Ddan = Math.Abs(listDividendo.Sum(p => (p.Dva_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_SinCreditoDdanAnio.GetValueOrDefault()))) * row;
                            item.RexRtaExcIcgRia = Math.Abs(listDividendo.Sum(p => p.Dva_RentasExentasAnio.GetValueOrDefault())) * row;
                            item.RexIngNoRta = Math.Abs(listDividendo.Sum(p => p.Dva_INRAnio.GetValueOrDefault())) * row;
                            item.RexOtraRtaPer = Math.Abs(listDividendo.Sum(p => p.Dva_OtrasRentasAnio.GetValueOrDefault())) * row;
                            item.RexRtaRap = Math.Abs(listDividendo.Sum(p => p.Dva_RentasRAPAnio.GetValueOrDefault())) * row;
                            item.RexRtaIsfut = Math.Abs(listDividendo.Sum(p => p.Dva_RentasIsFutAnio.GetValueOrDefault())) * row;
                            item.RexRentasExcesoDistrD = Math.Abs(listDividendo.Sum(p => p.Dva_RentasExcesoDistrDAnio.GetValueOrDefault())) * row;
                            item.RexBRentasG31121983 = Math.Abs(listDividendo.Sum(p => p.Dva_RentasG31121983Anio.GetValueOrDefault())) * row;
                            item.RexRenCapPopu = Math.Abs(listDividendo.Sum(p => p.Dva_RentasCapPopuAnio.GetValueOrDefault())) * row;
                            item.Control = item.Rai.GetValueOrDefault() +
                                                     item.Ddan.GetValueOrDefault() +
                                                     item.RexRtaExcIcgRia.GetValueOrDefault() +
                                                     item.RexIngNoRta.GetValueOrDefault() +
                                                     item.RexOtraRtaPer.GetValueOrDefault() +
                                                     item.RexRtaRap.GetValueOrDefault() +
                                                     item.RexRtaIsfut.GetValueOrDefault() +
                                                     item.RexRentasExcesoDistrD.GetValueOrDefault() +
                                                     item.RexBRentasG31121983.GetValueOrDefault() +
                                                     item.RexRenCapPopu.GetValueOrDefault();

                            //SACINIANEXOA
                            item.SacNsrSinDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum01NoRestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dva_Acum01NoRestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dva_Acum01NoRestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacNsrConDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum01NoRestConDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Dva_Acum01NoRestConDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Dva_Acum01NoRestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacRegBNoRes2020SinDev = Math.Abs(listDividendo.Sum(p => (p.Dva_AcumNoRes2020SinDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_AcumNoRes2020SinDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_AcumNoRes2020SinDevNoImp.GetValueOrDefault()))) * row;
                            // Dividends use the origin-2 adjustments, joined on Dva_Id through
                            // JoinAjuDiv. Their Aju_MontoFinal total is subtracted the same way as
                            // on the retiro row.
                            var newlistDividendo = JoinAjuDiv(listAjuTriDividendo, listDividendo);
                            long sumNewlistDividendo = newlistDividendo.Sum(p => p.Aju_MontoFinal);
                            item.SacRegBNoRes2020ConDev = Math.Abs(listDividendo.Sum(p => (p.Dva_AcumNoRes2020ConDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_AcumNoRes2020ConDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Dva_AcumNoRes2020ConDevNoImp.GetValueOrDefault())) - sumNewlistDividendo) * row;
                            item.SacSrSinDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum01RestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dva_Acum01RestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dva_Acum01RestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrConDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum01RestConDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Dva_Acum01RestConDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Dva_Acum01RestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAct = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum01CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                                         (p.Dva_Acum01CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                                         (p.Dva_Acum01CreditoIPENoImp.GetValueOrDefault()))) * row;
                            item.SacConDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum31ConDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31ConDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSinDrDev = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum31SinDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31SinDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31SinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAnt = Math.Abs(listDividendo.Sum(p => (p.Dva_Acum31CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                               (p.Dva_Acum31CreditoIPENoImp.GetValueOrDefault()))) * row;
                            // Uses the first share of the second STUT pair, which was summed from
                            // the dividends.
                            item.SaldoTotalStut = Math.Abs(sumaRaiRetiroRemesaEjer) * row;
                            item.CreditoImpTasaEx21 = Math.Abs(listDividendo.Sum(p => (p.Dva_CreditoImpTasaEx21LirDdanAnio.GetValueOrDefault()) +
                                                                                      (p.Dva_CreditoImpTasaEx21LirRaiAnio.GetValueOrDefault()) +
                                                                                      (p.Dva_CreditoImpTasaEx21LirNoImp.GetValueOrDefault()))) * row;
                            item.NoImpSinDerCredito = Math.Abs(listDividendo.Sum(p => p.Dva_SinCreditoNoImp.GetValueOrDefault())) * row;
                            item.NoImpConDerCreditoIdpcVol = Math.Abs(listDividendo.Sum(p => p.Dva_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum31 = Math.Abs(listDividendo.Sum(p => p.Dva_ConCredito31NoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum01 = Math.Abs(listDividendo.Sum(p => p.Dva_ConCredito01NoImp.GetValueOrDefault())) * row;
                            if (sac1AD != null)
                            {
                                item.Art21Tasa40 = Math.Abs(sac1AD.Sac_MontoTasa1.GetValueOrDefault()) * row;
                                item.Art21Tasa30 = Math.Abs(sac1AD.Sac_MontoTasa2.GetValueOrDefault()) * row;
                                item.Art21Tasa15 = Math.Abs(sac1AD.Sac_MontoTasa3.GetValueOrDefault()) * row;
                            }
                            saldoAct.SaldosRegNoImp = saldoAct.SaldosRegNoImp + (Math.Abs(
                                                                    item.NoImpSinDerCredito.GetValueOrDefault() +
                                                                    item.NoImpConDerCreditoIdpcVol.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum31.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum01.GetValueOrDefault()));
                            pjson.Add(item);
                        }
                        #endregion

                        #region EjecucionBienes

                        // This is the aggregated row for asset executions, built from the Ejb_
                        // columns, in group 13 with the other-distribution row. Like that row, its
                        // ConDev amount has no adjustment subtracted.
                        if (listEjecucionBienes.Any())
                        { //EjecucionBienes
                            int row = -1;
                            Anexo2BDto item = new Anexo2BDto();
                            item.Grupo = 13; //EstadoResultado
                            item.Descripion = "Préstamos y Ejecución de bienes en garantía (DIVIDENDO)";
                            item.Rai = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                                                (p.Ejb_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                                                (p.Ejb_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                                                (p.Ejb_SinCreditoNoRaiAnio.GetValueOrDefault()))) * row;
                            item.Ddan = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_SinCreditoDdanAnio.GetValueOrDefault()))) * row;
                            item.RexRtaExcIcgRia = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasExentasAnio.GetValueOrDefault())) * row;
                            item.RexIngNoRta = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_INRAnio.GetValueOrDefault())) * row;
                            item.RexOtraRtaPer = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_OtrasRentasAnio.GetValueOrDefault())) * row;
                            item.RexRtaRap = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasRAPAnio.GetValueOrDefault())) * row;
                            item.RexRtaIsfut = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasIsFutAnio.GetValueOrDefault())) * row;
                            item.RexRentasExcesoDistrD = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasExcesoDistrDAnio.GetValueOrDefault())) * row;
                            item.RexBRentasG31121983 = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasG31121983Anio.GetValueOrDefault())) * row;
                            item.RexRenCapPopu = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_RentasCapPopuAnio.GetValueOrDefault())) * row;
                            item.Control = item.Rai.GetValueOrDefault() +
                                                     item.Ddan.GetValueOrDefault() +
                                                     item.RexRtaExcIcgRia.GetValueOrDefault() +
                                                     item.RexIngNoRta.GetValueOrDefault() +
                                                     item.RexOtraRtaPer.GetValueOrDefault() +
                                                     item.RexRtaRap.GetValueOrDefault() +
                                                     item.RexRtaIsfut.GetValueOrDefault() +
                                                     item.RexRentasExcesoDistrD.GetValueOrDefault() +
                                                     item.RexBRentasG31121983.GetValueOrDefault() +
                                                     item.RexRenCapPopu.GetValueOrDefault();

                            //SACINIANEXOA
                            item.SacNsrSinDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum01NoRestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Ejb_Acum01NoRestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Ejb_Acum01NoRestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacNsrConDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum01NoRestConDevDdanAnio.GetValueOrDefault()) +
                                                                                    (p.Ejb_Acum01NoRestConDevRaiAnio.GetValueOrDefault()) +
                                                                                    (p.Ejb_Acum01NoRestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacRegBNoRes2020SinDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_AcumNoRes2020SinDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_AcumNoRes2020SinDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_AcumNoRes2020SinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacRegBNoRes2020ConDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_AcumNoRes2020ConDevDdanAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_AcumNoRes2020ConDevRaiAnio.GetValueOrDefault()) +
                                                                                        (p.Ejb_AcumNoRes2020ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrSinDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum01RestSinDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Ejb_Acum01RestSinDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Ejb_Acum01RestSinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSrConDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum01RestConDevDdanAnio.GetValueOrDefault()) +
                                                                                   (p.Ejb_Acum01RestConDevRaiAnio.GetValueOrDefault()) +
                                                                                   (p.Ejb_Acum01RestConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAct = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum01CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                                         (p.Ejb_Acum01CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                                         (p.Ejb_Acum01CreditoIPENoImp.GetValueOrDefault()))) * row;
                            item.SacConDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum31ConDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31ConDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31ConDevNoImp.GetValueOrDefault()))) * row;
                            item.SacSinDrDev = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum31SinDevDdanAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31SinDevRaiAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31SinDevNoImp.GetValueOrDefault()))) * row;
                            item.SacCredTotalAnnioAnt = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_Acum31CreditoIPEDdanAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31CreditoIPERaiAnio.GetValueOrDefault()) +
                                                                               (p.Ejb_Acum31CreditoIPENoImp.GetValueOrDefault()))) * row;
                            // Uses the second share of the second STUT pair, which was summed from
                            // the executions.
                            item.SaldoTotalStut = Math.Abs(sumaRaiPreestamo) * row;
                            item.CreditoImpTasaEx21 = Math.Abs(listEjecucionBienes.Sum(p => (p.Ejb_CreditoImpTasaEx21LirDdanAnio.GetValueOrDefault()) +
                                                                                       (p.Ejb_CreditoImpTasaEx21LirRaiAnio.GetValueOrDefault()) +
                                                                                       (p.Ejb_CreditoImpTasaEx21LirNoImp.GetValueOrDefault()))) * row;
                            item.NoImpSinDerCredito = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_SinCreditoNoImp.GetValueOrDefault())) * row;
                            item.NoImpConDerCreditoIdpcVol = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum31 = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_ConCredito31NoImp.GetValueOrDefault())) * row;
                            item.NoImpConCredIdpcAcum01 = Math.Abs(listEjecucionBienes.Sum(p => p.Ejb_ConCredito01NoImp.GetValueOrDefault())) * row;
                            if (sac1AD != null)
                            {
                                item.Art21Tasa40 = Math.Abs(sac1AD.Sac_MontoTasa1.GetValueOrDefault()) * row;
                                item.Art21Tasa30 = Math.Abs(sac1AD.Sac_MontoTasa2.GetValueOrDefault()) * row;
                                item.Art21Tasa15 = Math.Abs(sac1AD.Sac_MontoTasa3.GetValueOrDefault()) * row;
                            }
                            saldoAct.SaldosRegNoImp = saldoAct.SaldosRegNoImp + (Math.Abs(
                                                                    item.NoImpSinDerCredito.GetValueOrDefault() +
                                                                    item.NoImpConDerCreditoIdpcVol.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum31.GetValueOrDefault() +
                                                                    item.NoImpConCredIdpcAcum01.GetValueOrDefault()));
                            pjson.Add(item);
                        }
                        #endregion

                        #region Secuencia base
                        // Builds one working row per sequence entry of the annex type. Amounts
                        // come from the book rows reached through the entry's navigation
                        // properties. An absent book row leaves the matching fields null, which
                        // later sums read as 0.
                        foreach (var item in ShrT_Secuencia)
                        {
                            // Entries without a group are never emitted, neither as details nor
                            // inside any total.
                            if (item.Sec_Grupo == null) continue;

                            long? sinValor = null;

                            Anexo2BDto anex2b = new Anexo2BDto();
                            anex2b.Tiporegimen = tiporegimen;
                            anex2b.Secuencia = item.Sec_Orden.Remove(0, 2);
                            string[] arrSecuencia = anex2b.Secuencia.Split('.');
                            anex2b.SecuenciaAuxStr = arrSecuencia[0] + "." + arrSecuencia[1] + "." + arrSecuencia[2] + "." + arrSecuencia[3].PadLeft(5, '0');
                            anex2b.Grupo = item.Sec_Grupo;
                            
                            // The withdrawal date comes from the linked control row when that row
                            // has a date; otherwise it falls back to FechaFinal. Every emitted row
                            // therefore has a FechaRetiro, which the STUT rescaling relies on when
                            // it reads FechaRetiro.Value.
                            if (item.ShrT_LibroControl != null) if (item.ShrT_LibroControl.Ctl_Fecha.HasValue) anex2b.FechaRetiro = (DateTime)item.ShrT_LibroControl.Ctl_Fecha.Value;
                            if(!anex2b.FechaRetiro.HasValue) anex2b.FechaRetiro = saldoAct.FechaFinal;
                            #region validacion de datos

                            if (anex2b.Grupo == -1 && anex2b.Secuencia.Equals("6.1.1.0")) anex2b.Grupo = null;
                            if (anex2b.Grupo == null) continue;

                            // Group -1 entries have their printed sequence and operation type
                            // remapped from the original code kept in secCodigo. The checks are
                            // separate ifs rather than an else chain. When a code matches several
                            // patterns, the last matching block decides both fields.
                            if (anex2b.Grupo == -1)
                            {
                                string secCodigo = anex2b.Secuencia;
                                #region activo 
                                if (secCodigo.Contains("1.1.5.")) //Codigo 101 - Pago indemnización años de servicios y similares
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = 101;
                                }
                                if (secCodigo.Contains("1.1.6.")) //Codigo 106 - Pago indemnización años de servicios y similares
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("2.1.1.")) //Codigo 2.1 - Distribución dividendos que no constituyen renta en actividad
                                {
                                    anex2b.Secuencia = "2.1";
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("2.2.1.")) //Codigo 2.1 - Reducción de Capital social incorporado a la tasa de 35% o 25%
                                {
                                    anex2b.Secuencia = "2.1";
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("2.3.1.")) //Codigo 2.2 - Distribución dividendos que no constituyen renta Sociedad
                                {
                                    anex2b.Secuencia = "2.2";
                                    anex2b.TipoOperacion = null;
                                }
                                // This entry gets operation type 300 and an empty sequence, except
                                // when the global taxpayer regime is exactly "14 D3"; then the
                                // sequence becomes "6.5". The regime is read from VarGlobal, not
                                // from the tiporegimen argument.
                                if (secCodigo.Contains("2.4.1.")) //Codigo 300 - Régimen transitorio contribuyente 14 D)3
                                {
                                    anex2b.Secuencia = "";
                                    anex2b.TipoOperacion = 300;
                                    if (VarGlobal.TipoRegimenContribuyente == "14 D3") anex2b.Secuencia = "6.5";
                                    
                                }
                                if (secCodigo.Contains("2.7.1.")) //Codigo 2.6 - Distribución de dividendos SSC mayor a 5 años
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("2.6.1")) //Codigo 2.3 - Distribución de dividendos art 14 letra A de la LIR
                                {
                                    anex2b.Secuencia = "2.3";
                                    anex2b.TipoOperacion = null;
                                }                                
                                if (secCodigo.Contains("3.1.1.")) //Codigo 3.1 - Sumas retiradas en empresa individual
                                {
                                    anex2b.Secuencia = "3.1";
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("3.2.1.")) //Codigo 3.2 -  Sumas retiradas en Asociación de empresarios
                                {
                                    anex2b.Secuencia = "3.2";
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("3.3.1.")) //Codigo 3.3 - Sumas retiradas en Dueños en sociedades contraparte
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = null;
                                }
                                if (secCodigo.Contains("3.5.1.")) //Codigo 3.5 - Ganancia por venta / transferencia de acciones  a otro socio/accionista (o someter su venta a reglas restrictivas RUT < 50.000.000.-)
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = null;
                                }
                                #endregion
                                #region pasivo
                                if (secCodigo.Contains("2.1.2.") ||
                                    secCodigo.Contains("2.1.3.") ||
                                    secCodigo.Contains("1.1.7.2")) //Codigo 110 - Donaciones consideradas gasto
                                {
                                    anex2b.Secuencia = "4.4";
                                    anex2b.TipoOperacion = 107;
                                }
                                if (secCodigo.Contains("1.1.7.3")) //Codigo 110 - Donaciones consideradas gasto
                                {
                                    anex2b.Secuencia = "4.4";
                                    anex2b.TipoOperacion = 107;
                                }
                                if (secCodigo.Contains("1.1.7.4")) //Codigo 110 - Donaciones consideradas gasto
                                {
                                    anex2b.Secuencia = null;
                                    anex2b.TipoOperacion = null;
                                }
                                #endregion

                            }

                            #endregion

                            //SACINIANEXOA
                            anex2b.Descripion = item.Sec_Glosa;
                            // Each amount goes through SignoCampoAnexo2B with the row's group.
                            // Groups 2, 5, 14 and 15 force it negative, and every other group,
                            // including -1, keeps the stored sign. A linked row with a null value
                            // gives 0, while an absent linked row gives null.
                            anex2b.Control = item.ShrT_LibroControl != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroControl.Ctl_Valor.GetValueOrDefault()) : sinValor;
                            anex2b.Ddan = item.ShrT_LibroDDAN != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroDDAN.Dan_Valor.GetValueOrDefault()) : sinValor;
                            anex2b.Rai = item.ShrT_LibroRAI != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroRAI.Rai_Valor.GetValueOrDefault()) : sinValor;
                            anex2b.RexRtaExcIcgRia = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_ExentoGc.GetValueOrDefault()) : sinValor;
                            anex2b.RexIngNoRta = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_Inr.GetValueOrDefault()) : sinValor;
                            anex2b.RexOtraRtaPer = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_OtrasRentas.GetValueOrDefault()) : sinValor;
                            anex2b.RexRtaRap = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_RentasRap.GetValueOrDefault()) : sinValor;
                            anex2b.RexRtaIsfut = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_RtaIsFut.GetValueOrDefault()) : sinValor;
                            anex2b.RexRentasExcesoDistrD = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_RentasExcesoDistrD.GetValueOrDefault()) : sinValor;
                            anex2b.RexBRentasG31121983 = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_RentasG31121983.GetValueOrDefault()) : sinValor;
                            anex2b.RexRenCapPopu = item.ShrT_LibroREX != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroREX.Rex_RenCapPopu.GetValueOrDefault()) : sinValor;
                            anex2b.SacRegBNoRes2020SinDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020SinDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacRegBNoRes2020ConDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020ConDev.GetValueOrDefault()) : sinValor;
                            
                            anex2b.SacNsrSinDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum01NoRestSinDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacNsrConDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum01NoRestConDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacRegBNoRes2020SinDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020SinDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacRegBNoRes2020ConDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020ConDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacSrSinDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum01RestSinDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacSrConDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum01RestConDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacCredTotalAnnioAct = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Credito01Ipe.GetValueOrDefault()) : sinValor;
                            anex2b.SacConDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum31ConDerechoDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacSinDrDev = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_Acum31SinDerechoDev.GetValueOrDefault()) : sinValor;
                            anex2b.SacCredTotalAnnioAnt = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_CredTotDisponible.GetValueOrDefault()) : sinValor;
                            anex2b.SaldoTotalStut = item.ShrT_LibroSTUT != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSTUT.Stu_Valor.GetValueOrDefault()) : sinValor;
                            
                            // The Article 21 credit uses SignoCampoAnexo1A instead, so here groups
                            // 6, 10, 13 and 14 are negated rather than the 2B set.
                            anex2b.CreditoImpTasaEx21 = item.ShrT_LibroSAC != null ? SignoCampoAnexo1A(anex2b.Grupo, item.ShrT_LibroSAC.Sac_CreditoArt21.GetValueOrDefault()) : sinValor;

                            anex2b.Art21Tasa40 = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_MontoTasa1.GetValueOrDefault()) : sinValor;
                            anex2b.Art21Tasa30 = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_MontoTasa2.GetValueOrDefault()) : sinValor;
                            anex2b.Art21Tasa15 = item.ShrT_LibroSAC != null ? SignoCampoAnexo2B(anex2b.Grupo, item.ShrT_LibroSAC.Sac_MontoTasa3.GetValueOrDefault()) : sinValor;

                            pjson.Add(anex2b);
                        }
                        #endregion
                    }
                }

                // ObtenerAnexo2B_RetirosDividendos receives the group -1 rows, which are the same
                // objects held in pjson, and rescales their SaldoTotalStut in place per date. It
                // must run before the detail rows are emitted, so those rows carry the rescaled
                // values. Its result is appended through Union, which also drops any elements that
                // Anexo2BDto equality treats as duplicates.
                pjson = pjson.Union(ObtenerAnexo2B_RetirosDividendos(pjson.Where(p => p.Grupo == -1).ToList())).ToList();

                // Every group from 1 to 16 gets an empty row when nothing else landed in it, so
                // the grouping below yields an entry for each. A placeholder adds nothing to the
                // sums, because all its amounts are null and are read as 0.
                for (int i = 1; i <= 16; i++)
                    if (!pjson.Where(p => p.Grupo == i).Any())
                    {
                        Anexo2BDto pperdida = new Anexo2BDto();
                        pperdida.Grupo = i;
                        pjson.Add(pperdida);
                    }

                // Groups by Grupo, including group -1 and any other value present, and sums every
                // amount field with nulls counted as 0. items keeps each group's rows so the first
                // one can lend its sequence strings to the totals row. Groups come out in the
                // order their first row appears in pjson.
                var result = pjson.GroupBy(p => p.Grupo)
                         .Select(group => new
                         {
                             grupo = group.Key,
                             tiporegimen,
                             control = group.Sum(p => p.Control.GetValueOrDefault()),
                             rai = group.Sum(p => p.Rai.GetValueOrDefault()),
                             ddan = group.Sum(p => p.Ddan.GetValueOrDefault()),
                             rexRtaExcIcgRia = group.Sum(p => p.RexRtaExcIcgRia.GetValueOrDefault()),
                             rexIngNoRta = group.Sum(p => p.RexIngNoRta.GetValueOrDefault()),
                             rexOtraRtaPer = group.Sum(p => p.RexOtraRtaPer.GetValueOrDefault()),
                             rexRtaRap = group.Sum(p => p.RexRtaRap.GetValueOrDefault()),
                             rexRtaIsfut = group.Sum(p => p.RexRtaIsfut.GetValueOrDefault()),
                             rexRentasExcesoDistrD = group.Sum(p => p.RexRentasExcesoDistrD.GetValueOrDefault()),
                             rexBRentasG31121983 = group.Sum(p => p.RexBRentasG31121983.GetValueOrDefault()),
                             sacRegBNoRes2020SinDev = group.Sum(p => p.SacRegBNoRes2020SinDev.GetValueOrDefault()),
                             sacRegBNoRes2020ConDev = group.Sum(p => p.SacRegBNoRes2020ConDev.GetValueOrDefault()),
                             rexRenCapPopu = group.Sum(p => p.RexRenCapPopu.GetValueOrDefault()),
                             sacNsrSinDrDev = group.Sum(p => p.SacNsrSinDrDev.GetValueOrDefault()),
                             sacNsrConDrDev = group.Sum(p => p.SacNsrConDrDev.GetValueOrDefault()),
                             sacSrSinDrDev = group.Sum(p => p.SacSrSinDrDev.GetValueOrDefault()),
                             sacSrConDrDev = group.Sum(p => p.SacSrConDrDev.GetValueOrDefault()),
                             sacCredTotalAnnioAnt = group.Sum(p => p.SacCredTotalAnnioAnt.GetValueOrDefault()),
                             creditoImpTasaEx21 = group.Sum(p => p.CreditoImpTasaEx21.GetValueOrDefault()),
                             saldoTotalStut = group.Sum(p => p.SaldoTotalStut.GetValueOrDefault()),
                             sacCredTotalAnnioAct = group.Sum(p => p.SacCredTotalAnnioAct.GetValueOrDefault()),
                             sacConDrDev = group.Sum(p => p.SacConDrDev.GetValueOrDefault()),
                             sacSinDrDev = group.Sum(p => p.SacSinDrDev.GetValueOrDefault()),
                             noImpSinDerCredito = group.Sum(p => p.NoImpSinDerCredito.GetValueOrDefault()),
                             noImpConDerCreditoIdpcVol = group.Sum(p => p.NoImpConDerCreditoIdpcVol.GetValueOrDefault()),
                             noImpConCredIdpcAcum31 = group.Sum(p => p.NoImpConCredIdpcAcum31.GetValueOrDefault()),
                             noImpConCredIdpcAcum01 = group.Sum(p => p.NoImpConCredIdpcAcum01.GetValueOrDefault()),
                             art21Tasa40 = group.Sum(p => p.Art21Tasa40.GetValueOrDefault()),
                             art21Tasa30 = group.Sum(p => p.Art21Tasa30.GetValueOrDefault()),
                             art21Tasa15 = group.Sum(p => p.Art21Tasa15.GetValueOrDefault()),
                             items = group.ToList()
                         });

                #region Secuencia grupo totales
                // A totals row is built for every group, but only groups 1 to 10 and 12 to 15 are
                // added to the output. Totals for groups 11, 16, -1 and any other value are not
                // added.
                foreach (var group in result)  // se recorre la agrupacion
                {
                    Anexo2BDto grupo = new Anexo2BDto();
                    // Groups are never empty, so FirstOrDefault always finds a row. For a
                    // placeholder group the sequence fields stay unset.
                    grupo.Secuencia = group.items.FirstOrDefault().Secuencia;
                    grupo.Tiporegimen = tiporegimen;
                    grupo.SecuenciaAuxStr = group.items.FirstOrDefault().SecuenciaAuxStr;
                    grupo.Grupo = group.grupo;
                    
                    grupo.Control = new Nullable<long>(group.control);
                    grupo.Rai = new Nullable<long>(group.rai);
                    grupo.Ddan = new Nullable<long>(group.ddan);
                    grupo.RexRtaExcIcgRia = new Nullable<long>(group.rexRtaExcIcgRia);
                    grupo.RexIngNoRta = new Nullable<long>(group.rexIngNoRta);
                    grupo.RexOtraRtaPer = new Nullable<long>(group.rexOtraRtaPer);
                    grupo.RexRtaRap = new Nullable<long>(group.rexRtaRap);
                    grupo.RexRtaIsfut = new Nullable<long>(group.rexRtaIsfut);
                    grupo.RexRentasExcesoDistrD = new Nullable<long>(group.rexRentasExcesoDistrD);
                    grupo.RexBRentasG31121983 = new Nullable<long>(group.rexBRentasG31121983);
                    grupo.RexRenCapPopu = new Nullable<long>(group.rexRenCapPopu);
                    grupo.SacRegBNoRes2020SinDev = new Nullable<long>(group.sacRegBNoRes2020SinDev);
                    grupo.SacRegBNoRes2020ConDev = new Nullable<long>(group.sacRegBNoRes2020ConDev);
                    grupo.SacNsrSinDrDev = new Nullable<long>(group.sacNsrSinDrDev);
                    grupo.SacNsrConDrDev = new Nullable<long>(group.sacNsrConDrDev);
                    grupo.SacSrSinDrDev = new Nullable<long>(group.sacSrSinDrDev);
                    grupo.SacSrConDrDev = new Nullable<long>(group.sacSrConDrDev);
                    grupo.SacCredTotalAnnioAnt = new Nullable<long>(group.sacCredTotalAnnioAnt);
                    grupo.CreditoImpTasaEx21 = new Nullable<long>(group.creditoImpTasaEx21);
                    grupo.SaldoTotalStut = new Nullable<long>(group.saldoTotalStut);
                    grupo.SacCredTotalAnnioAct = new Nullable<long>(group.sacCredTotalAnnioAct);
                    grupo.SacConDrDev = new Nullable<long>(group.sacConDrDev);
                    grupo.SacSinDrDev = new Nullable<long>(group.sacSinDrDev);
                    grupo.NoImpSinDerCredito = new Nullable<long>(group.noImpSinDerCredito);
                    grupo.NoImpConDerCreditoIdpcVol = new Nullable<long>(group.noImpConDerCreditoIdpcVol);
                    grupo.NoImpConCredIdpcAcum31 = new Nullable<long>(group.noImpConCredIdpcAcum31);
                    grupo.NoImpConCredIdpcAcum01 = new Nullable<long>(group.noImpConCredIdpcAcum01);
                    grupo.Art21Tasa40 = new Nullable<long>(group.art21Tasa40);
                    grupo.Art21Tasa30 = new Nullable<long>(group.art21Tasa30);
                    grupo.Art21Tasa15 = new Nullable<long>(group.art21Tasa15);
                    grupo.SacTasaEfc = saldoAct.SacTasaEfc.GetValueOrDefault();
                    
                    // Each handled group maps to one operation-type constant and a date. Group 1
                    // is dated FechaInicio, group 14 the fixed 2021 date, and every other handled
                    // group FechaFinal. For example, an end month of 6 dates the group 2 totals 30
                    // June 2022.
                    if (grupo.Grupo == 1)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion100;
                        grupo.Fecha = saldoAct.FechaInicio;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 2)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion103;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 3)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion105;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 4)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion106;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 5)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion104;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 6)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion107;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 7)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion108;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 8)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion109;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 9)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion110;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 10)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion600;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 12)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion102;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 13)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion201;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 14)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion200;
                        grupo.Fecha = saldoAct.FechaTipoOperacion200;
                        pjsonSaldo.Add(grupo);
                    }
                    if (grupo.Grupo == 15)
                    {
                        grupo.TipoOperacion = ConstantesPPUA.cTipoOperacion111;
                        grupo.Fecha = saldoAct.FechaFinal;
                        pjsonSaldo.Add(grupo);
                    }
                }
                #endregion

                // Rows of groups 1 to 10 and 12 to 15 are already represented by their totals, so
                // only rows of other groups are appended one by one. These are the group -1
                // entries, the rows of groups 11 and 16 including placeholders, and any other
                // group value from the sequence table. The aggregated rows sit in groups 12 and
                // 13, so they appear only inside totals.
                foreach (var item in pjson)
                {
                    if (item.Grupo != 1 &&
                        item.Grupo != 2 &&
                        item.Grupo != 3 &&
                        item.Grupo != 4 &&
                        item.Grupo != 5 &&
                        item.Grupo != 6 &&
                        item.Grupo != 7 &&
                        item.Grupo != 8 &&
                        item.Grupo != 9 &&
                        item.Grupo != 10 &&
                        item.Grupo != 12 &&
                        item.Grupo != 13 &&
                        item.Grupo != 14 &&
                        item.Grupo != 15)
                    {
                        // Group -1 detail rows are dated with their own withdrawal date and get
                        // the three effective-rate fields from the header. Other detail rows keep
                        // those fields unset.
                        if (item.Grupo == -1)
                        {
                            item.Fecha = item.FechaRetiro;

                            item.SacTasaEfcIni = saldoAct.SacTasaEfcIni;
                            item.SacTasaEfcFin = saldoAct.SacTasaEfcFin;
                            item.SacTasaEfc = saldoAct.SacTasaEfc.GetValueOrDefault();
                        }
                        pjsonSaldo.Add(item);
                    }
                }

                // No copy is made; the caller receives the same list instance that was built
                // above.
                pjsonSaldoOk = pjsonSaldo;

                return pjsonSaldoOk;
            }
            catch (Exception ex)
            {
                // The return value of HandleException is not used, so whenever that call returns,
                // the wrapping throw below runs.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Retiros y dividendos
        /// </summary>
        /// <param name="listRetRemEjer"></param>
        /// <returns></returns>
        public static List<Anexo2BDto> ObtenerAnexo2B_RetirosDividendos(List<Anexo2BDto> listRetRemEjer)
        {
            try
            {
                // The list is returned without entries. The method works through side effects: it
                // rescales SaldoTotalStut on the rows it was given, which its caller still holds
                // in its own list.
                List<Anexo2BDto> pjson = new List<Anexo2BDto>();
                using (UnitOfWork traccess = new UnitOfWork())
                {
                    int tipoAnexo = Constantes.GetTipoAnexoSegunTipoRegimen("");
                    // Work is only done when the annex type has at least one sequence entry in
                    // group -1. Otherwise the given rows are left untouched.
                    var ShrT_Secuencia = traccess.ShrT_Secuencia.GetAll().Where(p => p.Sec_TipoAnexo == tipoAnexo && p.Sec_Grupo.HasValue);
                    ShrT_Secuencia = ShrT_Secuencia.Where(p => p.Sec_TipoAnexo == tipoAnexo && p.Sec_Grupo == -1);
                    if (ShrT_Secuencia.Any())
                    {
                        var ShrT_DistribucionRetiro = traccess.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto == 1);
                        var ShrT_DistribucionRetirodist = traccess.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto != 1);
                        var ShrT_DividendoAccionista = traccess.ShrT_DividendoAccionista.GetAll();
                        var ShrT_EjecucionBienes = traccess.ShrT_EjecucionBienes.GetAll();
                        List<ShrT_AjusteSituacionTributaria> ShrT_AjusteSituacionTributaria = traccess.ShrT_AjusteSituacionTributaria.GetAll().Where(p => p.Aju_Origen == 1).ToList();
                        List<ShrT_AjusteSituacionTributaria> ShrT_AjusteSituacionTributariaDiv = traccess.ShrT_AjusteSituacionTributaria.GetAll().Where(p => p.Aju_Origen == 2).ToList();
                        // STUT rows whose Sec_Orden contains "B_2.2.1." act as per-date limits.
                        // Each one needs a Stu_Fecha whenever there are given rows to compare,
                        // because the date filter reads Stu_Fecha.Value and throws on null.
                        List<ShrT_LibroSTUT> listStut = traccess.ShrT_LibroSTUT.GetAll().Where(p => p.Sec_Orden.Contains("B_2.2.1.")).ToList();
                        foreach (var stut in listStut)
                        {
                            // Rows are matched to a STUT row by calendar date only, ignoring the
                            // time of day. The filter is lazy and is re-evaluated by each Sum and
                            // loop below. FechaRetiro is not changed here, so every pass sees the
                            // same rows.
                            var listRetRemEjerFecha = listRetRemEjer.Where(p => DateTime.Equals(p.FechaRetiro.Value.Date, stut.Stu_Fecha.Value.Date));
                            long valorStut = Math.Abs(stut.Stu_Valor.GetValueOrDefault());
                            long valorStutFecha = Math.Abs(listRetRemEjerFecha.Sum(p => p.SaldoTotalStut.GetValueOrDefault()));
                            // Magnitudes are compared, so neither the STUT sign nor the rows'
                            // signs affect the test. Rows are only rescaled when their date total
                            // exceeds the STUT magnitude; otherwise they keep their values and
                            // stored signs.
                            if (valorStutFecha != 0 && valorStutFecha > valorStut)
                            {
                                foreach (var retRemEjerFecha in listRetRemEjerFecha)
                                {
                                    // Each row gets its fraction of the date total applied to the
                                    // STUT value, rounded half away from zero. Example: rows of 60
                                    // and 90 against a STUT value of 100 give fractions 0.4 and
                                    // 0.6, which become 40 and 60.
                                    decimal porcentaje = Convert.ToDecimal(Math.Abs(retRemEjerFecha.SaldoTotalStut.GetValueOrDefault())) / Convert.ToDecimal(valorStutFecha);
                                    retRemEjerFecha.SaldoTotalStut = (long)Math.Round(Convert.ToDecimal(porcentaje) * Convert.ToDecimal(valorStut), MidpointRounding.AwayFromZero);
                                    // The result is forced negative, so after rescaling every row
                                    // of that date holds zero or a negative amount; the example
                                    // above ends as -40 and -60.
                                    retRemEjerFecha.SaldoTotalStut = Math.Abs(retRemEjerFecha.SaldoTotalStut.GetValueOrDefault()) * -1;
                                }
                                // Rounding can leave the date total off the STUT value, and only
                                // one row absorbs the residue. A positive diffFinal is added to
                                // the magnitude of the row with the smallest magnitude. A negative
                                // one is taken off the row with the largest magnitude. Ties go to
                                // the earliest row in list order, since OrderBy is stable.
                                long sacSaldoTotalStutExterno = Math.Abs(listRetRemEjerFecha.Sum(p => p.SaldoTotalStut.GetValueOrDefault()));
                                long diffFinal = sacSaldoTotalStutExterno - valorStut;
                                if (diffFinal > 0)
                                {
                                    foreach (var retRemEjerFecha in listRetRemEjerFecha.OrderBy(p => Math.Abs(p.SaldoTotalStut.GetValueOrDefault())))
                                    { 
                                        retRemEjerFecha.SaldoTotalStut = (Math.Abs(retRemEjerFecha.SaldoTotalStut.GetValueOrDefault()) + Math.Abs(diffFinal)) * -1;
                                        break;
                                    }
                                }
                                if (diffFinal < 0)
                                {
                                    foreach (var retRemEjerFecha in listRetRemEjerFecha.OrderByDescending(p => Math.Abs(p.SaldoTotalStut.GetValueOrDefault())))
                                    {
                                        retRemEjerFecha.SaldoTotalStut = (Math.Abs(retRemEjerFecha.SaldoTotalStut.GetValueOrDefault()) - Math.Abs(diffFinal)) * -1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return pjson;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<ShrT_AjusteSituacionTributaria> JoinAjuRet(List<ShrT_AjusteSituacionTributaria> listAjuTri, List<ShrT_DistribucionRetiro> list)
        {
            // Inner join on Aju_Id equal to Dtr_Id. Adjustments without a matching distribution
            // row are dropped, and an Id that appears more than once on either side yields one
            // result per pair. The results are new objects carrying only MontoFinal and
            // MontoInicial, with every other field at its default.
            var result = listAjuTri.Join(list,
                                    a => a.Aju_Id,
                                    b => b.Dtr_Id,
                                    (a, b) => new ShrT_AjusteSituacionTributaria
                                    {
                                        Aju_MontoFinal = a.Aju_MontoFinal,
                                        Aju_MontoInicial = a.Aju_MontoInicial,
                                    })
                                .ToList();
            return result;
        }

        public static List<ShrT_AjusteSituacionTributaria> JoinAjuDiv(List<ShrT_AjusteSituacionTributaria> listAjuTri, List<ShrT_DividendoAccionista> list)
        {
            // Same join as JoinAjuRet, but matched on the Dva_Id of the dividend rows instead of
            // Dtr_Id.
            var result = listAjuTri.Join(list,
                                    a => a.Aju_Id,
                                    b => b.Dva_Id,
                                    (a, b) => new ShrT_AjusteSituacionTributaria
                                    {
                                        Aju_MontoFinal = a.Aju_MontoFinal,
                                        Aju_MontoInicial = a.Aju_MontoInicial,
                                    })
                                .ToList();
            return result;
        }

        /// <summary>
        /// A null group returns the amount unchanged. Groups 6, 10, 13 and 14 always come back zero
        /// or negative whatever the input sign, so 250 and -250 both give -250. Any other group
        /// keeps the input sign. Math.Abs throws OverflowException for long.MinValue in the negated
        /// groups.
        /// </summary>
        public static long SignoCampoAnexo1A(int? grupo, long monto)
        {
            if(grupo == null)
            {
                return monto;
            }
            else 
                if (grupo == 10 ||
                    grupo == 13 ||
                    grupo == 14 || 
                    grupo == 6)
                {
                    return Math.Abs(monto) * -1;
                }
                else
                {
                    return monto;
                }
        }

        /// <summary>
        /// Same rule as SignoCampoAnexo1A with a different group set. Groups 2, 5, 14 and 15 are
        /// forced to zero or negative, while null and every other group, including -1, pass the
        /// amount through. For example, group 5 with 80 gives -80, and group 3 with 80 gives 80.
        /// </summary>
        public static long SignoCampoAnexo2B(int? grupo, long monto)
        {
            if (grupo == null)
            {
                return monto;
            }
            else
                if (grupo == 14 ||
                    grupo == 15 ||
                    grupo == 5 ||
                    grupo == 2
                    )
                {
                    return Math.Abs(monto) * -1;
                }
                else
                {
                    return monto;
                }
        }
    }
}
