/*
 * Computes two tax franchise results for one taxpayer, each inside its own UnitOfWork: the
 * reinvested-profit deduction (ActualizaDedUtilidadesReinv) and the reversal of that benefit
 * (ActualizaReversoBeneficio). The first method can persist the rebate flag first. It then builds
 * the taxable income (RLI) from signed structure nodes and gathers withdrawals, dividends,
 * parameters, the UF value and rejected expenses. Finally it writes the DTO's MontoMinAplicar back
 * to a regime-specific RLI node. The second method totals dividends and withdrawals, adjusting
 * some components by an IPC factor, and reads context variable 7. Both send any exception through
 * the "DAL" policy and then rethrow it wrapped in SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds no fields, so the two methods share nothing except the global regime value and the
    /// helper DALs they call.
    /// </summary>
    public static class AutomatizacionDal
    {
        #region Franquicia DedUtilidadesReinv
        /// <summary>
        /// Actualiza RebajaAplicada Contribuyente
        /// </summary>
        /// <param name="idContrib">Id Contribuyente</param>
        /// <param name="AnnioComercial">Año Comercial</param>
        /// <param name="RebajaAplicada">Rebaja Aplicada</param>
        /// <param name="consultaCalculo">Indica si solo se requiere la consulta del calculo sin guardar en BD</param>
        /// <returns></returns>
        public static FranqDedUtilidadesReinvDto ActualizaDedUtilidadesReinv(int idContrib, int AnnioComercial,
            bool? RebajaAplicada, bool consultaCalculo)
        {
            try
            {
                // The DTO is filled step by step as values are computed. RliReinvertida and
                // MontoMinAplicar are read back from it rather than assigned here.
                var obj = new FranqDedUtilidadesReinvDto();
                using (var unitOfWork = new UnitOfWork())
                {
                    // These stay 0 unless the regime is 14 A or 14 G, so for other regimes the
                    // node-exclusion filter below removes only nodes whose Id is 0.
                    var tipoEstructura = 0;
                    var nodoUtilReinv = 0;
                    var nodoIdpcVol = 0;
                    // If no taxpayer matches, instance is null and the next use of it throws,
                    // which lands in the catch. More than one match makes SingleOrDefault throw.
                    var instance =
                        unitOfWork.ShrT_Contribuyente.GetAll()
                            .Where(p => p.Cnt_Id == idContrib)
                            .SingleOrDefault();
                    // A null flag means "read only": the stored value is left alone. True or false
                    // is written and saved at once, before any calculation, so it persists even if
                    // a later step throws.
                    if (RebajaAplicada != null)
                    {
                        instance.Cnt_FranquiciaRebaja = (bool) RebajaAplicada;
                        unitOfWork.Save();
                    }
                    obj.RebajaAplicada = instance.Cnt_FranquiciaRebaja;

                    // For 14 A and 14 G, the deduction node itself and the prior-year voluntary
                    // IDPC base node are looked up so they can be left out of the RLI sum that the
                    // deduction is based on.
                    if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                    {
                        nodoIdpcVol =
                            Constantes.GetNodo(instance.Cnt_Regimen,
                                "BaseAfectaIdpcVolAnioAnt");
                        nodoUtilReinv =
                            Constantes.GetNodo(instance.Cnt_Regimen, "DedUtilidadesReinv");
                    }
                    
                    //cambio: aqui se comienza a calcular menos el nodo de la tabla Estructura BaseAfectaIdpcVolAnioAnt y UtilDedReinv
                    tipoEstructura = Constantes.GetTipoEstructura(instance.Cnt_Regimen);

                    // When the rebate is off and only a calculation was not requested, every
                    // computed field keeps its default. Execution still reaches the regime blocks
                    // below, which write MontoMinAplicar.
                    if (obj.RebajaAplicada || consultaCalculo)
                    {
                        var listEstructura = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(tipoEstructura);
                        // Keeps the unfiltered list, because the next statement rebinds
                        // listEstructura to the filtered copy; rejected expenses are later summed
                        // over this full list.
                        var listEstructuraCompleto = listEstructura;
                        listEstructura =
                            listEstructura.Where(p => p.Imputable && p.Id != nodoUtilReinv && p.Id != nodoIdpcVol).ToList();

                        // Null amounts count as 0. Example: imputable positive nodes 1,000 and 200
                        // with a negative node of 300 give rli = 1,200 − 300 = 900.
                        long sumaPositivos = listEstructura.Where(p => p.SignoPositivo == true)
                            .Sum(p => p.MontoTotalAcum.GetValueOrDefault());

                        long sumNegativos = listEstructura.Where(p => p.SignoPositivo == false)
                            .Sum(p => p.MontoTotalAcum.GetValueOrDefault());

                        long rli = sumaPositivos - sumNegativos;
                        obj.RentaLiquidaImponible = rli;
                        
                        // For regime 14 D3 the structure-based RLI just computed is replaced by
                        // the aggregate of these named RLI values.
                        if (instance.Cnt_Regimen == "14 D3")
                            obj.RentaLiquidaImponible = FuncionesDB.GetTotalListValoresRLI(new[]
                            {
                                "TotalIngresos",
                                "EgresosPagados",
                                "CreditosIncobrablesPorIngresosQueYaSeReconocieronSobreBaseDevengada",
                                "AjustesEnElAnoPorCambioDeRegimen",
                                "GastosAdeudadosAsociadosAIngresosDevengadosConEmpresasRelacionadasDelRegimen14A",
                                "PerdidaDelAnioAnterior",
                                "IngresosExentosDeIDPC",
                                "IngresosNoRentas",
                                "OtrasDeduccionesALaRLI",
                                "AgregadoPorGastosRechazadosPagados"
                            });

                        // Context variable 8 holds the manually entered reinvested RLI; a null
                        // amount is read as 0.
                        var variable = VariableContextoDal.ObtenerVariableContexto(8);

                        obj.RliReinvertidaManual = variable.ValorMonto ?? 0;

                        // Only distribution rows with concept 1 for companies of this taxpayer are
                        // taken.
                        var contribDistribucionRetiro = unitOfWork.ShrT_DistribucionRetiro.GetAll()
                            .Where(p => p.ShrT_SocioAccionista.ShrT_CompSociet.Cnt_Id == idContrib && p.Dtr_Concepto == 1);
                        var dividendoGeneral = unitOfWork.ShrT_DividendoGeneral.GetAll()
                            .Where(p => p.Cnt_Id == idContrib);
                        long totalRetiros = 0;
                        long totalDividendos = 0;
                        // 14 A and 14 G sum updated amounts, while 14 D3 sums historical ones. Any
                        // other regime leaves both totals at 0. The Any() checks keep a total at 0
                        // when there are no rows.
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                        {
                            if (contribDistribucionRetiro.Any())
                                totalRetiros = contribDistribucionRetiro.Sum(p => p.Dtr_MontoActualizado);
                            if (dividendoGeneral.Any())
                                totalDividendos = dividendoGeneral.Sum(p => p.Dvg_MontoAct);
                        }
                        else if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                        {
                            if (contribDistribucionRetiro.Any())
                                totalRetiros = contribDistribucionRetiro.Sum(p => p.Dtr_MontoHistorico);
                            if (dividendoGeneral.Any())
                                totalDividendos = dividendoGeneral.Sum(p => p.Dvg_MontoGlbHist);
                        }
                        obj.TotalRetiroDividendo = totalRetiros + totalDividendos;
                        

                        // Parameter group 17: register 1 is the reinvested-RLI percentage and
                        // register 2 is the UF cap count. Each value is a string converted with
                        // the current culture. A missing register makes .ParValor throw; a
                        // non-integer cap makes Convert.ToInt32 throw.
                        var listParametro = ParametroDal.ObtenerParametro(17);
                        int regPorcentajeRliReinvertida = 1;
                        obj.PorcentajeRliReinvertida =
                            Convert.ToDecimal(
                                listParametro.Where(p => p.ParRegistro == regPorcentajeRliReinvertida)
                                    .SingleOrDefault()
                                    .ParValor);
                        var regCantTopeUf = 2;
                        obj.CantTopeUf = Convert.ToInt32(
                            listParametro.Where(
                                p => p.ParRegistro == regCantTopeUf)
                                .SingleOrDefault()
                                .ParValor);
                        // Indicator type 1 for the commercial year. When it has rows, the UF taken
                        // is the latest month not after the taxpayer's end-of-activity month: with
                        // months 1–12 and mesTermino 6, month 6 is used. If no month is that
                        // early, First throws; an empty list leaves ValorUf unset.
                        var listIndicador = IndicadorDal.ObtenerIndicador(1, AnnioComercial);

                        if (listIndicador.Any())
                        {
                            var mesTermino = instance.Cnt_MesTerminoActividad;
                            var itemUf = listIndicador.Where(p => p.Mes <= mesTermino).OrderByDescending(p => p.Mes).First();
                            obj.ValorUf = itemUf.Valor;
                        }

                        //guardar en el contexto de trabajo fecha 02-12-2019
                        if (obj.RliReinvertidaManual > obj.RliReinvertida)
                        {
                            // Caps the manual amount at the computed RliReinvertida and saves the
                            // cap into context variable 8, so later reads see it. Example: manual
                            // 500, computed 400 gives a stored and returned value of 400.
                            var varContexto = new VarContextoDto {Id = 8, ValorMonto = obj.RliReinvertida};
                            obj.RliReinvertidaManual = obj.RliReinvertida;
                            VariableContextoDal.GuardarVariableContexto(varContexto);
                        }
                        
                        // totalGastosAdeudados is set only by the tax-credit row with Id 4 and
                        // later limits the real-estate subtraction.
                        long montoBienRaiz = 0;
                        long totalGastosAdeudados = 0;
                        obj.GastosRechazados = 0;
                        // The first node group (fiscal interest and fines, first-category tax,
                        // other taxes, single tax, mining patents, prior IDPC) is summed from the
                        // full list, so non-imputable nodes count too.
                        var arrNodos = new List<int>
                        {
                            Constantes.GetNodo("InteresesReajustesyMultasFiscales"),
                            Constantes.GetNodo("ImpuestoPrimeraCategoria"),
                            Constantes.GetNodo("OtrosImpuestos"),
                            Constantes.GetNodo("ImpuestoUnico40"),
                            Constantes.GetNodo("PatentesMineras"),
                            Constantes.GetNodo("IDPC2020anteriordepureREX")
                        }.ToArray();
                        obj.GastosRechazados = listEstructuraCompleto.Where(p => p.Id.In(arrNodos))
                            .Sum(p => p.MontoTotalAcum.GetValueOrDefault());

                        // Second and third node groups are added the same way, also over the full
                        // structure list.
                        arrNodos = new List<int>
                        {
                            Constantes.GetNodo("GtosimputablesingresosNORenta"),
                            Constantes.GetNodo("ImpuestoUnicoUtilAfeRec"),
                            Constantes.GetNodo("IsfutPagadoDurante2020"),
                            Constantes.GetNodo("GastosfinancierosSFUT"),
                            Constantes.GetNodo("GastosImputablesIngresosExentosREXEX"),
                        }.ToArray();
                        obj.GastosRechazados += listEstructuraCompleto.Where(p => p.Id.In(arrNodos))
                            .Sum(p => p.MontoTotalAcum.GetValueOrDefault());
                        arrNodos = new List<int>
                        {
                            Constantes.GetNodo("GtosimputablesingresosExentos"),
                        }.ToArray();
                        obj.GastosRechazados += listEstructuraCompleto.Where(p => p.Id.In(arrNodos))
                            .Sum(p => p.MontoTotalAcum.GetValueOrDefault());
                        // Provisioned non-affected expenses: MontoAcumDet is added only for Ids 1,
                        // 3, 4, 5, 7 and 8; rows with any other Id are ignored.
                        var gastosProvNoAfecto =
                            GastosProvisionadosDal.ObtenerGastoProvNoAfectoCabecera(null, idContrib);
                        foreach (var item in gastosProvNoAfecto)
                        {
                            if (item.Id == 1)
                                obj.GastosRechazados += item.MontoAcumDet;
                            if (item.Id == 3)
                                obj.GastosRechazados += item.MontoAcumDet;
                            if (item.Id == 4)
                                obj.GastosRechazados += item.MontoAcumDet;
                            if (item.Id == 5)
                                obj.GastosRechazados += item.MontoAcumDet;
                            if (item.Id == 7)
                                obj.GastosRechazados += item.MontoAcumDet;
                            if (item.Id == 8)
                                obj.GastosRechazados += item.MontoAcumDet;
                        }
                        // Tax-credit remnants with Ids 2 to 7 add their ExcesoCred (null as 0). Id
                        // 4 also sets totalGastosAdeudados, and a repeated Id 4 overwrites it.
                        var listCreditoImpuesto = CreditoImpuestoDal.ObtenerCtlRemanenteImpCreditos();
                        if (listCreditoImpuesto.Any())
                        {
                            foreach (var item in listCreditoImpuesto)
                            {
                                if (item.Id == 2)
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                                if (item.Id == 3)
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                                if (item.Id == 4)
                                {
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                                    totalGastosAdeudados = item.ExcesoCred.GetValueOrDefault();
                                }
                                    
                                if (item.Id == 5)
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                                if (item.Id == 6)
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                                if (item.Id == 7)
                                    obj.GastosRechazados += item.ExcesoCred.GetValueOrDefault();
                            }
                        }
                        // Real-estate contributions paid January–April are subtracted, but never
                        // more than the Id 4 amount. Example: Id 4 excess 300 and contributions
                        // 500 subtract 300. With no Id 4 row, min(500, 0) subtracts nothing.
                        var objBienraiz =CreditoImpuestoDal.ObtenerContribucionBienesRaices(idContrib);
                        if (objBienraiz != null)
                            montoBienRaiz = objBienraiz.MontoPagadasEneroAbril;
                        obj.GastosRechazados -= Math.Min(montoBienRaiz, totalGastosAdeudados);
                    }
                    if (instance.Cnt_Regimen.In("14 A", "14 G"))
                    {
                        var nodo = unitOfWork.ShrT_EstructuraContrib.IncludeGetAll("ShrT_Estructura")
                            .Where(p => p.Cnt_Id == idContrib && p.ShrT_Estructura.Est_Id == nodoUtilReinv)
                            .SingleOrDefault();
                        // Writes the DTO's MontoMinAplicar into the "DedUtilidadesReinv" RLI node
                        // for 14 A and 14 G. This happens even when the calculation block was
                        // skipped.
                        FuncionesDB.ActualizarNodoRLI(obj.MontoMinAplicar, "DedUtilidadesReinv");
                    }

                    // For 14 D3 the rejected-expense total built above is replaced by the grouped
                    // RLI value, and MontoMinAplicar goes to the "FranquiciaLetraE_Art14LIR" node
                    // instead.
                    if (instance.Cnt_Regimen == "14 D3")
                    {
                        obj.GastosRechazados = FuncionesDB.GetValorNodoRLIAgrupado("AgregadoPorGastosRechazadosPagados");
                        FuncionesDB.ActualizarNodoRLI(obj.MontoMinAplicar, "FranquiciaLetraE_Art14LIR");
                    }
                    // Commits what the unit of work tracks; the rebate flag was already saved
                    // earlier.
                    unitOfWork.Save();
                }
                return obj;
            }
            catch (Exception ex)
            {
                // The exception goes through the "DAL" policy first and is then always rethrown
                // wrapped in SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        #endregion

        #region Franquicia RebajaReversoBeneficio
        /// <summary>
        /// Calcula el reverso del beneficio del Contribuyente
        /// </summary>
        /// <param name="idContrib">Id Contribuyente</param>
        /// <param name="annioComercial">Año comercial</param>
        /// <param name="saldoPendiente">Saldo pendiente</param>
        /// <param name="terminoGiro">Termino de giro true/false</param>
        /// <returns></returns>
        public static FranqReversoBeneficioDto ActualizaReversoBeneficio(int idContrib, int annioComercial, long saldoPendiente, bool terminoGiro)
        {
            try
            {
                // terminoGiro is given to the DTO constructor; this method never sets it directly.
                var obj = new FranqReversoBeneficioDto(terminoGiro);
                using (var unitOfWork = new UnitOfWork())
                {
                    var instance = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
                    // Parameter group 17, register 3 is the withdrawal/dividend percentage. More
                    // than one row makes SingleOrDefault throw, and none makes .ParValor throw.
                    var listParametro = ParametroDal.ObtenerParametro(17, 3);
                    string porcRetiroDividendo = listParametro.SingleOrDefault().ParValor;
                    obj.PorcentajeRetDiv = Convert.ToDecimal(porcRetiroDividendo);
                    var contribDistribucionRetiro = unitOfWork.ShrT_DistribucionRetiro.GetAll()
                            .Where(p => p.ShrT_SocioAccionista.ShrT_CompSociet.Cnt_Id == idContrib && p.Dtr_Concepto == 1);
                    var dividendoGeneral = unitOfWork.ShrT_DividendoGeneral.GetAll()
                        .Where(p => p.Cnt_Id == idContrib);
                    long totalDividendos = 0;
                    // Dividend totals come from per-shareholder dividend rows rather than from the
                    // general dividend amounts. The IPC factor list is the one for year 2022,
                    // whatever annioComercial is.
                    if (dividendoGeneral.Any())
                    {
                        var listFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022);
                        var dividendoAccionista = unitOfWork.ShrT_DividendoAccionista.GetAll()
                            .Where(p => p.ShrT_DividendoGeneral.Cnt_Id == idContrib).ToList();
                        long totalFinalAcctGlo = 0;
                        foreach (var div in dividendoAccionista.ToList())
                        {
                            // These twelve "Anio" and "NoImp" components are added without any
                            // factor adjustment.
                            var montoActGlobal = (div.Dva_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                 (div.Dva_SinCreditoNoRaiAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                 (div.Dva_SinCreditoDdanAnio.GetValueOrDefault()) +
                                                 (div.Dva_ConCredito01NoImp.GetValueOrDefault()) +
                                                 (div.Dva_ConCredito31NoImp.GetValueOrDefault()) +
                                                 (div.Dva_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault()) +
                                                 (div.Dva_SinCreditoNoImp.GetValueOrDefault());

                            // These eight components are adjusted by the month's factor before
                            // being added.
                            var totalOtrasFuentes = (div.Dva_ConCredito01Ddan.GetValueOrDefault()) +
                                                    (div.Dva_ConCredito31Ddan.GetValueOrDefault()) +
                                                    (div.Dva_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault()) +
                                                    (div.Dva_SinCreditoDdan.GetValueOrDefault()) +
                                                    (div.Dva_ConCredito01Rai.GetValueOrDefault()) +
                                                    (div.Dva_ConCredito31Rai.GetValueOrDefault()) +
                                                    (div.Dva_ConCreditoIDPCVoluntarioRai.GetValueOrDefault()) +
                                                    (div.Dva_SinCreditoRai.GetValueOrDefault());

                            // Expects exactly one factor row for the month of the dividend date;
                            // more than one makes SingleOrDefault throw.
                            var factor = listFactor.Where(p => p.Mes == div.ShrT_DividendoGeneral.Dvg_Fecha.Month)
                                .SingleOrDefault().Valor;
                            
                            // Rounds half away from zero. Example: 1,000 × 1.0235 = 1,023.5, which
                            // becomes 1,024.
                            totalOtrasFuentes = (long)Math.Round(Convert.ToDecimal(totalOtrasFuentes) * factor, 0, MidpointRounding.AwayFromZero);

                            totalFinalAcctGlo += montoActGlobal + totalOtrasFuentes;
                        }
                        totalDividendos = totalFinalAcctGlo;
                    }
                    long totalRetiros = 0;

                    // Withdrawals use the same 2022 IPC list, keyed by the withdrawal's own month.
                    if (contribDistribucionRetiro.Any())
                    {
                        var listFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022);
                        long totalFinal = 0;
                        foreach (var ret in contribDistribucionRetiro)
                        {
                            var factor = listFactor.Where(p => p.Mes == ret.Dtr_Fecha.Month).SingleOrDefault().Valor;
                            var montoHistorico = (ret.Dtr_ConCredito01Ddan.GetValueOrDefault()) +
                                                  (ret.Dtr_ConCredito31Ddan.GetValueOrDefault()) +
                                                  (ret.Dtr_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault()) +
                                                  (ret.Dtr_SinCreditoDdan.GetValueOrDefault());
                            // The Ddan and Rai groups are each multiplied and rounded separately.
                            // Two halves such as 100.5 and 200.5 become 101 + 201 = 302, not the
                            // 301 that rounding 301.0 once would give.
                            montoHistorico = (long)Math.Round(Convert.ToDecimal(montoHistorico) * factor, 0, MidpointRounding.AwayFromZero);

                            var montoActualizado = (ret.Dtr_ConCredito01Rai.GetValueOrDefault()) +
                                                  (ret.Dtr_ConCredito31Rai.GetValueOrDefault()) +
                                                  (ret.Dtr_ConCreditoIDPCVoluntarioRai.GetValueOrDefault()) +
                                                  (ret.Dtr_SinCreditoRai.GetValueOrDefault());
                            montoActualizado = (long)Math.Round(Convert.ToDecimal(montoActualizado) * factor, 0, MidpointRounding.AwayFromZero);

                            // The "Anio" and "NoImp" components are added unadjusted, like the
                            // unadjusted dividend components above.
                            var victorcalculo = (ret.Dtr_ConCredito01DdanAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCredito31DdanAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault()) +
                                                (ret.Dtr_SinCreditoDdanAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCredito01RaiAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCredito31RaiAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault()) +
                                                (ret.Dtr_SinCreditoNoRaiAnio.GetValueOrDefault()) +
                                                (ret.Dtr_ConCredito01NoImp.GetValueOrDefault()) +
                                                (ret.Dtr_ConCredito31NoImp.GetValueOrDefault()) +
                                                (ret.Dtr_ConCreditoIDPCVoluntarioNoImp.GetValueOrDefault()) +
                                                (ret.Dtr_SinCreditoNoImp.GetValueOrDefault());

                            totalFinal += montoHistorico + montoActualizado + victorcalculo;
                        }
                        totalRetiros = totalFinal;
                    }

                    obj.TotalRetiroDividendo = totalRetiros + totalDividendos;
                    // The caller's pending balance is passed through unchanged as the deduction
                    // amount.
                    obj.DeduccionRentaLiquidaImponible = saldoPendiente;
                    // Factor at the start of the commercial year (third argument 0). A result with
                    // more than one row makes SingleOrDefault throw.
                    obj.FactorAnioAnterior =
                        FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, annioComercial, 0)
                            .SingleOrDefault()
                            .Valor;

                    // Context variable 7 holds the pending balance to reverse; a null amount is
                    // read as 0.
                    var variable = VariableContextoDal.ObtenerVariableContexto(7);

                    obj.SaldoReversarPendiente = variable.ValorMonto ?? 0;   
                    
                    unitOfWork.Save();
                }
                return obj;
            }
            catch (Exception ex)
            {
                // Same handling as the first method: the "DAL" policy runs, then the exception is
                // rethrown wrapped in SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion
    }
}
