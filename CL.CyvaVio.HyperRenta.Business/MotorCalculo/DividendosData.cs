/*
 * Loads dividend rows from the data layer in two sets, one requested with the flag true and one
 * with false, groups each set into accumulated rows, and derives a total of current amounts per
 * set. Carga runs these steps in order from the constructor, so creating an instance already
 * queries the data layer. The totals read the accumulated lists that ObtieneAcumulados fills just
 * before. Cut dates and provisional dividend amounts come straight from DividendosDal, and Dispose
 * only marks the instance as disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class DividendosData : IDisposable
    {
        public List<DividendoDto> ListDividendoIsFutDto;
        public List<DividendoDto> ListDividendoImpNormalDto;
        public List<DividendoAcumDto> ListDividendoAcumIsFutDto;
        public List<DividendoAcumDto> ListDividendoAcumImpNormalDto;
        public List<DateTime> ListFechasCorte;

        public long TotalDividendosSociosIsFut;
        public long TotalDividendosSociosImpNormal;

        // Flag: Has Dispose already been called?
        private bool disposed = false;
        public DividendosData()
        {
            Carga();
        }

        public void Carga()
        {
            ListDividendoIsFutDto = DividendosDal.CargaDividendo(true);
            ListDividendoImpNormalDto = DividendosDal.CargaDividendo(false);

            // ObtieneAcumulados must run first, because CalculaPorcentajes reads only the
            // accumulated lists; reversing the two calls would total stale or null lists.
            ObtieneAcumulados();
            CalculaPorcentajes();

            ListFechasCorte = ObtieneFechasCorte();
        }

        public void ObtieneAcumulados()
        {
            if (ListDividendoIsFutDto != null && ListDividendoIsFutDto.Count > 0)
            {
                // Rows that share PerId, Fecha and ImputarIsFut collapse into one. For example,
                // two rows with MontoAct 100 and 250 for the same key give one row with
                // MontoActAcum 350. If the source list is null or empty, the accumulated list
                // keeps its earlier value, which is null on the first load.
                var listAux = (from c in ListDividendoIsFutDto
                               group c by new { c.PerId, c.Fecha, c.ImputarIsFut }
                                   into g
                                   select new DividendoAcumDto
                                   {
                                       PerId = g.Key.PerId,
                                       ImputarIsFut = g.Key.ImputarIsFut,
                                       Fecha = g.Key.Fecha,
                                       MontoAccionAcum = g.Sum(x => x.MontoAccion),
                                       MontoHistAcum = g.Sum(x => x.MontoHist),
                                       MontoActAcum = g.Sum(x => x.MontoAct)
                                   }).ToList();

                ListDividendoAcumIsFutDto = listAux;
            }

            if (ListDividendoImpNormalDto != null && ListDividendoImpNormalDto.Count > 0)
            {
                var listAux = (from c in ListDividendoImpNormalDto
                               group c by new { c.PerId, c.Fecha, c.ImputarIsFut }
                                   into g
                                   select new DividendoAcumDto
                                   {
                                       PerId = g.Key.PerId,
                                       Fecha = g.Key.Fecha,
                                       ImputarIsFut = g.Key.ImputarIsFut,
                                       MontoAccionAcum = g.Sum(x => x.MontoAccion),
                                       MontoHistAcum = g.Sum(x => x.MontoHist),
                                       MontoActAcum = g.Sum(x => x.MontoAct)
                                   }).ToList();

                ListDividendoAcumImpNormalDto = listAux;
            }
        }

        public void CalculaPorcentajes()
        {
            // Each total counts only the groups on its own side of ImputarIsFut: true for the
            // IsFut total, false for the normal one. When a list is null or empty, the total keeps
            // its earlier value, which starts at zero.
            if (ListDividendoAcumIsFutDto != null && ListDividendoAcumIsFutDto.Count > 0)
                TotalDividendosSociosIsFut = ListDividendoAcumIsFutDto.Where(x => x.ImputarIsFut).Sum(p => p.MontoActAcum);

            if (ListDividendoAcumImpNormalDto != null && ListDividendoAcumImpNormalDto.Count > 0)
                TotalDividendosSociosImpNormal = ListDividendoAcumImpNormalDto.Where(x => !x.ImputarIsFut).Sum(p => p.MontoActAcum);
        }

        public List<DateTime> ObtieneFechasCorte()
        {
            return DividendosDal.ObtieneFechasCorte();
        }

        /// <summary>
        /// fechaCorte is passed to the data layer as given, null included; the parameterless
        /// overload below asks the data layer without any filter arguments.
        /// </summary>
        public long ObtieneDividendosProvisorios(bool isFut, DateTime? fechaCorte)
        {
            return DividendosDal.ObtieneMontoDividendosProvisorios(isFut, fechaCorte);
        }

        public long ObtieneDividendosProvisorios()
        {
            return DividendosDal.ObtieneMontoDividendosProvisorios();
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
