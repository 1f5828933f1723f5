/*
 * Writes the detail rows of ShrT_TerminoGiroBDetalle and reads single values from ShrT_LibroSTUT.
 * Guardar clears the detail table through EliminarDetalle and inserts the new list inside one
 * TransactionScope. ModificarTipo changes the Tipo of one row found by its id. GetValorStut looks
 * up one Stu_Valor by its Sec_Orden key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Transactions;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util;


namespace CL.CyvaVio.HyperRenta.Data
{
    public static class TerminoGiroDal
    {
        /// <summary>
        /// Deletes every detail row with no filter. Called from Guardar, it joins that scope's
        /// transaction; called on its own, it takes part in a transaction only if the caller opened
        /// one.
        /// </summary>
        public static void EliminarDetalle()
        {
            String qry = "";
            qry = "DELETE FROM ShrT_TerminoGiroBDetalle";
            SqlZ.ExcQry(qry);
        }

        public static void ModificarTipo(int tipo, int id)
        {
            SqlZ.AddPar("Tipo", tipo);
            SqlZ.Update("ShrT_TerminoGiroBDetalle", "id", id);
        }

        public static long GetValorStut(string secuenciaSaldos)
        {
            SqlZ.AddPar("secuenciaSaldos", secuenciaSaldos);
            // Only the first matching row is read. The null check returns 0 when no row matches,
            // so a missing key looks the same as a stored 0.
            var rows = SqlZ.ExcQry("SELECT Stu_Valor FROM ShrT_LibroSTUT WHERE Sec_Orden = @secuenciaSaldos").GetRow(0);
            if (rows == null)
                return 0;
            return rows.GetLng("Stu_Valor");
        }

        /// <summary>
        /// Rewrites the table in full: every earlier detail row is deleted before the list is
        /// inserted, and an empty list leaves the table empty. It all runs in one transaction, so a
        /// failed insert leaves the earlier rows in place.
        /// </summary>
        public static void Guardar(List<RentasAtribuidasTerGiroDto> lst)
        {
            using (var scope = new TransactionScope())
            {
                EliminarDetalle();
                foreach (var dto in lst)
                {
                    // Each DTO's own ID is written into Id, so the row ids come from the caller's
                    // list.
                    SqlZ.AddPar("Id", dto.ID);
                    SqlZ.AddPar("Nombre", dto.Nombre);
                    SqlZ.AddPar("Rut", dto.Rut);
                    SqlZ.AddPar("RutDv", dto.RutDv);
                    SqlZ.AddPar("Tipo", dto.Tipo);
                    SqlZ.AddPar("TipoPersona", dto.TipoPersona);
                    SqlZ.AddPar("PorcParticipacion", dto.PorcParticipacion);
                    SqlZ.AddPar("RtaAtribuibles", dto.RtaAtribuibles);
                    SqlZ.AddPar("RexRtaRap", dto.RexRtaRap);
                    SqlZ.AddPar("RexOtraRtaPer", dto.RexOtraRtaPer);
                    SqlZ.AddPar("RexRentasExcesoDistrD", dto.RexRentasExcesoDistrD);
                    SqlZ.AddPar("RexRtaIsfut", dto.RexRtaIsfut);
                    SqlZ.AddPar("RexBRentasG31121983", dto.RexBRentasG31121983);
                    SqlZ.AddPar("RexRenCapPopu", dto.RexRenCapPopu);
                    SqlZ.AddPar("RexRtaExcIcgRia", dto.RexRtaExcIcgRia);
                    SqlZ.AddPar("RexIngNoRta", dto.RexIngNoRta);
                    SqlZ.AddPar("SacNsrSinDrDev", dto.SacNsrSinDrDev);
                    SqlZ.AddPar("SacNsrConDrDev", dto.SacNsrConDrDev);
                    SqlZ.AddPar("SacRegBNoRes2020SinDev", dto.SacRegBNoRes2020SinDev);
                    SqlZ.AddPar("SacRegBNoRes2020ConDev", dto.SacRegBNoRes2020ConDev);
                    SqlZ.AddPar("SacSrSinDrDev", dto.SacSrSinDrDev);
                    SqlZ.AddPar("SacSrConDrDev", dto.SacSrConDrDev);
                    SqlZ.AddPar("SacCredTotalAnnioAct", dto.SacCredTotalAnnioAct);
                    SqlZ.AddPar("SacSinDrDev", dto.SacSinDrDev);
                    SqlZ.AddPar("SacConDrDev", dto.SacConDrDev);
                    SqlZ.AddPar("SacCredTotalAnnioAnt", dto.SacCredTotalAnnioAnt);
                    SqlZ.AddPar("CreditoImpTasaEx21", dto.CreditoImpTasaEx21);
                    SqlZ.AddPar("STUT", dto.STUT);
                    SqlZ.Insert("ShrT_TerminoGiroBDetalle");
                }
                // Complete is the last step, so the scope commits only after the delete and every
                // insert have succeeded; an exception skips it, and disposing the scope rolls
                // everything back.
                scope.Complete();
            }
        }
    }
}
