/*
 * Holds paid provisioned non-deductible expense rows loaded from the data layer and derives
 * amounts from them. Carga loads ListGastosProv once at construction and, when rows exist,
 * computes TotalGastosProvisionados; the other methods filter that same list by provision year.
 * ObtienesGastos2016 reajusts older rows by a variation that VariacionBll gives between each
 * payment date and the cut date. ObtienesGastosAnio copies current amounts into MontoPagado for
 * later rows. Both of these write into the row objects held by ListGastosProv, so what one returns
 * depends on whether the other already ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class GastosProvisionadosData : IDisposable
    {
        public List<GastosNoAfectosProvisionadosDto> ListGastosProv;
        public List<GastosNoAfectosProvisionadosDto> ListGastosProvAnio;

        public long TotalImpuestoPrimeraCat;
        public long TotalImpuestoTerritorial;
        public long TotalOtrosImpuestos;
        public long TotalImpuestoUnico;
        public long TotalPatenteMinera;
        public long TotalProvisionImpPrimeraCat;

        public long TotalGastosProvisionados;

        // Flag: Has Dispose already been called?
        private bool disposed = false;
        public GastosProvisionadosData()
        {
            Carga();
        }

        public void Carga()
        {
            ListGastosProv = GastosProvisionadosDal.CargaGastosProv();

            if (ListGastosProv != null && ListGastosProv.Count > 0)
            {
                CalculaTotales();
            }
        }

        public void CargaAnio(int idContribuyente, DateTime fechaFinal)
        {
            ListGastosProvAnio = EstructuraDal.ObtieneGastosRechazadosAnio(idContribuyente, fechaFinal);
        }

        public void CalculaTotales()
        {
            if (ListGastosProv != null && ListGastosProv.Count > 0)
            {
                // Sums only rows provisioned no later than the year fixed in the filter, paid in
                // that year, and with a positive current amount. For example, rows paying 500 and
                // 0 in that year give a total of 500.
                TotalGastosProvisionados = ListGastosProv.Where(x => x.AnnioProv <= 2022 && x.FechaPago.Year == 2022 && x.MontoPagadoAct > 0).Sum(p => p.MontoPagadoAct);
            }
        }

        /// <summary>
        /// Obtiene gastos para el anio 2014,2015 y 2016
        /// </summary>
        /// <returns></returns>
        public List<GastosNoAfectosProvisionadosDto> ObtienesGastos2016(DateTime fechaCorte, long impuestoRenta, DateTime fechaInicioCorte, bool primerCiclo)
        {
            List<GastosNoAfectosProvisionadosDto> listGastos;

            // The first cycle takes every payment up to fechaCorte. Later cycles take only
            // payments strictly after fechaInicioCorte and up to fechaCorte, so adjoining cycles
            // that share a boundary date do not both take the same payment. ListGastosProv must
            // already be loaded and non-null.
            if (primerCiclo)
            {
                listGastos = ListGastosProv.Where(x => x.AnnioProv <= 2016 && x.FechaPago <= fechaCorte).ToList();
            }
            else
            {
                listGastos = ListGastosProv.Where(x => x.AnnioProv <= 2016 && x.FechaPago > fechaInicioCorte && x.FechaPago <= fechaCorte).ToList();
            }

            foreach (GastosNoAfectosProvisionadosDto t in listGastos)
            {
                // SingleOrDefault gives null when no variation is found, which leaves the row
                // unadjusted; it throws if more than one variation comes back.
                var variacionDto = VariacionBll.ObtenerVariacion(t.FechaPago, fechaCorte, false).SingleOrDefault();
                if (variacionDto != null)
                {
                    var variacionIpc = variacionDto.Valor;
                    // Amounts are scaled by the variation and rounded to whole units with
                    // Math.Round's default round-half-to-even rule; for example, 1000 times 1.035
                    // gives 1035. ImpuestoRentaReaj receives the single impuestoRenta argument
                    // reajusted to each row's payment date, not a row amount.
                    t.MontoPagado = (long)Math.Round(Convert.ToDecimal(t.MontoPagado) * variacionIpc, 0);
                    t.ImpuestoRentaReaj = (long)Math.Round(Convert.ToDecimal(impuestoRenta) * variacionIpc, 0);
                }

            }

            return listGastos;
        }


        /// <summary>
        /// Obtiene montos de desde 2017 en adelante
        /// </summary>
        /// <returns></returns>
        public List<GastosNoAfectosProvisionadosDto> ObtienesGastosAnio()
        {
            List<GastosNoAfectosProvisionadosDto> listGastos = ListGastosProv.Where(x => x.AnnioProv > 2016).ToList();

            foreach (GastosNoAfectosProvisionadosDto l in listGastos)
            {
                // MontoPagado is overwritten on the shared row objects, so the earlier value is
                // lost to any later reader of ListGastosProv.
                l.MontoPagado = l.MontoPagadoAct;
            }

            return listGastos;
        }

        public long ObtienesGastosAnio2017()
        {
            long gastos = 0;

            List<GastosNoAfectosProvisionadosDto> listGastos = ListGastosProv.Where(x =>
                (x.AnnioProv >= 2017)).ToList();

            foreach (GastosNoAfectosProvisionadosDto l in listGastos)
            {
                // Only rows with these Gna_Id values add to the sum; rows with any other id are
                // ignored, and if no row matches the result is 0.
                if (l.Gna_Id == 3
                    || l.Gna_Id == 4
                    || l.Gna_Id == 5
                    || l.Gna_Id == 7)
                {
                    gastos += l.MontoPagadoAct;
                }
            }

            return gastos;
        }

        ///<summary>
        /// Disponer el objeto.
        ///</summary>
        public void Dispose()
        {
            // Dispose de los recursos administrados y del actual objeto.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here and change nothing further.
            if (disposed)
                return;

            if (disposing)
            {
                // Libere los recursos administrados aquí.
            }

            disposed = true;
        }
    }
}
