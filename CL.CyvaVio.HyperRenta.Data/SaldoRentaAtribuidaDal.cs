/*
 * Keeps one row, with Ren_IdRenAtri fixed at 1, in ShrT_SaldoRentaAtribuida.
 * GuardarSaldoRentaAtribuida deletes that row and then inserts the new values under the same id,
 * so saving twice still leaves a single row; ObtenerSaldoRentaAtribuida reads the table back.
 * Write errors are logged under the "DAL" policy and rethrown wrapped in SelnoRixException.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
  /// <summary>
  /// Clase responsable de interactuar con la base de datos, específicamente en tabla ShrT_SaldoRentaAtribuida
  /// </summary>
  public class SaldoRentaAtribuidaDal
  {
    /// <summary>
    /// Método que elimina toda la información guardada en la tabla ShrT_SaldoRentaAtribuida
    /// </summary>
    public static void EliminarSaldoRentaAtribuida()
    {
      try
      {
        // Only the row with id 1 is removed; rows with other ids stay.
        SqlZ
          .ExcQry("DELETE FROM ShrT_SaldoRentaAtribuida WHERE Ren_IdRenAtri = 1", true);
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "DAL");
        throw new SelnoRixException(ex.Message, ex, "DAL");
      }
    }
    /// <summary>
    /// Método que guarda la información en la tabla ShrT_SaldoRentaAtribuida
    /// </summary>
    public static void GuardarSaldoRentaAtribuida(SaldoRentaAtribuidaDto ent)
    {
      try
      {
        EliminarSaldoRentaAtribuida();

        // The id is fixed at 1 so that the delete above matches this row on the next save.
        SqlZ.AddPar("Ren_IdRenAtri", 1);
        // Null amounts are stored as 0, so reading them back gives 0, not null.
        SqlZ.AddPar("Ren_CPTPositivo", ent.Ren_CPTPositivo ?? 0);
        SqlZ.AddPar("Ren_ExcesosRetiros", ent.Ren_ExcesosRetiros ?? 0);
        SqlZ.AddPar("Ren_REX", ent.Ren_REX ?? 0);
        SqlZ.AddPar("Ren_Capital", ent.Ren_Capital ?? 0);
        SqlZ.AddPar("Ren_SACIDPC_sinRes", ent.Ren_SACIDPC_sinRes ?? 0);
        SqlZ.AddPar("Ren_SACIDPC_conRes", ent.Ren_SACIDPC_conRes ?? 0);
        SqlZ.Insert("ShrT_SaldoRentaAtribuida");
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "DAL");
        throw new SelnoRixException(ex.Message, ex, "DAL");
      }
    }
    /// <summary>
    /// Metodo que obtiene la información desde ShrT_SaldoRentaAtribuida
    /// </summary>
    public static SaldoRentaAtribuidaDto ObtenerSaldoRentaAtribuida()
    {
      var ent = new SaldoRentaAtribuidaDto();

      // There is no WHERE clause, so the first row returned is used.
      SqlRow row = SqlZ.ExcQry(@"
      SELECT
	      Ren_IdRenAtri,
	      Ren_CPTPositivo,
	      Ren_ExcesosRetiros,
	      Ren_REX,
	      Ren_Capital,
	      Ren_SACIDPC_sinRes,
	      Ren_SACIDPC_conRes
      FROM ShrT_SaldoRentaAtribuida", true)
      .GetRow(0);
      if (row != null)
      {
        ent.Ren_IdRenAtri = row.GetLngN("Ren_IdRenAtri");
        ent.Ren_CPTPositivo = row.GetLngN("Ren_CPTPositivo");
        ent.Ren_ExcesosRetiros = row.GetLngN("Ren_ExcesosRetiros");
        ent.Ren_REX = row.GetLngN("Ren_REX");
        ent.Ren_Capital = row.GetLngN("Ren_Capital");
        ent.Ren_SACIDPC_sinRes = row.GetLngN("Ren_SACIDPC_sinRes");
        ent.Ren_SACIDPC_conRes = row.GetLngN("Ren_SACIDPC_conRes");
      }

      // The DTO is returned even when no row exists, with none of its properties filled, so
      // callers always get an object and never null.
      return ent;
    }
  }
}
