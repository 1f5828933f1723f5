/*
 * Runs the donation calculation over the donation rows that DonacionDal holds, and passes other
 * reads and writes of the same data straight through to it. CalculoDonacionesFull calls the steps
 * in a fixed order. ObtenerDonacionesParteA gathers indicators and base amounts into a
 * DonacionesCalculoDto. CalculoDonacionesParteB splits each donation's updated total into
 * accepted, affected and non-affected amounts and saves them. ObtenerDonacionesParteC totals those
 * amounts back into the DTO, and CalculoDonacionesParteD writes the final row-level figures. Rows
 * are told apart only by their numeric Id, each step reloads them through
 * DonacionDal.ObtenerDonacionesFull(false) rather than receiving a list, and
 * ObtenerDonacionesRecuadro11 turns the stored results into numbered report boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Constantes = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes;

namespace CL.CyvaVio.HyperRenta.Business{
    /// <summary>
    /// Stateless: it has no fields, so everything one step needs from an earlier one either travels
    /// in a DonacionesCalculoDto argument or is saved through DonacionDal and read back.
    /// </summary>
    public static class DonacionBll{
        #region funcionesAComentar
        /// <summary>
        /// Passes the structure id, the rows to save and the ids to delete to DonacionDal unchanged
        /// and returns whatever list the data layer gives back; no validation happens at this
        /// level.
        /// </summary>
        public static List<DonacionDetalleDto> GuardarDonacionDetalle(int idEst, List<DonacionDetalleDto> listDto, List<int> listaEliminados)
        {
            return DonacionDal.GuardarDonacionDetalle(idEst, listDto, listaEliminados);
        }
        #endregion

        public static DonacionesDto ObtenerDonacionByEstructura(int idEst)
        {
            //Llamo a la funcion ya que no se por que el modulo fue colocado en Data
            return DonacionDal.ObtenerDonacionByEstructura(idEst);
        }

        /// <summary>
        /// The three nullable filters reach DonacionDal exactly as given, so any meaning of a null
        /// filter is decided there, not here.
        /// </summary>
        public static List<DonacionEstructuraDto> ObtenerDonacionEstructura(int? idDonacion, int? idEstructura, int? tipoGrupo)
        {
            //Llamo a la funcion ya que no se por que el modulo fue colocado en Data
            return DonacionDal.ObtenerDonacionEstructura(idDonacion, idEstructura, tipoGrupo);
        }

        public static List<DonacionDetalleDto> ObtenerDonacionDetalleByEstructura(int idEst)
        {
            //Llamo a la funcion ya que no se por que el modulo fue colocado en Data
            return DonacionDal.ObtenerDonacionDetalleByEstructura(idEst);
        }

        /// <summary>
        /// Builds the DTO that every later step reads: tax capital, fixed percentage and tax rate,
        /// the contributor's closing month with its UTM and UF values, the pre-donation RLI amount
        /// and the summed updated total of the donation rows other than Ids 13 to 16. It writes
        /// nothing to storage.
        /// </summary>
        private static DonacionesCalculoDto ObtenerDonacionesParteA()
        {
            DonacionesCalculoDto donCalculoDto = new DonacionesCalculoDto();

            //Obtenemos las variables generales
            VarContextoDto variableCapitalPropTrib = VariableContextoDal.ObtenerVariableContexto(Constantes.CP02_CAPITAL_PROPIO_TRIBUTARIO_INICIO, false);
            // A missing amount in the context variable becomes 0 through GetValueOrDefault. A null
            // variable object would throw here.
            donCalculoDto.MontoCapitalPropTrib = variableCapitalPropTrib.ValorMonto.GetValueOrDefault();
            // A constant set in code, not read from context variables, so changing it affects
            // every contributor.
            donCalculoDto.PorcentajeCPT = 0.16M;
            // The rate depends on the regime that the Constantes helper resolves.
            // CalculoDonacionesParteB later divides it by 100 for Id 7, so it is kept as a
            // percentage figure.
            donCalculoDto.PorcentajeTasaIDPC = Constantes.GetTasaSegunTipoRegimen();

            #region Obteniendo Indicadores
            //Obtenemos el Contribuyente
            var datosContribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

            // MesTermino drives which monthly UTM and UF values are picked below.
            donCalculoDto.MesTermino = datosContribuyente.MesTerminoActividad;

            //Obtenemos los indicadores UTM y UF
            List<IndicadorDto> listaUTM = IndicadorBll.ObtenerIndicador(2, 2022, null);
            // When the indicator list is empty, ValorUTM and MesTerminoGlosa keep the DTO's
            // default values and no exception is raised.
            if (listaUTM.Any())
            {
                // Takes the latest month not after the closing month. With entries for months 1 to
                // 12 and MesTermino 6, month 6 is chosen. If the list is not empty but every month
                // is after MesTermino, First throws InvalidOperationException.
                IndicadorDto utm = listaUTM.Where(p => p.Mes <= donCalculoDto.MesTermino).OrderByDescending(p => p.Mes).First();
                donCalculoDto.ValorUTM = utm.Valor;
                donCalculoDto.MesTerminoGlosa = utm.MesGlosa;
            }

            // Same selection as for UTM, but with indicator type 1, and only ValorUF is filled.
            List<IndicadorDto> listaUF = IndicadorBll.ObtenerIndicador(1, 2022, null);
            if (listaUF.Any())
            {
                IndicadorDto uf = listaUF.Where(p => p.Mes <= donCalculoDto.MesTermino).OrderByDescending(p => p.Mes).First();
                donCalculoDto.ValorUF = uf.Valor;
            }
            #endregion

            #region Calculo valor RLI Previa Donaciones

            List<EstructuraDto> listaEstructuraContribuyente = new List<EstructuraDto>();
            // Loads the contributor's structure rows for the structure type that matches the
            // regime, then narrows them below. The empty list made on the previous line is
            // replaced here at once.
            listaEstructuraContribuyente = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(datosContribuyente.TipoRegimen), false);

            // Keeps a row only when Imputable is true and every In check against the listed node
            // groups (the donation groups, the 14 ter group, the voluntary base group and the
            // ResBalance node itself) comes out false. That keeps the donation lines out of the
            // pre-donation result.
            listaEstructuraContribuyente = listaEstructuraContribuyente.Where(p =>
                                                                               (p.Imputable) &&
                                                                               (!p.Parent.In(Constantes.GetNodosPorNombreWithNulls("Donaciones"))) &&
                                                                               (!p.Parent.In(Constantes.GetNodosPorNombreWithNulls("DonacionesRebajaAceptGto"))) &&
                                                                               (!p.Parent.In(Constantes.GetNodosPorNombreWithNulls("DonacionesArt21"))) &&
                                                                               (!p.Parent.In(Constantes.GetNodosPorNombreWithNulls("Franquicia14ter"))) &&
                                                                               (!p.Parent.In(Constantes.GetNodosPorNombreWithNulls("BaseAfectaIDPCVol"))) &&
                                                                               (!p.Id.In(Constantes.GetNodosPorNombre("ResBalance")))
                                                                             ).ToList();

            // The balance result is added separately because the ResBalance node was removed from
            // the list above.
            ResBalanceDto resBalance = ResBalanceBll.ObtenerResBalance();

            // Positive-sign rows add and the others subtract, with null amounts counted as 0. For
            // example, positives 1000 and 500 with a negative 300 give 1200.
            long montoRliPrevia1 = listaEstructuraContribuyente.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault()) - listaEstructuraContribuyente.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());//Suma monto total acum positivos - negativos
            // Continuing the example, a ResultadoBalance of 200 makes MtoRliPrevia 1400. This
            // figure feeds the per-donation limits in CalculoDonacionesParteB.
            donCalculoDto.MtoRliPrevia = montoRliPrevia1 + resBalance.ResultadoBalance;
            #endregion

            #region Total Actualizado Donaciones
            List<DonacionesDto> listaDonaciones = DonacionDal.ObtenerDonacionesFull(false);
            // Ids 13 to 16 are left out of this total. ObtenerDonacionesRecuadro11 reports them
            // under a separate heading outside LGA.
            listaDonaciones = listaDonaciones.Where(p =>  p.Id != 13 &&
                                                          p.Id != 14 &&
                                                          p.Id != 15 &&
                                                          p.Id != 16
                                                    ).ToList();
            // Sum of PsTotalActualizado over the remaining rows; an empty list gives 0.
            donCalculoDto.TotalActDonacionesLGA = listaDonaciones.Sum(p => p.PsTotalActualizado);
            #endregion

            return donCalculoDto;
        }

        /// <summary>
        /// Computes and saves the split of each donation's updated total. Ids 15 and 16 are handled
        /// on their own first. Rows other than 13 to 16 then get a share of the LGA cap and go
        /// through per-Id rules that set MontoGastoAceptadoAct, MontoGastoNoAfectoAct,
        /// MontoGastoAfectoAct and, for Id 1, GrNoAfectoActCalc. All limits come from the DTO built
        /// by ObtenerDonacionesParteA, so that step must run first.
        /// </summary>
        private static void CalculoDonacionesParteB(DonacionesCalculoDto CalcDonA)
        {
            #region ParteB
            //Obteniendo las Donaciones que se necesitan
            List<DonacionesDto> listaDonacionesCalc = DonacionDal.ObtenerDonacionesFull(false);
            // These rows take part in the proportional cap and the per-Id rules below.
            List<DonacionesDto> listaDonacionesCalc1B = listaDonacionesCalc.Where(p => p.Id != 13 &&
                                                          p.Id != 14 &&
                                                          p.Id != 15 &&
                                                          p.Id != 16
                                                    ).ToList();
            // Ids 15 and 16 are split on their own and saved before the other rows.
            List<DonacionesDto> listaDonacionesCalc2B = listaDonacionesCalc.Where(p =>  p.Id == 15 ||
                                                                                        p.Id == 16
                                                                                 ).ToList();

            foreach (var item in listaDonacionesCalc2B)
            {
                if (item.Id == 15)
                {
                    // For example, 10 workers with a MontoCalcUf of 1000 give a cap of 10000. A
                    // missing worker count counts as 0, so the cap is 0.
                    item.PsTopeGastoCred = item.CantTrabajadores.GetValueOrDefault() * CalcDonA.MontoCalcUf;
                    // Continuing the example, a total of 12000 is accepted up to 10000 and the
                    // remaining 2000 is booked as affected.
                    item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                    item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct;
                }
                if (item.Id == 16)
                {
                    // Id 16 is accepted in full. Its affected and non-affected amounts are not
                    // touched here.
                    item.MontoGastoAceptadoAct = item.PsTotalActualizado;
                }
            }

            // Only the Id 15 and 16 rows are saved at this point. The other rows are saved at the
            // end of each branch below.
            DonacionDal.GuardarDonacionesCalculoPlus(listaDonacionesCalc2B);

            // Total of updated amounts over the rows taking part. It is the denominator for each
            // row's share of the cap.
            long resultMontoTC = listaDonacionesCalc1B.Sum(p => p.PsTotalActualizado);
            // When the total is 0 or negative, including when no rows remain, the else branch
            // below zeroes every amount instead of applying the per-Id rules.
            if (resultMontoTC > 0)
            {
                foreach (var item in listaDonacionesCalc1B)
                {
                    if (resultMontoTC != 0)
                        item.PsPorcentajeTotal = Convert.ToDecimal(item.PsTotalActualizado) / Convert.ToDecimal(resultMontoTC);
                    else
                        item.PsPorcentajeTotal = 0;

                    // The share of LGA5Porcent is rounded half away from zero. For example, totals
                    // 1, 1 and 1 with LGA5Porcent 100 give each row a share of 0.333… and a cap of
                    // 33.
                    item.PsTopeGastoCred = Convert.ToInt64(Math.Round(item.PsPorcentajeTotal * Convert.ToDecimal(CalcDonA.LGA5Porcent), 0, MidpointRounding.AwayFromZero));
                    // The share is kept as a fraction for the cap above and only then scaled to a
                    // percentage, so the order of these two lines matters.
                    item.PsPorcentajeTotal = item.PsPorcentajeTotal * 100;
                }

                // Shares such as 33.333… do not add up to exactly 100, so the leftover is pushed
                // onto a single row below.
                decimal sumaPorcentajes = listaDonacionesCalc1B.Sum(p => p.PsPorcentajeTotal);

                decimal diferencia = sumaPorcentajes - 100;
                if (diferencia != 0)
                {
                    if (diferencia > 0)
                    {
                        // The loop body runs once: the whole surplus is taken from the row with
                        // the largest percentage. On ties, the stable sort picks the first row in
                        // list order.
                        foreach (var item in listaDonacionesCalc1B.OrderByDescending(p => p.PsPorcentajeTotal))
                        {
                            item.PsPorcentajeTotal = item.PsPorcentajeTotal - Math.Abs(diferencia);
                            break;
                        }
                    }
                    if (diferencia < 0)
                    {
                        // Likewise, a shortfall is added in full to the row with the smallest
                        // percentage.
                        foreach (var item in listaDonacionesCalc1B.OrderBy(p => p.PsPorcentajeTotal))
                        {
                            item.PsPorcentajeTotal = item.PsPorcentajeTotal + Math.Abs(diferencia);
                            break;
                        }
                    }
                }
                // The caps were each rounded, so their sum can miss LGA5Porcent by a few units. In
                // the 1, 1, 1 example it is 99.
                long sumTopeGasto = listaDonacionesCalc1B.Sum(p => p.PsTopeGastoCred);
                // Positive means the caps fall short of the total cap. In the example the
                // difference is 1.
                long TopeDiferencia = CalcDonA.LGA5Porcent - sumTopeGasto;

                if (TopeDiferencia > 0)
                {
                    // The shortfall goes to the smallest cap, so in the example one row (the first
                    // in list order) ends with 34 and the caps add up to 100.
                    foreach (var item in listaDonacionesCalc1B.OrderBy(p => p.PsTopeGastoCred))
                    {
                        item.PsTopeGastoCred = item.PsTopeGastoCred + Math.Abs(TopeDiferencia);
                        break;
                    }
                }
                if (TopeDiferencia < 0)
                {
                    // An excess is taken in full from the largest cap.
                    foreach (var item in listaDonacionesCalc1B.OrderByDescending(p => p.PsTopeGastoCred))
                    {
                        item.PsTopeGastoCred = item.PsTopeGastoCred - Math.Abs(TopeDiferencia);
                        break;
                    }
                }
                // Values carried from the Id 5 row to the Id 6 row. They only hold meaning because
                // the loop below runs in ascending Id order.
                long montoFNR = 0;
                long montoDonEspecial = 0;
                // Ascending Id order matters: Id 6 uses values left by Id 5, and Id 7 sums
                // non-affected amounts that earlier rows have already set.
                foreach (var item in listaDonacionesCalc1B.OrderBy(p => p.Id))
                {
                    // Clears three of the outputs as each row is reached. MontoGastoAceptadoAct is
                    // not cleared, and rows with a higher Id keep their loaded values until the
                    // loop gets to them.
                    item.GrNoAfectoActCalc = null;
                    item.MontoGastoAfectoAct = null;
                    item.MontoGastoNoAfectoAct = null;
                    #region DonPermanente
                    // Id 1 is the only rule that also fills GrNoAfectoActCalc, which
                    // CalculoDonacionesParteD later adds to.
                    if (item.Id == 1)
                    {
                        // Five percent of the row's own total, rounded half away from zero; for
                        // example, a total of 1000 gives 50.
                        long limiteDoscinco = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long valorUTM20 = CalcDonA.UTM20;
                        // A percentage of the pre-donation RLI, floored at 0 so that a negative
                        // RLI gives a limit of 0 rather than a negative one.
                        long lgaMenosContribuciones = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * 0.0204081632653061224489795918M, 0, MidpointRounding.AwayFromZero))), 0);

                        // The non-affected amount is the smallest of three limits: 5% of the
                        // total, the 20-UTM value, and the RLI-based limit.
                        item.MontoGastoNoAfectoAct = Math.Min(Math.Min(limiteDoscinco, valorUTM20), lgaMenosContribuciones);
                        // With a negative RLI for LGA, the Calc amount is capped by the
                        // capital-based amount alone.
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.GrNoAfectoActCalc = (Math.Min(item.PsTotalActualizado, CalcDonA.MontoCapPropTribPorcent));
                        else
                        {
                            long MayorLGASieteCrCPT = Math.Max(CalcDonA.LGA5Porcent, CalcDonA.MontoCapPropTribPorcent);
                            if (item.PsTotalActualizado < MayorLGASieteCrCPT)
                            { item.GrNoAfectoActCalc = (item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault() - item.MontoGastoNoAfectoAct.GetValueOrDefault()); }
                            else
                            { item.GrNoAfectoActCalc = (MayorLGASieteCrCPT - item.MontoGastoNoAfectoAct.GetValueOrDefault() - item.MontoGastoAceptadoAct.GetValueOrDefault()); }
                        }

                        // A positive RLI for LGA treats only the part above the larger of the
                        // row's cap and the capital-based amount as affected; for example, a total
                        // of 900 against a maximum of 700 gives 200.
                        if (CalcDonA.RliCalculoLGA > 0)
                        {
                            // The row's own PsTopeGastoCred is used here, not the whole
                            // LGA5Porcent used above.
                            long maximoLGASieteCr = Math.Max(item.PsTopeGastoCred, CalcDonA.MontoCapPropTribPorcent);
                            if (item.PsTotalActualizado > maximoLGASieteCr)
                                item.MontoGastoAfectoAct = item.PsTotalActualizado - maximoLGASieteCr;
                            else item.MontoGastoAfectoAct = 0;
                        }
                        else
                            item.MontoGastoAfectoAct = item.PsTotalActualizado - item.GrNoAfectoActCalc.GetValueOrDefault();
                        // ab is what remains after non-affected and affected amounts are taken
                        // out, and a1 is the RLI for LGA left after the affected amount.
                        long ab = item.PsTotalActualizado - item.MontoGastoNoAfectoAct.GetValueOrDefault() - item.MontoGastoAfectoAct.GetValueOrDefault();
                        long a1 = CalcDonA.RliCalculoLGA - item.MontoGastoAfectoAct.GetValueOrDefault();
                        long bc = item.PsTotalActualizado;
                        // Accepted is the smallest of ab, the full total and a1, floored at 0. For
                        // example, ab 300, total 900 and a1 -50 give 0.
                        item.MontoGastoAceptadoAct = (Math.Max(0, Math.Min(Math.Min(ab, bc), a1)));
                    }

                    #endregion
                    #region DonEspecial
                    // Id 2 has four limits on the non-affected amount: 5% of the total, 5% of the
                    // row cap, the 14-UTM value and the RLI-based limit.
                    if (item.Id == 2)
                    {
                        long limiteDoscinco = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long limiteSieteGasto = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long limiteCuatorceUtm = CalcDonA.UTM14;
                        long lgaMenosContribuciones = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * 0.0204081632653061224489795918M, 0, MidpointRounding.AwayFromZero))), 0);
                        item.MontoGastoNoAfectoAct = Math.Min(Math.Min(Math.Min(limiteDoscinco, limiteSieteGasto), limiteCuatorceUtm), lgaMenosContribuciones);
                        // With a positive RLI for LGA, only the amount above the row cap is
                        // affected. Otherwise the whole total is affected.
                        if (CalcDonA.RliCalculoLGA > 0)
                        {
                            if (item.PsTotalActualizado > item.PsTopeGastoCred)
                                item.MontoGastoAfectoAct = item.PsTotalActualizado - item.PsTopeGastoCred;
                            else item.MontoGastoAfectoAct = 0;
                        }
                        else
                        {
                            item.MontoGastoAfectoAct = item.PsTotalActualizado;
                        }
                        // Accepted is what remains after the other two amounts, and it is 0 when
                        // the RLI for LGA is not positive.
                        if (CalcDonA.RliCalculoLGA > 0)
                        {
                            item.MontoGastoAceptadoAct = (item.PsTotalActualizado - item.MontoGastoNoAfectoAct.GetValueOrDefault() - item.MontoGastoAfectoAct.GetValueOrDefault());
                        }
                        else
                        {
                            item.MontoGastoAceptadoAct = 0;
                        }
                    }
                    #endregion
                    #region Honorarios
                    // Id 3 always derives accepted from the smaller of total and cap minus
                    // non-affected, and affected takes the rest. No RLI-sign test applies.
                    if (item.Id == 3)
                    {
                        long limiteDoscinco = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long limiteSieteGasto = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long limiteCuatorceUtm = CalcDonA.UTM14;
                        long lgaMenosContribuciones = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * 0.0204081632653061224489795918M, 0, MidpointRounding.AwayFromZero))), 0);
                        item.MontoGastoNoAfectoAct = Math.Min(Math.Min(Math.Min(limiteDoscinco, limiteSieteGasto), limiteCuatorceUtm), lgaMenosContribuciones);
                        // For example, total 1000, cap 800 and non-affected 40 give accepted 760
                        // and affected 200.
                        long minimoLGA_siete_cr = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAceptadoAct = minimoLGA_siete_cr - item.MontoGastoNoAfectoAct.GetValueOrDefault();
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault() - item.MontoGastoNoAfectoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonOblEspecial
                    // Id 4 follows the Id 3 pattern but uses 35% instead of 5% for the first two
                    // limits.
                    if (item.Id == 4)
                    {
                        long limiteTreinticincoSeis = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.35M, 0, MidpointRounding.AwayFromZero)));
                        long limiteTreinticincoSiete = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.35M, 0, MidpointRounding.AwayFromZero)));
                        long limiteCuatorceUtm = CalcDonA.UTM14;
                        long lgaMenosContribuciones = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * 0.0204081632653061224489795918M, 0, MidpointRounding.AwayFromZero))), 0);
                        item.MontoGastoNoAfectoAct = Math.Min(Math.Min(Math.Min(limiteTreinticincoSeis, limiteTreinticincoSiete), limiteCuatorceUtm), lgaMenosContribuciones);
                        long minimoLGA_siete_cr = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAceptadoAct = minimoLGA_siete_cr - item.MontoGastoNoAfectoAct.GetValueOrDefault();
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault() - item.MontoGastoNoAfectoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonUniInstPro
                    if (item.Id == 5)
                    {
                        // The Id 6 row reads this: when Id 5 has no positive total, Id 6 gets no
                        // non-affected amount.
                        montoFNR = item.PsTotalActualizado;
                        long limiteCuatorceUtm = CalcDonA.UTM14;
                        long limiteCincoSeis = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                        long valorvariable = 0;
                        // Below one UTM, both 5% limits apply. At or above it, TipoModificador
                        // chooses the formula. Any other modifier leaves valorvariable at 0, which
                        // with non-negative limits makes the non-affected amount 0.
                        if (item.PsTotalActualizado < CalcDonA.UTM1)
                        {
                            long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long ps_d = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            valorvariable = Math.Min(ps_e, ps_d);
                        }
                        else if (item.TipoModificador == 1) //igual
                        {
                            long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.UTM1) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            // For example, UTM1 1000 and a total of 3000 give 50 + 700 = 750.
                            long ps_f = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado - CalcDonA.UTM1) * 0.35M, 0, MidpointRounding.AwayFromZero)));
                            valorvariable = (ps_e + ps_f);
                        }
                        else if (item.TipoModificador == 2) //mayor
                        {
                            long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long ps_d = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            valorvariable = Math.Min(ps_e, ps_d);
                        }
                        // The smallest of the 14-UTM value, 5% of the cap and the modifier-based
                        // value.
                        item.MontoGastoNoAfectoAct = (Math.Min(Math.Min(limiteCuatorceUtm, limiteCincoSeis), valorvariable));
                        // Stored so that the Id 6 row's 14-UTM limit is reduced by what Id 5
                        // already used.
                        montoDonEspecial = item.MontoGastoNoAfectoAct.GetValueOrDefault();
                        if (CalcDonA.RliCalculoLGA > 0)
                        {
                            if (item.PsTotalActualizado > item.PsTopeGastoCred)
                                item.MontoGastoAfectoAct = item.PsTotalActualizado - item.PsTopeGastoCred;
                            else item.MontoGastoAfectoAct = 0;
                        }
                        else
                        {
                            item.MontoGastoAfectoAct = item.PsTotalActualizado;
                        }
                        if (CalcDonA.RliCalculoLGA > 0)
                        {
                            item.MontoGastoAceptadoAct = (item.PsTotalActualizado - item.MontoGastoNoAfectoAct.GetValueOrDefault() - item.MontoGastoAfectoAct.GetValueOrDefault());
                        }
                        else
                        {
                            item.MontoGastoAceptadoAct = 0;
                        }
                    }
                    // Id 6 depends on montoFNR and montoDonEspecial, which the Id 5 row sets
                    // earlier in this same loop.
                    if (item.Id == 6)
                    {
                        if (montoFNR <= 0)
                            item.MontoGastoNoAfectoAct = 0;
                        else
                        {
                            // For example, a 14-UTM value of 14000 with 750 used by Id 5 leaves
                            // 13250 for this row.
                            long limiteCuatorceUtm = CalcDonA.UTM14 - montoDonEspecial;
                            long limiteCincoSeis = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long valorvariable = 0;
                            if (item.PsTotalActualizado < CalcDonA.UTM1)
                            {
                                long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                                long ps_d = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                                valorvariable = Math.Min(ps_e, ps_d);
                            }
                            else if (item.TipoModificador == 1) //igual
                            {
                                long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                                long ps_d = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                                valorvariable = Math.Min(ps_e, ps_d);
                            }
                            else if (item.TipoModificador == 2) //mayor
                            {
                                long ps_e = (Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.UTM1) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                                // Here modifier 2 uses 5% of one UTM plus 40% of the excess, and
                                // modifier 1 uses the two 5% limits, the opposite of Id 5's
                                // mapping.
                                long ps_f = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado - CalcDonA.UTM1) * 0.4M, 0, MidpointRounding.AwayFromZero)));
                                valorvariable = (ps_e + ps_f);
                            }

                            item.MontoGastoNoAfectoAct = (Math.Min(Math.Min(limiteCuatorceUtm, limiteCincoSeis), valorvariable));
                        }
                        // With no positive Id 5 total, everything is affected. Otherwise the test
                        // is on LGA5Porcent, not on RliCalculoLGA.
                        if (montoFNR <= 0)
                            item.MontoGastoAfectoAct = item.PsTotalActualizado;
                        else
                        {
                            if (CalcDonA.LGA5Porcent > 0)
                            {
                                if (item.PsTotalActualizado > item.PsTopeGastoCred)
                                    item.MontoGastoAfectoAct = item.PsTotalActualizado - item.PsTopeGastoCred;
                                else item.MontoGastoAfectoAct = 0;
                            }
                            else
                            {
                                item.MontoGastoAfectoAct = item.PsTotalActualizado;
                            }
                        }
                        // Accepted is the remainder when LGA5Porcent is positive. Otherwise it is
                        // 0.
                        if (CalcDonA.LGA5Porcent > 0)
                        {
                            item.MontoGastoAceptadoAct = (item.PsTotalActualizado - item.MontoGastoNoAfectoAct.GetValueOrDefault() - item.MontoGastoAfectoAct.GetValueOrDefault());
                        }
                        else
                        {
                            item.MontoGastoAceptadoAct = 0;
                        }
                    }

                    #endregion
                    #region CredIDPC
                    // For Id 7, a negative RLI for LGA gives a non-affected amount of 0. Otherwise
                    // four limits apply, one of them reduced by property-tax contributions.
                    if (item.Id == 7)
                    {
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.MontoGastoNoAfectoAct = (0);
                        else
                        {
                            long limiteDoscinco = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long limiteSieteGasto = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long limiteCuatorceUTM = CalcDonA.UTM14;
                            // The contributions paid from January to April and those paid in the
                            // year are added and taken off the RLI-based limit.
                            ConBienesRaicesDto contPagBienesRaices = CreditoImpuestoDal.ObtenerContribucionBienesRaices(VarGlobal.IdContribuyente);
                            long montoContBienesRaices = contPagBienesRaices.MontoPagadasEneroAbril + contPagBienesRaices.MontoPagadasAnnio;
                            // The rate is divided by 100 before use. For example, RLI 1,000,000 at
                            // a rate of 25 minus 50,000 in contributions gives 200,000, and a
                            // negative result becomes 0.
                            long lgaMenosContribuciones = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * (CalcDonA.PorcentajeTasaIDPC / 100) - montoContBienesRaices, 0, MidpointRounding.AwayFromZero))), 0);

                            item.MontoGastoNoAfectoAct = (Math.Min(Math.Min(Math.Min(limiteDoscinco, limiteSieteGasto), limiteCuatorceUTM), lgaMenosContribuciones));
                        }
                        // Sums over all rows taking part: rows already processed hold this run's
                        // values, while rows with a higher Id still hold their loaded values,
                        // since those are cleared only when reached.
                        long sumaConDon = listaDonacionesCalc1B.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault());
                        // An RLI for LGA at or below zero caps accepted by the capital-based
                        // amount. Otherwise the 5% limits and the larger of 2% of RLI plus
                        // sumaConDon and the capital-based amount apply.
                        if (CalcDonA.RliCalculoLGA <= 0)
                            item.MontoGastoAceptadoAct = Math.Min(item.PsTotalActualizado, CalcDonA.MontoCapPropTribPorcent);
                        else
                        {
                            long limiteMontoMinCinco = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTotalActualizado) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long limiteMontoMinSiete = (Convert.ToInt64(Math.Round(Convert.ToDecimal(item.PsTopeGastoCred) * 0.05M, 0, MidpointRounding.AwayFromZero)));
                            long limiteMontoMin20 = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia + sumaConDon) * 0.02M, 0, MidpointRounding.AwayFromZero))), CalcDonA.MontoCapPropTribPorcent);
                            item.MontoGastoAceptadoAct = Math.Min(Math.Min(limiteMontoMinCinco, limiteMontoMinSiete), limiteMontoMin20);
                        }
                        // Affected takes whatever is left; it may come out negative and is floored
                        // at 0 in the pass below.
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault() - item.MontoGastoNoAfectoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonNR
                    // Ids 8 to 12 set no non-affected amount, so after the reset at loop start it
                    // stays null. Their total is split only into accepted (capped by the row cap)
                    // and affected.
                    if (item.Id == 8)
                    {
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.MontoGastoAceptadoAct = (0);
                        else
                            item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonNRNoSF
                    if (item.Id == 9)
                    {
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.MontoGastoAceptadoAct = (0);
                        else
                            item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonRGSinFinesLucro
                    if (item.Id == 10)
                    {
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.MontoGastoAceptadoAct = (0);
                        else
                            item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault();
                    }

                    #endregion
                    #region DonPredioAgricola
                    if (item.Id == 11)
                    {
                        // Id 11 uses the capital-based amount when the RLI for LGA is at or below
                        // zero, including zero, unlike Ids 8, 9, 10 and 12.
                        if (CalcDonA.RliCalculoLGA <= 0)
                            item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, CalcDonA.MontoCapPropTribPorcent));
                        else
                        {
                            // This Math.Round has no MidpointRounding argument, so a decimal
                            // midpoint rounds to even: 2.5 gives 2, where the other roundings here
                            // would give 3.
                            long limiteMontoMin20 = Math.Max((Convert.ToInt64(Math.Round(Convert.ToDecimal(CalcDonA.MtoRliPrevia) * 0.02M, 0))), CalcDonA.MontoCapPropTribPorcent);
                            item.MontoGastoAceptadoAct = Math.Min(Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred), limiteMontoMin20);
                        }
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault();
                    }
                    #endregion
                    #region DonObrasMediacion
                    if (item.Id == 12)
                    {
                        if (CalcDonA.RliCalculoLGA < 0)
                            item.MontoGastoAceptadoAct = (0);
                        else
                            item.MontoGastoAceptadoAct = (Math.Min(item.PsTotalActualizado, item.PsTopeGastoCred));
                        item.MontoGastoAfectoAct = item.PsTotalActualizado - item.MontoGastoAceptadoAct.GetValueOrDefault();
                    }
                    #endregion

                }

                // Reconciles each row so that its three amounts add up to its total, moving any
                // gap into the non-affected amount.
                foreach (var item in listaDonacionesCalc1B)
                {
                    // A negative affected amount, for example from Id 7's remainder, is raised to
                    // 0 before the check.
                    item.MontoGastoAfectoAct = Math.Max(item.MontoGastoAfectoAct.GetValueOrDefault(), 0);
                    // For example, total 100 with accepted 60, non-affected 30 and affected 20
                    // gives 110, so the difference is 10 and non-affected becomes 20.
                    long numeroDonPlus = item.MontoGastoAceptadoAct.GetValueOrDefault() + item.MontoGastoNoAfectoAct.GetValueOrDefault() + item.MontoGastoAfectoAct.GetValueOrDefault();
                    if (!(numeroDonPlus == item.PsTotalActualizado))
                    {
                        long resDiferencia = numeroDonPlus - item.PsTotalActualizado;
                        // For Id 1 only an excess is corrected, and a shortfall is left as it is.
                        if (item.Id == 1)
                            resDiferencia = Math.Max(numeroDonPlus - item.PsTotalActualizado, 0);
                        if (resDiferencia < 0)
                        {
                            // If MontoGastoNoAfectoAct is null, as on Ids 8 to 12, the lifted
                            // nullable addition keeps it null, so no adjustment takes effect.
                            item.MontoGastoNoAfectoAct = (item.MontoGastoNoAfectoAct + resDiferencia);
                        }
                        if (resDiferencia > 0)
                        {
                            item.MontoGastoNoAfectoAct = (item.MontoGastoNoAfectoAct - resDiferencia);
                        }
                    }
                }
                // Saves the split for the participating rows. The Id 15 and 16 rows were saved
                // earlier.
                DonacionDal.GuardarDonacionesCalculoPlus(listaDonacionesCalc1B);
            }
            else
            {
                // No positive total to share out: every amount and the percentage are set to 0 for
                // all participating rows, and they are still saved.
                foreach (var item in listaDonacionesCalc1B)
                {
                    item.MontoGastoAceptadoAct = 0;
                    item.MontoGastoAfectoAct = 0;
                    item.GrNoAfectoActCalc = 0;
                    item.MontoGastoNoAfectoAct = 0;
                    item.PsPorcentajeTotal = 0;
                }
                DonacionDal.GuardarDonacionesCalculoPlus(listaDonacionesCalc1B);
            }
            #endregion
        }

        /// <summary>
        /// Reloads the donation rows after CalculoDonacionesParteB has saved them and copies totals
        /// into the same DTO: summed accepted and affected amounts for the rows other than 13 to
        /// 16, Id 1's non-affected amount, and Id 13's total chosen by its modifier. It returns the
        /// DTO it was given.
        /// </summary>
        private static DonacionesCalculoDto ObtenerDonacionesParteC(DonacionesCalculoDto CalcDonA)
        {
            List<DonacionesDto> listaDonacionesCalc = DonacionDal.ObtenerDonacionesFull(false);
            List<DonacionesDto> listaDonacionesCalc2C = listaDonacionesCalc.Where(p => p.Id != 13 &&
                                                          p.Id != 14 &&
                                                          p.Id != 15 &&
                                                          p.Id != 16
                                                    ).ToList();
            // SingleOrDefault returns null when no Id 13 row exists, which makes the modifier
            // check below throw, and it throws when the Id appears more than once.
            DonacionesDto donacionesCalcC = listaDonacionesCalc.Where(p => p.Id == 13).SingleOrDefault();
            long gastoAceptadoLGA = listaDonacionesCalc2C.Sum(p => p.MontoGastoAceptadoAct.GetValueOrDefault());
            long gastoAfectoLGA = listaDonacionesCalc2C.Sum(p => p.MontoGastoAfectoAct.GetValueOrDefault());

            CalcDonA.GastoAceptadoLGA = gastoAceptadoLGA;
            CalcDonA.GastoAfectoLGA = gastoAfectoLGA;
            // This line needs exactly one Id 1 row. A missing row throws NullReferenceException,
            // and a missing amount gives 0.
            CalcDonA.FinCulCredIdpcCalc = listaDonacionesCalc2C.Where(p => p.Id == 1).SingleOrDefault().MontoGastoNoAfectoAct.GetValueOrDefault();
            // Modifier 3 fills FnrDonObraEsp and 4 fills FnrDonGenerica. Any other value leaves
            // both as they were in the DTO.
            if (donacionesCalcC.TipoModificador == 3)
                CalcDonA.FnrDonObraEsp = donacionesCalcC.PsTotalActualizado;
            if (donacionesCalcC.TipoModificador == 4)
                CalcDonA.FnrDonGenerica = donacionesCalcC.PsTotalActualizado;
            return CalcDonA;
        }

        /// <summary>
        /// Writes the last figures onto Ids 1, 13 and 14 from values held in the DTO after
        /// ObtenerDonacionesParteC. Rows with other Ids are saved back unchanged.
        /// </summary>
        private static void CalculoDonacionesParteD(DonacionesCalculoDto CalcDonC)
        {
            #region ParteD
            List<DonacionesDto> listaDonacionesCalc3D = DonacionDal.ObtenerDonacionesFull(false);
            foreach (var item in listaDonacionesCalc3D)
            {
                // Adds the DTO's FinCulExcesoCred to the GrNoAfectoActCalc that
                // CalculoDonacionesParteB stored for Id 1.
                if (item.Id == 1)
                    item.GrNoAfectoActSit = item.GrNoAfectoActCalc.GetValueOrDefault() + CalcDonC.FinCulExcesoCred;

                if (item.Id == 13)
                {
                    // Id 13 takes all three of its figures from the DTO and none from its own
                    // stored amounts.
                    item.GrNoAfectoActSit = CalcDonC.FnrObraEsp_SobreTope;
                    item.MontoGastoAceptadoAct = CalcDonC.FrnGastoDonacion;
                    item.MontoGastoNoAfectoAct = CalcDonC.FrnNuevoCred;
                }
                // Id 14 is always accepted in full.
                if (item.Id == 14)
                    item.MontoGastoAceptadoAct = item.PsTotalActualizado;
            }

            // Saves the whole reloaded list, including rows this method left as loaded.
            DonacionDal.GuardarDonacionesCalculoPlus(listaDonacionesCalc3D);
            #endregion
        }

        /// <summary>
        /// Runs the steps in the one order they allow: A builds the DTO, B saves splits, C reads
        /// them back into the DTO, D writes the final row values, then the tree and the detail rows
        /// are refreshed. The argument is replaced at once by Part A's result, so its contents are
        /// never read.
        /// </summary>
        public static DonacionesCalculoDto CalculoDonacionesFull(DonacionesCalculoDto calcDto)
        {
            calcDto = ObtenerDonacionesParteA();
            CalculoDonacionesParteB(calcDto);
            calcDto = ObtenerDonacionesParteC(calcDto);
            CalculoDonacionesParteD(calcDto);
            // The tree is refreshed after Part D's save, so it is built from this run's stored
            // values.
            DonacionDal.ActualizaArbolDonacionPlus();
            // Detail rows are split last, using the donation amounts stored by the steps above.
            ActualizaDetalleDonacionesPlus();
            return calcDto;
        }

        /// <summary>
        /// Only refreshes the tree through DonacionDal and runs none of the calculation steps.
        /// </summary>
        public static void CalculoDonacionesBasico()
        {
            //Hay que actualizar el Arbol donaciones para que guarde el registro que no se puede actualizar
            DonacionDal.ActualizaArbolDonacionBasico();
        }

        /// <summary>
        /// Spreads each donation's accepted, affected and non-affected amounts over its detail rows
        /// in proportion to each row's updated amount, converts them with the monthly UTM factor,
        /// and corrects rounding so that the detail sums match the donation.
        /// </summary>
        private static void ActualizaDetalleDonacionesPlus()
        {
            List<DonacionesDto> listaDonaciones = DonacionDal.ObtenerDonacionesFull(false);
            // The factor list is loaded once and looked up by each detail's month and year.
            List<FactorDto> listaFactorDtoUTM = FactorBll.ObtenerFactor(1, null, null);
            foreach (var donacion in listaDonaciones)
            {
                // Detail rows are loaded per donation, so a donation with none is skipped by the
                // save check at the end.
                List<DonacionDetalleDto> detalleDonaciones = DonacionDal.ObtenerDonacionDetalleFull(donacion.Id);
                foreach (var det in detalleDonaciones)
                {
                    decimal porcentajeAct = 0.0M, porcentajeHist = 0.0M;

                    // A zero donation total leaves the share at 0, which avoids a division by zero
                    // and gives the details zero amounts.
                    if (donacion.PsTotalActualizado != 0)
                        porcentajeAct = Convert.ToDecimal(det.PsMontoActualizado.GetValueOrDefault()) / Convert.ToDecimal(donacion.PsTotalActualizado);
                    if (donacion.PsTotalHistorico != 0)
                        porcentajeHist = Convert.ToDecimal(det.PsMontoHistorico.GetValueOrDefault()) / Convert.ToDecimal(donacion.PsTotalHistorico);

                    // For example, details of 100, 100 and 100 against a total of 300 with 100
                    // accepted each get 33.
                    det.MontoGastoAceptadoAct = ((long)Math.Round(porcentajeAct * Convert.ToDecimal(donacion.MontoGastoAceptadoAct.GetValueOrDefault()), 0, MidpointRounding.AwayFromZero));
                    det.MontoGastoAfectoAct = ((long)Math.Round(porcentajeAct * Convert.ToDecimal(donacion.MontoGastoAfectoAct.GetValueOrDefault()), 0, MidpointRounding.AwayFromZero));
                    det.MontoGastoNoAfectoAct = ((long)Math.Round(porcentajeAct * Convert.ToDecimal(donacion.MontoGastoNoAfectoAct.GetValueOrDefault()), 0, MidpointRounding.AwayFromZero));

                    // Each detail needs a Fecha and exactly one factor for that month and year. A
                    // null Fecha throws, a missing factor makes the next line throw, and
                    // duplicates make SingleOrDefault throw.
                    FactorDto factorUTMMensual = listaFactorDtoUTM.Where(p => p.Mes == det.Fecha.Value.Month && p.Anio == det.Fecha.Value.Year).SingleOrDefault();

                    // The converted amounts are computed from the values before the residue
                    // correction below, so a corrected row's converted figures do not include the
                    // correction.
                    det.MontoGastoAceptado = (long)Math.Round((Convert.ToDecimal(det.MontoGastoAceptadoAct.GetValueOrDefault()) / factorUTMMensual.Valor), 0, MidpointRounding.AwayFromZero);
                    det.MontoGastoAfecto = (long)Math.Round((Convert.ToDecimal(det.MontoGastoAfectoAct.GetValueOrDefault()) / factorUTMMensual.Valor), 0, MidpointRounding.AwayFromZero);
                    det.MontoGastoNoAfecto = (long)Math.Round((Convert.ToDecimal(det.MontoGastoNoAfectoAct.GetValueOrDefault()) / factorUTMMensual.Valor), 0, MidpointRounding.AwayFromZero);
                }


                // In the 33, 33, 33 example the sum is 99, so the difference is 1.
                long aceptadoAct = detalleDonaciones.Sum(p => p.MontoGastoAceptadoAct.GetValueOrDefault());
                long diferenciaGActi = donacion.MontoGastoAceptadoAct.GetValueOrDefault() - aceptadoAct;

                // A shortfall goes in full to the smallest row: the first 33 in list order becomes
                // 34, since the sort is stable.
                if (diferenciaGActi > 0)
                {
                    foreach (var det in detalleDonaciones.OrderBy(p => p.MontoGastoAceptadoAct))
                    {
                        det.MontoGastoAceptadoAct = det.MontoGastoAceptadoAct + Math.Abs(diferenciaGActi);
                        break;
                    }
                }
                if (diferenciaGActi < 0)
                {
                    foreach (var det in detalleDonaciones.OrderByDescending(p => p.MontoGastoAceptadoAct))
                    {
                        det.MontoGastoAceptadoAct = det.MontoGastoAceptadoAct - Math.Abs(diferenciaGActi);
                        break;
                    }
                }

                // The same correction as for the accepted amounts, applied to the affected
                // amounts.
                long afectoAct = detalleDonaciones.Sum(p => p.MontoGastoAfectoAct.GetValueOrDefault());
                long diferenciaGAfAct = donacion.MontoGastoAfectoAct.GetValueOrDefault() - afectoAct;
                if (diferenciaGAfAct > 0)
                {
                    foreach (var det in detalleDonaciones.OrderBy(p => p.MontoGastoAfectoAct))
                    {
                        det.MontoGastoAfectoAct = det.MontoGastoAfectoAct + Math.Abs(diferenciaGAfAct);
                        break;
                    }
                }
                if (diferenciaGAfAct < 0)
                {
                    foreach (var det in detalleDonaciones.OrderByDescending(p => p.MontoGastoAfectoAct))
                    {
                        det.MontoGastoAfectoAct = det.MontoGastoAfectoAct - Math.Abs(diferenciaGAfAct);
                        break;
                    }
                }

                // The same correction again for the non-affected amounts.
                long noAfectoAct = detalleDonaciones.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault());
                long diferenciaGNoAfAct = donacion.MontoGastoNoAfectoAct.GetValueOrDefault() - noAfectoAct;
                if (diferenciaGNoAfAct > 0)
                {
                    foreach (var det in detalleDonaciones.OrderBy(p => p.MontoGastoNoAfectoAct))
                    {
                        det.MontoGastoNoAfectoAct = det.MontoGastoNoAfectoAct + Math.Abs(diferenciaGNoAfAct);
                        break;
                    }
                }
                if (diferenciaGNoAfAct < 0)
                {
                    foreach (var det in detalleDonaciones.OrderByDescending(p => p.MontoGastoNoAfectoAct))
                    {
                        det.MontoGastoNoAfectoAct = det.MontoGastoNoAfectoAct - Math.Abs(diferenciaGNoAfAct);
                        break;
                    }
                }

                // Saves only when the donation has detail rows.
                if(detalleDonaciones.Any())
                    DonacionDal.GuardarDonDistribucionDetallePlus(donacion.Id, detalleDonaciones);
            }
        }

        #region APIs y FUS
        /// <summary>
        /// Passes the flag straight to DonacionDal. The calculation steps in this class always ask
        /// for false.
        /// </summary>
        public static List<DonacionesDto> ObtenerDonacionesFull(bool impSocios)
        {
            return DonacionDal.ObtenerDonacionesFull(impSocios);
        }

        /// <summary>
        /// Builds the report boxes from the stored donation rows. Ids are grouped into boxes, some
        /// Ids are summed together, and each box gets its order number, code, description and
        /// amount. Ids 1, 2, 7, 13, 14, 15 and 16 must each be present once, or reading their
        /// amounts throws.
        /// </summary>
        public static List<DonacionRecuadroDto> ObtenerDonacionesRecuadro11()
        {
            List<DonacionesDto> listaDonaciones = DonacionDal.ObtenerDonacionesFull(false);
            List<DonacionRecuadroDto> listaDonacionesRecuadro = new List<DonacionRecuadroDto>();

            DonacionesDto donPermanente = listaDonaciones.Where(p => p.Id == 1).SingleOrDefault();
            DonacionesDto donEspecial = listaDonaciones.Where(p => p.Id == 2).SingleOrDefault();
            // Grouped boxes use deferred queries, so each Sum below runs over listaDonaciones
            // again, and a group with no matching rows sums to 0.
            IEnumerable<DonacionesDto> donDeportivo = listaDonaciones.Where(p => p.Id == 4 || p.Id == 3);
            IEnumerable<DonacionesDto> donSocial = listaDonaciones.Where(p => p.Id == 5 || p.Id == 6);
            DonacionesDto donUniversidad = listaDonaciones.Where(p => p.Id == 7).SingleOrDefault();
            IEnumerable<DonacionesDto> donOtras = listaDonaciones.Where(p => p.Id == 8 ||
                                                                              p.Id == 9 ||
                                                                              p.Id == 10 ||
                                                                              p.Id == 11 ||
                                                                              p.Id == 12
                                                                           );
            //Recued Donaciones Modo As
            DonacionRecuadroDto recuadroGtoDonPermanente = new DonacionRecuadroDto();
            // The first six boxes give updated totals within LGA, with both AfectaLGA and GtoTotal
            // set.
            recuadroGtoDonPermanente.Orden = 1;
            recuadroGtoDonPermanente.Codigo = 986;
            recuadroGtoDonPermanente.AfectaLGA = true;
            recuadroGtoDonPermanente.GtoTotal = true;
            recuadroGtoDonPermanente.Descripcion = "Gastos por donaciones para fines culturales.";
            recuadroGtoDonPermanente.Monto = donPermanente.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonPermanente);


            DonacionRecuadroDto recuadroGtoDonEspecial = new DonacionRecuadroDto();
            recuadroGtoDonEspecial.Orden = 2;
            recuadroGtoDonEspecial.Codigo = 987;
            recuadroGtoDonEspecial.AfectaLGA = true;
            recuadroGtoDonEspecial.GtoTotal = true;
            recuadroGtoDonEspecial.Descripcion = "Gastos por donaciones para fines educacionales";
            recuadroGtoDonEspecial.Monto = donEspecial.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonEspecial);

            DonacionRecuadroDto recuadroGtoDonDep = new DonacionRecuadroDto();
            recuadroGtoDonDep.Orden = 3;
            recuadroGtoDonDep.Codigo = 988;
            recuadroGtoDonDep.AfectaLGA = true;
            recuadroGtoDonDep.GtoTotal = true;
            recuadroGtoDonDep.Descripcion = "Gastos por donaciones para fines deportivos";
            recuadroGtoDonDep.Monto = donDeportivo.Sum(p => p.PsTotalActualizado);
            listaDonacionesRecuadro.Add(recuadroGtoDonDep);

            DonacionRecuadroDto recuadroGtoDonSoc = new DonacionRecuadroDto();
            recuadroGtoDonSoc.Orden = 4;
            recuadroGtoDonSoc.Codigo = 792;
            recuadroGtoDonSoc.AfectaLGA = true;
            recuadroGtoDonSoc.GtoTotal = true;
            recuadroGtoDonSoc.Descripcion = "Gastos por donaciones para fines sociales";
            recuadroGtoDonSoc.Monto = donSocial.Sum(p => p.PsTotalActualizado);
            listaDonacionesRecuadro.Add(recuadroGtoDonSoc);

            DonacionRecuadroDto recuadroGtoDonUni = new DonacionRecuadroDto();
            recuadroGtoDonUni.Orden = 5;
            recuadroGtoDonUni.Codigo = 989;
            recuadroGtoDonUni.AfectaLGA = true;
            recuadroGtoDonUni.GtoTotal = true;
            recuadroGtoDonUni.Descripcion = "Gastos por donaciones a universidades e instituciones profesionales";
            recuadroGtoDonUni.Monto = donUniversidad.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonUni);

            DonacionRecuadroDto recuadroGtoDonOtr = new DonacionRecuadroDto();
            recuadroGtoDonOtr.Orden = 6;
            recuadroGtoDonOtr.Codigo = 772;
            recuadroGtoDonOtr.AfectaLGA = true;
            recuadroGtoDonOtr.GtoTotal = true;
            recuadroGtoDonOtr.Descripcion = "Gastos por otras donaciones según Art. N° 10, Ley N° 19.885";
            recuadroGtoDonOtr.Monto = donOtras.Sum(p => p.PsTotalActualizado);
            listaDonacionesRecuadro.Add(recuadroGtoDonOtr);

            //Recuadro  GTO RECHAZADO
            DonacionRecuadroDto recuadroGtoDonPerRech = new DonacionRecuadroDto();
            recuadroGtoDonPerRech.Orden = 7;
            recuadroGtoDonPerRech.Codigo = 990;
            recuadroGtoDonPerRech.AfectaLGA = true;
            recuadroGtoDonPerRech.GtoRechazado = true;
            recuadroGtoDonPerRech.Descripcion = "Gastos rechazados por donaciones para fines culturales";
            // The rejected amount for Id 1 also includes GrNoAfectoActSit, which
            // CalculoDonacionesParteD set. The other rejected boxes within LGA do not include that
            // field.
            recuadroGtoDonPerRech.Monto = donPermanente.MontoGastoNoAfectoAct.GetValueOrDefault() + donPermanente.MontoGastoAfectoAct.GetValueOrDefault() + donPermanente.GrNoAfectoActSit.GetValueOrDefault();
            listaDonacionesRecuadro.Add(recuadroGtoDonPerRech);

            DonacionRecuadroDto recuadroGtoDonEspRech = new DonacionRecuadroDto();
            recuadroGtoDonEspRech.Orden = 8;
            recuadroGtoDonEspRech.Codigo = 991;
            recuadroGtoDonEspRech.AfectaLGA = true;
            recuadroGtoDonEspRech.GtoRechazado = true;
            recuadroGtoDonEspRech.Descripcion = "Gastos rechazados por donaciones para fines educacionales";
            recuadroGtoDonEspRech.Monto = donEspecial.MontoGastoNoAfectoAct.GetValueOrDefault() + donEspecial.MontoGastoAfectoAct.GetValueOrDefault();
            listaDonacionesRecuadro.Add(recuadroGtoDonEspRech);

            DonacionRecuadroDto recuadroGtoDonDepRech = new DonacionRecuadroDto();
            recuadroGtoDonDepRech.Orden = 9;
            recuadroGtoDonDepRech.Codigo = 1001;
            recuadroGtoDonDepRech.AfectaLGA = true;
            recuadroGtoDonDepRech.GtoRechazado = true;
            recuadroGtoDonDepRech.Descripcion = "Gastos rechazados por donaciones para fines deportivos";
            // Rejected amounts add non-affected and affected for every row in the group.
            recuadroGtoDonDepRech.Monto = donDeportivo.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault() + p.MontoGastoAfectoAct.GetValueOrDefault());
            listaDonacionesRecuadro.Add(recuadroGtoDonDepRech);

            DonacionRecuadroDto recuadroGtoDonSocRech = new DonacionRecuadroDto();
            recuadroGtoDonSocRech.Orden = 10;
            recuadroGtoDonSocRech.Codigo = 794;
            recuadroGtoDonSocRech.AfectaLGA = true;
            recuadroGtoDonSocRech.GtoRechazado = true;
            recuadroGtoDonSocRech.Descripcion = "Gastos rechazados por donaciones para fines sociales";
            recuadroGtoDonSocRech.Monto = donSocial.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault() + p.MontoGastoAfectoAct.GetValueOrDefault());
            listaDonacionesRecuadro.Add(recuadroGtoDonSocRech);

            DonacionRecuadroDto recuadroGtoDonUniRech = new DonacionRecuadroDto();
            recuadroGtoDonUniRech.Orden = 11;
            recuadroGtoDonUniRech.Codigo = 993;
            recuadroGtoDonUniRech.AfectaLGA = true;
            recuadroGtoDonUniRech.GtoRechazado = true;
            recuadroGtoDonUniRech.Descripcion = "Gastos rechazados por donaciones a universidades e instituciones profesionales";
            recuadroGtoDonUniRech.Monto = donUniversidad.MontoGastoNoAfectoAct.GetValueOrDefault() + donUniversidad.MontoGastoAfectoAct.GetValueOrDefault();
            listaDonacionesRecuadro.Add(recuadroGtoDonUniRech);

            DonacionRecuadroDto recuadroGtoDonOtrRech = new DonacionRecuadroDto();
            recuadroGtoDonOtrRech.Orden = 12;
            recuadroGtoDonOtrRech.Codigo = 811;
            recuadroGtoDonOtrRech.AfectaLGA = true;
            recuadroGtoDonOtrRech.GtoRechazado = true;
            recuadroGtoDonOtrRech.Descripcion = "Gastos rechazados por otras donaciones según Art. N° 10, Ley N° 19.885";
            // This rejected box counts only the affected amount of Ids 8 to 12, which matches
            // CalculoDonacionesParteB leaving their non-affected amount null.
            recuadroGtoDonOtrRech.Monto = donOtras.Sum(p => p.MontoGastoAfectoAct.GetValueOrDefault());
            listaDonacionesRecuadro.Add(recuadroGtoDonOtrRech);

            //RECUADROS FUERA DE LGA
            DonacionesDto donFondoNacionalResiduos = listaDonaciones.Where(p => p.Id == 13).SingleOrDefault();
            // Ids 13 to 16 make up the boxes outside LGA: AfectaLGA is not set on them.
            DonacionesDto donacionesSignoEscolar = listaDonaciones.Where(p => p.Id == 14).SingleOrDefault();
            DonacionesDto donacionesLey21015 = listaDonaciones.Where(p => p.Id == 15).SingleOrDefault();
            DonacionesDto donacionesArt37 = listaDonaciones.Where(p => p.Id == 16).SingleOrDefault();

            DonacionRecuadroDto recuadroGtoDonFondNacRes = new DonacionRecuadroDto();
            recuadroGtoDonFondNacRes.Orden = 13;
            recuadroGtoDonFondNacRes.Codigo = 994;
            recuadroGtoDonFondNacRes.GtoTotal = true;
            recuadroGtoDonFondNacRes.Descripcion = "Gastos por donaciones al FNR según Ley N° 20.444/2010";
            recuadroGtoDonFondNacRes.Monto = donFondoNacionalResiduos.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonFondNacRes);


            DonacionRecuadroDto recuadroGtoDonFoSigEsc = new DonacionRecuadroDto();
            recuadroGtoDonFoSigEsc.Orden = 14;
            recuadroGtoDonFoSigEsc.Codigo = 873;
            recuadroGtoDonFoSigEsc.GtoTotal = true;
            recuadroGtoDonFoSigEsc.Descripcion = "Gastos por donaciones según Art. 7° Ley N° 16.282/1965";
            recuadroGtoDonFoSigEsc.Monto = donacionesSignoEscolar.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonFoSigEsc);

            DonacionRecuadroDto recuadroGtoDonLey21015 = new DonacionRecuadroDto();
            // Boxes are added in list order, not by Orden: 19 and 20 are added before 15 to 18, so
            // a consumer that needs the numbered order has to sort by Orden.
            recuadroGtoDonLey21015.Orden = 19;
            recuadroGtoDonLey21015.Codigo = 1122;
            recuadroGtoDonLey21015.GtoTotal = true;
            recuadroGtoDonLey21015.Descripcion = "Gastos por donaciones según Ley N° 21.015";
            recuadroGtoDonLey21015.Monto = donacionesLey21015.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonLey21015);

            DonacionRecuadroDto recuadroGtoDonArt37 = new DonacionRecuadroDto();
            recuadroGtoDonArt37.Orden = 20;
            recuadroGtoDonArt37.Codigo = 1120;
            recuadroGtoDonArt37.GtoTotal = true;
            recuadroGtoDonArt37.Descripcion = "Gastos rechazados por donaciones según Art. 37 D.L. N° 1.939";
            recuadroGtoDonArt37.Monto = donacionesArt37.PsTotalActualizado;
            listaDonacionesRecuadro.Add(recuadroGtoDonArt37);

            DonacionRecuadroDto recuadroGtoDonFnrRech = new DonacionRecuadroDto();
            recuadroGtoDonFnrRech.Orden = 15;
            recuadroGtoDonFnrRech.Codigo = 876;
            recuadroGtoDonFnrRech.GtoRechazado = true;
            recuadroGtoDonFnrRech.Descripcion = "Gastos rechazados por donaciones al FNR (Art. 4° y 9° Ley N° 20.444/2010)";
            // The rejected FNR amount combines the Id 13 non-affected amount and the
            // GrNoAfectoActSit amount written by CalculoDonacionesParteD.
            recuadroGtoDonFnrRech.Monto = donFondoNacionalResiduos.MontoGastoNoAfectoAct.GetValueOrDefault() + donFondoNacionalResiduos.GrNoAfectoActSit.GetValueOrDefault();
            listaDonacionesRecuadro.Add(recuadroGtoDonFnrRech);

            DonacionRecuadroDto recuadroGtoDonFoSigEscRech = new DonacionRecuadroDto();
            recuadroGtoDonFoSigEscRech.Orden = 16;
            recuadroGtoDonFoSigEscRech.Codigo = 1002;
            recuadroGtoDonFoSigEscRech.GtoRechazado = true;
            recuadroGtoDonFoSigEscRech.Descripcion = "Gastos rechazados por donaciones según Art. 7° Ley N° 16.282/65";
            // This box is always added with a null amount, and the Id 14 row contributes no
            // rejected figure.
            recuadroGtoDonFoSigEscRech.Monto = null;
            listaDonacionesRecuadro.Add(recuadroGtoDonFoSigEscRech);

            DonacionRecuadroDto recuadroGtoDonLey21015Rech = new DonacionRecuadroDto();
            recuadroGtoDonLey21015Rech.Orden = 17;
            recuadroGtoDonLey21015Rech.Codigo = 1124;
            recuadroGtoDonLey21015Rech.GtoRechazado = true;
            recuadroGtoDonLey21015Rech.Descripcion = "Gastos rechazados por donaciones según Ley N° 21.015";
            // Only Id 15's affected amount is reported, which is the part above its worker-based
            // cap from CalculoDonacionesParteB.
            recuadroGtoDonLey21015Rech.Monto = donacionesLey21015.MontoGastoAfectoAct.GetValueOrDefault();
            listaDonacionesRecuadro.Add(recuadroGtoDonLey21015Rech);

            DonacionRecuadroDto recuadroGtoDonArt37Rech = new DonacionRecuadroDto();
            recuadroGtoDonArt37Rech.Orden = 18;
            recuadroGtoDonArt37Rech.Codigo = 1121;
            recuadroGtoDonArt37Rech.GtoRechazado = true;
            recuadroGtoDonArt37Rech.Descripcion = "Gastos rechazados por donaciones según Art. 37 D.L. N° 1.939";
            // Like box 16, this box always carries a null amount.
            recuadroGtoDonArt37Rech.Monto = null;
            listaDonacionesRecuadro.Add(recuadroGtoDonArt37Rech);

            // Always returns 20 boxes.
            return listaDonacionesRecuadro;
        }

        /// <summary>
        /// Returns the detail rows DonacionDal holds for one donation id, the same call
        /// ActualizaDetalleDonacionesPlus uses.
        /// </summary>
        public static List<DonacionDetalleDto> ObtenerDonacionDetalleFull(int idDonacion)
        {
            return DonacionDal.ObtenerDonacionDetalleFull(idDonacion);
        }

        /// <summary>
        /// Passes the flag to DonacionDal without changing it.
        /// </summary>
        public static void DonacionCambioConfiguracion(bool donacionPlus)
        {
            DonacionDal.DonacionCambioConfiguracion(donacionPlus);
        }

        /// <summary>
        /// listaEliminados defaults to null and is passed on as given, along with the parent
        /// donation.
        /// </summary>
        public static List<DonacionDetalleDto> GuardarDonacionDetallePlus(DonacionesDto dtoDonPadre ,List<DonacionDetalleDto> listDto, List<int> listaEliminados = null)
        {
            return DonacionDal.GuardarDonacionDetallePlus(dtoDonPadre, listDto, listaEliminados);
        }

        /// <summary>
        /// Delegates to DonacionDal without any checks at this level.
        /// </summary>
        public static void EliminarDonaciones()
        {
            DonacionDal.EliminarDonaciones();
        }

        /// <summary>
        /// Public entry to the same tree refresh that CalculoDonacionesFull runs after Part D.
        /// </summary>
        public static void ActualizaArbolDonacionPlus()
        {
            DonacionDal.ActualizaArbolDonacionPlus();
        }

        /// <summary>
        /// Returns whatever list DonacionDal gives back for the saved rows.
        /// </summary>
        public static List<DonacionesDto> GuardarDonacionPlusImpSoc(List<DonacionesDto> listDto)
        {
            return DonacionDal.GuardarDonacionPlusImpSoc(listDto);
        }
        #endregion
    }
}
