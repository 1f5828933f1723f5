/*
 * Reads and saves parameters and configuration through ParametroDal, and checks a proposed
 * activity start or end date against the dated records the current taxpayer already has. Each
 * check gathers date and description pairs into one list. The sources are active structures' date
 * items, provisioned expenses, perceptions, donation details, dividends, withdrawals, the RenfeBll
 * queries and corporate records. It then keeps the pairs on the wrong side of the given date and
 * returns their distinct descriptions. Several sources are read by VarGlobal.IdContribuyente, so
 * that global must be set first. An empty result means nothing conflicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ParametroBll	
    {
        /// <summary>
        /// The third argument is always false; parRegistro is null when only a table is given.
        /// </summary>
        public static List<ParametroDto> ObtenerParametro(int? parTabla, int? parRegistro = null)
        {
            return ParametroDal.ObtenerParametro(parTabla, parRegistro, false);
        }
        /// <summary>
        /// Configuration and perception-configuration reads and saves go straight to ParametroDal
        /// with no checks here.
        /// </summary>
        public static ConfigDto ObtenerConfiguracion()
        {
            return ParametroDal.ObtenerConfiguracion();
        }

        public static List<ConfigPercepDto> ObtenerConfigPercepciones()
        {
            return ParametroDal.ObtenerConfigPercepciones();
        }

        public static void GuardarConfiguracion(ConfigDto dto)
        {
            ParametroDal.GuardarConfiguracion(dto);
        }

        /// <summary>
        /// Returns one copy of each description whose record is dated strictly before fechaInicio;
        /// tipoRegimen picks the structure type examined. For example, take fechaInicio 2020-03-01,
        /// a perception on 2020-02-15 and two dividends in January 2020. The result is
        /// "Percepciones" and "Dividendo" once each, and a record on exactly 2020-03-01 is not
        /// reported.
        /// </summary>
        public static List<string> RestriccionFechaInicioAct(DateTime fechaInicio, int tipoRegimen)
        {
            var datos = new List<TransversalGenDto>();
            var list = new List<string>();
            var donFull = DonacionBll.ObtenerDonacionesFull(true);
           
            // Structures whose accumulated total is null or zero are dropped right after this
            // call, so only structures carrying an amount contribute dates.
            var estructuras = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(tipoRegimen);

            //Buscar solo las estructuras activas
            estructuras = estructuras.Where(p => p.MontoTotalAcum.GetValueOrDefault() != 0).ToList();

            //Validar item fecha
            foreach (var est in estructuras)
            {
                var itemsValor = ItemBll.ObtenerItemsValor(est.IdEstructuraContrib);
                if (!itemsValor.Any()) //Si no tiene nada, entonces no hay nada que validar
                    continue;

                // Item values are grouped by row, and in each row the item with IdItem 1 gives
                // that row's date. Every row therefore adds at most one date, labelled with the
                // structure's description.
                var listItems = itemsValor
                    .GroupBy(p => p.Fila)
                    .Select(group => new { FilaKey = group.Key, Count = group.Count(), Items = group.ToList() });

                foreach (var rowItemGroup in listItems)
                {
                    
                    // SingleOrDefault gives null for a row without that item and throws if a row
                    // holds it more than once, which stops the whole check.
                    var fechaItem = rowItemGroup.Items.Where(p => p.IdItem == 1).SingleOrDefault();
                    
                    if (fechaItem != null)
                    {
                        var dat = new TransversalGenDto();
                        // Valor goes through Convert.ToDateTime, so it must be readable as a date
                        // under the current culture.
                        dat.Fecha = Convert.ToDateTime(fechaItem.Valor);
                        dat.Descripcion = est.Descripcion;

                        datos.Add(dat);
                    }
                }

                // Structures with template 13 also report each provisioned expense's payment date
                // under the structure's description.
                if (est.IdPlantilla == 13)
                {
                    //Mobiliario, Activo Fijo
                    var gastos = GastosProvisionadosBll.ObtenerGastoProvisionados(est.IdEstructuraContrib);
                    foreach (var gasto in gastos)
                    {
                        var dat = new TransversalGenDto();
                        // An expense without a payment date is still added, with Fecha left at the
                        // value a new TransversalGenDto starts with. The same holds for the
                        // donation details, dividends and withdrawals below.
                        if (gasto.FechaPago.HasValue)
                            dat.Fecha = gasto.FechaPago.Value;
                        dat.Descripcion = est.Descripcion;

                        datos.Add(dat);
                    }
                }
            }

            //validar percepciones
            var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            // Perceptions are read for VarGlobal.IdContribuyente and all share the label
            // "Percepciones", so any number of conflicting perceptions yield a single entry in the
            // result.
            foreach (PercepcionDto per in percepciones)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = per.Fecha;
                dat.Descripcion = "Percepciones";

                datos.Add(dat);
            }
            
            // Donations are listed first, then their details are fetched one donation at a time;
            // each detail is reported under its parent donation's description.
            var donaciones = DonacionBll.ObtenerDonacionesFull(false);
            foreach (DonacionesDto don in donaciones)
            {
                var detDonacion = DonacionBll.ObtenerDonacionDetalleFull(don.Id);
                foreach (DonacionDetalleDto det in detDonacion)
                {
                    var dat = new TransversalGenDto();
                    if (det.Fecha.HasValue)
                        dat.Fecha = det.Fecha.Value;
                    dat.Descripcion = don.Descripcion;

                    datos.Add(dat);
                }
            }          
        
            // Dividend distributions are read for the global taxpayer id and reported as
            // "Dividendo".
            var distRetiro = DistribucionDividendoBll.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente);
            foreach (DividendoGeneralDto don in distRetiro)
            {
                var dat = new TransversalGenDto();
                if (don.Fecha.HasValue)
                    dat.Fecha = don.Fecha.Value;
                dat.Descripcion = "Dividendo";

                datos.Add(dat);
            }

            // Withdrawals are read with no taxpayer argument and reported as "Retiro".
            var divRetiros = DistribucionRetiroBll.ObtenerDistribucionRetiro();
            foreach (DistribucionRetiroDto don in divRetiros)
            {
                var dat = new TransversalGenDto();
                if (don.Fecha.HasValue)
                    dat.Fecha = don.Fecha.Value;
                dat.Descripcion = "Retiro";

                datos.Add(dat);
            }

            // Both RenfeBll queries are called with a null int? argument, and their FechaRenta
            // values are reported under fixed labels.
            int? int32 = null;
            var marcAsesServ = RenfeBll.ObtenerMarcaAsesoriaServ(int32);
            foreach (FExMarcaAsesoriaServDto marAses in marcAsesServ)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = marAses.FechaRenta;
                dat.Descripcion = "Marcas, Asesorias, Servicios, etc.";
                datos.Add(dat);
            }

            int? int32a = null;
            // These entries share their label with the corporate records that follow, so conflicts
            // from both sources collapse into one description.
            var divRetUtilidades = RenfeBll.ObtenerDivRetUtilidades(int32a);
            foreach (FExDivRetUtilidadesDto divRetUtil in divRetUtilidades)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = divRetUtil.FechaRenta;
                dat.Descripcion = "Dividendos y retiros de utilidades";
                datos.Add(dat);
            }

            var compSocDividStockAll = CompSocietBll.ObtenerCompSocietAll(VarGlobal.IdContribuyente);
            // Corporate records dated exactly on this parsed date are skipped in the start-date
            // check only; the end-date check adds every corporate record.
            var fechaRta = Convert.ToDateTime("01-01-2019");
            foreach (CompSocietDto compSocDividStock in compSocDividStockAll)
            {
                    if (DateTime.Compare(compSocDividStock.Fecha,fechaRta) != 0)
                
                {
                    var dat = new TransversalGenDto();
                    dat.Fecha = compSocDividStock.Fecha;
                    dat.Descripcion = "Dividendos y retiros de utilidades";
                    datos.Add(dat);
                }
            }

            // Only strictly earlier dates survive, and Distinct then leaves one copy of each
            // repeated description.
            datos = datos.Where(p => DateTime.Compare(p.Fecha, fechaInicio) < 0 ).ToList();
            var listReturn = datos.Select(p => p.Descripcion);
            listReturn = listReturn.Distinct();
            
            list = listReturn.ToList();
            return list;
        }

        /// <summary>
        /// Works like RestriccionFechaInicioAct with two differences: it keeps records dated
        /// strictly after fechaTerm, and it skips no corporate record date. For example, with
        /// fechaTerm 2020-12-31, a withdrawal on 2021-01-10 yields "Retiro" and one on 2020-12-31
        /// does not.
        /// </summary>
        public static List<string> RestriccionFechaTermAct(DateTime fechaTerm, int tipoRegimen)
        {
            var datos = new List<TransversalGenDto>();
            var list = new List<string>();
            var donFull = DonacionBll.ObtenerDonacionesFull(true);

            var estructuras = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(tipoRegimen);

            //Buscar solo las estructuras activas
            estructuras = estructuras.Where(p => p.MontoTotalAcum.GetValueOrDefault() != 0).ToList();

            //Validar item fecha
            foreach (var est in estructuras)
            {
                var itemsValor = ItemBll.ObtenerItemsValor(est.IdEstructuraContrib);
                if (!itemsValor.Any()) //Si no tiene nada, entonces no hay nada que validar
                    continue;

                var listItems = itemsValor
                    .GroupBy(p => p.Fila)
                    .Select(group => new { FilaKey = group.Key, Count = group.Count(), Items = group.ToList() });

                foreach (var rowItemGroup in listItems)
                {

                    // As in the start-date check, a row holding the date item twice makes
                    // SingleOrDefault throw.
                    var fechaItem = rowItemGroup.Items.Where(p => p.IdItem == 1).SingleOrDefault();

                    if (fechaItem != null)
                    {
                        var dat = new TransversalGenDto();
                        dat.Fecha = Convert.ToDateTime(fechaItem.Valor);
                        dat.Descripcion = est.Descripcion;

                        datos.Add(dat);
                    }
                }

                if (est.IdPlantilla == 13)
                {
                    //Mobiliario, Activo Fijo
                    var gastos = GastosProvisionadosBll.ObtenerGastoProvisionados(est.IdEstructuraContrib);
                    foreach (var gasto in gastos)
                    {
                        var dat = new TransversalGenDto();
                        if (gasto.FechaPago.HasValue)
                            dat.Fecha = gasto.FechaPago.Value;
                        dat.Descripcion = est.Descripcion;

                        datos.Add(dat);
                    }
                }
            }

            //validar percepciones
            var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null);
            foreach (PercepcionDto per in percepciones)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = per.Fecha;
                dat.Descripcion = "Percepciones";

                datos.Add(dat);
            }

            var donaciones = DonacionBll.ObtenerDonacionesFull(false);
            foreach (DonacionesDto don in donaciones)
            {
                var detDonacion = DonacionBll.ObtenerDonacionDetalleFull(don.Id);
                foreach (DonacionDetalleDto det in detDonacion)
                {
                    var dat = new TransversalGenDto();
                    if (det.Fecha.HasValue)
                        dat.Fecha = det.Fecha.Value;
                    dat.Descripcion = don.Descripcion;

                    datos.Add(dat);
                }
            }
            var distRetiro = DistribucionDividendoBll.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente);
            foreach (DividendoGeneralDto don in distRetiro)
            {
                var dat = new TransversalGenDto();
                if (don.Fecha.HasValue)
                    dat.Fecha = don.Fecha.Value;
                dat.Descripcion = "Dividendo";

                datos.Add(dat);
            }

            var divRetiros = DistribucionRetiroBll.ObtenerDistribucionRetiro();
            foreach (DistribucionRetiroDto don in divRetiros)
            {
                var dat = new TransversalGenDto();
                if (don.Fecha.HasValue)
                    dat.Fecha = don.Fecha.Value;
                dat.Descripcion = "Retiro";

                datos.Add(dat);
            }
            int? int32 = null;

            var marcAsesServ = RenfeBll.ObtenerMarcaAsesoriaServ(int32);
            foreach (FExMarcaAsesoriaServDto marAses in marcAsesServ)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = marAses.FechaRenta;
                dat.Descripcion = "Marcas, Asesorias, Servicios, etc.";
                datos.Add(dat);
            }

            int? int32a = null;
            var divRetUtilidades = RenfeBll.ObtenerDivRetUtilidades(int32a);
            foreach (FExDivRetUtilidadesDto divRetUtil in divRetUtilidades)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = divRetUtil.FechaRenta;
                dat.Descripcion = "Dividendos y retiros de utilidades";
                datos.Add(dat);
            }

            // Unlike the start-date check, every corporate record is added whatever its date.
            var compSocDividStockAll = CompSocietBll.ObtenerCompSocietAll(VarGlobal.IdContribuyente);
            foreach (CompSocietDto compSocDividStock in compSocDividStockAll)
            {
                var dat = new TransversalGenDto();
                dat.Fecha = compSocDividStock.Fecha;
                dat.Descripcion = "Dividendos y retiros de utilidades";
                datos.Add(dat);
            }

            // Dates equal to fechaTerm are not reported; only strictly later ones are.
            datos = datos.Where(p => DateTime.Compare(p.Fecha, fechaTerm) > 0).ToList();
            var listReturn = datos.Select(p => p.Descripcion);
            listReturn = listReturn.Distinct();

            list = listReturn.ToList();
            return list;
        }
    }
}
