using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;

using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using System.Linq;

using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data;
using System.Data.SqlServerCe;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Builds the Recuadro 6 figures from the UnitOfWork repositories. It keeps no state between
    /// calls, so each call opens and disposes its own UnitOfWork.
    /// </summary>
    public class Recuadro6Dal
    {
        /// <summary>
        /// Gathers rows from four distribution tables and from the matching sequence rows into one
        /// list of Anexo2BDto. It then totals the list by Grupo and returns the group 16 totals,
        /// plus a separate sum of the absolute non-taxable amounts. Any exception is passed to the
        /// "DAL" policy and rethrown wrapped in a SelnoRixException.
        /// </summary>
        public Recuadro6Valores GetRecuadro6Valores()
        {
            
            Recuadro6Valores recuadro6Valores = new Recuadro6Valores();

            
            Anexo2BDto AR = new Anexo2BDto();
            List<Anexo2BDto> a2Row = new List<Anexo2BDto>();
            List<Anexo2BDto> Resumens = new List<Anexo2BDto>();
            List<Anexo2BDto> a2Row_RetDiv = new List<Anexo2BDto>();
            // Running total built up by the four distribution blocks. Each block adds the absolute
            // value of its own four-field sum, so the result never goes negative.
            long _SaldosRegNoImp = 0;

            try
            {
                using (UnitOfWork uow = new UnitOfWork()) {


                    int tipoAnexo = DrareNor.Constantes.GetTipoAnexoSegunTipoRegimen("");
                    // Where is deferred, so correct is evaluated once by Any() below and again by
                    // the foreach over the sequence rows.
                    var correct = uow.ShrT_Secuencia.GetAll().Where(p => p.Sec_TipoAnexo == tipoAnexo);

                    // When no sequence row matches, the distribution sums are skipped too. Only
                    // the padding rows then reach the totals, and _SaldosRegNoImp stays 0.
                    if (correct.Any())
                    {


                        // Concepto 1 and every other Concepto are split into two lists that are
                        // summed in two separate blocks.
                        var _DistribucionRetiroRetirosEfectuados = uow.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto == 1).ToList();
                        var _DistribucionRetiroOtrasDisminuciones = uow.ShrT_DistribucionRetiro.GetAll().Where(p => p.Dtr_Concepto != 1).ToList();
                        var _DividendoAccionista = uow.ShrT_DividendoAccionista.GetAll().ToList();
                        var _EjecucionBienes = uow.ShrT_EjecucionBienes.GetAll().ToList();
                        // Distribucion de retiros - Retiros efectuados
                        if (_DistribucionRetiroRetirosEfectuados.Any())
                        {
                            int cDtr = -1;

                            // Math.Abs followed by the -1 factor forces each total to be zero or
                            // negative, whatever the stored signs. For example, rows of 100 and
                            // -30 sum to 70, which becomes -70.
                            AR.NoImpSinDerCredito = Math.Abs(_DistribucionRetiroRetirosEfectuados.Sum(p => p.Dtr_SinCreditoNoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConDerCreditoIdpcVol = Math.Abs(_DistribucionRetiroRetirosEfectuados.Sum(p => p.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConCredIdpcAcum31 = Math.Abs(_DistribucionRetiroRetirosEfectuados.Sum(p => p.Dtr_ConCredito31NoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConCredIdpcAcum01 = Math.Abs(_DistribucionRetiroRetirosEfectuados.Sum(p => p.Dtr_ConCredito01NoImp.GetValueOrDefault())) * cDtr;

                            // For example, fields of -10, -20, 0 and -5 add to -35, so 35 is added
                            // to _SaldosRegNoImp.
                            _SaldosRegNoImp += Math.Abs(AR.NoImpSinDerCredito.GetValueOrDefault() + AR.NoImpConDerCreditoIdpcVol.GetValueOrDefault() + AR.NoImpConCredIdpcAcum31.GetValueOrDefault() + AR.NoImpConCredIdpcAcum01.GetValueOrDefault());

                            // Grupo is never set on this row, so the grouping below puts it under
                            // a null key. It does not affect the group 16 totals and matters only
                            // through _SaldosRegNoImp.
                            a2Row.Add(AR);
                        }

                        // Distribucion de retiros - Otras disminuciones
                        if (_DistribucionRetiroOtrasDisminuciones.Any())
                        {
                            int cDtr = -1;

                            AR.NoImpSinDerCredito = Math.Abs(_DistribucionRetiroOtrasDisminuciones.Sum(p => p.Dtr_SinCreditoNoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConDerCreditoIdpcVol = Math.Abs(_DistribucionRetiroOtrasDisminuciones.Sum(p => p.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConCredIdpcAcum31 = Math.Abs(_DistribucionRetiroOtrasDisminuciones.Sum(p => p.Dtr_ConCredito31NoImp.GetValueOrDefault())) * cDtr;
                            AR.NoImpConCredIdpcAcum01 = Math.Abs(_DistribucionRetiroOtrasDisminuciones.Sum(p => p.Dtr_ConCredito01NoImp.GetValueOrDefault())) * cDtr;

                            _SaldosRegNoImp += Math.Abs(AR.NoImpSinDerCredito.GetValueOrDefault() + AR.NoImpConDerCreditoIdpcVol.GetValueOrDefault() + AR.NoImpConCredIdpcAcum31.GetValueOrDefault() + AR.NoImpConCredIdpcAcum01.GetValueOrDefault());

                            a2Row.Add(AR);
                        }

                        // Dividendos a accionistas
                        if (_DividendoAccionista.Any())
                        {
                            int cDva = -1;
                            // A fresh instance keeps this row separate from the rows already added
                            // to a2Row.
                            AR = new Anexo2BDto();
                            AR.NoImpSinDerCredito = Math.Abs(_DividendoAccionista.Sum(p => p.Dva_SinCreditoNoImp.GetValueOrDefault())) * cDva;
                            AR.NoImpConDerCreditoIdpcVol = Math.Abs(_DividendoAccionista.Sum(p =>p.Dva_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault()))* cDva;
                            AR.NoImpConCredIdpcAcum31 = Math.Abs(_DividendoAccionista.Sum(p =>p.Dva_ConCredito31NoImp.GetValueOrDefault()))* cDva;
                            AR.NoImpConCredIdpcAcum01 = Math.Abs(_DividendoAccionista.Sum(p => p.Dva_ConCredito01NoImp.GetValueOrDefault())) * cDva;

                            _SaldosRegNoImp += Math.Abs(AR.NoImpSinDerCredito.GetValueOrDefault() + AR.NoImpConDerCreditoIdpcVol.GetValueOrDefault() + AR.NoImpConCredIdpcAcum31.GetValueOrDefault() + AR.NoImpConCredIdpcAcum01.GetValueOrDefault());

                            a2Row.Add(AR);
                        }

                        // Same pattern for EjecucionBienes: non-positive field totals, their
                        // absolute sum added to _SaldosRegNoImp, and a row with no Grupo.
                        if (_EjecucionBienes.Any())
                        {
                            int cEjb = -1;
                            AR = new Anexo2BDto();

                            AR.NoImpSinDerCredito = Math.Abs(_EjecucionBienes.Sum(p =>p.Ejb_SinCreditoNoImp.GetValueOrDefault())) * cEjb;
                            AR.NoImpConDerCreditoIdpcVol = Math.Abs(_EjecucionBienes.Sum(p =>p.Ejb_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault()))* cEjb;
                            AR.NoImpConCredIdpcAcum31 = Math.Abs(_EjecucionBienes.Sum(p =>p.Ejb_ConCredito31NoImp.GetValueOrDefault()))* cEjb;
                            AR.NoImpConCredIdpcAcum01 = Math.Abs(_EjecucionBienes.Sum(p => p.Ejb_ConCredito01NoImp.GetValueOrDefault())) * cEjb;
                            _SaldosRegNoImp += Math.Abs(AR.NoImpSinDerCredito.GetValueOrDefault() + AR.NoImpConDerCreditoIdpcVol.GetValueOrDefault() + AR.NoImpConCredIdpcAcum31.GetValueOrDefault() + AR.NoImpConCredIdpcAcum01.GetValueOrDefault());

                            a2Row.Add(AR);
                        }


                        foreach (var item in correct)
                        {
                            // Used when the sequence row has no LibroSAC. The field then stays
                            // null and counts as 0 in the group sums.
                            long? _valor = null;
                            AR = new Anexo2BDto();

                            // Grupo, taken from the sequence row, decides which group total these
                            // four Sac values join.
                            AR.Grupo = item.Sec_Grupo;

                            // SignoCampoAnexo2B receives the group and the raw LibroSAC value and
                            // returns the signed value stored on the row.
                            AR.SacNsrSinDrDev = item.ShrT_LibroSAC != null ? AnexoDal.SignoCampoAnexo2B(AR.Grupo, item.ShrT_LibroSAC.Sac_Acum01NoRestSinDev.GetValueOrDefault()) : _valor;
                            AR.SacNsrConDrDev = item.ShrT_LibroSAC != null ? AnexoDal.SignoCampoAnexo2B(AR.Grupo, item.ShrT_LibroSAC.Sac_Acum01NoRestConDev.GetValueOrDefault()) : _valor;
                            AR.SacRegBNoRes2020SinDev = item.ShrT_LibroSAC != null ? AnexoDal.SignoCampoAnexo2B(AR.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020SinDev.GetValueOrDefault()) : _valor;
                            AR.SacRegBNoRes2020ConDev = item.ShrT_LibroSAC != null ? AnexoDal.SignoCampoAnexo2B(AR.Grupo, item.ShrT_LibroSAC.Sac_RegBNoRes2020ConDev.GetValueOrDefault()) : _valor;

                            a2Row.Add(AR);
                        }
                    }
                }
                // a2Row_RetDiv is still empty at this point. Union also drops any entries that
                // Anexo2BDto's equality treats as duplicates.
                a2Row = a2Row.Union(AnexoDal.ObtenerAnexo2B_RetirosDividendos(a2Row_RetDiv)).ToList();

                // Adds an empty row for each group from 1 to 16 that is missing. This guarantees
                // that every group in that range, including 16, appears in the grouping, with zero
                // totals if it has no data.
                for (int i = 1; i <= 16; i++)
                {
                    if (!a2Row.Where(p => p.Grupo == i).Any())
                    {
                        AR = new Anexo2BDto();
                        AR.Grupo = i;
                        a2Row.Add(AR);
                    }
                }

                // Sums the four Sac fields for each Grupo, counting null fields as 0. Rows without
                // a Grupo form a single null-key group.
                var t = from p in a2Row
                        group p by p.Grupo into g
                        select new
                        {
                            Grupo = g.Key,
                            SacRegBNoRes2020SinDev = g.Sum(p => p.SacRegBNoRes2020SinDev.GetValueOrDefault()),
                            SacRegBNoRes2020ConDev = g.Sum(p => p.SacRegBNoRes2020ConDev.GetValueOrDefault()),
                            SacNsrSinDrDev = g.Sum(p => p.SacNsrSinDrDev.GetValueOrDefault()),
                            SacNsrConDrDev = g.Sum(p => p.SacNsrConDrDev.GetValueOrDefault()),
                            Elementos = g.ToList<Anexo2BDto>()
                        };



                // GetValueOrDefault turns the null key into 0, so the Grupo-less distribution rows
                // never match 16. Group by yields one group per key, so SingleOrDefault cannot
                // find two matches.
                var z = t.Where(o => o.Grupo.GetValueOrDefault() == 16).SingleOrDefault();

                if (z != null)
                {
                    recuadro6Valores._SacNsrSinDrDev = z.SacNsrSinDrDev;
                    recuadro6Valores._SacNsrConDrDev = z.SacNsrConDrDev;
                    recuadro6Valores._SacRegBNoRes2020SinDev = z.SacRegBNoRes2020SinDev;
                    recuadro6Valores._SacRegBNoRes2020ConDev = z.SacRegBNoRes2020ConDev;
                }


                // Assigned whether or not a group 16 was found, because it is built separately
                // from the grouping.
                recuadro6Valores._SaldosRegNoImp = _SaldosRegNoImp;

            }
            catch (Exception ex)
            {
                // The exception is handled by the "DAL" policy first. The wrap then gives callers
                // a SelnoRixException carrying the original message, with the original exception
                // as the inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");

            }

            return recuadro6Valores;
        }


        /// <summary>
        /// Plain result holder. Every property defaults to 0, so any value the method does not
        /// assign is returned as zero.
        /// </summary>
        public class Recuadro6Valores
        {
            public long _SaldosRegNoImp { get; set; }
            public long _SacNsrSinDrDev { get; set; }
            public long _SacNsrConDrDev { get; set; }
            public long _SacRegBNoRes2020SinDev { get; set; }
            public long _SacRegBNoRes2020ConDev { get; set; }

        }
    }
}
