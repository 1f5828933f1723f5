/*
 * Reads and saves the voluntary IDPC record, and computes the voluntary payment. CalculoPagoIdpc
 * changes both the caller's context object and the list rows in place. It then returns a new list
 * of the same rows sorted by Rut.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;


namespace CL.CyvaVio.HyperRenta.Business
{
    public static class IdpcVoluntarioBll
    {
        public static DetIdpcVolDto ObtenerIdpcVol(Boolean anioAnterior=false)
        {
            return Data.IdpcVoluntarioDal.ObtenerIdpcVol(anioAnterior);
        }

        public static DetIdpcVolDto GuardarIdpcVol(DetIdpcVolDto dto)
        {
            return Data.IdpcVoluntarioDal.GuardarIdpcVol(dto: dto);
        }

        public static List<DetIdpcVolDto> CalculoPagoIdpc(ref List<DetIdpcVolDto> listIdpcVol, ref DetIdpcVolDto dtoContexto, string regimen)
        {
            var tasaImp = DrareNor.Constantes.GetTasaSegunTipoRegimen();
            dtoContexto.TotalMontoCredAfectosSin = listIdpcVol.Sum(p => p.MontoCredAfectosSin ?? 0);
            // The taxable base grosses up the lesser of the payment and the affected credits. With
            // a rate of 25, a payment of 750 and credits of 1000, the base is 750 / 0.75 = 1000.
            dtoContexto.MontoBaseImponible = (long)Math.Round(Convert.ToDecimal(Math.Min(dtoContexto.MontoPago, dtoContexto.TotalMontoCredAfectosSin)) / (1 - tasaImp / 100), 0);
            // The tax is truncated to whole units before rounding, so in the example above it is
            // 250.
            dtoContexto.MontoIdpcPagar = (long)Math.Round(CrossCutting.Funciones.Truncate(dtoContexto.MontoBaseImponible * (tasaImp / 100), 0), 0);
            var pagoDistribuido = listIdpcVol.Sum(p => p.MontoPagoDistribuido);
            // The whole rounding gap lands on a single row. A shortfall goes to the row with the
            // smallest share, and an overshoot comes off the row with the largest share. With a
            // payment of 1000 and shares summing to 998, the smallest row gains 2.
            var diff = dtoContexto.MontoPago - pagoDistribuido;
            if (diff > 0)
            {
                foreach (var idpcVolDto in listIdpcVol.OrderBy(p => p.MontoPagoDistribuido))
                {
                    idpcVolDto.MontoPagoDistribuido += Math.Abs(diff);
                    break;
                }
            }
            if (diff < 0)
            {
                foreach (var idpcVolDto in listIdpcVol.OrderByDescending(p => p.MontoPagoDistribuido))
                {
                    idpcVolDto.MontoPagoDistribuido -= Math.Abs(diff);
                    break;
                }
            }
            // The rows are sorted by Rut for display; the list is otherwise unchanged.
            var list = listIdpcVol.OrderBy(p => p.Rut).ToList();
            return list;

        }
    }
}
