/*
 * Data access for foreign-income records kept in the ShrT_RentaExtranjera table. Each row holds
 * one of three income types (dividends and withdrawals, permanent establishment, and trademarks,
 * advisory or services), told apart by Rne_TipoRenta, with columns prefixed Dru, Esp or Rma for
 * each type. A summary read turns every row into one common DTO with derived amounts, while
 * per-type reads and saves map only the columns of their own type. Each method opens its own
 * UnitOfWork, so no state is shared between calls apart from the VarGlobal contributor values.
 * Every exception inside the try blocks passes through the "DAL" exception policy and is rethrown
 * as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Constantes = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Stateless helper: every method creates and disposes its own UnitOfWork, so calls do not
    /// share a context and may be made in any order.
    /// </summary>
    public static class RenfeDal
    {
        /// <summary>
        /// Consultar Operaciones en el Exterior
        /// </summary>
        /// <returns></returns>
        public static List<FExOperacionesExteriorDto> ObtenerOperacionesExterior(int? tipoRenta = null,List<TransversalGenDto> lstOpe = null)
        {
            
            // The country list is loaded before the try block, so an exception thrown here reaches
            // the caller unwrapped rather than through the "DAL" policy.
            var lstPaises = TransversalDal.ObtenerPais();
            try
            {
                var data = new List<FExOperacionesExteriorDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // When tipoRenta is null the second condition is true for every row, so rows
                    // of all three income types are returned; otherwise only rows of that type are
                    // returned.
                    var lst = unitOfWork.ShrT_RentaExtranjera.GetAll().Where(p => p.Rne_TipoRenta == tipoRenta || !tipoRenta.HasValue);
                    if (lst.Any())
                    {
                        // Each stored row yields exactly one summary item, whatever its type; the
                        // fields of the other two types stay at their defaults.
                        foreach (var rne in lst)
                        {
                            var item = new FExOperacionesExteriorDto();

                            item.Id = rne.Rne_Id;
                            item.NomRazSocial = rne.Rne_NomRazSocial;
                            item.TaxId = rne.Rne_TaxId;
                            item.ChkPaisCdti = rne.Rne_ChkPaisCdti;
                            item.ChkAcreditaRB = rne.Rne_ChkAcreditaRB;
                            item.IdPais = rne.Rne_IdPais;
                            // Each stored country id must appear in the country list, since
                            // SingleOrDefault yields null for no match and reading Codigo from it
                            // would throw into the catch below.
                            var pais = lstPaises.Where(p => p.Id == item.IdPais).SingleOrDefault();
                            item.PaisCodigo = pais.Codigo;
                            item.PaisGlosa = pais.Descripcion;
                            item.NumRelacion = rne.Rne_NumRelacion;
                            item.PorcentPart = rne.Rne_PorcentPart;
                            item.MontoInversion = rne.Rne_MontoInversion;
                            item.TipoOperacion = rne.Rne_IdOperacion;
                            // The operation code is looked up only when the caller passes an
                            // operation list; each TipoOperacion must then have exactly one match,
                            // or reading Codigo fails.
                            if (lstOpe != null)
                                item.CodigoOperacion = lstOpe.Where(p => p.Id == item.TipoOperacion).SingleOrDefault().Codigo;
                            item.TipoRenta = rne.Rne_TipoRenta;
                            // GetValueOrDefault turns a null column into 0, so the summary
                            // tolerates rows whose type-specific columns were never filled.
                            item.ImpAdicPagadoChile = rne.Rne_DruImpPagAdi.GetValueOrDefault();

                            // Amounts are taken from the Dru columns, written by
                            // GuardarDivRetUtilidades; the income reported is the amount converted
                            // to local currency.
                            if (item.TipoRenta == (int) Constantes.TipoRenfe.DivRetUtilidades)
                            {
                                item.RtasExterior = rne.Rne_DruMontoMonChileno.GetValueOrDefault();
                                item.ImpRemesa = rne.Rne_DruImpRetencion.GetValueOrDefault();
                                // Entity-level tax adds the company-level and subsidiary-level
                                // amounts; a null in either counts as 0.
                                item.ImpNivelEntExt = (rne.Rne_DruImpNivEmp.GetValueOrDefault() + rne.Rne_DruImpPagSub.GetValueOrDefault());
                                // The credit cap is the smaller of Limite1 and one of the two
                                // second limits, picked by the flag. Example: Limite1 100,
                                // Limite2_1 80, Limite2_2 120 gives 80 when ChkAcreditaRB is set
                                // and 100 when it is not.
                                if (item.ChkAcreditaRB)
                                    item.TopeCredImpPagExt = Math.Min(rne.Rne_DruLimite1.GetValueOrDefault(),
                                                                      rne.Rne_DruLimite2_1.GetValueOrDefault());
                                else
                                    item.TopeCredImpPagExt = Math.Min(rne.Rne_DruLimite1.GetValueOrDefault(),
                                                                      rne.Rne_DruLimite2_2.GetValueOrDefault());
                            }

                            if (item.TipoRenta == (int) Constantes.TipoRenfe.EstPermanente)
                            {
                                // The stored result is split into a non-negative income and a
                                // non-negative loss. Example: -500 gives RtasExterior 0 and
                                // PerdidaExterior 500; 800 gives RtasExterior 800 and
                                // PerdidaExterior 0; null gives 0 for both.
                                item.RtasExterior = Math.Max(rne.Rne_EspRliEstPerm.GetValueOrDefault(), 0);
                                item.PerdidaExterior = Math.Abs(Math.Min(rne.Rne_EspRliEstPerm.GetValueOrDefault(), 0));
                                item.IngPercDeven = rne.Rne_EspIngPercDev.GetValueOrDefault();
                                item.CostGastPercDeven = rne.Rne_EspCostGastPagAde.GetValueOrDefault();
                                item.AgregRli = rne.Rne_EspAgregadosRli.GetValueOrDefault();
                                item.DeducRli = rne.Rne_EspDeduccionesRli.GetValueOrDefault();
                                item.GastoRechAfecArt = rne.Rne_EspGastAfectArt.GetValueOrDefault();
                                item.ImpNivelEntExt = rne.Rne_EspImpPagDir.GetValueOrDefault();
                                // Cap is the smaller of the tax paid directly and the stored
                                // factor. Example: tax 300 and factor 250 give 250.
                                item.TopeCredImpPagExt = Math.Min(rne.Rne_EspImpPagDir.GetValueOrDefault(),
                                                                  rne.Rne_EspFactorIdpcRliEp.GetValueOrDefault());
                            }

                            // Amounts are taken from the Rma columns, written by
                            // GuardarMarcaAsesoriaServ.
                            if (item.TipoRenta == (int) Constantes.TipoRenfe.MarcaAsesoriaServ)
                            {
                                item.RtasExterior = rne.Rne_RmaMontoMonChileno.GetValueOrDefault();
                                item.ImpRemesa = rne.Rne_RmaImpPagRet.GetValueOrDefault();
                                // Cap is the smaller of the retained tax and the stored factor.
                                // Example: retained 50 and factor 70 give 50.
                                item.TopeCredImpPagExt = Math.Min(rne.Rne_RmaImpPagRet.GetValueOrDefault(),
                                                                  rne.Rne_RmaFactorIdpcUso.GetValueOrDefault());
                            }

                            data.Add(item);
                        }
                    }

                    unitOfWork.Save();
                }

                // An empty list is returned when no rows match, since the loop then adds nothing.
                return data;
            }
            catch (Exception ex)
            {
                // The error goes through the "DAL" exception policy first and is then rethrown
                // wrapped. Callers always receive a SelnoRixException that carries the original
                // message.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Consultar Detalle Dividendos y Retiros
        /// </summary>
        /// <returns></returns>
        public static List<FExDivRetUtilidadesDto> ObtenerDivRetUtilidades(int? id)
        {
            // Reads dividend and withdrawal rows back into the edit DTO used by
            // GuardarDivRetUtilidades.
            try
            {
                var data = new List<FExDivRetUtilidadesDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // A null id returns every dividend row; a given id returns at most that row,
                    // and only if its type is dividends.
                    var lst =
                        unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                            p => (p.Rne_Id == id || !id.HasValue) && p.Rne_TipoRenta == (int) Constantes.TipoRenfe.DivRetUtilidades);
                    // Returning inside the using block still disposes the unit of work.
                    if (!lst.Any())
                        return data;

                    foreach (var rne in lst)
                    {
                        var item = new FExDivRetUtilidadesDto();

                        item.Id = rne.Rne_Id;
                        item.NomRazSocial = rne.Rne_NomRazSocial;
                        item.TaxId = rne.Rne_TaxId;
                        item.ChkPaisCdti = rne.Rne_ChkPaisCdti;
                        item.ChkAcreditaRB = rne.Rne_ChkAcreditaRB;
                        item.IdPais = rne.Rne_IdPais;
                        item.NumRelacion = rne.Rne_NumRelacion;
                        item.PorcentPart = rne.Rne_PorcentPart;
                        item.MontoInversion = rne.Rne_MontoInversion;
                        item.IdOperacion = rne.Rne_IdOperacion;

                        // Unlike the summary read, these reads use Value, so any null Dru column
                        // makes the call fail with an exception routed through the catch; rows
                        // saved with every detail field filled are expected here.
                        item.FechaRenta = rne.Rne_DruFechaRenta.Value;
                        item.IdMoneda = rne.Rne_DruIdMoneda.Value;
                        item.TipoCambio = rne.Rne_DruTipoCambio.Value;
                        item.MontoMonExtranjera = rne.Rne_DruMontoMonExtranjera.Value;
                        item.GastosAsociados = rne.Rne_DruGastosAsociados.Value;
                        item.TasaImpReten = rne.Rne_DruTasaImpReten.Value;
                        item.TasaImpCoor = rne.Rne_DruTasaImpCoor.Value;
                        item.ImpPagSub = rne.Rne_DruImpPagSub.Value;
                        item.ImpPagAdi = rne.Rne_DruImpPagAdi.Value;

                        // Both caps are set to the same fixed value on every item and are not read
                        // from storage.
                        item.decTopeUnilateral = (decimal) 0.35;
                        item.decTopeBilateral = (decimal) 0.35;


                        data.Add(item);

                    }
                }

                return data;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Consultar Detalle Dividendos y Retiros
        /// </summary>
        /// <returns></returns>
        public static List<FExEstPermanenteDto> ObtenerEstPermanente(int? id)
        {
            // Reads permanent-establishment rows into the edit DTO used by GuardarEstPermanente.
            try
            {
                var data = new List<FExEstPermanenteDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // Same id rule as the dividend read, restricted to permanent-establishment
                    // rows.
                    var lst =
                        unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                            p => (p.Rne_Id == id || !id.HasValue) && p.Rne_TipoRenta == (int) Constantes.TipoRenfe.EstPermanente);

                    if (!lst.Any())
                        return data;

                    var regimen =
                        unitOfWork.ShrT_Contribuyente.GetAll().Where(
                            p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                    foreach (var rne in lst)
                    {
                        var item = new FExEstPermanenteDto();

                        item.Id = rne.Rne_Id;
                        item.NomRazSocial = rne.Rne_NomRazSocial;
                        item.TaxId = rne.Rne_TaxId;
                        item.ChkPaisCdti = rne.Rne_ChkPaisCdti;
                        item.IdPais = rne.Rne_IdPais;
                        item.NumRelacion = rne.Rne_NumRelacion;
                        item.PorcentPart = rne.Rne_PorcentPart;
                        item.MontoInversion = rne.Rne_MontoInversion;
                        item.IdOperacion = rne.Rne_IdOperacion;


                        // Value throws when a column is null, so every listed Esp column must hold
                        // a value for each returned row.
                        item.IngPercDev = rne.Rne_EspIngPercDev.Value;
                        item.CostGastPagAde = rne.Rne_EspCostGastPagAde.Value;
                        item.AgregadosRli = rne.Rne_EspAgregadosRli.Value;
                        item.DeduccionesRli = rne.Rne_EspDeduccionesRli.Value;
                        item.GastAfectArt = rne.Rne_EspGastAfectArt.Value;
                        item.ImpPagDir = rne.Rne_EspImpPagDir.Value;
                        // The rate is not stored per row; it comes from Constantes each time the
                        // row is read.
                        item.TasaIdpc = Constantes.GetTasaSegunTipoRegimen();

                        data.Add(item);

                    }
                }

                return data;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Consultar Detalle Dividendos y Retiros
        /// </summary>
        /// <returns></returns>
        public static List<FExMarcaAsesoriaServDto> ObtenerMarcaAsesoriaServ(int? id)
        {
            // Reads trademark, advisory or services rows into the edit DTO used by
            // GuardarMarcaAsesoriaServ.
            try
            {
                var data = new List<FExMarcaAsesoriaServDto>();

                using (var unitOfWork = new UnitOfWork())
                {
                    // Same id rule as the other detail reads, restricted to trademark and advisory
                    // rows.
                    var lst =
                        unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                            p => (p.Rne_Id == id || !id.HasValue) && p.Rne_TipoRenta == (int) Constantes.TipoRenfe.MarcaAsesoriaServ);

                    if (!lst.Any())
                        return data;

                    var regimen =
                        unitOfWork.ShrT_Contribuyente.GetAll().Where(
                            p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                    foreach (var rne in lst)
                    {
                        var item = new FExMarcaAsesoriaServDto();

                        item.Id = rne.Rne_Id;
                        item.NomRazSocial = rne.Rne_NomRazSocial;
                        item.TaxId = rne.Rne_TaxId;
                        item.ChkPaisCdti = rne.Rne_ChkPaisCdti;
                        item.IdPais = rne.Rne_IdPais;
                        item.NumRelacion = rne.Rne_NumRelacion;
                        item.PorcentPart = rne.Rne_PorcentPart;
                        item.MontoInversion = rne.Rne_MontoInversion;
                        item.IdOperacion = rne.Rne_IdOperacion;


                        // Each listed Rma column must be non-null for every returned row, or Value
                        // throws.
                        item.FechaRenta = rne.Rne_RmaFechaRenta.Value;
                        item.IdMoneda = rne.Rne_RmaIdMoneda.Value;
                        item.TipoCambio = rne.Rne_RmaTipoCambio.Value;
                        item.MontoMonExtranjera = rne.Rne_RmaMontoMonExtranjera.Value;
                        item.GastosAsociados = rne.Rne_RmaGastosAsociados.Value;
                        item.TasaImpReten = rne.Rne_RmaTasaImpReten.Value;
                        // As with the permanent-establishment read, the rate is taken from
                        // Constantes and not from the row.
                        item.TasaIdpc = Constantes.GetTasaSegunTipoRegimen();

                        data.Add(item);

                    }
                }

                return data;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Eliminar
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static void EliminarRenfe(int id)
        {
            // Deletes one row by id, whichever income type it has.
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // The id is expected to exist; with no match the value passed to Delete is
                    // null.
                    var data =
                        unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                            p => p.Rne_Id == id).SingleOrDefault();

                    unitOfWork.ShrT_RentaExtranjera.Delete(data);
                    unitOfWork.Save();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Guardar / Actualizar
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static FExDivRetUtilidadesDto GuardarDivRetUtilidades(FExDivRetUtilidadesDto dto)
        {
            // Saves a dividend and withdrawal record: a nonzero Id updates that row, and Id 0
            // inserts a new one.
            try
            {
                // A serializable transaction wraps the read and write; if anything throws before
                // Commit the transaction ends uncommitted and the error goes to the catch.
                using (var unitOfWork = new UnitOfWork())
                using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    // A nonzero id must name an existing row, because the update writes straight
                    // into the result of SingleOrDefault.
                    if (dto.Id != 0)
                    {
                        var obj =
                            unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                                p => p.Rne_Id == dto.Id).SingleOrDefault();

                        // The update leaves Rne_TipoRenta unchanged, so a row keeps the type it
                        // was created with.
                        obj.Rne_NomRazSocial = dto.NomRazSocial;
                        obj.Rne_TaxId = dto.TaxId;
                        obj.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        obj.Rne_ChkAcreditaRB = dto.ChkAcreditaRB;
                        obj.Rne_IdPais = dto.IdPais;
                        obj.Rne_NumRelacion = dto.NumRelacion;
                        obj.Rne_PorcentPart = dto.PorcentPart;
                        obj.Rne_MontoInversion = dto.MontoInversion;
                        obj.Rne_IdOperacion = dto.IdOperacion;
                            
                        obj.Rne_DruFechaRenta = dto.FechaRenta;
                        obj.Rne_DruIdMoneda = dto.IdMoneda;
                        obj.Rne_DruTipoCambio = dto.TipoCambio;
                        obj.Rne_DruMontoMonExtranjera = dto.MontoMonExtranjera;
                        // MontoMonChileno, ImpRetencion and the limit fields are stored here but
                        // not returned by ObtenerDivRetUtilidades; the summary read uses them for
                        // income, remittance tax and the credit cap.
                        obj.Rne_DruMontoMonChileno = dto.MontoMonChileno;
                        obj.Rne_DruGastosAsociados = dto.GastosAsociados;
                        obj.Rne_DruTasaImpReten = dto.TasaImpReten;
                        obj.Rne_DruImpRetencion = dto.ImpRetencion;
                        obj.Rne_DruTasaImpCoor = dto.TasaImpCoor;
                        obj.Rne_DruImpNivEmp = dto.ImpNivEmp;
                        obj.Rne_DruImpPagSub = dto.ImpPagSub;
                        obj.Rne_DruImpPagAdi = dto.ImpPagAdi;
                        obj.Rne_DruLimite1 = dto.Limite1;
                        obj.Rne_DruLimite2_1 = dto.Limite2_1;
                        obj.Rne_DruLimite2_2 = dto.Limite2_2;
                            


                        
                        unitOfWork.Save();
                    }
                    else
                    {
                        var entity = new ShrT_RentaExtranjera();

                        entity.Rne_NomRazSocial = dto.NomRazSocial;
                        entity.Rne_TaxId = dto.TaxId;
                        entity.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        entity.Rne_ChkAcreditaRB = dto.ChkAcreditaRB;
                        entity.Rne_IdPais = dto.IdPais;
                        entity.Rne_NumRelacion = dto.NumRelacion;
                        entity.Rne_PorcentPart = dto.PorcentPart;
                        entity.Rne_MontoInversion = dto.MontoInversion;
                        entity.Rne_IdOperacion = dto.IdOperacion;

                        // The type is fixed on insert so the dividend-only reads and the summary
                        // branches pick this row up.
                        entity.Rne_TipoRenta = (int)Constantes.TipoRenfe.DivRetUtilidades;

                        entity.Rne_DruFechaRenta = dto.FechaRenta;
                        entity.Rne_DruIdMoneda = dto.IdMoneda;
                        entity.Rne_DruTipoCambio = dto.TipoCambio;
                        entity.Rne_DruMontoMonExtranjera = dto.MontoMonExtranjera;
                        entity.Rne_DruMontoMonChileno = dto.MontoMonChileno;
                        entity.Rne_DruGastosAsociados = dto.GastosAsociados;
                        entity.Rne_DruTasaImpReten = dto.TasaImpReten;
                        entity.Rne_DruImpRetencion = dto.ImpRetencion;
                        entity.Rne_DruTasaImpCoor = dto.TasaImpCoor;
                        entity.Rne_DruImpNivEmp = dto.ImpNivEmp;
                        entity.Rne_DruImpPagSub = dto.ImpPagSub;
                        entity.Rne_DruImpPagAdi = dto.ImpPagAdi;
                        entity.Rne_DruLimite1 = dto.Limite1;
                        entity.Rne_DruLimite2_1 = dto.Limite2_1;
                        entity.Rne_DruLimite2_2 = dto.Limite2_2;
                            


                        
                        unitOfWork.ShrT_RentaExtranjera.Add(entity);
                        unitOfWork.Save();

                        // The key is read only after Save and copied into the returned dto, so a
                        // later save of the same dto updates instead of inserting again.
                        dto.Id = entity.Rne_Id;
                    }

                    // Commit comes after Save; changes written by Save become permanent only here.
                    transaction.Commit();
                }

                    return dto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Saves a permanent-establishment record with the same Id 0 insert and nonzero update rule
        /// as the dividend save.
        /// </summary>
        public static FExEstPermanenteDto GuardarEstPermanente(FExEstPermanenteDto dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    // A nonzero id must match an existing row, or writing its fields fails.
                    if (dto.Id != 0)
                    {
                        var obj =
                            unitOfWork.ShrT_RentaExtranjera.GetAll().Where(
                                p => p.Rne_Id == dto.Id).SingleOrDefault();

                        // Unlike the dividend save, the creditable flag ChkAcreditaRB is not
                        // written on this path.
                        obj.Rne_NomRazSocial = dto.NomRazSocial;
                        obj.Rne_TaxId = dto.TaxId;
                        obj.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        obj.Rne_IdPais = dto.IdPais;
                        obj.Rne_NumRelacion = dto.NumRelacion;
                        obj.Rne_PorcentPart = dto.PorcentPart;
                        obj.Rne_MontoInversion = dto.MontoInversion;
                        obj.Rne_IdOperacion = dto.IdOperacion;

                        obj.Rne_EspIngPercDev = dto.IngPercDev;
                        obj.Rne_EspCostGastPagAde = dto.CostGastPagAde;
                        obj.Rne_EspAgregadosRli = dto.AgregadosRli;
                        obj.Rne_EspDeduccionesRli = dto.DeduccionesRli;
                        // RliEstPerm is the value the summary read splits into foreign income and
                        // loss; it is not returned by ObtenerEstPermanente.
                        obj.Rne_EspRliEstPerm = dto.RliEstPerm;
                        obj.Rne_EspGastAfectArt = dto.GastAfectArt;
                        obj.Rne_EspImpPagDir = dto.ImpPagDir;
                        // The factor stored here is the second operand of the summary's
                        // permanent-establishment credit cap.
                        obj.Rne_EspFactorIdpcRliEp = dto.FactorIdpcRliEp;

                        unitOfWork.Save();

                    }
                    else
                    {
                        var entity = new ShrT_RentaExtranjera();

                        entity.Rne_NomRazSocial = dto.NomRazSocial;
                        entity.Rne_TaxId = dto.TaxId;
                        entity.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        entity.Rne_IdPais = dto.IdPais;
                        entity.Rne_NumRelacion = dto.NumRelacion;
                        entity.Rne_PorcentPart = dto.PorcentPart;
                        entity.Rne_MontoInversion = dto.MontoInversion;
                        entity.Rne_IdOperacion = dto.IdOperacion;


                        // Fixing the type on insert makes the row visible to ObtenerEstPermanente
                        // and the permanent-establishment branch of the summary.
                        entity.Rne_TipoRenta = (int) Constantes.TipoRenfe.EstPermanente;

                        entity.Rne_EspIngPercDev = dto.IngPercDev;
                        entity.Rne_EspCostGastPagAde = dto.CostGastPagAde;
                        entity.Rne_EspAgregadosRli = dto.AgregadosRli;
                        entity.Rne_EspDeduccionesRli = dto.DeduccionesRli;
                        entity.Rne_EspRliEstPerm = dto.RliEstPerm;
                        entity.Rne_EspGastAfectArt = dto.GastAfectArt;
                        entity.Rne_EspImpPagDir = dto.ImpPagDir;
                        entity.Rne_EspFactorIdpcRliEp = dto.FactorIdpcRliEp;

                        unitOfWork.ShrT_RentaExtranjera.Add(entity);
                        unitOfWork.Save();

                        // Returns the new key to the caller through the same dto.
                        dto.Id = entity.Rne_Id;
                    }

                    transaction.Commit();
                }

                return dto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }


        /// <summary>
        /// Saves a trademark, advisory or services record, again inserting on Id 0 and updating
        /// otherwise.
        /// </summary>
        public static FExMarcaAsesoriaServDto GuardarMarcaAsesoriaServ(FExMarcaAsesoriaServDto dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    if (dto.Id != 0)
                    {
                        // A nonzero id must match an existing row for the assignments below to
                        // succeed.
                        var obj = unitOfWork.ShrT_RentaExtranjera.GetAll().Where(p => p.Rne_Id == dto.Id).SingleOrDefault();

                        obj.Rne_NomRazSocial = dto.NomRazSocial;
                        obj.Rne_TaxId = dto.TaxId;
                        obj.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        obj.Rne_IdPais = dto.IdPais;
                        obj.Rne_NumRelacion = dto.NumRelacion;
                        obj.Rne_PorcentPart = dto.PorcentPart;
                        obj.Rne_MontoInversion = dto.MontoInversion;
                        obj.Rne_IdOperacion = dto.IdOperacion;

                        obj.Rne_RmaFechaRenta = dto.FechaRenta;
                        obj.Rne_RmaIdMoneda = dto.IdMoneda;
                        obj.Rne_RmaTipoCambio = dto.TipoCambio;
                        obj.Rne_RmaMontoMonExtranjera = dto.MontoMonExtranjera;
                        // MontoMonChileno becomes RtasExterior in the summary read, and ImpPagRet
                        // becomes its remittance tax.
                        obj.Rne_RmaMontoMonChileno = dto.MontoMonChileno;
                        obj.Rne_RmaGastosAsociados = dto.GastosAsociados;
                        obj.Rne_RmaTasaImpReten = dto.TasaImpReten;
                        obj.Rne_RmaImpPagRet = dto.ImpPagRet;
                        // The DTO field FactorIdpcMarAse is stored in the Rne_RmaFactorIdpcUso
                        // column, the second operand of this type's credit cap.
                        obj.Rne_RmaFactorIdpcUso = dto.FactorIdpcMarAse;


                        unitOfWork.Save();
                    }
                    else
                    {
                        var entity = new ShrT_RentaExtranjera();

                        entity.Rne_NomRazSocial = dto.NomRazSocial;
                        entity.Rne_TaxId = dto.TaxId;
                        entity.Rne_ChkPaisCdti = dto.ChkPaisCdti;
                        entity.Rne_IdPais = dto.IdPais;
                        entity.Rne_NumRelacion = dto.NumRelacion;
                        entity.Rne_PorcentPart = dto.PorcentPart;
                        entity.Rne_MontoInversion = dto.MontoInversion;
                        entity.Rne_IdOperacion = dto.IdOperacion;

                        // Setting the type on insert ties the row to the Rma reads and summary
                        // branch.
                        entity.Rne_TipoRenta = (int)Constantes.TipoRenfe.MarcaAsesoriaServ;
                        entity.Rne_RmaFechaRenta = dto.FechaRenta;
                        entity.Rne_RmaIdMoneda = dto.IdMoneda;
                        entity.Rne_RmaTipoCambio = dto.TipoCambio;
                        entity.Rne_RmaMontoMonExtranjera = dto.MontoMonExtranjera;
                        entity.Rne_RmaMontoMonChileno = dto.MontoMonChileno;
                        entity.Rne_RmaGastosAsociados = dto.GastosAsociados;
                        entity.Rne_RmaTasaImpReten = dto.TasaImpReten;
                        entity.Rne_RmaImpPagRet = dto.ImpPagRet;
                        entity.Rne_RmaFactorIdpcUso = dto.FactorIdpcMarAse;

                        unitOfWork.ShrT_RentaExtranjera.Add(entity);
                        unitOfWork.Save();


                        // New key returned so the caller can update this record on a later save.
                        dto.Id = entity.Rne_Id;
                    }

                    transaction.Commit();

                }

                return dto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        /// <summary>
        /// Writes computed credit totals into the contributor's structure nodes, choosing which
        /// nodes by tax regime, all under one serializable transaction.
        /// </summary>
        public static void ActualizaMontoArbolRENFE(FExCalculoRenfeDto calcDto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                using (var transaction = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                {
                    // Node ids stay 0 unless the regime branch below resolves them.
                    int nodoCredIDPCRetirosDividendos = 0;
                    int nodoCredIgcIaRetDiv = 0;
                    int nodoCredIDPCPermanentesPasivas = 0;
                    int nodoCredIDPCMarcasAsesorias = 0;

                    // The current contributor must exist; a null result makes the regime check
                    // throw into the catch.
                    var regimen =
                        unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).
                            SingleOrDefault();

                    // Only contributors whose regime matches the listed values get the four credit
                    // nodes updated.
                    if (regimen.Cnt_Regimen.In(new[] { "14 A", "14 G" }))
                    {
                        nodoCredIDPCRetirosDividendos = Constantes.GetNodo(regimen.Cnt_Regimen, "CredIDPCRetirosDividendos");
                        nodoCredIgcIaRetDiv = Constantes.GetNodo(regimen.Cnt_Regimen, "CredIgcIaRetDiv");
                        nodoCredIDPCPermanentesPasivas = Constantes.GetNodo(regimen.Cnt_Regimen, "CredIDPCPermanentesPasivas");
                        nodoCredIDPCMarcasAsesorias = Constantes.GetNodo(regimen.Cnt_Regimen, "CredIDPCMarcasAsesorias");

                        // The two dividend nodes are required: there is no null check, so a
                        // missing node makes the assignment throw and the transaction is not
                        // committed.
                        var objRDDDivEx = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente
                            && p.Est_Id == nodoCredIDPCRetirosDividendos).SingleOrDefault();

                        objRDDDivEx.Eco_MonTotAcum = calcDto.CredIdpcRetDivEx_Tot;

                        // Each Save writes one node, but all of them become permanent together at
                        // the Commit below.
                        unitOfWork.Save();

                        var objIGCDivEx = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente
                            && p.Est_Id == nodoCredIgcIaRetDiv).SingleOrDefault();

                        objIGCDivEx.Eco_MonTotAcum = calcDto.CredIgcIaRetDivEx_Tot;

                        unitOfWork.Save();

                        var objEP = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente
                    && p.Est_Id == nodoCredIDPCPermanentesPasivas).SingleOrDefault();

                        // The permanent-establishment node is optional; when absent the step is
                        // skipped without error.
                        if (objEP != null)
                        {
                            objEP.Eco_MonTotAcum = calcDto.CredIdpcEstPerm_Tot;
                            unitOfWork.Save();
                        }

                        var objMA = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente
                    && p.Est_Id == nodoCredIDPCMarcasAsesorias).SingleOrDefault();

                        // The trademark and advisory node is also optional and skipped when
                        // absent.
                        if (objMA != null)
                        {
                            objMA.Eco_MonTotAcum = calcDto.CredIdpcAseMar_Tot;
                            unitOfWork.Save();
                        }
                    }

                    // This second check reads VarGlobal.TipoRegimenContribuyente, not the stored
                    // regime, and is independent of the first branch.
                    if (VarGlobal.TipoRegimenContribuyente.In(new[] { "14 D3", "14 D8" }))
                    {
                        // The total IPE credit goes to the RLI node identified by the given key,
                        // through a helper that does not use this unit of work.
                        FuncionesDB.ActualizarNodoRLI(calcDto.TotCredIpe_Tot, "CreditoTotalDisponiblePorIPE");
                    }

                    // Commit makes the node updates saved above permanent together.
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

    }
}
