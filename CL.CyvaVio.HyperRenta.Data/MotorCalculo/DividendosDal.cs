  /*
   * Reads shareholder dividend rows (ShrT_DividendoAccionista) and asset-execution rows
   * (ShrT_EjecucionBienes) into DTO lists, writes calculated composition amounts back onto those
   * same rows, and totals their Dva_SinCreditoNoImp and Ejb_SinCreditoNoImp amounts. The loaders
   * feed a calculation whose results come back as ComposicionRetDivDto or DividendoDto lists,
   * matched to stored rows by DvaId. Each Guardar method puts all of its row updates in one
   * serializable transaction that is committed only after the last item, so a failure part-way
   * keeps none of that call's changes. ShrT_AjusteSituacionTributaria is shared state: both
   * CargaDividendoSinCredito overloads clear it when they find nothing, and GuardarComposionIdpc
   * replaces its whole content.
   */
  #region

using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Var = CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

#endregion

namespace CL.CyvaVio.HyperRenta.Data.MotorCalculo
{
    /// <summary>
    /// Static data-access methods for the calculation engine. Each call opens its own UnitOfWork,
    /// so no entity tracking is shared between calls. Every failure goes through the "DAL"
    /// exception policy and is then rethrown as a SelnoRixException, so callers only ever see that
    /// type.
    /// </summary>
    public class DividendosDal
    {
        /// <summary>
        /// Método utilizado para cargar la información de los dividendos
        /// </summary>
        /// <param name="isFut">Bool que identifica si el Dio es acogido a FUT</param>
        public static List<Var.DividendoDto> CargaDividendo(bool isFut)
        {
            // Builds one DividendoDto for each ShrT_DividendoAccionista row whose parent
            // ShrT_DividendoGeneral has Dvg_ImputarIsfut equal to isFut, and returns an empty list
            // when nothing matches. Unlike the CargaDividendoSinCredito overloads, it copies
            // Dva_SinCreditoNoImp without a ?? 0 default and leaves SinCredito and the accumulated
            // balances at their DTO defaults.
            var resultado = new List<Var.DividendoDto>();
            try
            {
                // The loop reads the ShrT_DividendoGeneral and ShrT_SocioAccionista navigation
                // properties of the entities loaded through this unit of work, so all mapping has
                // to finish before the using block disposes it.
                using (var unitOfWork = new UnitOfWork())
                {
                    // The filter goes through the ShrT_DividendoGeneral navigation, so isFut is
                    // matched against the dividend declaration that all of its shareholder rows
                    // share, not against a column of each row.
                    IEnumerable<ShrT_DividendoAccionista> dividendoAccionista =
                        unitOfWork.ShrT_DividendoAccionista.GetAll()
                            .Where(x => x.ShrT_DividendoGeneral.Dvg_ImputarIsfut == isFut);
                    // The Any() guard only skips the loop. On an empty sequence the foreach would
                    // add nothing either, so the returned list is empty in both cases.
                    if (dividendoAccionista.Any())
                    {
                        foreach (ShrT_DividendoAccionista divAccio in dividendoAccionista)
                        {
                            var resultadoEntity = new Var.DividendoDto();
                            resultadoEntity.DvaId = divAccio.Dva_Id;
                            resultadoEntity.DvgId = divAccio.Dvg_Id;
                            resultadoEntity.SacId = divAccio.Sac_Id;
                            // PerId is read through the ShrT_SocioAccionista navigation, while
                            // SacId is the row's own key column. If that navigation were null on a
                            // row, this line would throw, and the catch would raise a
                            // SelnoRixException.
                            resultadoEntity.PerId = divAccio.ShrT_SocioAccionista.Per_Id;
                            resultadoEntity.MontoAccion = divAccio.Dva_MontoAccion;
                            resultadoEntity.MontoHist = divAccio.Dva_MontoHist;
                            resultadoEntity.MontoAct = divAccio.Dva_MontoAct;
                            resultadoEntity.SinCreditoNoImp = divAccio.Dva_SinCreditoNoImp;
                            // ImputarIsFut and Fecha come from the parent declaration, so every
                            // shareholder row of one declaration carries the same flag and date.
                            resultadoEntity.ImputarIsFut = divAccio.ShrT_DividendoGeneral.Dvg_ImputarIsfut;
                            resultadoEntity.Fecha = divAccio.ShrT_DividendoGeneral.Dvg_Fecha;
                            resultado.Add(resultadoEntity);
                        }
                    }
                    unitOfWork.Save();
                }
                // Only plain DTOs leave the method. No tracked entity outlives the disposed unit
                // of work.
                return resultado;
            }
            catch (Exception ex)
            {
                // If the "DAL" policy does not throw on its own, the next line raises
                // SelnoRixException with the original message and ex as inner exception, so the
                // first stack trace stays reachable through InnerException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método utilizado para cargar la información del Ejecucion de Bienes
        /// </summary>
        public static List<Var.EjecucionBienesDto> CargaEjecucionBienes()
        {
            try
            {
                // Maps every ShrT_EjecucionBienes row, with no filter, to an EjecucionBienesDto.
                // Ejb_Id becomes Id. The GuardarComposionEjecucionBienes methods compare Ejb_Id
                // with ComposicionRetDivDto.DvaId, so a caller has to carry this Id into that
                // field.
                var resultado = new List<Var.EjecucionBienesDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // CargaDividendo filters by isFut, but no date, shareholder or isFut filter
                    // applies here. Elsewhere these rows count only on the non-isFut side.
                    IEnumerable<ShrT_EjecucionBienes> ejecucionBienes = unitOfWork.ShrT_EjecucionBienes.GetAll();
                    if (ejecucionBienes.Any())
                    {
                        foreach (ShrT_EjecucionBienes ejRetBien in ejecucionBienes)
                        {
                            var resultadoEntity = new Var.EjecucionBienesDto();
                            resultadoEntity.Id = ejRetBien.Ejb_Id;
                            // PerId comes through the ShrT_SocioAccionista navigation. The other
                            // fields are direct column copies, and nulls are not replaced with 0.
                            resultadoEntity.PerId = ejRetBien.ShrT_SocioAccionista.Per_Id;
                            resultadoEntity.TipoConcepto = ejRetBien.Ejb_TipConcepto;
                            resultadoEntity.Monto = ejRetBien.Ejb_Monto;
                            resultadoEntity.Fecha = ejRetBien.Ejb_Fecha;
                            resultadoEntity.SinCreditoNoImp = ejRetBien.Ejb_SinCreditoNoImp;
                            resultado.Add(resultadoEntity);
                        }
                    }
                    unitOfWork.Save();
                }
                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método utilizado para cargar la información de los dividendos
        /// </summary>
        /// <param name="tipoRegimen">Tipo de regimen</param>
        /// <param name="perId">Id del socio</param>
        public static List<Var.DividendoDto> CargaDividendoSinCredito(string tipoRegimen, int perId)
        {
            // Returns the rows of shareholder perId whose five sin-crédito parts add up to more
            // than zero. Beyond what CargaDividendo copies, it also loads each part on its own and
            // the accumulated con-devolución balances, including the 2020 ones that
            // GuardarComposionIdpc writes back.
            var resultado = new List<Var.DividendoDto>();
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Nulls count as 0, and only the total must be positive. Example: Ddan 100,
                    // DdanAnio null, Rai 50, NoRaiAnio 0 and NoImp -150 add up to 0, so the row is
                    // skipped; with NoImp 25 the total is 175 and the row is kept.
                    IEnumerable<ShrT_DividendoAccionista> dividendoAccionista =
                        unitOfWork.ShrT_DividendoAccionista.GetAll()
                            .Where(x => x.ShrT_SocioAccionista.Per_Id == perId && (x.Dva_SinCreditoDdan ?? 0) + (x.Dva_SinCreditoDdanAnio ?? 0) + (x.Dva_SinCreditoRai ?? 0) + (x.Dva_SinCreditoNoRaiAnio ?? 0) + (x.Dva_SinCreditoNoImp ?? 0) > 0);
                    if (dividendoAccionista.Any())
                    {
                        foreach (ShrT_DividendoAccionista divAccio in dividendoAccionista)
                        {
                            var resultadoEntity = new Var.DividendoDto();
                            resultadoEntity.DvaId = divAccio.Dva_Id;
                            resultadoEntity.DvgId = divAccio.Dvg_Id;
                            resultadoEntity.SacId = divAccio.Sac_Id;
                            resultadoEntity.PerId = divAccio.ShrT_SocioAccionista.Per_Id;
                            resultadoEntity.MontoAccion = divAccio.Dva_MontoAccion;
                            resultadoEntity.MontoHist = divAccio.Dva_MontoHist;
                            resultadoEntity.MontoAct = divAccio.Dva_MontoAct;
                            resultadoEntity.ImputarIsFut = divAccio.ShrT_DividendoGeneral.Dvg_ImputarIsfut;
                            resultadoEntity.Fecha = divAccio.ShrT_DividendoGeneral.Dvg_Fecha;
                            // SinCredito is the same five-part sum the filter tested, written in a
                            // different order, so it is positive for every row returned here. The
                            // parts are then copied one by one, with null turned into 0.
                            resultadoEntity.SinCredito = (divAccio.Dva_SinCreditoDdan ?? 0) + (divAccio.Dva_SinCreditoDdanAnio ?? 0) + (divAccio.Dva_SinCreditoNoRaiAnio ?? 0) + (divAccio.Dva_SinCreditoRai ?? 0) + (divAccio.Dva_SinCreditoNoImp ?? 0);
                            resultadoEntity.SinCreditoDdan = divAccio.Dva_SinCreditoDdan ?? 0;
                            resultadoEntity.SinCreditoDdanAnio = divAccio.Dva_SinCreditoDdanAnio ?? 0;
                            // The DTO property SinCreditoRaiAnio is loaded from the column
                            // Dva_SinCreditoNoRaiAnio, and GuardarComposionIdpc writes that
                            // property back to the same column. If either side is renamed, the
                            // pair must stay matched.
                            resultadoEntity.SinCreditoRaiAnio =  divAccio.Dva_SinCreditoNoRaiAnio ?? 0;
                            resultadoEntity.SinCreditoRai = divAccio.Dva_SinCreditoRai ?? 0;
                            resultadoEntity.SinCreditoNoImp = divAccio.Dva_SinCreditoNoImp ?? 0;
                            resultadoEntity.Acum01ConDev = divAccio.Dva_Acum01ConDev ?? 0;
                            // Each Acum01NoRestConDevNo* property is loaded from the matching
                            // Dva_Acum01NoRestConDev* column. The extra "No" appears only in the
                            // DTO names.
                            resultadoEntity.Acum01NoRestConDevNoDdan = divAccio.Dva_Acum01NoRestConDevDdan ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoRai = divAccio.Dva_Acum01NoRestConDevRai ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoDdanAnio = divAccio.Dva_Acum01NoRestConDevDdanAnio ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoRaiAnio = divAccio.Dva_Acum01NoRestConDevRaiAnio ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoImp = divAccio.Dva_Acum01NoRestConDevNoImp ?? 0;
                            // The 2020 con-devolución balance and its DdanAnio, RaiAnio and NoImp
                            // parts are read from the Dva_AcumNoRes2020ConDev* columns.
                            // GuardarComposionIdpc writes these same four properties back to those
                            // columns.
                            resultadoEntity.AcumNoRestConDev2020 = divAccio.Dva_AcumNoRes2020ConDev ?? 0;
                            // The Ddan and Rai 2020 parts start at 0 and are not read.
                            // GuardarComposionIdpc does not write them either, so they exist only
                            // in memory during the calculation.
                            resultadoEntity.AcumNoRestConDevDdan2020 = 0;
                            resultadoEntity.AcumNoRestConDevRai2020 = 0;
                            resultadoEntity.AcumNoRestConDevDdanAnio2020 = divAccio.Dva_AcumNoRes2020ConDevDdanAnio ?? 0;
                            resultadoEntity.AcumNoRestConDevRaiAnio2020 = divAccio.Dva_AcumNoRes2020ConDevRaiAnio ?? 0;
                            resultadoEntity.AcumNoRestConDevNoImp2020 = divAccio.Dva_AcumNoRes2020ConDevNoImp ?? 0;
                            resultado.Add(resultadoEntity);
                        }
                    }
                }
                // ajuste situacion tributaria
                if (!resultado.Any())
                {
                    // When this shareholder has no qualifying rows, the whole
                    // ShrT_AjusteSituacionTributaria table is deleted, not a per-shareholder
                    // subset. The deletion runs in a second unit of work after the first is
                    // disposed, so it is saved on its own and is not atomic with the read above.
                    using (var unitOfWork = new UnitOfWork())
                    {
                        IEnumerable<ShrT_AjusteSituacionTributaria> ajustes = unitOfWork.ShrT_AjusteSituacionTributaria.GetAll();
                        if (ajustes != null)
                        {
                            unitOfWork.ShrT_AjusteSituacionTributaria.DeleteRange(ajustes);
                            unitOfWork.Save();
                        }
                    }
                }
                // The list returned is the one built in the first unit of work, and the deletion
                // above does not change it. An empty list therefore means the adjustment table has
                // just been emptied.
                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método utilizado para cargar la información de los dividendos
        /// </summary>
        public static List<Var.DividendoDto> CargaDividendoSinCredito()
        {
            // Selects rows the same way as the perId overload, but across all shareholders. It
            // does not load the 2020 balances, so those DTO properties keep their defaults. An
            // empty result clears the whole adjustment table here too.
            var resultado = new List<Var.DividendoDto>();
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Example: a row whose five parts are all null adds up to 0 and is left out,
                    // so rows with no stored sin-crédito amounts never appear in this result.
                    IEnumerable<ShrT_DividendoAccionista> dividendoAccionista =
                        unitOfWork.ShrT_DividendoAccionista.GetAll()
                            .Where(x => (x.Dva_SinCreditoDdan ?? 0) + (x.Dva_SinCreditoDdanAnio ?? 0) + (x.Dva_SinCreditoRai ?? 0) + (x.Dva_SinCreditoNoRaiAnio ?? 0) + (x.Dva_SinCreditoNoImp ?? 0) > 0);
                    if (dividendoAccionista.Any())
                    {
                        foreach (ShrT_DividendoAccionista divAccio in dividendoAccionista)
                        {
                            var resultadoEntity = new Var.DividendoDto();
                            resultadoEntity.DvaId = divAccio.Dva_Id;
                            resultadoEntity.DvgId = divAccio.Dvg_Id;
                            resultadoEntity.SacId = divAccio.Sac_Id;
                            resultadoEntity.PerId = divAccio.ShrT_SocioAccionista.Per_Id;
                            resultadoEntity.MontoAccion = divAccio.Dva_MontoAccion;
                            resultadoEntity.MontoHist = divAccio.Dva_MontoHist;
                            resultadoEntity.MontoAct = divAccio.Dva_MontoAct;
                            resultadoEntity.ImputarIsFut = divAccio.ShrT_DividendoGeneral.Dvg_ImputarIsfut;
                            // The same quantity the filter required to be positive, with each null
                            // part counted as 0.
                            resultadoEntity.SinCredito = (divAccio.Dva_SinCreditoDdan ?? 0) + (divAccio.Dva_SinCreditoDdanAnio ?? 0) + (divAccio.Dva_SinCreditoNoRaiAnio ?? 0) + (divAccio.Dva_SinCreditoRai ?? 0) + (divAccio.Dva_SinCreditoNoImp ?? 0);
                            resultadoEntity.Fecha = divAccio.ShrT_DividendoGeneral.Dvg_Fecha;
                            resultadoEntity.SinCreditoDdan = divAccio.Dva_SinCreditoDdan ?? 0;
                            resultadoEntity.SinCreditoDdanAnio = divAccio.Dva_SinCreditoDdanAnio ?? 0;
                            resultadoEntity.SinCreditoRaiAnio = divAccio.Dva_SinCreditoNoRaiAnio ?? 0;
                            resultadoEntity.SinCreditoRai = divAccio.Dva_SinCreditoRai ?? 0;
                            resultadoEntity.SinCreditoNoImp = divAccio.Dva_SinCreditoNoImp ?? 0;
                            resultadoEntity.Acum01ConDev = divAccio.Dva_Acum01ConDev ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoDdan = divAccio.Dva_Acum01NoRestConDevDdan ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoRai = divAccio.Dva_Acum01NoRestConDevRai ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoDdanAnio = divAccio.Dva_Acum01NoRestConDevDdanAnio ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoRaiAnio = divAccio.Dva_Acum01NoRestConDevRaiAnio ?? 0;
                            resultadoEntity.Acum01NoRestConDevNoImp = divAccio.Dva_Acum01NoRestConDevNoImp ?? 0;
                            resultado.Add(resultadoEntity);
                        }
                    }
                }

                // ajuste situacion tributaria
                if (!resultado.Any())
                {
                    // This runs only when no row in the whole table has a positive sin-crédito
                    // total. Its Save commits the deletion on its own, so a later failure in the
                    // caller does not bring the adjustments back.
                    using (var unitOfWork = new UnitOfWork())
                    {
                        IEnumerable<ShrT_AjusteSituacionTributaria> ajustes = unitOfWork.ShrT_AjusteSituacionTributaria.GetAll();
                        if (ajustes != null)
                        {
                            unitOfWork.ShrT_AjusteSituacionTributaria.DeleteRange(ajustes);
                            unitOfWork.Save();
                        }
                    }
                }
                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método utilizado para guardar lo calculado en la tabla año 01
        /// </summary>
        /// <param name="listCompRetDiv">Lista con la información de lo calculado</param>
        public static void GuardarComposion(List<Var.ComposicionRetDivDto> listCompRetDiv)
        {
            // Year-01 pass for dividend rows. The base composition columns take the item's values
            // as they are, and every RaiAnio, DdanAnio and Rentas*Anio column is set to 0. Running
            // this after GuardarComposionAnio on the same rows therefore discards what that method
            // wrote to those columns.
            DbContextTransaction trans = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation holds the rows read by each lookup until Commit, so
                    // other sessions writing the same rows wait. Each Save in the loop sends one
                    // row's changes, but they become permanent only at Commit.
                    using (trans = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // Items are handled in list order. A null list throws at this foreach, and
                        // the caller receives a SelnoRixException.
                        foreach (ComposicionRetDivDto item in listCompRetDiv)
                        {
                            // SingleOrDefault returns null when no row has this Dva_Id, and the
                            // item is then skipped without notice. It throws when more than one
                            // row matches, which stops the loop and undoes every row saved earlier
                            // in this call.
                            ShrT_DividendoAccionista shrTDividendoAccionista =
                                unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_Id == item.DvaId).SingleOrDefault();
                            if (shrTDividendoAccionista != null)
                            {
                                // These assignments replace the stored values and do not add to
                                // what the row held. GuardarComposionAnio, by contrast, adds to
                                // several of the same columns.
                                shrTDividendoAccionista.Dva_Total = item.Total;
                                shrTDividendoAccionista.Dva_ConCredito01 = item.ConCredito01;
                                shrTDividendoAccionista.Dva_ConCredito31 = item.ConCredito31;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                shrTDividendoAccionista.Dva_SinCredito = item.SinCredito;
                                shrTDividendoAccionista.Dva_RentasExentas = item.RentasExentas;
                                shrTDividendoAccionista.Dva_INR = item.INR;
                                shrTDividendoAccionista.Dva_OtrasRentas = item.OtrasRentas;
                                shrTDividendoAccionista.Dva_RentasRAP = item.RentasRAP;
                                shrTDividendoAccionista.Dva_RentasIsFut = item.RentasIsFut;
                                shrTDividendoAccionista.Dva_RentasExcesoDistrD = item.RentasExcesoDistrD;
                                shrTDividendoAccionista.Dva_RentasG31121983 = item.RentasG31121983;
                                shrTDividendoAccionista.Dva_RentasCapPopu = item.RentasCapPopu;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDev = item.AcumNoRes2020SinDev;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDev = item.AcumNoRes2020ConDev;
                                shrTDividendoAccionista.Dva_Acum01SinDev = item.Acum01SinDev;
                                shrTDividendoAccionista.Dva_Acum01ConDev = item.Acum01ConDev;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                shrTDividendoAccionista.Dva_Acum31ConDev = item.Acum31ConDev;
                                shrTDividendoAccionista.Dva_Acum31SinDev = item.Acum31SinDev;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;
                                shrTDividendoAccionista.Dva_ConCredito01Rai = item.ConCredito01Rai;
                                shrTDividendoAccionista.Dva_ConCredito31Rai = item.ConCredito31Rai;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioRai = item.ConCreditoIDPCVoluntarioRai;
                                shrTDividendoAccionista.Dva_SinCreditoRai = item.SinCreditoRai;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevRai = item.Acum01NoRestSinDevRai;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevRai = item.Acum01NoRestConDevRai;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevRai = item.Acum01RestSinDevRai;
                                shrTDividendoAccionista.Dva_Acum01RestConDevRai = item.Acum01RestConDevRai;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPERai = item.Acum01CreditoIPERai;
                                shrTDividendoAccionista.Dva_Acum31ConDevNoRai = item.Acum31ConDevRai;
                                shrTDividendoAccionista.Dva_Acum31SinDevNoRai = item.Acum31SinDevRai;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPERai = item.Acum31CreditoIPERai;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirRai = item.CreditoImpTasaEx21LirRai;
                                shrTDividendoAccionista.Dva_ConCredito01Ddan = item.ConCredito01Ddan;
                                shrTDividendoAccionista.Dva_ConCredito31Ddan = item.ConCredito31Ddan;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                shrTDividendoAccionista.Dva_SinCreditoDdan = item.SinCreditoDdan;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevDdan = item.Acum01NoRestSinDevDdan;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevDdan = item.Acum01NoRestConDevDdan;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevDdan = item.Acum01RestSinDevDdan;
                                shrTDividendoAccionista.Dva_Acum01RestConDevDdan = item.Acum01RestConDevDdan;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPEDdan = item.Acum01CreditoIPEDdan;
                                shrTDividendoAccionista.Dva_Acum01SinDevDdan = item.Acum01SinDevDdan;
                                shrTDividendoAccionista.Dva_Acum01ConDevDdan = item.Acum01ConDevDdan;
                                shrTDividendoAccionista.Dva_Acum31ConDevDdan = item.Acum31ConDevDdan;
                                shrTDividendoAccionista.Dva_Acum31SinDevDdan = item.Acum31SinDevDdan;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirDdan = item.CreditoImpTasaEx21LirDdan;

                                // The NoImp group is written the same way. Dva_SinCreditoNoImp,
                                // set here, is the column that CargaDividendo copies and that the
                                // ObtieneMontoDividendosProvisorios overloads add up.
                                shrTDividendoAccionista.Dva_ConCredito01NoImp = item.ConCredito01NoImp;
                                shrTDividendoAccionista.Dva_ConCredito31NoImp = item.ConCredito31NoImp;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                shrTDividendoAccionista.Dva_SinCreditoNoImp = item.SinCreditoNoImp;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                shrTDividendoAccionista.Dva_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;



                                // Every year-specific Rai column is reset to 0, so after a year-01
                                // run the row holds no later-year Rai amounts until
                                // GuardarComposionAnio writes them.
                                shrTDividendoAccionista.Dva_ConCredito01RaiAnio = 0;
                                shrTDividendoAccionista.Dva_ConCredito31RaiAnio = 0;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioRaiAnio = 0;
                                shrTDividendoAccionista.Dva_SinCreditoNoRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01RestConDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPERaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPERaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31ConDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31SinDevRaiAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPERaiAnio = 0;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirRaiAnio = 0;

                                // The Ddan year columns are reset the same way.
                                // GuardarComposionAnio later fills them from its items.
                                shrTDividendoAccionista.Dva_ConCredito01DdanAnio = 0;
                                shrTDividendoAccionista.Dva_ConCredito31DdanAnio = 0;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioDdanAnio = 0;
                                shrTDividendoAccionista.Dva_SinCreditoDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01RestConDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPEDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31ConDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31SinDevDdanAnio = 0;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPEDdanAnio = 0;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirDdanAnio = 0;

                                // ImputacionesRap comes from the item, while INRAnio and the
                                // Rentas*Anio columns are zeroed. Their base counterparts took the
                                // item's values earlier in this block.
                                shrTDividendoAccionista.Dva_ImputacionesRap = item.ImputacionesRap;
                                shrTDividendoAccionista.Dva_RentasExentasAnio = 0;
                                shrTDividendoAccionista.Dva_INRAnio = item.INR = 0;
                                shrTDividendoAccionista.Dva_OtrasRentasAnio = 0;
                                shrTDividendoAccionista.Dva_RentasRAPAnio = 0;
                                shrTDividendoAccionista.Dva_RentasIsFutAnio = 0;
                                shrTDividendoAccionista.Dva_RentasExcesoDistrDAnio = 0;
                                shrTDividendoAccionista.Dva_RentasG31121983Anio = 0;
                                shrTDividendoAccionista.Dva_RentasCapPopuAnio = 0;
                                // Save runs once for each matched row and stays inside the open
                                // transaction.
                                unitOfWork.Save();
                            }
                        }
                        // Commit is reached only after every item is handled. An empty list
                        // commits a transaction that made no changes.
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                // When execution reaches here, the using blocks have already been disposed, so the
                // uncommitted transaction has already rolled back any rows saved in this call.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Método utilizado para guardar lo calculado en la tabla año diferentes de 01
        /// </summary>
        public static void GuardarComposionAnio(List<Var.ComposicionRetDivDto> listCompRetDiv)
        {
            // Later-year pass for dividend rows. ConCredito01, ConCredito31, the base Acum01 and
            // Acum31 columns, CreditoImpTasaEx21Lir, DevCapitalArt17 and the base AcumNoRes2020
            // pair add the item's value to the stored one, with null counted as 0. Total,
            // SinCredito and every NoImp, RaiAnio and DdanAnio column are overwritten. Calling it
            // twice with the same list adds the accumulating amounts twice.
            DbContextTransaction trans = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // The transaction works as in GuardarComposion: row saves become permanent
                    // only when the loop ends and Commit runs.
                    using (trans = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (ComposicionRetDivDto item in listCompRetDiv)
                        {
                            // The lookup works as in GuardarComposion: a missing Dva_Id skips the
                            // item, and a duplicate aborts and rolls back the whole call.
                            ShrT_DividendoAccionista shrTDividendoAccionista =
                                unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_Id == item.DvaId).SingleOrDefault();
                            if (shrTDividendoAccionista != null)
                            {
                                shrTDividendoAccionista.Dva_Total = item.Total;
                                // Example: with Dva_ConCredito01 stored as null and
                                // item.ConCredito01 300, the column becomes 300; a second call
                                // with 200 makes it 500. Total, on the line above, is replaced
                                // rather than summed.
                                shrTDividendoAccionista.Dva_ConCredito01 = (shrTDividendoAccionista.Dva_ConCredito01 ?? 0) + item.ConCredito01;
                                shrTDividendoAccionista.Dva_ConCredito31 = (shrTDividendoAccionista.Dva_ConCredito31 ?? 0) + item.ConCredito31;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                shrTDividendoAccionista.Dva_SinCredito = item.SinCredito;
                                // Here the Rentas and INR figures go to the *Anio columns.
                                // GuardarComposion writes them to the base columns and zeroes the
                                // *Anio ones, so the year-01 and later-year rentas are kept apart.
                                shrTDividendoAccionista.Dva_RentasExentasAnio = item.RentasExentas;
                                shrTDividendoAccionista.Dva_INRAnio = item.INR;
                                shrTDividendoAccionista.Dva_OtrasRentasAnio = item.OtrasRentas;
                                shrTDividendoAccionista.Dva_RentasRAPAnio = item.RentasRAP;
                                shrTDividendoAccionista.Dva_RentasIsFutAnio = item.RentasIsFut;
                                shrTDividendoAccionista.Dva_RentasExcesoDistrDAnio = item.RentasExcesoDistrD;
                                shrTDividendoAccionista.Dva_RentasG31121983Anio = item.RentasG31121983;
                                shrTDividendoAccionista.Dva_RentasCapPopuAnio = item.RentasCapPopu;
                                // The 01 and 31 accumulators grow with each call. Example: stored
                                // Acum01SinDev 1200 plus item 300 leaves 1500.
                                shrTDividendoAccionista.Dva_Acum01SinDev = (shrTDividendoAccionista.Dva_Acum01SinDev ?? 0) + item.Acum01SinDev;
                                shrTDividendoAccionista.Dva_Acum01ConDev = (shrTDividendoAccionista.Dva_Acum01ConDev ?? 0) + item.Acum01ConDev;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPE = (shrTDividendoAccionista.Dva_Acum01CreditoIPE ?? 0) + item.Acum01CreditoIPE;
                                shrTDividendoAccionista.Dva_Acum31ConDev = (shrTDividendoAccionista.Dva_Acum31ConDev ?? 0) + item.Acum31ConDev;
                                shrTDividendoAccionista.Dva_Acum31SinDev = (shrTDividendoAccionista.Dva_Acum31SinDev ?? 0) + item.Acum31SinDev;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPE = (shrTDividendoAccionista.Dva_Acum31CreditoIPE ?? 0) + item.Acum31CreditoIPE;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21Lir = (shrTDividendoAccionista.Dva_CreditoImpTasaEx21Lir ?? 0) + item.CreditoImpTasaEx21Lir;
                                shrTDividendoAccionista.Dva_DevCapitalArt17 = (shrTDividendoAccionista.Dva_DevCapitalArt17 ?? 0) + item.DevCapitalArt17;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDev = (shrTDividendoAccionista.Dva_AcumNoRes2020SinDev ?? 0) + item.AcumNoRes2020SinDev;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDev = (shrTDividendoAccionista.Dva_AcumNoRes2020ConDev ?? 0) + item.AcumNoRes2020ConDev;

                                // From here on every assignment replaces the stored value. None of
                                // the NoImp, RaiAnio or DdanAnio columns accumulate across calls.
                                shrTDividendoAccionista.Dva_ConCredito01NoImp = item.ConCredito01NoImp;
                                shrTDividendoAccionista.Dva_ConCredito31NoImp = item.ConCredito31NoImp;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                shrTDividendoAccionista.Dva_SinCreditoNoImp = item.SinCreditoNoImp;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                shrTDividendoAccionista.Dva_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;
                                // The RaiAnio and DdanAnio columns that GuardarComposion set to 0
                                // are filled from the item here. This includes the
                                // AcumNoRes2020ConDev*Anio columns that the perId overload of
                                // CargaDividendoSinCredito reads back.
                                shrTDividendoAccionista.Dva_ConCredito01RaiAnio = item.ConCredito01RaiAnio;
                                shrTDividendoAccionista.Dva_ConCredito31RaiAnio = item.ConCredito31RaiAnio;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                shrTDividendoAccionista.Dva_SinCreditoNoRaiAnio = item.SinCreditoNoRaiAnio;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevRaiAnio = item.Acum01NoRestSinDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevRaiAnio = item.Acum01NoRestConDevRaiAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevRaiAnio = item.AcumNoRes2020ConDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevRaiAnio = item.Acum01RestSinDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum01RestConDevRaiAnio = item.Acum01RestConDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                shrTDividendoAccionista.Dva_Acum31ConDevRaiAnio = item.Acum31ConDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum31SinDevRaiAnio = item.Acum31SinDevRaiAnio;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirRaiAnio = item.CreditoImpTasaEx21LirRaiAnio;
                                shrTDividendoAccionista.Dva_ConCredito01DdanAnio = item.ConCredito01DdanAnio;
                                shrTDividendoAccionista.Dva_ConCredito31DdanAnio = item.ConCredito31DdanAnio;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                shrTDividendoAccionista.Dva_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                shrTDividendoAccionista.Dva_Acum01NoRestSinDevDdanAnio = item.Acum01NoRestSinDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum01NoRestConDevDdanAnio = item.Acum01NoRestConDevDdanAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020SinDevDdanAnio = item.AcumNoRes2020SinDevDdanAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevDdanAnio = item.AcumNoRes2020ConDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum01RestSinDevDdanAnio = item.Acum01RestSinDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum01RestConDevDdanAnio = item.Acum01RestConDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum01CreditoIPEDdanAnio = item.Acum01CreditoIPEDdanAnio;
                                shrTDividendoAccionista.Dva_Acum31ConDevDdanAnio = item.Acum31ConDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum31SinDevDdanAnio = item.Acum31SinDevDdanAnio;
                                shrTDividendoAccionista.Dva_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                shrTDividendoAccionista.Dva_CreditoImpTasaEx21LirDdanAnio = item.CreditoImpTasaEx21LirDdanAnio;
                                unitOfWork.Save();
                            }
                        }
                        trans.Commit();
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
        /// Método utilizado para guardar lo calculado en la tabla año 01 del Ejecucion de Bienes
        /// </summary>
        /// <param name="listCompRetDiv">Lista con la información de lo calculado</param>
        public static void GuardarComposionEjecucionBienes(List<Var.ComposicionRetDivDto> listCompRetDiv)
        {
            // Year-01 pass for ShrT_EjecucionBienes rows, matching GuardarComposion: base columns
            // take the item's values and the Ejb_*Anio columns are set to 0. Rows are found by
            // comparing Ejb_Id with item.DvaId, so DvaId must hold the Id that
            // CargaEjecucionBienes returned.
            DbContextTransaction trans = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // The transaction works as in GuardarComposion. Nothing from this call
                    // persists unless the loop completes and Commit runs.
                    using (trans = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (ComposicionRetDivDto item in listCompRetDiv)
                        {
                            // An Ejb_Id with no row skips the item. A duplicate makes
                            // SingleOrDefault throw, which rolls back the whole batch.
                            ShrT_EjecucionBienes shrTEjRetiroBien =
                                unitOfWork.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == item.DvaId).SingleOrDefault();
                            if (shrTEjRetiroBien != null)
                            {
                                // Every value in this block replaces what the row held. Nothing is
                                // added to earlier content.
                                shrTEjRetiroBien.Ejb_Total = item.Total;
                                shrTEjRetiroBien.Ejb_ConCredito01 = item.ConCredito01;
                                shrTEjRetiroBien.Ejb_ConCredito31 = item.ConCredito31;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                shrTEjRetiroBien.Ejb_SinCredito = item.SinCredito;
                                shrTEjRetiroBien.Ejb_RentasExentas = item.RentasExentas;
                                shrTEjRetiroBien.Ejb_INR = item.INR;
                                shrTEjRetiroBien.Ejb_OtrasRentas = item.OtrasRentas;
                                shrTEjRetiroBien.Ejb_RentasRAP = item.RentasRAP;
                                shrTEjRetiroBien.Ejb_RentasIsFut = item.RentasIsFut;
                                shrTEjRetiroBien.Ejb_RentasExcesoDistrD = item.RentasExcesoDistrD;
                                shrTEjRetiroBien.Ejb_RentasG31121983 = item.RentasG31121983;
                                shrTEjRetiroBien.Ejb_RentasCapPopu = item.RentasCapPopu;
                                shrTEjRetiroBien.Ejb_Acum01SinDev = item.Acum01SinDev;
                                shrTEjRetiroBien.Ejb_Acum01ConDev = item.Acum01ConDev;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPE = item.Acum01CreditoIPE;
                                shrTEjRetiroBien.Ejb_Acum31ConDev = item.Acum31ConDev;
                                shrTEjRetiroBien.Ejb_Acum31SinDev = item.Acum31SinDev;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPE = item.Acum31CreditoIPE;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21Lir = item.CreditoImpTasaEx21Lir;
                                shrTEjRetiroBien.Ejb_ConCredito31Rai = item.ConCredito31Rai;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioRai = item.ConCreditoIDPCVoluntarioRai;
                                shrTEjRetiroBien.Ejb_SinCreditoRai = item.SinCreditoRai;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevRai = item.Acum01NoRestSinDevRai;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevRai = item.Acum01NoRestConDevRai;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevRai = item.Acum01RestSinDevRai;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevRai = item.Acum01RestConDevRai;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPERai = item.Acum01CreditoIPERai;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERai = item.Acum01CreditoIPERai;
                                shrTEjRetiroBien.Ejb_Acum31ConDevNoRai = item.Acum31ConDevRai;
                                shrTEjRetiroBien.Ejb_Acum31SinDevNoRai = item.Acum31SinDevRai;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERai = item.Acum31CreditoIPERai;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirRai = item.CreditoImpTasaEx21LirRai;
                                shrTEjRetiroBien.Ejb_ConCredito01Ddan = item.ConCredito01Ddan;
                                shrTEjRetiroBien.Ejb_ConCredito31Ddan = item.ConCredito31Ddan;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                shrTEjRetiroBien.Ejb_SinCreditoDdan = item.SinCreditoDdan;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevDdan = item.Acum01NoRestSinDevDdan;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevDdan = item.Acum01NoRestConDevDdan;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevDdan = item.Acum01RestSinDevDdan;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevDdan = item.Acum01RestConDevDdan;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPEDdan = item.Acum01CreditoIPEDdan;
                                shrTEjRetiroBien.Ejb_Acum01SinDevDdan = item.Acum01SinDevDdan;
                                shrTEjRetiroBien.Ejb_Acum01ConDevDdan = item.Acum01ConDevDdan;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdan = item.Acum01CreditoIPEDdan;
                                shrTEjRetiroBien.Ejb_Acum31ConDevDdan = item.Acum31ConDevDdan;
                                shrTEjRetiroBien.Ejb_Acum31SinDevDdan = item.Acum31SinDevDdan;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdan = item.Acum31CreditoIPEDdan;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirDdan = item.CreditoImpTasaEx21LirDdan;

                                // The NoImp group. Ejb_SinCreditoNoImp is the column that the
                                // ObtieneMontoDividendosProvisorios overloads add to the dividend
                                // totals.
                                shrTEjRetiroBien.Ejb_ConCredito01NoImp = item.ConCredito01NoImp;
                                shrTEjRetiroBien.Ejb_ConCredito31NoImp = item.ConCredito31NoImp;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                shrTEjRetiroBien.Ejb_SinCreditoNoImp = item.SinCreditoNoImp;
                                shrTEjRetiroBien.Ejb_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;
                                // The RaiAnio and DdanAnio columns are set to 0, so after a
                                // year-01 run the row carries no later-year amounts until
                                // GuardarComposionEjecucionBienesAnio writes them.
                                shrTEjRetiroBien.Ejb_ConCredito01RaiAnio = 0;
                                shrTEjRetiroBien.Ejb_ConCredito31RaiAnio = 0;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_SinCreditoNoRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPERaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31ConDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31SinDevRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERaiAnio = 0;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirRaiAnio = 0;
                                shrTEjRetiroBien.Ejb_ConCredito01DdanAnio = 0;
                                shrTEjRetiroBien.Ejb_ConCredito31DdanAnio = 0;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_SinCreditoDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020ConDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPEDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31ConDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31SinDevDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdanAnio = 0;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirDdanAnio = 0;
                                // ImputacionesRap comes from the item, while INRAnio and the
                                // Rentas*Anio columns are zeroed, as in the dividend version.
                                shrTEjRetiroBien.Ejb_ImputacionesRap = item.ImputacionesRap;
                                shrTEjRetiroBien.Ejb_RentasExentasAnio = 0;
                                shrTEjRetiroBien.Ejb_INRAnio = 0;
                                shrTEjRetiroBien.Ejb_OtrasRentasAnio = 0;
                                shrTEjRetiroBien.Ejb_RentasRAPAnio = 0;
                                shrTEjRetiroBien.Ejb_RentasIsFutAnio = 0;
                                shrTEjRetiroBien.Ejb_RentasExcesoDistrDAnio = 0;
                                shrTEjRetiroBien.Ejb_RentasG31121983Anio = 0;
                                shrTEjRetiroBien.Ejb_RentasCapPopuAnio = 0;
                                // One Save for each matched execution row, inside the open
                                // transaction.
                                unitOfWork.Save();
                            }
                        }
                        trans.Commit();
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
        ///  Método utilizado para guardar lo calculado en la tabla año diferentes de 01 del Ejecucion de Bienes
        /// </summary>
        public static void GuardarComposionEjecucionBienesAnio(List<Var.ComposicionRetDivDto> listCompRetDiv)
        {
            // Later-year pass for ShrT_EjecucionBienes rows. Total, ConCredito01, ConCredito31,
            // ConCreditoIDPCVoluntario, the base Acum01 and Acum31 columns and
            // CreditoImpTasaEx21Lir are summed with the stored value, and everything else is
            // overwritten. Unlike GuardarComposionAnio, Total and ConCreditoIDPCVoluntario
            // accumulate here, and DevCapitalArt17 and the base AcumNoRes2020 pair are not
            // touched.
            DbContextTransaction trans = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // The transaction and lookup work as in the other save methods: missing ids
                    // are skipped, and a duplicate or any exception rolls back every row of this
                    // call.
                    using (trans = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (ComposicionRetDivDto item in listCompRetDiv)
                        {
                            ShrT_EjecucionBienes shrTEjRetiroBien =
                                unitOfWork.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Id == item.DvaId).SingleOrDefault();
                            if (shrTEjRetiroBien != null)
                            {
                                // Example: stored Ejb_Total 1000 and item.Total 250 leave 1250,
                                // and repeating the call with the same item makes it 1500.
                                shrTEjRetiroBien.Ejb_Total = shrTEjRetiroBien.Ejb_Total + item.Total;
                                shrTEjRetiroBien.Ejb_ConCredito01 = (shrTEjRetiroBien.Ejb_ConCredito01 ?? 0) + item.ConCredito01;
                                shrTEjRetiroBien.Ejb_ConCredito31 = (shrTEjRetiroBien.Ejb_ConCredito31 ?? 0) + item.ConCredito31;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntario = (shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntario ?? 0) + item.ConCreditoIDPCVoluntario;
                                // SinCredito and the Rentas*Anio values replace the stored ones,
                                // so only the columns summed above carry history between calls.
                                shrTEjRetiroBien.Ejb_SinCredito = item.SinCredito;
                                shrTEjRetiroBien.Ejb_RentasExentasAnio = item.RentasExentas;
                                shrTEjRetiroBien.Ejb_INRAnio = item.INR;
                                shrTEjRetiroBien.Ejb_OtrasRentasAnio = item.OtrasRentas;
                                shrTEjRetiroBien.Ejb_RentasRAPAnio = item.RentasRAP;
                                shrTEjRetiroBien.Ejb_RentasIsFutAnio = item.RentasIsFut;
                                shrTEjRetiroBien.Ejb_RentasExcesoDistrDAnio = item.RentasExcesoDistrD;
                                shrTEjRetiroBien.Ejb_RentasG31121983Anio = item.RentasG31121983;
                                shrTEjRetiroBien.Ejb_RentasCapPopuAnio = item.RentasCapPopu;
                                shrTEjRetiroBien.Ejb_Acum01SinDev = (shrTEjRetiroBien.Ejb_Acum01SinDev ?? 0) + item.Acum01SinDev;
                                shrTEjRetiroBien.Ejb_Acum01ConDev = (shrTEjRetiroBien.Ejb_Acum01ConDev ?? 0) + item.Acum01ConDev;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPE = (shrTEjRetiroBien.Ejb_Acum01CreditoIPE ?? 0) + item.Acum01CreditoIPE;
                                shrTEjRetiroBien.Ejb_Acum31ConDev = (shrTEjRetiroBien.Ejb_Acum31ConDev ?? 0) + item.Acum31ConDev;
                                shrTEjRetiroBien.Ejb_Acum31SinDev = (shrTEjRetiroBien.Ejb_Acum31SinDev ?? 0) + item.Acum31SinDev;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPE = (shrTEjRetiroBien.Ejb_Acum31CreditoIPE ?? 0) + item.Acum31CreditoIPE;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21Lir = (shrTEjRetiroBien.Ejb_CreditoImpTasaEx21Lir ?? 0) + item.CreditoImpTasaEx21Lir;
                                // The NoImp columns are overwritten with the item's values.
                                // Ejb_SinCreditoNoImp, set a few lines below, feeds the totals
                                // methods.
                                shrTEjRetiroBien.Ejb_ConCredito01NoImp = item.ConCredito01NoImp;
                                shrTEjRetiroBien.Ejb_ConCredito31NoImp = item.ConCredito31NoImp;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                shrTEjRetiroBien.Ejb_SinCreditoNoImp = item.SinCreditoNoImp;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevNoImp = item.Acum01NoRestSinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevNoImp = item.Acum01NoRestConDevNoImp;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevNoImp = item.AcumNoRes2020SinDevNoImp;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020ConDevNoImp = item.AcumNoRes2020ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevNoImp = item.Acum01RestSinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevNoImp = item.Acum01RestConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPENoImp = item.Acum01CreditoIPENoImp;
                                shrTEjRetiroBien.Ejb_Acum01SinDevNoImp = item.Acum01SinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum01ConDevNoImp = item.Acum01ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31ConDevNoImp = item.Acum31ConDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31SinDevNoImp = item.Acum31SinDevNoImp;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPENoImp = item.Acum31CreditoIPENoImp;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirNoImp = item.CreditoImpTasaEx21LirNoImp;
                                // The Rai and Ddan year columns take the item's values, which
                                // replaces the zeros written by GuardarComposionEjecucionBienes.
                                shrTEjRetiroBien.Ejb_ConCredito01RaiAnio = item.ConCredito01RaiAnio;
                                shrTEjRetiroBien.Ejb_ConCredito31RaiAnio = item.ConCredito31RaiAnio;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                shrTEjRetiroBien.Ejb_SinCreditoNoRaiAnio = item.SinCreditoNoRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevRaiAnio = item.Acum01NoRestSinDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevRaiAnio = item.Acum01NoRestConDevRaiAnio;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevRaiAnio = item.AcumNoRes2020SinDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevRaiAnio = item.Acum01RestSinDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevRaiAnio = item.Acum01RestConDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERaiAnio = item.Acum01CreditoIPERaiAnio;
                                shrTEjRetiroBien.Ejb_Acum31ConDevRaiAnio = item.Acum31ConDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum31SinDevRaiAnio = item.Acum31SinDevRaiAnio;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPERaiAnio = item.Acum31CreditoIPERaiAnio;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirRaiAnio = item.CreditoImpTasaEx21LirRaiAnio;
                                shrTEjRetiroBien.Ejb_ConCredito01DdanAnio = item.ConCredito01DdanAnio;
                                shrTEjRetiroBien.Ejb_ConCredito31DdanAnio = item.ConCredito31DdanAnio;
                                shrTEjRetiroBien.Ejb_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                shrTEjRetiroBien.Ejb_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum01NoRestSinDevDdanAnio = item.Acum01NoRestSinDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum01NoRestConDevDdanAnio = item.Acum01NoRestConDevDdanAnio;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020SinDevDdanAnio = item.AcumNoRes2020SinDevDdanAnio;
                                shrTEjRetiroBien.Ejb_AcumNoRes2020ConDevDdanAnio = item.AcumNoRes2020ConDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum01RestSinDevDdanAnio = item.Acum01RestSinDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum01RestConDevDdanAnio = item.Acum01RestConDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum01CreditoIPEDdanAnio = item.Acum01CreditoIPEDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdanAnio = item.Acum01CreditoIPEDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum31ConDevDdanAnio = item.Acum31ConDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum31SinDevDdanAnio = item.Acum31SinDevDdanAnio;
                                shrTEjRetiroBien.Ejb_Acum31CreditoIPEDdanAnio = item.Acum31CreditoIPEDdanAnio;
                                shrTEjRetiroBien.Ejb_CreditoImpTasaEx21LirDdanAnio = item.CreditoImpTasaEx21LirDdanAnio;
                                unitOfWork.Save();
                            }
                        }
                        trans.Commit();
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
        /// Composicion Idpc
        /// </summary>
        public static void GuardarComposionIdpc(List<Var.DividendoDto> listCompRetDiv, string tipoRegimen, List<AjusteSituacionTributariaDto> ajustes)
        {
            // Writes the IDPC step's results onto dividend rows, then replaces the entire
            // ShrT_AjusteSituacionTributaria table with ajustes, all in one serializable
            // transaction. Only the IDPC-voluntary, sin-crédito and 2020 con-devolución columns of
            // each row change. The property-to-column mapping matches what the perId overload of
            // CargaDividendoSinCredito loads.
            DbContextTransaction trans = null;
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    using (trans = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        foreach (DividendoDto item in listCompRetDiv)
                        {
                            // A DvaId with no row is skipped. A duplicate throws and undoes the
                            // whole call, including the adjustment replacement below.
                            ShrT_DividendoAccionista shrTDividendoAccionista =
                                unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_Id == item.DvaId).SingleOrDefault();
                            if (shrTDividendoAccionista != null)
                            {
                                // Each of these assignments overwrites the stored value with the
                                // one from the DTO. None is summed with earlier content.
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntario = item.ConCreditoIDPCVoluntario;
                                shrTDividendoAccionista.Dva_SinCredito = item.SinCredito;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDev = item.AcumNoRestConDev2020;

                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioDdan = item.ConCreditoIDPCVoluntarioDdan;
                                shrTDividendoAccionista.Dva_SinCreditoDdan = item.SinCreditoDdan;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioDdanAnio = item.ConCreditoIDPCVoluntarioDdanAnio;
                                shrTDividendoAccionista.Dva_SinCreditoDdanAnio = item.SinCreditoDdanAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevDdanAnio = item.AcumNoRestConDevDdanAnio2020;

                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioRai = item.ConCreditoIDPCVoluntarioRai;
                                shrTDividendoAccionista.Dva_SinCreditoRai = item.SinCreditoRai;
                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioRaiAnio = item.ConCreditoIDPCVoluntarioRaiAnio;
                                // SinCreditoRaiAnio goes back to Dva_SinCreditoNoRaiAnio, the
                                // column it was loaded from.
                                shrTDividendoAccionista.Dva_SinCreditoNoRaiAnio = item.SinCreditoRaiAnio;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevRaiAnio = item.AcumNoRestConDevRaiAnio2020;

                                shrTDividendoAccionista.Dva_ConCreditoIDPCVoluntarioNoImp = item.ConCreditoIDPCVoluntarioNoImp;
                                shrTDividendoAccionista.Dva_SinCreditoNoImp = item.SinCreditoNoImp;
                                shrTDividendoAccionista.Dva_AcumNoRes2020ConDevNoImp = item.AcumNoRestConDevNoImp2020;
                                unitOfWork.Save();
                            }
                        }
                        // The deletion is part of the same transaction as the row updates. If
                        // inserting the new adjustments fails, the rollback brings back the old
                        // ones.
                        var ajusteTributaria = unitOfWork.ShrT_AjusteSituacionTributaria.GetAll();
                        if (ajusteTributaria != null)
                        {
                            unitOfWork.ShrT_AjusteSituacionTributaria.DeleteRange(ajusteTributaria);
                            unitOfWork.Save();
                        }
                        // A null ajustes throws here, after the deletion, and everything in this
                        // call is rolled back. An empty list leaves the table empty once Commit
                        // runs.
                        if (ajustes.Any())
                        {
                            foreach (AjusteSituacionTributariaDto item in ajustes)
                            {
                                // Aju_Id is copied from the DTO, so the caller supplies the key of
                                // each inserted row.
                                var shrAjusteTributaria = new ShrT_AjusteSituacionTributaria
                                {
                                    Aju_Id = item.Id,
                                    Aju_Origen = item.Origen,
                                    Aju_MontoInicial = item.MontoInicial,
                                    Aju_MontoFinal = item.MontoFinal,
                                };
                                unitOfWork.ShrT_AjusteSituacionTributaria.Add(shrAjusteTributaria);
                            }
                            // One Save sends all inserted adjustments together.
                            unitOfWork.Save();
                        }
                        // Commit makes the row updates, the cleared table and the new adjustments
                        // visible at once.
                        trans.Commit();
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
        /// Obtiene monto total de dividendos provisorios para uso en el menu docimiliado
        /// </summary>
        /// <param name="isFut">Bool que identifica si se imputan o no a REX</param>
        /// <param name= "perId">Id socio</param>
        public static long ObtieneMontoDividendosProvisoriosSocio(bool isFut, int perId)
        {
            try
            {
                // Adds up Dva_SinCreditoNoImp for one shareholder's dividends under the given
                // isFut flag. Only when isFut is false does it also add that shareholder's
                // Ejb_SinCreditoNoImp. Example: dividends 1000 and executions 250 return 1250 for
                // isFut false and 1000 for isFut true.
                long monto = 0;
                using (var unitOfWork = new UnitOfWork())
                {
                    var total = unitOfWork.ShrT_DividendoAccionista.GetAll()
                        .Where(x => x.ShrT_DividendoGeneral.Dvg_ImputarIsfut == isFut && x.ShrT_SocioAccionista.Per_Id == perId)
                        .Sum(x => (x.Dva_SinCreditoNoImp));
                    // A null sum leaves monto at 0. Otherwise the total is cast to long.
                    if (total != null)
                        monto = (long)total;
                }
                long montoRetiro = 0;
                // Execution rows count only on the non-isFut side, as in
                // ObtieneDividendosProvisorios, which tags them ImputarIsFut = false.
                if (!isFut)
                {
                    // The second sum opens its own unit of work, so the two totals are read
                    // separately and not in one transaction.
                    using (var unitOfWork = new UnitOfWork())
                    {
                        var totalRetiro = unitOfWork.ShrT_EjecucionBienes.GetAll().Where(x => x.ShrT_SocioAccionista.Per_Id == perId)
                            .Sum(x => (x.Ejb_SinCreditoNoImp));
                        if (totalRetiro != null)
                            montoRetiro = (long)totalRetiro;
                    }
                }
                var montoFinal = monto + montoRetiro;
                return montoFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene monto total de dividendos provisorios para uso en el menu docimiliado
        /// </summary>
        /// <param name="isFut">Bool que identifica si se imputan o no a REX</param>
        /// <param name= "fechaCorte">Fecha de corte</param>
        public static long ObtieneMontoDividendosProvisorios(bool isFut, DateTime? fechaCorte)
        {
            try
            {
                // Works like the per-shareholder overload, but across all shareholders for one
                // cut-off date. Dividend rows match on their declaration's Dvg_Fecha and execution
                // rows on Ejb_Fecha, each compared for exact equality with fechaCorte, so a
                // different time of day leaves a row out.
                long monto = 0;
                using (var unitOfWork = new UnitOfWork())
                {
                    var total = unitOfWork.ShrT_DividendoAccionista.GetAll()
                        .Where(x => x.ShrT_DividendoGeneral.Dvg_ImputarIsfut == isFut && x.ShrT_DividendoGeneral.Dvg_Fecha == fechaCorte)
                        .Sum(x => (x.Dva_SinCreditoNoImp));
                    if (total != null)
                        monto = (long)total;
                }
                long montoRetiro = 0;
                if (!isFut)
                {
                    using (var unitOfWork = new UnitOfWork())
                    {
                        // Execution rows are filtered only by date here. The isFut check above has
                        // already decided whether they count at all.
                        var totalRetiro = unitOfWork.ShrT_EjecucionBienes.GetAll().Where(x => x.Ejb_Fecha == fechaCorte)
                            .Sum(x => (x.Ejb_SinCreditoNoImp));
                        if (totalRetiro != null)
                            montoRetiro = (long)totalRetiro;
                    }
                }
                var montoFinal = monto + montoRetiro;
                return montoFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene monto total de dividendos provisorios para uso en el menu docimiliado
        /// </summary>
        public static long ObtieneMontoDividendosProvisorios()
        {
            try
            {
                // Grand total of Dva_SinCreditoNoImp over every dividend row plus
                // Ejb_SinCreditoNoImp over every execution row, with no isFut, date or shareholder
                // filter. Example: 5000 in dividends and 700 in executions return 5700.
                long monto = 0;
                using (var unitOfWork = new UnitOfWork())
                {
                    var total = unitOfWork.ShrT_DividendoAccionista.GetAll().Sum(x => (x.Dva_SinCreditoNoImp));
                    if (total != null)
                        monto = (long)total;
                }
                long montoRetiro = 0;
                using (var unitOfWork = new UnitOfWork())
                {
                    var totalRetiro = unitOfWork.ShrT_EjecucionBienes.GetAll().Sum(x => (x.Ejb_SinCreditoNoImp));
                    // A null execution sum leaves montoRetiro at 0, so the result is then the
                    // dividend total alone.
                    if (totalRetiro != null)
                        montoRetiro = (long)totalRetiro;
                }
                var montoFinal = monto + montoRetiro;
                return montoFinal;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene lista de fechas de corte provisorias
        /// </summary>
        public static List<DateTime> ObtieneFechasCorte()
        {
            try
            {
                // Gathers cut-off dates from both sources: Ejb_Fecha from every execution row and
                // Dvg_Fecha from every dividend declaration. Union merges the two lists and drops
                // repeated dates, so a date found in both tables appears once. No ordering is
                // applied, so callers should not rely on the dates being sorted.
                var listaFechas = new List<DateTime>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // The execution dates are collected into a list first and then combined with
                    // the declaration dates in the next statement.
                    var listaFechasTemp = unitOfWork.ShrT_EjecucionBienes.GetAll().Select(x => x.Ejb_Fecha).ToList();
                    var listaAux = unitOfWork.ShrT_DividendoGeneral.GetAll().Select(x => x.Dvg_Fecha).Union(listaFechasTemp).Distinct().ToList();
                    if (listaAux.Any())
                    {
                        listaFechas.AddRange(listaAux);
                    }
                    unitOfWork.Save();
                }
                return listaFechas;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Obtiene dividendos provisorios
        /// </summary>
        public static List<DividendoDto> ObtieneDividendosProvisorios()
        {
            try
            {
                // Flattens both sources into one DividendoDto list, dividend rows first and then
                // execution rows, setting only PerId, Fecha, SinCreditoNoImp and ImputarIsFut.
                // Filtering this list by ImputarIsFut plus PerId or Fecha and summing
                // SinCreditoNoImp gives the same figures as the ObtieneMontoDividendosProvisorios
                // methods.
                var resultado = new List<DividendoDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    IEnumerable<ShrT_DividendoAccionista> dividendoAccionista = unitOfWork.ShrT_DividendoAccionista.GetAll();

                    if (dividendoAccionista.Any())
                    {
                        foreach (ShrT_DividendoAccionista divAccio in dividendoAccionista)
                        {
                            var resultadoEntity = new DividendoDto();
                            resultadoEntity.PerId = divAccio.ShrT_SocioAccionista.Per_Id;
                            // Fecha and ImputarIsFut come from the parent declaration, as in
                            // CargaDividendo.
                            resultadoEntity.Fecha = divAccio.ShrT_DividendoGeneral.Dvg_Fecha;
                            resultadoEntity.SinCreditoNoImp = divAccio.Dva_SinCreditoNoImp;
                            resultadoEntity.ImputarIsFut = divAccio.ShrT_DividendoGeneral.Dvg_ImputarIsfut;
                            resultado.Add(resultadoEntity);
                        }
                    }
                    IEnumerable<ShrT_EjecucionBienes> ejecucionBienes = unitOfWork.ShrT_EjecucionBienes.GetAll();
                    if (ejecucionBienes.Any())
                    {
                        foreach (ShrT_EjecucionBienes ejRetBien in ejecucionBienes)
                        {
                            var resultadoEntity = new DividendoDto();
                            resultadoEntity.PerId = ejRetBien.ShrT_SocioAccionista.Per_Id;
                            resultadoEntity.Fecha = ejRetBien.Ejb_Fecha;
                            resultadoEntity.SinCreditoNoImp = ejRetBien.Ejb_SinCreditoNoImp;
                            // Execution rows have no declaration flag, so they are set to false,
                            // the side on which the totals methods also count them.
                            resultadoEntity.ImputarIsFut = false;
                            resultado.Add(resultadoEntity);
                        }
                    }
                }
                // Both loops read through the one unit of work opened above, and the list holds
                // only DTOs once it is disposed.
                return resultado;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
