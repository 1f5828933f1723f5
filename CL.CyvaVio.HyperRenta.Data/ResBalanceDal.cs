/*
 * Keeps one balance-result row for the current contributor, creating it on first read. The same
 * code copies the row's amounts to and from a ResBalanceDto. ObtenerResBalance makes sure the row
 * exists, then fills the DTO from it and adds two derived values: depreciation from DdanDal and
 * the sum of donations. GuardarResBalance writes the stored fields back in a serializable
 * transaction and copies the DTO's ResultadoBalance into the contributor's ResBalance structure
 * node. ActualizarResBalance chains the read and the save so that the node is refreshed from the
 * current data.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class ResBalanceDal
    {
        /// <summary>
        /// Reads the current values and saves them straight back, which creates the row if needed
        /// and rewrites the ResBalance node from dto.ResultadoBalance; the returned DTO is not
        /// used.
        /// </summary>
        public static void ActualizarResBalance()
        {
            try
            {
                var dto = ResBalanceDal.ObtenerResBalance();
                dto = ResBalanceDal.GuardarResBalance(dto);
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Obtiene la tercera tabla del paso 3 de la parte 1 de retiros por socios
        /// </summary>
        /// <returns>ResBalanceDto</returns>
        public static ResBalanceDto ObtenerResBalance()
        {
            try
            {
                // This DTO starts with default values, so a newly created row takes its starting
                // amounts from those defaults.
                var dto = new ResBalanceDto();
                using (var uow = new UnitOfWork())
                {
                    // The existence check and the insert run without a transaction, so the row is
                    // created the first time any caller reads it.
                    var existe = uow.ShrT_ResultadoSegunBalance.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).Any();
                    
                    if (!existe)
                    {
                        var resBal = new ShrT_ResultadoSegunBalance();
                        resBal.Cnt_Id = CrossCutting.VarGlobal.IdContribuyente;
                        resBal.Rsb_IngGiroPerDev = dto.IngGiroPerDev;
                        resBal.Rsb_RentasFuenteExtranjera = dto.RentasFuenteExtranjera;
                        resBal.Rsb_InteresesPerDev = dto.InteresesPerDev;
                        resBal.Rsb_OtrosIngPerDev = dto.OtrosIngPerDev;
                        resBal.Rsb_CostoDirectoBienesServ = dto.CostoDirectoBienesServ;
                        resBal.Rsb_Remuneraciones = dto.Remuneraciones;
                        resBal.Rsb_InteresesPagAdeu = dto.InteresesPagAdeu;
                        resBal.Rsb_OtrosGastosFinancieros = dto.OtrosGastosFinancieros;
                        resBal.Rsb_GastosInvDesCertif = dto.GastosInvDesCertif;
                        resBal.Rsb_GastosInvDesNoCertif = dto.GastosInvDesNoCertif;
                        resBal.Rsb_CostosGasRtasFuenteExt = dto.CostosGasRtasFuenteExt;
                        resBal.Rsb_GastosImpRtaImpDiferido = dto.GastosImpRtaImpDiferido;
                        resBal.Rsb_GastoAdqSuperNegocios = dto.GastoAdqSuperNegocios;
                        resBal.Rsb_OtrosGasDeducIngBrutos = dto.OtrosGasDeducIngBrutos;
                        resBal.Rsb_Arriendos = dto.Arriendos;
                        resBal.Rsb_GastosMedioAmbiente = dto.GastosMedioAmbiente;
                        resBal.Rsb_GastoClienteUsuario = dto.GastoClienteUsuario;
                        uow.ShrT_ResultadoSegunBalance.Add(resBal);
                        // Saving assigns Rsb_Id, which the later query and the rebuilt DTO depend
                        // on.
                        uow.Save();
                        dto.Id = resBal.Rsb_Id;
                    }
                        
                    // The row is loaded again in both branches, so one mapping path serves new and
                    // existing rows alike.
                    var datos = uow.ShrT_ResultadoSegunBalance.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                    // DdanDal runs as its own call, outside this unit of work; its result is used
                    // only when it is not null.
                    var depfinanciera = DdanDal.ObtenerDdan(null, VarGlobal.IdContribuyente);

                    // GetAll is not filtered by contributor, so the sum covers every donation row
                    // it returns.
                    var donaciones = uow.ShrT_Donacion.GetAll();
                    var gastosDonaciones = (long)0;

                    // Null totals count as 0, and the sum stays 0 when there are no rows; for
                    // example, 1000, null and 500 give 1500.
                    if (donaciones.Any()) gastosDonaciones = donaciones.Sum(p => p.Dnn_TotalDonacion.GetValueOrDefault());

                    // The DTO is rebuilt here, replacing the one used for the insert, and its Id
                    // comes from the loaded row.
                    dto = new ResBalanceDto();
                    dto.Id = datos.Rsb_Id;
                    dto.IdContribuyente = datos.Cnt_Id;
                    dto.IngGiroPerDev = datos.Rsb_IngGiroPerDev;
                    dto.RentasFuenteExtranjera = datos.Rsb_RentasFuenteExtranjera;
                    dto.InteresesPerDev = datos.Rsb_InteresesPerDev;
                    dto.OtrosIngPerDev = datos.Rsb_OtrosIngPerDev;
                    dto.CostoDirectoBienesServ = datos.Rsb_CostoDirectoBienesServ;
                    dto.Remuneraciones = datos.Rsb_Remuneraciones;
                    // DepreFinancieraEjercicio keeps the DTO's default when DdanDal returns null.
                    if(depfinanciera!=null)dto.DepreFinancieraEjercicio = depfinanciera.DepFinanciera;
                    dto.InteresesPagAdeu = datos.Rsb_InteresesPagAdeu;
                    // Donations and depreciation are worked out on every read and are not stored
                    // in the balance row.
                    dto.GastosDonaciones = gastosDonaciones;
                    dto.OtrosGastosFinancieros = datos.Rsb_OtrosGastosFinancieros;
                    dto.GastosInvDesCertif = datos.Rsb_GastosInvDesCertif;
                    dto.GastosInvDesNoCertif = datos.Rsb_GastosInvDesNoCertif;
                    dto.CostosGasRtasFuenteExt = datos.Rsb_CostosGasRtasFuenteExt;
                    dto.GastosImpRtaImpDiferido = datos.Rsb_GastosImpRtaImpDiferido;
                    dto.GastoAdqSuperNegocios = datos.Rsb_GastoAdqSuperNegocios;
                    dto.OtrosGasDeducIngBrutos = datos.Rsb_OtrosGasDeducIngBrutos;
                    dto.Arriendos = datos.Rsb_Arriendos;
                    dto.GastosMedioAmbiente = datos.Rsb_GastosMedioAmbiente;
                    dto.GastoClienteUsuario = datos.Rsb_GastoClienteUsuario;
                }

                return dto;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }

        /// <summary>
        /// Guarda la tercera tabla del paso 3 de la parte 1 de retiros por socios
        /// </summary>
        /// <param name="dto">Objeto con los datos a guardar</param>
        /// <returns>ResBalanceDto</returns>
        public static ResBalanceDto GuardarResBalance(ResBalanceDto dto)
        {
            try
            {
                using (var uow = new UnitOfWork())
                {
                    using (var transaction = uow.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        var resBal = uow.ShrT_ResultadoSegunBalance.GetAll().Where(p => p.Rsb_Id == dto.Id).SingleOrDefault();
                        // These are the seventeen stored amounts; GastosDonaciones and
                        // DepreFinancieraEjercicio are not written back.
                        resBal.Rsb_IngGiroPerDev = dto.IngGiroPerDev;
                        resBal.Rsb_RentasFuenteExtranjera = dto.RentasFuenteExtranjera;
                        resBal.Rsb_InteresesPerDev = dto.InteresesPerDev;
                        resBal.Rsb_OtrosIngPerDev = dto.OtrosIngPerDev;
                        resBal.Rsb_CostoDirectoBienesServ = dto.CostoDirectoBienesServ;
                        resBal.Rsb_Remuneraciones = dto.Remuneraciones;
                        resBal.Rsb_InteresesPagAdeu = dto.InteresesPagAdeu;
                        resBal.Rsb_OtrosGastosFinancieros = dto.OtrosGastosFinancieros;
                        resBal.Rsb_GastosInvDesCertif = dto.GastosInvDesCertif;
                        resBal.Rsb_GastosInvDesNoCertif = dto.GastosInvDesNoCertif;
                        resBal.Rsb_CostosGasRtasFuenteExt = dto.CostosGasRtasFuenteExt;
                        resBal.Rsb_GastosImpRtaImpDiferido = dto.GastosImpRtaImpDiferido;
                        resBal.Rsb_GastoAdqSuperNegocios = dto.GastoAdqSuperNegocios;
                        resBal.Rsb_OtrosGasDeducIngBrutos = dto.OtrosGasDeducIngBrutos;
                        resBal.Rsb_Arriendos = dto.Arriendos;
                        resBal.Rsb_GastosMedioAmbiente = dto.GastosMedioAmbiente;
                        resBal.Rsb_GastoClienteUsuario = dto.GastoClienteUsuario;

                        // Saving the row before the node update keeps both writes inside the same
                        // transaction.
                        uow.Save();

                        // ResultadoBalance is read from the DTO and is not computed here; it is
                        // the value stored in the node.
                        var resultadoBalance = dto.ResultadoBalance;

                        var contribuyente = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                        var tipoRegimen = contribuyente.Cnt_Regimen;
                        int nodoResBalance = 0;

                        // GetNodo maps the contributor's regime and the key "ResBalance" to the
                        // Est_Id of the target structure row.
                        nodoResBalance = DrareNor.Constantes.GetNodo(tipoRegimen, "ResBalance");

                        var resBalance = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Est_Id == nodoResBalance).SingleOrDefault();
                        // When the regime has no such structure row, the node update is skipped
                        // and the balance fields are still saved.
                        if (resBalance != null)
                            resBalance.Eco_MonTotAcum = resultadoBalance;

                        uow.Save();

                        // Commit makes the row update and the node update take effect together.
                        transaction.Commit();
                    }
                }
                // The same DTO instance passed in is returned without changes.
                return dto;
            }
            catch (Exception e)
            {
                ExceptionPolicy.HandleException(e, "DAL");
                throw new SelnoRixException(e.Message, e, "DAL");
            }
        }
    }
}
