/*
 * Keeps the table ShrT_ControlRentasRetiradas, which has one row per company RUT with its amount
 * columns and an adjudi flag. GetLstValores maps every row to a DTO, reading from the year that
 * ExcQry_AnioActual_o_Anterior picks through the flag. Guardar replaces stored rows with a list.
 * TraspasoAnioAnterior chains the two: it reads with the flag set and writes the result back into
 * the current table.
 */
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class ControlRentasRetiradasDal
    {
        /// <summary>
        /// Returns an empty list when the query yields no rows; every column is read with a
        /// non-nullable getter.
        /// </summary>
        public static List<ControlRentasRetiradasDto> GetLstValores(bool anioAnterior = false)
        {
            var lst = new List<ControlRentasRetiradasDto>();
            var dr = SqlZ.ExcQry_AnioActual_o_Anterior("SELECT * FROM ShrT_ControlRentasRetiradas", anioAnterior);
            foreach (SqlRow row in dr)
            {
                lst.Add(new ControlRentasRetiradasDto
                {
                    RutEmp = row.GetStr("rutEmp"),
                    NomEmp = row.GetStr("nomEmp"),
                    RenAfe = row.GetLng("renAfe"),
                    RenRap = row.GetLng("renRap"),
                    RenPer = row.GetLng("renPer"),
                    ExcDis = row.GetLng("excDis"),
                    UtiAfe = row.GetLng("utiAfe"),
                    RenGen = row.GetLng("renGen"),
                    RenExe = row.GetLng("renExe"),
                    OtrRen = row.GetLng("otrRen"),
                    IngRen = row.GetLng("ingRen"),
                    Nr19sd = row.GetLng("nr19sd"),
                    Nr19cd = row.GetLng("nr19cd"),
                    Nr20sd = row.GetLng("nr20sd"),
                    Nr20cd = row.GetLng("nr20cd"),
                    SuReSd = row.GetLng("suReSd"),
                    SuReCd = row.GetLng("suReCd"),
                    CrIp17 = row.GetLng("crIp17"),
                    Ac16sd = row.GetLng("ac16sd"),
                    Ac16cd = row.GetLng("ac16cd"),
                    CrIp16 = row.GetLng("crIp16"),
                    CreImp = row.GetLng("creImp"),
                    SalTot = row.GetLng("salTot"),
                    Adjudi = row.GetBln("adjudi")
                });
            }
            return lst;
        }

        public static void TraspasoAnioAnterior()
        {
            // Rows flagged adjudi are left out of the carry-over. Guardar is called without a RUT,
            // so every current row is deleted first, and running this twice gives the same table
            // instead of duplicates.
            var lst = GetLstValores(true).Where(x => x.Adjudi == false).ToList();
            Guardar(lst);
        }

        /// <summary>
        /// With rutEmp null the whole table is replaced. With a RUT, only that company's rows are
        /// deleted but every list item is still inserted, so the list should then hold only that
        /// company's rows, or the other companies end up duplicated.
        /// </summary>
        public static void Guardar(List<ControlRentasRetiradasDto> lst, string rutEmp = null)
        {
            //Eliminar datos anteriores
            if (rutEmp == null)
                SqlZ.ExcQry("DELETE FROM ShrT_ControlRentasRetiradas");
            else
            {
                // Binds @rutEmp in the delete that follows.
                SqlZ.AddPar("rutEmp", rutEmp);
                SqlZ.ExcQry("DELETE FROM ShrT_ControlRentasRetiradas WHERE rutEmp = @rutEmp");
            }
            //Insertar los datos
            foreach (var dto in lst)
            {
                SqlZ.AddPar("rutEmp", dto.RutEmp);
                SqlZ.AddPar("nomEmp", dto.NomEmp);
                SqlZ.AddPar("renAfe", dto.RenAfe);
                SqlZ.AddPar("renRap", dto.RenRap);
                SqlZ.AddPar("renPer", dto.RenPer);
                SqlZ.AddPar("excDis", dto.ExcDis);
                SqlZ.AddPar("utiAfe", dto.UtiAfe);
                SqlZ.AddPar("renGen", dto.RenGen);
                SqlZ.AddPar("renExe", dto.RenExe);
                SqlZ.AddPar("otrRen", dto.OtrRen);
                SqlZ.AddPar("ingRen", dto.IngRen);
                SqlZ.AddPar("nr19sd", dto.Nr19sd);
                SqlZ.AddPar("nr19cd", dto.Nr19cd);
                SqlZ.AddPar("nr20sd", dto.Nr20sd);
                SqlZ.AddPar("nr20cd", dto.Nr20cd);
                SqlZ.AddPar("suReSd", dto.SuReSd);
                SqlZ.AddPar("suReCd", dto.SuReCd);
                SqlZ.AddPar("crIp17", dto.CrIp17);
                SqlZ.AddPar("ac16sd", dto.Ac16sd);
                SqlZ.AddPar("ac16cd", dto.Ac16cd);
                SqlZ.AddPar("crIp16", dto.CrIp16);
                SqlZ.AddPar("creImp", dto.CreImp);
                SqlZ.AddPar("salTot", dto.SalTot);
                SqlZ.AddPar("adjudi", dto.Adjudi);

                SqlZ.Insert("ShrT_ControlRentasRetiradas");
            }
        }
    }
}
