/*
 * Maintains table Shrt_Saldo14Transitorio, whose rows are keyed by TTra_id14Tra, through the SqlZ
 * helper rather than the entity model. GuardarSaldo14Transitorio replaces each given row by
 * deleting it with EliminarSaldo14Transitorio and then inserting it. For regimes "14 A" and "14 G"
 * it then copies the gross profit of row 3 into the contributor's structure entry through a
 * UnitOfWork. ObtenerSaldo14Transitorio reads all rows back in key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Data
{
    public class Saldo14TransitorioDal
    {

        /// <summary>
        /// Eliminar registros tributarios tabla Saldo14Transitorio 
        /// </summary>
        /// <param name="id"></param>
        public static void EliminarSaldo14Transitorio(int id)
        {
            try
            {
                // The id is an int, so the concatenated text holds only digits and an optional
                // minus sign.
                string q = "Delete from  [Shrt_Saldo14Transitorio] where  "
                    + "[TTra_id14Tra] = " + id.ToString();

                SqlZ.ExcQry(q, true);
            }

            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        /// <summary>
        /// Guardar resultados en la tabla Saldo14Transitorio 
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="regimen"></param>
        /// <param name="idContrib"></param>
        public static void GuardarSaldo14Transitorio(List<Saldo14TransitorioDto> ent, string regimen, int idContrib)
        {
            try
            {
                // Deleting before inserting makes each save a replace by id: saving the same id
                // twice leaves one row holding the last values.
                foreach (var dtoItem in ent)
                {
                    EliminarSaldo14Transitorio((int) dtoItem.Tra_id14Tra);

                    // The five parameters added here are gathered before Insert writes them as one
                    // row into the named table.
                    SqlZ.AddPar("TTra_id14Tra", dtoItem.Tra_id14Tra);
                    SqlZ.AddPar("TTra_UtilidadBruta", dtoItem.Tra_UtilidadBruta);
                    SqlZ.AddPar("TTra_CreditoIDPCsinrestitucion", dtoItem.Tra_CreditoIDPCsinrestitucion);
                    SqlZ.AddPar("TTra_CreditoIDPCconrestitucion", dtoItem.Tra_CreditoIDPCconrestitucion);
                    SqlZ.AddPar("TTra_Articulo", dtoItem.Tra_Articulo);
                    SqlZ.Insert("Shrt_Saldo14Transitorio");
                }

                // This runs after the loop, so row 3 read below already holds any value saved in
                // this call.
                if (regimen.In("14 A", "14 G"))
                {
                    long utilidadBruta = 0;

                    var x = SqlZ.ExcQry("SELECT TTra_UtilidadBruta FROM Shrt_Saldo14Transitorio WHERE TTra_id14Tra = 3", true).GetRow(0);
                    // If row 3 is absent the amount stays 0, and 0 is written to the structure
                    // entry.
                    if (x != null) utilidadBruta = x.GetLng("TTra_UtilidadBruta");

                    using (var unit = new UnitOfWork())
                    {
                        // The entry is matched by contributor id and by the node that GetNodo
                        // returns for the regime and the key "Ingresodiferidocambioregimen"; its
                        // Eco_MonTotAcum is overwritten, not added to.
                        var entity = unit.ShrT_EstructuraContrib.GetAll().Where(p =>
                                 p.Cnt_Id == idContrib &&
                                 p.Est_Id ==
                                 DrareNor.Constantes.GetNodo(regimen, "Ingresodiferidocambioregimen"))
                               .SingleOrDefault();
                        entity.Eco_MonTotAcum = utilidadBruta;

                        unit.Save();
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
        /// Consultar tabla Saldo14Transitorio
        /// </summary>
        /// <returns></returns>
        public static List<Saldo14TransitorioDto> ObtenerSaldo14Transitorio()
        {
            // This method has no try block, so SqlZ errors reach the caller unwrapped.
            var listDto = new List<Saldo14TransitorioDto>();

            SqlRows rows;

            rows = SqlZ.ExcQry("Select * from [Shrt_Saldo14Transitorio] order by [TTra_id14Tra]", true);

            if (rows != null) { 
                foreach (SqlRow row in rows)
                {

                    var entityDto = new Saldo14TransitorioDto();

                    // Each nullable column is copied only when it has a value, so a null leaves
                    // the DTO's default; a null rows result gives an empty list.
                    if (row.GetLngN("TTra_id14Tra").HasValue) entityDto.Tra_id14Tra = row.GetLngN("TTra_id14Tra").Value;
                    if (row.GetLngN("TTra_UtilidadBruta").HasValue) entityDto.Tra_UtilidadBruta = row.GetLngN("TTra_UtilidadBruta").Value;
                    if (row.GetLngN("TTra_CreditoIDPCsinrestitucion").HasValue) entityDto.Tra_CreditoIDPCsinrestitucion = row.GetLngN("TTra_CreditoIDPCsinrestitucion").Value;
                    if (row.GetLngN("TTra_CreditoIDPCconrestitucion").HasValue) entityDto.Tra_CreditoIDPCconrestitucion = row.GetLngN("TTra_CreditoIDPCconrestitucion").Value;
                    entityDto.Tra_Articulo = row.GetStr("TTra_Articulo");
                    listDto.Add(entityDto);
                  
                }


            }

            return listDto;
        }
    }
}
