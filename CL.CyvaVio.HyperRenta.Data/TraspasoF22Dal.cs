/*
 * Reads stored calculation results through UnitOfWork repositories and returns them as a list of
 * F22Dto entries tagged 10, as single long amounts, or as DeterRentaLiquidaAnexoDto lists. Every
 * method is static and opens, reads and disposes its own UnitOfWork, so calls share no state and
 * can run in any order. Most methods filter one table by a fixed id or a parameter and read
 * nullable columns with null counted as 0. They return 0 or an empty list when nothing matches.
 * Every method ends in the same catch pattern, which hands the exception to the "DAL" policy and
 * throws SelnoRixException.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

#endregion

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Has no fields; every member is a static query method, so an instance adds nothing.
    /// </summary>
    public class TraspasoF22Dal
    {
        /// <summary>
        /// Builds the entries tagged 10 for one contributor from its ShrT_Ddan record. Each amount
        /// column yields at most one F22Dto, built from 10, a fixed code, the absolute amount and a
        /// label, and zero columns are left out. Example: a record with Ddn_CantidadBienes = -3 and
        /// every other amount 0 yields a single entry (10, 940, 3, "Cantidad de bienes").
        /// </summary>
        public static List<F22Dto> TraspasoRecuadro10(int idContrib)
        {
            try
            {
                // Created before the query so that a contributor without a record still gets an
                // empty list, not null.
                var listaF22Dto = new List<F22Dto>();
                // The list holds only new F22Dto objects built from numeric copies, so nothing
                // returned depends on the unit after it is disposed.
                using (var unit = new UnitOfWork())
                {
                    // SingleOrDefault throws if more than one record matches idContrib. That
                    // exception is caught below and rethrown as SelnoRixException, so at most one
                    // record per contributor is expected.
                    var datosDdn =
                        unit.ShrT_Ddan.GetAll()
                            .Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
                    // With no record for idContrib every check is skipped and the empty list is
                    // returned.
                    if (datosDdn != null)
                    {
                        // For nullable columns, GetValueOrDefault turns null into 0, so null is
                        // skipped just like zero; a non-zero result proves a value is present, so
                        // the .Value on the next line cannot throw.
                        if (datosDdn.Ddn_CantidadBienes.GetValueOrDefault() != 0)
                            listaF22Dto.Add(new F22Dto(10, 940, Math.Abs(datosDdn.Ddn_CantidadBienes.Value),
                                "Cantidad de bienes"));

                        // This column is passed straight to Math.Abs, which has no nullable
                        // overload, so it holds a plain number and needs no null handling.
                        if (datosDdn.Ddn_BienesDepAce1Ter != 0)
                            listaF22Dto.Add(new F22Dto(10, 938, Math.Abs(datosDdn.Ddn_BienesDepAce1Ter),
                                "Dep. Ac. en un 1/3 del ejercicio (Art. 31 Nº 5)"));

                        if (datosDdn.Ddn_BienesDepAce1Annio != 0)
                            listaF22Dto.Add(new F22Dto(10, 942, Math.Abs(datosDdn.Ddn_BienesDepAce1Annio),
                                "Dep. Ac. en un 1 año ejercicio (Art. 31 Nº 5 bis)"));

                        if (datosDdn.Ddn_BienesDepAce1Dec != 0)
                            listaF22Dto.Add(new F22Dto(10, 949, Math.Abs(datosDdn.Ddn_BienesDepAce1Dec),
                                "Dep. Ac. en un 1/10 del ejercicio (Art. 31 Nº 5 bis)"));

                        if (datosDdn.Ddn_BienesDepNorAce != 0)
                            listaF22Dto.Add(new F22Dto(10, 950, Math.Abs(datosDdn.Ddn_BienesDepNorAce),
                                "Dep. Normal de Bienes con Dep. Acelerada o Instantánea"));

                        // Math.Abs makes -500 and 500 give the same entry. Math.Abs throws
                        // OverflowException on its type's minimum value, and the catch block wraps
                        // that like any other error.
                        if (datosDdn.Ddn_BienesDepInst50.GetValueOrDefault() != 0)
                            listaF22Dto.Add(new F22Dto(10, 1138, Math.Abs(datosDdn.Ddn_BienesDepInst50.Value),
                                "Dep. instantánea por el 50% (Art. 21 Trans. Ley 21.210)"));

                        if (datosDdn.Ddn_BienesDepInst100.GetValueOrDefault() != 0)
                            listaF22Dto.Add(new F22Dto(10, 1139, Math.Abs(datosDdn.Ddn_BienesDepInst100.Value),
                                "Dep. instantánea por el 100% (Art. 22 Trans. Ley 21.210)"));

                        if (datosDdn.DepInst100Bis.GetValueOrDefault() != 0)
                            listaF22Dto.Add(new F22Dto(10, 1158, Math.Abs(datosDdn.DepInst100Bis.Value),
                                "Dep. instantánea por el 100% (Art. 22 Bis Trans. Ley 21.210)"));
                    }
                }

                // Entries follow the order of the checks above, not the numeric order of the
                // codes, so 938 comes after 940 and 1158 is last.
                return listaF22Dto;
            }
            catch (Exception ex)
            {
                // The exception is first passed to the "DAL" exception policy. It is then always
                // wrapped and thrown, whatever the policy does, so callers only see SelnoRixException
                // with the original as the inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Sums five amount columns over every ShrT_FurReinversionDetalleTotales row whose
        /// Cnt_SRutContribuyente equals SRut, with null counted as 0. Example: rows (10, 0, null,
        /// 5, 0) and (1, 1, 1, 1, 1) give 15 + 5 = 20. No matching row gives 0.
        /// </summary>
        public static long ObtieneRemanenteFurAnnioAnt(string SRut)
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_FurReinversionDetalleTotales.GetAll()
                            .Where(p => p.Cnt_SRutContribuyente == SRut);
                    // Any only guards the loop; valor keeps its initial 0 when no row matches.
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = valor + item.Rdt_DblMontoRtaAfectaIgc.GetValueOrDefault() + item.Rdt_DblMontoRtaExentaIgc.GetValueOrDefault() + item.Rdt_DblMontoRetiroIngNoRta.GetValueOrDefault() + item.Rdt_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Rdt_DblExcesoDeRetiros.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                // Same policy call and wrapping as the catch in TraspasoRecuadro10.
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Adds the five amount columns of every row in ShrT_FurEnajenacionesCalculadasDs, then of
        /// every row in ShrT_FurEnajenacionesCalculadas, into one long. Neither table is filtered,
        /// so the result covers all rows both tables hold, with nulls counted as 0.
        /// </summary>
        public static long ObtenerEnajenacionesDsReajAccOS()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    // GetAll with no Where: every row of the table is included.
                    var lista = unit.ShrT_FurEnajenacionesCalculadasDs.GetAll();
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Example: a row holding 100, 20, null, 0 and 5 adds 125 to valor.
                            valor = valor + item.Ecd_DblMontoRtaAfectaIgc.GetValueOrDefault() + item.Ecd_DblMontoRtaExentaIgc.GetValueOrDefault() + item.Ecd_DblMontoRetiroIngNoRta.GetValueOrDefault() + item.Ecd_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Ecd_DblExcesoDeRetiros.GetValueOrDefault();
                        }
                    }

                    // Read in the same UnitOfWork. The columns carry the Ejc_ prefix instead of
                    // Ecd_ but are added term by term in the same order.
                    var listaaux = unit.ShrT_FurEnajenacionesCalculadas.GetAll();
                    if (listaaux.Any())
                    {
                        // The second table's sum is added to the first table's sum. For example,
                        // with sums of 50 and 30 the method returns 80, and with sums of 50 and an
                        // empty table it returns 50.
                        foreach (var item in listaaux)
                        {
                            valor = valor + item.Ejc_DblMontoRtaAfectaIgc.GetValueOrDefault() + item.Ejc_DblMontoRtaExentaIgc.GetValueOrDefault() + item.Ejc_DblMontoRetiroIngNoRta.GetValueOrDefault() + item.Ejc_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item.Ejc_DblExcesoDeRetiros.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Totals the adjustment rows that belong to each disposal. All five terms come from the
        /// adjustment row.
        /// </summary>
        public static long ObtenerReajAccDsEnajenados()
        {
            try
            {
                // Two passes share this running total. The first pass reads
                // ShrT_FurReajusteEnajenacionesDs rows under each
                // ShrT_FurEnajenacionesCalculadasDs parent, and the second reads
                // ShrT_FurReajusteEnajenaciones rows under each ShrT_FurEnajenacionesCalculadas
                // parent. The parents' own amounts are never added, and adjustment rows whose
                // parent id is absent from the parent table are never reached.
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_FurEnajenacionesCalculadasDs.GetAll();
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Runs a separate query for each parent, matched on its id. Example:
                            // parent A has adjustments summing 40 and 10 and parent B has none, so
                            // together they add 50.
                            var listaAux =
                                unit.ShrT_FurReajusteEnajenacionesDs.GetAll()
                                    .Where(p => p.Ecd_IdEnajenacionCalculadaDs == item.Ecd_IdEnajenacionCalculadaDs);
                            if (listaAux.Any())
                            {
                                foreach (var item2 in listaAux)
                                {
                                    // Every term is taken from the adjustment row itself.
                                    valor = valor + item2.Rds_DblMontoRtaAfectaIgc.GetValueOrDefault() + item2.Rds_DblMontoRtaExentaIgc.GetValueOrDefault() + item2.Rds_DblMontoRetiroIngNoRta + item2.Rds_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item2.Rds_DblExcesoDeRetiros.GetValueOrDefault();
                                }
                            }
                        }
                    }

                    var lista2 = unit.ShrT_FurEnajenacionesCalculadas.GetAll();
                    if (lista2.Any())
                    {
                        foreach (var item in lista2)
                        {
                            // Same per-parent lookup as the first pass, keyed on
                            // Ejc_IdEnajenacionCalculada.
                            var listaAux =
                                unit.ShrT_FurReajusteEnajenaciones.GetAll()
                                    .Where(p => p.Ejc_IdEnajenacionCalculada == item.Ejc_IdEnajenacionCalculada);
                            if (listaAux.Any())
                            {
                                // The adjustments of every parent in the second group are added
                                // to the running total, which already holds the first group's.
                                foreach (var item2 in listaAux)
                                {
                                    // Rje_DblMontoRetiroIngNoRta is added without
                                    // GetValueOrDefault, like its Rds_ counterpart in the first
                                    // pass. The sum is assigned to a long, so that column must be
                                    // non-nullable for this line to compile.
                                    valor = valor + item2.Rje_DblMontoRtaAfectaIgc.GetValueOrDefault() + item2.Rje_DblMontoRtaExentaIgc.GetValueOrDefault() + item2.Rje_DblMontoRetiroIngNoRta + item2.Rje_DblMontoRetiroIngNoRtaAis.GetValueOrDefault() + item2.Rje_DblExcesoDeRetiros.GetValueOrDefault();
                                }
                            }
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                // Same handling as the other catch blocks.
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Sums four columns over every row of ShrT_FurDevolucionesCalculadas, with no filter and
        /// null counted as 0. Example: rows (100, 50, null, 10) and (0, 0, 5, 5) give 160 + 10 =
        /// 170.
        /// </summary>
        public static long ObtenerDevolucionCapital()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_FurDevolucionesCalculadas.GetAll();
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = valor + item.Dlc_NutilidaAfectaBruta.GetValueOrDefault() + item.Dlc_NutilidadExentaBruta.GetValueOrDefault() + item.Dlc_DblMontoRebajaRasIrNois.GetValueOrDefault() + item.Dlc_DblMontoRebajaRasIrNais.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Adds the same four kinds of amount as ObtenerDevolucionCapital, but from the
        /// ShrT_FurReajusteDevoluciones rows linked to each ShrT_FurDevolucionesCalculadas row
        /// through Dlc_IdDevolucionCalculadas. The parent rows' own amounts are not included.
        /// </summary>
        public static long ObtenerReposicionReajConsDevolucion()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_FurDevolucionesCalculadas.GetAll();
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // One query per parent row; a parent with no adjustment rows leaves
                            // valor unchanged.
                            var listaReja =
                                unit.ShrT_FurReajusteDevoluciones.GetAll()
                                    .Where(p => p.Dlc_IdDevolucionCalculadas == item.Dlc_IdDevolucionCalculadas);
                            if (listaReja.Any())
                            {
                                foreach (var itemAux in listaReja)
                                {
                                    // All four terms come from the adjustment row.
                                    valor = valor + itemAux.Rjd_NutilidaAfectaBruta.GetValueOrDefault() + itemAux.Rjd_NutilidadExentaBruta.GetValueOrDefault() + itemAux.Rjd_DblMontoRebajaRasIrNois.GetValueOrDefault() + itemAux.Rjd_DblMontoRebajaRasIrNais.GetValueOrDefault();
                                }
                            }
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }


        /// <summary>
        /// Returns one DeterRentaLiquidaAnexoDto for each ShrT_EstructuraContrib row whose Est_Id
        /// equals EstId. Monto takes Eco_MonTotAcum as it is, so a null amount stays null instead
        /// of becoming 0. No match gives an empty list.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtieneValoresArbol(int EstId)
        {
            try
            {
                var listaValorAnexosDto = new List<DeterRentaLiquidaAnexoDto>();
                using (var unit = new UnitOfWork())
                {
                    IEnumerable<ShrT_EstructuraContrib> _lstest = null;

                    _lstest = unit.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == EstId);

                    if (_lstest.Any())
                    {
                        foreach (var rowAux in _lstest)
                        {
                            var cls = new DeterRentaLiquidaAnexoDto();
                            // Only Monto is set; every other DTO property keeps its default.
                            cls.Monto = rowAux.Eco_MonTotAcum;
                            listaValorAnexosDto.Add(cls);
                        }
                    }
                }
                return listaValorAnexosDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Sums Eco_MonTotAcum over the ShrT_EstructuraContrib rows with Est_Id 38 to 42 and
        /// returns the total in one DTO. The list has one element whenever at least one such row
        /// exists, even if the sum is 0, and is empty when none exists, so callers must handle both
        /// shapes. Example: amounts 100, null and 50 give one DTO with Monto 150.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtieneValoresArbolVarios()
        {
            try
            {
                var listaValorAnexosDto = new List<DeterRentaLiquidaAnexoDto>();



                using (var unit = new UnitOfWork())
                {
                    // Starts at 0 so that the first addition produces a value rather than null.
                    long? mayor = 0;
                    IEnumerable<ShrT_EstructuraContrib> _lstest = null;

                    // The five ids are listed one by one, so changing which rows are summed means
                    // editing this condition.
                    _lstest = unit.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 38 || p.Est_Id == 39 || p.Est_Id == 40 || p.Est_Id == 41 || p.Est_Id == 42);

                    if (_lstest.Any())
                    {
                        foreach (var row in _lstest)
                        {
                            // A null amount adds 0, so it leaves the running sum as it is. An
                            // empty result is already handled by the Any check.
                            mayor = Convert.ToInt64(mayor + row.Eco_MonTotAcum.GetValueOrDefault());
                        }

                        // Built after the loop, so only one DTO is added however many rows
                        // matched.
                        var cls = new DeterRentaLiquidaAnexoDto();
                        cls.Monto = mayor;
                        listaValorAnexosDto.Add(cls);
                    }
                }
                return listaValorAnexosDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Same as ObtieneValoresArbolVarios, but over Est_Id 353 to 357.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtieneValoresArbolVariosG()
        {
            try
            {
                var listaValorAnexosDto = new List<DeterRentaLiquidaAnexoDto>();



                using (var unit = new UnitOfWork())
                {
                    long? mayor = 0;
                    IEnumerable<ShrT_EstructuraContrib> _lstest = null;

                    _lstest = unit.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 353 || p.Est_Id == 354 || p.Est_Id == 355 || p.Est_Id == 356 || p.Est_Id == 357);

                    if (_lstest.Any())
                    {
                        foreach (var row in _lstest)
                        {
                            // A null amount adds 0, as above.
                            mayor = Convert.ToInt64(mayor + row.Eco_MonTotAcum.GetValueOrDefault());
                        }

                        // As in ObtieneValoresArbolVarios, there is one DTO when a row matched and
                        // none otherwise.
                        var cls = new DeterRentaLiquidaAnexoDto();
                        cls.Monto = mayor;
                        listaValorAnexosDto.Add(cls);
                    }
                }
                return listaValorAnexosDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Same as ObtieneValoresArbolVarios, but over Est_Id 179 to 183.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtieneValoresArbolVariosA()
        {
            try
            {
                var listaValorAnexosDto = new List<DeterRentaLiquidaAnexoDto>();



                using (var unit = new UnitOfWork())
                {
                    long? mayor = 0;
                    IEnumerable<ShrT_EstructuraContrib> _lstest = null;

                    _lstest = unit.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 179 || p.Est_Id == 180 || p.Est_Id == 181 || p.Est_Id == 182 || p.Est_Id == 183);

                    if (_lstest.Any())
                    {
                        foreach (var row in _lstest)
                        {
                            // A null amount adds 0, as in the sibling methods.
                            mayor = Convert.ToInt64(mayor + row.Eco_MonTotAcum.GetValueOrDefault());
                        }

                        // One DTO only when the Any check passed; otherwise the list stays empty.
                        var cls = new DeterRentaLiquidaAnexoDto();
                        cls.Monto = mayor;
                        listaValorAnexosDto.Add(cls);
                    }
                }
                return listaValorAnexosDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Same as ObtieneValoresArbolVarios, but over Est_Id 368 to 372.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtieneValoresArbolVariosGA()
        {
            try
            {
                var listaValorAnexosDto = new List<DeterRentaLiquidaAnexoDto>();

                using (var unit = new UnitOfWork())
                {
                    long? mayor = 0;
                    IEnumerable<ShrT_EstructuraContrib> _lstest = null;

                    _lstest = unit.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 368 || p.Est_Id == 369 || p.Est_Id == 370 || p.Est_Id == 371 || p.Est_Id == 372);

                    if (_lstest.Any())
                    {
                        foreach (var row in _lstest)
                        {
                            // A null amount adds 0, as in the sibling methods.
                            mayor = Convert.ToInt64(mayor + row.Eco_MonTotAcum.GetValueOrDefault());
                        }

                        // Holds the total of all five ids, or of whichever of them exist.
                        var cls = new DeterRentaLiquidaAnexoDto();
                        cls.Monto = mayor;
                        listaValorAnexosDto.Add(cls);
                    }
                }
                return listaValorAnexosDto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Adds Aci_MontoNodo over every ShrT_ArbolCalcIdpc row with Aci_Id 7 or 8, with null
        /// counted as 0. When each id has at most one row, this equals ObtenerRliFuenteChilena plus
        /// ObtenerRliFuenteExtranjera. Example: 1000 under id 7 and 250 under id 8 give 1250. Id
        /// 10, read by ObtenerRliZonaFranca, is not part of this sum.
        /// </summary>
        public static long ObtenerRentaImponible()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ArbolCalcIdpc.GetAll()
                            .Where(p => p.Aci_Id == 7 ||
                                        p.Aci_Id == 8);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Each amount passes through decimal and Math.Round before becoming a
                            // long. The sibling methods assign Aci_MontoNodo straight to a long,
                            // so it holds whole numbers and this conversion returns the same
                            // value.
                            valor = valor + Convert.ToInt64(Math.Round(Convert.ToDecimal(item.Aci_MontoNodo.GetValueOrDefault())));
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Returns Aci_MontoNodo of the ShrT_ArbolCalcIdpc row with Aci_Id 7, or 0 when that row is
        /// missing or its amount is null.
        /// </summary>
        public static long ObtenerRliFuenteChilena()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ArbolCalcIdpc.GetAll()
                            .Where(p => p.Aci_Id == 7);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // This is an assignment, not an addition, so if several rows had
                            // Aci_Id 7 the last one the query yields would decide the result.
                            valor = item.Aci_MontoNodo.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Same lookup as ObtenerRliFuenteChilena, but for Aci_Id 8.
        /// </summary>
        public static long ObtenerRliFuenteExtranjera()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ArbolCalcIdpc.GetAll()
                            .Where(p => p.Aci_Id == 8);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Last row wins here as well.
                            valor = item.Aci_MontoNodo.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Same lookup for Aci_Id 10, which ObtenerRentaImponible leaves out of its total.
        /// </summary>
        public static long ObtenerRliZonaFranca()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ArbolCalcIdpc.GetAll()
                            .Where(p => p.Aci_Id == 10);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Null amount or no row gives 0.
                            valor = item.Aci_MontoNodo.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Returns Crm_RemAnnioAnt of the ShrT_ControlRemCred row with Crm_Id 11, or 0 when the row
        /// is missing or the column is null. The six methods after this one read the same column
        /// for ids 12 to 17. ObtenerCtlRemanenteCredMontoGen reads Crm_MontoGen from this same row.
        /// </summary>
        public static long ObtenerCtlRemanenteCredito()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(p => p.Crm_Id == 11);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Assigned rather than added, so a duplicated Crm_Id would return the
                            // last row's value, not a total.
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 12; ObtenerCtlDonacionesUnivMontoGen reads Crm_MontoGen of
        /// the same row.
        /// </summary>
        public static long ObtenerCtlDonacionesUniversidades()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 12);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 13; ObtenerCtlCredInvAricaMontoGen reads Crm_MontoGen of the
        /// same row.
        /// </summary>
        public static long ObtenerCtlCreditoInversionesArica()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 13);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 14; ObtenerCtlCredInvAustralMontoGen reads Crm_MontoGen of
        /// the same row.
        /// </summary>
        public static long ObtenerCtlCreditoInversionesAustral()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 14);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 15; ObtenerCtlCredIpeLetraAMontoGen reads Crm_MontoGen of the
        /// same row.
        /// </summary>
        public static long ObtenerCtlCreditoIpe41LetraA()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 15);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 16; ObtenerCtlCredIpeLetraBMontoGen reads Crm_MontoGen of the
        /// same row.
        /// </summary>
        public static long ObtenerCtlCreditoIpe41LetraB()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 16);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_RemAnnioAnt for Crm_Id 17; ObtenerCtlCredInvPrivMontoGen reads Crm_MontoGen of the
        /// same row.
        /// </summary>
        public static long ObtenerCtlCreditoInversion()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 17);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_RemAnnioAnt.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// From here on each method returns Crm_MontoGen, not Crm_RemAnnioAnt, of the
        /// ShrT_ControlRemCred row with one fixed Crm_Id, here 2. A missing row or a null column
        /// gives 0, and duplicate ids give the last row's value.
        /// </summary>
        public static long ObtenerCtlDonacionesFNR()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 2);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            // Crm_MontoGen, unlike the Crm_RemAnnioAnt column read by the methods
                            // for ids 11 to 17 above.
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 3.
        /// </summary>
        public static long ObtenerCtlDonacionesFinesCulturales()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 3);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 4.
        /// </summary>
        public static long ObtenerCtlContribucionesBienesRaices()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 4);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 5.
        /// </summary>
        public static long ObtenerCtlDonacionesFinesEduc()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 5);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 6.
        /// </summary>
        public static long ObtenerCtlDonacionesFinesDepor()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 6);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 7.
        /// </summary>
        public static long ObtenerCtlDonacionesFinesSociales()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 7);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 8.
        /// </summary>
        public static long ObtenerCtlBienesfisicosActivo()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p => p.Crm_Id == 8);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 9.
        /// </summary>
        public static long ObtenerCtlCredRentasZonasFrancas()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 9);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 10.
        /// </summary>
        public static long ObtenerCtlOtrasRebajasEsp()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 10);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 11, the same row whose Crm_RemAnnioAnt
        /// ObtenerCtlRemanenteCredito returns. The two values are read in separate units of work.
        /// </summary>
        public static long ObtenerCtlRemanenteCredMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(p => p.Crm_Id == 11);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 12, paired with ObtenerCtlDonacionesUniversidades.
        /// </summary>
        public static long ObtenerCtlDonacionesUnivMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(p => p.Crm_Id == 12);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 13, paired with ObtenerCtlCreditoInversionesArica.
        /// </summary>
        public static long ObtenerCtlCredInvAricaMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(p => p.Crm_Id == 13);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 14, paired with ObtenerCtlCreditoInversionesAustral.
        /// </summary>
        public static long ObtenerCtlCredInvAustralMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(p => p.Crm_Id == 14);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 15, paired with ObtenerCtlCreditoIpe41LetraA.
        /// </summary>
        public static long ObtenerCtlCredIpeLetraAMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 15);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 16, paired with ObtenerCtlCreditoIpe41LetraB.
        /// </summary>
        public static long ObtenerCtlCredIpeLetraBMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 16);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 17, paired with ObtenerCtlCreditoInversion.
        /// </summary>
        public static long ObtenerCtlCredInvPrivMontoGen()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 17);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 18; ids from 18 on have no Crm_RemAnnioAnt reader in this class.
        /// </summary>
        public static long ObtenerCtlCredRecibEmpRegA()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 18);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 19.
        /// </summary>
        public static long ObtenerCtlCredSinRestRegB()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 19);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 20.
        /// </summary>
        public static long ObtenerCtlCredConRestRegB()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista = unit.ShrT_ControlRemCred.GetAll().Where(p => p.Crm_Id == 20);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }

        /// <summary>
        /// Crm_MontoGen for Crm_Id 21, the highest id read here. As in its siblings, no row or a
        /// null column gives 0.
        /// </summary>
        public static long ObtenerCtlCreditoIDPC()
        {
            try
            {
                long valor = 0;
                using (var unit = new UnitOfWork())
                {
                    var lista =
                        unit.ShrT_ControlRemCred.GetAll()
                            .Where(
                                p =>
                                    p.Crm_Id == 21);
                    if (lista.Any())
                    {
                        foreach (var item in lista)
                        {
                            valor = item.Crm_MontoGen.GetValueOrDefault();
                        }
                    }
                }
                return valor;
            }
            catch (Exception ex)
            {
                // Same policy call and wrapping as every other method in this class.
                ExceptionPolicy.HandleException(ex, "DAL");

                var tr = new SelnoRixException(ex.Message, ex, "DAL");
                throw tr;
            }
        }
    }
}
