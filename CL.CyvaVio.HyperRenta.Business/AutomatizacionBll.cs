/*
 * Works out how much of a contributor's tax loss is absorbed by the participations (percepciones)
 * it received, and writes the results back into the income structure and the perception records.
 * ActualizaPpua computes the loss from structure nodes and calls CalculoPpua. CalculoPpua builds
 * one copy of the PPUA tree per perception, spreads 70% of the absorbable loss across the
 * perceptions in date order, and saves the absorbed amounts. ObtenerPpua then rebuilds the same
 * tree from those stored amounts for totals and checks. CalculoPpua and ObtenerPpua read the
 * current contributor from VarGlobal.IdContribuyente, so that global must already point at the
 * contributor being processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Holds no state of its own; every value comes from the Bll/Dal layers or from VarGlobal, and
    /// each public method reads or writes persisted data directly.
    /// </summary>
    public static class AutomatizacionBll
    {

        /// <summary>
        /// Passes the arguments unchanged to the data layer and returns its result.
        /// </summary>
        public static FranqDedUtilidadesReinvDto ActualizaDedUtilidadesReinv(int idContrib, int AnnioComercial, bool? RebajaAplicada = null, bool consultaCalculo = false)
        {
            return AutomatizacionDal.ActualizaDedUtilidadesReinv(idContrib, AnnioComercial, RebajaAplicada, consultaCalculo);
        }
        /// <summary>
        /// Returns the computed loss, the amount carried to next year and the
        /// refundable/non-refundable PPUA totals, and as a side effect rewrites four structure
        /// nodes: the PPUA result and deduction nodes, and the two absorbed-dividend and
        /// absorbed-increment nodes. When nothing is absorbed, those nodes are set to null.
        /// </summary>
        public static PagoProvisionalUtilAbsDto ActualizaPpua(int idContrib)
        {
            PagoProvisionalUtilAbsDto ppuaDto = new PagoProvisionalUtilAbsDto();
            int nodoPpuaResul = 0; int nodoPpuaDeduc = 0;
            List<EstructuraDto> estructuraPpuaDto = new List<EstructuraDto>();

            // The regime string of this contributor selects every node id and structure type used
            // below, so an unknown regime changes which nodes are read and written.
            ContribuyenteDto contrib = ContribuyenteBll.ObtenerContribuyente(idContrib);
            nodoPpuaResul = Constantes.GetNodo(contrib.TipoRegimen, "PpuaResul");
            nodoPpuaDeduc = Constantes.GetNodo(contrib.TipoRegimen, "PpuaDeduc");

            estructuraPpuaDto = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(contrib.TipoRegimen), false);
            // Keeps only imputable nodes and drops the PPUA result and deduction nodes, the
            // exempt-income node and the children of the extreme-zones node. Because of this, the
            // PPUA amounts this method writes into those nodes on an earlier run do not feed back
            // into the loss it computes now.
            estructuraPpuaDto = estructuraPpuaDto.Where(p => p.Imputable && p.Id != Constantes.GetNodo("PpuaResul") && p.Id != Constantes.GetNodo("PpuaDeduc") && p.Id != Constantes.GetNodo("RentasExentasCatGlobal") && (p.Parent != Constantes.GetNodo("RentasZonasExtremasRegPref"))).ToList();
            int nodoAgregadoPorGastosRechazadosPagados = 0;
            int nodoAjustesLetraamboslir = 0;
            nodoAgregadoPorGastosRechazadosPagados = Constantes.GetNodo(contrib.TipoRegimen, "AgregadoPorGastosRechazadosPagados");
            nodoAjustesLetraamboslir = Constantes.GetNodo(contrib.TipoRegimen, "AjustesLetraambosLIR");

            //Calculo Pérdida Tributaria:
            long montoCalculoPerdTrib = 0;
            // Default loss: positive-sign nodes minus negative-sign nodes, with null amounts
            // counted as 0. For example, 5,000 in positive nodes and 8,000 in negative ones gives
            // -3,000.
            montoCalculoPerdTrib = estructuraPpuaDto.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum ?? 0) - estructuraPpuaDto.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum ?? 0);
            // For regime 14 D3 the structure sum is replaced by the four grouped RLI totals, which
            // are added as stored and capped at 0. Only a negative total survives here.
            if (contrib.TipoRegimen.ToUpper().In(new string[] { "14 D3" }))
            {
                montoCalculoPerdTrib = Math.Min(0,
                                                FuncionesDB.GetValorNodoRLIAgrupado("TotalIngresos") +
                                                FuncionesDB.GetValorNodoRLIAgrupado("TotalEgresos") +
                                                FuncionesDB.GetValorNodoRLIAgrupado("AgregadoPorGastosRechazadosPagados") +
                                                FuncionesDB.GetValorNodoRLIAgrupado("AjustesLetraambosLIR")
                                               );
            }
            // For 14 A and 14 G the same sum is rebuilt without the two absorbed-by-loss nodes,
            // because this method itself fills those nodes further down.
            if (contrib.TipoRegimen.ToUpper().In(new string[] { "14 A", "14 G" }))
            {
                montoCalculoPerdTrib =
                    estructuraPpuaDto.Where(p => p.SignoPositivo && p.Id != Constantes.GetNodo(contrib.TipoRegimen, "DividendosORetirosAfectosAbsorbidosPorLaPT")
                                            && p.Id != Constantes.GetNodo(contrib.TipoRegimen, "IncrementoPorCreditoAbsorbidoPorPT")).Sum(p => p.MontoTotalAcum ?? 0)
                    - estructuraPpuaDto.Where(p => !p.SignoPositivo && p.Id != Constantes.GetNodo(contrib.TipoRegimen, "DividendosORetirosAfectosAbsorbidosPorLaPT")
                                            && p.Id != Constantes.GetNodo(contrib.TipoRegimen, "IncrementoPorCreditoAbsorbidoPorPT")).Sum(p => p.MontoTotalAcum ?? 0);
            }
            ppuaDto.PerdidaTributaria = montoCalculoPerdTrib;
            // A positive result means there is no loss, so it is stored as 0. From here on
            // PerdidaTributaria is always zero or negative.
            ppuaDto.PerdidaTributaria = Math.Min(ppuaDto.PerdidaTributaria, 0);


            // These structure records supply IdEstructuraContrib for every save below.
            EstructuraDto nodoPpuaDtoResul = EstructuraBll.ObtenerEstructuraContribuyenteMonto(idContrib, nodoPpuaResul);
            EstructuraDto nodoPpuaDtoDeduc = EstructuraBll.ObtenerEstructuraContribuyenteMonto(idContrib, nodoPpuaDeduc);

            int nodoDividendosIdpcVol = 0;
            int nodoIncrementoIdpcVol = 0;
            // Only regimes 14 D3, 14 A and 14 G set these two node ids; any other regime leaves
            // both at 0.
            if (contrib.TipoRegimen.ToUpper().In(new string[] { "14 D3" }))
            {
                nodoDividendosIdpcVol = Constantes.GetNodo(contrib.TipoRegimen, "DividendosretirospercibidosafectosIGCabsorbenPT");
                nodoIncrementoIdpcVol = Constantes.GetNodo(contrib.TipoRegimen, "IncrementoIDPCmontospercibidosafectosIGCabsorbenPT");
            }
            if (contrib.TipoRegimen.ToUpper().In(new string[] { "14 A", "14 G" }))
            {
                nodoDividendosIdpcVol = Constantes.GetNodo(contrib.TipoRegimen, "DividendosORetirosAfectosAbsorbidosPorLaPT");
                nodoIncrementoIdpcVol = Constantes.GetNodo(contrib.TipoRegimen, "IncrementoPorCreditoAbsorbidoPorPT");
            }
            EstructuraDto nodoDividendosDtoIdpcVol = EstructuraBll.ObtenerEstructuraContribuyenteMonto(idContrib, nodoDividendosIdpcVol);
            EstructuraDto nodoIncrementoDtoIdpcVol = EstructuraBll.ObtenerEstructuraContribuyenteMonto(idContrib, nodoIncrementoIdpcVol);

            // With no loss, the previously stored absorbed amounts are cleared. Execution still
            // continues into CalculoPpua with a loss of 0, which writes zero absorption into each
            // perception.
            if (ppuaDto.PerdidaTributaria >= 0)
            {
                //se genera un proceso para borrar montos absorbed de armado de renta
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoResul.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoDeduc.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoDividendosDtoIdpcVol.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoIncrementoDtoIdpcVol.IdEstructuraContrib, null);
            }

            // CalculoPpua expects a positive amount, so the sign is dropped. It takes the
            // contributor from VarGlobal, not from idContrib. It returns an empty list only when
            // the contributor has no perceptions.
            List<NodePpua> _lPerc = CalculoPpua(idContrib, Math.Abs(ppuaDto.PerdidaTributaria));
            if (!_lPerc.Any())
            {
                //se genera un proceso para borrar montos absorbed de armado de renta
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoResul.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoDeduc.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoDividendosDtoIdpcVol.IdEstructuraContrib, null);
                EstructuraBll.GuardarMontoEstructuraContribuyente(nodoIncrementoDtoIdpcVol.IdEstructuraContrib, null);

                // Without perceptions nothing is absorbed, so the whole loss (or 0 when there is
                // none) carries over to next year.
                ppuaDto.PerdidaNoAbsAnnioSig = ppuaDto.PerdidaTributaria < 0 ? ppuaDto.PerdidaTributaria : decimal.Zero;
                return ppuaDto;
            }
            else
            {
                long perdidaAbsorbida = 0;
                if (_lPerc.Any())
                {
                    // Sums the absorbed amounts of the leaf nodes, excluding nodes described as
                    // "Crédito IPE". This matches CalculoPpua, which also leaves that credit out
                    // of the totals it distributes.
                    perdidaAbsorbida = _lPerc.Where(p => p.Descripcion != "Crédito IPE").Sum(p => p.MontoAbsorbido) ?? 0;

                    ppuaDto.PpuaSinDerechoDev = _lPerc.Sum(p => p.MontoPpuaSinDev) ?? 0;
                    ppuaDto.PpuaConDerechoDev = _lPerc.Sum(p => p.MontoPpuaConDev) ?? 0;
                }
                // Absorbed amounts are positive and the loss is negative, so the sum is what
                // remains unabsorbed. For example, a loss of -1,000 with 500 absorbed leaves -500;
                // with 1,200 absorbed the sum is +200, which is then clamped to 0.
                ppuaDto.PerdidaNoAbsAnnioSig = perdidaAbsorbida + ppuaDto.PerdidaTributaria;
                ppuaDto.PerdidaNoAbsAnnioSig = ppuaDto.PerdidaNoAbsAnnioSig < 0 ? ppuaDto.PerdidaNoAbsAnnioSig : decimal.Zero;

                ConfigDto config = ParametroBll.ObtenerConfiguracion();

                // ReconPpua is nullable and read through .Value, so the configuration must hold a
                // value here or the call throws. When it is false, the PPUA amount is not recorded
                // in either node.
                if (config.ReconPpua.Value)
                {
                    EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoResul.IdEstructuraContrib, ppuaDto.PpuaTotal);
                    EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoDeduc.IdEstructuraContrib, ppuaDto.PpuaTotal);
                }
                else
                {
                    //se genera un proceso para borrar montos absorbed de armado de renta
                    EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoResul.IdEstructuraContrib, null);
                    EstructuraBll.GuardarMontoEstructuraContribuyente(nodoPpuaDtoDeduc.IdEstructuraContrib, null);
                }

                if (contrib.TipoRegimen.ToUpper().In(new string[] { "14 D3", "14 A", "14 G" }))
                {
                    // Builds the nodes from the perception fields that CalculoPpua filled and
                    // passed to GuardarPpuaPercepcion. It therefore sees the absorbed amounts only
                    // as far as that save stored them, and must run after it.
                    List<NodePpua> _lPpua = ObtenerPpua();
                    long montoAbsorbidoDivAfecIpc = 0;
                    long montoAbsorbidoIpc = 0;
                    if (_lPpua.Any())
                    {
                        foreach (NodePpua nodoPpua in _lPpua)
                        {
                            // Leaves 3 to 6 are totalled into the absorbed-dividend node.
                            if (nodoPpua.IdMapeo == 3 || nodoPpua.IdMapeo == 4 || nodoPpua.IdMapeo == 5 || nodoPpua.IdMapeo == 6)
                            {
                                if (nodoPpua.MontoAbsorbido != null)
                                    montoAbsorbidoDivAfecIpc = montoAbsorbidoDivAfecIpc + (long)nodoPpua.MontoAbsorbido;
                            }
                            // These leaves are totalled into the absorbed-increment node. Leaves
                            // 29 and 33 go into neither total.
                            if (nodoPpua.IdMapeo == 21 || nodoPpua.IdMapeo == 22 || nodoPpua.IdMapeo == 24 || nodoPpua.IdMapeo == 25 || nodoPpua.IdMapeo == 27 || nodoPpua.IdMapeo == 28 || nodoPpua.IdMapeo == 31 || nodoPpua.IdMapeo == 32)
                            {
                                if (nodoPpua.MontoAbsorbido != null)
                                    montoAbsorbidoIpc = montoAbsorbidoIpc + (long)nodoPpua.MontoAbsorbido;
                            }
                        }

                        EstructuraBll.GuardarMontoEstructuraContribuyente(nodoDividendosDtoIdpcVol.IdEstructuraContrib, montoAbsorbidoDivAfecIpc);
                        EstructuraBll.GuardarMontoEstructuraContribuyente(nodoIncrementoDtoIdpcVol.IdEstructuraContrib, montoAbsorbidoIpc);
                    }
                    else
                    {
                        //se genera un proceso para borrar montos absorbed de armado de renta
                        EstructuraBll.GuardarMontoEstructuraContribuyente(nodoDividendosDtoIdpcVol.IdEstructuraContrib, null);
                        EstructuraBll.GuardarMontoEstructuraContribuyente(nodoIncrementoDtoIdpcVol.IdEstructuraContrib, null);
                    }

                }

                return ppuaDto;
            }
        }
        /// <summary>
        /// Builds one node per tree node and per perception, computes each perception's absorbed
        /// share of the loss, copies the absorbed amounts into the perception DTOs and persists
        /// them. The returned nodes carry the absorbed and refundable/non-refundable split that
        /// ActualizaPpua sums.
        /// </summary>
        public static List<NodePpua> CalculoPpua(int idContrib, long montoPerdidaTributaria)
        {
            List<NodePpua> lNodosPpua = new List<NodePpua>();
            List<ArbolPercepcionesDto> lArbol = PercepcionesBll.ObtenerArbol();
            // Only tree nodes flagged UtilPpua take part. The sort by level, parent and order
            // fixes the order of nodes within each perception.
            lArbol = lArbol.Where(p => p.UtilPpua).OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();
            ContribuyenteDto contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
            List<PercepcionDto> lPercep = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            // Perceptions are ordered by date and then by company RUT. This order decides which
            // perceptions absorb the loss first in the distribution loop below.
            lPercep = lPercep.OrderBy(p => p.Fecha.Date).ThenBy(p => p.RutEmpFormat).ToList();

            if (!lPercep.Any())
                return lNodosPpua;

            // Each perception gets its own block of node ids, offset by 100. For example, tree
            // node 21 becomes Id 21 for the first perception and 121 for the second, while IdMapeo
            // keeps 21. Ids stay unique only while tree ids are below 100, and a root node gets
            // Parent equal to the offset itself.
            int delta = 0;
            foreach (PercepcionDto perDto in lPercep)
            {
                foreach (ArbolPercepcionesDto arbDto in lArbol)
                {
                    NodePpua nodo = new NodePpua();
                    nodo.Id = arbDto.Id + delta;
                    nodo.IdMapeo = arbDto.Id;
                    nodo.IdPercepcion = perDto.Id;
                    nodo.Parent = arbDto.Parent.GetValueOrDefault() + delta;
                    nodo.Descripcion = arbDto.Descripcion;
                    nodo.TipoEmpFuente = perDto.TipoRegimenEmpresa;

                    // Fills MontoPercibidoTotal and NodoHoja for the leaf ids, and the date–RUT
                    // label for node 1. Every other node keeps a null amount and is not a leaf.
                    MapeoArbolByIdNodo(perDto, ref nodo);

                    nodo.MontoPercibidoPorcentual = nodo.MontoPercibidoTotal == null ? 0 : (long?)Math.Round(nodo.MontoPercibidoTotal.Value * 1d);
                    lNodosPpua.Add(nodo);

                }

                delta = delta + 100;
            }

            long montoPerdTrib = Math.Abs(montoPerdidaTributaria);
            //Si pérdida tributaria y montotab «total participaciones percibidas» > 0
            List<NodePpua> lPpua = ObtenerPpua();
            long totPercPpua = lPpua.Sum(p => p.MontoPercibidoTotal ?? 0);

            long totCredIpe = lPpua.Where(p => p.Descripcion == "Crédito IPE").Sum(p => p.MontoPercibidoTotal ?? 0);
            totPercPpua -= totCredIpe;

            // The distributable pool is 70% of the smaller of the loss and the perceived total
            // without the IPE credit. For example, a loss of 1,000,000 against 800,000 perceived
            // gives round(800,000 × 0.7) = 560,000.
            montoPerdTrib = (long)Math.Round(Math.Min(Math.Abs(montoPerdTrib), totPercPpua) * 0.7);
            foreach (PercepcionDto perDto in lPercep)
            {
                // Earlier perceptions may have driven the pool below zero; it is reset to 0 so
                // later perceptions absorb nothing.
                if (montoPerdTrib < 0)
                    montoPerdTrib = 0;
                // The perception total excludes "Crédito IPE" nodes, but the percentage computed
                // from it is still applied below to every leaf of the perception, IPE leaves
                // included.
                long montoPercTotal = lNodosPpua.Where(p => p.IdPercepcion == perDto.Id && p.Descripcion != "Crédito IPE").Sum(p => p.MontoPercibidoTotal) ?? 0;
                decimal porcentAbsorb;
                // Takes 100% when the remaining pool covers the whole perception, otherwise the
                // proportional share. With a pool of 160,000 and a perception of 300,000 the share
                // is 53.333…%. When both the pool and the total are 0, this branch gives 100%, so
                // there is no division by zero.
                if (montoPerdTrib >= montoPercTotal)
                    porcentAbsorb = new decimal(100);
                else
                    porcentAbsorb = new decimal(100) * Convert.ToDecimal(montoPerdTrib) / Convert.ToDecimal(montoPercTotal);

                long montoPpuAbs = 0;
                foreach (NodePpua nodo in lNodosPpua.Where(p => p.IdPercepcion == perDto.Id))
                {
                    nodo.PorcentajeAbsorbido = Math.Round(porcentAbsorb, 6);
                    if (nodo.NodoHoja && nodo.MontoPercibidoTotal != null)
                    {
                        // A leaf's absorbed amount is its perceived amount times the share,
                        // rounded half away from zero. For example, 120,000 at 53.333…% gives
                        // 64,000.
                        nodo.MontoAbsorbido = (long)Math.Round((Convert.ToDecimal(nodo.MontoPercibidoPorcentual) * (porcentAbsorb / 100)), 0, MidpointRounding.AwayFromZero);
                    }
                    if (nodo.NodoHoja && nodo.MontoPercibidoTotal != null)
                    {
                        montoPpuAbs += (long)nodo.MontoAbsorbido;
                        // Saldo is set only for partially absorbed leaves; fully absorbed leaves
                        // keep their previous Saldo.
                        if (nodo.PorcentajeAbsorbido < new decimal(100))
                            nodo.Saldo = nodo.MontoPercibidoPorcentual - nodo.MontoAbsorbido;
                    }
                }
                // Second pass over the same nodes: it copies each leaf's absorbed amount into the
                // matching *Ppua field of the perception. This IdMapeo-to-field pairing must stay
                // in step with MapeoMontoAbsorbidoPpuaArbol, which reads the fields back.
                foreach (NodePpua nodo in lNodosPpua.Where(p => p.IdPercepcion == perDto.Id))
                {
                    if (nodo.NodoHoja)
                    {
                        switch (nodo.IdMapeo)
                        {
                            case 3: perDto.AfecCredAnioPpua = nodo.MontoAbsorbido; break;
                            case 4: perDto.AfecCredAnioAntPpua = nodo.MontoAbsorbido; break;
                            case 5: perDto.AfecIdpcVolPpua = nodo.MontoAbsorbido; break;
                            case 6: perDto.AfecSinCredPpua = nodo.MontoAbsorbido; break;
                            case 21: perDto.SacNsrSinDevPpua = nodo.MontoAbsorbido; break;
                            case 22: perDto.SacNsrConDevPpua = nodo.MontoAbsorbido; break;
                            case 27: perDto.SacSrSinDevPpua = nodo.MontoAbsorbido; break;
                            case 28: perDto.SacSrConDevPpua = nodo.MontoAbsorbido; break;
                            case 29: perDto.SacCredIpePpua = nodo.MontoAbsorbido; break;
                            case 32: perDto.SacAnioAntConDevPpua = nodo.MontoAbsorbido; break;
                            case 31: perDto.SacAnioAntSinDevPpua = nodo.MontoAbsorbido; break;
                            case 33: perDto.SacAnioAntCredIpePpua = nodo.MontoAbsorbido; break;

                            case 24: perDto.NoSujetoSDDevPpua = nodo.MontoAbsorbido; break;
                            case 25: perDto.NoSujetoCDDevPpua = nodo.MontoAbsorbido; break;
                        }

                        // The same share is assigned to every node of a perception, so the last
                        // leaf written here leaves the perception's share unchanged.
                        perDto.PorcentAbsorbidoPpua = nodo.PorcentajeAbsorbido;
                    }
                    
                    
                    if (nodo.NodoHoja && nodo.MontoPercibidoTotal != null)
                    {
                        // Ids 21, 27, 31 and 24 count as non-refundable PPUA, and 22, 28, 32 and
                        // 25 as refundable. ActualizaPpua sums these two fields into its totals.
                        if (nodo.IdMapeo == 21 || nodo.IdMapeo == 27 || nodo.IdMapeo == 31 || nodo.IdMapeo == 24)
                            nodo.MontoPpuaSinDev = nodo.MontoAbsorbido;

                        if (nodo.IdMapeo == 22 || nodo.IdMapeo == 28 || nodo.IdMapeo == 32 || nodo.IdMapeo == 25)
                            nodo.MontoPpuaConDev = nodo.MontoAbsorbido;

                    }
                }

                // The pool shrinks by the full perception total. For example, 560,000 minus a
                // first perception of 400,000 leaves 160,000; after a second perception of 300,000
                // it reaches -140,000, which is then clamped at the next iteration.
                montoPerdTrib = montoPerdTrib - montoPercTotal;
            }

            // Persists the *Ppua fields and shares for all perceptions at once, after the whole
            // distribution is done.
            PercepcionesBll.GuardarPpuaPercepcion(lPercep);

            return lNodosPpua;
        }
        /// <summary>
        /// Rebuilds the same per-perception node tree from the stored perception fields instead of
        /// recomputing. It also fills Nivel and Orden, which CalculoPpua leaves unset. Nodes built
        /// here never get NodoHoja set.
        /// </summary>
        public static List<NodePpua> ObtenerPpua()
        {
            List<NodePpua> lNodosPpua = new List<NodePpua>();
            List<ArbolPercepcionesDto> lArbol = PercepcionesBll.ObtenerArbol();
            // This Orden sort is replaced by the level, parent and order sort before the tree is
            // used.
            lArbol = lArbol.Where(p => p.UtilPpua).OrderBy(p => p.Orden).ToList();
            ContribuyenteDto contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
            List<PercepcionDto> lPercep = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            lPercep = lPercep.OrderBy(p => p.Fecha.Date).ThenBy(p => p.RutEmpFormat).ToList();

            if (!lPercep.Any())
                return lNodosPpua;

            int delta = 0;
            lArbol = lArbol.OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();
            foreach (PercepcionDto perDto in lPercep)
            {
                foreach (ArbolPercepcionesDto arbDto in lArbol)
                {
                    NodePpua nodo = new NodePpua();
                    nodo.Id = arbDto.Id + delta;
                    nodo.IdMapeo = arbDto.Id;
                    nodo.IdPercepcion = perDto.Id;
                    nodo.Parent = arbDto.Parent.GetValueOrDefault() + delta;
                    nodo.Descripcion = arbDto.Descripcion;
                    nodo.TipoEmpFuente = perDto.TipoRegimenEmpresa;
                    // The perception's stored share is copied to every node, including non-leaf
                    // nodes.
                    nodo.PorcentajeAbsorbido = perDto.PorcentAbsorbidoPpua;

                    MapeoMontoAbsorbidoPpuaArbol(perDto, ref nodo);

                    nodo.Nivel = arbDto.Nivel;
                    nodo.Orden = arbDto.Orden;

                    // Saldo is perceived minus absorbed, with nulls read as 0 and the result never
                    // below 0. For example, 300,000 perceived and 160,000 absorbed give 140,000.
                    if (nodo.PorcentajeAbsorbido < 100)
                        nodo.Saldo = Math.Max(0, nodo.MontoPercibidoTotal.GetValueOrDefault() - nodo.MontoAbsorbido.GetValueOrDefault());
                    else
                        nodo.Saldo = Math.Max(0, nodo.MontoPercibidoTotal.GetValueOrDefault() - nodo.MontoAbsorbido.GetValueOrDefault());

                    nodo.MontoPercibidoPorcentual = nodo.MontoPercibidoTotal == null ? 0 : (long?)Math.Round(nodo.MontoPercibidoTotal.Value * 1d);

                    lNodosPpua.Add(nodo);
                }
                delta = delta + 100;
            }

            return lNodosPpua;
        }
        /// <summary>
        /// Maps a tree id to the perception field it shows and marks that node as a leaf. Node 1
        /// only gets a label, and any id not listed stays a non-leaf with a null amount.
        /// </summary>
        public static void MapeoArbolByIdNodo(PercepcionDto dtoPercep, ref NodePpua dtoNodo)
        {
            switch (dtoNodo.IdMapeo)
            {
                case 1:
                    // The label is the short date (current culture) followed by the RUT.
                    // TienePercepcionParcialAbsorbida later reads its first 10 characters as the
                    // date.
                    dtoNodo.Descripcion = dtoPercep.Fecha.ToShortDateString() + " - " + dtoPercep.RutEmpFormat; break;
                case 3:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnio;
                    dtoNodo.NodoHoja = true;
                    break;
                case 4:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnioAnt;
                    dtoNodo.NodoHoja = true;
                    break;
                case 5:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecIdpcVol;
                    dtoNodo.NodoHoja = true;
                    break;
                case 6:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecSinCred;
                    dtoNodo.NodoHoja = true;
                    break;
                case 21: dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrSinDev; dtoNodo.NodoHoja = true; break;
                case 24: dtoNodo.MontoPercibidoTotal = dtoPercep.NoSujetoSDDev; dtoNodo.NodoHoja = true; break;
                case 25: dtoNodo.MontoPercibidoTotal = dtoPercep.NoSujetoCDDev; dtoNodo.NodoHoja = true; break;
                case 22: dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrConDev; dtoNodo.NodoHoja = true; break;
                case 27: dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrSinDev; dtoNodo.NodoHoja = true; break;
                case 28: dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrConDev; dtoNodo.NodoHoja = true; break;
                case 29: dtoNodo.MontoPercibidoTotal = dtoPercep.SacCredIpe; dtoNodo.NodoHoja = true; break;
                case 32: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntConDev; dtoNodo.NodoHoja = true; break;
                case 31: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntSinDev; dtoNodo.NodoHoja = true; break;
                case 33: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntCredIpe; dtoNodo.NodoHoja = true; break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same mapping for a tree numbered differently. Here the Afec* fields sit at ids 29 to 32
        /// and the Sac* fields at 15 to 24, so an id such as 29 means a different field than in
        /// MapeoArbolByIdNodo.
        /// </summary>
        public static void MapeoArbolByIdNodoAnioAnterior(PercepcionDto dtoPercep, ref NodePpua dtoNodo)
        {
            switch (dtoNodo.IdMapeo)
            {
                case 1:
                    dtoNodo.Descripcion = dtoPercep.Fecha.ToShortDateString() + " - " + dtoPercep.RutEmpFormat; break;
                case 29:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnio;
                    dtoNodo.NodoHoja = true;
                    break;
                case 30:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnioAnt;
                    dtoNodo.NodoHoja = true;
                    break;
                case 31:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecIdpcVol;
                    dtoNodo.NodoHoja = true;
                    break;
                case 32:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecSinCred;
                    dtoNodo.NodoHoja = true;
                    break;
                case 15: dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrSinDev; dtoNodo.NodoHoja = true; break;
                case 16: dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrConDev; dtoNodo.NodoHoja = true; break;
                case 18: dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrSinDev; dtoNodo.NodoHoja = true; break;
                case 19: dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrConDev; dtoNodo.NodoHoja = true; break;
                case 20: dtoNodo.MontoPercibidoTotal = dtoPercep.SacCredIpe; dtoNodo.NodoHoja = true; break;
                case 23: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntConDev; dtoNodo.NodoHoja = true; break;
                case 22: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntSinDev; dtoNodo.NodoHoja = true; break;
                case 24: dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntCredIpe; dtoNodo.NodoHoja = true; break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Reads each leaf's perceived amount, its stored absorbed amount and, where the id is
        /// classed as refundable or non-refundable, the matching PPUA split. It uses the same id
        /// classes as CalculoPpua.
        /// </summary>
        private static void MapeoMontoAbsorbidoPpuaArbol(PercepcionDto dtoPercep, ref NodePpua dtoNodo)
        {
            switch (dtoNodo.IdMapeo)
            {
                case 1:
                    dtoNodo.Descripcion = dtoPercep.Fecha.ToShortDateString() + " - " + dtoPercep.RutEmpFormat; break;
                case 3:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnio;
                    dtoNodo.MontoAbsorbido = dtoPercep.AfecCredAnioPpua;
                    break;
                case 4:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecCredAnioAnt;
                    dtoNodo.MontoAbsorbido = dtoPercep.AfecCredAnioAntPpua;
                    break;
                case 5:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecIdpcVol;
                    dtoNodo.MontoAbsorbido = dtoPercep.AfecIdpcVolPpua;
                    break;
                case 6:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.AfecSinCred;
                    dtoNodo.MontoAbsorbido = dtoPercep.AfecSinCredPpua;
                    break;
                case 21:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrSinDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacNsrSinDevPpua;
                    dtoNodo.MontoPpuaSinDev = dtoPercep.SacNsrSinDevPpua;
                    break;
                case 22:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacNsrConDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacNsrConDevPpua;
                    dtoNodo.MontoPpuaConDev = dtoPercep.SacNsrConDevPpua;
                    break;
                case 24:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.NoSujetoSDDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.NoSujetoSDDevPpua;
                    dtoNodo.MontoPpuaSinDev = dtoPercep.NoSujetoSDDevPpua;
                    break;
                case 25:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.NoSujetoCDDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.NoSujetoCDDevPpua;
                    dtoNodo.MontoPpuaConDev = dtoPercep.NoSujetoCDDevPpua;
                    break;
                case 27:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrSinDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacSrSinDevPpua;
                    dtoNodo.MontoPpuaSinDev = dtoPercep.SacSrSinDevPpua;
                    break;
                case 28:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacSrConDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacSrConDevPpua;
                    dtoNodo.MontoPpuaConDev = dtoPercep.SacSrConDevPpua;
                    break;
                case 29:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacCredIpe;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacCredIpePpua;
                    break;
                case 32:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntConDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacAnioAntConDevPpua;
                    dtoNodo.MontoPpuaConDev = dtoPercep.SacAnioAntConDevPpua;
                    break;
                case 31:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntSinDev;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacAnioAntSinDevPpua;
                    dtoNodo.MontoPpuaSinDev = dtoPercep.SacAnioAntSinDevPpua;
                    break;
                case 33:
                    dtoNodo.MontoPercibidoTotal = dtoPercep.SacAnioAntCredIpe;
                    dtoNodo.MontoAbsorbido = dtoPercep.SacAnioAntCredIpePpua;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the RENFE calculation and stores the unabsorbed IPE credit from that result in
        /// context variable 1, replacing whatever was there.
        /// </summary>
        public static void ActualizaRENFE()
        {
            FExCalculoRenfeDto resultCalculo = RenfeBll.CalculoRenfe();

            VarContextoDto varContextoDto = new VarContextoDto();
            varContextoDto.Id = 1;
            varContextoDto.ValorMonto = resultCalculo.CredIpeNoAbsPT;

            VariableContextoDal.GuardarVariableContexto(varContextoDto);
        }

        /// <summary>
        /// Reads context variable 9 as the amount to prorate across partners, treating a missing
        /// value as 0. It saves the prorated lines and also returns them.
        /// </summary>
        public static List<CompSocietDto> ActualizaCapPropTrib()
        {
            VarContextoDto dtoVarContexto = VariableContextoBll.ObtenerVariableContexto(9);
            long ppua = dtoVarContexto.ValorMonto ?? 0;
            List<CompSocietDto> lCompSo = CompSocietBll.CalculoProrrateoCapPropTrib(ppua);
            CompSocietBll.GuardarSocAccCapPropTrib(lCompSo);
            return lCompSo;
        }

        /// <summary>
        /// Returns true when, among nodes with a share strictly between 0 and 100, more than one of
        /// the counted ids has a positive perceived amount. In that case fechaParticipacion is set
        /// to the first such node's date label; otherwise it stays null. Any exception, for example
        /// a label shorter than 10 characters, makes the method return false.
        /// </summary>
        public static bool TienePercepcionParcialAbsorbida(out string fechaParticipacion)
        {
            fechaParticipacion = null;
            bool usaParticipacion = false;
            try
            {
                List<NodePpua> lApcionesPpua = ObtenerPpua();
                // The ordering decides which node's description supplies fechaParticipacion.
                List<NodePpua> list = lApcionesPpua.Where(o => (o.PorcentajeAbsorbido.HasValue && (o.PorcentajeAbsorbido.Value > 0 && o.PorcentajeAbsorbido.Value < 100))).OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();
                if (list.Count > 0)
                {
                    //Cantidad de nodos con valor
                    int c = 0;
                    fechaParticipacion = list.First().Descripcion.Substring(0, 10);
                    foreach (NodePpua nod in list)
                    {
                        switch (nod.IdMapeo)
                        {
                            // A node counts once if its perceived amount is positive; a null
                            // amount fails the comparison and adds 0.
                            case 6: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;// id nodo        «Sin Crédito» 
                            case 21: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;// id nodo«Sin derecho devolución»
                            case 22: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;// id nodo «Con derecho devolución» 
                            case 24: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo «Sin derecho devolución»
                            case 25: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo«Con derecho devolución»
                            case 27: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo «Sin derecho devolución AC descontado»
                            case 28: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo «Con derecho devolución AC descontado»
                            case 31: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo  «Sin derecho devolución»
                            case 32: c += nod.MontoPercibidoTotal > 0 && nod.MontoPercibidoTotal != null ? 1 : 0; break;//id nodo «Con derecho devolución»
                            // These ids contribute nothing, the same as any id not listed.
                            case 23: break;
                            case 26: break;
                            case 29: break;
                            case 30: break;
                            default:
                                break;
                        }
                        // The loop stops at the second qualifying node, since the answer can no
                        // longer change.
                        if (c > 1)
                        {
                            usaParticipacion = true;
                            break;
                        }
                    }
                }
                return usaParticipacion;
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
