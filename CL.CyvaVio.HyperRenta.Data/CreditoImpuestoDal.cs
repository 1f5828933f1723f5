/*
 * Computes, stores and reads the amounts of a credit calculation tree kept in ShrT_ArbolCalcIdpc,
 * along with the side tables whose values feed its nodes: free-zone credits, the credit remainder
 * control table and property contributions. ObtenerArbol first runs CalculoArbol, which recomputes
 * many node amounts inside one serializable transaction, and then reads the tree back as DTOs.
 * GuardarZonaFranca and GuardarContribucionBienesRaices also rewrite the tree nodes their data
 * feeds. ObtenerInfoRentasAtribuidas reads nodes 7 and 8 as the calculation left them, together
 * with the control table. Each method opens its own UnitOfWork, and each passes any error to the
 * "DAL" exception policy before rethrowing it as SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds no state of its own: the tree rows in the database are what connect the methods, so
    /// call order matters. For example, node 26 is written both by CalculoArbol and by
    /// GuardarContribucionBienesRaices, and whichever runs last wins.
    /// </summary>
    public static class CreditoImpuestoDal
    {
        /// <summary>
        /// Recomputes node amounts of the contributor in VarGlobal.IdContribuyente from structure
        /// totals, perceptions, donations, saldo tables and the property contribution, saving each
        /// node as it goes. The list it returns is not filled here, and ObtenerArbol ignores it and
        /// rereads the saved rows.
        /// </summary>
        private static List<CreditosIngDto> CalculoArbol(FExCalculoRenfeDto calculoRenfeDto)
        {
            var creditosIngDtos = new List<CreditosIngDto>();
            try
            {
                // The unit of work and the transaction are both disposed at the end of the using
                // blocks. If an exception escapes before Commit, none of the saves below become
                // permanent.
                using (var uow = new UnitOfWork())
                {
                    // Every uow.Save below runs inside this serializable transaction, so the
                    // partial node updates are visible only to this unit of work until
                    // dbtran.Commit.
                    using (var dbtran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // When the tree table is empty, all calculation is skipped, the empty
                        // transaction is committed and an empty list is returned.
                        var arbol = uow.ShrT_ArbolCalcIdpc.GetAll();

                        if (arbol.Any())
                        {
                            // SingleOrDefault yields null when no contributor matches
                            // VarGlobal.IdContribuyente; the later contrib.Cnt_MesTerminoActividad
                            // access then throws, and the catch block wraps that error.
                            var contrib = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                            // Perceptions are filtered to the same contributor. The query is
                            // re-enumerated by each Sum that uses it further down.
                            var sacs = uow.ShrT_Percepciones.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente);

                            var calcContrDatos = false;

                            var calcEstrucDatosTc14ATc14E = false;
                            var estrucDatos =   new List<EstructuraDto>();

                            // porcPartCredIdpc is a percentage, so every use below divides it by
                            // 100.
                            decimal porcPartCredIdpc;
                            {
                                estrucDatos = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(""));

                                porcPartCredIdpc = Constantes.GetTasaSegunTipoRegimen();

                                calcEstrucDatosTc14ATc14E = true;
                            }
                            // The lookup below takes the indicator of the latest month not after
                            // the contributor's closing month. First throws if no month qualifies.
                            var mesTermino = contrib.Cnt_MesTerminoActividad;

                            List<IndicadorDto> indicadores = IndicadorDal.ObtenerIndicador(2, 2022);
                            IndicadorDto dataUfDiciembre = indicadores
                                .Where(p => p.Mes <= mesTermino)
                                .OrderByDescending(p => p.Mes)
                                .First();
                            // Twelve times the chosen monthly value, rounded half away from zero;
                            // for example, 35,000.50 × 12 = 420,006. It is the threshold for the
                            // contributor type 7 override further down.
                            long UFDiciembre12 = (long)Math.Round(dataUfDiciembre.Valor * 12, 0, MidpointRounding.AwayFromZero);

                            // Only imputable structure rows count. antc adds the rows with a
                            // positive sign and subtracts the others, with null totals counted as
                            // 0.
                            estrucDatos = estrucDatos.Where(p => p.Imputable).ToList();
                            var antc = estrucDatos.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault()) - estrucDatos.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());


                            // Credit limit on the net structure total. For example, antc 1,000,000
                            // at 25 percent gives 250,000, rounded half away from zero.
                            var aclegi1 = (long)Math.Round(Convert.ToDecimal(antc) * (porcPartCredIdpc / 100), 0, MidpointRounding.AwayFromZero);

                            // Node 8 is read before any node is written. A missing node makes
                            // SingleOrDefault return null, and the member access throws.
                            var valor62 = arbol.SingleOrDefault(p => p.Aci_Id == 8).Aci_MontoNodo.GetValueOrDefault();

                            var valor = arbol.SingleOrDefault(p => p.Aci_Id == 13);
                            // With node 8 at 600,000 and the rate at 25, aclegc1 is 150,000. Node
                            // 13 then receives min(150,000, 250,000) = 150,000, floored at 0.
                            var aclegc1 = (long)Math.Round(Convert.ToDecimal(valor62) * (porcPartCredIdpc / 100), 0, MidpointRounding.AwayFromZero);
                            valor.Aci_MontoNodo = Math.Max(Math.Min(aclegc1, aclegi1), 0);

                            uow.Save();

                            var valor23 = arbol.SingleOrDefault(p => p.Aci_Id == 7);

                            // Node 7 receives antc minus node 8 (1,000,000 − 600,000 = 400,000 in
                            // the example), so nodes 7 and 8 add back up to antc.
                            // ObtenerInfoRentasAtribuidas relies on that sum.
                            var aclegb2 = antc - valor62;
                            valor23.Aci_MontoNodo = aclegb2;

                            uow.Save();

                            var valor58 = arbol.SingleOrDefault(p => p.Aci_Id == 12);

                            // Node 12 receives the rate applied to node 7's amount: 400,000 × 25 /
                            // 100 = 100,000. A negative node 7 gives a negative product, which is
                            // floored to 0.
                            var aclegb1 = (long)Math.Round(Convert.ToDecimal(aclegb2) * (porcPartCredIdpc / 100), 0, MidpointRounding.AwayFromZero);

                            valor58.Aci_MontoNodo = Math.Max(aclegb1, 0);
                            uow.Save();

                            // For contributor type 7 whose net total does not exceed the
                            // twelve-month threshold, nodes 13 and 12 are reset to 0 after they
                            // have already been saved above. The local variables are zeroed as
                            // well.
                            if (contrib.Cnt_TipoContrib == 7 && antc <= UFDiciembre12)
                            {
                                aclegc1 = 0L;

                                valor.Aci_MontoNodo = aclegc1;

                                uow.Save();

                                aclegb1 = 0L;
                                valor58.Aci_MontoNodo = aclegb1;

                                uow.Save();
                            }


                            // tent and tentfb are shared across loop iterations: node 46 sets
                            // them, and nodes 43 and 44 read them. Nodes 43 and 44 therefore see
                            // the node 46 values only when node 46 comes earlier in the loop
                            // order; otherwise they see 0.
                            var tent = 0L;
                            var tentfb = 0L;

                            // The second OrderBy replaces the first as the primary key, and LINQ
                            // sorting is stable, so nodes run by Aci_Orden with ties kept in
                            // Aci_Parent order. ToList snapshots the sequence before the nodes are
                            // modified in the loop.
                            foreach (var nodo in arbol.OrderBy(p => p.Aci_Parent).OrderBy(p => p.Aci_Orden).ToList())
                            {


                                // Source A and source B perceptions are split by
                                // Pcp_RegimenEmpresa 1 and 2. Each amount is the current value
                                // minus its Ppua counterpart, with nulls counted as 0.
                                if (nodo.Aci_Id == 46 && calcContrDatos)
                                {
                                    var tipEmpFuenteA = 1;
                                    if (contrib.Cnt_TipoContrib == 7 || contrib.Cnt_TipoContrib == 10)
                                        tent = sacs.Where(p => p.Pcp_RegimenEmpresa == tipEmpFuenteA).Sum(p => p.Pcp_AfecIdpcVol.GetValueOrDefault() - p.Pcp_AfecIdpcVolPpua.GetValueOrDefault());
                                    else
                                        tent = 0;


                                    var saldoSacFuenteA = sacs.Where(p => p.Pcp_RegimenEmpresa == tipEmpFuenteA).Sum(p => p.Pcp_SacNsrConDev.GetValueOrDefault() - p.Pcp_SacNsrConDevPpua.GetValueOrDefault());

                                    var tasa = Constantes.GetTasaSegunTipoRegimen() / 100;
                                    // Grosses a net amount up at the rate: with a rate of 27, the
                                    // factor is 0.27 / 0.73 ≈ 0.369863. Source A uses the
                                    // full-precision factor, while source B below truncates it to
                                    // six decimals.
                                    var valor57 = tasa / (1 - tasa);
                                    // Fuente A
                                    var rc1 = (long)Math.Round(Convert.ToDecimal(tent) * valor57, 0, MidpointRounding.AwayFromZero);
                                    // The grossed-up credit is capped by the available balance.
                                    // For example, tent 1,000,000 × 0.369863 gives 369,863, and a
                                    // balance of 300,000 yields 300,000.
                                    var rcal = Math.Min(rc1, saldoSacFuenteA);

                                    // Fuente B
                                    var tipEmpFuenteB = 2;
                                    tentfb = sacs.Where(p => p.Pcp_RegimenEmpresa == tipEmpFuenteB).Sum(p => p.Pcp_AfecIdpcVol.GetValueOrDefault() - p.Pcp_AfecIdpcVolPpua.GetValueOrDefault());
                                    var saldoSacFuenteB = sacs.Where(p => p.Pcp_RegimenEmpresa == tipEmpFuenteB).Sum(p => p.Pcp_SacNsrConDev.GetValueOrDefault() - p.Pcp_SacNsrConDevPpua.GetValueOrDefault());
                                    var tasa2 = Constantes.GetTasaSegunTipoRegimen() / 100;
                                    var valor56 = Funciones.Truncate(tasa2 / (1 - tasa2), 6);
                                    var rs1 = (long)Math.Round(Convert.ToDecimal(tentfb) * valor56, 0, MidpointRounding.AwayFromZero);
                                    var rsal = Math.Min(rs1, saldoSacFuenteB);


                                    nodo.Aci_MontoNodo = rcal + rsal;
                                    uow.Save();
                                }

                                // Nodes 24, 25, 27 and 34 copy the nullable non-affected expense
                                // of a single donation row. A missing donation row makes dnn null
                                // and the access throws.
                                if (nodo.Aci_Id == 24)
                                {
                                    var dnn = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 13).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn.Dnn_GastoNoAfectoAct;

                                    uow.Save();
                                }

                                if (nodo.Aci_Id == 25)
                                {
                                    var dnn = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 1).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn.Dnn_GastoNoAfectoAct;

                                    uow.Save();
                                }
                                if (nodo.Aci_Id == 27)
                                {
                                    var dnn = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 2).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn.Dnn_GastoNoAfectoAct;

                                    uow.Save();
                                }

                                // Nodes 28 and 29 add the expenses of two donation rows, counting
                                // nulls as 0.
                                if (nodo.Aci_Id == 28)
                                {
                                    var dnn = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 4).SingleOrDefault();
                                    var dnn1 = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 3).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn.Dnn_GastoNoAfectoAct.GetValueOrDefault() + dnn1.Dnn_GastoNoAfectoAct.GetValueOrDefault();

                                    uow.Save();
                                }

                                if (nodo.Aci_Id == 29)
                                {
                                    var dnn = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 5).SingleOrDefault();
                                    var dnn1 = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 6).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn.Dnn_GastoNoAfectoAct.GetValueOrDefault() + dnn1.Dnn_GastoNoAfectoAct.GetValueOrDefault();

                                    uow.Save();
                                }
                               
                                if (nodo.Aci_Id == 34)
                                {
                                    var dnn1 = uow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == 7).SingleOrDefault();
                                    nodo.Aci_MontoNodo = dnn1.Dnn_GastoNoAfectoAct;

                                    uow.Save();
                                }
                                // Adds the credits with and without restitution from the
                                // regime-transition and transitional-14 saldo tables, reading row
                                // 3 of each through raw SQL. A null row leaves its two values at
                                // 0.
                                if (nodo.Aci_Id == 47)
                                {
                                    var creditoRegTraSinRestitucion = 0L;
                                    var credito14TraSinRestitucion = 0L;                      
                                    var credito14TraConRestitucion = 0L;
                                    var creditoRegTraConRestitucion = 0L;

                                    var rowb = SqlZ.ExcQry("SELECT Regtra_CreditoIDPCsinrestitucion, Regtra_CreditoIDPCconrestitucion FROM Shrt_SaldoRegimenTrans  WHERE Regtra_idRegTra = 3", true).GetRow(0);

                                    if (rowb != null)
                                    {
                                        creditoRegTraSinRestitucion = rowb.GetLng("Regtra_CreditoIDPCsinrestitucion");
                                        creditoRegTraConRestitucion = rowb.GetLng("Regtra_CreditoIDPCconrestitucion");
                                    }

                                    var row = SqlZ.ExcQry("SELECT   TTra_CreditoIDPCsinrestitucion,   TTra_CreditoIDPCconrestitucion FROM Shrt_Saldo14Transitorio WHERE    TTra_id14Tra = 3", true).GetRow(0);
                                    if (row != null)
                                    {
                                        credito14TraSinRestitucion = row.GetLng("TTra_CreditoIDPCsinrestitucion");                                      
                                        credito14TraConRestitucion = row.GetLng("TTra_CreditoIDPCconrestitucion");
                                    }
                                    // Multiplying by 1d turns the sum into a double, and
                                    // Math.Round then brings it back to a whole number. Because
                                    // every term is already a long, the result equals the plain
                                    // sum; for example, 100 + 200 + (300 + 400) = 1,000.
                                    nodo.Aci_MontoNodo = (long)Math.Round(creditoRegTraSinRestitucion + credito14TraSinRestitucion + (credito14TraConRestitucion + creditoRegTraConRestitucion) * 1d);
                                    uow.Save();
                                }
                                if (nodo.Aci_Id == 26)    /*Bienes Raices*/
                                {
                                    // A nonzero Id means a stored contribution row was found. Only
                                    // then is the January–April amount added to the annual amount.
                                    var laegc1 = ObtenerContribucionBienesRaices(VarGlobal.IdContribuyente);
                                    if (laegc1.Id != 0)
                                    {
                                        nodo.Aci_MontoNodo = laegc1.MontoPagadasAnnio + laegc1.MontoPagadasEneroAbril;
                                        uow.Save();
                                    }
                                    else
                                    {
                                        nodo.Aci_MontoNodo = laegc1.MontoPagadasAnnio;
                                        uow.Save();
                                    }

                                }
                                // Starts from the structure total for the retiros-dividendos
                                // credit node (0 when absent), but a contributor whose regime is
                                // exactly "14 D3" gets calculoRenfeDto.CredIdpcRetDivEx_Tot
                                // instead. SingleOrDefault throws if two structure rows share the
                                // id.
                                if (nodo.Aci_Id == 37)  /*Credito Retiros de Dividendos 14 D3*/
                                {
                                    var topememnosA = 0L;
                                    var estrucDatosTc14A = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "CredIDPCRetirosDividendos"));
                                    if (estrucDatosTc14A.Any())
                                        topememnosA = estrucDatosTc14A.SingleOrDefault().MontoTotalAcum.GetValueOrDefault();

                                    nodo.Aci_MontoNodo = topememnosA;
                                    var regimen = VarGlobal.TipoRegimenContribuyente;

                                    if (regimen == "14 D3")
                                    {
                                        nodo.Aci_MontoNodo = calculoRenfeDto.CredIdpcRetDivEx_Tot;
                                    }


                                    uow.Save();
                                }
                                // calcEstrucDatosTc14ATc14E is set to true earlier in this method,
                                // so the two structure totals (permanent-liability and
                                // marcas-asesorías credits) are added, each counting as 0 when its
                                // node is absent.
                                if (nodo.Aci_Id == 38) /*Credito Permanentes Pasivas*/
                                {
                                    var tobj = 0L;
                                    if (calcEstrucDatosTc14ATc14E)
                                    {
                                        var estrucDatosInv = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "CredIDPCPermanentesPasivas"));
                                        if (estrucDatosInv.Any())
                                            tobj = tobj + estrucDatosInv.SingleOrDefault().MontoTotalAcum.GetValueOrDefault();

                                        var estrucDatosActM = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "CredIDPCMarcasAsesorias"));
                                        if (estrucDatosActM.Any())
                                            tobj = tobj + estrucDatosActM.SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                                    }

                                    nodo.Aci_MontoNodo = tobj;
                                    uow.Save();
                                }

                                // The single & evaluates both operands; with bools the outcome
                                // matches &&. When the contributor is not type 7 or 10, tsgi stays
                                // 0 and tent is reset, so the node ends at 0.
                                if (nodo.Aci_Id == 43 & calcContrDatos)  /*Creditos SAC*/
                                {
                                    var tsgi = 0L;
                                    if (contrib.Cnt_TipoContrib == 7 || contrib.Cnt_TipoContrib == 10)
                                        tsgi = sacs.Where(p => p.Pcp_RegimenEmpresa == 1).Sum(p => (p.Pcp_SacNsrSinDev.GetValueOrDefault() - p.Pcp_SacNsrSinDevPpua.GetValueOrDefault())
                                                        + (p.Pcp_SacNsrConDev.GetValueOrDefault() - p.Pcp_SacNsrConDevPpua.GetValueOrDefault())
                                                        + (p.Pcp_SacSrSinDev.GetValueOrDefault() - p.Pcp_SacSrSinDevPpua.GetValueOrDefault()) +
                                                        (p.Pcp_SacSrConDev.GetValueOrDefault() - p.Pcp_SacSrConDevPpua.GetValueOrDefault())
                                                        + (p.Pcp_SacAnioAntConDev.GetValueOrDefault() - p.Pcp_SacAnioAntConDevPpua.GetValueOrDefault())
                                                        + (p.Pcp_SacAnioAntSinDev.GetValueOrDefault() - p.Pcp_SacAnioAntSinDevPpua.GetValueOrDefault())
                                            );
                                    else
                                        tent = 0;

                                    var tasa = Constantes.GetTasaSegunTipoRegimen() / 100;
                                    var valor44 = tasa / (1 - tasa);
                                    decimal datossac2 = 0;

                                    // Source A SAC balances minus the grossed-up source A amount,
                                    // floored at 0 and rounded half away from zero. For example,
                                    // 500,000 − 1,000,000 × 0.369863 gives 130,137.
                                    datossac2 = Convert.ToDecimal(tsgi) - Convert.ToDecimal(tent) * valor44;
                                    datossac2 = datossac2 < 0 ? 0 : datossac2;
                                    datossac2 = Math.Round(datossac2, 0, MidpointRounding.AwayFromZero);

                                    nodo.Aci_MontoNodo = (long)datossac2;
                                    uow.Save();
                                }


                                // Same rule for source B: the four non-Sr balance pairs of regime
                                // 2 minus tentfb times the factor truncated to six decimals.
                                if (nodo.Aci_Id == 44 & calcContrDatos)  /*Creditos SAC*/
                                {
                                    var tsgi = sacs.Where(p => p.Pcp_RegimenEmpresa == 2).Sum(p => (p.Pcp_SacNsrSinDev.GetValueOrDefault() - p.Pcp_SacNsrSinDevPpua.GetValueOrDefault())
                                                                 + (p.Pcp_SacNsrConDev.GetValueOrDefault() - p.Pcp_SacNsrConDevPpua.GetValueOrDefault())
                                                                 + (p.Pcp_SacAnioAntConDev.GetValueOrDefault() - p.Pcp_SacAnioAntConDevPpua.GetValueOrDefault())
                                                                 + (p.Pcp_SacAnioAntSinDev.GetValueOrDefault() - p.Pcp_SacAnioAntSinDevPpua.GetValueOrDefault())
                                    );
                                    var tasa = Constantes.GetTasaSegunTipoRegimen() / 100;
                                    var valor43 = Funciones.Truncate(tasa / (1 - tasa), 6);

                                    var datossac1 = Convert.ToDecimal(tsgi) - Convert.ToDecimal(tentfb) * valor43;
                                    datossac1 = datossac1 < 0 ? 0 : datossac1;
                                    datossac1 = Math.Round(datossac1, 0, MidpointRounding.AwayFromZero);

                                    nodo.Aci_MontoNodo = (long)datossac1;
                                    uow.Save();
                                }

                                // Node 45 takes the Sr balances of regime 2 unchanged. Multiplying
                                // by 1 and rounding a whole number leaves the sum as it is.
                                if (nodo.Aci_Id == 45 & calcContrDatos)  /*Creditos SAC*/
                                {
                                    var tsgi = sacs.Where(p => p.Pcp_RegimenEmpresa == 2).Sum(p => (p.Pcp_SacSrSinDev.GetValueOrDefault() - p.Pcp_SacSrSinDevPpua.GetValueOrDefault())
                                                                + (p.Pcp_SacSrConDev.GetValueOrDefault() - p.Pcp_SacSrConDevPpua.GetValueOrDefault())
                                    );
                                    var ipcadicional = Convert.ToDecimal(tsgi) * 1;
                                    ipcadicional = decimal.Round(ipcadicional, 0, MidpointRounding.AwayFromZero);

                                    nodo.Aci_MontoNodo = (long)ipcadicional;
                                    uow.Save();
                                }
                            }
                        }
                        // Commit makes every node update saved above permanent at once.
                        dbtran.Commit();

                    }
                }
                // As with the tree loop, the result ends up ordered by Orden, with ties in Parent
                // order.
                return creditosIngDtos
                    .OrderBy(p => p.Parent)
                    .OrderBy(p => p.Orden)
                    .ToList();
            }
            catch (Exception ex)
            {
                // The policy handles the original error first; it is then always rethrown wrapped,
                // so callers see a SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Runs the calculation in its own unit of work and committed transaction first, so the
        /// rows read below already carry the recalculated amounts.
        /// </summary>
        public static List<CreditosIngDto> ObtenerArbol(FExCalculoRenfeDto calculoRenfeDto)
        {
            CalculoArbol(calculoRenfeDto);
            var creditosIngDtos = new List<CreditosIngDto>();
            try
            {
                using (var uow = new UnitOfWork())
                {
                    var arbol = uow.ShrT_ArbolCalcIdpc.GetAll();
                    var ctrlRem = uow.ShrT_ControlRemCred.GetAll();

                    if (arbol.Any())
                    {
                        foreach (var itemArb in arbol)
                        {
                            var nodoArbol = new CreditosIngDto();
                            nodoArbol.Id = itemArb.Aci_Id;
                            nodoArbol.Orden = itemArb.Aci_Orden;
                            nodoArbol.IdPlantilla = itemArb.Aci_IdPlantilla;
                            nodoArbol.NodoHoja = itemArb.Aci_Imputable;
                            nodoArbol.Parent = itemArb.Aci_Parent.GetValueOrDefault();
                            nodoArbol.Descripcion = itemArb.Aci_Descripcion;
                            nodoArbol.MontoNodoArbol = itemArb.Aci_MontoNodo;
                            nodoArbol.Monto = itemArb.Aci_MontoNodo;

                            // Children of node 22 show the credit used from the control row linked
                            // through Crm_IdNodIdpcGenAnnio instead of the tree amount (0 if there
                            // is no link), while MontoNodoArbol keeps the tree amount. Two linked
                            // rows make SingleOrDefault throw.
                            if (nodoArbol.Parent == 22)
                            {
                                var crlMng = ctrlRem.Where(p => p.Crm_IdNodIdpcGenAnnio == nodoArbol.Id).SingleOrDefault();
                                nodoArbol.Monto = crlMng == null ? 0 : crlMng.Crm_CredUtilizado;
                            }

                            nodoArbol.VersionBasica = itemArb.Aci_VersionBasica;

                            creditosIngDtos.Add(nodoArbol);
                        }

                    }
                }
                // Sorts by Orden, with nodes of equal Orden kept in Parent order.
                return creditosIngDtos.OrderBy(p => p.Parent).OrderBy(p => p.Orden).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Overwrites a single node's amount; a null monto clears it. An unknown idNodo leaves nodo
        /// null, so the assignment throws and the error is wrapped.
        /// </summary>
        public static void GuardarMontoArbol(int idNodo, long? monto)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    var nodo = uow.ShrT_ArbolCalcIdpc.GetAll().Where(p => p.Aci_Id == idNodo).SingleOrDefault();
                    nodo.Aci_MontoNodo = monto;
                    uow.Save();
                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Maps every free-zone credit row to a DTO, sorted by Id.
        /// </summary>
        public static List<ZonaFrancaDto> ObtenerZonaFranca(int idContrib)
        {
            var listaZonaFrancaDto = new List<ZonaFrancaDto>();
            try
            {
                using (var uow = new UnitOfWork())
                {
                    var lstZonaFranca = uow.ShrT_CredZonaFranca.GetAll();
                    if (lstZonaFranca.Any())
                    {
                        foreach (var itemZonaFra in lstZonaFranca)
                        {
                            var zonaFrancaDto = new ZonaFrancaDto();
                            zonaFrancaDto.Id = itemZonaFra.Czf_Id;
                            zonaFrancaDto.Sucursal = itemZonaFra.Czf_SucursalDesc;
                            zonaFrancaDto.Monto = itemZonaFra.Czf_Monto;

                            listaZonaFrancaDto.Add(zonaFrancaDto);
                        }

                    }
                }

                return listaZonaFrancaDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Upserts the free-zone rows, deletes the listed ids, then writes the total to node 10 and
        /// the credit at tasaIdpc percent to node 31, all in one serializable transaction.
        /// </summary>
        public static List<ZonaFrancaDto> GuardarZonaFranca(List<ZonaFrancaDto> listDto, List<int> listaEliminados, decimal tasaIdpc)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var dbtran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // The total covers only the DTOs passed in, with null amounts counted as
                        // 0. An empty list leaves it null, which clears both nodes below.
                        long? SumaMonto = null;
                        if (listDto.Any())
                            SumaMonto = listDto.Sum(p => p.Monto.GetValueOrDefault());

                        foreach (var item in listDto)
                        {
                            if (item.Id != 0)
                            {
                                var czf = uow.ShrT_CredZonaFranca.GetAll().Where(p => p.Czf_Id == item.Id).SingleOrDefault();
                                czf.Czf_SucursalDesc = item.Sucursal;
                                // Monto.Value throws on a null amount, so the whole save is
                                // abandoned before the commit.
                                czf.Czf_Monto = item.Monto.Value;
                                uow.Save();
                            }
                            else
                            {
                                var czf = new ShrT_CredZonaFranca();
                                czf.Czf_SucursalDesc = item.Sucursal;
                                czf.Czf_Monto = item.Monto.Value;
                                uow.ShrT_CredZonaFranca.Add(czf);
                                // Save runs before the new key is read so that the generated
                                // Czf_Id can be written back into the DTO, and the returned list
                                // carries the ids of new rows.
                                uow.Save();
                                item.Id = czf.Czf_Id;
                            }
                        }

                        // Ids that no longer exist are skipped without error.
                        foreach (int idCzf in listaEliminados)
                        {
                            var czf = uow.ShrT_CredZonaFranca.GetAll().Where(p => p.Czf_Id == idCzf);
                            if (czf.Any())
                            {
                                uow.ShrT_CredZonaFranca.DeleteRange(czf);
                                uow.Save();
                            }
                        }

                        var nodo = uow.ShrT_ArbolCalcIdpc.GetAll().Where(p => p.Aci_Id == 10).SingleOrDefault();
                        nodo.Aci_MontoNodo = SumaMonto;
                        uow.Save();

                        if (SumaMonto != null)
                        {
                            var nodoRaiz = uow.ShrT_ArbolCalcIdpc.GetAll().Where(p => p.Aci_Id == 31).SingleOrDefault();
                            // For example, a total of 1,000,000 at tasaIdpc 27 gives 270,000,
                            // rounded half away from zero.
                            nodoRaiz.Aci_MontoNodo = (long)Math.Round(Convert.ToDecimal(SumaMonto) * (tasaIdpc / 100), 0, MidpointRounding.AwayFromZero);
                            uow.Save();
                        }
                        else
                        {
                            var nodoRaiz = uow.ShrT_ArbolCalcIdpc.GetAll().Where(p => p.Aci_Id == 31).SingleOrDefault();
                            nodoRaiz.Aci_MontoNodo = null;
                            uow.Save();
                        }

                        dbtran.Commit();
                    }
                }

                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Maps every control row, including the two node links, to a DTO sorted by Orden.
        /// </summary>
        public static List<CtlRemanenteImpCredDto> ObtenerCtlRemanenteImpCreditos()
        {
            var listDto = new List<CtlRemanenteImpCredDto>();
            try
            {
                using (var uow = new UnitOfWork())
                {
                    var lstCtrl = uow.ShrT_ControlRemCred.GetAll();
                    if (lstCtrl.Any())
                    {
                        foreach (var item in lstCtrl)
                        {
                            var dto = new CtlRemanenteImpCredDto();
                            dto.Id = item.Crm_Id;
                            dto.Orden = item.Crm_Orden;
                            dto.CreditosGlosa = item.Crm_CreditoDesc;
                            dto.RemanenteAnnioAnt = item.Crm_RemAnnioAnt;
                            dto.RemanenteAnnioAntAct = item.Crm_RemAnnioAntAct;
                            dto.MontoGenAnnio = item.Crm_MontoGen;
                            dto.CredUtilizado = item.Crm_CredUtilizado;
                            dto.RemanenteAnnioSig = item.Crm_RemAnnioSig;
                            dto.ExcesoCred = item.Crm_ExcesoCred;
                            dto.IdNodIdpcRemAnt = item.Crm_IdNodIdpcRemAnt;
                            dto.IdNodIdpcGenAnnio = item.Crm_IdNodIdpcGenAnnio;

                            listDto.Add(dto);
                        }

                    }
                }

                return listDto.OrderBy(p => p.Orden).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Only the amounts and the description are written back, and only for existing rows: DTOs
        /// with Id 0 are not inserted, and Orden and the node links are left as they are.
        /// </summary>
        public static List<CtlRemanenteImpCredDto> GuardarCtlRemanenteImpCreditos(List<CtlRemanenteImpCredDto> listDto, decimal tasaIdpc)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var dbtran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (var item in listDto)
                        {
                            if (item.Id != 0)
                            {
                                var rowCtrlmod = uow.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == item.Id).SingleOrDefault();
                                rowCtrlmod.Crm_CreditoDesc = item.CreditosGlosa;
                                rowCtrlmod.Crm_RemAnnioAnt = item.RemanenteAnnioAnt;
                                rowCtrlmod.Crm_RemAnnioAntAct = item.RemanenteAnnioAntAct;
                                rowCtrlmod.Crm_MontoGen = item.MontoGenAnnio;
                                rowCtrlmod.Crm_CredUtilizado = item.CredUtilizado;
                                rowCtrlmod.Crm_RemAnnioSig = item.RemanenteAnnioSig;
                                rowCtrlmod.Crm_ExcesoCred = item.ExcesoCred;
                                uow.Save();
                            }

                        }

                        dbtran.Commit();
                    }
                }

                return listDto.OrderBy(p => p.Orden).ToList();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Builds the property contribution, taking the annual amount from the ImpuestoTerritorial
        /// structure node for regimes 14 A and 14 G and then from the stored row. A returned Id of
        /// 0 means no stored row exists.
        /// </summary>
        public static ConBienesRaicesDto ObtenerContribucionBienesRaices(int idContrib)
        {
            try
            {
                long montoengcat = 0;
                long montoOt = 0;
                var cnt = new ConBienesRaicesDto();
                using (var uow = new UnitOfWork())
                {
                    var contrib = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
                    // For these two regimes the structure node must exist, otherwise
                    // EstructuraContrib is null and the access throws.
                    if (contrib.Cnt_Regimen.In(new string[] { "14 A", "14 G" }))

                    {
                        var EstructuraContrib = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == Constantes.GetNodo(contrib.Cnt_Regimen, "ImpuestoTerritorial")).SingleOrDefault();
                        cnt.MontoPagadasAnnio = EstructuraContrib.Eco_MonTotAcum.GetValueOrDefault();
                        montoengcat = cnt.MontoPagadasAnnio;
                    }

                    // The table is read without a filter, so SingleOrDefault throws if it holds
                    // more than one row.
                    var bbrr = uow.ShrT_ContribucionBienesRaices.GetAll().SingleOrDefault();
                    if (bbrr != null)
                    {
                        cnt.Id = bbrr.Cbr_Id;
                        cnt.MontoPagadasAnnio = bbrr.Cbr_PagadasAnnio;
                        cnt.MontoPagadasEneroAbril = bbrr.Cbr_PagadasEneroAbril;
                        montoOt = cnt.MontoPagadasAnnio;
                    }


                    // For regime 14 A the structure amount wins whenever it differs from the
                    // stored one: structure 500 with stored 450 returns 500, whereas 14 G would
                    // return 450.
                    if (contrib.Cnt_Regimen.In(new string[] { "14 A", "14 A" }))
                    {
                        if (montoengcat != montoOt)
                            cnt.MontoPagadasAnnio = montoengcat;
                    }
                }


                return cnt;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Updates the property row when Id is nonzero and inserts it otherwise, writing the new Id
        /// back to the DTO, then sets tree node 26 in the same transaction.
        /// </summary>
        public static void GuardarContribucionBienesRaices(ConBienesRaicesDto dto)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var dbtran = uow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        if (dto.Id != 0)
                        {
                            var bbrr = uow.ShrT_ContribucionBienesRaices.GetAll().Where(p => p.Cbr_Id == dto.Id).SingleOrDefault();
                            bbrr.Cbr_PagadasAnnio = dto.MontoPagadasAnnio;
                            bbrr.Cbr_PagadasEneroAbril = dto.MontoPagadasEneroAbril;
                            uow.Save();
                        }
                        else
                        {
                            var bbrr = new ShrT_ContribucionBienesRaices();
                            bbrr.Cbr_PagadasAnnio = dto.MontoPagadasAnnio;
                            bbrr.Cbr_PagadasEneroAbril = dto.MontoPagadasEneroAbril;
                            uow.ShrT_ContribucionBienesRaices.Add(bbrr);
                            uow.Save();
                            dto.Id = bbrr.Cbr_Id;
                        }

                        // Node 26 gets the stored annual plus the January–April amount. A later
                        // CalculoArbol run recomputes it through ObtenerContribucionBienesRaices,
                        // which can replace the annual amount for regime 14 A.
                        var nodo = uow.ShrT_ArbolCalcIdpc.GetAll().Where(p => p.Aci_Id == 26).SingleOrDefault();
                        nodo.Aci_MontoNodo = dto.MontoPagadasAnnio + dto.MontoPagadasEneroAbril;
                        uow.Save();




                        dbtran.Commit();
                    }
                }


            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Builds the attributed-income credit figures from the tree, the control table and the
        /// perceptions. rliContext is added to the IPE credit, with null counting as 0.
        /// </summary>
        public static InfoRtaAtribDto ObtenerInfoRentasAtribuidas( int TipoContr,long? rliContext = null)
        {
            var obj = new InfoRtaAtribDto();
            try
            {
                using (var uow = new UnitOfWork())
                {
                    // Reads the tree and the control table without running the calculation, so the
                    // results depend on whatever CalculoArbol last saved.
                    var arbol = uow.ShrT_ArbolCalcIdpc.GetAll();
                    var ctrlRem = uow.ShrT_ControlRemCred.GetAll();

                    var calcContrDatos = true;

                    decimal porcPartCredIdpc = 0;


                    var contrib = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                    var credIgcIaRetDiv = 0L;
                    var rentasExentasCatGlobal = 0L;
                    var rentasExentasNavarino = 0L;
                    var rentasExentasTierraFuego = 0L;
                    var rentasExentasTocopilla = 0L;
                    var rentasExentasOtras = 0L;
                    var sumaRentasExentasZonasYOtras = 0L;

                    var estrucDatos = new List<EstructuraDto>();
                    if (calcContrDatos)
                    {
                        estrucDatos = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(contrib.Cnt_Regimen));

                        // Each lookup requires its structure node to exist; SingleOrDefault
                        // returning null makes the access throw.
                        credIgcIaRetDiv = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "CredIgcIaRetDiv")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        rentasExentasCatGlobal = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "RentasExentasCatGlobal")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        rentasExentasNavarino = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "RentasExentasNavarino")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        rentasExentasTierraFuego = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "RentasExentasTierraFuego")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        rentasExentasTocopilla = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "RentasExentasTocopilla")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        rentasExentasOtras = estrucDatos.Where(p => p.Id == Constantes.GetNodo(contrib.Cnt_Regimen, "RentasExentasOtrasIGCIA")).SingleOrDefault().MontoTotalAcum.GetValueOrDefault();
                        sumaRentasExentasZonasYOtras = rentasExentasNavarino + rentasExentasTierraFuego + rentasExentasTocopilla + rentasExentasOtras;

                        // The rate is stored here as a percentage, not a fraction.
                        porcPartCredIdpc = Constantes.GetTasaSegunTipoRegimen();

                        estrucDatos = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(2);
                    }


                    // Nodes 7 and 8 are summed, with nulls counted as 0. After CalculoArbol has
                    // run, node 7 is antc minus node 8, so this sum equals antc.
                    var tsndts = arbol
                        .Where(p => p.Aci_Id == 7 || p.Aci_Id == 8)
                        .Sum(p => p.Aci_MontoNodo.GetValueOrDefault());

                    // The attributed amount is never negative; a negative tsndts is used only in
                    // the exempt-income branch below.
                    obj.Rli_MtoAtrib = (Math.Max(tsndts, 0));

                    // For example, 1,000,000 at 25 percent gives 250,000, rounded half away from
                    // zero.
                    var creditoAtribuido = (long)Math.Round(Convert.ToDecimal(obj.Rli_MtoAtrib) * (porcPartCredIdpc / 100), 0, MidpointRounding.AwayFromZero);

                    // Control rows 4, 9, 15 and 16 must all exist, otherwise the access throws.
                    // Their null credits count as 0.
                    var rlic2 = ctrlRem.Where(p => p.Crm_Id == 4).SingleOrDefault().Crm_CredUtilizado.GetValueOrDefault();

                    var rlic3 = ctrlRem.Where(p => p.Crm_Id == 9).SingleOrDefault().Crm_CredUtilizado.GetValueOrDefault();

                    var rlich2 = ctrlRem.Where(p => p.Crm_Id == 15).SingleOrDefault().Crm_CredUtilizado.GetValueOrDefault();
                    var rlichf2 = ctrlRem.Where(p => p.Crm_Id == 16).SingleOrDefault().Crm_CredUtilizado.GetValueOrDefault();
                    // Half of row 9's used credit, rounded half away from zero: 1,001 gives 501.
                    var rlichg2 = (long)Math.Round(Convert.ToDecimal(rlic3) * 0.5m, 0, MidpointRounding.AwayFromZero);

                    // Both IPE sums take only perceptions of the current contributor with a
                    // non-null Pcp_PorcentAbsorbidoPpua, each as the current value minus its Ppua
                    // part.
                    var rlift = uow.ShrT_Percepciones.GetAll()
                        .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Pcp_PorcentAbsorbidoPpua != null)
                        .Sum(p => p.Pcp_SacAnioAntCredIpe.GetValueOrDefault() - p.Pcp_SacAnioAntCredIpePpua.GetValueOrDefault());

                    var rlifu = uow.ShrT_Percepciones.GetAll()
                        .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Pcp_PorcentAbsorbidoPpua != null)
                        .Sum(p => p.Pcp_SacCredIpe.GetValueOrDefault() - p.Pcp_SacCredIpePpua.GetValueOrDefault());

                    // Credit left after the four used credits, floored at 0: 250,000 − 100,000 −
                    // 50,000 − 30,000 − 20,000 = 50,000.
                    obj.Rli_MtoConDerDev = Math.Max((creditoAtribuido - rlic2 - rlic3 - rlich2 - rlichf2), 0);

                    // Row 9 enters here only as its half (rlichg2), while the credit with right to
                    // refund above subtracts it in full.
                    obj.Rli_MtoSinDerDev = (rlic2 + rlich2 + rlichf2 + rlichg2);

                    obj.Rli_MtoCredIpe = (rlift + rlifu + rliContext.GetValueOrDefault());

                    // A negative net amount offsets exempt income, floored at 0: exempt 300 with
                    // tsndts −100 gives 200, and with −500 gives 0.
                    if (tsndts >= 0)
                        obj.RtaPerDev_MtoAtrib = rentasExentasCatGlobal + sumaRentasExentasZonasYOtras;
                    else
                        obj.RtaPerDev_MtoAtrib = Math.Max((rentasExentasCatGlobal + sumaRentasExentasZonasYOtras + tsndts), 0);

                    // Only the rentasExentasTocopilla term is halved. Math.Round on decimal without a mode
                    // rounds halves to even, unlike the away-from-zero rounding used elsewhere.
                    var valor41 = (long)Math.Round(Convert.ToDecimal(rentasExentasNavarino) * (porcPartCredIdpc / 100) + Convert.ToDecimal(rentasExentasTierraFuego)
                        * (porcPartCredIdpc / 100) + Convert.ToDecimal(rentasExentasTocopilla) * (porcPartCredIdpc / 100) * 0.5m);

                    // Caps the zone credit at a quarter of the exempt income; Convert.ToInt64 on a
                    // decimal rounds halves to even. Exempt 1,000 gives a cap of 250.
                    obj.RtaPerDev_MtoSinDerDev = Math.Min(valor41, Convert.ToInt64((decimal)obj.RtaPerDev_MtoAtrib * 0.25m));

                    // For contributor type 7, both refund figures are zeroed when the attributed
                    // amount does not exceed twelve times the indicator of the latest month up to
                    // the closing month, the same test CalculoArbol applies.
                    if(TipoContr == 7)
                    {
                        var mesTermino = contrib.Cnt_MesTerminoActividad;

                        List<IndicadorDto> indicadores = IndicadorDal.ObtenerIndicador(2, 2022);
                        IndicadorDto dataUfDiciembre = indicadores.Where(p => p.Mes <= mesTermino).OrderByDescending(p => p.Mes).First();
                        long UFDiciembre12 = (long)Math.Round(dataUfDiciembre.Valor * 12, 0, MidpointRounding.AwayFromZero);

                        if(obj.Rli_MtoAtrib <= UFDiciembre12)
                        {
                            obj.Rli_MtoConDerDev = 0;
                            obj.Rli_MtoSinDerDev = 0;
                        }
                    }
                  
                }

                return obj;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
