/*
 * Stores monthly adjustment factors and builds single-period factors from IPC indicators.
 * GuardarFactor inserts or updates factor rows and saves the taxpayer's activity start and end
 * months. When asked, it also multiplies historical amounts held in several tables by the factor
 * for their month, then re-splits partner allocations so they add up to the new totals, all inside
 * one serializable transaction. GuardarFactorAnterior replaces the stored factors up to a year
 * threshold. The Obtener methods either read stored rows or, for month 0 of type 1, compute one
 * factor as a ratio of two IPC values, floored at 1.000 and rounded to three decimals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using static CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Static data access for factor rows. Each method opens and disposes its own UnitOfWork, so
    /// calls share no context. The only common inputs are VarGlobal.IdContribuyente and
    /// VarGlobal.DonacionesPlus, which are read inside the methods. Every method sends exceptions
    /// to the "DAL" policy and rethrows them as SelnoRixException.
    /// </summary>
    public class FactorDal
    {
        /// <summary>
        /// Upserts the given factors and returns the same list instance with the new Ids filled in.
        /// When recalculoReajuste is true and the first element has Tipo 1, it recomputes the
        /// updated amounts of dependent records using the type 1 factors just saved. The list needs
        /// at least one element, because list[0].Tipo is read after the upsert loop. excesoAnterior
        /// only affects the carried-forward tax loss.
        /// </summary>
        public static List<FactorDto> GuardarFactor(List<FactorDto> list, int mesIni, int mesTer, decimal? excesoAnterior,
            bool recalculoReajuste)
        {
            // Multiplier for the carried-forward loss; it defaults to 1 so the loss is copied
            // unchanged when no factor is passed. Example: Pta_Monto 1000 with excesoAnterior 1.05
            // gives 1050.
            var factorRet = 1m;
            if (excesoAnterior != null)
                factorRet = (decimal) excesoAnterior;

            try
            {
                using (var suow = new UnitOfWork())
                {
                    // Every Save below writes inside this serializable transaction, so later
                    // queries in the same method see the factors and amounts written earlier. None
                    // of it becomes permanent until the Commit at the end. If an exception escapes
                    // first, disposing the transaction without a commit rolls everything back.
                    using (var dbContextTransaction = suow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // Id 0 marks a new factor. A non-zero Id updates the existing row, and
                        // only its Valor changes; year, month and type stay as stored.
                        foreach (var dto in list)
                            if (dto.Id != 0)
                            {
                                var entFactor = suow.ShrT_Factor.GetAll().Where(p => p.Fct_Id == dto.Id)
                                    .SingleOrDefault();
                                entFactor.Fct_Valor = dto.Valor;
                                suow.Save();
                            }
                            else
                            {
                                // Save is called before Fct_Id is read so the database-generated
                                // key is available to copy back into the DTO, which is how the
                                // caller learns the new Ids.
                                var ent = new ShrT_Factor();
                                ent.Fct_Anio = dto.Anio;
                                ent.Fct_Mes = dto.Mes;
                                ent.Fct_Valor = dto.Valor;
                                ent.Fct_Tipo = dto.Tipo;
                                suow.ShrT_Factor.Add(ent);
                                suow.Save();
                                dto.Id = ent.Fct_Id;
                            }

                        // Reloads the current taxpayer to store the activity months. Its regime is
                        // captured here because the carried-forward loss node is found from it
                        // further down.
                        var objContrib = suow.ShrT_Contribuyente.GetAll()
                            .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                        var regimen = objContrib.Cnt_Regimen;
                        objContrib.Cnt_MesInicioActividad = mesIni;
                        objContrib.Cnt_MesTerminoActividad = mesTer;
                        suow.Save();

                        // Only Tipo of the first element decides whether the recalculation runs.
                        // Every lookup below asks for factors with Fct_Tipo 1, whatever types the
                        // list held.
                        if (list[0].Tipo == 1 && recalculoReajuste)
                        {
                            var tipFactRptaEstIpc = 1;
                            // Selects this taxpayer's structure nodes that have item values and
                            // whose template has Pla_ReajusteIpc set. Each of these nodes holds
                            // rows of date, historical amount and updated amount.
                            var nodosIpc = suow.ShrT_EstructuraContrib.GetAll().Where(
                                p => p.Cnt_Id == VarGlobal.IdContribuyente && p.ShrT_ItemValor.Any()
                                                                           && p.ShrT_Estructura.ShrT_Plantilla != null
                                                                           &&
                                                                           p.ShrT_Estructura.ShrT_Plantilla
                                                                               .Pla_ReajusteIpc);

                            foreach (var nodo in nodosIpc)
                            {
                                // Finds the three template items by role. The date item is the one
                                // with a compute item of parameter order 1, the historical amount
                                // has order 2, and the updated amount is the principal item with
                                // compute type 1. If several items match one role, the last one in
                                // iteration order wins.
                                ShrT_ItemPlantilla entMontoHistorico = null,
                                    entMontoActualizado = null,
                                    entFecha = null;
                                foreach (var ipla in nodo.ShrT_Estructura.ShrT_Plantilla.ShrT_ItemPlantilla)
                                {
                                    var fechaIpcOrden = 1;
                                    if (ipla.ShrT_ComputoItem.Where(p => p.Cpi_OrdenParametro == fechaIpcOrden).Any())
                                        entFecha = ipla;
                                    var montoHistoricoOrden = 2;
                                    if (ipla.ShrT_ComputoItem.Where(p => p.Cpi_OrdenParametro == montoHistoricoOrden)
                                        .Any())
                                        entMontoHistorico = ipla;
                                    if (ipla.Ipn_ItemPrincipal && ipla.Ipn_TipoComputo == tipFactRptaEstIpc)
                                        entMontoActualizado = ipla;
                                }

                                // Each distinct Itv_Fila is one record of the node. col sums the
                                // updated amounts of the records processed and becomes the node
                                // total.
                                var filas = nodo.ShrT_ItemValor.Select(p => p.Itv_Fila).Distinct();
                                long col = 0;
                                // The role check sits inside the loop. If any role item is
                                // missing, every row is skipped, col stays 0 and the node total is
                                // set to null below.
                                foreach (var fila in filas.OrderBy(p => p.Value))
                                    if (entMontoHistorico != null && entMontoActualizado != null && entFecha != null)
                                    {
                                        var entItemValorHistorico = nodo.ShrT_ItemValor.Where(p =>
                                                p.Ipn_Id == entMontoHistorico.Ipn_Id && p.Itv_Fila == fila)
                                            .SingleOrDefault();
                                        var entItemValorFecha = nodo.ShrT_ItemValor.Where(p =>
                                                p.Ipn_Id == entFecha.Ipn_Id && p.Itv_Fila == fila)
                                            .SingleOrDefault();
                                        // Rows without a historical value are skipped and add
                                        // nothing to col.
                                        if (entItemValorHistorico == null)
                                            continue;
                                        // Item values are stored as strings, so the historical
                                        // amount is parsed as a long and the date as a DateTime
                                        // with its time part dropped.
                                        var mHist = Convert.ToInt64(entItemValorHistorico.Itv_Valor);
                                        var fecha = Convert.ToDateTime(entItemValorFecha.Itv_Valor).Date;
                                        var tipFact = 1;
                                        // The factor is the type 1 row whose month and year match
                                        // the record's date.
                                        var entFactor = suow.ShrT_Factor.GetAll()
                                            .Where(p => p.Fct_Tipo == tipFact && p.Fct_Mes == fecha.Month &&
                                                        p.Fct_Anio == fecha.Year).SingleOrDefault();
                                        // Math.Round on a decimal with no mode rounds halves to
                                        // even. Example: 1000 × 1.0345 = 1034.5 gives 1034, while
                                        // 1000 × 1.0355 = 1035.5 gives 1036.
                                        var mActualizado = Math.Round(Convert.ToDecimal(mHist) *
                                                                      Convert.ToDecimal(entFactor.Fct_Valor));
                                        var entItemValorMontoActu = nodo.ShrT_ItemValor.Where(p =>
                                                p.Ipn_Id == entMontoActualizado.Ipn_Id && p.Itv_Fila == fila)
                                            .SingleOrDefault();
                                        // Writes the rounded amount back into the updated-amount
                                        // cell of the same row as an integer string.
                                        entItemValorMontoActu.Itv_Valor = ((long) mActualizado).ToString();
                                        suow.Save();

                                        // For templates flagged as assignable to partners, the
                                        // partner imputations linked to this node and row are
                                        // re-split from the new amount.
                                        if (nodo.ShrT_Estructura.ShrT_Plantilla.Pla_AsignableSocio)
                                        {
                                            var imsS = suow.ShrT_ImputacionSocio.GetAll().Where(p =>
                                                p.ShrT_ItemValor != null &&
                                                p.ShrT_ItemValor.Eco_Id == nodo.Eco_Id &&
                                                p.ShrT_ItemValor.Itv_Fila == fila);
                                            if (imsS.Any())
                                            {
                                                foreach (var itSocio in imsS)
                                                {
                                                    // Each partner gets Ims_PorcentAsignado / 100 of the
                                                    // integer amount, and Convert.ToInt64 rounds halves
                                                    // to even. Example: 1001 split 50/50 gives 500.5
                                                    // each, which becomes 500 and 500, a total of 1000.
                                                    var mActualizado1 = (decimal) (long) mActualizado;
                                                    var v = itSocio.Ims_PorcentAsignado / 100;
                                                    itSocio.Ims_Monto = Convert.ToInt64(mActualizado1 * v);
                                                    suow.Save();
                                                }

                                                // The rounding gap is pushed onto a single partner
                                                // so the shares add up exactly to the updated
                                                // amount. A positive gap goes to the smallest share,
                                                // and the break stops after that one partner. In the
                                                // example above, dif is 1 and one share becomes 501.
                                                var totalAsignado = imsS.Sum(p => p.Ims_Monto);
                                                var dif = (long) mActualizado - totalAsignado;
                                                if (dif > 0)
                                                    foreach (var itSocio in imsS.OrderBy(p => p.Ims_Monto))
                                                    {
                                                        itSocio.Ims_Monto += Math.Abs(dif);
                                                        suow.Save();
                                                        break;
                                                    }

                                                // A negative gap is taken from the largest share,
                                                // again from one partner only. A gap of 0 leaves
                                                // every share as rounded.
                                                if (dif < 0)
                                                    foreach (var itSocio in imsS.OrderByDescending(p => p.Ims_Monto))
                                                    {
                                                        itSocio.Ims_Monto -= Math.Abs(dif);
                                                        suow.Save();
                                                        break;
                                                    }
                                            }
                                        }

                                        // Only rows that reached this point, meaning they had a
                                        // historical value, add to the node total.
                                        col += (long) mActualizado;
                                    }

                                // Reloads the node by Eco_Id and stores the total. A sum of 0 is
                                // stored as null rather than 0.
                                var nodoModif = suow.ShrT_EstructuraContrib.GetAll()
                                    .Where(p => p.Eco_Id == nodo.Eco_Id).SingleOrDefault();
                                if (col == 0)
                                    nodoModif.Eco_MonTotAcum = null;
                                else
                                    nodoModif.Eco_MonTotAcum = col;

                                suow.Save();
                            }

                            // The template id 13 is used as given to select this taxpayer's nodes
                            // that have provisioned expenses.
                            var planAgpProvModal = 13;
                            var nodosProv = suow.ShrT_EstructuraContrib.GetAll().Where(
                                p => p.Cnt_Id == VarGlobal.IdContribuyente && p.ShrT_GastoProvisionado.Any()
                                                                           &&
                                                                           p.ShrT_Estructura.ShrT_Plantilla.Pla_Id ==
                                                                           planAgpProvModal);
                            foreach (var nodo in nodosProv)
                            {
                                // Each provisioned expense gets its paid amount multiplied by the
                                // factor for its payment month. Its partner imputations are then
                                // re-split with the same gap correction as above.
                                var infoGprovs = nodo.ShrT_GastoProvisionado;
                                long totalProv = 0;
                                foreach (var item in infoGprovs)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Gpr_FechaPago.Month &&
                                            p.Fct_Anio == item.Gpr_FechaPago.Year)
                                        .SingleOrDefault();
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Gpr_MontoPagado) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Gpr_MontoPagadoAct = (long) mActualizado;
                                    suow.Save();

                                    // These imputations come straight from the expense's own
                                    // collection, with no Any check. With no partners, the sum is
                                    // 0 and dif is positive, but the ordered loop has nothing to
                                    // adjust.
                                    var imsS = item.ShrT_ImputacionSocio;
                                    foreach (var itSocio in imsS)
                                    {
                                        var mActualizado1 = (decimal) (long) mActualizado;
                                        var v = itSocio.Ims_PorcentAsignado / 100;
                                        itSocio.Ims_Monto = Convert.ToInt64(mActualizado1 * v);
                                        suow.Save();
                                    }

                                    var totalAsignado = imsS.Sum(p => p.Ims_Monto);
                                    var dif = (long) mActualizado - totalAsignado;
                                    if (dif > 0)
                                        foreach (var itSocio in imsS.OrderBy(p => p.Ims_Monto))
                                        {
                                            itSocio.Ims_Monto += Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }

                                    if (dif < 0)
                                        foreach (var itSocio in imsS.OrderByDescending(p => p.Ims_Monto))
                                        {
                                            itSocio.Ims_Monto -= Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }

                                    // The node total accumulates the adjusted amounts of the
                                    // expenses processed so far, so after the loop it holds their
                                    // sum. A value of 0 is stored as null.
                                    totalProv += (long) mActualizado;
                                    // The node total is rewritten after every expense, so the
                                    // value left after the last expense is the full sum.
                                    var nodoModif = suow.ShrT_EstructuraContrib.GetAll()
                                        .Where(p => p.Eco_Id == nodo.Eco_Id).SingleOrDefault();
                                    if (totalProv == 0)
                                        nodoModif.Eco_MonTotAcum = null;
                                    else
                                        nodoModif.Eco_MonTotAcum = totalProv;

                                    suow.Save();
                                }
                            }

                            // Provisioned expenses of this taxpayer that are marked not affected
                            // only get their updated paid amount. They have no partner split.
                            var itemGastosNoAfectos = suow.ShrT_GastoProvNoAfectoDetalle.GetAll().Where(p =>
                                p.Cnt_Id == VarGlobal.IdContribuyente);
                            if (itemGastosNoAfectos.Any())
                                foreach (var item in itemGastosNoAfectos)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Gnd_FechaPago.Month &&
                                            p.Fct_Anio == item.Gnd_FechaPago.Year)
                                        .SingleOrDefault();
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Gnd_MontoPagado) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Gnd_MontoPagadoAct = (long) mActualizado;
                                    suow.Save();
                                }

                            // Withdrawal distributions are updated from the factor for their date.
                            // The query takes every row GetAll returns, with no taxpayer filter of
                            // its own.
                            var itemRetiros = suow.ShrT_DistribucionRetiro.GetAll();
                            if (itemRetiros.Any())
                                foreach (var item in itemRetiros)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Dtr_Fecha.Month &&
                                            p.Fct_Anio == item.Dtr_Fecha.Year)
                                        .SingleOrDefault();
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Dtr_MontoHistorico) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dtr_MontoActualizado = (long) mActualizado;
                                    suow.Save();
                                }

                            // For a dividend, the global amount and each shareholder amount are
                            // multiplied by the same factor separately. Shareholder totals are
                            // then forced to match the global result. Example: with factor 1.5,
                            // global 1000 gives 1500, and shares 333, 333, 334 give 500, 500, 501,
                            // a total of 1501. dif is -1, so the largest share drops to 500.
                            var itemDividendos = suow.ShrT_DividendoGeneral.GetAll();
                            if (itemDividendos.Any())
                                foreach (var item in itemDividendos)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Dvg_Fecha.Month &&
                                            p.Fct_Anio == item.Dvg_Fecha.Year)
                                        .SingleOrDefault();
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Dvg_MontoGlbHist) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dvg_MontoAct = (long) mActualizado;
                                    suow.Save();

                                    var divSoc = item.ShrT_DividendoAccionista;
                                    foreach (var dvs in divSoc)
                                    {
                                        var mActualizado1 =
                                            Math.Round(Convert.ToDecimal(dvs.Dva_MontoHist) *
                                                       Convert.ToDecimal(entFactor.Fct_Valor));
                                        dvs.Dva_MontoAct = (long) mActualizado1;
                                        suow.Save();
                                    }

                                    // Sums the rounded shareholder amounts to find the gap against
                                    // the rounded global amount.
                                    var totalAsignado = divSoc.Sum(p => p.Dva_MontoAct);
                                    var dif = (long) mActualizado - totalAsignado;
                                    if (dif > 0)
                                        foreach (var itSocio in divSoc.OrderBy(p => p.Dva_MontoAct))
                                        {
                                            itSocio.Dva_MontoAct += Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }

                                    if (dif < 0)
                                        foreach (var itSocio in divSoc.OrderByDescending(p => p.Dva_MontoAct))
                                        {
                                            itSocio.Dva_MontoAct -= Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }
                                }

                            // The carried-forward loss uses factorRet, not a monthly factor.
                            // decimal.Round with no digits rounds to an integer with halves to
                            // even.
                            var objPerdidaArr = suow.ShrT_PerdidaTribArr.GetAll()
                                .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                            if (objPerdidaArr != null)
                            {
                                var mActualizado = decimal.Round(Convert.ToDecimal(objPerdidaArr.Pta_Monto) * factorRet);
                                objPerdidaArr.Pta_MontoActualizado = (long) mActualizado;
                                suow.Save();

                                var nodoPerdidaTribArrastre = 0;
                                // The loss node is found by regime and name through
                                // Constantes.GetNodo. If no node exists, only the loss row itself
                                // is updated.
                                nodoPerdidaTribArrastre = Constantes.GetNodo(regimen, "PerdidaTribArrastre");
                                var itemArrastre = suow.ShrT_EstructuraContrib.GetAll()
                                    .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente &&
                                                p.Est_Id == nodoPerdidaTribArrastre).SingleOrDefault();
                                if (itemArrastre != null)
                                    itemArrastre.Eco_MonTotAcum = (long) mActualizado;

                                suow.Save();
                            }

                            // DonacionesPlus picks one of two donation treatments, and only one of
                            // them runs. This branch updates each component of the donation detail
                            // separately and re-splits partner shares.
                            if (!VarGlobal.DonacionesPlus)
                            {
                                var itemDonacionDetalle = suow.ShrT_DonacionDetalle.GetAll();
                                foreach (var item in itemDonacionDetalle)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Dnd_Fecha.Month &&
                                            p.Fct_Anio == item.Dnd_Fecha.Year)
                                        .SingleOrDefault();
                                    // The accepted, affected and not-affected parts are each
                                    // multiplied by the detail's month factor and rounded on their
                                    // own. The updated total is the sum of these rounded parts,
                                    // not a rounded product of the historical total.
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Dnd_GastoAceptado) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dnd_GastoAceptadoAct = (long) mActualizado;
                                    suow.Save();

                                    var mActualizado1 = Math.Round(Convert.ToDecimal(item.Dnd_GastoAfecto) *
                                                                   Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dnd_GastoAfectoAct = (long) mActualizado1;
                                    suow.Save();

                                    var mActualizado2 = Math.Round(Convert.ToDecimal(item.Dnd_GastoNoAfecto) *
                                                                   Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dnd_GastoNoAfectoAct = (long) mActualizado2;
                                    suow.Save();

                                    item.Dnd_TotalDonacionAct = item.Dnd_GastoAceptadoAct + item.Dnd_GastoAfectoAct +
                                                                item.Dnd_GastoNoAfectoAct;
                                    suow.Save();

                                    // Partner shares here are based only on the updated affected
                                    // part (mActualizado1). A null percentage counts as 0 through
                                    // GetValueOrDefault, so that partner gets 0 and the gap
                                    // correction may then move the remainder onto them.
                                    var imsS = item.ShrT_ImputacionSocio;
                                    foreach (var itSocio in imsS)
                                    {
                                        var mActualizado3 = mActualizado1;
                                        itSocio.Ims_Monto =
                                            (long) Math.Round(mActualizado3 *
                                                              (itSocio.Ims_PorcentAsignado.GetValueOrDefault() / 100));
                                        suow.Save();
                                    }

                                    var totalAsignado = imsS.Sum(p => p.Ims_Monto);
                                    // The gap is measured against the affected part only, matching
                                    // the base used for the shares just above.
                                    var dif = (long) mActualizado1 - totalAsignado;
                                    if (dif > 0)
                                        foreach (var itSocio in imsS.OrderBy(p => p.Ims_Monto))
                                        {
                                            itSocio.Ims_Monto += Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }

                                    if (dif < 0)
                                        foreach (var itSocio in imsS.OrderByDescending(p => p.Ims_Monto))
                                        {
                                            itSocio.Ims_Monto -= Math.Abs(dif);
                                            suow.Save();
                                            break;
                                        }
                                }

                                // Groups every donation detail by its donation id so each
                                // donation's totals can be rebuilt from its details.
                                var grupodonaciones = suow.ShrT_DonacionDetalle.GetAll().GroupBy(p => p.Dnn_Id)
                                    .Select(group => new {IdDnn = group.Key, Items = group.ToList()});
                                foreach (var dnd in grupodonaciones)
                                {
                                    var donacion = suow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == dnd.IdDnn)
                                        .SingleOrDefault();
                                    // The historical and updated totals of the donation are
                                    // recomputed from its details. ?? 0 lets details with empty
                                    // component values count as zero.
                                    donacion.Dnn_TotalDonacion = dnd.Items.Sum(p => p.Dnd_TotalDonacion);
                                    donacion.Dnn_TotalDonacionAct = dnd.Items.Sum(p => p.Dnd_TotalDonacionAct);
                                    donacion.Dnn_GastoAceptado = dnd.Items.Sum(p => p.Dnd_GastoAceptado ?? 0);
                                    donacion.Dnn_GastoAceptadoAct = dnd.Items.Sum(p => p.Dnd_GastoAceptadoAct ?? 0);
                                    donacion.Dnn_GastoAfecto = dnd.Items.Sum(p => p.Dnd_GastoAfecto ?? 0);
                                    donacion.Dnn_GastoAfectoAct = dnd.Items.Sum(p => p.Dnd_GastoAfectoAct ?? 0);
                                    donacion.Dnn_GastoNoAfecto = dnd.Items.Sum(p => p.Dnd_GastoNoAfecto ?? 0);
                                    donacion.Dnn_GastoNoAfectoAct = dnd.Items.Sum(p => p.Dnd_GastoNoAfectoAct ?? 0);
                                    suow.Save();

                                    List<ShrT_DonacionEstructura> itdones = null;
                                    // The taxpayer's regime picks the structure type, and only the
                                    // donation's structure links of that type are updated.
                                    var contribDonacion = suow.ShrT_Contribuyente.GetAll()
                                        .Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                                    itdones = donacion.ShrT_DonacionEstructura
                                        .Where(p => p.ShrT_Estructura.Tie_Id ==
                                                    Constantes.GetTipoEstructura(contribDonacion.Cnt_Regimen))
                                        .ToList();
                                    foreach (var itemDon in itdones)
                                    {
                                        // Group type 1 receives the updated total, 2 the updated
                                        // accepted part and 3 the updated affected part. Any other
                                        // group type is left as it is. Each structure is expected
                                        // to have a single taxpayer node.
                                        if (itemDon.Dne_TipoGrupoDonacion == 1)
                                        {
                                            var itEstructura = itemDon.ShrT_Estructura.ShrT_EstructuraContrib
                                                .SingleOrDefault();
                                            itEstructura.Eco_MonTotAcum = dnd.Items.Sum(p => p.Dnd_TotalDonacionAct);
                                            suow.Save();
                                        }

                                        if (itemDon.Dne_TipoGrupoDonacion == 2)
                                        {
                                            var itEstructura = itemDon.ShrT_Estructura.ShrT_EstructuraContrib
                                                .SingleOrDefault();
                                            itEstructura.Eco_MonTotAcum = dnd.Items.Sum(p => p.Dnd_GastoAceptadoAct);
                                            suow.Save();
                                        }

                                        if (itemDon.Dne_TipoGrupoDonacion == 3)
                                        {
                                            var itEstructura = itemDon.ShrT_Estructura.ShrT_EstructuraContrib
                                                .SingleOrDefault();
                                            itEstructura.Eco_MonTotAcum = dnd.Items.Sum(p => p.Dnd_GastoAfectoAct);
                                            suow.Save();
                                        }
                                    }
                                }
                            }

                            // In this branch only the total of each detail is updated. Donations
                            // become non-assignable, their partner imputations are removed, and
                            // the donation structure nodes are cleared.
                            if (VarGlobal.DonacionesPlus)
                            {
                                var itemDonacionDetalle = suow.ShrT_DonacionDetalle.GetAll();
                                foreach (var item in itemDonacionDetalle)
                                {
                                    var tipFact = 1;
                                    var entFactor = suow.ShrT_Factor.GetAll().Where(p =>
                                            p.Fct_Tipo == tipFact && p.Fct_Mes == item.Dnd_Fecha.Month &&
                                            p.Fct_Anio == item.Dnd_Fecha.Year)
                                        .SingleOrDefault();
                                    // The updated total is the historical total multiplied by the
                                    // factor for the detail's month, rounded halves to even.
                                    var mActualizado = Math.Round(Convert.ToDecimal(item.Dnd_TotalDonacion) *
                                                                  Convert.ToDecimal(entFactor.Fct_Valor));
                                    item.Dnd_TotalDonacionAct = (long) mActualizado;
                                    suow.Save();
                                }

                                // Only the updated total of each donation is rebuilt here. The
                                // component totals are left untouched.
                                var grupodonaciones = suow.ShrT_DonacionDetalle.GetAll().GroupBy(p => p.Dnn_Id)
                                    .Select(group => new {IdDnn = group.Key, Items = group.ToList()});
                                foreach (var dnd in grupodonaciones)
                                {
                                    var donacion = suow.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == dnd.IdDnn)
                                        .SingleOrDefault();
                                    donacion.Dnn_TotalDonacionAct = dnd.Items.Sum(p => p.Dnd_TotalDonacionAct);
                                    suow.Save();
                                }

                                var donaciones = suow.ShrT_Donacion.GetAll();
                                foreach (var item in donaciones)
                                {
                                    // Marks every donation as not assignable to partners, which
                                    // matches the removal of their partner imputations just below.
                                    item.Dnd_Asignable = false;
                                    suow.Save();
                                }

                                // Selects every partner imputation that is linked to a donation
                                // detail (Dnd_Id set), with no taxpayer filter in the query.
                                // DeleteRange removes them all in one call.
                                var imsDons = suow.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnd_Id != null);
                                if (imsDons.Any())
                                {
                                    suow.ShrT_ImputacionSocio.DeleteRange(imsDons);
                                    suow.Save();
                                }

                                // The condition !(!A && !B) is A || B. It keeps nodes of structure
                                // types 2, 4 or 5 whose parent is among the nodes named
                                // Donaciones, DonacionesArt21 or DonacionesRebajaAceptGto. Their
                                // totals are then set to null.
                                var nodosDones = suow.ShrT_EstructuraContrib.GetAll().Where(p =>
                                    p.ShrT_Estructura.Tie_Id.In(new[] {2, 4, 5})
                                    && (!(!p.ShrT_Estructura.Est_Parent.In(
                                            Constantes.GetNodosPorNombreWithNulls(
                                                "Donaciones")) &&
                                        !p.ShrT_Estructura.Est_Parent.In(
                                            Constantes.GetNodosPorNombreWithNulls(
                                                "DonacionesArt21"))) ||
                                        p.ShrT_Estructura.Est_Parent.In(
                                            Constantes.GetNodosPorNombreWithNulls("DonacionesRebajaAceptGto"))));
                                foreach (var itPerTri in nodosDones)
                                {
                                    itPerTri.Eco_MonTotAcum = null;
                                    suow.Save();
                                }
                            }
                        }

                        // The final Save flushes any pending change before Commit makes all writes
                        // of this call permanent together.
                        suow.Save();
                        dbContextTransaction.Commit();
                    }
                }

                // Returns the caller's own list; new rows now carry the keys assigned by the
                // database.
                return list;
            }
            catch (Exception exc)
            {
                // Every failure is passed to the "DAL" exception policy and then rethrown as
                // SelnoRixException. The original message and the inner exception are kept.
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Replaces stored factors: it deletes every factor row, of any type, whose year is at or
        /// below a threshold, then inserts the list as new rows, all in one serializable
        /// transaction. The DTO Ids are not updated.
        /// </summary>
        public static void GuardarFactorAnterior(List<FactorDto> list)
        {
            try
            {
                using (var suow = new UnitOfWork())
                {
                    //Transactions
                    using (var dbContextTransaction = suow.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
//Borrado de datos años anteriores
                        var anio = list.Any() ? Math.Max(2021, list.Max(p => p.Anio)) : 2021;
                        // The threshold is the list's highest year, but never below 2021. A list
                        // topping out below 2021 still deletes through 2021. An empty list deletes
                        // through 2021 and inserts nothing.
                        var entFactorItemRems = suow.ShrT_Factor.GetAll().Where(p => p.Fct_Anio <= anio);
                        IList<ShrT_Factor> entFactorItemRem;
                        if (entFactorItemRems.Any())
                        {
                            // Uses the query result as an IList if it already is one, otherwise
                            // materialises it so DeleteRange receives a concrete list.
                            entFactorItemRem = entFactorItemRems as IList<ShrT_Factor> ??
                                               entFactorItemRems.ToList();
                            suow.ShrT_Factor.DeleteRange(entFactorItemRem);
                            suow.Save();
                        }

                        //adición de datos recalculados
                        foreach (var dto in list)
                        {
                            // Each DTO becomes a new row, saved one by one. Year, month, value and
                            // type are copied, and any Id in the DTO is ignored.
                            var ent = new ShrT_Factor();
                            ent.Fct_Anio = dto.Anio;
                            ent.Fct_Mes = dto.Mes;
                            ent.Fct_Valor = dto.Valor;
                            ent.Fct_Tipo = dto.Tipo;
                            suow.ShrT_Factor.Add(ent);
                            suow.Save();
                        }

                        // Without this Commit, disposing the transaction would roll back both the
                        // delete and the inserts.
                        dbContextTransaction.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }


        /// <summary>
        /// Returns factors of one type. For type 1 with a year and month 0, it returns one computed
        /// factor from IPC values. Otherwise it returns the stored rows, where a null year or month
        /// means no filter on that column. An empty result is an empty list.
        /// </summary>
        public static List<FactorDto> ObtenerFactor(int tipoInd, int? annio, int? mes = null)
        {
            try
            {
                var lista = new List<FactorDto>();

                using (var suow = new UnitOfWork())
                {
                    // mes must be exactly 0. A null month takes the stored-row branch and matches
                    // every month.
                    if (mes == 0 && annio != null && tipoInd == 1)
                    {
                        var dto = new FactorDto();
                        dto.Tipo = tipoInd;
                        dto.Anio = annio.Value;
                        dto.Mes = 0;

                        // The taxpayer's activity end month decides which IPC month forms the
                        // numerator.
                        var objContrib = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

                        IndicadorDto indDic = null;
                        // The numerator is the IPC of the month before the end month. End month 1
                        // gives month 0, so it falls back to December of the previous year.
                        // Example: end month 12 uses November of the requested year.
                        var mesFter = objContrib.MesTerminoActividad - 1;
                        if (mesFter == 0)
                        {
                            mesFter = 12;
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                annio - 1, mesFter, false).SingleOrDefault();
                        }
                        else
                        {
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                                mesFter, false).SingleOrDefault();
                        }

                        // The denominator is always the IPC of November of the previous year. For
                        // end month 12, the factor is November of the year over November of the
                        // year before.
                        var indDic1 =
                            IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio - 1, 11, false)
                                .SingleOrDefault();
                        // If either IPC value is missing, the method returns a neutral factor of
                        // 1.000 instead of failing.
                        if (indDic == null || indDic1 == null)
                        {
                            dto.Valor = 1.000m;
                            lista.Add(dto);
                            return lista;
                        }

                        // Factors below 1 are raised to 1.000. The result is rounded to three
                        // decimals with halves away from zero. Example: 105.55 / 100 = 1.0555
                        // gives 1.056, and 98 / 100 gives 1.000.
                        var value = indDic.Valor / indDic1.Valor;
                        if (value < 1.000m)
                            value = 1.000m;

                        dto.Valor = decimal.Round(value, 3, MidpointRounding.AwayFromZero);
                        lista.Add(dto);
                        return lista;
                    }

                    // The null checks inside the predicate let a null year or month match every
                    // row for that column.
                    var entFacts = suow.ShrT_Factor.GetAll().Where(p =>
                        p.Fct_Tipo == tipoInd && (p.Fct_Anio == annio || annio == null) &&
                        (p.Fct_Mes == mes || mes == null));
                    if (entFacts.Any())
                        foreach (var entFactor in entFacts)
                            lista.Add(new FactorDto
                            {
                                Id = entFactor.Fct_Id,
                                Tipo = entFactor.Fct_Tipo,
                                Anio = Convert.ToInt32(entFactor.Fct_Anio),
                                Mes = Convert.ToInt32(entFactor.Fct_Mes),
                                Valor = entFactor.Fct_Valor
                            });
                    suow.Save();
                }

                return lista;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Same logic as ObtenerFactor, except the activity end month comes from the
        /// mesTerminoActividad argument instead of the stored taxpayer. The caller therefore
        /// controls which IPC month is the numerator.
        /// </summary>
        public static List<FactorDto> ObtenerFactorAnterior(int tipoInd, int? annio, int? mes, int mesTerminoActividad)
        {
            try
            {
                var lista = new List<FactorDto>();

                using (var suow = new UnitOfWork())
                {
                    if (mes == 0 && annio != null && tipoInd == 1)
                    {
                        var dto = new FactorDto();
                        dto.Tipo = tipoInd;
                        dto.Anio = annio.Value;
                        dto.Mes = 0;

                        IndicadorDto indDic = null;
                        // End month 1 gives month 0 and falls back to December of the previous
                        // year. Otherwise the month before the end month in the requested year is
                        // used.
                        var mesFter = mesTerminoActividad - 1;
                        if (mesFter == 0)
                        {
                            mesFter = 12;
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                annio - 1, mesFter, false).SingleOrDefault();
                        }
                        else
                        {
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                                mesFter, false).SingleOrDefault();
                        }

                        // The denominator is November of the previous year, and the 1.000
                        // fallback, floor and three-decimal rounding below match ObtenerFactor.
                        var indDic1 =
                            IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio - 1, 11, false)
                                .SingleOrDefault();
                        if (indDic == null || indDic1 == null)
                        {
                            dto.Valor = 1.000m;
                            lista.Add(dto);
                            return lista;
                        }

                        var value = indDic.Valor / indDic1.Valor;
                        if (value < 1.000m)
                            value = 1.000m;

                        dto.Valor = decimal.Round(value, 3, MidpointRounding.AwayFromZero);
                        lista.Add(dto);
                        return lista;
                    }

                    var entFacts = suow.ShrT_Factor.GetAll().Where(p =>
                        p.Fct_Tipo == tipoInd && (p.Fct_Anio == annio || annio == null) &&
                        (p.Fct_Mes == mes || mes == null));
                    if (entFacts.Any())
                        foreach (var entFactor in entFacts)
                            lista.Add(new FactorDto
                            {
                                Id = entFactor.Fct_Id,
                                Tipo = entFactor.Fct_Tipo,
                                Anio = Convert.ToInt32(entFactor.Fct_Anio),
                                Mes = Convert.ToInt32(entFactor.Fct_Mes),
                                Valor = entFactor.Fct_Valor
                            });
                    suow.Save();
                }

                return lista;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Like ObtenerFactor, but the computed factor can use the activity start month as its
        /// base. anioAnterior is passed to the taxpayer and indicator reads. In the stored-rows
        /// branch, anioAnterior switches from the EF query to a raw SQL read through
        /// SqlZ.ExcQryAnioAnt.
        /// </summary>
        public static List<FactorDto> ObtenerFactorInicio(int tipoInd, int? annio, int? mes, bool anioAnterior = false)
        {
            try
            {
                var lista = new List<FactorDto>();

                using (var suow = new UnitOfWork())
                {
                    if (mes == 0 && annio != null && tipoInd == 1)
                    {
                        var dto = new FactorDto();
                        dto.Tipo = tipoInd;
                        dto.Anio = annio.Value;
                        dto.Mes = 0;

                        // anioAnterior is forwarded here and to every IndicadorDal call, so both
                        // reads go to the same source.
                        var objContrib = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente, anioAnterior);

                        IndicadorDto indDic = null;
                        var mesFter = objContrib.MesTerminoActividad - 1;
                        // mesFin is the month before the start month and becomes the base IPC
                        // month.
                        var mesFin = objContrib.MesInicioActividad - 1;
                        if (mesFter == 0)
                        {
                            mesFter = 12;
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                annio - 1, mesFter, anioAnterior).SingleOrDefault();
                        }
                        else
                        {
                            indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                                mesFter, anioAnterior).SingleOrDefault();
                        }

                        var indDic1 =
                            IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio - 1, 11,
                                    anioAnterior)
                                .SingleOrDefault();
                        IndicadorDto indDic2 = null;
                        // A start month of 0 gives -1, which maps to November of the previous
                        // year. A start month of 1 gives 0, which maps to December of the previous
                        // year. Any higher start month uses the previous month of the same year.
                        // Example: start month 4 uses March of the requested year.
                        if (mesFin == -1)
                        {
                            mesFin = 11;
                            indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                annio - 1, mesFin, anioAnterior).SingleOrDefault();
                        }
                        else
                        {
                            if (mesFin == 0)
                            {
                                mesFin = 12;
                                indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                    annio - 1, mesFin, anioAnterior).SingleOrDefault();
                            }
                            else
                            {
                                indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                                    mesFin, anioAnterior).SingleOrDefault();
                            }
                        }

                        // Only the numerator and the November value are checked before the ratio.
                        // If either is missing, the method returns the neutral 1.000.
                        if (indDic == null || indDic1 == null)
                        {
                            dto.Valor = 1.000m;
                            lista.Add(dto);
                            return lista;
                        }

                        // new decimal(1000, 0, 0, false, 3) is 1.000, the initial value before one
                        // of the two ratios replaces it.
                        var value = new decimal(1000, 0, 0, false, 3);
                        // With a positive mesFin, the factor is the end-based IPC over the
                        // start-based IPC. Example: start month 4 and end month 12 give November
                        // over March of the same year. Otherwise November of the previous year is
                        // the base.
                        if (mesFin > 0)
                            value = indDic.Valor / indDic2.Valor;
                        else
                            value = indDic.Valor / indDic1.Valor;

                        // The floor at 1.000 and rounding to three decimals with halves away from
                        // zero follow the other methods.
                        if (value < 1.000m)
                            value = 1.000m;

                        dto.Valor = decimal.Round(value, 3, MidpointRounding.AwayFromZero);
                        lista.Add(dto);
                        return lista;
                    }

                    // With anioAnterior false, stored rows come from the EF context. With true,
                    // the same filter is built as SQL text and run through SqlZ.ExcQryAnioAnt.
                    if (anioAnterior == false)
                    {
                        var entFacts = suow.ShrT_Factor.GetAll().Where(p =>
                            p.Fct_Tipo == tipoInd && (p.Fct_Anio == annio || annio == null) &&
                            (p.Fct_Mes == mes || mes == null));
                        if (entFacts.Any())
                            foreach (var entFactor in entFacts)
                                lista.Add(new FactorDto
                                {
                                    Id = entFactor.Fct_Id,
                                    Tipo = entFactor.Fct_Tipo,
                                    Anio = Convert.ToInt32(entFactor.Fct_Anio),
                                    Mes = Convert.ToInt32(entFactor.Fct_Mes),
                                    Valor = entFactor.Fct_Valor
                                });
                    }
                    else
                    {
                        // Year and month conditions are appended only when they have values, which
                        // matches the null-means-any rule of the EF branch.
                        var sql = "SELECT * FROM ShrT_Factor WHERE Fct_Tipo = " + tipoInd;
                        if (annio != null)
                            sql += " AND Fct_Anio = " + annio;
                        if (mes != null)
                            sql += " AND Fct_Mes = " + mes;
                        var aRowsFct = SqlZ.ExcQryAnioAnt(sql, true);

                        // Each returned row is mapped to a DTO by column name through GetInt and
                        // GetDec.
                        foreach (var entFactor in aRowsFct)
                            lista.Add(new FactorDto
                            {
                                Id = entFactor.GetInt("Fct_Id"),
                                Tipo = entFactor.GetInt("Fct_Tipo"),
                                Anio = entFactor.GetInt("Fct_Anio"),
                                Mes = entFactor.GetInt("Fct_Mes"),
                                Valor = entFactor.GetDec("Fct_Valor")
                            });
                    }

                    suow.Save();
                }

                return lista;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Always computes one IPC factor and never reads stored factor rows. The mes argument
        /// plays the role of the activity end month, and the start month comes from the current
        /// taxpayer. annio must have a value: .Value on a null throws InvalidOperationException,
        /// which the catch wraps. tipoInd is only copied into the result.
        /// </summary>
        public static List<FactorDto> ObtenerFactorInicioCert61(int tipoInd, int? annio, int? mes)
        {
            try
            {
                var lista = new List<FactorDto>();

                using (var suow = new UnitOfWork())
                {
                    var dto = new FactorDto();
                    dto.Tipo = tipoInd;
                    dto.Anio = annio.Value;
                    dto.Mes = 0;

                    var objContrib = ContribuyenteDal.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

                    IndicadorDto indDic = null;
                    // The numerator is the IPC of the month before mes. mes 1 falls back to
                    // December of the previous year. Example: mes 7 uses June of the requested
                    // year.
                    var mesFter = mes - 1;
                    // The base month rules match ObtenerFactorInicio: start month 0 maps to
                    // November of the previous year, 1 to December of the previous year, and any
                    // higher month to its previous month in the same year.
                    var mesFin = objContrib.MesInicioActividad - 1;
                    if (mesFter == 0)
                    {
                        mesFter = 12;
                        indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                            annio - 1, mesFter, false).SingleOrDefault();
                    }
                    else
                    {
                        indDic = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                            mesFter, false).SingleOrDefault();
                    }

                    var indDic1 =
                        IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio - 1, 11, false)
                            .SingleOrDefault();
                    IndicadorDto indDic2 = null;
                    if (mesFin == -1)
                    {
                        mesFin = 11;
                        indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                            annio - 1, mesFin, false).SingleOrDefault();
                    }
                    else
                    {
                        if (mesFin == 0)
                        {
                            mesFin = 12;
                            indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC,
                                annio - 1, mesFin, false).SingleOrDefault();
                        }
                        else
                        {
                            indDic2 = IndicadorDal.ObtenerIndicador((int) TipoIndicador.IPC, annio,
                                mesFin, false).SingleOrDefault();
                        }
                    }

                    // If the numerator or the November value is missing, a neutral factor of 1.000
                    // is returned.
                    if (indDic == null || indDic1 == null)
                    {
                        dto.Valor = 1.000m;
                        lista.Add(dto);
                        return lista;
                    }

                    // The ratio starts at 1.000 and is replaced by end-based IPC over the
                    // start-based IPC when mesFin is positive, otherwise over November of the
                    // previous year.
                    var value = new decimal(1000, 0, 0, false, 3);
                    if (mesFin > 0)
                        value = indDic.Valor / indDic2.Valor;
                    else
                        value = indDic.Valor / indDic1.Valor;

                    if (value < 1.000m)
                        value = 1.000m;

                    // Rounded to three decimals with halves away from zero after flooring at
                    // 1.000. Example: 1.2345 gives 1.235.
                    dto.Valor = decimal.Round(value, 3, MidpointRounding.AwayFromZero);
                    lista.Add(dto);
                    return lista;
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }
    }
}
