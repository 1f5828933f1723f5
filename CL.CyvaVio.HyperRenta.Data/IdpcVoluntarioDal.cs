/*
 * Reads and saves the taxpayer's voluntary IDPC control record and the figures derived from it.
 * ObtenerIdpcVol builds a DetIdpcVolDto from the current-year data through UnitOfWork, or from the
 * previous-year data through raw SQL when anioAnterior is true. Both paths load the control row,
 * readjust the carried balance, compute the deduction ceiling from the imputable structure nodes,
 * then apply a '14 D3' override. GuardarIdpcVol writes the DTO back in a serializable transaction
 * and copies the deduction into the node the read path excludes. Both methods rely on VarGlobal
 * for the taxpayer and regime.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Data.Modelo;
    using CL.CyvaVio.HyperRenta.Util.DrareNor;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    /// <summary>
    /// Clase que contiene métodos asociados con el IPDC Voluntario
    /// </summary>
    public static class IdpcVoluntarioDal
    {

        /// <summary>
        /// Método que retornar el IPDC de Voluntario Del Cnt_Id en la VarGlobal
        /// </summary>
        /// <returns>Idpc Voluntario</returns>
        public static DetIdpcVolDto ObtenerIdpcVol(bool anioAnterior = false)
        {
            // Any exception from either branch reaches the catch below, including SingleOrDefault
            // finding more than one matching row.
            try
            {
                DetIdpcVolDto detIpdcVoluntario = new DetIdpcVolDto();
                // Keeps the previous-year balance as loaded so the '14 D3' override can put it
                // back after the general calculation; it stays 0 when no control row exists.
                long? totalAcumulado = 0;

                if (!anioAnterior)
                {
                    using (UnitOfWork unitOfWork = new UnitOfWork())
                    {
                        // At most one control row is expected; SingleOrDefault returns null when
                        // there is none and throws when there are several.
                        var controlIdpcVoluntario = unitOfWork.ShrT_ControlIdpcVoluntario.GetAll().SingleOrDefault();

                        if (controlIdpcVoluntario == null)
                        {
                            // Without a control row only the base is set to zero and CivId is not
                            // assigned; GuardarIdpcVol inserts a new row whenever CivId is 0.
                            detIpdcVoluntario.CivBaseIdpcAnioActual = Convert.ToInt64(0);
                        }
                        else
                        {
                            // The regime read from the taxpayer row selects both the structure
                            // type and the node id used below.
                            var contribuyente = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                            var tipoRegimen = contribuyente.Cnt_Regimen;

                            int nodoBaseIdpcvoluntarioAniosAnteriores = 0;

                            detIpdcVoluntario.CivId = controlIdpcVoluntario.Civ_Id;

                            detIpdcVoluntario.CivSaldoAcumAnioAnt = controlIdpcVoluntario.Civ_SaldoAcumAnioAnt;

                            totalAcumulado = controlIdpcVoluntario.Civ_SaldoAcumAnioAnt;

                            detIpdcVoluntario.CivReajusteAnual = 0;

                            if (detIpdcVoluntario.CivSaldoAcumAnioAnt != null)
                            {
                                decimal factorReajuste = FactorDal.ObtenerFactorInicio((int)Constantes.TipoFactor.FactorIPC, 2022, 0).SingleOrDefault().Valor;
                                // The readjustment is the rounded readjusted balance minus the
                                // balance. For example, a balance of 1,000,000 and a factor of
                                // 1.032 give Math.Round(1,032,000) - 1,000,000 = 32,000.
                                // Math.Round with no mode rounds halves to even.
                                decimal totalReajuste = (Math.Round(Convert.ToDecimal(detIpdcVoluntario.CivSaldoAcumAnioAnt.Value) * factorReajuste, 0) - Convert.ToDecimal(detIpdcVoluntario.CivSaldoAcumAnioAnt.Value));
                                detIpdcVoluntario.CivReajusteAnual = (long)totalReajuste;
                            }

                            List<EstructuraDto> listaRegistroEstructura = new List<EstructuraDto>();
                            listaRegistroEstructura = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(tipoRegimen));
                            nodoBaseIdpcvoluntarioAniosAnteriores = Constantes.GetNodo(tipoRegimen, "BaseAfectaIdpcVolAnioAnt");
                            // Only imputable nodes count. The node that stores this deduction is
                            // dropped, so a saved deduction does not raise or lower its own
                            // ceiling.
                            listaRegistroEstructura = listaRegistroEstructura.Where(p => p.Imputable && p.Id != nodoBaseIdpcvoluntarioAniosAnteriores).ToList();

                            var totalDeduccionRLIPositiva = listaRegistroEstructura.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());
                            var totalDeduccionRLINegativa = listaRegistroEstructura.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());

                            // The ceiling is the positive-sign total minus the negative-sign
                            // total, floored at zero, with null amounts counted as 0. For example,
                            // positives of 500 and negatives of 800 give max(0, -300) = 0.
                            detIpdcVoluntario.CivTopeDeduRliPositiva = Math.Max(0, totalDeduccionRLIPositiva - totalDeduccionRLINegativa);
                            detIpdcVoluntario.CivBaseIdpcAnioActual = controlIdpcVoluntario.Civ_BaseIdpcAnioActual;
                            detIpdcVoluntario.MontoPago = controlIdpcVoluntario.Civ_MontoPago.GetValueOrDefault();
                        }
                    }

                    // For regime '14 D3' the ceiling comes instead from the total of the listed
                    // RLI nodes, still floored at zero. This test reads VarGlobal rather than the
                    // Cnt_Regimen loaded above, and it runs even when no control row was found.
                    if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                    {
                        detIpdcVoluntario.CivTopeDeduRliPositiva = Math.Max(0, FuncionesDB.GetTotalListValoresRLI(
                            "TotalIngresos",
                            "EgresosPagados",
                            "CreditosIncobrablesPorIngresosQueYaSeReconocieronSobreBaseDevengada",
                            "AjustesEnElAnoPorCambioDeRegimen",
                            "GastosAdeudadosAsociadosAIngresosDevengadosConEmpresasRelacionadasDelRegimen14A",
                            "PerdidaDelAnioAnterior",
                            "IngresosExentosDeIDPC",
                            "IngresosNoRentas",
                            "OtrasDeduccionesALaRLI",
                            "FranquiciaLetraE_Art14LIR",
                            "AgregadoPorGastosRechazadosPagados"
                            ));
                        // Restores the loaded balance, which is 0 when no control row existed, and
                        // drops the readjustment, so '14 D3' results carry no IPC adjustment.
                        detIpdcVoluntario.CivSaldoAcumAnioAnt = totalAcumulado;
                        detIpdcVoluntario.CivReajusteAnual = 0;
                    }
                }
                else
                {
                    // This branch mirrors the current-year branch step by step. It reads the
                    // control row with raw SQL and takes the regime from VarGlobal's previous-year
                    // value instead of the taxpayer row.
                    var anioComercial = 2021;
                    var tipoRegimen = VarGlobal.TipoRegimenContribuyenteAnioAnterior;
                    var dr = SqlZ.ExcQryAnioAnt("SELECT * FROM ShrT_ControlIdpcVoluntario", true).GetRow(0);
                    if (dr == null)
                    {
                        detIpdcVoluntario.CivBaseIdpcAnioActual = 0;
                    }
                    else
                    {
                        int nodoBaseIdpcvoluntarioAniosAnteriores = 0;

                        detIpdcVoluntario.CivId = dr.GetInt("Civ_Id");

                        detIpdcVoluntario.CivSaldoAcumAnioAnt = dr.GetLngN("Civ_SaldoAcumAnioAnt");

                        // totalAcumulado keeps this balance for the '14 D3' override further down.
                        totalAcumulado = (long)dr.GetLng("Civ_SaldoAcumAnioAnt");

                        detIpdcVoluntario.CivReajusteAnual = 0;

                        if (detIpdcVoluntario.CivSaldoAcumAnioAnt != null)
                        {
                            // Uses the same readjustment formula as the current-year path;
                            // anioComercial and the anioAnterior flag are passed on to the factor
                            // lookup.
                            decimal factorReajuste = FactorDal.ObtenerFactorInicio((int)Constantes.TipoFactor.FactorIPC, anioComercial, 0, anioAnterior).SingleOrDefault().Valor;
                            decimal totalReajuste = (Math.Round(Convert.ToDecimal(detIpdcVoluntario.CivSaldoAcumAnioAnt.Value) * factorReajuste, 0) - Convert.ToDecimal(detIpdcVoluntario.CivSaldoAcumAnioAnt.Value));
                            detIpdcVoluntario.CivReajusteAnual = (long)totalReajuste;
                        }

                        List<EstructuraDto> listaRegistroEstructura = new List<EstructuraDto>();
                        // anioAnterior is forwarded to the structure lookup as well. The same node
                        // is excluded and the same signed totals are built as in the current-year
                        // branch.
                        listaRegistroEstructura = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(tipoRegimen), anioAnterior);
                        nodoBaseIdpcvoluntarioAniosAnteriores = Constantes.GetNodo(tipoRegimen, "BaseAfectaIdpcVolAnioAnt");
                        listaRegistroEstructura = listaRegistroEstructura.Where(p => p.Imputable && p.Id != nodoBaseIdpcvoluntarioAniosAnteriores).ToList();

                        var totalDeduccionRLIPositiva = listaRegistroEstructura.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());
                        var totalDeduccionRLINegativa = listaRegistroEstructura.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());

                        detIpdcVoluntario.CivTopeDeduRliPositiva = Math.Max(0, totalDeduccionRLIPositiva - totalDeduccionRLINegativa);
                        detIpdcVoluntario.CivBaseIdpcAnioActual = dr.GetLngN("Civ_BaseIdpcAnioActual");
                        detIpdcVoluntario.MontoPago = dr.GetLngN("Civ_MontoPago").GetValueOrDefault();
                    }

                    // Here the override keys on the previous-year regime and takes its totals from
                    // the previous-year variant of the RLI helper. It then restores the balance
                    // and zeroes the readjustment as above.
                    if (tipoRegimen == "14 D3")
                    {
                        detIpdcVoluntario.CivTopeDeduRliPositiva = Math.Max(0, FuncionesDB.GetTotalListValoresRLI_anioAnterior(
                           "TotalIngresos",
                           "EgresosPagados",
                           "CreditosIncobrablesPorIngresosQueYaSeReconocieronSobreBaseDevengada",
                           "AjustesEnElAnoPorCambioDeRegimen",
                           "GastosAdeudadosAsociadosAIngresosDevengadosConEmpresasRelacionadasDelRegimen14A",
                           "PerdidaDelAnioAnterior",
                           "IngresosExentosDeIDPC",
                           "IngresosNoRentas",
                           "OtrasDeduccionesALaRLI",
                           "FranquiciaLetraE_Art14LIR",
                           "AgregadoPorGastosRechazadosPagados"
                           ));
                        detIpdcVoluntario.CivSaldoAcumAnioAnt = totalAcumulado;
                        detIpdcVoluntario.CivReajusteAnual = 0;
                    }

                }

                return detIpdcVoluntario;
            }
            catch (Exception ex)
            {
                // The exception is logged under the "DAL" policy and then always rethrown wrapped
                // in SelnoRixException, so callers never get a partial DTO.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }



        /// <summary>
        /// Guardar Idpc Voluntario
        /// </summary>
        /// <param name="dto">Entidad del Idpc Voluntario</param>
        /// <returns>Entidad del Idpc Voluntario guardada</returns>
        public static DetIdpcVolDto GuardarIdpcVol(DetIdpcVolDto dto)
        {
            // Declared outside the try so the catch can still reach it for rollback; it stays null
            // if opening the unit of work or starting the transaction fails.
            System.Data.Entity.DbContextTransaction transaction = null;
            try
            {
                // Serializable isolation keeps the control row and the structure node updates
                // inside one transaction until Commit.
                using (UnitOfWork unitOfWork = new UnitOfWork())
                using (transaction = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                {
                    // A non-zero CivId means the row already exists and is updated in place; zero
                    // means insert.
                    if (dto.CivId != 0)
                    {
                        var contrControlIPDCVol = unitOfWork.ShrT_ControlIdpcVoluntario.GetAll().Where(p => p.Civ_Id == dto.CivId).SingleOrDefault();
                        contrControlIPDCVol.Civ_SaldoAcumAnioAnt = dto.CivSaldoAcumAnioAnt;
                        contrControlIPDCVol.Civ_ReajusteAnual = dto.CivReajusteAnual;
                        contrControlIPDCVol.Civ_TopeDeduRliPositiva = dto.CivTopeDeduRliPositiva;
                        contrControlIPDCVol.Civ_MontoDeduRli = dto.CivMontoDeduRli;
                        contrControlIPDCVol.Civ_BaseIdpcAnioActual = dto.CivBaseIdpcAnioActual;
                        contrControlIPDCVol.Civ_MontoPago = dto.MontoPago;
                        unitOfWork.Save();
                    }
                    else
                    {
                        var controlIPDCVol = new ShrT_ControlIdpcVoluntario();
                        controlIPDCVol.Civ_SaldoAcumAnioAnt = dto.CivSaldoAcumAnioAnt;
                        controlIPDCVol.Civ_ReajusteAnual = dto.CivReajusteAnual;
                        controlIPDCVol.Civ_TopeDeduRliPositiva = dto.CivTopeDeduRliPositiva;
                        controlIPDCVol.Civ_MontoDeduRli = dto.CivMontoDeduRli;
                        controlIPDCVol.Civ_BaseIdpcAnioActual = dto.CivBaseIdpcAnioActual;
                        controlIPDCVol.Civ_MontoPago = dto.MontoPago;
                        unitOfWork.ShrT_ControlIdpcVoluntario.Add(controlIPDCVol);
                        unitOfWork.Save();
                        // After Save the generated key is on the entity. Copying it to the DTO
                        // makes a later save of the same DTO an update instead of a second insert.
                        dto.CivId = controlIPDCVol.Civ_Id;
                    }

                    var contribuyente = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                    var tipoRegimen = contribuyente.Cnt_Regimen;

                    int nodoBaseIdpcvoluntarioAniosAnteriores = 0;

                    // A result of 0 means the structure node update below is skipped.
                    nodoBaseIdpcvoluntarioAniosAnteriores = Constantes.GetNodo(tipoRegimen, "BaseAfectaIdpcVolAnioAnt");

                    if (nodoBaseIdpcvoluntarioAniosAnteriores != 0)
                    {
                        var estrucContribuyenteDeduccion = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Est_Id == nodoBaseIdpcvoluntarioAniosAnteriores).SingleOrDefault();
                        // Copies the deduction amount into the structure node that ObtenerIdpcVol
                        // excludes from its ceiling totals. The RLI structure then shows the
                        // deduction without feeding it back into its own limit.
                        estrucContribuyenteDeduccion.Eco_MonTotAcum = dto.CivMontoDeduRli;
                        unitOfWork.Save();
                    }

                    // For '14 D3' the same amount is also written to the named RLI node; this
                    // check again uses VarGlobal rather than the regime read above.
                    if (VarGlobal.TipoRegimenContribuyente == "14 D3")
                    {
                        FuncionesDB.ActualizarNodoRLI(
                            dto.CivMontoDeduRli,
                            "DeduccionPorPagoIDPCVoluntarioEnAnosAnteriores");
                    }

                    // Nothing saved above is committed until this line. An exception before it
                    // leaves the transaction open for the catch to roll back.
                    transaction.Commit();
                }

                return dto;
            }
            catch (Exception ex)
            {
                // Rolls back the open transaction before the exception is logged under the "DAL"
                // policy and rethrown wrapped in SelnoRixException.
                if (transaction != null)
                    transaction.RollbackSiPendiente();

                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

    }
}
