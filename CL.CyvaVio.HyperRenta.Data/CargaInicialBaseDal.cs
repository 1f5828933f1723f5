/*
 * Reads a contributor's prior-year data through SqlZ and maps the rows into DTOs: company
 * composition and partners, carried-forward credits, structure amounts, perceptions, template item
 * values, owed add-backs, context variables, contributor fields, persons and price indexes. Each
 * query follows the same path: parameters are registered with SqlZ.AddPar, then a single
 * SqlZ.ExcQry… call runs the query, and the returned rows are mapped one to one into DTOs. Queries
 * that filter on Cnt_Id read it from VarGlobal.IdContribuyente, so that global has to be set
 * before they run. ObtieneFactorAnualAnterior chains two of these reads into a clamped, rounded
 * index ratio.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class CargaInicialBaseDal
    {
        /// <summary>
        /// Returns the most recent composition for the current contributor, or null when the
        /// contributor has none; IdContrib is copied from the global rather than read from the row.
        /// </summary>
        public static CompSocietDto ObtieneCompVigente()
        {
            // ORDER BY Cso_Fecha DESC with TOP(1) keeps only the row with the latest date.
            string query = "SELECT TOP(1) Cso_Id, Cso_Fecha, Cso_ReglaAsignacion FROM ShrT_CompSociet WHERE Cnt_Id = @Cnt_Id ORDER BY Cso_Fecha DESC";

            // The parameter must be registered before ExcQryAnioAnt runs, because the query text
            // refers to @Cnt_Id.
            SqlZ.AddPar("Cnt_Id", VarGlobal.IdContribuyente);
            var dt = SqlZ.ExcQryAnioAnt(query);
            var row = dt.GetRow(0);

            // GetRow(0) gives null when the query returned no rows, and that case maps to a null
            // result instead of an empty DTO.
            return row == null ? null : new CompSocietDto()
            {
                Id = row.GetInt("Cso_Id"),
                IdContrib = VarGlobal.IdContribuyente,
                Fecha = row.GetDate("Cso_Fecha"),
                ReglaAsignacion = row.GetInt("Cso_ReglaAsignacion")
            };

        }
        /// <summary>
        /// Lists every partner or shareholder row of one composition, each mapped into its own
        /// CompSocietDto that carries the composition id in Id; no match yields an empty list.
        /// </summary>
        public static List<CompSocietDto> ObtieneSocioAccionistaByComp(int idComp)
        {
            var lista = new List<CompSocietDto>();

            const string query = @"
      SELECT
        Cso_Id,
        Sac_Id,
        Per_Id,
        Sac_Porcentaje,
        Sac_MontoSuscrito,
        Sac_PorcentajeMontSus,
        Sac_MontoPagado,
        Sac_PorcentajeMontPag,
        Sac_CantAcciones,
        Sac_TipoPropietario
      FROM ShrT_SocioAccionista
      WHERE Cso_Id = @Cso_Id
      ";

            SqlZ.AddPar("Cso_Id", idComp);
            var dt = SqlZ.ExcQryAnioAnt(query);

            foreach (var row in dt)
            {
                lista.Add(new CompSocietDto
                {
                    Id = row.GetInt("Cso_Id"),
                    IdSocAcc = row.GetInt("Sac_Id"),
                    IdPersona = row.GetInt("Per_Id"),
                    Porcentaje = row.GetDec("Sac_Porcentaje"),
                    MontoSuscrito = row.GetLng("Sac_MontoSuscrito"),
                    PorcentajeMontSus = row.GetDec("Sac_PorcentajeMontSus"),
                    MontoPagado = row.GetLng("Sac_MontoPagado"),
                    PorcentajeMontPag = row.GetDec("Sac_PorcentajeMontPag"),
                    NumAcciones = row.GetLng("Sac_CantAcciones"),
                    TipoPropietario = row.GetStr("Sac_TipoPropietario")
                });
            }

            return lista;
        }

        /// <summary>
        /// Returns only the credit control rows that point to a previous IDPC node, with both
        /// mapped values kept nullable.
        /// </summary>
        public static List<CtlRemanenteImpCredDto> ObtieneCredRemanenteIdpc()
        {
            var lista = new List<CtlRemanenteImpCredDto>();
            const string query = "SELECT Crm_Id, Crm_RemAnnioSig, Crm_IdNodIdpcRemAnt FROM ShrT_ControlRemCred WHERE Crm_IdNodIdpcRemAnt IS NOT NULL";

            var dt = SqlZ.ExcQryAnioAnt(query);
            foreach (var row in dt)
            {
                lista.Add(new CtlRemanenteImpCredDto
                {
                    Id = row.GetInt("Crm_Id"),
                    RemanenteAnnioSig = row.GetLngN("Crm_RemAnnioSig"),
                    IdNodIdpcRemAnt = row.GetIntN("Crm_IdNodIdpcRemAnt")
                });
            }

            return lista;
        }
        /// <summary>
        /// Lists the imputable structure nodes of the structure type that matches the contributor's
        /// prior-year regime, with each node's accumulated amount.
        /// </summary>
        public static List<EstructuraDto> ObtieneEstructuraPerdidaArrastre()
        {
            var lista = new List<EstructuraDto>();
            // Maps the prior-year regime code to the Tie_Id used in the WHERE clause, so
            // VarGlobal.TipoRegimenContribuyenteAnioAnterior must already be loaded.
            var tieId = Util.DrareNor.Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyenteAnioAnterior);
            // When a node has Est_IdMirror, its amount is taken from the contributor row of the
            // mirrored node through T_MRR; otherwise it comes from the node's own
            // EstructuraContrib row.
            const string query = @"
      SELECT
	      E.Est_Id,
	      E.Est_Parent,
	      E.Est_SignoPositivo,
	      CASE WHEN E.Est_IdMirror IS NULL THEN EC.Eco_MonTotAcum ELSE T_MRR.Eco_MonTotAcum END AS Eco_MonTotAcum 
      FROM ShrT_Estructura E
	      JOIN ShrT_EstructuraContrib EC
		      ON E.Est_Id = EC.Est_Id 
	      LEFT JOIN (
		      SELECT
			      EM.Est_Id,
			      ECM.Eco_MonTotAcum
		      FROM ShrT_Estructura EM
			      JOIN ShrT_EstructuraContrib ECM
				      ON EM.Est_IdMirror = ECM.Est_Id
		      WHERE EM.Est_IdMirror IS NOT NULL
	      ) T_MRR
		      ON T_MRR.Est_Id = E.Est_Id
      WHERE E.Est_Imputable = 1
	      AND E.Tie_Id = @Tie_Id";
            SqlZ.AddPar("Tie_Id", tieId);
            var dt = SqlZ.ExcQryAnioAnt(query);
            foreach (var row in dt)
            {
                lista.Add(new EstructuraDto
                {
                    Id = row.GetInt("Est_Id"),
                    Parent = row.GetIntN("Est_Parent"),
                    SignoPositivo = row.GetBln("Est_SignoPositivo"),
                    MontoTotalAcum = row.GetLngN("Eco_MonTotAcum")
                });
            }
            return lista;
        }
        /// <summary>
        /// Adds up twelve perception columns across every row of ShrT_Percepciones and returns one
        /// total.
        /// </summary>
        public static Int64 ObtienePercepcionesTotalNoAbs()
        {
            // COALESCE turns each NULL column into 0 before the addition, so a single missing
            // value does not turn a row's sum into NULL; for example 100, NULL and 50 give 150.
            const string query = @"
      SELECT
	      SUM(
		      COALESCE(Pcp_AfecCredAnioPpua, 0) +
		      COALESCE(Pcp_AfecCredAnioAntPpua, 0) +
		      COALESCE(Pcp_AfecIdpcVolPpua, 0) +
		      COALESCE(Pcp_AfecSinCredPpua, 0) +
		      COALESCE(Pcp_SacNsrSinDevPpua, 0) +
		      COALESCE(Pcp_SacNsrConDevPpua, 0) +
		      COALESCE(Pcp_SacSrSinDevPpua, 0) +
		      COALESCE(Pcp_SacSrConDevPpua, 0) +
		      COALESCE(Pcp_SacCredIpePpua, 0) +
		      COALESCE(Pcp_SacAnioAntConDevPpua, 0) +
		      COALESCE(Pcp_SacAnioAntSinDevPpua, 0) +
		      COALESCE(Pcp_SacAnioAntCredIpePpua, 0)
	      ) AS TOTAL
      FROM ShrT_Percepciones";
            return SqlZ.ExcQryAnioAnt(query).GetRow(0).GetLng("TOTAL");
        }

        /// <summary>
        /// Returns the template items and their stored values linked to one structure node, joined
        /// through its contributor row.
        /// </summary>
        public static List<ItemPlantillaDto> ObtenerItemsValor(int Est_Id)
        {
            var lista = new List<ItemPlantillaDto>();

            const string query = @"
      SELECT
	      IP.Ipn_Id,
	      IP.Pla_Id,
	      IP.Ite_Id,
	      IP.Ipn_Nombre,
	      IV.Itv_Id,
	      IV.Itv_Fila,
	      IV.Itv_Valor
      FROM ShrT_Estructura E
	      JOIN ShrT_EstructuraContrib EC
		      ON E.Est_Id = EC.Est_Id
	      JOIN ShrT_ItemValor IV
		      ON EC.Eco_Id = IV.Eco_Id
	      JOIN ShrT_ItemPlantilla IP
	        ON IV.Ipn_Id = IP.Ipn_Id
      WHERE E.Est_Id = @Est_Id
      ";

            SqlZ.AddPar("Est_Id", Est_Id);
            var dt = SqlZ.ExcQryAnioAnt(query);

            foreach (var row in dt)
            {
                lista.Add(new ItemPlantillaDto
                {
                    Id = row.GetInt("Ipn_Id"),
                    IdPlantilla = row.GetInt("Pla_Id"),
                    IdItem = row.GetInt("Ite_Id"),
                    Nombre = row.GetStr("Ipn_Nombre"),
                    IdItemValor = row.GetInt("Itv_Id"),
                    Fila = row.GetIntN("Itv_Fila"),
                    Valor = row.GetStr("Itv_Valor")
                });
            }

            return lista;

        }

        /// <summary>
        /// Loads the owed add-backs whose remaining balance is still above zero; rows at zero are
        /// left out.
        /// </summary>
        public static List<AgregadosAdeudadosDto> ObtenerAgregadoAdeudado()
        {
            var lista = new List<AgregadosAdeudadosDto>();

            const string query = @"
      SELECT
	      Gna_Id,
	      Est_Id,
	      Agr_AnnioProv,
	      Agr_Descripcion,
	      Agr_MontoHistorico,
	      Agr_SaldoMonto
      FROM ShrT_AgregadoAdeudado
      WHERE Agr_SaldoMonto > 0";

            var dt = SqlZ.ExcQryAnioAnt(query);

            foreach (var row in dt)
            {
                // SaldoInicial is set to true for each loaded entry, which separates these
                // carried-in balances from entries created later.
                lista.Add(new AgregadosAdeudadosDto
                {
                    SaldoInicial = true,
                    GnaId = row.GetInt("Gna_Id"),
                    EstId = row.GetIntN("Est_Id"),
                    AnnioProvision = row.GetInt("Agr_AnnioProv"),
                    AgrDescripcion = row.GetStr("Agr_Descripcion"),
                    AgrMontoHistorico = row.GetLng("Agr_MontoHistorico"),
                    AgrSaldoMonto = row.GetLng("Agr_SaldoMonto")
                });
            }

            return lista;

        }

        /// <summary>
        /// Returns the accumulated amount of one structure node, or 0 when the node has no
        /// contributor row.
        /// </summary>
        public static Int64 ObtieneMontoEstructura(int Est_Id)
        {
            const string query = @"
      SELECT EC.Eco_MonTotAcum
      FROM ShrT_Estructura E
	      JOIN ShrT_EstructuraContrib EC
		      ON E.Est_Id = EC.Est_Id
      WHERE E.Est_Id = @Est_Id";

            SqlZ.AddPar("Est_Id", Est_Id);
            var row = SqlZ.ExcQryAnioAnt(query).GetRow(0);
            return row == null ? 0 : row.GetLng("Eco_MonTotAcum");

        }

        /// <summary>
        /// Reads the monetary value of one context variable by its id, from the first matching row.
        /// </summary>
        public static Int64 ObtieneMontoVariableContexto(int Vcx_Id)
        {
            const string query = "SELECT Vcx_ValorMonto FROM ShrT_VariableContexto WHERE Vcx_Id = @Vcx_Id";
            SqlZ.AddPar("Vcx_Id", Vcx_Id);
            return SqlZ.ExcQryAnioAnt(query).GetRow(0).GetLng("Vcx_ValorMonto");
        }

        /// <summary>
        /// Takes Cnt_Id from the first row of ShrT_Contribuyente, with no filter applied.
        /// </summary>
        public static String ObtieneIdContribuyente()
        {
            const string query = "SELECT Cnt_Id FROM ShrT_Contribuyente";
            return SqlZ.ExcQryAnioAnt(query).GetRow(0).GetStr("Cnt_Id");
        }

        /// <summary>
        /// Reads the regime code of the contributor held in VarGlobal.IdContribuyente.
        /// </summary>
        public static String ObtieneTipoRegimenAnioAnterior()
        {
            string query = "SELECT Cnt_Regimen FROM ShrT_Contribuyente WHERE Cnt_Id = @Cnt_Id";
            SqlZ.AddPar("Cnt_Id", VarGlobal.IdContribuyente);
            return SqlZ.ExcQryAnioAnt(query).GetRow(0).GetStr("Cnt_Regimen");
        }

        /// <summary>
        /// Reads the contributor's activity end month, the value ObtieneFactorAnualAnterior uses to
        /// choose which IPC period to read.
        /// </summary>
        public static int ObtieneMesTerminoContribuyente()
        {
            string query = "SELECT Cnt_MesTerminoActividad FROM ShrT_Contribuyente WHERE Cnt_Id = @Cnt_Id";
            SqlZ.AddPar("Cnt_Id", VarGlobal.IdContribuyente);
            return SqlZ.ExcQryAnioAnt(query).GetRow(0).GetInt("Cnt_MesTerminoActividad");
        }


        /// <summary>
        /// Returns the voluntary IDPC control figures from the first row of
        /// ShrT_ControlIdpcVoluntario, or null when that table is empty.
        /// </summary>
        public static DetIdpcVolDto ObtieneControlIdpcVoluntario()
        {
            const string query = @"
      SELECT
	      Civ_ReajusteAnual,
	      Civ_SaldoAcumAnioAnt,
	      Civ_TopeDeduRliPositiva,
	      Civ_BaseIdpcAnioActual,
	      Civ_MontoPago
      FROM ShrT_ControlIdpcVoluntario";

            var dt = SqlZ.ExcQryAnioAnt(query);
            var row = dt.GetRow(0);

            return row == null ? null : new DetIdpcVolDto()
            {
                CivReajusteAnual = row.GetLng("Civ_ReajusteAnual"),
                CivSaldoAcumAnioAnt = row.GetLng("Civ_SaldoAcumAnioAnt"),
                CivTopeDeduRliPositiva = row.GetLng("Civ_TopeDeduRliPositiva"),
                CivBaseIdpcAnioActual = row.GetLng("Civ_BaseIdpcAnioActual"),
                MontoPago = row.GetLng("Civ_MontoPago")
            };
        }

        /// <summary>
        /// With no id, returns every person; with an id, returns a list of only the matching
        /// persons.
        /// </summary>
        public static List<PersonaDto> ObtienePersona(int? Per_Id = null)
        {
            var lista = new List<PersonaDto>();
            string query = @"
      SELECT
	      Per_Id,
	      Per_Rut,
	      Per_DvRut,
	      Per_RazSocial,
	      Per_ApePaterno,
	      Per_ApeMaterno,
	      Per_Nombres,
	      Per_NombreBusqueda,
	      Per_TipoPersona,
	      Per_AcogidoDl
      FROM ShrT_Persona";

            // The WHERE clause and its parameter are added together, so the unfiltered query never
            // carries an unused @Per_Id.
            if (Per_Id.HasValue)
            {
                query += " WHERE Per_Id = @Per_Id";
                SqlZ.AddPar("Per_Id", Per_Id);
            }

            // Persons are read through ExcQryAnioAntBdCc, not the ExcQryAnioAnt call the structure
            // queries use.
            var dt = SqlZ.ExcQryAnioAntBdCc(query);
            foreach (var row in dt)
            {
                lista.Add(new PersonaDto
                {
                    IdBase = row.GetInt("Per_Id"),
                    Rut = row.GetInt("Per_Rut"),
                    RutDv = row.GetStr("Per_DvRut"),
                    RazSocial = row.GetStr("Per_RazSocial"),
                    ApePaterno = row.GetStr("Per_ApePaterno"),
                    ApeMaterno = row.GetStr("Per_ApeMaterno"),
                    Nombres = row.GetStr("Per_Nombres"),
                    NombreBusqueda = row.GetStr("Per_NombreBusqueda"),
                    TipoPersona = row.GetInt("Per_TipoPersona"),
                    AcogidoDL = row.GetBln("Per_AcogidoDl")
                });
            }
            return lista;
        }
        /// <summary>
        /// Returns the IPC indicator value for one year and month.
        /// </summary>
        public static decimal ObtieneIndicadorIPC(int Ind_Anio, int Ind_Mes)
        {
            const string query = @"SELECT Ind_Valor FROM ShrT_Indicador WHERE Ind_Anio = @Ind_Anio AND Ind_Mes = @Ind_Mes AND Ind_Tipo = @Ind_Tipo";
            SqlZ.AddPar("Ind_Anio", Ind_Anio);
            SqlZ.AddPar("Ind_Mes", Ind_Mes);
            SqlZ.AddPar("Ind_Tipo", Util.DrareNor.Constantes.TipoIndicador.IPC);
            return SqlZ.ExcQryAnioAntBdCc(query).GetRow(0).GetDec("Ind_Valor");
        }
        /// <summary>
        /// Builds a ratio of two IPC values, raised to at least 1.000 and rounded to three
        /// decimals.
        /// </summary>
        public static decimal ObtieneFactorAnualAnterior()
        {
            decimal Ipc;
            // One month before the end month is used; an end month of 12 gives 11, so IPC(2021,
            // 11) is read, while an end month of 1 gives 0 and takes the branch that reads
            // IPC(2020, 12).
            int numMesTermino = CargaInicialBaseDal.ObtieneMesTerminoContribuyente() - 1;
            if (numMesTermino == 0)
                Ipc = CargaInicialBaseDal.ObtieneIndicadorIPC(2020, 12);//Considera año y mes para valor del periodo terminado anterior
            else
                Ipc = CargaInicialBaseDal.ObtieneIndicadorIPC(2021, numMesTermino);//Considera año y mes para valor del periodo terminado anterior

            decimal IpcMes11 = CargaInicialBaseDal.ObtieneIndicadorIPC(2020, 11);//Considera año y mes para valor de referencia
            // Example: an IPC of 105.0 against 100.0 for November 2020 gives 1.05.
            decimal factor = Ipc / IpcMes11;

            //INICIO DEFENSA FISCAL - RESOLUCION DIFERENCIANTE PERDIDA-RENTAL NO AFECTA IDPC (No queda automatizado para proximos años : 22-02-2022)
            decimal Tope = 1.000m;
            // A ratio below 1.000, for instance 0.998, is replaced by 1.000, so the factor never
            // shrinks an amount.
            if (factor < Tope)
            {
                factor = Tope;
            }
            // Rounds half away from zero, so 1.0425 becomes 1.043 and 1.0424 becomes 1.042.
            factor = Decimal.Round(factor, 3, MidpointRounding.AwayFromZero);
            return factor;
            //FIN DEFENSA FISCAL
        }

        /// <summary>
        /// Reports whether a database named nameDb is listed in master.dbo.sysdatabases, by
        /// counting matching rows through ExcQryMaster.
        /// </summary>
        public static bool ExisteBaseDatosSqlServer(string nameDb)
        {
            SqlZ.AddPar("name", nameDb);
            var dt = SqlZ.ExcQryMaster(@"SELECT COUNT(0) CANT FROM master.dbo.sysdatabases WHERE name = @name", true);
            var cant = dt.GetRow(0).GetInt("CANT");

            return cant > 0;
        }
    }
}
