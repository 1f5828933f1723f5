/*
 * Adds up amounts from a list of percepciones into three totals and writes each total onto a
 * contributor structure row. It then rolls those per-node amounts up a tree of structure nodes and
 * reads totals back from that tree. ActualizarPercepcionesRLI passes each total to
 * ActualizarNodoRLI, which uses GetEcoIdNodo to turn a node name into an Eco_Id before updating
 * Eco_MonTotAcum. AgruparMontosRLI rebuilds MontoAgrupado, and GetListValoresAgrupadosRLI and both
 * GetTotal methods call it before reading. The anioAnterior flag sends every grouping query to
 * either the current or the previous year's data through SqlZ.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
  public static class FuncionesDB
  {
    /// <summary>
    /// Returns the Eco_Ids of the three updated nodes in a fixed order: the MontoLiquidoRecibido,
    /// IDPC and IPE totals. An entry of 0 means that node could not be resolved and nothing was
    /// written for it.
    /// </summary>
    public static List<int> ActualizarPercepcionesRLI(List<PercepcionDto> list)
    {
      var Eco_MonTotAcum = (long?)0;

      // Each property's sum over the whole list is cast to long before it is added to the running
      // total.
      Eco_MonTotAcum += (long)list.Sum(p => p.AfecCredAnio);
      Eco_MonTotAcum += (long)list.Sum(p => p.AfecCredAnioAnt);
      Eco_MonTotAcum += (long)list.Sum(p => p.AfecIdpcVol);
      Eco_MonTotAcum += (long)list.Sum(p => p.AfecSinCred);
      Eco_MonTotAcum += (long)list.Sum(p => p.IngRtaAtribRap);
      Eco_MonTotAcum += (long)list.Sum(p => p.IngRtaPerc);
      Eco_MonTotAcum += (long)list.Sum(p => p.ExeDisDespro);
      Eco_MonTotAcum += (long)list.Sum(p => p.IngRtaAtribIsfut);
      Eco_MonTotAcum += (long)list.Sum(p => p.Ren1983AfecISFUT);
      Eco_MonTotAcum += (long)list.Sum(p => p.RenExeIGC);
      Eco_MonTotAcum += (long)list.Sum(p => p.RtaEx);
      Eco_MonTotAcum += (long)list.Sum(p => p.IngNoRta);
      // Items with TipoRegimenEmpresa 3 had IngRtaPerc added above, and this line takes it back
      // out, so only other regimes count it. Example: IngRtaPerc of 100 on a regime 3 item and 50
      // on a regime 1 item nets 50.
      Eco_MonTotAcum -= (long)list.Where(p => p.TipoRegimenEmpresa == 3).Sum(p => p.IngRtaPerc);

      var Eco_MonTotAcumIDPC = (long?)0;
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacNsrSinDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacNsrConDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.NoSujetoSDDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.NoSujetoCDDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacSrSinDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacSrConDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacAnioAntSinDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.SacAnioAntConDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.CredRX2017SujetoSDDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.CredRX2017SujetoCDDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.CredRX2016SDDev);
      Eco_MonTotAcumIDPC += (long)list.Sum(p => p.CredRX2016CDDev);

      var Eco_MonTotAcumIPE = (long?)0;
      Eco_MonTotAcumIPE += list.Sum(p => p.SacCredIpe);
      Eco_MonTotAcumIPE += list.Sum(p => p.SacAnioAntCredIpe);

      var listEco_Id = new List<int>
      {
        ActualizarNodoRLI(Eco_MonTotAcum, "MontoLiquidoRecibido"),

        ActualizarNodoRLI(Eco_MonTotAcumIDPC, "IncrementoPorCreditoIDPC"),

        ActualizarNodoRLI(Eco_MonTotAcumIPE, "IncrementoPorCreditoIPE")
      };

      return listEco_Id;
    }

    /// <summary>
    /// If the node name does not resolve, it returns 0 without writing anything. Otherwise it
    /// overwrites Eco_MonTotAcum on the single resolved row.
    /// </summary>
    public static int ActualizarNodoRLI(long? valor, string nombreNodo)
    {
      var Eco_Id = GetEcoIdNodo(nombreNodo);
      if (Eco_Id == 0) return 0;
      SqlZ.ExcQry("UPDATE ShrT_EstructuraContrib SET Eco_MonTotAcum = " + valor + " WHERE Eco_Id = " + Eco_Id, true);
      return Eco_Id;
    }

    /// <summary>
    /// Looks the node up in two steps: the name goes to an Est_Id through Constantes.GetNodo, then
    /// that Est_Id plus the current contributor goes to an Eco_Id. It returns 0 if either step
    /// finds nothing.
    /// </summary>
    public static int GetEcoIdNodo(string nombreNodo)
    {
      var est_Id = Constantes.GetNodo(nombreNodo);
      if (est_Id == 0) return 0;
      var row = SqlZ.ExcQry("SELECT Eco_Id FROM ShrT_EstructuraContrib WHERE Cnt_Id = " + VarGlobal.IdContribuyente  + " AND Est_Id = " + est_Id, true).GetRow(0);
      if (row == null) return 0;
      return row.GetInt("Eco_Id");
    }

    /// <summary>
    /// Selects by Est_Id and takes the first row returned. It gives 0 when the name is unknown or
    /// no row exists.
    /// </summary>
    public static long GetValorNodoRLI(string nombreNodo)
    {
      var est_Id = Constantes.GetNodo(nombreNodo);
      if (est_Id == 0) return 0;
      var row = SqlZ.ExcQry("SELECT Eco_MonTotAcum FROM ShrT_EstructuraContrib WHERE Est_Id = " + est_Id, true).GetRow(0);
      if (row == null) return 0;
      return row.GetLng("Eco_MonTotAcum");
    }

    /// <summary>
    /// Reads whatever MontoAgrupado the last grouping stored. It does not call AgruparMontosRLI
    /// itself.
    /// </summary>
    public static long GetValorNodoRLIAgrupado(string nombreNodo)
    {
      var est_Id = Constantes.GetNodo(nombreNodo);
      if (est_Id == 0) return 0;
      var row = SqlZ.ExcQry("SELECT MontoAgrupado FROM ShrT_EstructuraContrib WHERE Est_Id = " + est_Id, true).GetRow(0);
      if (row == null) return 0;
      return row.GetLng("MontoAgrupado");
    }

    /// <summary>
    /// Always regroups before reading, so the rows reflect the current Eco_MonTotAcum values,
    /// ordered by Est_Id.
    /// </summary>
    public static SqlRows GetListValoresAgrupadosRLI(bool anioAnterior = false)
    {
      AgruparMontosRLI(anioAnterior);
      return SqlZ.ExcQry_AnioActual_o_Anterior("SELECT Est_Id, MontoAgrupado FROM ShrT_EstructuraContrib ORDER BY Est_Id", anioAnterior);
    }

    public static void AgruparMontosRLI(bool anioAnterior = false)
    {
      // Clears every MontoAgrupado first, so values left over from an earlier run cannot leak into
      // the sums. Nodes with no amount of their own and no children stay NULL.
      SqlZ.ExcQry_AnioActual_o_Anterior("UPDATE ShrT_EstructuraContrib SET MontoAgrupado = NULL", anioAnterior);

      var query = @"
      SELECT E.Est_Id, Eco_MonTotAcum, Est_SignoPositivo
      FROM ShrT_EstructuraContrib EC
        JOIN ShrT_Estructura E
          ON EC.Est_Id = E.Est_Id
      WHERE Eco_MonTotAcum IS NOT NULL";
      var rows = SqlZ.ExcQry_AnioActual_o_Anterior(query, anioAnterior);
      // Copies each stored amount into MontoAgrupado. When Est_SignoPositivo is false the amount
      // is negated, so 500 becomes -500 and its parents subtract it.
      foreach (var row in rows)
      {
        var Eco_MonTotAcum = row.GetLng("Eco_MonTotAcum");
        if (!row.GetBln("Est_SignoPositivo"))
          Eco_MonTotAcum = -Eco_MonTotAcum;
        query = "UPDATE ShrT_EstructuraContrib SET MontoAgrupado = " + Eco_MonTotAcum + " WHERE Est_Id = " + row.GetInt("Est_Id");
        SqlZ.ExcQry_AnioActual_o_Anterior(query, anioAnterior);
      }

      // Starts at the deepest level, nodes five levels below a root (E1 has no parent), and sums
      // them into their parent's row. Each later query works one level shallower, so a parent
      // written here is included when its own parent is summed. HAVING skips any parent whose
      // children are all NULL.
      query = @"
      SELECT SUM(MontoAgrupado) SUMA, E5.Est_Parent
      FROM Shrt_Estructura E1
        JOIN ShrT_Estructura E2
          ON E1.Est_Id = E2.Est_Parent
        JOIN ShrT_Estructura E3
          ON E2.Est_Id = E3.Est_Parent
        JOIN ShrT_Estructura E4
          ON E3.Est_Id = E4.Est_Parent
        JOIN ShrT_Estructura E5
          ON E4.Est_Id = E5.Est_Parent
        JOIN ShrT_EstructuraContrib EC
          ON E5.Est_Id = EC.Est_Id
      WHERE E1.Est_Parent IS NULL
      GROUP BY E5.Est_Parent
      HAVING SUM(MontoAgrupado) IS NOT NULL
      ORDER BY E5.Est_Parent";
      ActualizarMontoAgrupado(query, anioAnterior);

      query = @"
      SELECT SUM(MontoAgrupado) SUMA, E4.Est_Parent
      FROM Shrt_Estructura E1
        JOIN ShrT_Estructura E2
          ON E1.Est_Id = E2.Est_Parent
        JOIN ShrT_Estructura E3
          ON E2.Est_Id = E3.Est_Parent
        JOIN ShrT_Estructura E4
          ON E3.Est_Id = E4.Est_Parent
        JOIN ShrT_EstructuraContrib EC
          ON E4.Est_Id = EC.Est_Id
      WHERE E1.Est_Parent IS NULL
      GROUP BY E4.Est_Parent
      HAVING SUM(MontoAgrupado) IS NOT NULL
      ORDER BY E4.Est_Parent
      ";
      ActualizarMontoAgrupado(query, anioAnterior);

      query = @"
      SELECT SUM(MontoAgrupado) SUMA, E3.Est_Parent
      FROM Shrt_Estructura E1
        JOIN ShrT_Estructura E2
          ON E1.Est_Id = E2.Est_Parent
        JOIN ShrT_Estructura E3
          ON E2.Est_Id = E3.Est_Parent
        JOIN ShrT_EstructuraContrib EC
          ON E3.Est_Id = EC.Est_Id
      WHERE E1.Est_Parent IS NULL
      GROUP BY E3.Est_Parent
      HAVING SUM(MontoAgrupado) IS NOT NULL
      ORDER BY E3.Est_Parent
      ";
      ActualizarMontoAgrupado(query, anioAnterior);

      // The last step sums the direct children of each root into that root's row.
      query = @"
      SELECT SUM(MontoAgrupado) SUMA, E2.Est_Parent
      FROM Shrt_Estructura E1
        JOIN ShrT_Estructura E2
          ON E1.Est_Id = E2.Est_Parent
        JOIN ShrT_EstructuraContrib EC
          ON E2.Est_Id = EC.Est_Id
      WHERE E1.Est_Parent IS NULL
      GROUP BY E2.Est_Parent
      HAVING SUM(MontoAgrupado) IS NOT NULL
      ORDER BY E2.Est_Parent
      ";
      ActualizarMontoAgrupado(query, anioAnterior);
    }

    /// <summary>
    /// Writes each SUMA onto the row whose Est_Id equals Est_Parent. This replaces any value
    /// already there: children of 300 and -100 set the parent to 200, whatever the parent's own
    /// copied amount was.
    /// </summary>
    private static void ActualizarMontoAgrupado(string query, bool anioAnterior)
    {
      var rows = SqlZ.ExcQry_AnioActual_o_Anterior(query, anioAnterior);
      foreach (var row in rows)
      {
        query = "UPDATE ShrT_EstructuraContrib SET MontoAgrupado = " + row.GetLng("SUMA") + " WHERE Est_Id = " + row.GetInt("Est_Parent");
        SqlZ.ExcQry_AnioActual_o_Anterior(query, anioAnterior);
      }
    }

    /// <summary>
    /// Resolves each name to an Est_Id, regroups the current-year amounts, and adds the
    /// MontoAgrupado of every row whose Est_Id is in that set. A repeated name is not counted
    /// twice, because membership is tested once per row.
    /// </summary>
    public static long GetTotalListValoresRLI(params string[] arrNombreNodos)
    {
      var total = 0L;
      var nodos = new List<int>();
      foreach (var nombreNodo in arrNombreNodos)
        nodos.Add(Constantes.GetNodo(nombreNodo));
      var arrNodosIds = nodos.ToArray();
      var rows = GetListValoresAgrupadosRLI();
      foreach (var row in rows)
        if (row.GetInt("Est_Id").In(arrNodosIds))
          total += row.GetLng("MontoAgrupado");
      return total;
    }

    /// <summary>
    /// Same as GetTotalListValoresRLI, but the node lookup uses the previous year's regime and the
    /// grouping runs on previous-year data.
    /// </summary>
    public static long GetTotalListValoresRLI_anioAnterior(params string[] arrNombreNodos)
    {
      var total = 0L;
      var nodos = new List<int>();
      foreach (var nombreNodo in arrNombreNodos)
        nodos.Add(Constantes.GetNodo(VarGlobal.TipoRegimenContribuyenteAnioAnterior, nombreNodo));
      var arrNodosIds = nodos.ToArray();
      var rows = GetListValoresAgrupadosRLI(true);
      foreach (var row in rows)
        if (row.GetInt("Est_Id").In(arrNodosIds))
          total += row.GetLng("MontoAgrupado");
      return total;
    }

    /// <summary>
    /// Scans the rows in order and returns the first match, or 0 if none matches. Pass in preloaded
    /// rows to avoid querying again on every call.
    /// </summary>
    public static int GetEcoIdMirrorInvertido(int Eco_Id, SqlRows rows = null)
    {
      if (rows == null)
        rows = SqlRows_ListEcoIdMirrorInvertido();
      foreach (var row in rows)
        if (row.GetInt("Eco_Id") == Eco_Id)
          return row.GetInt("Eco_IdMirror_Inv");
      return 0;
    }

    public static SqlRows SqlRows_ListEcoIdMirrorInvertido()
    {
      // For each contributor row EC, finds the structure nodes E whose Est_IdMirror is EC's
      // Est_Id. It returns the contributor row of E as Eco_IdMirror_Inv, which is the row that
      // names EC's node as its mirror.
      var query = @"
      SELECT EC.Eco_Id, E.Est_IdMirror, E.Est_Id Est_IdMirror_Inv, ECM.Eco_Id Eco_IdMirror_Inv
      FROM ShrT_EstructuraContrib EC
        JOIN ShrT_Estructura E
          ON EC.Est_Id = E.Est_IdMirror
        JOIN ShrT_EstructuraContrib ECM
          ON ECM.Est_Id = E.Est_Id";
      return SqlZ.ExcQry(query, true);
    }

    /// <summary>
    /// Lists each structure node's Eco_Id alongside its Est_Id, ordered by Est_Id.
    /// </summary>
    public static SqlRows SqlRows_ListEstIdToEcoId()
    {
      var query = @"
        SELECT E.Est_Id, Eco_Id
        FROM ShrT_Estructura E
	        JOIN ShrT_EstructuraContrib EC
		        ON E.Est_Id = EC.Est_Id
        ORDER BY E.Est_Id
      ";
      return SqlZ.ExcQry(query, true);
    }
  }
}
