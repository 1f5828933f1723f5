/*
 * Loads and stores the calculation engine's retiro data: distribution rows in
 * ShrT_DistribucionRetiro, excess balances in ShrT_SaldoExcesoRetiro and the adjustments in
 * ShrT_AjusteSituacionTributaria. Every method is static and opens its own UnitOfWork, so calls
 * share no in-memory state, only these tables. The Carga and Obtiene methods turn rows into
 * RetirosDto or RetirosExcesoDto lists, distinct dates or summed amounts. The Guardar methods find
 * each DTO's row by its id and overwrite or add to its columns inside one serializable
 * transaction, which commits after the last DTO. Both CargaRetirosSinCredito overloads and
 * CargaRetirosSinCreditoSinCri empty the adjustment table when they return nothing, and
 * GuardarRetirosIdpc replaces its contents, so some reads here also change that table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using SelnoRixException = CL.CyvaVio.HyperRenta.CrossCutting.SelnoRixException;

namespace CL.CyvaVio.HyperRenta.Data.MotorCalculo
{
    /// <summary>
    /// Has no fields or instance members; each method creates and disposes its own UnitOfWork, so
    /// nothing loaded by one call is kept for the next.
    /// </summary>
    public class RetirosDal
    {
        /// <summary>
        /// Método que carga las distribuciones de los retiros
        /// </summary>
        /// <returns>Lista de distribuciones de los retiros</returns>
        public static List<RetirosDto> CargaRetiros(bool isFut)
        {
            try
            {
                // The list is created before the query, so callers get an empty list rather than
                // null when no row matches or the table is empty.
                var result = new List<RetirosDto>();

                using (var reporteUow = new UnitOfWork())
                {
                    var listaRetiros = reporteUow.ShrT_DistribucionRetiro.GetAll().Where(x => x.Dtr_ImputarIsfut == isFut);

                    // With no match the loop is skipped and the empty list from above is returned.
                    if (listaRetiros.Any())
                    {
                        foreach (var retiro in listaRetiros)
                        {
                            // Only the identity, date, concept, amounts and SinCredito columns are
                            // copied; the Acum01, ConCreditoIDPCVoluntario and SinCreditoRai
                            // members are not set here and keep their defaults. SinCredito is the
                            // stored Dtr_SinCredito value, not the five-part sum that
                            // CargaRetirosSinCredito computes, and SinCreditoRaiAnio is filled
                            // from Dtr_SinCreditoNoRaiAnio. PerId is read through
                            // ShrT_SocioAccionista, so every matched row needs that related socio;
                            // if it is missing, the access throws and the call ends in the catch.
                            var r = new RetirosDto
                            {
                                //Parametros Completa
                                DtrId = retiro.Dtr_Id,
                                SacId = retiro.Sac_Id,
                                PerId = retiro.ShrT_SocioAccionista.Per_Id,
                                Fecha = retiro.Dtr_Fecha,
                                Concepto = retiro.Dtr_Concepto,
                                MontoHistorico = retiro.Dtr_MontoHistorico,
                                MontoActualizado = retiro.Dtr_MontoActualizado,
                                ImputarIsFut = retiro.Dtr_ImputarIsfut,
                                SinCredito = retiro.Dtr_SinCredito,

                                SinCreditoDdan = retiro.Dtr_SinCreditoDdan,
                                SinCreditoDdanAnio = retiro.Dtr_SinCreditoDdanAnio,
                                SinCreditoRaiAnio = retiro.Dtr_SinCreditoNoRaiAnio,
                                SinCreditoNoImp = retiro.Dtr_SinCreditoNoImp,
                            };
                            result.Add(r);
                        }
                    }
                    reporteUow.Save();
                }

                return result;
            }
            catch (Exception e)
            {
                // Every method passes the exception through the DAL policy first, then always
                // rethrows it wrapped in SelnoRixException with the original as inner exception.
                // Callers never see the raw exception type.
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        /// <summary>
        /// Método que carga las distribuciones de los retiros sin credito
        /// </summary>
        /// <returns>Lista de distribuciones de los retiros sin credito</returns>
        public static List<RetirosDto> CargaRetirosSinCredito()
        {
            // Loads the retiros of every socio that still carry a positive no-credit amount across
            // the five SinCredito columns. Null columns count as zero in both the filter and the
            // copied values, so every amount set through GetValueOrDefault is a number, never
            // null.
            try
            {
            var result = new List<RetirosDto>();

            using (var reporteUow = new UnitOfWork())
            {
                // A row qualifies when Ddan + NoImp + Rai + DdanAnio + NoRaiAnio, with nulls as
                // zero, is above zero. Example: 100, null, 0, -20, null sums to 80 and the row is
                // kept. With 50 and -50 and the rest null the sum is 0, so the row is dropped even
                // though two of its columns are non-zero.
                var listaRetiros = reporteUow.ShrT_DistribucionRetiro.GetAll().Where(
                    x => x.Dtr_SinCreditoDdan.GetValueOrDefault() +
                    x.Dtr_SinCreditoNoImp.GetValueOrDefault() +
                    x.Dtr_SinCreditoRai.GetValueOrDefault() +
                    x.Dtr_SinCreditoDdanAnio.GetValueOrDefault() +
                    x.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault() > 0);

                if (listaRetiros.Any())
                {
                    foreach (var retiro in listaRetiros)
                    {
                        var r = new RetirosDto();

                        r.DtrId = retiro.Dtr_Id;
                        r.SacId = retiro.Sac_Id;
                        r.PerId = retiro.ShrT_SocioAccionista.Per_Id;
                        r.Fecha = retiro.Dtr_Fecha;
                        r.Concepto = retiro.Dtr_Concepto;
                        r.MontoHistorico = retiro.Dtr_MontoHistorico;
                        r.MontoActualizado = retiro.Dtr_MontoActualizado;
                        r.ImputarIsFut = retiro.Dtr_ImputarIsfut;
                        // Summed from the same five columns as the filter, so every returned DTO
                        // has SinCredito above zero; for the 80 example above, SinCredito is 80.
                        // The stored Dtr_SinCredito column is not read by this method.
                        r.SinCredito = retiro.Dtr_SinCreditoDdan.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoRai.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoDdanAnio.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoNoImp.GetValueOrDefault();

                        // Acum01ConDev comes from Dtr_Acum01ConDev, and Acum01NoRestConDev from
                        // Dtr_AcumNoRestConDev01. The 2020 AcumNoRest members are filled only by
                        // the perId overload, so here they keep their defaults.
                        r.Acum01ConDev = retiro.Dtr_Acum01ConDev.GetValueOrDefault();
                        r.Acum01NoRestConDev = retiro.Dtr_AcumNoRestConDev01.GetValueOrDefault();

                        r.SinCreditoDdan = retiro.Dtr_SinCreditoDdan.GetValueOrDefault();
                        r.SinCreditoRai = retiro.Dtr_SinCreditoRai.GetValueOrDefault();
                        r.SinCreditoDdanAnio = retiro.Dtr_SinCreditoDdanAnio.GetValueOrDefault();
                        // SinCreditoRaiAnio is filled from Dtr_SinCreditoNoRaiAnio, the same
                        // pairing that CargaRetiros reads and GuardarRetirosIdpc writes back, so
                        // the value round-trips between these methods.
                        r.SinCreditoRaiAnio = retiro.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault();
                        r.SinCreditoNoImp = retiro.Dtr_SinCreditoNoImp.GetValueOrDefault();

                        // These are the per-suffix parts (Rai, Ddan, RaiAnio, DdanAnio, NoImp) of
                        // the Acum01 no-rest amount, each with null read as zero.
                        r.Acum01NoRestConDevRai = retiro.Dtr_Acum01NoRestConDevRai.GetValueOrDefault();
                        r.Acum01NoRestConDevDdan = retiro.Dtr_Acum01NoRestConDevDdan.GetValueOrDefault();
                        r.Acum01NoRestConDevRaiAnio = retiro.Dtr_Acum01NoRestConDevRaiAnio.GetValueOrDefault();
                        r.Acum01NoRestConDevDdanAnio = retiro.Dtr_Acum01NoRestConDevDdanAnio.GetValueOrDefault();
                        r.Acum01NoRestConDevNoImp = retiro.Dtr_Acum01NoRestConDevNoImp.GetValueOrDefault();
                        r.Acum01ConDevNoImp = retiro.Dtr_Acum01ConDevNoImp.GetValueOrDefault();

                        // The voluntary IDPC credit total and its five per-suffix parts are copied
                        // as stored. Unlike SinCredito, the total is not recomputed from its
                        // parts.
                        r.ConCreditoIDPCVoluntario = retiro.Dtr_ConCreditoIDPCVoluntario.GetValueOrDefault();

                        r.ConCreditoIDPCVoluntarioRai = retiro.Dtr_ConCreditoIDPCVoluntarioRai.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioDdan = retiro.Dtr_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioRaiAnio = retiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioDdanAnio = retiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioNoImp = retiro.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault();



                        

                        result.Add(r);
                    }
                }
            }
            // si no tiene retiros eliminamos los ajustes de ST
            if(!result.Any())
            {
                // Reached only when no row passed the filter, which includes an empty table. A
                // second UnitOfWork is opened after the first was disposed, so the read and this
                // delete are separate units with no shared transaction.
                using (var reporteUow = new UnitOfWork())
                {
                    var listaAjustes = reporteUow.ShrT_AjusteSituacionTributaria.GetAll();
                    // A null from GetAll skips the delete and the Save, but a non-null empty
                    // collection still goes to DeleteRange.
                    if (listaAjustes != null)
                    {
                        // Every row that GetAll returns is removed, not only rows tied to the
                        // retiros just read, so the adjustment table is emptied.
                        reporteUow.ShrT_AjusteSituacionTributaria.DeleteRange(listaAjustes);
                        reporteUow.Save();
                    }
                }
            }
            // An empty list here also means the adjustment table was cleared, unless GetAll gave
            // null.
            return result;
        }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        /// <summary>
        /// Método que carga las distribuciones de los retiros sin credito por SAC
        /// </summary>
        /// <returns>Lista de distribuciones de los retiros sin credito por SAC Filtrados por tipo regimen</returns>
        public static List<RetirosDto> CargaRetirosSinCredito(string tipoRegimen, int perId)
        {
            // Works like the overload without arguments, but only for the socio whose Per_Id
            // equals perId, and it also copies the 2020 AcumNoRest total and its parts.
            try
            {
            var result = new List<RetirosDto>();

            using (var reporteUow = new UnitOfWork())
            {
                // Both conditions must hold: the row's socio has Per_Id equal to perId, and the
                // five SinCredito columns, with nulls as zero, sum above zero. A perId with no
                // rows, or with only rows whose parts net to zero or less, yields an empty list.
                var listaRetiros = reporteUow.ShrT_DistribucionRetiro.GetAll().Where(
                    x => x.ShrT_SocioAccionista.Per_Id == perId &&
                    x.Dtr_SinCreditoDdan.GetValueOrDefault() +
                    x.Dtr_SinCreditoNoImp.GetValueOrDefault() +
                    x.Dtr_SinCreditoRai.GetValueOrDefault() +
                    x.Dtr_SinCreditoDdanAnio.GetValueOrDefault() +
                    x.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault() > 0);

                if (listaRetiros.Any())
                {
                    foreach (var retiro in listaRetiros)
                    {
                        var r = new RetirosDto();

                        r.DtrId = retiro.Dtr_Id;
                        r.SacId = retiro.Sac_Id;
                        r.PerId = retiro.ShrT_SocioAccionista.Per_Id;
                        r.Fecha = retiro.Dtr_Fecha;
                        r.Concepto = retiro.Dtr_Concepto;
                        r.MontoHistorico = retiro.Dtr_MontoHistorico;
                        r.MontoActualizado = retiro.Dtr_MontoActualizado;
                        r.ImputarIsFut = retiro.Dtr_ImputarIsfut;
                        // Recomputed from the same five parts as the filter, so it is positive for
                        // every returned DTO; parts 30, null, 10, 0 and 5 give 45.
                        r.SinCredito = retiro.Dtr_SinCreditoDdan.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoRai.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoDdanAnio.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault() +
                                        retiro.Dtr_SinCreditoNoImp.GetValueOrDefault();

                        r.Acum01ConDev = retiro.Dtr_Acum01ConDev.GetValueOrDefault();
                        r.Acum01NoRestConDev = retiro.Dtr_AcumNoRestConDev01.GetValueOrDefault();
                        // This is the 2020 no-rest total; its per-suffix parts are copied further
                        // down. The no-argument overload leaves all of them at their defaults.
                        r.AcumNoRestConDev2020 = retiro.Dtr_AcumNoRes2020ConDev.GetValueOrDefault();
                        r.SinCreditoDdan = retiro.Dtr_SinCreditoDdan.GetValueOrDefault();
                        r.SinCreditoRai = retiro.Dtr_SinCreditoRai.GetValueOrDefault();
                        r.SinCreditoDdanAnio = retiro.Dtr_SinCreditoDdanAnio.GetValueOrDefault();
                        r.SinCreditoRaiAnio = retiro.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault();
                        r.SinCreditoNoImp = retiro.Dtr_SinCreditoNoImp.GetValueOrDefault();

                        r.Acum01NoRestConDevRai = retiro.Dtr_Acum01NoRestConDevRai.GetValueOrDefault();
                        r.Acum01NoRestConDevDdan = retiro.Dtr_Acum01NoRestConDevDdan.GetValueOrDefault();
                        r.Acum01NoRestConDevRaiAnio = retiro.Dtr_Acum01NoRestConDevRaiAnio.GetValueOrDefault();
                        r.Acum01NoRestConDevDdanAnio = retiro.Dtr_Acum01NoRestConDevDdanAnio.GetValueOrDefault();
                        r.Acum01NoRestConDevNoImp = retiro.Dtr_Acum01NoRestConDevNoImp.GetValueOrDefault();
                        // These per-suffix 2020 no-rest amounts are the members that
                        // GuardarRetirosIdpc writes back to the matching Dtr_AcumNoRes2020ConDev
                        // columns.
                        r.AcumNoRestConDevRai2020 = retiro.Dtr_AcumNoRes2020ConDevRai.GetValueOrDefault();
                        r.AcumNoRestConDevDdan2020 = retiro.Dtr_AcumNoRes2020ConDevDdan.GetValueOrDefault();
                        r.AcumNoRestConDevRaiAnio2020 = retiro.Dtr_AcumNoRes2020ConDevRaiAnio.GetValueOrDefault();
                        r.AcumNoRestConDevDdanAnio2020 = retiro.Dtr_AcumNoRes2020ConDevDdanAnio.GetValueOrDefault();
                        r.AcumNoRestConDevNoImp2020 = retiro.Dtr_AcumNoRes2020ConDevNoImp.GetValueOrDefault();
                        r.Acum01ConDevNoImp = retiro.Dtr_Acum01ConDevNoImp.GetValueOrDefault();

                        r.ConCreditoIDPCVoluntario = retiro.Dtr_ConCreditoIDPCVoluntario.GetValueOrDefault();

                        r.ConCreditoIDPCVoluntarioRai = retiro.Dtr_ConCreditoIDPCVoluntarioRai.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioDdan = retiro.Dtr_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioRaiAnio = retiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioDdanAnio = retiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault();
                        r.ConCreditoIDPCVoluntarioNoImp = retiro.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault();

                        result.Add(r);
                    }
                }
            }
            //si no tiene retiros eliminamos los ajustes de ST
            if (!result.Any())
            {
                // The cleanup is not filtered by perId. When this socio has no qualifying retiros,
                // the whole adjustment table is deleted, not a subset for that socio.
                using (var reporteUow = new UnitOfWork())
                {
                    var listaAjustes = reporteUow.ShrT_AjusteSituacionTributaria.GetAll();
                    if (listaAjustes != null)
                    {
                        reporteUow.ShrT_AjusteSituacionTributaria.DeleteRange(listaAjustes);
                        reporteUow.Save();
                    }
                }
            }
            // An empty list means the adjustment table was cleared as well, for every socio,
            // unless GetAll gave null.
            return result;
        }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        /// <summary>
        /// Método que carga las distribuciones de los retiros SIN CRI
        /// </summary>
        /// <returns>Lista de distribuciones de los retiros SIN CRI</returns>
        public static List<RetirosDto> CargaRetirosSinCreditoSinCri(string tipoRegimen)
        {
            // Loads every distribution row with no flag, socio or amount filter, so rows whose
            // SinCredito parts are zero or negative are included too.
            try
            {
                var result = new List<RetirosDto>();

                using (var reporteUow = new UnitOfWork())
                {
                    // The result has one DTO per row in the table, because nothing is filtered
                    // out.
                    var listaRetiros = reporteUow.ShrT_DistribucionRetiro.GetAll();

                    if (listaRetiros.Any())
                    {
                        foreach (var retiro in listaRetiros)
                        {
                            var r = new RetirosDto();

                            r.DtrId = retiro.Dtr_Id;
                            r.SacId = retiro.Sac_Id;
                            r.PerId = retiro.ShrT_SocioAccionista.Per_Id;
                            r.Fecha = retiro.Dtr_Fecha;
                            r.Concepto = retiro.Dtr_Concepto;
                            r.MontoHistorico = retiro.Dtr_MontoHistorico;
                            r.MontoActualizado = retiro.Dtr_MontoActualizado;
                            r.ImputarIsFut = retiro.Dtr_ImputarIsfut;
                            // Here SinCredito is the stored Dtr_SinCredito value (null as zero),
                            // not the five-part sum the CargaRetirosSinCredito overloads compute,
                            // so the two can differ when the stored total does not equal its
                            // parts.
                            r.SinCredito = retiro.Dtr_SinCredito.GetValueOrDefault();
                            r.Acum01ConDev = retiro.Dtr_Acum01ConDev.GetValueOrDefault();
                            r.Acum01NoRestConDev = retiro.Dtr_AcumNoRestConDev01.GetValueOrDefault();

                            // The per-suffix parts are still copied individually, so callers get
                            // both the stored total and its parts.
                            r.SinCreditoDdan = retiro.Dtr_SinCreditoDdan.GetValueOrDefault();
                            r.SinCreditoRai = retiro.Dtr_SinCreditoRai.GetValueOrDefault();
                            r.SinCreditoDdanAnio = retiro.Dtr_SinCreditoDdanAnio.GetValueOrDefault();
                            r.SinCreditoRaiAnio = retiro.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault();
                            r.SinCreditoNoImp = retiro.Dtr_SinCreditoNoImp.GetValueOrDefault();

                            r.Acum01NoRestConDevRai = retiro.Dtr_Acum01NoRestConDevRai.GetValueOrDefault();
                            r.Acum01NoRestConDevDdan = retiro.Dtr_Acum01NoRestConDevDdan.GetValueOrDefault();
                            r.Acum01NoRestConDevRaiAnio = retiro.Dtr_Acum01NoRestConDevRaiAnio.GetValueOrDefault();
                            r.Acum01NoRestConDevDdanAnio = retiro.Dtr_Acum01NoRestConDevDdanAnio.GetValueOrDefault();
                            r.Acum01NoRestConDevNoImp = retiro.Dtr_Acum01NoRestConDevNoImp.GetValueOrDefault();
                            r.Acum01ConDevNoImp = retiro.Dtr_Acum01ConDevNoImp.GetValueOrDefault();

                            r.ConCreditoIDPCVoluntario = retiro.Dtr_ConCreditoIDPCVoluntario.GetValueOrDefault();

                            r.ConCreditoIDPCVoluntarioRai = retiro.Dtr_ConCreditoIDPCVoluntarioRai.GetValueOrDefault();
                            r.ConCreditoIDPCVoluntarioDdan = retiro.Dtr_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault();
                            r.ConCreditoIDPCVoluntarioRaiAnio = retiro.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault();
                            r.ConCreditoIDPCVoluntarioDdanAnio = retiro.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault();
                            r.ConCreditoIDPCVoluntarioNoImp = retiro.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault();

                            


                            result.Add(r);
                        }
                    }
                }
                //si no tiene retiros eliminamos los ajustes de ST
                if (!result.Any())
                {
                    // Runs only when the distribution table returned no rows at all. A single
                    // distribution row of any amount keeps the adjustments in place.
                    using (var reporteUow = new UnitOfWork())
                    {
                        var listaAjustes = reporteUow.ShrT_AjusteSituacionTributaria.GetAll();
                        if (listaAjustes != null)
                        {
                            reporteUow.ShrT_AjusteSituacionTributaria.DeleteRange(listaAjustes);
                            reporteUow.Save();
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }




        /// <summary>
        /// Método que carga los saldos de retiros en exceso
        /// </summary>
        /// <returns>Lista de saldos de retiros en exceso</returns>
        public static List<RetirosExcesoDto> CargaRetirosExceso(decimal ipc)
        {
            // Reads every excess balance and restates its amount by the factor ipc; the other
            // fields are copied as stored. Exc_Id is kept as ExcId, the key that the
            // GuardarComposionRetirosExceso methods match on.
            try
            {
                var result = new List<RetirosExcesoDto>();

                using (var reporteUow = new UnitOfWork())
                {
                    // There is no filter; with an empty table the method returns an empty list.
                    var listaExcesos = reporteUow.ShrT_SaldoExcesoRetiro.GetAll();

                    if (listaExcesos.Any())
                    {
                        foreach (var exceso in listaExcesos)
                        {
                            var r = new RetirosExcesoDto();

                            r.Rut = exceso.Exc_Rut;
                            r.CntId = exceso.Cnt_Id;
                            // The stored amount, with null as zero, is cast to decimal, multiplied
                            // by ipc and rounded to whole units by Math.Round, whose default
                            // midpoint rule rounds to even. So 1000 × 1.0325 = 1032.5 gives 1032,
                            // while 1000 × 1.0335 = 1033.5 gives 1034. An ipc of 1 leaves the
                            // amount unchanged; a product outside the long range makes the cast
                            // throw OverflowException, which the catch wraps.
                            r.MontoExceso = (long)Math.Round((decimal)exceso.Exc_MontoExceso.GetValueOrDefault() * ipc, 0);
                            r.ExcId = exceso.Exc_Id;

                            result.Add(r);
                        }
                    }
                    reporteUow.Save();
                }

                return result;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }



        /// <summary>
        /// Writes the IDPC and no-credit split computed for each retiro back to its distribution
        /// row, then replaces the adjustment table with ajustes, all within one serializable
        /// transaction. Only the seventeen columns listed are changed; every other column of the
        /// row keeps its value.
        /// </summary>
        public static void GuardarRetirosIdpc(List<RetirosDto> listRetiros, string tipoRegimen, List<AjusteSituacionTributariaDto> ajustes)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    // Serializable isolation stops other transactions from changing the rows read
                    // here until Commit. An exception anywhere skips t.Commit, and the transaction
                    // is disposed without being committed.
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        
                        foreach (var item in listRetiros)
                        {
                            // The row is looked up by DtrId for each item. SingleOrDefault returns
                            // null when no row has that id; it throws when more than one does,
                            // which ends the whole call through the catch.
                            var p = uow.ShrT_DistribucionRetiro.GetAll().Where(x => x.Dtr_Id == item.DtrId).SingleOrDefault();
                            // A DTO whose row does not exist is skipped silently, so the number of
                            // updated rows can be lower than listRetiros.Count.
                            if (p != null)
                            {
                                // The ConCreditoIDPCVoluntario and SinCredito totals are stored as
                                // given, not recomputed from the per-suffix values that follow, so
                                // any agreement between totals and parts comes from the caller.
                                p.Dtr_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                p.Dtr_SinCredito = item.SinCredito;
                                // Each suffix (Ddan, DdanAnio, Rai, RaiAnio, NoImp) gets the same
                                // three values: the voluntary IDPC credit, the no-credit amount
                                // and the AcumNoRes2020ConDev amount.
                                p.Dtr_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                p.Dtr_SinCreditoDdan = item.SinCreditoDdan;
                                p.Dtr_AcumNoRes2020ConDevDdan = item.AcumNoRestConDevDdan2020;
                                p.Dtr_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                p.Dtr_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                p.Dtr_AcumNoRes2020ConDevDdanAnio = item.AcumNoRestConDevDdanAnio2020;
                                p.Dtr_ConCreditoIDPCVoluntarioRai = item.ConCreditoIDPCVoluntarioRai;
                                p.Dtr_SinCreditoRai = item.SinCreditoRai;
                                p.Dtr_AcumNoRes2020ConDevRai = item.AcumNoRestConDevRai2020;
                                p.Dtr_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                // SinCreditoRaiAnio goes to Dtr_SinCreditoNoRaiAnio, the column
                                // the loaders read it from.
                                p.Dtr_SinCreditoNoRaiAnio = item.SinCreditoRaiAnio;
                                p.Dtr_AcumNoRes2020ConDevRaiAnio = item.AcumNoRestConDevRaiAnio2020;
                                p.Dtr_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                p.Dtr_SinCreditoNoImp = item.SinCreditoNoImp;
                                p.Dtr_AcumNoRes2020ConDevNoImp = item.AcumNoRestConDevNoImp2020;
                                // Saved item by item while t is still open; t.Commit comes only
                                // after the adjustments below have also been written.
                                uow.Save();
                            }
                        }

                        // limpiamos la tabla
                        var retirosResumida = uow.ShrT_AjusteSituacionTributaria.GetAll();
                        // The adjustment table is emptied whether or not ajustes has entries, so
                        // an empty ajustes list leaves the table empty after commit.
                        if (retirosResumida != null)
                        {
                            uow.ShrT_AjusteSituacionTributaria.DeleteRange(retirosResumida);
                            uow.Save();
                        }

                        // ajustes must not be null: calling Any on null throws
                        // ArgumentNullException, and the call ends in the catch without reaching
                        // Commit.
                        if (ajustes.Any())
                        {
                            foreach (var ds in ajustes)
                            {
                                // Aju_Id is taken from the DTO rather than generated, so ids are
                                // inserted exactly as passed in ajustes; duplicates within ajustes
                                // are not checked here.
                                var ajustesST = new ShrT_AjusteSituacionTributaria()
                                {
                                    Aju_Id = ds.Id,
                                    Aju_Origen = ds.Origen,
                                    Aju_MontoInicial = ds.MontoInicial,
                                    Aju_MontoFinal = ds.MontoFinal
                                };
                                uow.ShrT_AjusteSituacionTributaria.Add(ajustesST);
                            }
                            
                        }
                        uow.Save();

                        
                        // Nothing from this call is committed until this point, after the retiro
                        // updates, the delete and the inserts have all been saved.
                        t.Commit();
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
        /// Stores the composition computed for each excess balance on its ShrT_SaldoExcesoRetiro
        /// row, found by ExcId, overwriting the base, Ddan and NoImp columns and ImputacionesRap
        /// with the DTO values. Items without a matching row are skipped, and the whole list is
        /// committed in one serializable transaction.
        /// </summary>
        public static void GuardarComposionRetirosExceso(List<ComposicionRetDivDto> listCompRetDiv)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in listCompRetDiv)
                        {
                            // SingleOrDefault throws if two balances share an ExcId; if none
                            // matches it gives null and the item is skipped.
                            var p = uow.ShrT_SaldoExcesoRetiro.GetAll().Where(x => x.Exc_Id == item.ExcId).SingleOrDefault();


                            if (p != null)
                            {

                                // Every assignment is a plain overwrite with no accumulation, so
                                // calling this twice with the same list leaves the same values.
                                p.Exc_Total = item.Total;
                                p.Exc_ConCredito01 = item.ConCredito01;
                                p.Exc_ConCredito31 = item.ConCredito31;
                                p.Exc_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                p.Exc_SinCredito = item.SinCredito;
                                p.Exc_RentasExentas = item.RentasExentas;
                                p.Exc_INR = item.INR;
                                p.Exc_OtrasRentas = item.OtrasRentas;
                                p.Exc_RentasRAP = item.RentasRAP;
                                p.Exc_RentasIsFut = item.RentasIsFut;
                                p.Exc_Acum01SinDev = item.Acum01SinDev;
                                p.Exc_Acum01ConDev = item.Acum01ConDev;
                                p.Exc_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                p.Exc_Acum31ConDev = item.Acum31ConDev;
                                p.Exc_Acum31SinDev = item.Acum31SinDev;
                                p.Exc_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                p.Exc_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;
                                p.Exc_DevCapitalArt17 = item.DevCapitalArt17;

                                p.Exc_ConCredito01Ddan = item.ConCredito01Ddan;
                                p.Exc_ConCredito31Ddan = item.ConCredito31Ddan;
                                p.Exc_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                p.Exc_SinCreditoDdan = item.SinCreditoDdan;
                                p.Exc_Acum01SinDevDdan = item.Acum01SinDevDdan;
                                p.Exc_Acum01ConDevDdan = item.Acum01ConDevDdan;
                                p.Exc_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                p.Exc_Acum31ConDevDdan = item.Acum31ConDevDdan;
                                p.Exc_Acum31SinDevDdan = item.Acum31SinDevDdan;
                                p.Exc_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                p.Exc_CreditoImpTasaEx21LirDdan = item.CreditoImpTasaEx21LirDdan;


                                // These are the NoImp-suffixed parts. No Rai, RaiAnio or DdanAnio
                                // column is written by this method, so those columns keep whatever
                                // GuardarComposionRetirosExcesoRegimenB or an earlier run stored.
                                p.Exc_ConCredito01NoImp = item.ConCredito01NoImp;
                                p.Exc_ConCredito31NoImp = item.ConCredito31NoImp;
                                p.Exc_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                p.Exc_SinCreditoNoImp = item.SinCreditoNoImp;
                                p.Exc_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                p.Exc_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                p.Exc_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                p.Exc_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                p.Exc_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                p.Exc_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;

                                p.Exc_ImputacionesRap = item.ImputacionesRap;


                                // Saved per item while the serializable transaction is open;
                                // Commit follows the loop.
                                uow.Save();
                            }
                            
                        }

                        // Reached only when every item was processed without an exception;
                        // otherwise the transaction is disposed uncommitted.
                        t.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }



        /// <summary>
        /// Works like GuardarComposionRetirosExceso, with the same lookup and transaction, but
        /// stores the renta amounts in the Anio columns and also writes the 2020 no-rest, DdanAnio
        /// and RaiAnio groups. It does not write DevCapitalArt17, the plain Ddan or NoImp credit
        /// columns, or ImputacionesRap.
        /// </summary>
        public static void GuardarComposionRetirosExcesoRegimenB(List<ComposicionRetDivDto> listCompRetDiv)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in listCompRetDiv)
                        {
                            var p = uow.ShrT_SaldoExcesoRetiro.GetAll().Where(x => x.Exc_Id == item.ExcId).SingleOrDefault();


                            if (p != null)
                            {

                                p.Exc_Total = item.Total;
                                p.Exc_ConCredito01 = item.ConCredito01;
                                p.Exc_ConCredito31 = item.ConCredito31;
                                p.Exc_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                p.Exc_SinCredito = item.SinCredito;
                                // item.RentasExentas, INR, OtrasRentas, RentasRAP and RentasIsFut
                                // go to the Anio columns here, so the non-Anio columns that
                                // GuardarComposionRetirosExceso writes are left as they were.
                                p.Exc_RentasExentasAnio = item.RentasExentas;
                                p.Exc_INRAnio = item.INR;
                                p.Exc_OtrasRentasAnio = item.OtrasRentas;
                                p.Exc_RentasRAPAnio = item.RentasRAP;
                                p.Exc_RentasIsFutAnio = item.RentasIsFut;
                                p.Exc_RentasExcesoDistrDAnio = item.RentasExcesoDistrD;
                                p.Exc_RentasG31121983Anio = item.RentasG31121983;
                                p.Exc_RentasCapPopuAnio = item.RentasCapPopu;
                                // The 2020 no-rest totals and their NoImp parts are overwritten
                                // from the DTO, like every other column in this method.
                                p.Exc_AcumNoRes2020SinDev = item.AcumNoRes2020SinDev;
                                p.Exc_AcumNoRes2020ConDev = item.AcumNoRes2020ConDev;
                                p.Exc_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                p.Exc_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;

                                p.Exc_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                p.Exc_AcumNoRes2020ConDevRaiAnio = item.AcumNoRes2020ConDevRaiAnio;
                                p.Exc_AcumNoRes2020SinDevDdanAnio = item.AcumNoRes2020SinDevDdanAnio;
                                p.Exc_AcumNoRes2020ConDevDdanAnio = item.AcumNoRes2020ConDevDdanAnio;
                                p.Exc_AcumNoRes2020SinDevRai = item.AcumNoRes2020SinDevRai;
                                p.Exc_AcumNoRes2020ConDevRai = item.AcumNoRes2020ConDevRai;
                                p.Exc_AcumNoRes2020SinDevDdan = item.AcumNoRes2020SinDevDdan;
                                p.Exc_AcumNoRes2020ConDevDdan = item.AcumNoRes2020ConDevDdan;

                                p.Exc_Acum01SinDev = item.Acum01SinDev;
                                p.Exc_Acum01ConDev = item.Acum01ConDev;
                                p.Exc_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                p.Exc_Acum31ConDev = item.Acum31ConDev;
                                p.Exc_Acum31SinDev = item.Acum31SinDev;
                                p.Exc_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                p.Exc_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;
  
                                // The DdanAnio group maps each DTO member to the column with the
                                // same name.
                                p.Exc_ConCredito01DdanAnio = item.ConCredito01DdanAnio;
                                p.Exc_ConCredito31DdanAnio = item.ConCredito31DdanAnio;
                                p.Exc_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                p.Exc_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                p.Exc_Acum01NoRestConDevDdanAnio = item.Acum01NoRestConDevDdanAnio;
                                p.Exc_Acum01NoRestSinDevDdanAnio = item.Acum01NoRestSinDevDdanAnio;
                                p.Exc_AcumNoRes2020SinDevDdanAnio = item.AcumNoRes2020SinDevDdanAnio;
                                p.Exc_AcumNoRes2020ConDevDdanAnio = item.AcumNoRes2020ConDevDdanAnio;
                                p.Exc_Acum01RestConDevDdanAnio = item.Acum01RestConDevDdanAnio;
                                p.Exc_Acum01RestSinDevDdanAnio = item.Acum01RestSinDevDdanAnio;
                                p.Exc_Acum01CreditoIPEDdanAnio = item.Acum01CreditoIPEDdanAnio;
                                p.Exc_Acum01SinDevDdanAnio = item.Acum01SinDevDdanAnio;
                                p.Exc_Acum01ConDevDdanAnio = item.Acum01ConDevDdanAnio;
                                p.Exc_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                p.Exc_Acum31ConDevDdanAnio = item.Acum31ConDevDdanAnio;
                                p.Exc_Acum31SinDevDdanAnio = item.Acum31SinDevDdanAnio;
                                p.Exc_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                p.Exc_CreditoImpTasaEx21LirDdanAnio = item.CreditoImpTasaEx21LirDdanAnio;

                                // In the RaiAnio group, the no-credit part is read from
                                // SinCreditoNoRaiAnio on the DTO and stored in
                                // Exc_SinCreditoNoRaiAnio.
                                p.Exc_ConCredito01RaiAnio = item.ConCredito01RaiAnio;
                                p.Exc_ConCredito31RaiAnio = item.ConCredito31RaiAnio;
                                p.Exc_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                p.Exc_SinCreditoNoRaiAnio = item.SinCreditoNoRaiAnio;
                                p.Exc_Acum01NoRestConDevRaiAnio = item.Acum01NoRestConDevRaiAnio;
                                p.Exc_Acum01NoRestSinDevRaiAnio = item.Acum01NoRestSinDevRaiAnio;
                                p.Exc_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                p.Exc_AcumNoRes2020ConDevRaiAnio = item.AcumNoRes2020ConDevRaiAnio;
                                p.Exc_Acum01RestConDevRaiAnio = item.Acum01RestConDevRaiAnio;
                                p.Exc_Acum01RestSinDevRaiAnio = item.Acum01RestSinDevRaiAnio;
                                p.Exc_Acum01CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                p.Exc_Acum01SinDevRaiAnio = item.Acum01SinDevRaiAnio;
                                p.Exc_Acum01ConDevRaiAnio = item.Acum01ConDevRaiAnio;
                                p.Exc_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                p.Exc_Acum31ConDevRaiAnio = item.Acum31ConDevRaiAnio;
                                p.Exc_Acum31SinDevRaiAnio = item.Acum31SinDevRaiAnio;
                                p.Exc_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                p.Exc_CreditoImpTasaEx21LirRaiAnio = item.CreditoImpTasaEx21LirRaiAnio;

                                // Saved per item; a missing row means no Save for that item.
                                uow.Save();
                            }

                        }

                        t.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }



        /// <summary>
        /// Método que guarda la composición de los retiros
        /// </summary>
        /// <param name="listCompRetDiv">Lista con la Composición</param>
        public static void GuardarComposion(List<ComposicionRetDivDto> listCompRetDiv)
        {
            // Stores each retiro's full composition on its distribution row, found by DtrId: the
            // base columns plus the Ddan, NoImp, Rap and RaiAnio groups marked below. Every write
            // replaces the stored value. The Rai and DdanAnio columns are not touched, so they
            // keep the values written by the RegB methods.
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in listCompRetDiv)
                        {
                            // Lookup by DtrId; a missing row skips the item, and a duplicated id
                            // makes SingleOrDefault throw, ending the call without Commit.
                            var p = uow.ShrT_DistribucionRetiro.GetAll().Where(x => x.Dtr_Id == item.DtrId).SingleOrDefault();
                            

                            if (p != null)
                            {
                                //Parámetros Completa
                                p.Dtr_Total = item.Total;
                                // Both the 01 and 31 credit totals are overwritten here, unlike
                                // GuardarComposionRegBAnio, which adds these totals to the stored
                                // values.
                                p.Dtr_ConCredito01 = item.ConCredito01;
                                p.Dtr_ConCredito31 = item.ConCredito31;
                                p.Dtr_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                p.Dtr_SinCredito = item.SinCredito;
                                p.Dtr_RentasExentas = item.RentasExentas;
                                p.Dtr_INR = item.INR;
                                p.Dtr_OtrasRentas = item.OtrasRentas;
                                p.Dtr_RentasRAP = item.RentasRAP;
                                p.Dtr_RentasIsFut = item.RentasIsFut;
                                p.Dtr_Acum01SinDev = item.Acum01SinDev;
                                p.Dtr_Acum01ConDev = item.Acum01ConDev;
                                p.Dtr_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                p.Dtr_Acum31ConDev = item.Acum31ConDev;
                                p.Dtr_Acum31SinDev = item.Acum31SinDev;
                                p.Dtr_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                p.Dtr_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;
                                p.Dtr_DevCapitalArt17 = item.DevCapitalArt17;


                                //Parámetros Completa Ddan
                                p.Dtr_ConCredito01Ddan = item.ConCredito01Ddan;
                                p.Dtr_ConCredito31Ddan = item.ConCredito31Ddan;
                                p.Dtr_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                p.Dtr_SinCreditoDdan = item.SinCreditoDdan;
                                p.Dtr_Acum01SinDevDdan = item.Acum01SinDevDdan;
                                p.Dtr_Acum01ConDevDdan = item.Acum01ConDevDdan;
                                p.Dtr_Acum01CreditoIPEDdan = item.Acum01CreditoIPEDdan;
                                p.Dtr_Acum31ConDevDdan = item.Acum31ConDevDdan;
                                p.Dtr_Acum31SinDevDdan = item.Acum31SinDevDdan;
                                p.Dtr_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                p.Dtr_CreditoImpTasaEx21LirDdan = item.CreditoImpTasaEx21LirDdan;

                                //Parámetros Completa NoImp
                                p.Dtr_ConCredito01NoImp = item.ConCredito01NoImp;
                                p.Dtr_ConCredito31NoImp = item.ConCredito31NoImp;
                                p.Dtr_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                p.Dtr_SinCreditoNoImp = item.SinCreditoNoImp;
                                p.Dtr_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                p.Dtr_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                p.Dtr_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                p.Dtr_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                p.Dtr_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                p.Dtr_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;

                                //Parametros Completa Rap
                                p.Dtr_ImputacionesRap = item.ImputacionesRap;

                                //Parámetro Completa No Rai
                                p.Dtr_ConCredito01RaiAnio = item.ConCredito01RaiAnio;
                                p.Dtr_ConCredito31RaiAnio = item.ConCredito31RaiAnio;
                                p.Dtr_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                p.Dtr_SinCreditoNoRaiAnio = item.SinCreditoNoRaiAnio;
                                p.Dtr_Acum01NoRestSinDevRaiAnio = item.Acum01NoRestSinDevRaiAnio;
                                p.Dtr_Acum01NoRestConDevRaiAnio = item.Acum01NoRestConDevRaiAnio;
                                p.Dtr_Acum01RestSinDevRaiAnio = item.Acum01RestSinDevRaiAnio;
                                p.Dtr_Acum01RestConDevRaiAnio = item.Acum01RestConDevRaiAnio;
                                p.Dtr_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                p.Dtr_Acum01CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                p.Dtr_Acum31ConDevRaiAnio = item.Acum31ConDevRaiAnio;
                                p.Dtr_Acum31SinDevRaiAnio = item.Acum31SinDevRaiAnio;
                                p.Dtr_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                p.Dtr_CreditoImpTasaEx21LirRaiAnio = item.CreditoImpTasaEx21LirRaiAnio;
                                    

                                // Each item is saved separately, but t.Commit still comes only
                                // once, after the loop.
                                uow.Save();
                            }
                            
                        }

                        t.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        public static void GuardarComposionRegBInicial(List<ComposicionRetDivDto> listCompRetDiv)
        {
            // Sets a distribution row to the starting point for a RegB calculation. The base, Rai,
            // Ddan and NoImp columns are overwritten from the DTO, and every RaiAnio, DdanAnio and
            // renta Anio column is reset to zero. If this runs before GuardarComposionRegBAnio,
            // that method's additions start from the base values written here.
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        foreach (var item in listCompRetDiv)
                        {
                            // Same DtrId lookup as the other Guardar methods; an item without a
                            // row is skipped.
                            var p = uow.ShrT_DistribucionRetiro.GetAll().Where(x => x.Dtr_Id == item.DtrId).SingleOrDefault();


                            if (p != null)
                            {
                                // The base composition is overwritten. RentasExcesoDistrD,
                                // RentasG31121983 and RentasCapPopu are written here to their
                                // non-Anio columns.
                                p.Dtr_Total = item.Total;
                                p.Dtr_ConCredito01 = item.ConCredito01;
                                p.Dtr_ConCredito31 = item.ConCredito31;
                                p.Dtr_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                p.Dtr_SinCredito = item.SinCredito;
                                p.Dtr_RentasExentas = item.RentasExentas;
                                p.Dtr_INR = item.INR;
                                p.Dtr_OtrasRentas = item.OtrasRentas;
                                p.Dtr_RentasRAP = item.RentasRAP;
                                p.Dtr_RentasIsFut = item.RentasIsFut;
                                p.Dtr_RentasExcesoDistrD = item.RentasExcesoDistrD;
                                p.Dtr_RentasG31121983 = item.RentasG31121983;
                                p.Dtr_RentasCapPopu = item.RentasCapPopu;

                                // The Acum01 no-rest and rest totals use the AcumNoRest…01 and
                                // AcumRest…01 columns, the same ones GuardarComposionRegBAnio adds
                                // to, along with the 2020 no-rest totals.
                                p.Dtr_AcumNoRestSinDev01 = item.AcumNoRestSinDev01;
                                p.Dtr_AcumNoRestConDev01 = item.AcumNoRestConDev01;
                                p.Dtr_AcumNoRes2020SinDev = item.AcumNoRes2020SinDev;
                                p.Dtr_AcumNoRes2020ConDev = item.AcumNoRes2020ConDev;

                                p.Dtr_AcumRestSinDev01 = item.AcumRestSinDev01;
                                p.Dtr_AcumRestConDev01 = item.AcumRestConDev01;
                                p.Dtr_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                p.Dtr_Acum31ConDev = item.Acum31ConDev;
                                p.Dtr_Acum31SinDev = item.Acum31SinDev;
                                p.Dtr_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                p.Dtr_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;

                                p.Dtr_DevCapitalArt17 = item.DevCapitalArt17;
                                // In the Rai group, the Acum31 Rai values go to the
                                // Dtr_Acum31ConDevNoRai and Dtr_Acum31SinDevNoRai columns.
                                p.Dtr_ConCredito01Rai = item.ConCredito01Rai;
                                p.Dtr_ConCredito31Rai = item.ConCredito31Rai;
                                p.Dtr_ConCreditoIDPCVoluntarioRai = item.ConCreditoIDPCVoluntarioRai;
                                p.Dtr_SinCreditoRai = item.SinCreditoRai;
                                p.Dtr_Acum01NoRestSinDevRai = item.Acum01NoRestSinDevRai;
                                p.Dtr_Acum01NoRestConDevRai = item.Acum01NoRestConDevRai;
                                p.Dtr_Acum01RestSinDevRai = item.Acum01RestSinDevRai;
                                p.Dtr_Acum01RestConDevRai = item.Acum01RestConDevRai;
                                p.Dtr_Acum01CreditoIPERai = item.Acum01CreditoIPERai;
                                p.Dtr_Acum31ConDevNoRai = item.Acum31ConDevRai;
                                p.Dtr_Acum31SinDevNoRai = item.Acum31SinDevRai;
                                p.Dtr_Acum31CreditoIPERai = item.Acum31CreditoIPERai;
                                p.Dtr_CreditoImpTasaEx21LirRai = item.CreditoImpTasaEx21LirRai;

                                p.Dtr_ConCredito01Ddan = item.ConCredito01Ddan;
                                p.Dtr_ConCredito31Ddan = item.ConCredito31Ddan;
                                p.Dtr_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                p.Dtr_SinCreditoDdan = item.SinCreditoDdan;
                                p.Dtr_Acum01NoRestSinDevDdan = item.Acum01NoRestSinDevDdan;
                                p.Dtr_Acum01NoRestConDevDdan = item.Acum01NoRestConDevDdan;
                                p.Dtr_Acum01RestSinDevDdan = item.Acum01RestSinDevDdan;
                                p.Dtr_Acum01RestConDevDdan = item.Acum01RestConDevDdan;
                                p.Dtr_Acum01CreditoIPEDdan = item.Acum01CreditoIPEDdan;
                                p.Dtr_Acum31ConDevDdan = item.Acum31ConDevDdan;
                                p.Dtr_Acum31SinDevDdan = item.Acum31SinDevDdan;
                                p.Dtr_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                p.Dtr_CreditoImpTasaEx21LirDdan = item.CreditoImpTasaEx21LirDdan;

                                // The NoImp group includes the 2020 no-rest NoImp parts,
                                // overwritten like the rest.
                                p.Dtr_ConCredito01NoImp = item.ConCredito01NoImp;
                                p.Dtr_ConCredito31NoImp = item.ConCredito31NoImp;
                                p.Dtr_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                p.Dtr_SinCreditoNoImp = item.SinCreditoNoImp;
                                p.Dtr_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                p.Dtr_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                p.Dtr_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                p.Dtr_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;
                                p.Dtr_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                p.Dtr_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                p.Dtr_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                p.Dtr_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                p.Dtr_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                p.Dtr_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                p.Dtr_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;

                                // Every RaiAnio part is reset to zero, so no value from a previous
                                // run stays in these columns. GuardarComposionRegBAnio fills them
                                // again from its DTOs.
                                p.Dtr_ConCredito01RaiAnio = 0;
                                p.Dtr_ConCredito31RaiAnio = 0;
                                p.Dtr_ConCreditoIDPCVoluntarioRaiAnio = 0;
                                p.Dtr_SinCreditoNoRaiAnio = 0;
                                p.Dtr_Acum01NoRestSinDevRaiAnio = 0;
                                p.Dtr_Acum01NoRestConDevRaiAnio = 0;
                                p.Dtr_AcumNoRes2020SinDevRaiAnio = 0;
                                p.Dtr_AcumNoRes2020ConDevRaiAnio = 0;
                                p.Dtr_Acum01RestSinDevRaiAnio = 0;
                                p.Dtr_Acum01RestConDevRaiAnio = 0;
                                p.Dtr_Acum01CreditoIPERaiAnio = 0;
                                p.Dtr_Acum31CreditoIPERaiAnio = 0;
                                p.Dtr_Acum31ConDevRaiAnio = 0;
                                p.Dtr_Acum31SinDevRaiAnio = 0;
                                p.Dtr_Acum31CreditoIPERaiAnio = 0;
                                p.Dtr_CreditoImpTasaEx21LirRaiAnio = 0;


                                // The DdanAnio parts are zeroed the same way.
                                p.Dtr_ConCredito01DdanAnio = 0;
                                p.Dtr_ConCredito31DdanAnio = 0;
                                p.Dtr_ConCreditoIDPCVoluntarioDdanAnio = 0;
                                p.Dtr_SinCreditoDdanAnio = 0;
                                p.Dtr_Acum01NoRestSinDevDdanAnio = 0;
                                p.Dtr_Acum01NoRestConDevDdanAnio = 0;
                                p.Dtr_AcumNoRes2020SinDevDdanAnio = 0;
                                p.Dtr_AcumNoRes2020ConDevDdanAnio = 0;
                                p.Dtr_Acum01RestSinDevDdanAnio = 0;
                                p.Dtr_Acum01RestConDevDdanAnio = 0;
                                p.Dtr_Acum01CreditoIPEDdanAnio = 0;
                                p.Dtr_Acum31ConDevDdanAnio = 0;
                                p.Dtr_Acum31SinDevDdanAnio = 0;
                                p.Dtr_Acum31CreditoIPEDdanAnio = 0;
                                p.Dtr_CreditoImpTasaEx21LirDdanAnio = 0;



                                p.Dtr_RentasExentasAnio =
                                    p.Dtr_INRAnio =
                                    item.INR = 0;
                                // The remaining renta Anio columns are set to zero as well, so
                                // every renta Anio column starts from zero.
                                p.Dtr_OtrasRentasAnio = 0;
                                p.Dtr_RentasRAPAnio = 0;
                                p.Dtr_RentasIsFutAnio = 0;
                                p.Dtr_RentasExcesoDistrDAnio = 0;
                                p.Dtr_RentasG31121983Anio = 0;
                                p.Dtr_RentasCapPopuAnio = 0;
                                // Saved per item; t.Commit after the loop makes the whole list
                                // permanent together.
                                uow.Save();
                            }

                        }

                        t.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        public static void GuardarComposionRegBAnio(List<ComposicionRetDivDto> listCompRetDiv)
        {
            // Adds a year's RegB composition to each distribution row found by DtrId, using two
            // rules. The ConCredito totals, the Acum01 and Acum31 totals, the IPE credits,
            // CreditoImpTasaEx21Lir and the 2020 no-rest totals are added to the stored values.
            // Total, SinCredito, the renta Anio columns and every NoImp, RaiAnio and DdanAnio part
            // are overwritten. Because of the additions, running it twice with the same list
            // counts those amounts twice.
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var t = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {

                        foreach (var item in listCompRetDiv)
                        {
                            // Same lookup rule as the other Guardar methods: a missing row skips
                            // the item and a duplicated id throws.
                            var p = uow.ShrT_DistribucionRetiro.GetAll().Where(x => x.Dtr_Id == item.DtrId).SingleOrDefault();

                            if (p != null)
                            {
                                // Total is overwritten, not summed, even though several of the
                                // components below are accumulated.
                                p.Dtr_Total = item.Total;
                                // The stored value, with null as zero, plus the DTO value: a
                                // stored null and an item of 500 give 500, and a later call with
                                // 300 gives 800. After GuardarComposionRegBInicial stored 1000,
                                // adding 250 gives 1250.
                                p.Dtr_ConCredito01 = p.Dtr_ConCredito01.GetValueOrDefault() + item.ConCredito01;
                                p.Dtr_ConCredito31 = p.Dtr_ConCredito31.GetValueOrDefault() + item.ConCredito31;
                                p.Dtr_ConCreditoIDPCVoluntario = p.Dtr_ConCreditoIDPCVoluntario.GetValueOrDefault() + item.ConCreditoIDPCVoluntario;
                                // SinCredito and the renta amounts replace the stored values. The
                                // rentas go to the Anio columns that GuardarComposionRegBInicial
                                // set to zero, and its non-Anio rentas are left untouched.
                                p.Dtr_SinCredito = item.SinCredito;
                                p.Dtr_RentasExentasAnio = item.RentasExentas;
                                p.Dtr_INRAnio = item.INR;
                                p.Dtr_OtrasRentasAnio = item.OtrasRentas;
                                p.Dtr_RentasRAPAnio = item.RentasRAP;
                                p.Dtr_RentasIsFutAnio = item.RentasIsFut;
                                p.Dtr_RentasExcesoDistrDAnio = item.RentasExcesoDistrD;
                                p.Dtr_RentasG31121983Anio = item.RentasG31121983;
                                p.Dtr_RentasCapPopuAnio = item.RentasCapPopu;

                                // The Acum01 rest and no-rest totals, the Acum31 totals, the IPE
                                // credits and CreditoImpTasaEx21Lir accumulate the same way as the
                                // ConCredito totals.
                                p.Dtr_AcumNoRestSinDev01 = p.Dtr_AcumNoRestSinDev01.GetValueOrDefault() + item.AcumNoRestSinDev01;
                                p.Dtr_AcumNoRestConDev01 = p.Dtr_AcumNoRestConDev01.GetValueOrDefault() + item.AcumNoRestConDev01;
                                p.Dtr_AcumRestSinDev01 = p.Dtr_AcumRestSinDev01.GetValueOrDefault() + item.AcumRestSinDev01;
                                p.Dtr_AcumRestConDev01 = p.Dtr_AcumRestConDev01.GetValueOrDefault() + item.AcumRestConDev01;
                                p.Dtr_Acum01CreditoIPE = p.Dtr_Acum01CreditoIPE.GetValueOrDefault() + item.Acum01CreditoIPE;
                                p.Dtr_Acum31ConDev = p.Dtr_Acum31ConDev.GetValueOrDefault() + item.Acum31ConDev;
                                p.Dtr_Acum31SinDev = p.Dtr_Acum31SinDev.GetValueOrDefault() + item.Acum31SinDev;
                                p.Dtr_Acum31CreditoIPE = p.Dtr_Acum31CreditoIPE.GetValueOrDefault() + item.Acum31CreditoIPE;
                                p.Dtr_CreditoImpTasaEx21Lir = p.Dtr_CreditoImpTasaEx21Lir.GetValueOrDefault() + item.CreditoImpTasaEx21Lir;

                                // The NoImp parts are replaced, not added, so after this call they
                                // hold only the DTO values, overwriting what
                                // GuardarComposionRegBInicial stored.
                                p.Dtr_ConCredito01NoImp = item.ConCredito01NoImp;
                                p.Dtr_ConCredito31NoImp = item.ConCredito31NoImp;
                                p.Dtr_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                p.Dtr_SinCreditoNoImp = item.SinCreditoNoImp;
                                p.Dtr_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                p.Dtr_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                p.Dtr_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                p.Dtr_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                p.Dtr_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                p.Dtr_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                p.Dtr_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                p.Dtr_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                p.Dtr_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;

                                // The RaiAnio and DdanAnio parts replace the zeros
                                // GuardarComposionRegBInicial left; the plain Rai and Ddan columns
                                // are not written by this method.
                                p.Dtr_ConCredito01RaiAnio = item.ConCredito01RaiAnio;
                                p.Dtr_ConCredito31RaiAnio = item.ConCredito31RaiAnio;
                                p.Dtr_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                p.Dtr_SinCreditoNoRaiAnio = item.SinCreditoNoRaiAnio;
                                p.Dtr_Acum01NoRestSinDevRaiAnio = item.Acum01NoRestSinDevRaiAnio;
                                p.Dtr_Acum01NoRestConDevRaiAnio = item.Acum01NoRestConDevRaiAnio;
                                p.Dtr_Acum01RestSinDevRaiAnio = item.Acum01RestSinDevRaiAnio;
                                p.Dtr_Acum01RestConDevRaiAnio = item.Acum01RestConDevRaiAnio;
                                p.Dtr_Acum01CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                p.Dtr_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                p.Dtr_Acum31ConDevRaiAnio = item.Acum31ConDevRaiAnio;
                                p.Dtr_Acum31SinDevRaiAnio = item.Acum31SinDevRaiAnio;
                                p.Dtr_CreditoImpTasaEx21LirRaiAnio = item.CreditoImpTasaEx21LirRaiAnio;

                                p.Dtr_ConCredito01DdanAnio = item.ConCredito01DdanAnio;
                                p.Dtr_ConCredito31DdanAnio = item.ConCredito31DdanAnio;
                                p.Dtr_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                p.Dtr_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                p.Dtr_Acum01NoRestSinDevDdanAnio = item.Acum01NoRestSinDevDdanAnio;
                                p.Dtr_Acum01NoRestConDevDdanAnio = item.Acum01NoRestConDevDdanAnio;
                                p.Dtr_Acum01RestSinDevDdanAnio = item.Acum01RestSinDevDdanAnio;
                                p.Dtr_Acum01RestConDevDdanAnio = item.Acum01RestConDevDdanAnio;
                                p.Dtr_Acum01CreditoIPEDdanAnio = item.Acum01CreditoIPEDdanAnio;
                                p.Dtr_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                p.Dtr_Acum31ConDevDdanAnio = item.Acum31ConDevDdanAnio;
                                p.Dtr_Acum31SinDevDdanAnio = item.Acum31SinDevDdanAnio;
                                p.Dtr_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                p.Dtr_CreditoImpTasaEx21LirDdanAnio = item.CreditoImpTasaEx21LirDdanAnio;

                                // The 2020 no-rest totals accumulate like the other totals, while
                                // the NoImp, RaiAnio and DdanAnio parts that follow are
                                // overwritten.
                                p.Dtr_AcumNoRes2020SinDev = p.Dtr_AcumNoRes2020SinDev.GetValueOrDefault() + item.AcumNoRes2020SinDev;
                                p.Dtr_AcumNoRes2020ConDev = p.Dtr_AcumNoRes2020ConDev.GetValueOrDefault() + item.AcumNoRes2020ConDev;
                                p.Dtr_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                p.Dtr_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;

                                p.Dtr_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                p.Dtr_AcumNoRes2020ConDevRaiAnio = item.AcumNoRes2020ConDevRaiAnio;
                                p.Dtr_AcumNoRes2020SinDevDdanAnio = item.AcumNoRes2020SinDevDdanAnio;
                                p.Dtr_AcumNoRes2020ConDevDdanAnio = item.AcumNoRes2020ConDevDdanAnio;

                                uow.Save();
                            }

                        }

                        t.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }



        /// <summary>
        /// Método que obtiene las fechas de corte
        /// </summary>
        /// <returns>Objeto con las fechas de corte</returns>
        public static List<DateTime> ObtieneFechasCorte()
        {
            // Lists the values found in Dtr_Fecha, one entry per distinct value. No ordering is
            // applied, so a caller that needs sorted dates must sort them.
            try
            {
                var result = new List<DateTime>();

                using (var uow = new UnitOfWork())
                {
                    // Dates are compared as full DateTime values, so two rows on the same day with
                    // different times give two entries.
                    var listaFechas = uow.ShrT_DistribucionRetiro.GetAll().Select(x => x.Dtr_Fecha).Distinct().ToList();

                    if (listaFechas.Any())
                    {
                        result.AddRange(listaFechas);
                    }

                    uow.Save();
                }

                // An empty table gives an empty list.
                return result;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }


        /// <summary>
        /// Método que obtiene el monto de las distribuciones de retiros según imputación a la Fut y fecha de corte
        /// </summary>
        /// <returns>Monto de los retiros</returns>
        public static long ObtieneMontoRetirosProvisorios(bool isFut, DateTime? fechaCorte)
        {
            // Sums Dtr_SinCreditoNoImp over rows whose flag equals isFut and whose Dtr_Fecha
            // equals fechaCorte exactly, time included. A null fechaCorte matches no row, so the
            // result is 0. The other SinCredito columns do not enter the amount.
            try
            {
                // The long zero returned when nothing matches or the sum is null.
                var resultado = 0l;

                using (var uow = new UnitOfWork())
                {
                    var listaRetiros = uow.ShrT_DistribucionRetiro.GetAll();

                    // Null amounts add nothing. The sum's type is nullable, and a null result,
                    // which some query providers give when no rows match, leaves resultado at 0.
                    var result = listaRetiros.Where(x => x.Dtr_ImputarIsfut == isFut && x.Dtr_Fecha == fechaCorte).Sum(x => x.Dtr_SinCreditoNoImp);

                    if (result != null)
                        resultado = (long)result;
                }

                return resultado;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Sums Dtr_SinCreditoNoImp for one socio's rows with the given flag, across every date;
        /// the next overload adds a date filter.
        /// </summary>
        public static long ObtieneMontoRetirosProvisoriosSocio(bool isFut, int perId)
        {
            try
            {
                var resultado = 0l;

                using (var uow = new UnitOfWork())
                {
                    var listaRetiros = uow.ShrT_DistribucionRetiro.GetAll();

                    // The socio is reached through ShrT_SocioAccionista, the same link the perId
                    // overload of CargaRetirosSinCredito filters on; a perId without rows gives 0.
                    var result = listaRetiros.Where(x => x.Dtr_ImputarIsfut == isFut && x.ShrT_SocioAccionista.Per_Id == perId).Sum(x => x.Dtr_SinCreditoNoImp);

                    if (result != null)
                        resultado = (long)result;
                }

                return resultado;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        // con fecha de corte
        public static long ObtieneMontoRetirosProvisoriosSocio(bool isFut, int perId, DateTime fechaCorte)
        {
            // Adds one condition to the previous overload: Dtr_Fecha must also equal fechaCorte,
            // time of day included. Here fechaCorte is not nullable, unlike in
            // ObtieneMontoRetirosProvisorios.
            try
            {
                var resultado = 0l;

                using (var uow = new UnitOfWork())
                {
                    var listaRetiros = uow.ShrT_DistribucionRetiro.GetAll();

                    var result = listaRetiros.Where(x => x.Dtr_ImputarIsfut == isFut && x.Dtr_Fecha == fechaCorte && x.ShrT_SocioAccionista.Per_Id == perId).Sum(x => x.Dtr_SinCreditoNoImp);

                    if (result != null)
                        resultado = (long)result;
                }

                return resultado;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Método que obtiene el monto de las distribuciones de retiros sin credito registradas
        /// </summary>
        /// <returns>Monto de los retiros</returns>
        public static long ObtieneMontoRetirosProvisorios()
        {
            // Sums Dtr_SinCreditoNoImp over the whole table with no flag, date or socio filter; an
            // empty table or only null amounts give 0.
            try
            {
                var resultado = 0l;

                using (var uow = new UnitOfWork())
                {
                    var listaRetiros = uow.ShrT_DistribucionRetiro.GetAll();

                    var result = listaRetiros.Sum(x => x.Dtr_SinCreditoNoImp);

                    if (result != null)
                        resultado = (long)result;
                }

                return resultado;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
