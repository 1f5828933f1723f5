/*
 * Spreads the accumulated IsFut rent amount in composionAcumRetDiv.RentasIsFut over individual
 * withdrawals and dividends, in proportion to each entry's updated amount against the partners'
 * total. Both methods follow the same path: they collect partner ids, and for each distinct id
 * they set SaldoIsFut on every matching entry. The withdrawal method takes its ids from the
 * accumulated list but writes to the detail list. The dividend method reads and writes the same
 * list. Totals and composionAcumRetDiv must be filled before either is called.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public partial class OrquestadorBll : IDisposable
    {
#region Procesa funcionalidad MOTOR REFACTORIZADO



#region Composicion Retiros

        /// <summary>
        /// Determina la composicion de los retirios en base a la composicion IsFutDto  AT 2020
        /// </summary>
        public void DeterminaComposicionRetirosProcesaIsFut()
        {
            // Only detail withdrawals whose PerId appears in the accumulated list receive a
            // SaldoIsFut.
            List<int> ListaConsolisFutIdSocio = new List<int>();


            if (retirosData.ListRetirosAcumSocioIsFutDto != null &&
                retirosData.ListRetirosAcumSocioIsFutDto.Any())
            {
                var resul = retirosData.ListRetirosAcumSocioIsFutDto.Select(x => x.PerId).ToList();
                ListaConsolisFutIdSocio.AddRange(resul);
            }

            var total = retirosData.TotalRetirosSociosIsFut;
            long? resultado = 0;
            decimal porcentaje = 0;

            if (ListaConsolisFutIdSocio.Any())
            {
                // Distinct keeps a partner's entries from being handled more than once.
                foreach (var id in ListaConsolisFutIdSocio.Distinct())
                {
                    foreach (var item in retirosData.ListRetirosDtoIsFutDto.Where(x => x.PerId == id))
                    {
                        porcentaje = 0;
                        // A zero total leaves the share at 0, so SaldoIsFut becomes 0 and there is
                        // no division by zero.
                        if (total != 0)
                            porcentaje = (decimal)item.MontoActualizado / Convert.ToDecimal(total);

                        // For example, 250 of a 1000 total with RentasIsFut 4000 gives 0.25 × 4000
                        // = 1000. Decimal Math.Round rounds midpoints to even, so 2.5 becomes 2.
                        item.SaldoIsFut = (long)Math.Round(porcentaje * Convert.ToDecimal(composionAcumRetDiv.RentasIsFut), 0);
                    }
                }
            }
        }




        #endregion Composicion Retiros


        #region Composicion Dividendo


        /// <summary>
        /// Determina la composicion de los dividendos en base a la composicion acumulada IsFutDto  AT 2020
        /// </summary>
        public void DeterminaComposicionDividendosProcesaIsFut()
        {

            List<int> ListaIsFutDto = new List<int>();

            if (dividendoData.ListDividendoIsFutDto != null &&
                dividendoData.ListDividendoIsFutDto.Any())
            {
                var resul = dividendoData.ListDividendoIsFutDto.Select(x => x.PerId).ToList();
                ListaIsFutDto.AddRange(resul);
            }

            var total = dividendoData.TotalDividendosSociosIsFut;
            long? resultado = 0;
            decimal porcentaje = 0;

            if (ListaIsFutDto.Any())
            {
                // The ids come from this same list, so every dividend entry gets a share.
                foreach (var id in ListaIsFutDto.Distinct())
                {
                    foreach (var item in dividendoData.ListDividendoIsFutDto.Where(x => x.PerId == id))
                    {
                        porcentaje = 0;
                        if (total != 0)
                            porcentaje = (decimal)item.MontoAct / Convert.ToDecimal(total);

                        item.SaldoIsFut = (long)Math.Round(porcentaje * Convert.ToDecimal(composionAcumRetDiv.RentasIsFut), 0);
                    }
                }
            }
        }


#endregion Composicion Dividendo



        #endregion Procesa funcionalidad MOTOR REFACTORIZADO
    }
}
