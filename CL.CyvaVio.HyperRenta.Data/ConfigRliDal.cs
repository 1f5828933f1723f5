/*
 * Reads and saves which nodes of the ShrT_Estructura tree are marked visible, and which saved
 * choice each company has in ShrT_RliConfigEmpresas. Queries go through SqlZ: ExcQry uses the
 * current database, ExcQryBdCc a separate one, and ExcQryOtroContrib the database of another RUT.
 * The regimen and RUT come from VarGlobal, so every call acts on whichever taxpayer is currently
 * set. GuardarConfig rewrites the visible flags and then the company row.
 * GetLstOtrasEmpresasConfigRli lists the user's other companies whose saved choice is PROPIA.
 */
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
  public class ConfigRliDal
  {
    /// <summary>
    /// Obtiene estructura de la base de datos
    /// </summary>        
    public static System.Collections.Generic.List<Entity.ConfigRliDto> GetLstConfigRliDto()
    {
      var listaDto = new System.Collections.Generic.List<Entity.ConfigRliDto>();

      // Ordering by Est_Nivel and then Est_Orden returns the nodes level by level, with siblings
      // in their stored order; the structure type is pasted into the SQL text.
      SqlRows rowsConfigRli = SqlZ.ExcQry(@"
      SELECT Est_Id, Est_Parent, Est_Descripcion
      FROM ShrT_Estructura WHERE Tie_Id = " + Util.DrareNor.Constantes.GetTipoEstructura("").ToString() + @" ORDER BY Est_Nivel, Est_Orden", true);
      foreach (SqlRow row in rowsConfigRli) { listaDto.Add(new Entity.ConfigRliDto(row.GetInt("Est_Id"), row.GetInt("Est_Parent"), row.GetStr("Est_Descripcion"))); }
      return listaDto;
    }

    public static System.Collections.Generic.List<int> GetLstIdsNodosConHijos()
    {
      var lstIdsNodosConHijos = new System.Collections.Generic.List<int>();

      // GROUP BY returns each parent id once, so a node with three children appears a single time;
      // root rows with a null parent are excluded.
      SqlRows rows = SqlZ.ExcQry(@"
      SELECT Est_Parent FROM ShrT_Estructura WHERE Tie_Id = " + Util.DrareNor.Constantes.GetTipoEstructura("").ToString() + @" AND Est_Parent IS NOT NULL GROUP BY Est_Parent", true);
      foreach (SqlRow row in rows) { lstIdsNodosConHijos.Add(row.GetInt("Est_Parent")); }
      // Ascending order, so parents found as 12, 3, 7 come back as 3, 7, 12; the other id lists
      // below are sorted the same way.
      lstIdsNodosConHijos.Sort();

      return lstIdsNodosConHijos;
    }

    public static System.Collections.Generic.List<int> GetLstIdsNodosConfigSugerida()
    {
      var lstIdsNodosConfigSugerida = new System.Collections.Generic.List<int>();

      // The regimen string is concatenated inside quotes into the SQL text; rows come from the
      // ExcQryBdCc database, not the current one.
      SqlRows rows = SqlZ.ExcQryBdCc(@"SELECT Est_Id FROM ShrT_RliConfigSugerida WHERE regimen = '" + CrossCutting.VarGlobal.TipoRegimenContribuyente + "'", true);
      foreach (SqlRow row in rows) { lstIdsNodosConfigSugerida.Add(row.GetInt("Est_Id")); }
      lstIdsNodosConfigSugerida.Sort();

      return lstIdsNodosConfigSugerida;
    }

    public static System.Collections.Generic.List<int> GetLstIdsNodosConfigPropia()
    {
      var lstIdsNodosConfigPropia = new System.Collections.Generic.List<int>();

      // Unlike the structure queries above, there is no Tie_Id filter, so every row flagged 1
      // counts, whatever its structure type.
      SqlRows rows = SqlZ.ExcQry(@"SELECT Est_Id FROM ShrT_Estructura WHERE configVisible = 1", true);
      foreach (SqlRow row in rows) { lstIdsNodosConfigPropia.Add(row.GetInt("Est_Id")); }
      lstIdsNodosConfigPropia.Sort();

      return lstIdsNodosConfigPropia;
    }

    public static System.Collections.Generic.List<int> GetLstIdsNodosConfigOtraEmpresa(string rutOtraEmpresa)
    {
      var lstIdsNodosConfigOtraEmpresa = new System.Collections.Generic.List<int>();

      // Same query as GetLstIdsNodosConfigPropia, but run against the database selected by
      // rutOtraEmpresa.
      SqlRows rows = SqlZ.ExcQryOtroContrib(@"SELECT Est_Id FROM ShrT_Estructura WHERE configVisible = 1", rutOtraEmpresa, true);
      foreach (SqlRow row in rows) { lstIdsNodosConfigOtraEmpresa.Add(row.GetInt("Est_Id")); }
      lstIdsNodosConfigOtraEmpresa.Sort();

      return lstIdsNodosConfigOtraEmpresa;
    }

    public static string GetConfigRliEmpresa()
    {
      // GetRow(0) takes the first match; the null-conditional returns null instead of throwing
      // when no row comes back.
      SqlRow row = SqlZ.ExcQryBdCc(@"SELECT config FROM ShrT_RliConfigEmpresas WHERE rutEmpresa = " + CrossCutting.VarGlobal.RutContribuyente, true).GetRow(0);
      return row?.GetStr("config");
    }


    public static void GuardarConfig(ConfigRli config, System.Collections.Generic.List<int> lstIds, bool configIni = false)
    {
      // Clearing every flag first means ids missing from lstIds end up NULL; with lstIds {3, 7},
      // only nodes 3 and 7 keep configVisible = 1, and each id costs one UPDATE.
      SqlZ.ExcQry(@"UPDATE ShrT_Estructura SET configVisible = NULL", true);
      foreach (int id in lstIds) { SqlZ.ExcQry("UPDATE ShrT_Estructura SET configVisible = 1 WHERE Est_Id = " + id, true); }

      string regimenContrib = CrossCutting.VarGlobal.TipoRegimenContribuyente;
      string rutContrib = CrossCutting.VarGlobal.RutContribuyente;
      string configContrib = config.ToString();

      // configIni selects an INSERT for a company with no row yet, otherwise an UPDATE of its row.
      // The INSERT names no columns, so its values go in by position: regimen, config text, then
      // the RUT unquoted as a number.
      if (configIni)
        SqlZ.ExcQryBdCc("INSERT INTO ShrT_RliConfigEmpresas VALUES ('" + regimenContrib + "', '" + configContrib + "', " + rutContrib + ")", true);
      else
        SqlZ.ExcQryBdCc("UPDATE ShrT_RliConfigEmpresas SET config = '" + configContrib + "' WHERE rutEmpresa = " + rutContrib, true);
    }

    /// <summary>
    /// Lista con los RUT de empresas particulares del mismo usuario
    /// </summary>
    public static System.Collections.Generic.List<string> GetLstOtrasEmpresasConfigRli()
    {
      var listaRet = new System.Collections.Generic.List<string>();

      string regimenContrib = CrossCutting.VarGlobal.TipoRegimenContribuyente;
      string rutContrib = CrossCutting.VarGlobal.RutContribuyente;
      string configContrib = ConfigRli.PROPIA.ToString();

      // The user's taxpayer list is loaded once; below it maps each RUT found to a display label.
      var empresas = MicrosoftAccess.MaContribuyenteDal.ObtenerContribuyente(CrossCutting.VarGlobal.UsrIdUsuario, CrossCutting.VarGlobal.IdProdExt, 2023, "");

      // Only other companies (rutEmpresa differs from the current RUT) with the same regimen and a
      // saved config equal to PROPIA's text are selected.
      SqlRows rows = SqlZ.ExcQryBdCc(@"
      SELECT rutEmpresa FROM ShrT_RliConfigEmpresas WHERE regimen = '" + regimenContrib + @"' AND config = '" + configContrib + "' AND rutEmpresa <> " + rutContrib, true);

      foreach (SqlRow row in rows)
      {
        // A RUT not in the user's list is dropped, so only companies the user owns are returned,
        // each as RutWithDvAndNombreCorto.
        var empPropietario = empresas.Where(x => x.Rut == row.GetInt("rutEmpresa")).FirstOrDefault();
        if (empPropietario != null) listaRet.Add(empPropietario.RutWithDvAndNombreCorto);
      }

      return listaRet;
    }
  }
}
