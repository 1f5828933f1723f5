/*
 * Points the F22 and DDJJ database singletons at the connection strings currently held in
 * VarGlobal, then returns true; on failure it runs the "DAL" exception policy and rethrows the
 * error wrapped in SelnoRixException.
 */
using System;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
  public static class ConexionesDal
  {
    /// <summary>
    /// Cuando se cambia el identificador del contribuyente.
    /// </summary>
    public static bool ActualizaConexiones()
    {
      try
      {
        // A null instance is skipped rather than created, so only a database object that already
        // exists gets the new connection string.
        if (BaseDatosF22.Instancia != null) BaseDatosF22.Instancia.ConnectionString = VarGlobal.DbMaDbTraspasoF22;
        if (BaseDatosDDJJ.Instancia != null) BaseDatosDDJJ.Instancia.ConnectionString = VarGlobal.DbMaDbTraspasoDDJJ;

        return true;
      }
      catch (Exception ex)
      {
        ExceptionPolicy.HandleException(ex, "DAL");
        throw new SelnoRixException(ex.Message, ex, "DAL");
      }
    }
  }
}
