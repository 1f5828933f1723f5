/*
 * Reads opening balances through SqlZ.ExcQryAnioAnt and maps them into DTOs.
 * ObtenerSaldoInicialBase joins six book tables on one fixed sequence key,
 * ObtenerSaldoInicialCred21Base sums three credit columns, and ObtenerCPTInicialBase picks a
 * signed capital figure. ObtenerExcesoRetiros first saves the factor rows read by
 * ObtenerFactoresIPCAnterior, then scales each partner's excess by an annual factor, subtracts the
 * amounts already attributed, and keeps only positive remainders. The class holds no fields, so no
 * state is shared between calls.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Data
{
  public class SaldoInicialBaseDal
  {
    /// <summary>
    /// Obtiene la data de Saldo Inicial Base
    /// </summary>
    public static SaldoInicialBaseDto ObtenerSaldoInicialBase()
    {
      SaldoInicialBaseDto result;
      // The LEFT JOINs keep the sequence row even when a book has no entry for it, and COALESCE
      // turns those missing values into 0; if the sequence row itself does not exist, the query
      // returns no rows at all.
      var query = @"
      SELECT
	      COALESCE(RAP.Rap_Valor, 0)        				AS Rap,
	      COALESCE(RAI.Rai_Valor, 0)        				AS Rai,
	      COALESCE(DDAN.Dan_Valor, 0)       				AS Ddan,
	      COALESCE(STUT.Stu_Valor, 0)       				AS Stut,
	      COALESCE(REX.Rex_Inr, 0)          				AS INR,
	      COALESCE(REX.Rex_ExentoGc, 0)     				AS RentaExenta,
	      COALESCE(REX.Rex_OtrasRentas, 0)  				AS OtrasRentas,
	      COALESCE(REX.Rex_RentasRap, 0)    				AS RentasRap,
	      COALESCE(REX.Rex_RtaIsFut, 0)     				AS RentasIsFut,
	      COALESCE(REX.Rex_RentasExcesoDistrD, 0)   AS RentasExcesoDistrD,
	      COALESCE(REX.Rex_RentasG31121983, 0)     	AS RentasG31121983,
	      COALESCE(REX.Rex_RenCapPopu, 0)     			AS RenCapPopu,
	      COALESCE(SAC.Sac_Acum01SinDerechoDev, 0)	AS Acum01SinDev,
	      COALESCE(SAC.Sac_Acum01ConDerechoDev, 0)	AS Acum01ConDev,
	      COALESCE(SAC.Sac_Acum31ConDerechoDev, 0)	AS Acum31ConDev,
	      COALESCE(SAC.Sac_Acum31SinDerechoDev, 0)	AS Acum31SinDev,
	      COALESCE(SAC.Sac_Acum01NoRestSinDev, 0) 	AS Acum01NoRestDev,
	      COALESCE(SAC.Sac_Acum01NoRestConDev, 0) 	AS Acum01NoRestConDev,
	      COALESCE(SAC.Sac_Acum01RestSinDev, 0)   	AS Acum01RestSinDev,
	      COALESCE(SAC.Sac_Acum01RestConDev, 0)   	AS Acum01RestConDev,
	      COALESCE(SAC.Sac_Credito01Ipe, 0)       	AS Credito01Ipe,
	      COALESCE(SAC.Sac_CredTotDisponible, 0)  	AS Credito31Ipe,
	      COALESCE(SAC.Sac_CreditoArt21, 0)       	AS CreditoImptoExArt21,
	      COALESCE(SAC.Sac_MontoTasa1, 0)         	AS CreditoImptoExArt2140,
	      COALESCE(SAC.Sac_MontoTasa2, 0)         	AS CreditoImptoExArt2130,
	      COALESCE(SAC.Sac_MontoTasa3, 0)         	AS CreditoImptoExArt2115,
	      COALESCE(SAC.Sac_RegBNoRes2020SinDev, 0)  AS RegBNoRes2020SinDev,
	      COALESCE(SAC.Sac_RegBNoRes2020ConDev, 0)  AS RegBNoRes2020ConDev
      FROM ShrT_Secuencia SEC
	      LEFT JOIN ShrT_LibroRAP RAP
		      ON RAP.Sec_Orden = SEC.Sec_Orden
	      LEFT JOIN ShrT_LibroRAI RAI
		      ON RAI.Sec_Orden = SEC.Sec_Orden
	      LEFT JOIN ShrT_LibroDDAN DDAN
		      ON DDAN.Sec_Orden = SEC.Sec_Orden
	      LEFT JOIN ShrT_LibroSTUT STUT
		      ON STUT.Sec_Orden = SEC.Sec_Orden
	      LEFT JOIN ShrT_LibroREX REX
		      ON REX.Sec_Orden = SEC.Sec_Orden
	      LEFT JOIN ShrT_LibroSAC SAC
		      ON SAC.Sec_Orden = SEC.Sec_Orden
      WHERE SEC.Sec_Orden = @Sec_Orden";

      // The sequence key is fixed here and bound to @Sec_Orden by registering the parameter on
      // SqlZ before the query runs.
      string bkp_idsecuencia = "B_5.1.1.5";
      SqlZ.AddPar("Sec_Orden", bkp_idsecuencia);
      // Only the first row is read; a null row leads to a null result rather than a zero-filled
      // DTO.
      SqlRow row = SqlZ.ExcQryAnioAnt(query, true).GetRow(0);
      if (row != null)
      {
        result = new SaldoInicialBaseDto();
        // GetLng looks values up by the SQL alias, so renaming a column means changing both the
        // alias in the query and the key used here.
        result.Rap = row.GetLng("Rap");
        result.Rai = row.GetLng("Rai");
        result.Ddan = row.GetLng("Ddan");
        result.Stut = row.GetLng("Stut");
        result.INR = row.GetLng("INR");
        result.RentaExenta = row.GetLng("RentaExenta");
        result.OtrasRentas = row.GetLng("OtrasRentas");
        // The alias RentasRap fills the Renex14tera property.
        result.Renex14tera = row.GetLng("RentasRap");
        result.RentasIsFut = row.GetLng("RentasIsFut");
        result.RegBRentasExcesoDistrD = row.GetLng("RentasExcesoDistrD");
        result.RegBRentasG31121983 = row.GetLng("RentasG31121983");
        result.RenCapPopu = row.GetLng("RenCapPopu");
        // Acum01NoRestDev is read from Sac_Acum01NoRestSinDev in the query.
        result.Acum01NoRestDev = row.GetLng("Acum01NoRestDev");
        result.Acum01NoRestConDev = row.GetLng("Acum01NoRestConDev");
        result.Acum01RestSinDev = row.GetLng("Acum01RestSinDev");
        result.Acum01RestConDev = row.GetLng("Acum01RestConDev");
        result.Acum01SinDev = row.GetLng("Acum01SinDev");
        result.Acum01ConDev = row.GetLng("Acum01ConDev");
        result.Credito01Ipe = row.GetLng("Credito01Ipe");
        result.Acum31ConDev = row.GetLng("Acum31ConDev");
        result.Acum31SinDev = row.GetLng("Acum31SinDev");
        // Credito31Ipe comes from Sac_CredTotDisponible, and the three CreditoImptoExArt21xx
        // amounts below come from Sac_MontoTasa1, 2 and 3 in that order.
        result.Credito31Ipe = row.GetLng("Credito31Ipe");
        result.CreditoImptoExArt21 = row.GetLng("CreditoImptoExArt21");
        result.CreditoImptoExArt2140 = row.GetLng("CreditoImptoExArt2140");
        result.CreditoImptoExArt2130 = row.GetLng("CreditoImptoExArt2130");
        result.CreditoImptoExArt2115 = row.GetLng("CreditoImptoExArt2115");
        result.RegBNoRes2020SinDev = row.GetLng("RegBNoRes2020SinDev");
        result.RegBNoRes2020ConDev = row.GetLng("RegBNoRes2020ConDev");
      }
      else
        result = null;

      // Callers must handle null when the sequence row is absent.
      return result;
    }

    /// <summary>
    /// Obtiene la data de Saldo Inicial de Credito 21.
    /// </summary>
    public static SaldoInicialBaseDto ObtenerSaldoInicialCred21Base()
    {
      SaldoInicialBaseDto result;
      // SUM without GROUP BY always yields exactly one row, and COALESCE applies per row, so when
      // no row has Sac_SubTotal = 0 the sums themselves are NULL rather than 0.
      var query = @"
      SELECT
	      SUM(COALESCE(Sac_MontoTasa1, 0)) AS CreditoImptoExArt2140,
	      SUM(COALESCE(Sac_MontoTasa2, 0)) AS CreditoImptoExArt2130,
	      SUM(COALESCE(Sac_MontoTasa3, 0)) AS CreditoImptoExArt2115
      FROM ShrT_LibroSAC
      WHERE Sac_SubTotal = 0";

      SqlRow row = SqlZ.ExcQryAnioAnt(query, true).GetRow(0);
      if (row != null)
      {
        // Only the three credit amounts are set; every other property of the DTO keeps its
        // default.
        result = new SaldoInicialBaseDto();
        result.CreditoImptoExArt2140 = row.GetLng("CreditoImptoExArt2140");
        result.CreditoImptoExArt2130 = row.GetLng("CreditoImptoExArt2130");
        result.CreditoImptoExArt2115 = row.GetLng("CreditoImptoExArt2115");
      }
      else
        result = null;

      return result;
    }

    /// <summary>
    /// Obtiene la Data de CPT Inicial
    /// </summary>
    public static long ObtenerCPTInicialBase()
    {
      // There is no WHERE or ORDER BY, so when the table holds several rows, whichever row the
      // database returns first is used.
      var rows = SqlZ.ExcQryAnioAnt("SELECT Fra_CapitalPropio, Fra_CapitalPropioNegativo FROM ShrT_SaldoFinalRAI", true);
      SqlRow row = rows.GetRow(0);

      if (row != null)
      {
        // A non-zero positive-capital value wins; otherwise the negative-capital value is returned
        // with its sign flipped. For example, 0 and 500 give -500, and two zeros give 0.
        if (row.GetLng("Fra_CapitalPropio") != 0)
          return row.GetLng("Fra_CapitalPropio");
        else
          return row.GetLng("Fra_CapitalPropioNegativo") * -1;
      }

      // A missing row also yields 0, the same as two zero columns.
      return 0;
    }

    /// <summary>
    /// Obtiene la información de los Excesos de retiros del SaldoInicialBase
    /// </summary>
    public static List<ExcesoRetiroDto> ObtenerExcesoRetiros()
    {
      var listado = new List<ExcesoRetiroDto>();

      // Before any excess is read, the factor rows from ShrT_Factor are handed to
      // FactorDal.GuardarFactorAnterior, so every call of this method performs that save too.
      FactorDal.GuardarFactorAnterior(ObtenerFactoresIPCAnterior());
      // This decimal scales each partner's MontoExceso below.
      decimal factor = CargaInicialBaseDal.ObtieneFactorAnualAnterior();

      // The inner JOIN drops excess rows whose Cnt_Id has no matching contributor.
      var query = @"
      SELECT
	      EXC.Cnt_Id,
	      EXC.Exc_Rut,
	      EXC.Exc_NombreSocio,
	      EXC.Exc_MontoExceso,
	      EXC.Exc_RentasExentas,
	      EXC.Exc_INR,
	      EXC.Exc_OtrasRentas,
	      EXC.Exc_RentasRAP,
	      EXC.Exc_RentasIsFut,
	      EXC.Exc_RentasExentasAnio,
	      EXC.Exc_INRAnio,
	      EXC.Exc_OtrasRentasAnio,
	      EXC.Exc_RentasRAPAnio,
	      EXC.Exc_RentasIsFutAnio,
	      EXC.Exc_ConCredito01,
	      EXC.Exc_ConCredito31,
	      EXC.Exc_SinCredito,
	      EXC.Exc_ConCreditoIDPCVoluntario,
	      EXC.Exc_ConCredito01Ddan,
	      EXC.Exc_ConCredito31Ddan,
	      EXC.Exc_ConCreditoIDPCVoluntarioDdan,
	      EXC.Exc_SinCreditoDdan,
	      EXC.Exc_ConCredito01Rai,
	      EXC.Exc_ConCredito31Rai,
	      EXC.Exc_ConCreditoIDPCVoluntarioRai,
	      EXC.Exc_SinCreditoRai,
	      EXC.Exc_ConCredito01RaiAnio,
	      EXC.Exc_ConCredito31RaiAnio,
	      EXC.Exc_ConCreditoIDPCVoluntarioRaiAnio,
	      EXC.Exc_SinCreditoNoRaiAnio,
	      EXC.Exc_ConCredito01DdanAnio,
	      EXC.Exc_ConCredito31DdanAnio,
	      EXC.Exc_ConCreditoIDPCVoluntarioDdanAnio,
	      EXC.Exc_SinCreditoDdanAnio,
	      EXC.Exc_ImputacionesRap,
	      CON.Cnt_MesTerminoActividad
      FROM ShrT_SaldoExcesoRetiro EXC
	      JOIN ShrT_Contribuyente CON
		      ON EXC.cnt_id = CON.cnt_id";

      var rows = SqlZ.ExcQryAnioAnt(query, true);
      foreach (var r in rows)
      {
        // Dv is computed from the RUT by ValidacionRut.Digito and is not read from the table.
        var item = new ExcesoRetiroDto()
        {
          CntId = r.GetInt("Cnt_Id"),
          Rut = r.GetInt("Exc_Rut"),
          Dv = ValidacionRut.Digito(r.GetInt("Exc_Rut")),
          NombreSocio = r.GetStr("Exc_NombreSocio"),
          MontoExceso = r.GetLng("Exc_MontoExceso"),
          ExcRentasExentas = r.GetLng("Exc_RentasExentas"),
          ExcINR = r.GetLng("Exc_INR"),
          ExcOtrasRentas = r.GetLng("Exc_OtrasRentas"),
          ExcRentasRAP = r.GetLng("Exc_RentasRAP"),
          ExcRentasIsFut = r.GetLng("Exc_RentasIsFut"),
          ExcRentasExentasAnio = r.GetLng("Exc_RentasExentasAnio"),
          ExcINRAnio = r.GetLng("Exc_INRAnio"),
          ExcOtrasRentasAnio = r.GetLng("Exc_OtrasRentasAnio"),
          ExcRentasRAPAnio = r.GetLng("Exc_RentasRAPAnio"),
          ExcRentasIsFutAnio = r.GetLng("Exc_RentasIsFutAnio"),
          ExcConCredito01 = r.GetLng("Exc_ConCredito01"),
          ExcConCredito31 = r.GetLng("Exc_ConCredito31"),
          ExcSinCredito = r.GetLng("Exc_SinCredito"),
          ExcConCreditoIDPCVoluntario = r.GetLng("Exc_ConCreditoIDPCVoluntario"),
          ExcConCredito01Ddan = r.GetLng("Exc_ConCredito01Ddan"),
          ExcConCredito31Ddan = r.GetLng("Exc_ConCredito31Ddan"),
          ExcConCreditoIDPCVoluntarioDdan = r.GetLng("Exc_ConCreditoIDPCVoluntarioDdan"),
          ExcSinCreditoDdan = r.GetLng("Exc_SinCreditoDdan"),
          ExcConCredito01Rai = r.GetLng("Exc_ConCredito01Rai"),
          ExcConCredito31Rai = r.GetLng("Exc_ConCredito31Rai"),
          ExcConCreditoIDPCVoluntarioRai = r.GetLng("Exc_ConCreditoIDPCVoluntarioRai"),
          ExcSinCreditoRai = r.GetLng("Exc_SinCreditoRai"),
          ExcConCredito01RaiAnio = r.GetLng("Exc_ConCredito01RaiAnio"),
          ExcConCredito31RaiAnio = r.GetLng("Exc_ConCredito31RaiAnio"),
          ExcConCreditoIDPCVoluntarioRaiAnio = r.GetLng("Exc_ConCreditoIDPCVoluntarioRaiAnio"),
          ExcSinCreditoNoRaiAnio = r.GetLng("Exc_SinCreditoNoRaiAnio"),
          ExcConCredito01DdanAnio = r.GetLng("Exc_ConCredito01DdanAnio"),
          ExcConCredito31DdanAnio = r.GetLng("Exc_ConCredito31DdanAnio"),
          ExcConCreditoIDPCVoluntarioDdanAnio = r.GetLng("Exc_ConCreditoIDPCVoluntarioDdanAnio"),
          ExcSinCreditoDdanAnio = r.GetLng("Exc_SinCreditoDdanAnio"),
          ExcImputacionesRap = r.GetLng("Exc_ImputacionesRap"),
          MesTermino = r.GetInt("Cnt_MesTerminoActividad")
        };

        long retiroAcumulado = 0;
        // Adds 26 attributed amounts, counting null as 0: the five base income columns, their five
        // Anio versions, and the four credit splits for each of Ddan, Rai, RaiAnio and DdanAnio.
        // ExcConCredito01, ExcConCredito31, ExcSinCredito, ExcConCreditoIDPCVoluntario and
        // ExcImputacionesRap are not part of the sum.
        retiroAcumulado = Convert.ToInt64(item.ExcRentasExentas ?? 0) +
          Convert.ToInt64(item.ExcINR ?? 0) +
          Convert.ToInt64(item.ExcOtrasRentas ?? 0) +
          Convert.ToInt64(item.ExcRentasRAP ?? 0) +
          Convert.ToInt64(item.ExcRentasIsFut ?? 0) +
          Convert.ToInt64(item.ExcRentasExentasAnio ?? 0) +
          Convert.ToInt64(item.ExcINRAnio ?? 0) +
          Convert.ToInt64(item.ExcOtrasRentasAnio ?? 0) +
          Convert.ToInt64(item.ExcRentasRAPAnio ?? 0) +
          Convert.ToInt64(item.ExcRentasIsFutAnio ?? 0) +
          Convert.ToInt64(item.ExcConCredito01Ddan ?? 0) +
          Convert.ToInt64(item.ExcConCredito31Ddan ?? 0) +
          Convert.ToInt64(item.ExcConCreditoIDPCVoluntarioDdan ?? 0) +
          Convert.ToInt64(item.ExcSinCreditoDdan ?? 0) +
          Convert.ToInt64(item.ExcConCredito01Rai ?? 0) +
          Convert.ToInt64(item.ExcConCredito31Rai ?? 0) +
          Convert.ToInt64(item.ExcConCreditoIDPCVoluntarioRai ?? 0) +
          Convert.ToInt64(item.ExcSinCreditoRai ?? 0) +
          Convert.ToInt64(item.ExcConCredito01RaiAnio ?? 0) +
          Convert.ToInt64(item.ExcConCredito31RaiAnio ?? 0) +
          Convert.ToInt64(item.ExcConCreditoIDPCVoluntarioRaiAnio ?? 0) +
          Convert.ToInt64(item.ExcSinCreditoNoRaiAnio ?? 0) +
          Convert.ToInt64(item.ExcConCredito01DdanAnio ?? 0) +
          Convert.ToInt64(item.ExcConCredito31DdanAnio ?? 0) +
          Convert.ToInt64(item.ExcConCreditoIDPCVoluntarioDdanAnio ?? 0) +
          Convert.ToInt64(item.ExcSinCreditoDdanAnio ?? 0);

        // MontoExceso times the factor is a decimal that Convert.ToInt64 rounds to the nearest
        // whole number, with ties going to even, before the sum is subtracted. For example, 1000 ×
        // 1.035 = 1035, and minus 200 gives 835. The stored MontoExceso is overwritten with this
        // net value.
        item.MontoExceso = Convert.ToInt64((item.MontoExceso ?? 0) * factor) - retiroAcumulado;
        // Zero or negative remainders are dropped, so partners whose excess is fully covered by
        // the summed amounts never appear; an empty list means none remain.
        if (item.MontoExceso > 0)
          listado.Add(item);
      }

      return listado;
    }

    /// <summary>
    /// Obtiene los factores IPC del año anterior
    /// </summary>
    public static List<FactorDto> ObtenerFactoresIPCAnterior()
    {
      var listado = new List<FactorDto>();

      // Returns all factor rows, in no guaranteed order and without filtering by type, year or
      // month.
      var query = "SELECT Fct_Valor, Fct_Tipo, Fct_Anio, Fct_Mes FROM ShrT_Factor";
      var rows = SqlZ.ExcQryAnioAnt(query, true);

      foreach (var r in rows)
      {
        listado.Add(new FactorDto
        {
          Valor = r.GetDec("Fct_Valor"),
          Tipo = r.GetInt("Fct_Tipo"),
          Anio = r.GetInt("Fct_Anio"),
          Mes = r.GetInt("Fct_Mes")
        });
      }

      return listado;
    }
  }
}
