/*
 * Builds the 1948 sworn-statement rows for one commercial year from two sources: shareholder
 * dividends dated in that year with a positive updated amount, and asset-execution entries dated
 * in that year. Each source row becomes a Ddjj1948Dto whose credit and income columns combine
 * plain amounts with "Anio" and "NoImp" amounts divided by the month's IPC factor, or by 1 under
 * the "14 D3" regime. Dividends also get their shareholder and share count from the contributor's
 * most recent corporate composition. Both kinds of row go into one temporary list, which is then
 * inner-joined with the person list to add RUT, check digit and name. Any exception goes through
 * the "DAL" policy and is rethrown as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Método que retorna una lista de DDJJ 1948 provenientes desde los dividendos de accionistas y la ejecución de bienes
        /// </summary>
        /// <param name="AnnioComercial">parámetro int con el año de la consulta</param>
        /// <param name="idContrib">parámetro int con el id del contribuyente</param>
        /// <param name="tiporeg">parámetro string con el tipo de régimen</param>
        /// <returns></returns>
        public static List<Ddjj1948Dto> Traspaso1948DividendoAccionistaAnexoRegB(int AnnioComercial, int idContrib, string tiporeg)
        {
            // All work, including the person load, the factor lookups and the final join, is
            // inside this try, so a failure at any step ends in the catch below and no list is
            // returned.
            try
            {
                // Holds the joined result; it stays empty if neither source yields a row or no row
                // matches a person.
                var lstD1948 = new List<Ddjj1948Dto>();
                // Collects the dividend rows first and then the execution rows, in that order,
                // before the join adds identity data.
                var lstD1948Tmp = new List<Ddjj1948Dto>();
                // The person list is loaded once, before the unit of work, and is used only by the
                // join at the end of the method.
                var lstPersona = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                // Factor is shared by both loops and is set again for every row, so no row uses a
                // value left over from an earlier one.
                decimal Factor = 0;
                int IdPersona = 0;
                // Flag for the shareholder lookup: 0 means no shareholder in the composition has
                // matched the current dividend yet, and 1 means one has.
                int o_iRetornoSocio = 0;

                // The unit of work is disposed when this block ends, and the join runs inside it,
                // so all lazy navigation reads finish before disposal.
                using (var ent = new UnitOfWork())
                {
                    //obtiene los dividendos con monto actualizado mayor a cero.
                    IEnumerable<ShrT_DividendoAccionista> lstDividendos = null;
                    IEnumerable<ShrT_EjecucionBienes> lstEjecBienes = null; // Ejecución Bienes.
                    Ddjj1941Dto dataSociedad = new Ddjj1941Dto();
                    // Only dividends of AnnioComercial with an updated amount above zero are read.
                    // Execution entries further down are read without any amount filter.
                    lstDividendos = ent.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoAct > 0 && p.ShrT_DividendoGeneral.Dvg_Fecha.Year == AnnioComercial);
                    // Dividends are filtered only by year and positive amount; idContrib is used
                    // only to choose the composition below.
                    if (lstDividendos.Any())
                    {
                        // Takes the contributor's composition with the latest Cso_Fecha. Its
                        // shareholder list is the source of each dividend's person and share
                        // count.
                        var objdata = ent.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib).OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();

                        // Each dividend yields exactly one DTO, and every dividend reaches the
                        // list even when no shareholder matches, through the fallback after the
                        // lookup.
                        foreach (ShrT_DividendoAccionista dividendo in lstDividendos)
                        {
                            // The flag is reset for each dividend so that a match from the
                            // previous dividend does not skip this lookup.
                            o_iRetornoSocio = 0;
                            var dto1948 = new Ddjj1948Dto();
                            //Se recupera el mes el cual se obtendrá el factor y se aplicará el método SingleOrDefault para obtener 
                            //los registros en el rango de fechas definido.
                            var mes = dividendo.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // SingleOrDefault throws if the lookup returns more than one factor
                            // for this type, year and month, so the factor data must hold at most
                            // one row per month.
                            FactorDto factor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            // Example: a dividend dated in March takes March's factor, say 1.025,
                            // and every "Anio" and "NoImp" amount of this row is divided by it.
                            Factor = factor.Valor;

                                //Para el régimen 14 D3 el factor corresponde a 1.
                                if (tiporeg.ToUpper().In("14 D3"))
                                {
                                    // With a factor of 1, the divisions below leave the "Anio" and
                                    // "NoImp" sums unchanged except for rounding to whole units.
                                    Factor = 1;
                                }

                            // The dividend's date, number and shareholder link come from the
                            // general dividend and are copied before the shareholder lookup fills
                            // in person and shares.
                            dto1948.FechaRetiro = dividendo.ShrT_DividendoGeneral.Dvg_Fecha;
                            dto1948.NumDividendo = dividendo.ShrT_DividendoGeneral.Dvg_Numero;
                            dto1948.SacId = dividendo.Sac_Id;
                            
                            // Only the first successful match is used. Once the flag is 1, the
                            // remaining iterations do nothing.
                            foreach (ShrT_SocioAccionista item in objdata.ShrT_SocioAccionista)
                            {
                                if(o_iRetornoSocio == 0)
                                    {
                                        // A direct match on shareholder id takes that
                                        // shareholder's person and share count.
                                        if(item.Sac_Id == dividendo.Sac_Id)
                                        {
                                            dto1948.IdPersona = item.Per_Id;
                                            dto1948.CantAcciones = item.Sac_CantAcciones;
                                            o_iRetornoSocio = 1;
                                        }
                                        else
                                        {
                                            // When the current shareholder's id differs, the whole
                                            // composition is searched by the dividend
                                            // shareholder's person id instead. This search runs on
                                            // the first shareholder whose id differs, so a person
                                            // match there wins over a direct id match that appears
                                            // later in the list.
                                            IdPersona = dividendo.ShrT_SocioAccionista.Per_Id;
                                            // This inner loop has no break, so if one person holds
                                            // several entries, the last matching entry supplies
                                            // the share count. Example: entries (per 10, 100
                                            // shares) then (per 10, 40 shares) give 40.
                                            foreach (ShrT_SocioAccionista item1 in objdata.ShrT_SocioAccionista)
                                            {
                                                if(IdPersona == item1.Per_Id )
                                                {
                                                    dto1948.IdPersona = IdPersona;
                                                    dto1948.CantAcciones = item1.Sac_CantAcciones;
                                                    o_iRetornoSocio = 1;
                                                }
                                            }
                                        }
                                    }
                                
                                
                            }
                            // Fallback when no shareholder matched by id or by person: the person
                            // comes from the dividend's own shareholder link, and the share count
                            // is 0.
                            if(o_iRetornoSocio == 0)
                                {
                                    dto1948.IdPersona = dividendo.ShrT_SocioAccionista.Per_Id;
                                    dto1948.CantAcciones = 0;
                                }
                                // Monto is the historical amount and is copied without dividing by
                                // the factor.
                                dto1948.Monto = dividendo.Dva_MontoHist;
                            // Pattern for the credit columns: the Rai and Ddan amounts are added
                            // as they are, and the sum of the three "Anio"/"NoImp" amounts is
                            // divided by Factor and rounded to a whole number. Example: Rai 200,
                            // Ddan 0, RaiAnio 1000, DdanAnio 500, NoImp 0, factor 1.025 gives 200
                            // + round(1500 / 1.025) = 200 + round(1463.41) = 1663. Math.Round on a
                            // decimal rounds exact halves to the even number.
                            dto1948.ConCredito01 = Convert.ToInt64(dividendo.Dva_ConCredito01Rai) +  Convert.ToInt64(dividendo.Dva_ConCredito01Ddan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_ConCredito01RaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCredito01DdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCredito01NoImp ?? 0))/Factor ,0);
                            dto1948.ConCredito31 = Convert.ToInt64(dividendo.Dva_ConCredito31Rai) + Convert.ToInt64(dividendo.Dva_ConCredito31Ddan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_ConCredito31RaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCredito31DdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCredito31NoImp ?? 0))/Factor ,0);
                            dto1948.ConCreditoIdpcVoluntario = Convert.ToInt64(dividendo.Dva_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(dividendo.Dva_ConCreditoIDPCVoluntarioDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_ConCreditoIDPCVoluntarioRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCreditoIDPCVoluntarioDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_ConCreditoIDPCVoluntarioNoImp ?? 0))/Factor,0);
                            dto1948.SinCredito = Convert.ToInt64(dividendo.Dva_SinCreditoRai) + Convert.ToInt64(dividendo.Dva_SinCreditoDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_SinCreditoNoRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_SinCreditoDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_SinCreditoNoImp ?? 0))/Factor ,0);
                            // Single-amount pattern: the base value, with null read as 0, plus the
                            // matching "Anio" value divided by Factor and rounded. Example: 300 +
                            // round(410 / 1.025) = 300 + 400 = 700.
                            dto1948.RentasRAP = (dividendo.Dva_RentasRAP ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasRAPAnio ?? 0) / Factor, 0);
                            dto1948.Renex14tera = (dividendo.Dva_OtrasRentas ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_OtrasRentasAnio ?? 0) / Factor, 0);
                            
                            dto1948.RentasExcesoDistrD = (dividendo.Dva_RentasExcesoDistrD ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasExcesoDistrDAnio ?? 0) / Factor, 0);
                            dto1948.RentasIsfut = (dividendo.Dva_RentasIsFut ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasIsFutAnio ?? 0) / Factor, 0);
                            dto1948.Rentas1983ISFUT = (dividendo.Dva_RentasG31121983 ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasG31121983Anio ?? 0) / Factor, 0);
                            dto1948.RenCapPopu = (dividendo.Dva_RentasCapPopu ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasCapPopuAnio ?? 0) / Factor, 0);
                            dto1948.RentasExentas = (dividendo.Dva_RentasExentas ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_RentasExentasAnio ?? 0) / Factor, 0);
                            dto1948.Inr = (dividendo.Dva_INR ?? 0) + (Int64)Math.Round(Convert.ToDecimal(dividendo.Dva_INRAnio ?? 0) / Factor, 0);
                            // The two "2020" columns have no unadjusted part. They are only the
                            // three "Anio"/"NoImp" amounts divided by Factor and rounded.
                            dto1948.NoSujResSinDerechoDevol2020 = (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_AcumNoRes2020SinDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_AcumNoRes2020SinDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_AcumNoRes2020SinDevNoImp ?? 0))/Factor ,0);
                            dto1948.NoSujResConDerechoDevol2020 = (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_AcumNoRes2020ConDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_AcumNoRes2020ConDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_AcumNoRes2020ConDevNoImp ?? 0))/Factor ,0);

                            // The accumulated 01 and 31 columns and the 21 LIR credit below follow
                            // the same pattern as the credit columns above: plain Rai and Ddan,
                            // plus the adjusted "Anio"/"NoImp" sum.
                            dto1948.AcumNoRestSinDev01 = Convert.ToInt64(dividendo.Dva_Acum01NoRestSinDevRai) + Convert.ToInt64(dividendo.Dva_Acum01NoRestSinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum01NoRestSinDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01NoRestSinDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01NoRestSinDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumNoRestConDev01 = Convert.ToInt64(dividendo.Dva_Acum01NoRestConDevRai) + Convert.ToInt64(dividendo.Dva_Acum01NoRestConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum01NoRestConDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01NoRestConDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01NoRestConDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumRestSinDev01 = Convert.ToInt64(dividendo.Dva_Acum01RestSinDevRai) + Convert.ToInt64(dividendo.Dva_Acum01RestSinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum01RestSinDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01RestSinDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01RestSinDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumRestConDev01 = Convert.ToInt64(dividendo.Dva_Acum01RestConDevRai) + Convert.ToInt64(dividendo.Dva_Acum01RestConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum01RestConDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01RestConDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01RestConDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum01CreditoIpe = Convert.ToInt64(dividendo.Dva_Acum01CreditoIPERai) + Convert.ToInt64(dividendo.Dva_Acum01CreditoIPEDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum01CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum01CreditoIPENoImp ?? 0))/Factor ,0);
                            dto1948.Acum31ConDev = Convert.ToInt64(dividendo.Dva_Acum31ConDevNoRai) + Convert.ToInt64(dividendo.Dva_Acum31ConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum31ConDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31ConDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31ConDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum31SinDev = Convert.ToInt64(dividendo.Dva_Acum31SinDevNoRai) + Convert.ToInt64(dividendo.Dva_Acum31SinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum31SinDevRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31SinDevDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31SinDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum31CreditoIpe = Convert.ToInt64(dividendo.Dva_Acum31CreditoIPERai) + Convert.ToInt64(dividendo.Dva_Acum31CreditoIPEDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_Acum31CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_Acum31CreditoIPENoImp ?? 0))/Factor ,0);
                            dto1948.CredImpTasaEx21Lir = Convert.ToInt64(dividendo.Dva_CreditoImpTasaEx21LirRai) + Convert.ToInt64(dividendo.Dva_CreditoImpTasaEx21LirDdan) + (Int64)Math.Round((Convert.ToDecimal(dividendo.Dva_CreditoImpTasaEx21LirRaiAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_CreditoImpTasaEx21LirDdanAnio ?? 0) + Convert.ToDecimal(dividendo.Dva_CreditoImpTasaEx21LirNoImp ?? 0))/Factor ,0);
                            // The whole amount is divided by Factor. Convert.ToInt64 on the
                            // decimal quotient rounds to the nearest whole number, with exact
                            // halves going to the even number.
                            dto1948.DevCapitalArt17 = Convert.ToInt64((dividendo.Dva_DevCapitalArt17 ?? 0)/Factor);
                            
                            // An owner type that is null or empty is stored as "2". Any other
                            // value is copied unchanged.
                            string tipPro = (dividendo.ShrT_SocioAccionista.Sac_TipoPropietario ?? "");
                            if (tipPro == "")
                            {
                                    dto1948.TipoPropietario = "2";
                            }
                            else
                            {
                                dto1948.TipoPropietario = (dividendo.ShrT_SocioAccionista.Sac_TipoPropietario ?? "");
                            }
                            // Every dividend row is added here with only its person id. Rut, Dv
                            // and Nombre are filled in only by the join.
                            lstD1948Tmp.Add(dto1948);
                        }
                    }
                    // This reset has no effect on results, since every execution row sets Factor
                    // again before using it.
                    Factor = 0;
                    // Execution entries are filtered only by year. They have no contributor or
                    // amount filter.
                    lstEjecBienes = ent.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Fecha.Year == AnnioComercial);
                    if(lstEjecBienes.Any())
                    {
                        foreach (ShrT_EjecucionBienes item in lstEjecBienes)
                        {
                            // Execution rows never set NumDividendo or CantAcciones, so those
                            // fields keep the DTO's defaults.
                            var dto1948 = new Ddjj1948Dto();
                            //Se recupera el mes el cual se obtendrá el factor y se aplicará el método SingleOrDefault para obtener 
                            //los registros en el rango de fechas definido.
                            var mes = item.Ejb_Fecha.Month;
                            // The factor comes from the month of the execution date. As with
                            // dividends, the "14 D3" regime uses a factor of 1 instead of the
                            // monthly factor.
                            FactorDto factor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mes).SingleOrDefault();
                            Factor = factor.Valor;
                            if (tiporeg.ToUpper().In("14 D3"))
                            {
                                Factor = 1;
                            }

                            // The execution date stands in for the withdrawal date, so these rows
                            // share the dividend rows' date column.
                            dto1948.FechaRetiro = item.Ejb_Fecha;
                            dto1948.SacId = item.Sac_Id;
                            // The person comes straight from the entry's linked shareholder. There
                            // is no composition lookup like the one for dividends.
                            dto1948.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // Monto is the execution amount, copied without dividing by the
                            // factor.
                            dto1948.Monto = item.Ejb_Monto;
                               // The credit and accumulated columns use the same sums, divisions
                               // and rounding as the dividend rows, so both sources give
                               // comparable values in one list.
                               dto1948.ConCredito01 = Convert.ToInt64(item.Ejb_ConCredito01Rai) + Convert.ToInt64(item.Ejb_ConCredito01Ddan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_ConCredito01RaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCredito01DdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCredito01NoImp ?? 0))/Factor ,0);
                            dto1948.ConCredito31 = Convert.ToInt64(item.Ejb_ConCredito31Rai) + Convert.ToInt64(item.Ejb_ConCredito31Ddan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_ConCredito31RaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCredito31DdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCredito31NoImp ?? 0))/Factor ,0);
                            dto1948.ConCreditoIdpcVoluntario = Convert.ToInt64(item.Ejb_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(item.Ejb_ConCreditoIDPCVoluntarioDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_ConCreditoIDPCVoluntarioNoImp ?? 0))/Factor,0);
                            dto1948.SinCredito = Convert.ToInt64(item.Ejb_SinCreditoRai) + Convert.ToInt64(item.Ejb_SinCreditoDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_SinCreditoNoRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_SinCreditoDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_SinCreditoNoImp ?? 0))/Factor ,0);
                            dto1948.RentasRAP = (item.Ejb_RentasRAP ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasRAPAnio ?? 0) / Factor, 0);
                            dto1948.Renex14tera = (item.Ejb_OtrasRentas ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_OtrasRentasAnio ?? 0) / Factor, 0);
                            dto1948.RentasExcesoDistrD = (item.Ejb_RentasExcesoDistrD ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasExcesoDistrDAnio ?? 0) / Factor, 0);
                            dto1948.RentasIsfut = (item.Ejb_RentasIsFut ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasIsFutAnio ?? 0) / Factor, 0);
                            dto1948.Rentas1983ISFUT = (item.Ejb_RentasG31121983 ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasG31121983Anio ?? 0) / Factor, 0);
                            dto1948.RenCapPopu = (item.Ejb_RentasCapPopu ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasCapPopuAnio ?? 0) / Factor, 0);
                            dto1948.RentasExentas = (item.Ejb_RentasExentas ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_RentasExentasAnio ?? 0) / Factor, 0);
                            dto1948.Inr = (item.Ejb_INR ?? 0) + (Int64)Math.Round(Convert.ToDecimal(item.Ejb_INRAnio ?? 0) / Factor, 0);
                            dto1948.NoSujResSinDerechoDevol2020 =  (Int64)Math.Round((Convert.ToDecimal(item.Ejb_AcumNoRes2020SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_AcumNoRes2020SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_AcumNoRes2020SinDevNoImp ?? 0))/Factor ,0);
                            dto1948.NoSujResConDerechoDevol2020 =  (Int64)Math.Round((Convert.ToDecimal(item.Ejb_AcumNoRes2020ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_AcumNoRes2020ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_AcumNoRes2020ConDevNoImp ?? 0))/Factor ,0);

                            dto1948.AcumNoRestSinDev01 = Convert.ToInt64(item.Ejb_Acum01NoRestSinDevRai) + Convert.ToInt64(item.Ejb_Acum01NoRestSinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01NoRestSinDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumNoRestConDev01 = Convert.ToInt64(item.Ejb_Acum01NoRestConDevRai) + Convert.ToInt64(item.Ejb_Acum01NoRestConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum01NoRestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01NoRestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01NoRestConDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumRestSinDev01 = Convert.ToInt64(item.Ejb_Acum01RestSinDevRai) + Convert.ToInt64(item.Ejb_Acum01RestSinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum01RestSinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01RestSinDevNoImp ?? 0))/Factor ,0);
                            dto1948.AcumRestConDev01 = Convert.ToInt64(item.Ejb_Acum01RestConDevRai) + Convert.ToInt64(item.Ejb_Acum01RestConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum01RestConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01RestConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01RestConDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum01CreditoIpe = Convert.ToInt64(item.Ejb_Acum01CreditoIPERai) + Convert.ToInt64(item.Ejb_Acum01CreditoIPEDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum01CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum01CreditoIPENoImp ?? 0))/Factor ,0);
                            dto1948.Acum31ConDev = Convert.ToInt64(item.Ejb_Acum31ConDevNoRai) + Convert.ToInt64(item.Ejb_Acum31ConDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum31ConDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31ConDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31ConDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum31SinDev = Convert.ToInt64(item.Ejb_Acum31SinDevNoRai) + Convert.ToInt64(item.Ejb_Acum31SinDevDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum31SinDevRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31SinDevDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31SinDevNoImp ?? 0))/Factor ,0);
                            dto1948.Acum31CreditoIpe = Convert.ToInt64(item.Ejb_Acum31CreditoIPERai) + Convert.ToInt64(item.Ejb_Acum31CreditoIPEDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_Acum31CreditoIPERaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPEDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_Acum31CreditoIPENoImp ?? 0))/Factor ,0);
                            dto1948.CredImpTasaEx21Lir = Convert.ToInt64(item.Ejb_CreditoImpTasaEx21LirRai) + Convert.ToInt64(item.Ejb_CreditoImpTasaEx21LirDdan) + (Int64)Math.Round((Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirRaiAnio ?? 0) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirDdanAnio ?? 0) + Convert.ToDecimal(item.Ejb_CreditoImpTasaEx21LirNoImp ?? 0))/Factor ,0);
                            // As with dividends, the whole amount is divided by Factor and
                            // converted with rounding to the nearest whole number.
                            dto1948.DevCapitalArt17 = Convert.ToInt64((item.Ejb_DevCapitalArt17 ?? 0)/Factor);

                            // An empty or null owner type is stored as "2". Any other value is
                            // copied.
                            if ((item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "") == "")
                            {
                                dto1948.TipoPropietario = "2";
                            }
                            else
                            {
                                dto1948.TipoPropietario = (item.ShrT_SocioAccionista.Sac_TipoPropietario ?? "");
                            }
                            // Execution rows are added after all dividend rows, so dividend rows
                            // come first in the list.
                            lstD1948Tmp.Add(dto1948);
                        }
                    }
                    // This is an inner join on IdPersona = Id. A row whose person is not in
                    // lstPersona is dropped, and a person id that appears twice in lstPersona
                    // produces two output rows. Identity fields come from the person, and all
                    // amounts come from the built row. The SujRes 2016/2017 fields are never set
                    // in this method, so they carry whatever the DTO's default is.
                    lstD1948 = lstD1948Tmp.Join(
                        lstPersona, com => com.IdPersona,
                        per => per.Id,
                        (com, per) => new Ddjj1948Dto
                        {
                            FechaRetiro = com.FechaRetiro,
                            IdPersona = com.IdPersona,
                            SacId = com.SacId,
                            Monto = com.Monto,
                            Rut = per.Rut,
                            Dv = per.RutDv,
                            Nombre = per.NombreBusqueda,
                            ConCredito01 = com.ConCredito01,
                            ConCredito31 = com.ConCredito31,
                            ConCreditoIdpcVoluntario = com.ConCreditoIdpcVoluntario,
                            SinCredito = com.SinCredito,
                            RentasExentas = com.RentasExentas,
                            Inr = com.Inr,
                            RentasRAP = com.RentasRAP,
                            RentasIsfut = com.RentasIsfut,
                            AcumNoRestSinDev01 = com.AcumNoRestSinDev01,
                            AcumNoRestConDev01 = com.AcumNoRestConDev01,
                            AcumRestSinDev01 = com.AcumRestSinDev01,
                            AcumRestConDev01 = com.AcumRestConDev01,
                            Acum01CreditoIpe = com.Acum01CreditoIpe,
                            Acum31ConDev = com.Acum31ConDev,
                            Acum31SinDev = com.Acum31SinDev,
                            Acum31CreditoIpe = com.Acum31CreditoIpe,
                            CredImpTasaEx21Lir = com.CredImpTasaEx21Lir,
                            DevCapitalArt17 = com.DevCapitalArt17,
                            CantAcciones = com.CantAcciones,
                            NumDividendo = com.NumDividendo,
                            TipoPropietario = com.TipoPropietario,
                            Renex14tera = com.Renex14tera,
                            RentasExcesoDistrD = com.RentasExcesoDistrD,
                            Rentas1983ISFUT = com.Rentas1983ISFUT,
                            RenCapPopu = com.RenCapPopu,

                            NoSujResSinDerechoDevol2020 = com.NoSujResSinDerechoDevol2020,
                            NoSujResConDerechoDevol2020 = com.NoSujResConDerechoDevol2020,
                            SujResSinDerechoDevol2017 = com.SujResSinDerechoDevol2017,
                            SujResConDerechoDevol2017 = com.SujResConDerechoDevol2017,
                            SujResSinDerechoDevol2016 = com.SujResSinDerechoDevol2016,
                            SujResConDerechoDevol2016 = com.SujResConDerechoDevol2016,
                           
                        }).ToList();
                }
                // If no dividend or execution entry matches the year, this is an empty list, not
                // null.
                return lstD1948;
            }
            catch (Exception ex)
            {
                // The exception is first passed to the "DAL" policy. It is then always rethrown
                // wrapped in SelnoRixException, keeping the original as the inner exception, so
                // callers never receive a partial list.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
