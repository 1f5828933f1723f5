/*
 * Turns a taxpayer's calculation structure into DTO lists for two reports. ObtieneNodosRLIB reads
 * eleven named nodes inside a UnitOfWork and then adds two computed totals: the net of positive
 * minus negative accumulated amounts over the whole structure, and the same net over the children
 * of node N_1_2_0. ObtieneGastosRechazadosAnio loads the contributor, walks the children of
 * N_1_2_0 except eight listed ids, and emits one DTO per item row. It may then append one more
 * entry built from credit remnants less the real-estate contribution. The two static methods keep
 * no shared state.
 */
namespace CL.CyvaVio.HyperRenta.Data.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Constantes = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

    public class EstructuraDal
    {        
        /// <summary>
        /// Returns one RLIDto per matching node, followed by the whole-structure total and then the
        /// N_1_2_0 total, in that order.
        /// </summary>
        public static List<RLIDto> ObtieneNodosRLIB(string tipoContribuyente)
        {
            try
            {
                var rLIDtos = new List<RLIDto>();
                using (UnitOfWork oUnitOfWork = new UnitOfWork())
                {

                    // Keeps rows whose parent structure's Tie_Id matches the contributor type and
                    // whose Est_Id is one of eleven nodes resolved through
                    // Constantes.GetNodoCalculo for the same type.
                    var estructuras = oUnitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.ShrT_Estructura.Tie_Id == Constantes.GetTipoEstructura(tipoContribuyente)
                        && (p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_3_4_1")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_5_1")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_3_3_1")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_4_1")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_4_2")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_4_3_1")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_4_3_2")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_4_3_4")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_4_3_5")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_4_3_6")
                        || p.Est_Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_3_1_6")));

                    if (estructuras.Any())
                    {
                        // Description and sign come from the parent ShrT_Estructura row, and the
                        // amount comes from the accumulated total Eco_MonTotAcum.
                        foreach (var item in estructuras)
                        {
                            var temp = new RLIDto();
                            temp.Descripcion = item.ShrT_Estructura.Est_Descripcion;
                            temp.EstId = item.Est_Id;
                            temp.Monto = item.Eco_MonTotAcum;
                            temp.Signo = item.ShrT_Estructura.Est_SignoPositivo;
                            rLIDtos.Add(temp);
                        }
                    }

                    var estructuraContribuyente = CL.CyvaVio.HyperRenta.Data.EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(tipoContribuyente), false);

                    // Null amounts count as zero. For example, positive nodes of 1000 and 300 and
                    // a negative node of 400 give a total of 900. Every row returned for the
                    // structure type is counted, whatever its level.
                    long totalRlib = estructuraContribuyente.Where(x => x.SignoPositivo).Sum(x => x.MontoTotalAcum ?? 0) - estructuraContribuyente.Where(x => !x.SignoPositivo).Sum(x => x.MontoTotalAcum ?? 0);

                    var oRliDto = new RLIDto();
                    // SingleOrDefault leaves the description null when no node has this id, and it
                    // throws when more than one node does.
                    oRliDto.Descripcion = estructuraContribuyente.Where(x => x.Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_0_0_0")).Select(x => x.Descripcion).SingleOrDefault();
                    oRliDto.EstId = Constantes.GetNodoCalculo(tipoContribuyente, "N_0_0_0");
                    oRliDto.Monto = totalRlib;
                    // Signo is true only for a strictly positive total, so a total of zero is
                    // reported as false.
                    oRliDto.Signo = (totalRlib > 0 ? true : false);
                    rLIDtos.Add(oRliDto);

                    // Applies the same positive-minus-negative rule, but only to nodes whose
                    // Parent is N_1_2_0. For example, children of +500 and -200 give 300.
                    long rliGlobal12 = estructuraContribuyente.Where(x => x.Parent == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_2_0") && x.SignoPositivo).Sum(x => x.MontoTotalAcum ?? 0) - estructuraContribuyente.Where(x => x.Parent == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_2_0") && !x.SignoPositivo).Sum(x => x.MontoTotalAcum ?? 0);

                    var oRliDto12 = new RLIDto();
                    oRliDto12.Descripcion = estructuraContribuyente.Where(x => x.Id == Constantes.GetNodoCalculo(tipoContribuyente, "N_1_2_0")).Select(x => x.Descripcion).SingleOrDefault();
                    oRliDto12.EstId = Constantes.GetNodoCalculo(tipoContribuyente, "N_1_2_0");
                    oRliDto12.Monto = rliGlobal12;
                    oRliDto12.Signo = (rliGlobal12 > 0 ? true : false);
                    rLIDtos.Add(oRliDto12);

                    oUnitOfWork.Save();
                }

                return rLIDtos;
            }
            catch (Exception ex)
            {
                // The exception goes through the "DAL" policy and is then wrapped in
                // SelnoRixException, keeping the original message and the original exception as
                // inner.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método ObtieneGastosRechazadosAnio.
        /// </summary>
        /// <param name="idContribuyente">Identificador del Contribuyente.</param>
        /// <param name="fechaFinal">Fecha Final de los Gastos o Rechazadosa considerar.</param>
        /// <returns>List<GastosNoAfectosProvisionadosDto</returns>
        public static List<GastosNoAfectosProvisionadosDto> ObtieneGastosRechazadosAnio(int idContribuyente, DateTime fechaFinal)
        {
            var retorno = new List<GastosNoAfectosProvisionadosDto>();

            var contrib = ContribuyenteDal.ObtenerContribuyente(idContribuyente, false);
            // The contributor's TipoRegimen chooses both the structure type and the N_1_2_0 node
            // id.
            var estructuras = CL.CyvaVio.HyperRenta.Data.EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(contrib.TipoRegimen), false);
            var gastoNoAfecto = estructuras.Where(x => x.Parent == Constantes.GetNodoCalculo(contrib.TipoRegimen, "N_1_2_0"));

            if (gastoNoAfecto.Any())
            {
                foreach (var gasto in gastoNoAfecto)
                {
                    // Children with these eight ids produce no rows.
                    if (gasto.Id.In(14, 15, 16, 763, 865, 866, 867, 868))
                    {
                        continue;
                    }

                    var items = new List<ItemPlantillaDto>();
                    // Loads the item values stored for this child's structure row.
                    items = ItemDal.ObtenerItemsValor(gasto.IdEstructuraContrib);

                    // Items sharing a Fila value form one row, and each row becomes one DTO.
                    var groups = from p in items
                                 group p by p.Fila into grupo
                                     select new
                                     {
                                         Fila = grupo.Key,
                                         Quantity = grupo.Count(),
                                         Items = grupo.ToList()
                                     };
                    if (groups.Any())
                    {
                        foreach (var rows in groups)
                        {
                            var towrite = new GastosNoAfectosProvisionadosDto();
                            foreach (var item in rows.Items)
                            {
                                // For regimen "14 D3" the date and amount come from item ids 27
                                // and 29; for any other regimen they come from 20 and 23. Other
                                // ids are ignored, a row without them keeps default fields, and a
                                // value Convert cannot parse throws.
                                if (contrib.TipoRegimen == "14 D3")
                                {
                                    if (item.Id == 27)
                                        towrite.FechaPago = Convert.ToDateTime(item.Valor);

                                    if (item.Id == 29)
                                        towrite.MontoPagado = Convert.ToInt64(item.Valor);
                                }
                                else
                                {
                                    if (item.Id == 20)
                                        towrite.FechaPago = Convert.ToDateTime(item.Valor);

                                    if (item.Id == 23)
                                        towrite.MontoPagado = Convert.ToInt64(item.Valor);
                                }
                            }
                            retorno.Add(towrite);
                        }
                    }
                }

                // This credit section runs only when N_1_2_0 has at least one child, because it
                // sits inside that check.
                long tempSumaImpNoRecOAgregado = 0;
                long tempSumaImpAgregado = 0;
                var temporal = CreditoImpuestoDal.ObtenerCtlRemanenteImpCreditos();

                if (temporal != null && temporal.Any())
                {
                    // Credits with ids 2, 3, 5, 6 and 7 are summed together, while id 4 is summed
                    // separately so the real-estate payment can be deducted from it alone.
                    tempSumaImpNoRecOAgregado = temporal
                        .Where(x => x.Id == 2
                        || x.Id == 3
                        || x.Id == 5
                        || x.Id == 6
                        || x.Id == 7)
                        .Sum(x => x.ExcesoCred) ?? 0;

                    tempSumaImpAgregado = temporal.Where(x => x.Id == 4).Sum(x => x.ExcesoCred) ?? 0;

                    ConBienesRaicesDto temp = CreditoImpuestoDal.ObtenerContribucionBienesRaices(idContribuyente);
                    long montoPagado = 0;

                    if (temp != null)
                    {
                        montoPagado = temp.MontoPagadasEneroAbril;
                        // Deducts the January–April contribution from the added-tax credit; when
                        // it exceeds the credit, the credit becomes zero rather than going
                        // negative, e.g. credit 500 and paid 700 leaves 0, credit 900 and paid
                        // 700 leaves 200.
                        if (tempSumaImpAgregado - montoPagado >= 0)
                            tempSumaImpAgregado = tempSumaImpAgregado - montoPagado;
                        else
                            tempSumaImpAgregado = 0;

                        // The extra entry is added only when a contribution record exists. It is
                        // dated at fechaFinal and carries both sums, e.g. 1000 not-recoverable
                        // plus 200 remaining added credit gives 1200.
                        var bienRaiz = new GastosNoAfectosProvisionadosDto();
                        bienRaiz.FechaPago = Convert.ToDateTime(fechaFinal);
                        bienRaiz.MontoPagado = Convert.ToInt64(tempSumaImpNoRecOAgregado + tempSumaImpAgregado);
                        retorno.Add(bienRaiz);
                    }
                }
            }

            // When N_1_2_0 has no children the list is returned empty.
            return retorno;
        }
    }
}
