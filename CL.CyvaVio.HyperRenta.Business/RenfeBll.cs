/*
 * Business logic for foreign-operation income records of three kinds, selected by TipoRenta:
 * dividends and profit withdrawals, permanent establishment, and brand, advisory and services.
 * Reads and saves go straight to RenfeDal. CalculoRenfe builds one totals DTO from every stored
 * operation and detail record, split by the ChkPaisCdti flag into _Uni fields (flag false) and
 * _Bil fields (flag true). ActualizaMontoArbolRENFE persists those totals, and
 * ObtenerOperacionesExterior can use their Cred* values to prorate per-record credits.
 * CalculoRenfe depends on VarGlobal (contributor id and regime type) being set before any call
 * that reaches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Stateless static facade: it holds no fields, so every call reads fresh data through the
    /// data-access classes.
    /// </summary>
    public static class RenfeBll
    {
        #region Funciones

        /// <summary>
        /// Loads operations for the given tipoRenta through RenfeDal, passing the list from
        /// TransversalBll along. When prorrateo is true, each record's TopeCredImpPagExt becomes a
        /// share of its group's sum, and that share is applied to the group's credit from
        /// CalculoRenfe. CalculoRenfe fetches its own operation list through the parameterless
        /// overload, so the group credits come from that list while the shares come from the list
        /// loaded here.
        /// </summary>
        public static List<FExOperacionesExteriorDto> ObtenerOperacionesExterior(int? tipoRenta, bool prorrateo = false)
        {
            //prorrateo : Si es true reliza el calculo del prorrateo, para futuras validaciones
            var lTransversalGen = TransversalBll.ObtenerOperacionExt();
            var lFExOperacionesExteriorDto = RenfeDal.ObtenerOperacionesExterior(tipoRenta, lTransversalGen);

            // When prorrateo is false the list is returned as loaded, and CalcProporcion and
            // TopeCredImpPagExt_Pror are left as the data layer set them.
            if (prorrateo)
            {
                #region Prorrateo                

                // OBTENER LA SUMA DE LOS DOCUMENTOS PRINCIPALES
                // *Utilidades y Dividendos
                long sumaTopeCredImpPagExtUnilateralSimpleUti = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int) Constantes.TipoRenfe.DivRetUtilidades && !p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                // Six divisors, one per category and flag value; a null TopeCredImpPagExt counts
                // as zero, both here and in the per-item numerators.
                long sumaTopeCredImpPagExtUnilateralSimpleUtiCdti = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.DivRetUtilidades && p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                //Estable Permanente
                long sumaTopeCredImpPagExtUnilateralSimpleEst = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente && !p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                long sumaTopeCredImpPagExtUnilateralSimpleEstCdti = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente && p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                //Asesoria y marca
                long sumaTopeCredImpPagExtUnilateralSimpleAse = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ && !p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                long sumaTopeCredImpPagExtUnilateralSimpleAseCdti = lFExOperacionesExteriorDto.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ && p.ChkPaisCdti)
                    .Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
                //------------------------------------------- FIN ------------------------------------------

                //OBTENER EL VALOR DEL PRORRATEO
                var objFExCalculoRenfeDto = CalculoRenfe();
                //Prorrateos Rentas pais unilateral simple
                var prorrateoUniUti = objFExCalculoRenfeDto.CredIdpcRetDivEx_Uni + objFExCalculoRenfeDto.CredIgcIaRetDivEx_Uni;
                // The dividend category pools two credit components per flag group, while the
                // other two categories each take a single component.
                var prorrateoBilUti = objFExCalculoRenfeDto.CredIdpcRetDivEx_Bil + objFExCalculoRenfeDto.CredIgcIaRetDivEx_Bil;
                var prorrateoUniEst = objFExCalculoRenfeDto.CredIdpcEstPerm_Uni;
                var prorrateoBilEst = objFExCalculoRenfeDto.CredIdpcEstPerm_Bil;
                var prorrateoUniAse = objFExCalculoRenfeDto.CredIdpcAseMar_Uni;
                var prorrateoBilAse = objFExCalculoRenfeDto.CredIdpcAseMar_Bil;

                // -------------------------------------FIN--------------------------------------------            

                //Se recorre la lista de operaciones en el exterior para obtenerlas propociones
                foreach (FExOperacionesExteriorDto item in lFExOperacionesExteriorDto)
                {
                    // The six conditions exclude each other, so each item gets at most one
                    // assignment, and items of any other TipoRenta are left untouched. The
                    // non-zero check avoids dividing by zero; items in a group whose sum is zero
                    // keep their earlier values. Example: caps 300 and 100 give a sum of 400 and
                    // shares 0.75 and 0.25. With a pool of 250 this yields 187.5 → 188 and 62.5 →
                    // 63 under AwayFromZero rounding. Because each share is rounded on its own,
                    // the prorated values can add up to more or less than the pool (251 here).
                    if (item.TipoRenta == (int) Constantes.TipoRenfe.DivRetUtilidades && !item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleUti != 0)
                    {
                        // Decimal division keeps the fractional share; integer division of the two
                        // long values would truncate every share below one to zero.
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleUti);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoUniUti), 0, MidpointRounding.AwayFromZero);
                    }
                    if (item.TipoRenta == (int) Constantes.TipoRenfe.DivRetUtilidades && item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleUtiCdti != 0)
                    {
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleUtiCdti);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoBilUti), 0, MidpointRounding.AwayFromZero);
                    }
                    if (item.TipoRenta == (int) Constantes.TipoRenfe.EstPermanente && !item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleEst != 0)
                    {
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleEst);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoUniEst), 0, MidpointRounding.AwayFromZero);
                    }
                    if (item.TipoRenta == (int) Constantes.TipoRenfe.EstPermanente && item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleEstCdti != 0)
                    {
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleEstCdti);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoBilEst), 0, MidpointRounding.AwayFromZero);
                    }
                    if (item.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ && !item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleAse != 0)
                    {
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleAse);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoUniAse), 0, MidpointRounding.AwayFromZero);
                    }
                    if (item.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ && item.ChkPaisCdti && sumaTopeCredImpPagExtUnilateralSimpleAseCdti != 0)
                    {
                        item.CalcProporcion = Convert.ToDecimal(item.TopeCredImpPagExt.GetValueOrDefault()) / Convert.ToDecimal(sumaTopeCredImpPagExtUnilateralSimpleAseCdti);
                        item.TopeCredImpPagExt_Pror = (long)Math.Round(item.CalcProporcion * Convert.ToDecimal(prorrateoBilAse), 0, MidpointRounding.AwayFromZero);
                    }
                }
                #endregion
            }

            return lFExOperacionesExteriorDto;
        }

        /// <summary>
        /// A null id is passed through unchanged; CalculoRenfe passes null and sums everything the
        /// call returns.
        /// </summary>
        public static List<FExDivRetUtilidadesDto> ObtenerDivRetUtilidades(int? id)
        {
            return RenfeDal.ObtenerDivRetUtilidades(id);
        }

        public static List<FExEstPermanenteDto> ObtenerEstPermanente(int? id)
        {
            return RenfeDal.ObtenerEstPermanente(id);
        }

        public static List<FExMarcaAsesoriaServDto> ObtenerMarcaAsesoriaServ(int? id)
        {
            return RenfeDal.ObtenerMarcaAsesoriaServ(id);
        }

        /// <summary>
        /// Only the record is removed; totals written by ActualizaMontoArbolRENFE are not
        /// recomputed by this method.
        /// </summary>
        public static void EliminarRenfe(int id)
        {
            RenfeDal.EliminarRenfe(id);
        }

        /// <summary>
        /// Returns whatever the data layer returns for the saved record, so callers should use the
        /// returned DTO rather than the one they passed in.
        /// </summary>
        public static FExDivRetUtilidadesDto GuardarDivRetUtilidades(FExDivRetUtilidadesDto dto)
        {
            return RenfeDal.GuardarDivRetUtilidades(dto);
        }

        public static FExEstPermanenteDto GuardarEstPermanente(FExEstPermanenteDto dto)
        {
            return RenfeDal.GuardarEstPermanente(dto);
        }

        public static FExMarcaAsesoriaServDto GuardarMarcaAsesoriaServ(FExMarcaAsesoriaServDto dto)
        {
            return RenfeDal.GuardarMarcaAsesoriaServ(dto);
        }

        /// <summary>
        /// Recomputes every total from current data before handing it to RenfeDal, so it reflects
        /// saves and deletions made before this call.
        /// </summary>
        public static void ActualizaMontoArbolRENFE()
        {
            var objFExCalculoRenfeDto = CalculoRenfe();
            RenfeDal.ActualizaMontoArbolRENFE(objFExCalculoRenfeDto);            
        }

        /// <summary>
        /// Builds the totals DTO from the operation list, the three detail lists and the
        /// contributor's structure entries. The constructor flag is true only when
        /// VarGlobal.TipoRegimenContribuyente is exactly "14 D8"; both caps are fixed at 0.35.
        /// </summary>
        public static FExCalculoRenfeDto CalculoRenfe()
        {
            var calculoRenfeDto = new FExCalculoRenfeDto(VarGlobal.TipoRegimenContribuyente == "14 D8")
                {
                    DecTopeUnilateral = 0.35m,
                    DecTopeBilateral = 0.35m,
                    DecTasaIdpc = (Constantes.GetTasaSegunTipoRegimen() / 100)
                };
            // The contributor record supplies TipoRegimen for the structure lookup below, whereas
            // the constructor flag above reads the regime from VarGlobal.
            var objContribuyenteDto = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente);
            var lOperacionesExtListado = RenfeDal.ObtenerOperacionesExterior();
            // The two filters are deferred queries over the loaded list, and every Sum below
            // enumerates them again; a false ChkPaisCdti selects the _Uni side and a true one the
            // _Bil side.
            var lOperacionesExtListadoUni = lOperacionesExtListado.Where(p => p.ChkPaisCdti == false);
            var lOperacionesExtListadoBil = lOperacionesExtListado.Where(p => p.ChkPaisCdti);

            calculoRenfeDto.RtaFteExt_Uni = lOperacionesExtListadoUni.Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_Bil = lOperacionesExtListadoBil.Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.PerdidaFteExt_Uni = lOperacionesExtListadoUni.Sum(p => p.PerdidaExterior.GetValueOrDefault());
            calculoRenfeDto.PerdidaFteExt_Bil = lOperacionesExtListadoBil.Sum(p => p.PerdidaExterior.GetValueOrDefault());
            var lDivRetUtilidadesListado = ObtenerDivRetUtilidades(null);
            var lEstPermanenteListado = ObtenerEstPermanente(null);
            var lMarcaAsesoriaServListado = ObtenerMarcaAsesoriaServ(null);
            // Expense totals combine only the dividend and brand/advisory detail lists;
            // permanent-establishment records add no expenses to these sums.
            calculoRenfeDto.GastoRtaExt_Uni = lDivRetUtilidadesListado.Where(p => p.ChkPaisCdti == false).Sum(p => p.GastosAsociados) + lMarcaAsesoriaServListado.Where(p => p.ChkPaisCdti == false).Sum(p => p.GastosAsociados);
            calculoRenfeDto.GastoRtaExt_Bil = lDivRetUtilidadesListado.Where(p => p.ChkPaisCdti).Sum(p => p.GastosAsociados) + lMarcaAsesoriaServListado.Where(p => p.ChkPaisCdti).Sum(p => p.GastosAsociados);
            calculoRenfeDto.CredIpe_Uni = lOperacionesExtListadoUni.Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.CredIpe_Bil = lOperacionesExtListadoBil.Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());

            // Per-category splits of the same operation sums; losses are broken out only for the
            // permanent-establishment category.
            calculoRenfeDto.RtaFteExt_RetDiv_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.DivRetUtilidades).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_RetDiv_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.DivRetUtilidades).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_EstPer_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_EstPer_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_AseMar_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.RtaFteExt_AseMar_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ).Sum(p => p.RtasExterior.GetValueOrDefault());
            calculoRenfeDto.PerdidaFteExt_EstPer_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.PerdidaExterior.GetValueOrDefault());
            calculoRenfeDto.PerdidaFteExt_EstPer_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.PerdidaExterior.GetValueOrDefault());
            calculoRenfeDto.GastoRtaExt_RetDiv_Uni = lDivRetUtilidadesListado.Where(p => p.ChkPaisCdti == false).Sum(p => p.GastosAsociados);
            calculoRenfeDto.GastoRtaExt_RetDiv_Bil = lDivRetUtilidadesListado.Where(p => p.ChkPaisCdti).Sum(p => p.GastosAsociados);
            calculoRenfeDto.GastoRtaExt_AseMar_Uni = lMarcaAsesoriaServListado.Where(p => p.ChkPaisCdti == false).Sum(p => p.GastosAsociados);
            calculoRenfeDto.GastoRtaExt_AseMar_Bil = lMarcaAsesoriaServListado.Where(p => p.ChkPaisCdti).Sum(p => p.GastosAsociados);
            // These per-category cap sums are built the same way as the divisors
            // ObtenerOperacionesExterior uses when it prorates.
            calculoRenfeDto.InputTopeCredImpPagExt_RetDiv_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.DivRetUtilidades).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.InputTopeCredImpPagExt_RetDiv_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.DivRetUtilidades).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.InputTopeCredImpPagExt_EstPer_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.InputTopeCredImpPagExt_EstPer_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.EstPermanente).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.InputTopeCredImpPagExt_AseMar_Uni = lOperacionesExtListadoUni.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());
            calculoRenfeDto.InputTopeCredImpPagExt_AseMar_Bil = lOperacionesExtListadoBil.Where(p => p.TipoRenta == (int)Constantes.TipoRenfe.MarcaAsesoriaServ).Sum(p => p.TopeCredImpPagExt.GetValueOrDefault());

            var estructuras = new List<EstructuraDto>();
            estructuras = EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(objContribuyenteDto.TipoRegimen));
            // Structure entries with SignoPositivo add and the others subtract, with null amounts
            // counted as zero. Example: +1000, +500 and −300 give 1200.
            var rliTotal = estructuras.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault())
            - estructuras.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());
            calculoRenfeDto.RliTotal = rliTotal;
            
            // ObtenerOperacionesExterior reads the Cred* credit fields from the DTO returned here.
            return calculoRenfeDto;
        }
        #endregion
    }


}
