/*
 * Builds, for one partner or for all, a single list that holds dividend lines and asset-execution
 * lines read through a unit of work, copying each row field by field into a
 * DistribucionRetiroAnexoDto. Both loops share one running counter, so Orden numbers the dividend
 * rows first and then the execution rows, in the order each query yields them. The combined list
 * is then inner-joined with the full person list to add Rut, check digit and name, and the result
 * is sorted by DtrId. Any exception goes through the "DAL" handling policy and is rethrown
 * wrapped.
 */
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
  public static partial class DistribucionRetiroAnexoDal
  {
    /// <summary>
    /// IdSocio is compared against the partner's Per_Id, and the value -1 selects every partner.
    /// The method returns a new list, which is empty when neither query yields rows or when no
    /// row's person is found in the person list.
    /// </summary>
    public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoActualizado(int IdSocio)
    {
      // Running sequence shared by both loops, so the first row gets 1. As a short it would wrap
      // to negative after 32767 rows in the default unchecked context.
      short contadorIdsNegativos = 0;
      List<DistribucionRetiroAnexoDto> resultado = new List<DistribucionRetiroAnexoDto>();
      // Collects the rows from both sources before the join. resultado only receives rows that
      // survive the person join.
      List<DistribucionRetiroAnexoDto> resultadoAux = new List<DistribucionRetiroAnexoDto>();
      try
      {
        // Persons are loaded with an empty filter before the unit of work opens. This list drives
        // the join below, so a person missing from it removes that person's rows from the result.
        var personas = PersonaDal.ObtenerPersona(new FiltroDto(), false);
        // Every navigation property (ShrT_DividendoGeneral, ShrT_SocioAccionista) is read inside
        // this block, so all those reads happen while the unit of work is still open.
        using (var unitOfWork = new UnitOfWork())
        {
            // With -1, only dividends whose Dva_MontoAct is greater than zero are kept. For a
            // specific partner every dividend is kept, including zero amounts. The second OrderBy
            // replaces the first as the primary key, so rows come out by Dvg_Fecha. That order
            // only shapes Orden, because the final result is sorted again by DtrId.
            var listadoDiv = (IdSocio == -1)
                                 ? unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoAct>0).OrderBy(x => x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha)
                                 : unitOfWork.ShrT_DividendoAccionista.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha);

            // Any() evaluates the query once and the foreach evaluates it again. An empty result
            // simply adds no dividend rows.
            if (listadoDiv.Any())
            {
                foreach (var item in listadoDiv)
                {
                    // The counter is incremented before use, so Orden numbering starts at 1; for
                    // example, the third dividend gets Orden 3.
                    contadorIdsNegativos++;
                    DistribucionRetiroAnexoDto distribucionRetiroAnexoDto = new DistribucionRetiroAnexoDto();
                    distribucionRetiroAnexoDto.Orden = contadorIdsNegativos;
                    // DtrId holds the dividend's own Dva_Id, and execution rows put Ejb_Id in the
                    // same property. Ids from the two tables therefore share one key space in the
                    // final sort.
                    distribucionRetiroAnexoDto.DtrId = item.Dva_Id;
                    // SacId is set only on dividend rows, and execution rows leave it at its
                    // default.
                    distribucionRetiroAnexoDto.SacId = item.Sac_Id;
                    distribucionRetiroAnexoDto.DtrFecha = item.ShrT_DividendoGeneral.Dvg_Fecha;
                    distribucionRetiroAnexoDto.DtrMontoHistorico = item.Dva_MontoHist;
                    distribucionRetiroAnexoDto.DtrMontoActualizado= item.Dva_MontoAct;
                    distribucionRetiroAnexoDto.DtrTotal = item.Dva_Total;
                    distribucionRetiroAnexoDto.DtrConCredito01 = item.Dva_ConCredito01;
                    distribucionRetiroAnexoDto.DtrConCredito31 = item.Dva_ConCredito31;
                    distribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntario = item.Dva_ConCreditoIDPCVoluntario;
                    distribucionRetiroAnexoDto.DtrSinCredito = item.Dva_SinCredito;
                    // Nullable source columns are collapsed to 0 here; for example, a null Dva_INR
                    // becomes DtrINR 0. The other columns are copied as they are.
                    distribucionRetiroAnexoDto.DtrRentasExentas = item.Dva_RentasExentas??0;
                    distribucionRetiroAnexoDto.DtrINR = item.Dva_INR??0;
                    distribucionRetiroAnexoDto.DtrOtrasRentas = item.Dva_OtrasRentas??0;
                    distribucionRetiroAnexoDto.DtrRentasRAP = item.Dva_RentasRAP;
                    distribucionRetiroAnexoDto.DtrRentasIsFut = item.Dva_RentasIsFut??0;
                    // These three fields are filled only for dividend rows, and execution rows
                    // leave them at their defaults.
                    distribucionRetiroAnexoDto.Dtr_ExeDisDespro = item.Dva_RentasExcesoDistrD;
			        distribucionRetiroAnexoDto.Dtr_Ren1983AfecISFUT = item.Dva_RentasG31121983; 	
			        distribucionRetiroAnexoDto.Dtr_RenExeIGC = item.Dva_RentasCapPopu; 	

                    // Dividends fill the DtrAcum01SinDev/DtrAcum01ConDev pair. Execution rows fill
                    // the four DtrAcumNoRest/DtrAcumRest 01 fields instead. The other accumulator
                    // properties are filled by both kinds.
                    distribucionRetiroAnexoDto.DtrAcum01SinDev = item.Dva_Acum01SinDev;
                    distribucionRetiroAnexoDto.DtrAcum01ConDev = item.Dva_Acum01ConDev;
                    distribucionRetiroAnexoDto.DtrAcum01CreditoIPE = item.Dva_Acum01CreditoIPE;
                    distribucionRetiroAnexoDto.DtrAcum31ConDev = item.Dva_Acum31ConDev;
                    distribucionRetiroAnexoDto.DtrAcum31SinDev = item.Dva_Acum31SinDev;
                    distribucionRetiroAnexoDto.DtrAcum31CreditoIPE = item.Dva_Acum31CreditoIPE;
                    distribucionRetiroAnexoDto.DtrCreditoImpTasaEx21Lir = item.Dva_CreditoImpTasaEx21Lir;
                    distribucionRetiroAnexoDto.DtrDevCapitalArt17 = item.Dva_DevCapitalArt17;
                    // IdPersona is the key for the later join, so a dividend whose partner Per_Id
                    // has no matching person is dropped there.
                    distribucionRetiroAnexoDto.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                    distribucionRetiroAnexoDto.DtrConCredito01Ddan = item.Dva_ConCredito01Ddan;
                    distribucionRetiroAnexoDto.DtrConCredito31Ddan = item.Dva_ConCredito31Ddan;
                    distribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioDdan = item.Dva_ConCreditoIDPCVoluntarioDdan;
                    distribucionRetiroAnexoDto.DtrSinCreditoDdan = item.Dva_SinCreditoDdan;
                    distribucionRetiroAnexoDto.DtrAcum01SinDevDdan = item.Dva_Acum01SinDevDdan;
                    distribucionRetiroAnexoDto.DtrAcum01ConDevDdan = item.Dva_Acum01ConDevDdan;
                    distribucionRetiroAnexoDto.DtrAcum31ConDevDdan = item.Dva_Acum31ConDevDdan;
                    distribucionRetiroAnexoDto.DtrAcum31SinDevDdan = item.Dva_Acum31SinDevDdan;
                    distribucionRetiroAnexoDto.DtrAcum31CreditoIPEDdan = item.Dva_Acum31CreditoIPEDdan;
                    distribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirDdan = item.Dva_CreditoImpTasaEx21LirDdan;
                    distribucionRetiroAnexoDto.DtrConCredito01NoImp = item.Dva_ConCredito01NoImp;
                    distribucionRetiroAnexoDto.DtrConCredito31NoImp = item.Dva_ConCredito31NoImp;
                    distribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = item.Dva_ConCreditoIDPCVoluntarioNoImp;
                    distribucionRetiroAnexoDto.DtrSinCreditoNoImp = item.Dva_SinCreditoNoImp;
                    distribucionRetiroAnexoDto.DtrAcum01SinDevNoImp = item.Dva_Acum01SinDevNoImp;
                    distribucionRetiroAnexoDto.DtrAcum01ConDevNoImp = item.Dva_Acum01ConDevNoImp;
                    distribucionRetiroAnexoDto.DtrAcum31ConDevNoImp = item.Dva_Acum31ConDevNoImp;
                    distribucionRetiroAnexoDto.DtrAcum31SinDevNoImp = item.Dva_Acum31SinDevNoImp;
                    distribucionRetiroAnexoDto.DtrAcum31CreditoIPENoImp = item.Dva_Acum31CreditoIPENoImp;
                    distribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirNoImp = item.Dva_CreditoImpTasaEx21LirNoImp;
                    distribucionRetiroAnexoDto.DtrImputacionesRap = item.Dva_ImputacionesRap;
                    // The type tag is set only on dividend lines. Execution lines get GlsConcepto
                    // instead.
                    distribucionRetiroAnexoDto.GlsTipoTabla = "Dividendo";
                        // Context variables 4 and 5 are looked up again for every dividend row,
                        // which means two calls per row. Execution rows never set these two rates,
                        // so they stay at their defaults through the join.
                        distribucionRetiroAnexoDto.TasaTefInicial = VariableContextoDal.ObtenerVariableContexto(4, false).ValorDecimal;
                        distribucionRetiroAnexoDto.TasaTefFinal = VariableContextoDal.ObtenerVariableContexto(5, false).ValorDecimal;

                        // Rows are appended in query order, so all dividends come before all
                        // execution rows in resultadoAux.
                        resultadoAux.Add(distribucionRetiroAnexoDto);
                }
            }

            // Unlike dividends, execution rows are neither filtered by amount nor ordered, even
            // when -1 selects every partner. Their Orden follows the order the store returns them
            // in.
            var listadoEjecucionBienes = (IdSocio == -1)
                                 ? unitOfWork.ShrT_EjecucionBienes.GetAll()
                                 : unitOfWork.ShrT_EjecucionBienes.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio);
            if (listadoEjecucionBienes.Any())
            {
                foreach (var itemEjecBienes in listadoEjecucionBienes)
                {
                    // The counter continues from the dividend loop, so with 5 dividends the first
                    // execution row gets Orden 6.
                    contadorIdsNegativos++;
                    DistribucionRetiroAnexoDto ejecBienesCapitalFinanciero = new DistribucionRetiroAnexoDto();
                    ejecBienesCapitalFinanciero.Orden = contadorIdsNegativos;
                    ejecBienesCapitalFinanciero.DtrId = itemEjecBienes.Ejb_Id;
                    // The date comes straight from Ejb_Fecha, whereas dividends take theirs from
                    // the related general dividend record.
                    ejecBienesCapitalFinanciero.DtrFecha = itemEjecBienes.Ejb_Fecha;
                    ejecBienesCapitalFinanciero.IdPersona = itemEjecBienes.ShrT_SocioAccionista.Per_Id;
                    // Execution rows carry a single DtrMonto instead of the historic and updated
                    // amounts. Those two properties are left unset on these rows.
                    ejecBienesCapitalFinanciero.DtrMonto = itemEjecBienes.Ejb_Monto;
                    ejecBienesCapitalFinanciero.DtrTotal = itemEjecBienes.Ejb_Total;
                    ejecBienesCapitalFinanciero.DtrConCredito01 = itemEjecBienes.Ejb_ConCredito01;
                    ejecBienesCapitalFinanciero.DtrConCredito31 = itemEjecBienes.Ejb_ConCredito31;
                    ejecBienesCapitalFinanciero.DtrConCreditoIDPCVoluntario = itemEjecBienes.Ejb_ConCreditoIDPCVoluntario;
                    ejecBienesCapitalFinanciero.DtrSinCredito = itemEjecBienes.Ejb_SinCredito;
                    ejecBienesCapitalFinanciero.DtrRentasExentas = itemEjecBienes.Ejb_RentasExentas??0;
                    ejecBienesCapitalFinanciero.DtrINR = itemEjecBienes.Ejb_INR??0;
                    ejecBienesCapitalFinanciero.DtrOtrasRentas = itemEjecBienes.Ejb_OtrasRentas??0;
                    ejecBienesCapitalFinanciero.DtrRentasRAP = itemEjecBienes.Ejb_RentasRAP;
                    ejecBienesCapitalFinanciero.DtrRentasIsFut = itemEjecBienes.Ejb_RentasIsFut??0;
                    ejecBienesCapitalFinanciero.DtrAcumNoRestSinDev01 = itemEjecBienes.Ejb_AcumNoRestSinDev01;
                    ejecBienesCapitalFinanciero.DtrAcumNoRestConDev01 = itemEjecBienes.Ejb_AcumNoRestConDev01;
                    ejecBienesCapitalFinanciero.DtrAcumRestSinDev01 = itemEjecBienes.Ejb_AcumRestSinDev01;
                    ejecBienesCapitalFinanciero.DtrAcumRestConDev01 = itemEjecBienes.Ejb_AcumRestConDev01;
                    ejecBienesCapitalFinanciero.DtrAcum01CreditoIPE = itemEjecBienes.Ejb_Acum01CreditoIPE;
                    ejecBienesCapitalFinanciero.DtrAcum31ConDev = itemEjecBienes.Ejb_Acum31ConDev;
                    ejecBienesCapitalFinanciero.DtrAcum31SinDev = itemEjecBienes.Ejb_Acum31SinDev;
                    ejecBienesCapitalFinanciero.DtrAcum31CreditoIPE = itemEjecBienes.Ejb_Acum31CreditoIPE;
                    ejecBienesCapitalFinanciero.DtrCreditoImpTasaEx21Lir = itemEjecBienes.Ejb_CreditoImpTasaEx21Lir;
                    ejecBienesCapitalFinanciero.DtrDevCapitalArt17 = itemEjecBienes.Ejb_DevCapitalArt17;
                    ejecBienesCapitalFinanciero.DtrConCredito01Ddan = itemEjecBienes.Ejb_ConCredito01Ddan;
                    ejecBienesCapitalFinanciero.DtrConCredito31Ddan = itemEjecBienes.Ejb_ConCredito31Ddan;
                    ejecBienesCapitalFinanciero.DtrConCreditoIDPCVoluntarioDdan = itemEjecBienes.Ejb_ConCreditoIDPCVoluntarioDdan;
                    ejecBienesCapitalFinanciero.DtrSinCreditoDdan = itemEjecBienes.Ejb_SinCreditoDdan;
                    ejecBienesCapitalFinanciero.DtrAcum01SinDevDdan = itemEjecBienes.Ejb_Acum01SinDevDdan;
                    ejecBienesCapitalFinanciero.DtrAcum01ConDevDdan = itemEjecBienes.Ejb_Acum01ConDevDdan;
                    ejecBienesCapitalFinanciero.DtrAcum31ConDevDdan = itemEjecBienes.Ejb_Acum31ConDevDdan;
                    ejecBienesCapitalFinanciero.DtrAcum31SinDevDdan = itemEjecBienes.Ejb_Acum31SinDevDdan;
                    ejecBienesCapitalFinanciero.DtrAcum31CreditoIPEDdan = itemEjecBienes.Ejb_Acum31CreditoIPEDdan;
                    ejecBienesCapitalFinanciero.DtrCreditoImpTasaEx21LirDdan = itemEjecBienes.Ejb_CreditoImpTasaEx21LirDdan;
                    ejecBienesCapitalFinanciero.DtrConCredito01NoImp = itemEjecBienes.Ejb_ConCredito01NoImp;
                    ejecBienesCapitalFinanciero.DtrConCredito31NoImp = itemEjecBienes.Ejb_ConCredito31NoImp;
                    ejecBienesCapitalFinanciero.DtrConCreditoIDPCVoluntarioNoImp = itemEjecBienes.Ejb_ConCreditoIDPCVoluntarioNoImp;
                    ejecBienesCapitalFinanciero.DtrSinCreditoNoImp = itemEjecBienes.Ejb_SinCreditoNoImp;
                    ejecBienesCapitalFinanciero.DtrAcum01SinDevNoImp = itemEjecBienes.Ejb_Acum01SinDevNoImp;
                    ejecBienesCapitalFinanciero.DtrAcum01ConDevNoImp = itemEjecBienes.Ejb_Acum01ConDevNoImp;
                    ejecBienesCapitalFinanciero.DtrAcum31ConDevNoImp = itemEjecBienes.Ejb_Acum31ConDevNoImp;
                    ejecBienesCapitalFinanciero.DtrAcum31SinDevNoImp = itemEjecBienes.Ejb_Acum31SinDevNoImp;
                    ejecBienesCapitalFinanciero.DtrAcum31CreditoIPENoImp = itemEjecBienes.Ejb_Acum31CreditoIPENoImp;
                    ejecBienesCapitalFinanciero.DtrCreditoImpTasaEx21LirNoImp = itemEjecBienes.Ejb_CreditoImpTasaEx21LirNoImp;
                    ejecBienesCapitalFinanciero.DtrImputacionesRap = itemEjecBienes.Ejb_ImputacionesRap;
                    // The label is a fixed literal, and the join below copies it unchanged into
                    // the final row.
                    ejecBienesCapitalFinanciero.GlsConcepto = "Ejecución de Bienes";
                    resultadoAux.Add(ejecBienesCapitalFinanciero);
                }
            }
          // This is an inner join, so each row is emitted once per matching person. A person
          // missing from the list drops the row, and a duplicated person Id duplicates it. The
          // projection builds a fresh DTO and copies only the properties listed, so a property
          // added to the DTO must also be copied here or it is lost. Secuencia and DtrConcepto are
          // copied even though this method never sets them, so they keep the DTO defaults. The ??
          // 0 on the four nullable rent fields repeats the earlier defaulting. The join keeps
          // resultadoAux's order.
          resultado = resultadoAux.Join(personas,
                                        com => com.IdPersona,
                                        per => per.Id,
                                        (com, per) => new DistribucionRetiroAnexoDto
                                        {
                                          Orden = com.Orden,
                                          DtrId = com.DtrId,
                                          IdPersona = com.IdPersona,
                                          SacId = com.SacId,
                                          Secuencia = com.Secuencia,
                                          DtrFecha = com.DtrFecha,
                                          Rut = per.Rut,
                                          DvRut = per.RutDv,
                                          Nombre = per.NombreBusqueda,
                                          DtrConcepto = com.DtrConcepto,
                                          DtrMonto = com.DtrMonto,
                                          GlsConcepto = com.GlsConcepto,
                                          DtrMontoHistorico = com.DtrMontoHistorico,
                                          DtrMontoActualizado = com.DtrMontoActualizado,
                                          DtrTotal = com.DtrTotal,
                                          DtrConCredito01 = com.DtrConCredito01,
                                          DtrConCredito31 = com.DtrConCredito31,
                                          DtrConCreditoIDPCVoluntario = com.DtrConCreditoIDPCVoluntario,
                                          DtrSinCredito = com.DtrSinCredito,
                                                          DtrRentasExentas = com.DtrRentasExentas??0,
                                                          DtrINR = com.DtrINR??0,
                                                          DtrOtrasRentas = com.DtrOtrasRentas??0,
                                          DtrRentasRAP = com.DtrRentasRAP,
                                          DtrRentasIsFut = com.DtrRentasIsFut??0,
                                          Dtr_ExeDisDespro = com.Dtr_ExeDisDespro,
                                          Dtr_Ren1983AfecISFUT = com.Dtr_Ren1983AfecISFUT,
                                          Dtr_RenExeIGC = com.Dtr_RenExeIGC,
                                          DtrAcum01SinDev = com.DtrAcum01SinDev,
                                          DtrAcum01ConDev = com.DtrAcum01ConDev,
                                          DtrAcumNoRestSinDev01 = com.DtrAcumNoRestSinDev01,
                                          DtrAcumNoRestConDev01 = com.DtrAcumNoRestConDev01,
                                          DtrAcumRestSinDev01 = com.DtrAcumRestSinDev01,
                                          DtrAcumRestConDev01 = com.DtrAcumRestConDev01,
                                          DtrAcum01CreditoIPE = com.DtrAcum01CreditoIPE,
                                          DtrAcum31ConDev = com.DtrAcum31ConDev,
                                          DtrAcum31SinDev = com.DtrAcum31SinDev,
                                          DtrAcum31CreditoIPE = com.DtrAcum31CreditoIPE,
                                          DtrCreditoImpTasaEx21Lir = com.DtrCreditoImpTasaEx21Lir,
                                          DtrDevCapitalArt17 = com.DtrDevCapitalArt17,
                                          DtrConCredito01Ddan = com.DtrConCredito01Ddan,
                                          DtrConCredito31Ddan = com.DtrConCredito31Ddan,
                                          DtrConCreditoIDPCVoluntarioDdan = com.DtrConCreditoIDPCVoluntarioDdan,
                                          DtrSinCreditoDdan = com.DtrSinCreditoDdan,
                                          DtrAcum01SinDevDdan = com.DtrAcum01SinDevDdan,
                                          DtrAcum01ConDevDdan = com.DtrAcum01ConDevDdan,
                                          DtrAcum31ConDevDdan = com.DtrAcum31ConDevDdan,
                                          DtrAcum31SinDevDdan = com.DtrAcum31SinDevDdan,
                                          DtrAcum31CreditoIPEDdan = com.DtrAcum31CreditoIPEDdan,
                                          DtrCreditoImpTasaEx21LirDdan = com.DtrCreditoImpTasaEx21LirDdan,
                                          DtrConCredito01NoImp = com.DtrConCredito01NoImp,
                                          DtrConCredito31NoImp = com.DtrConCredito31NoImp,
                                          DtrConCreditoIDPCVoluntarioNoImp = com.DtrConCreditoIDPCVoluntarioNoImp,
                                          DtrSinCreditoNoImp = com.DtrSinCreditoNoImp,
                                          DtrAcum01SinDevNoImp = com.DtrAcum01SinDevNoImp,
                                          DtrAcum01ConDevNoImp = com.DtrAcum01ConDevNoImp,
                                          DtrAcum31ConDevNoImp = com.DtrAcum31ConDevNoImp,
                                          DtrAcum31SinDevNoImp = com.DtrAcum31SinDevNoImp,
                                          DtrAcum31CreditoIPENoImp = com.DtrAcum31CreditoIPENoImp,
                                          DtrCreditoImpTasaEx21LirNoImp = com.DtrCreditoImpTasaEx21LirNoImp,
                                          DtrImputacionesRap = com.DtrImputacionesRap,
                                          GlsTipoTabla = com.GlsTipoTabla,
                                          TasaTefInicial = com.TasaTefInicial,
                                          TasaTefFinal = com.TasaTefFinal
                                        }).ToList();
        }
        // Enumerable.OrderBy is stable, so rows with equal DtrId, such as a dividend and an
        // execution row that share a numeric id, keep their join order with the dividend first.
        // After this sort, Orden no longer matches a row's position in the list.
        return resultado.OrderBy(p => p.DtrId).ToList();
      }
      catch (System.Exception exception)
      {
        // The exception is run through the "DAL" policy and then wrapped and rethrown. Callers
        // therefore get a SelnoRixException unless the policy itself throws.
        ExceptionPolicy.HandleException(exception, "DAL");
        throw new SelnoRixException(exception.Message, exception, "DAL");
      }
    }
  }
}
