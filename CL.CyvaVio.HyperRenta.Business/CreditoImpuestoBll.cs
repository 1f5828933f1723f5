/*
 * Business layer for the tax-credit screens; most methods forward to CreditoImpuestoDal unchanged.
 * ObtenerArbol first runs RenfeBll.CalculoRenfe and hands its result to the data layer.
 * CalculoCredImpCat is the one real calculation: it loads the remnant-control rows and the credit
 * tree, walks the rows by Orden while they share a running total of credit used, then saves every
 * row through GuardarCtlRemanenteImpCreditos. Because it reads the tree, each run also triggers
 * the Renfe calculation.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CreditoImpuestoBll
    {
        #region "Arbol descripción impuesto"

        /// <summary>
        /// Obtiene el arbol de la descripción del impuesto
        /// </summary>
        public static List<CreditosIngDto> ObtenerArbol()
        {
            // The Renfe calculation runs on every call, so each tree read recomputes it before the
            // data layer builds the nodes from its result.
            var creditDto = RenfeBll.CalculoRenfe();
            return Data.CreditoImpuestoDal.ObtenerArbol(creditDto);
        }

        /// <summary>
        /// Guarda monto en nodo arbol de descripción del impuesto
        /// </summary>
        public static void GuardarMontoArbol(int idNodo, long? monto)
        {
            Data.CreditoImpuestoDal.GuardarMontoArbol(idNodo: idNodo, monto: monto);
        }

        #endregion

        #region "Zona franca"

        /// <summary>
        /// Obtiene el listado de Zona Franca
        /// </summary>
        public static List<ZonaFrancaDto> ObtenerZonaFranca(int idContrib)
        {
            return Data.CreditoImpuestoDal.ObtenerZonaFranca(idContrib);
        }

        /// <summary>
        /// Guarda los cambios del listado de Zona Franca
        /// </summary>
        public static List<ZonaFrancaDto> GuardarZonaFranca(List<ZonaFrancaDto> listDto, List<int> listaEliminados, decimal tasaIdpc)
        {
            return Data.CreditoImpuestoDal.GuardarZonaFranca(listDto: listDto, listaEliminados: listaEliminados, tasaIdpc: tasaIdpc);
        }

        #endregion

        #region "Ctl remanente impuesto credito"

        /// <summary>
        /// Obtiene el CTL
        /// </summary>
        public static List<CtlRemanenteImpCredDto> ObtenerCtlRemanenteImpCreditos()
        {
            return Data.CreditoImpuestoDal.ObtenerCtlRemanenteImpCreditos();
        }

        /// <summary>
        /// Guarda los cambios hechos en el CTL de remanentes
        /// </summary>
        public static List<CtlRemanenteImpCredDto> GuardarCtlRemanenteImpCreditos(List<CtlRemanenteImpCredDto> listDto, decimal tasaIdpc)
        {
            return Data.CreditoImpuestoDal.GuardarCtlRemanenteImpCreditos(listDto: listDto, tasaIdpc: tasaIdpc);
        }

        #endregion

        #region "Contribucion de los bienes raices"

        /// <summary>
        /// Guarda el valor de contribucion de bienes raices
        /// </summary>
        public static void GuardarContribucionBienesRaices(ConBienesRaicesDto dto)
        {
            Data.CreditoImpuestoDal.GuardarContribucionBienesRaices(dto: dto);
        }

        #endregion

        #region "Rentas atribiudas"
        /// <summary>
        /// Obtiene info rentas atribuidas
        /// </summary>
        public static InfoRtaAtribDto ObtenerInfoRentasAtribuidas(int TipoContr)
        {
            // Context variable 1 supplies the RLI amount passed on. ValorMonto is read without a
            // null check, so the lookup must return a record.
            var dtoContext = Business.VariableContextoBll.ObtenerVariableContexto(idVariable: 1);
            var rliContext = dtoContext.ValorMonto;
            return Data.CreditoImpuestoDal.ObtenerInfoRentasAtribuidas(TipoContr: TipoContr, rliContext: rliContext);
        }

        #endregion

        #region "Calculo CTL Remanente credito impuesto categoria"
        public static void CalculoCredImpCat()
        {
            var tasaImp = Util.DrareNor.Constantes.GetTasaSegunTipoRegimen();
            var listCtl = ObtenerCtlRemanenteImpCreditos();
            var listCredIng = ObtenerArbol();
            // Order matters: earlier rows use up the shared cap first, so a row's CredUtilizado
            // depends on every row ranked before it by Orden.
            var listOrdered = listCtl.OrderBy(p => p.Orden).ToList();
            //Info necesaria
            var montoRetIdpcAcum = listCredIng.Where(p => p.Id == 12).SingleOrDefault().MontoNodoArbol ?? 0;//CodigoCredImp = 30006
            // Node 13 raises the cap only for rows 15 and 16.
            var montoImpRtaNoCaAcum = listCredIng.Where(p => p.Id == 13).SingleOrDefault().MontoNodoArbol ?? 0;//CodigoCredImp = 30007
            long creditoUtilizado = 0;
            //Itera listado ordenado
            foreach (var ctrDto in listOrdered)
            {
                //Calcula remanente de año anterior
                if (ctrDto.IdNodIdpcRemAnt != null)
                {
                    // If the node is missing, RemanenteAnnioAnt keeps its loaded value instead of
                    // being set to zero.
                    var credIngDto = listCredIng.Where(p => p.Id == ctrDto.IdNodIdpcRemAnt).SingleOrDefault();
                    if (credIngDto != null)
                    {
                        ctrDto.RemanenteAnnioAnt = credIngDto.MontoNodoArbol ?? 0;
                    }
                    // Only regimes 14 A and 14 G index the prior-year remnant by the IPC factor.
                    // Other regimes carry the remnant unchanged.
                    if ((new[] { "14 A", "14 G" }.Contains(VarGlobal.TipoRegimenContribuyente)))
                    {
                        var factor = FactorBll.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, 0).SingleOrDefault();
                        // The cast truncates: a remnant of 999 with a factor of 1.037 gives
                        // 1035.963, which is stored as 1035.
                        ctrDto.RemanenteAnnioAntAct = (long)(Convert.ToDecimal(ctrDto.RemanenteAnnioAnt) * factor.Valor);
                    }
                    else
                    {
                        ctrDto.RemanenteAnnioAntAct = ctrDto.RemanenteAnnioAnt;
                    }
                }
                //Obtiene monto generado en año tributario
                if ((ctrDto.IdNodIdpcGenAnnio != null) && (ctrDto.IdNodIdpcGenAnnio != 33))
                {
                    // Node 33 is never read here, so rows pointing to it keep the MontoGenAnnio
                    // they were loaded with.
                    ctrDto.MontoGenAnnio = listCredIng.Where(p => p.Id == ctrDto.IdNodIdpcGenAnnio).SingleOrDefault().MontoNodoArbol ?? 0;
                }
                // Null parts count as zero.
                long montoDispAvaluar = ctrDto.RemanenteAnnioAntAct.GetValueOrDefault() + ctrDto.MontoGenAnnio.GetValueOrDefault();
                //Calcs creditos utilizados según curse normativo
                if (ctrDto.Id == 15 || ctrDto.Id == 16)
                {
                    // The cap left is the accumulated amount minus what earlier rows used. With
                    // node 12 at 1000, node 13 at 0, 800 already used and 400 available, the row
                    // uses min(200, 400) = 200.
                    ctrDto.CredUtilizado = Math.Min(((montoRetIdpcAcum + montoImpRtaNoCaAcum) - creditoUtilizado), montoDispAvaluar);
                }
                else
                {
                    ctrDto.CredUtilizado = Math.Min((montoRetIdpcAcum - creditoUtilizado), montoDispAvaluar);
                }
                //Valida contra negativos
                if (ctrDto.CredUtilizado < 0)
                {
                    // Once earlier rows exceed the cap, the subtraction goes negative. Clamping
                    // keeps this row's use at zero and stops the running total from shrinking.
                    ctrDto.CredUtilizado = 0;
                }
                //Actualiza credito utilizado
                creditoUtilizado += ctrDto.CredUtilizado ?? 0;
                //Saldo final
                if (ctrDto.IdNodIdpcRemAnt != null)
                {
                    // Rows with a prior-year remnant carry their leftover into next year; the
                    // other rows record it as excess credit.
                    ctrDto.RemanenteAnnioSig = montoDispAvaluar - ctrDto.CredUtilizado;
                }
                else
                {
                    ctrDto.ExcesoCred = montoDispAvaluar - ctrDto.CredUtilizado;
                }
            }
            // Saves all recalculated rows using the regime rate.
            listOrdered = GuardarCtlRemanenteImpCreditos(listDto: listOrdered, tasaIdpc: tasaImp);
        }

        #endregion

    }
}
