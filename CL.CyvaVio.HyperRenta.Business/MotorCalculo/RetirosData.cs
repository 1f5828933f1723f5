/*
 * Loads two sets of withdrawals during construction, one from RetirosDal.CargaRetiros(true) and
 * one from CargaRetiros(false), plus the cut-off dates. When either set has rows, Carga groups
 * each set by PerId and ImputarIsFut into accumulated rows and then totals them. ObtieneAcumulados
 * must run before CalculaPorcentajes, because the totals read only the accumulated lists. A set
 * that is null or empty leaves its accumulated list null and its total at zero. The
 * provisional-withdrawal methods query RetirosDal directly and do not touch the loaded state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data.MotorCalculo;
    using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

    public class RetirosData : IDisposable
    {
        public List<RetirosDto> ListRetirosDtoIsFutDto;
        public List<RetirosDto> ListRetirosDtoImpNormal;
        public List<RetirosAcumDto> ListRetirosAcumSocioIsFutDto;
        public List<RetirosAcumDto> ListRetirosAcumSocioImpNormal;
        public List<DateTime> ListFechasCorte;


        /// <summary>
        /// Both are sums of MontoActualizadoAcum. Each stays 0 when its accumulated list is null or
        /// empty.
        /// </summary>
        public long TotalRetirosSociosIsFut;
        public long TotalRetirosSociosImpNormal;

        public RetirosData()
        {
            Carga();
        }

        public void Carga()
        {
            ListRetirosDtoIsFutDto = RetirosDal.CargaRetiros(true);
            ListRetirosDtoImpNormal = RetirosDal.CargaRetiros(false);

            ListFechasCorte = ObtieneFechasCorte();

            // The cut-off dates are loaded even when both sets are empty, but accumulation and
            // totals are then skipped.
            if ((ListRetirosDtoIsFutDto != null && ListRetirosDtoIsFutDto.Count > 0)
               || (ListRetirosDtoImpNormal != null && ListRetirosDtoImpNormal.Count > 0))
            {
                ObtieneAcumulados();
                CalculaPorcentajes();
            }
        }

        public void ObtieneAcumulados()
        {
            if (ListRetirosDtoIsFutDto != null && ListRetirosDtoIsFutDto.Count > 0)
            {
                // Rows sharing PerId and ImputarIsFut collapse into one row that sums both the
                // updated and the historical amounts. For example, rows (PerId 7, true, 100) and
                // (PerId 7, true, 50) give one row with MontoActualizadoAcum 150.
                var consolidado = (from c in ListRetirosDtoIsFutDto
                                   group c by new { c.PerId, c.ImputarIsFut } into g
                                   select new RetirosAcumDto
                                   {
                                       PerId = g.Key.PerId,
                                       ImputarIsFut = g.Key.ImputarIsFut,
                                       MontoActualizadoAcum = g.Sum(x => x.MontoActualizado),
                                       MontoHistoricoAcum = g.Sum(x => x.MontoHistorico)
                                   }).ToList();

                ListRetirosAcumSocioIsFutDto = consolidado;
            }

            if (ListRetirosDtoImpNormal != null && ListRetirosDtoImpNormal.Count > 0)
            {
                var consolidado = (from c in ListRetirosDtoImpNormal
                                   group c by new { c.PerId, c.ImputarIsFut } into g
                                   select new RetirosAcumDto
                                   {
                                       PerId = g.Key.PerId,
                                       ImputarIsFut = g.Key.ImputarIsFut,
                                       MontoActualizadoAcum = g.Sum(x => x.MontoActualizado),
                                       MontoHistoricoAcum = g.Sum(x => x.MontoHistorico)
                                   }).ToList();

                ListRetirosAcumSocioImpNormal = consolidado;
            }
        }

        public void CalculaPorcentajes()
        {
            // Only IsFut groups with ImputarIsFut true count here, and only ImpNormal groups with
            // ImputarIsFut false count below. For example, ImpNormal groups (1, false, 150) and
            // (2, true, 30) give TotalRetirosSociosImpNormal 150.
            if (ListRetirosAcumSocioIsFutDto != null && ListRetirosAcumSocioIsFutDto.Count > 0)
                TotalRetirosSociosIsFut = ListRetirosAcumSocioIsFutDto.Where(x => x.ImputarIsFut).Sum(p => p.MontoActualizadoAcum);

            if (ListRetirosAcumSocioImpNormal != null && ListRetirosAcumSocioImpNormal.Count > 0)
                TotalRetirosSociosImpNormal = ListRetirosAcumSocioImpNormal.Where(x => !x.ImputarIsFut).Sum(p => p.MontoActualizadoAcum);
        }

        public List<DateTime> ObtieneFechasCorte()
        {
            return RetirosDal.ObtieneFechasCorte();
        }

        /// <summary>
        /// Both overloads query RetirosDal on every call. The parameterless overload passes no flag
        /// and no cut-off date.
        /// </summary>
        public long ObtieneRetirosProvisorios(bool isFut, DateTime? fechaCorte)
        {
            return RetirosDal.ObtieneMontoRetirosProvisorios(isFut, fechaCorte);
        }
        public long ObtieneRetirosProvisorios()
        {
            return RetirosDal.ObtieneMontoRetirosProvisorios();
        }

        #region Region Metodos IDisposable
        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
            }
            disposed = true;
        }
        #endregion
    }
}
