using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
  /// <summary>
  /// Clase responsable de interactuar con la base de datos, específicamente en tabla ShrT_SaldoRegimenTrans
  /// </summary>
  public class SaldoRegimenTransDal
  {
    /// <summary>
    /// Método que elimina la información del id indicado en la tabla ShrT_SaldoRegimenTrans
    /// </summary>
    public static void EliminarSaldoRegimenTrans(int id)
    {
      // The id is concatenated into the SQL text. That is workable only because the parameter is
      // an int.
      try
      {
        SqlZ
          .ExcQry("DELETE FROM Shrt_SaldoRegimenTrans WHERE Regtra_idRegTra = " + id, true);
      }
      catch (Exception ex)
      {
        // The exception is logged under the "DAL" policy and then always rethrown wrapped in a
        // SelnoRixException.
        ExceptionPolicy.HandleException(ex, "DAL");
        throw new SelnoRixException(ex.Message, ex, "DAL");
      }
    }
    /// <summary>
    /// Método que guarda la información en la tabla ShrT_SaldoRegimenTrans
    /// </summary>
    public static void GuardarSaldoRegimenTrans(List<SaldoRegimenTransDto> ent)
    {
      try
      {
        // Each item replaces any row with the same id. The work is not wrapped in a transaction,
        // so a failure partway through leaves earlier items already written.
        foreach (SaldoRegimenTransDto item in ent)
        {
          // The cast throws if Regtra_idRegTra is null, before any parameter is added.
          EliminarSaldoRegimenTrans((int)item.Regtra_idRegTra);

          // Parameters accumulate in SqlZ until Insert consumes them, so they must be added right
          // before each Insert.
          SqlZ.AddPar("Regtra_idRegTra", item.Regtra_idRegTra);
          SqlZ.AddPar("Regtra_UtilidadBruta", item.Regtra_UtilidadBruta);
          SqlZ.AddPar("Regtra_CreditoIDPCsinrestitucion", item.Regtra_CreditoIDPCsinrestitucion);
          SqlZ.AddPar("Regtra_CreditoIDPCconrestitucion", item.Regtra_CreditoIDPCconrestitucion);
          SqlZ.Insert("Shrt_SaldoRegimenTrans");
        }
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "DAL");
        throw new SelnoRixException(ex.Message, ex, "DAL");
      }
    }
    /// <summary>
    /// Metodo que obtiene la información desde ShrT_SaldoRegimenTrans
    /// </summary>
    public static List<SaldoRegimenTransDto> ObtenerSaldoRegimenTrans()
    {
      var ent = new List<SaldoRegimenTransDto>();

      // Rows come back ordered by id, and every field is nullable.
      var rows = SqlZ.ExcQry(@"
      SELECT
        Regtra_idRegTra,
        Regtra_UtilidadBruta,
        Regtra_CreditoIDPCsinrestitucion,
        Regtra_CreditoIDPCconrestitucion
      FROM Shrt_SaldoRegimenTrans
      ORDER BY Regtra_idRegTra", true);

      foreach (var row in rows)
      {
        ent.Add(new SaldoRegimenTransDto()
        {
          Regtra_idRegTra = row.GetLngN("Regtra_idRegTra"),
          Regtra_UtilidadBruta = row.GetLngN("Regtra_UtilidadBruta"),
          Regtra_CreditoIDPCsinrestitucion = row.GetLngN("Regtra_CreditoIDPCsinrestitucion"),
          Regtra_CreditoIDPCconrestitucion = row.GetLngN("Regtra_CreditoIDPCconrestitucion"),
        });
      }

      return ent;
    }
  }
}
