using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CompSocietBll
    {
        #region ObtenerCompSocietByFecha
        /// <summary>
        /// Retorna registro Comp Societ vigente segun fecha.
        /// </summary>
        /// <param name="idContrib"> texto a filtrar</param>
        /// <param name="fecha"> texto a filtrar</param>
        public static CompSocietDto ObtenerCompSocietByFecha(int idContrib, DateTime fecha)
        {
            return CompSocietDal.ObtenerCompSocietByFecha(idContrib, fecha);
        }
        #endregion

        #region ObtenerCompSocietById
        /// <summary>
        /// Retorna registro Comp Societ segun su id.
        /// </summary>
        /// <param name="idCompSociet"> texto a filtrar</param>

        public static CompSocietDto ObtenerCompSocietById(int idCompSociet)
        {
            return CompSocietDal.ObtenerCompSocietById(idCompSociet);
        }

        #endregion

        #region ObtenerCompSocietVigenteByFecha
        /// <summary>
        /// Obtiene la estructura societaria de un contribuyente á la fecha del período de imputación 
        /// </summary>
        /// <param name="idContrib"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static CompSocietDto ObtenerCompSocietVigenteByFecha(int idContrib, DateTime fecha, bool anioAnterior = false)
        {
            // When anioAnterior is true, the structure is read for the previous year instead of
            // the current one.
            return CompSocietDal.ObtenerCompSocietVigenteByFecha(idContrib, fecha, anioAnterior);
        }
        #endregion

        #region ObtenerCompSocietAll
        /// <summary>
        /// Retorna lista de todos los nodos de CompSociet de un contriuyente
        /// </summary>
        /// <param name="idContrib"> texto a filtrar</param>

        public static List<CompSocietDto> ObtenerCompSocietAll(int idContrib)
        {
            return CompSocietDal.ObtenerCompSocietAll(idContrib);
        }

        #endregion

        #region EliminarCompSociet
        /// <summary>
        /// Elimina registro Comp Societ.
        /// </summary>
        /// <param name="idCompSociet"> texto a filtrar</param>

        public static void EliminarCompSociet(int idCompSociet)
        {
            CompSocietDal.EliminarCompSociet(idCompSociet);
        }
        #endregion

        #region GuardarCompSociet
        /// <summary>
        /// Guarda registro Comp Societ y sus socios y/o accionistas.
        /// </summary>
        /// <param name="compSocietDto"> texto a filtrar</param>
        public static CompSocietDto GuardarCompSociet(CompSocietDto compSocietDto, List<CompSocietDto> listSocAcc, List<int> listElimSocio)
        {
            return CompSocietDal.GuardarCompSociet(compSocietDto, listSocAcc, listElimSocio);
        }
        #endregion

        #region ObtenerSocioAccionista
        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idCompSociet"> texto a filtrar</param>
        public static List<CompSocietDto> ObtenerSocioAccionista(int idCompSociet, bool anioAnterior = false)
        {
            return CompSocietDal.ObtenerSocioAccionista(idCompSociet, anioAnterior);
        }
        #endregion

        #region ObtenerSocioDistinct
        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idContrib"> texto a filtrar</param>
        public static List<CompSocietDto> ObtenerSocioDistinct(int idContrib)
        {
            return CompSocietDal.ObtenerSocioDistinct(idContrib);
        }
        #endregion

        #region ExisteSocAccByIdFecha
        /// <summary>
        /// Obtiene el registro de los socios y/o accionistas de una estructura de Comp Societ por Id y Fecha
        /// </summary>
        /// <param name="idContrib"> texto a filtrar</param>
        /// <param name="idPersona"> texto a filtrar</param>
        /// <param name="fecha"> texto a filtrar</param>
        public static CompSocietDto ExisteSocAccByIdFecha(int idContrib, int idPersona, DateTime fecha)
        {
            return CompSocietDal.ExisteSocAccByIdFecha(idContrib, idPersona, fecha);
        }
        #endregion

        #region ExisteCompSocietVigente
        /// <summary>
        /// Obtiene el Casos en el que existe el registro CompSociet vigente y en qué año
        /// </summary>
        /// <param name="idContrib"></param>
        public static int ExisteCompSocietVigente(int idContrib)
        {
            // The returned int is used as the structure id by CalculoProrrateoCapPropTrib.
            return CompSocietDal.ExisteCompSocietVigente(idContrib);
        }
        #endregion

        #region ValidaCompSociet
        /// <summary>
        /// Obtiene verificación de validación porcen Acc <=100% 
        /// </summary>
        /// <param name="idCompSociet"> texto a filtrar</param>
        public static bool ValidaCompSociet(int idCompSociet)
        {
            return CompSocietDal.ValidaCompSociet(idCompSociet);
        }
        #endregion

        #region ValidaCompSocietEmpNoAfec
        /// <summary>
        /// Si no son empresas con participaración extranjeras, verifica que no 
        /// Ingresen alguno de estos casos:
        /// Tipo persona Empresa con 50% y Naturales = 100% 
        /// Tipo persona Empresa en mas de un registro debe sumar 100%.
        /// Tipo Per Empresa sin ningún registro por Nat debe sumar 100%
        /// </summary>
        public static bool ValidaCompSocietEmpNoAfec()
        {
            return CompSocietDal.ValidaCompSocietEmpNoAfec();
        }
        #endregion

        #region ValidaCompSocietEmpNoAfec14D8
        /// <summary>
        /// Validación de paso 10, debera Sumar 100%
        /// </summary>
        public static bool ValidaCompSocietEmpNoAfec14D8()
        {
            return CompSocietDal.ValidaCompSocietEmpNoAfec14D8();
        }
        #endregion

        #region ObtenerAccionesByFecha
        /// <summary>
        /// Obtiene la cantidad de acciones segun contribuyente y fecha determinada
        /// </summary>
        /// <param name="idContrib"> id del contribuyente </param>
        /// <param name="fecha"> texto a filtrar</param>

        public static long ObtenerAccionesByFecha(int idContrib, DateTime fecha)
        {
            return CompSocietDal.ObtenerAccionesByFecha(idContrib, fecha);
        }
        #endregion

        #region ObtenerImputacionSocioByNodo
        /// <summary>
        /// Obtiene lista de Nodos imputados.
        /// Interesa id socio, monto atribuido  y fecha del nodo de la EERR
        /// </summary>
        /// <param name="idEstContrib"></param>
        public static List<CompSocietDto> ObtenerImputacionSocioByNodo(int idEstContrib, int origen)
        {
            return CompSocietDal.ObtenerImputacionSocioByNodo(idEstContrib, origen);
        }


        #endregion

        #region ObtenerFechaMaxImputacionSocio
        /// <summary>
        /// Consulta la ultima fecha de la ultima imputacion de socios
        /// </summary>
        /// <param name="idContrib"></param>
        public static DateTime? ObtenerFechaMaxImputacionSocio(int idContrib)
        {
            return CompSocietDal.ObtenerFechaMaxImputacionSocio(idContrib);
        }


        #endregion

        #region ExistePersonaCompSociet
        /// <summary>
        /// Indica si la persona forma parte de alguna estructura Comp Societ.
        /// </summary>
        /// <param name="idPersona"></param>
        public static bool ExistePersonaCompSociet(int idPersona)
        {
            return CompSocietDal.ExistePersonaCompSociet(idPersona);
        }


        #endregion

        #region ObtenerSocioAccionistaFur
        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idContrib"> identificador del contribuyente</param>
        /// <returns>Información de socios</returns>
        public static List<CompSocietDto> ObtenerSocioAccionistaFur(int idContrib)
        {
            return CompSocietDal.ObtenerSocioAccionistaFur(idContrib);
        }
        #endregion

        #region ObtenerSocioAccionistaGastosRechazados
        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idContrib"> identificador del contribuyente</param>
        /// <returns>Información de socios</returns>
        public static List<CompSocietDto> ObtenerSocioAccionistaGastosRechazados(int idContrib)
        {
            return CompSocietDal.ObtenerSocioAccionistaGastosRechazados(idContrib);
        }
        #endregion


        #region ObtenerSocioAccionistas
        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idContrib"> identificador del contribuyente</param>
        /// <returns>Información de socios</returns>
        public static List<CompSocietDto> ObtenerSocioAccionistas(int idContrib)
        {
            return CompSocietDal.ObtenerSocioAccionistas(idContrib);
        }

        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas de una estructura de Comp Societ
        /// </summary>
        /// <param name="idContrib"> identificador del contribuyente</param>
        /// <returns>Información de socios</returns>
        public static List<CompSocietDto> ObtenerSocioAccionistasExtranjeros(int idContrib)
        {
            return CompSocietDal.ObtenerSocioAccionistasExtranjeros(idContrib);
        }

        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas filtrando por personas naturales o jurídicas 
        /// </summary>
        /// <param name="idContrib"> identificador del contribuyente</param>
        /// <param name="OpcFiltroTipoPersona">
        /// Valores aceptados;
        /// (0) Filtro desactivado
        /// (1) filtro de personas jurídicas
        /// (2) filtro de personas naturales
        /// </param>
        /// <returns>Información de socios</returns>
        public static List<CompSocietDto> ObtenerSocioAccionistasByFiltro(int idContrib, int OpcFiltroTipoPersona)
        {
            return CompSocietDal.ObtenerSocioAccionistasByFiltro(idContrib, OpcFiltroTipoPersona);
        }
        #endregion


        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas
        /// [F22] I 94
        /// </summary>
        /// <param name="idContrib">Id único del contribuyente</param>
        /// <returns>Información del socio y accionista</returns>
        public static List<SocioAccionistaAnexoDto> ObtenerSociosAccionistaAnexo(int idContrib, long SumMtoAtrib, long SumMtoConDer, long SumMtoSinDer, long SumMtoCreIpe)
        {
            return CompSocietDal.ObtenerSociosAccionistasAnexo(idContrib, SumMtoAtrib, SumMtoConDer, SumMtoSinDer, SumMtoCreIpe);
        }

        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas para la retencion en patente encargados para pago que aplique IA
        /// [F22] I 1559
        /// </summary>
        /// <param name="idContrib">Id único del contribuyente</param>
        /// <param name="SumMtoAtrib">Monto global de anexo socios regimen A agrupado a nivel contribuyente (idcontrib)</param>
        /// <param name="SumMtoConDer">Monto global de anexo socios con derecho a imputar el crédito por IDPC</param>
        /// <param name="SumMtoSinDer">Monto global de anexo socios sin derecho a imputar el crédito por IDPC</param>
        /// <param name="SumMtoCreIpe">Monto global de anexo socios que produce IPE</param>
        /// <returns>Información del socio encargado para pago de accionista</returns>
        public static List<SocioAccionistaAnexoDto> ObtenerRetencionIARentaAtribRegA(int idContrib, long SumMtoAtrib, long SumMtoConDer, long SumMtoSinDer, long SumMtoCreIpe)
        {
            // The four sums are passed through unchanged to the data layer, which builds the
            // per-partner annex amounts from them.
            List<SocioAccionistaAnexoDto> lstSBase = CompSocietDal.ObtenerSociosAccionistasAnexo(idContrib, SumMtoAtrib, SumMtoConDer, SumMtoSinDer, SumMtoCreIpe);

            if (lstSBase.Any())
            {
                foreach (var item in lstSBase)
                {
                    // The 35% rate is applied to MontoRenta and rounded to whole units with
                    // banker's rounding, so a midpoint goes to the even value: 12.5 becomes 12 and
                    // 13.5 becomes 14.
                    item.TasaRetencion = Convert.ToInt64(Math.Round(item.MontoRenta.GetValueOrDefault() * Convert.ToDecimal(0.35), 0, MidpointRounding.ToEven));
                    // The withholding is the rate amount minus the three credits, clamped at zero,
                    // so credits larger than the tax never produce a negative withholding. For
                    // example, 350 minus 400 in credits gives 0.
                    item.RetencionIA = Math.Max(item.TasaRetencion.GetValueOrDefault() - (item.CreditoIDPCConDerecho.GetValueOrDefault() + item.CreditoIDPCSinDerecho.GetValueOrDefault() + item.CreditoIP.GetValueOrDefault()), 0);
                }
            }

            // Withholding is computed for every partner first and filtered afterwards, so only
            // person types 2, 8 and 3 are returned. Changing the filter changes both this list and
            // the total built from it.
            List<SocioAccionistaAnexoDto> lst = lstSBase.Where(p => p.TipoPersona == 2 || p.TipoPersona == 8 || p.TipoPersona == 3).ToList();

            return lst;
        }

        /// <summary>
        /// Obtiene la lista de los socios y/o accionistas para la retencion en patente encargados para pago que aplique IA
        /// [F22] I 1559
        /// </summary>
        /// <param name="idContrib">Id único del contribuyente</param>
        /// <param name="SumMtoAtrib">Monto global de anexo socios regimen A agrupado a nivel contribuyente (idcontrib)</param>
        /// <param name="SumMtoConDer">Monto global de anexo socios con derecho a imputar el crédito por IDPC</param>
        /// <param name="SumMtoSinDer">Monto global de anexo socios sin derecho a imputar el crédito por IDPC</param>
        /// <param name="SumMtoCreIpe">Monto global de anexo socios que produce IPE</param>
        /// <returns>Información del socio encargado para pago de accionista</returns>
        public static long ObtenerRetencionIARentaAtribRegATotal(int idContrib, long SumMtoAtrib, long SumMtoConDer, long SumMtoSinDer, long SumMtoCreIpe)
        {
            // The total is built from the already filtered list, so partners of other person types
            // never add to it.
            List<SocioAccionistaAnexoDto> lstSC = ObtenerRetencionIARentaAtribRegA(idContrib, SumMtoAtrib, SumMtoConDer, SumMtoSinDer, SumMtoCreIpe);

            long lRetencionIaTotal = 0;

            // An empty list gives a total of zero.
            if (lstSC.Any())
                lRetencionIaTotal = lstSC.Sum(x => x.RetencionIA.GetValueOrDefault());

            return lRetencionIaTotal;
        }

        #region CalculoProrrateoCapPropTrib
        /// <summary>
        /// Calcula Capital Propio para cada socio segun %
        /// Para caso 1 (Monto y #No Mayor a 0 -> Devuelve Listado original
        /// </summary>
        /// <param name="montoCapProp"> Monto Capital Propio Tributario</param>
        /// <returns>Listado de Socios Segun % </returns>
        public static List<CompSocietDto> CalculoProrrateoCapPropTrib(long montoCapProp)
        {
            // The shareholder structure is taken from the global current taxpayer, not from a
            // parameter. The caller must set VarGlobal.IdContribuyente before calling.
            int idComSociet = CompSocietBll.ExisteCompSocietVigente(VarGlobal.IdContribuyente);

            List<CompSocietDto> listSocAcc = ObtenerSocioAccionista(idComSociet);

            // With a zero amount there is nothing to split, so members come back without
            // percentages or shares. A negative amount still goes through the split below.
            if (montoCapProp == 0)
                return listSocAcc;

            foreach (var item in listSocAcc)
            {
                // Capital falls back first to the subscribed amount and then, if that is zero, to
                // the paid amount. A member with none of the three weighs zero in the split.
                if (!item.MontoCapitalSocial.HasValue)
                    item.MontoCapitalSocial = item.MontoSuscrito.GetValueOrDefault();
                // The value is always set here because the previous line fills any missing value,
                // so .Value cannot throw.
                if (item.MontoCapitalSocial.Value == 0)
                    item.MontoCapitalSocial = item.MontoPagado.GetValueOrDefault();
            }

            long sumTotMtoCapPro = 0;
            sumTotMtoCapPro = listSocAcc.Sum(p => p.MontoCapitalSocial.GetValueOrDefault());
            // If all capital is zero, percentages cannot be computed without dividing by zero, so
            // the list is returned unsplit.
            if (sumTotMtoCapPro == 0)
                return listSocAcc;

            // PorcentajeCapProp y CapPropTribSocio
            foreach (var item in listSocAcc)
            {
                // Percentage of total capital, kept to 7 decimals. For example, capital values of
                // 1, 1 and 1 give 33.3333333 each.
                item.PorcentajeCapProp = decimal.Round((item.MontoCapitalSocial.Value * 100) / Convert.ToDecimal(sumTotMtoCapPro), 7);
                // Each share is rounded on its own, so the shares may not add up to the amount.
                // For example, 100 split in thirds gives 33+33+33=99.
                item.CapPropTribSocio = Convert.ToInt64(Math.Round((item.PorcentajeCapProp.Value / 100) * Convert.ToDecimal(montoCapProp), 0));
            }

            long sumTotCapPropTrib = 0;
            long dFinal = 0;
            sumTotCapPropTrib = listSocAcc.Sum(p => p.CapPropTribSocio.GetValueOrDefault());

            // Dif_monto
            long difMonto = montoCapProp - sumTotCapPropTrib;

            if (difMonto > 0)
            {
                // A positive difference is added in full to the member with the smallest share.
                // The break limits the change to that single member. In the example above, one 33
                // becomes 34.
                foreach (var item in listSocAcc.OrderBy(p => p.CapPropTribSocio.GetValueOrDefault()))
                {
                    var calcTemp = item.CapPropTribSocio;
                    dFinal = Math.Abs(difMonto);
                    item.CapPropTribSocio = calcTemp += dFinal;
                    break;
                }
            }

            if (difMonto < 0)
            {
                // A negative difference is taken in full from the member with the largest share,
                // so that member's share is the one that changes.
                foreach (var item in listSocAcc.OrderByDescending(p => p.CapPropTribSocio.GetValueOrDefault()))
                {
                    var calcTemp = item.CapPropTribSocio;
                    dFinal = Math.Abs(difMonto);
                    item.CapPropTribSocio = calcTemp -= dFinal;
                    break;
                }
            }

            // Rounded percentages may also miss 100 by a few ten-millionths. Three times
            // 33.3333333 gives 99.9999999, and 0.0000001 is added to one member.
            decimal sumPorc = listSocAcc.Sum(p => p.PorcentajeCapProp.Value);
            decimal dif = sumPorc - 100;
            // This check always passes at this point, because a nonzero total capital always gives
            // percentages that sum close to 100.
            if (sumPorc != 0)
            {
                if (dif > 0)
                {
                    // This correction orders members by PorcentajeImputado, not by
                    // PorcentajeCapProp. The member adjusted here may differ from the one whose
                    // amount was adjusted above.
                    foreach (var item in listSocAcc.OrderByDescending(p => p.PorcentajeImputado))
                    {
                        var calcTemp = item.PorcentajeCapProp;
                        decimal temp = Math.Abs(dif);
                        item.PorcentajeCapProp = calcTemp -= temp;
                        break;
                    }
                }

                if (dif < 0)
                {
                    foreach (var item in listSocAcc.OrderBy(p => p.PorcentajeImputado))
                    {
                        var calcTemp = item.PorcentajeCapProp;
                        decimal temp = Math.Abs(dif);
                        item.PorcentajeCapProp = calcTemp += temp;
                        break;
                    }
                }
            }

            // The members are changed in place and not saved here. Saving is done separately with
            // GuardarSocAccCapPropTrib.
            return listSocAcc;
        }
        #endregion

        #region GuardarSocAccCapPropTrib
        /// <summary>
        /// Guardar lista de Socios Accionistas para CapProp Trib
        /// </summary>
        /// <param name="listSocAcc"> lista de Socios Accionistas</param>
        public static void GuardarSocAccCapPropTrib(List<CompSocietDto> listSocAcc)
        {
            CompSocietDal.GuardarSocAccCapPropTrib(listSocAcc);
        }
        #endregion
    }
}
