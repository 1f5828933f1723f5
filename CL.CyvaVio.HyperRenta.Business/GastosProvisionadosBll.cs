/*
 * Forwards provisioned-expense reads and saves (including the "no afecto" header and detail
 * variants) to GastosProvisionadosDal and returns its lists unchanged, and recalculates the
 * remaining balance of owed aggregates. CalculoModalGasProv loads the aggregates for an origin and
 * the stored provisioned entries, matching entries to aggregates by IdAgregadoAdeudado. It then
 * recomputes AgrSaldoMonto for aggregates touched by the submitted usages or deletions.
 */
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class GastosProvisionadosBll
    { 
        public static List<AgregadosPagProvDto> ObtenerGastoProvisionados(int? idEstructContrib)
        {
            
            var lista = GastosProvisionadosDal.ObtenerGastoProvisionados(idEstructContrib);
            
            return lista;
        }

        public static List<AgregadosPagProvDto> GuardarGastoProvisionados(int idEstructContrib, List<AgregadosPagProvDto> listDto,
                                                                        List<int> listaEliminados)
        {

            var lista = GastosProvisionadosDal.GuardarGastoProvisionados(idEstructContrib, listDto, listaEliminados);

            return lista;
        }

        public static List<AgregadosAdeudadosDto> CalculoModalGasProv(int? idOrigen, int origen,List<AgregadosPagProvDto> listAgrUso, List<int> listAgrEliminado)
        {

            var list = new List<AgregadosAdeudadosDto>();

            var list1 = new List<AgregadosPagProvDto>();
           
            // A null origin returns the empty list without querying anything.
            if (idOrigen == null) return list;
            
            list = AgregadoAdeudadoBll.ObtieneAgregadosByOrigen(idOrigen.Value, origen);
            // Stored entries are fetched with a null structure id and compared against the
            // submitted list to avoid double counting.
            list1 = ObtenerGastoProvisionados(null);           

            foreach (var item in list)
            {
                var existe = false;
                if (listAgrUso.Any())
                    existe = listAgrUso.Where(p => p.IdAgregadoAdeudado == item.Id).Any();

                long montoAgreUsado = 0;
                long montoAnterior = 0;

                // Total of this aggregate's submitted payments, with a null MontoPagado counted as
                // 0.
                var addMontoAgreUsado = listAgrUso.Where(p => p.IdAgregadoAdeudado == item.Id).Sum(p => (p.MontoPagado ?? 0));
               

                foreach (var elimId in listAgrEliminado)
                {
                    // A deleted id adds its stored payment back only when that stored entry
                    // belongs to the current aggregate.
                    var existeElim = list1.Where(p => p.IdAgregadoAdeudado == item.Id && p.Id == elimId).Any();
                    if (existeElim)
                        montoAnterior = montoAnterior + list1.Where(p => p.Id == elimId).Sum(p => (p.MontoPagado ?? 0));
                }

                // Only items referenced by the submitted usages or deletions are recalculated; the
                // rest keep the balance returned by the data layer.
                if (existe || montoAnterior != 0)
                {
                    foreach (var gas in list1.Where(p => p.IdAgregadoAdeudado == item.Id))
                    {
                        // A stored entry that is also in the submitted list is skipped, so its
                        // amount is counted only once, from the submitted side.
                        var repetido = listAgrUso.Where(p => p.IdAgregadoAdeudado == item.Id && p.Id == gas.Id).Any();
                        if (!repetido)
                            montoAgreUsado = montoAgreUsado + (gas.MontoPagado ?? 0);
                    }

                    // Example: historic 1000, other stored payments 300, submitted 200, deleted
                    // 100 gives 1000 - 300 - 200 + 100 = 600.
                    item.AgrSaldoMonto = item.AgrMontoHistorico - montoAgreUsado - addMontoAgreUsado + montoAnterior;
                    // Overpayment is floored so the balance never goes negative.
                    if (item.AgrSaldoMonto < 0) item.AgrSaldoMonto = 0;
                }
            }

            return list;
        }

        #region Acumulación Gastos Provisionados no Afecto
        public static List<AgregadosPagProvCabeceraDto> ObtenerGastoProvNoAfectoCabecera(int? id,int idContrib)
        {

            var lista = GastosProvisionadosDal.ObtenerGastoProvNoAfectoCabecera(id,idContrib);

            return lista;
        }

        public static List<AgregadosPagProvDto> ObtenerGastoProvNoAfectoDetalle(int? idCab,int idContrib)
        {

            var lista = GastosProvisionadosDal.ObtenerGastoProvNoAfectoDetalle(idCab,idContrib);

            return lista;
        }

        public static List<AgregadosPagProvDto> GuardarGastoProvNoAfectoDetalle(int idContrib, int idCab, List<AgregadosPagProvDto> listDto,
                                                                        List<int> listaEliminados)
        {

            var lista = GastosProvisionadosDal.GuardarGastoProvNoAfectoDetalle(idContrib,idCab, listDto, listaEliminados);

            return lista;
        }

        #endregion
    }
}
