/*
 * Builds the figures for a company's end-of-activity worksheet. ObtenerTerGirB, or
 * ObtenerTerGirB_anioAnterior for the prior year, gathers contributor settings, tax capital, REX
 * and SAC book balances and the partner composition into a TermGiroBDto. ObtenerRtaAtribB takes
 * that DTO, splits the REX and SAC balances among the partners by participation fraction, and
 * saves the rows. ObtenerRtaAtribResumenB then totals those rows into a tax summary, so the three
 * are meant to run in that order. Tipo, TipoPer and TipoPerInt translate person-type codes and
 * labels, and ObtenerTerGir14D8 fills a separate closing DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class TerminoGiroBll
    {
        /// <summary>
        /// An inactive closure flag or a null list yields an empty summary. Otherwise
        /// SumaAtributiva adds the participation fractions only of rows whose Tipo is 1, 3, 5 or 7,
        /// and every summary amount is scaled by that one factor. Example: fractions 0.3 (Tipo 1)
        /// and 0.2 (Tipo 6) give 0.3.
        /// </summary>
        public static RentasAtribuidasTerGiroResumenDto ObtenerRtaAtribResumenB(TermGiroBDto termGiroBDto, List<RentasAtribuidasTerGiroDto> listaRentas, long CantAcumPendTrib)
        {
            if (!termGiroBDto.RealizaTerGiro || listaRentas == null)
                return new RentasAtribuidasTerGiroResumenDto();
            decimal SumaAtributiva = listaRentas.Where(x => x.Tipo.In(1,3,5,7)).Sum(x => x.PorcParticipacion); //Se agregó 5 y 7 para que pueda sumar los retiros
            // Adds eight SAC credit columns over all rows and scales the total by SumaAtributiva.
            // Example: a total of 1000 with factor 0.3 gives 300.
            long CalcDif = (long)Math.Round((decimal)(listaRentas.Sum(x => x.SacNsrSinDrDev) +
                                        listaRentas.Sum(x => x.SacNsrConDrDev) +
                                        listaRentas.Sum(x => x.SacRegBNoRes2020SinDev) +
                                        listaRentas.Sum(x => x.SacRegBNoRes2020ConDev) +
                                        listaRentas.Sum(x => x.SacCredTotalAnnioAct) +
                                        listaRentas.Sum(x => x.SacSinDrDev) +
                                        listaRentas.Sum(x => x.SacConDrDev) +
                                        listaRentas.Sum(x => x.SacCredTotalAnnioAnt))
                                        * SumaAtributiva, 0);
            // Only the two SAC restricted-balance columns go here, kept apart because they get the
            // 0.65 factor below.
            long CalcSeicCinco = (long)Math.Round((decimal)(listaRentas.Sum(x => x.SacSrSinDrDev) +
                                    listaRentas.Sum(x => x.SacSrConDrDev)) * SumaAtributiva, 0);
            // RentaAfectaImpuesto holds the factor as a percentage, so 0.3 becomes 30. Math.Round
            // with no mode rounds halves to even, so 2.5 becomes 2.
            var Resumen = new RentasAtribuidasTerGiroResumenDto
            {
                RentaAfectaImpuesto = SumaAtributiva * 100,
                CreditoCienImputable = CalcDif,
                RentaIncrementada = (long)Math.Round((decimal)CantAcumPendTrib * SumaAtributiva, 0),
                CreditoSeicCincoImputable = (long)Math.Round((CalcSeicCinco) * 0.65, 0)
            };
            // Takes 35% of the increased income. Example: CantAcumPendTrib 1000 with factor 0.3
            // gives 300, and 35% of that rounds to 105.
            Resumen.TreintaCincoImpuesto = (long)Math.Round(Resumen.RentaIncrementada * 0.35, 0);

            // Both credits are subtracted from the 35% tax. Example: 105 - 300 - 0 = -195, which
            // the clamp below turns into 0.
            var ImpuestoAPagar = Resumen.TreintaCincoImpuesto - Resumen.CreditoCienImputable - Resumen.CreditoSeicCincoImputable;

            Resumen.ImpAPagar = Math.Max(0, ImpuestoAPagar);

            return Resumen;
        }

        /// <summary>
        /// With no closure, no lookups run and nothing is saved. Otherwise the method makes one row
        /// per partner of the composition in termGiroBDto.IdCompSociet. Each row takes its share of
        /// the REX and SAC books, and the whole list is persisted before it is returned.
        /// </summary>
        public static List<RentasAtribuidasTerGiroDto> ObtenerRtaAtribB(TermGiroBDto termGiroBDto)
        {
            //Si no se realiza termino de giro se retorna una lista vacia
            if (!termGiroBDto.RealizaTerGiro)
                return new List<RentasAtribuidasTerGiroDto>();

            // IDs run from 1 in the order the partners are listed. Each ID is also the key used to
            // look up a saved detail row, so a change in that order pairs a partner with another
            // partner's saved data.
            int ID = 1;
            var codigoStut = "B_5.1.1.5";

            // Loaded once and scaled per partner into STUT.
            long valorStut = TerminoGiroDal.GetValorStut(codigoStut);

            // SingleOrDefault gives null when there is no row and throws when there is more than
            // one. Null skips the matching block in the loop.
            var _Rex = LibroDal.ObtenerLibroRex(codigoStut, false).SingleOrDefault();
            var _Sac = LibroDal.ObtenerLibroSAC(codigoStut, false).SingleOrDefault();
            var lstSocioAcc = CompSocietBll.ObtenerSocioAccionista(termGiroBDto.IdCompSociet, false);

            var lstRenOrig = new List<RentasAtribuidasTerGiroDto>();
            foreach (var item in lstSocioAcc)
            {
                var pID = ID++;
                var rentaAtrib = new RentasAtribuidasTerGiroDto();
                // When a detail row with this ID exists, its identity fields replace the partner's
                // own. Its stored Tipo is used as is instead of going through Tipo().
                var _RentaAtribuida = SqlZ.ExcQry("SELECT * FROM ShrT_TerminoGiroBDetalle WHERE Id = " + pID.ToString(), true).GetRow(0);
                if (_RentaAtribuida == null)
                {
                    // Tipo() maps the raw person type, and TipoPer() turns that mapped code into
                    // the label.
                    rentaAtrib = new RentasAtribuidasTerGiroDto()
                    {
                        ID = pID,
                        Rut = item.Rut,
                        RutDv = item.RutDv,
                        Nombre = item.NombrePersona,
                        Tipo = Tipo(item.TipoPersona),
                        TipoPersona = item.TipoPersona,
                        TipoTexto = TipoPer(Tipo(item.TipoPersona))
                    };
                }
                else
                {
                    rentaAtrib = new RentasAtribuidasTerGiroDto()
                    {
                        ID = pID,
                        Rut = _RentaAtribuida.GetInt("Rut"),
                        RutDv = _RentaAtribuida.GetStr("RutDv"),
                        Nombre = _RentaAtribuida.GetStr("Nombre"),
                        Tipo = _RentaAtribuida.GetInt("Tipo"),
                        TipoPersona = _RentaAtribuida.GetInt("TipoPersona"),
                        TipoTexto = TipoPer(_RentaAtribuida.GetInt("Tipo"))
                    };
                }

                // Rule 1 uses Porcentaje and rule 2 uses PorcentajeMontPag. A null becomes 0, and
                // dividing by 100 turns 25 into 0.25. With any other rule, PorcParticipacion keeps
                // the value from the row's initializer.
                if (item.ReglaAsignacion == 1)
                    rentaAtrib.PorcParticipacion = (item.Porcentaje ?? 0) / 100;

                if (item.ReglaAsignacion == 2)
                    rentaAtrib.PorcParticipacion = (item.PorcentajeMontPag ?? 0) / 100;

                // SubTotalRentAfec comes from the caller's DTO, and ObtenerTerGirB does not set
                // it. Example: 0.25 × 4000 gives 1000.
                rentaAtrib.RtaAtribuibles = (long)Math.Round((rentaAtrib.PorcParticipacion * Convert.ToDecimal(termGiroBDto.SubTotalRentAfec)), 0);
                rentaAtrib.STUT = (long)Math.Round((decimal)valorStut * rentaAtrib.PorcParticipacion, 0);
                if (_Rex != null)
                {
                    // Each REX column is multiplied by the fraction, rounded, and floored at 0, so
                    // a negative book balance gives the partner 0.
                    rentaAtrib.RexRtaRap = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexRentasRap ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexOtraRtaPer = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexOtrasRentas ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexRentasExcesoDistrD = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexRentasExcesoDistrD ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexRtaIsfut = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexRtaIsFut ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexBRentasG31121983 = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexBRentasG31121983 ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexRenCapPopu = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexRenCapPopu ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexRtaExcIcgRia = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexExentoGc ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.RexIngNoRta = (long)Math.Max(0, Math.Round((decimal)(_Rex.RexInr ?? 0) * rentaAtrib.PorcParticipacion, 0));
                }
                if (_Sac != null)
                {
                    // The same scale, round and floor-at-0 rule applies to the SAC columns. These
                    // per-partner values are what ObtenerRtaAtribResumenB later sums.
                    rentaAtrib.SacNsrSinDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum01NoRestSinDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacNsrConDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum01NoRestConDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacRegBNoRes2020SinDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacRegBNoRes2020SinDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacRegBNoRes2020ConDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacRegBNoRes2020ConDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacSrSinDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum01RestSinDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacSrConDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum01RestConDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacCredTotalAnnioAct = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacCredito01Ipe ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacSinDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum31SinDerechoDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacConDrDev = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacAcum31ConDerechoDev ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.SacCredTotalAnnioAnt = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacCredTotDisponible ?? 0) * rentaAtrib.PorcParticipacion, 0));
                    rentaAtrib.CreditoImpTasaEx21 = (long)Math.Max(0, Math.Round((decimal)(_Sac.SacCreditoArt21 ?? 0) * rentaAtrib.PorcParticipacion, 0));

                }
                lstRenOrig.Add(rentaAtrib);
            }
            // Saves the rows before returning them, so every call writes to storage even when the
            // caller only reads.
            TerminoGiroDal.Guardar(lstRenOrig);
            return lstRenOrig;
        }

        /// <summary>
        /// Maps raw person types to row types: 1 stays 1, 2 and 3 give 3, 8 gives 4, and 4–7 and
        /// 9–13 give 6. Anything else gives 0. The results are therefore only 0, 1, 3, 4 or 6.
        /// </summary>
        public static int Tipo(int tipo)
        {
            switch (tipo)
            {
                case 1:
                    return 1;
                case 2:
                case 3:
                    return 3;
                case 8:
                    return 4;
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    return 6;
                default:
                    return 0;

            }
        }
        /// <summary>
        /// Turns a row type from 1 to 7 into its label and returns an empty string for any other
        /// value. A 0 from Tipo() therefore shows a blank label.
        /// </summary>
        public static string TipoPer(int TipoPersona)
        {
            string tipo = "";
            switch (TipoPersona)
            {
                case 1:
                    tipo = "IGC";
                    break;
                case 2:
                    tipo = "IGC Reliquida";
                    break;
                case 3:
                    tipo = "IA";
                    break;
                case 4:
                    tipo = "14A";
                    break;
                case 5:
                    tipo = "14B";
                    break;
                case 6:
                    tipo = "14D3";
                    break;
                case 7:
                    tipo = "14D8";
                    break;
            }
            return tipo;
        }

        /// <summary>
        /// The reverse of TipoPer. The match is exact and case-sensitive, and an unknown label
        /// gives 0.
        /// </summary>
        public static int TipoPerInt(string TipoPersona)
        {
            int tipo = 0;
            switch (TipoPersona)
            {
                case "IGC":
                    tipo = 1;
                    break;
                case "IGC Reliquida":
                    tipo = 2;
                    break;
                case "IA":
                    tipo = 3;
                    break;
                case "14A":
                    tipo = 4;
                    break;
                case "14B":
                    tipo = 5;
                    break;
                case "14D3":
                    tipo = 6;
                    break;
                case "14D8":
                    tipo = 7;
                    break;
            }
            return tipo;
        }

        /// <summary>
        /// Builds the current-year DTO for the contributor in VarGlobal.IdContribuyente. Capital,
        /// excess withdrawals, REX and SAC balances and the composition ID are each read
        /// separately, and each has its own null fallback.
        /// </summary>
        public static TermGiroBDto ObtenerTerGirB()
        {
            TermGiroBDto resulTg = new TermGiroBDto();
            var contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
            var _varTG = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.EmpTermGiro, false);
            if (_varTG.Flag != null)
                resulTg.RealizaTerGiro = _varTG.Flag.Value;

            // Fecha is the last day of the month after MesTerminoActividad. Example: month 3 gives
            // April 1 minus one day, which is March 31. Month 12 gives 13, which is caught and set
            // to December 31. Month 0 gives January 1 minus one day, which lands in the previous
            // year.
            var mes = contribuyente.MesTerminoActividad + 1;
            if (mes > 12)
                resulTg.Fecha = new DateTime(2022, 12, 31);
            else
                resulTg.Fecha = new DateTime(2022, mes, 1).AddDays(-1);

            var _raiFinal = DeterRaiFinalDal.ObtenerRaiFinal(contribuyente.TipoRegimen, false, 0);

            // For regime "14 D3", the capital figures come from context variables clamped at 0.
            // CapAportReaj falls back to adjusted contributed capital plus SaldoFUR from the final
            // RAI only when its variable is missing. Other regimes take all three from the final
            // RAI.
            if (contribuyente.TipoRegimen.In("14 D3"))
            {
                var _CapProp = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CapitalPropTrib, false);
                if (_CapProp != null)
                {
                    var valor = _CapProp.ValorMonto ?? 0;
                    resulTg.CapitalPropTrib = Math.Max(valor, 0);
                }
                _CapProp = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CapPropTribNegativo, false);
                if (_CapProp != null)
                {
                    var valor = _CapProp.ValorMonto ?? 0;
                    resulTg.CapitalPropTribNegativo = Math.Max(valor, 0);
                }
                _CapProp = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CapAportReaj, false);
                if (_CapProp != null)
                {
                    var valor = _CapProp.ValorMonto ?? 0;
                    resulTg.CapAportReaj = Math.Max(valor, 0);
                }
                else
                    resulTg.CapAportReaj = (long)((_raiFinal.CapAportadoReajustado ?? 0) + (_raiFinal.SaldoFUR ?? 0));
            }
            else
            {
                resulTg.CapitalPropTrib = _raiFinal.CapPropioTribPositivo ?? 0;
                resulTg.CapitalPropTribNegativo = _raiFinal.CapPropioTribNegativo ?? 0;
                resulTg.CapAportReaj = (long)((_raiFinal.CapAportadoReajustado ?? 0) + (_raiFinal.SaldoFUR ?? 0));
            }



            var atribDest = CertificadosAnexoBll.ObtenerExcesoRetiros(VarGlobal.IdContribuyente, 2022, contribuyente.TipoRegimen, false);
            // Each certificate adds its updated amount minus its excess withdrawal. A null on
            // either side counts as 0.
            resulTg.RetExceso = atribDest.Sum(p => (p.MontoActualizado ?? 0) - (p.ExcesoRetiro ?? 0));


            var codigoStut = "B_5.1.1.5";
            var _Rex = LibroDal.ObtenerLibroRex(codigoStut, false).SingleOrDefault();
            if (_Rex != null)
            {
                // SaldoREX is the sum of the eight REX columns, floored at 0.
                resulTg.SaldoREX = Math.Max(0,
                                (_Rex.RexExentoGc ?? 0) +
                                (_Rex.RexInr ?? 0) +
                                (_Rex.RexOtrasRentas ?? 0) +
                                (_Rex.RexRentasRap ?? 0) +
                                (_Rex.RexRtaIsFut ?? 0) +
                                (_Rex.RexRentasExcesoDistrD ?? 0) +
                                (_Rex.RexBRentasG31121983 ?? 0) +
                                (_Rex.RexRenCapPopu ?? 0));

                resulTg.SaldoREXNegativo = 0;
                // Only regimes "14 A" and "14 G" carry a negative sum as a positive
                // SaldoREXNegativo. Example: a sum of -300 gives SaldoREX 0 and SaldoREXNegativo
                // 300. For other regimes, SaldoREXNegativo stays 0.
                if (contribuyente.TipoRegimen.In("14 A", "14 G"))
                {
                    var SumaTotal = (_Rex.RexExentoGc ?? 0) +
                                (_Rex.RexInr ?? 0) +
                                (_Rex.RexOtrasRentas ?? 0) +
                                (_Rex.RexRentasRap ?? 0) +
                                (_Rex.RexRtaIsFut ?? 0) +
                                (_Rex.RexRentasExcesoDistrD ?? 0) +
                                (_Rex.RexBRentasG31121983 ?? 0) +
                                (_Rex.RexRenCapPopu ?? 0);
                    if (SumaTotal < 0)
                        resulTg.SaldoREXNegativo = Math.Abs(SumaTotal);
                }
            }


            // Picks the partner composition in force on Fecha. Its ID is what ObtenerRtaAtribB
            // later uses to list the partners.
            var _Comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(VarGlobal.IdContribuyente, resulTg.Fecha, false);
            var lstSocioAcc = CompSocietBll.ObtenerSocioAccionista(_Comp.Id, false);

            resulTg.IdCompSociet = _Comp.Id;
            // The SAC credit fields start at 0, so a missing SAC row leaves them at zero.
            resulTg.CredIdpc17SinResSinDev = 0;
            resulTg.CredIdpc17SinResConDev = 0;
            resulTg.CredIdpc2020SinResSinDev = 0;
            resulTg.CredIdpc2020SinResConDev = 0;
            resulTg.CredIdpc17ConResSinDev = 0;
            resulTg.CredIdpc17ConResConDev = 0;
            resulTg.CtdContraIf17 = 0;
            resulTg.CredIdpc16ConDev = 0;
            resulTg.CredIdpc16SinDev = 0;
            resulTg.CtdContraIf16 = 0;

            var _Sac = LibroDal.ObtenerLibroSAC(codigoStut, false).SingleOrDefault();

            if (_Sac != null)
            {
                // Each SAC balance is floored at 0, using the same columns ObtenerRtaAtribB splits
                // per partner.
                resulTg.CredIdpc17SinResSinDev = Math.Max(0, _Sac.SacAcum01NoRestSinDev ?? 0000);
                resulTg.CredIdpc17SinResConDev = Math.Max(0, _Sac.SacAcum01NoRestConDev ?? 0000);
                resulTg.CredIdpc2020SinResSinDev = Math.Max(0, _Sac.SacRegBNoRes2020SinDev ?? 0000);
                resulTg.CredIdpc2020SinResConDev = Math.Max(0, _Sac.SacRegBNoRes2020ConDev ?? 0000);
                resulTg.CredIdpc17ConResSinDev = Math.Max(0, _Sac.SacAcum01RestSinDev ?? 0000);
                resulTg.CredIdpc17ConResConDev = Math.Max(0, _Sac.SacAcum01RestConDev ?? 0000);
                resulTg.CtdContraIf17 = Math.Max(0, _Sac.SacCredito01Ipe ?? 0000);
                resulTg.CredIdpc16ConDev = Math.Max(0, _Sac.SacAcum31ConDerechoDev ?? 0000);
                resulTg.CredIdpc16SinDev = Math.Max(0, _Sac.SacAcum31SinDerechoDev ?? 0000);
                resulTg.CtdContraIf16 = Math.Max(0, _Sac.SacCredTotDisponible ?? 0000);
            }

            return resulTg;
        }

        /// <summary>
        /// Mirrors ObtenerTerGirB, but passes anioAnterior to every data source and uses one year
        /// less when it is true. The final RAI lookup gets the contributor's Id instead of 0.
        /// CapAportReaj always comes from the final RAI, even for "14 D3", with no context-variable
        /// override.
        /// </summary>
        public static TermGiroBDto ObtenerTerGirB_anioAnterior(bool anioAnterior = false)
        {

            TermGiroBDto resulTg = new TermGiroBDto();
            int anioActual = 2022;
            // The decremented year feeds both the Fecha built below and the excess-withdrawal
            // query.
            if (anioAnterior) anioActual--;
            var contribuyente = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, anioAnterior);
            var _varTG = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.EmpTermGiro, anioAnterior);
            if (_varTG.Flag != null)
                resulTg.RealizaTerGiro = _varTG.Flag.Value;

            // Uses the same month-end rule as the current-year method, applied to anioActual.
            var mes = contribuyente.MesTerminoActividad + 1;
            if (mes > 12)
                resulTg.Fecha = new DateTime(anioActual, 12, 31);
            else
                resulTg.Fecha = new DateTime(anioActual, mes, 1).AddDays(-1);


            var _raiFinal = DeterRaiFinalDal.ObtenerRaiFinal(contribuyente.TipoRegimen, anioAnterior, contribuyente.Id);
            if (contribuyente.TipoRegimen.In("14 D3"))
            {
                var _CapProp = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CapitalPropTrib, anioAnterior);
                if (_CapProp != null)
                {
                    var valor = _CapProp.ValorMonto ?? 0;
                    resulTg.CapitalPropTrib = Math.Max(valor, 0);
                }
                _CapProp = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.CapPropTribNegativo, anioAnterior);
                if (_CapProp != null)
                {
                    var valor = _CapProp.ValorMonto ?? 0;
                    resulTg.CapitalPropTribNegativo = Math.Max(valor, 0);
                }
            }
            else
            {
                resulTg.CapitalPropTrib = _raiFinal.CapPropioTribPositivo ?? 0;
                resulTg.CapitalPropTribNegativo = _raiFinal.CapPropioTribNegativo ?? 0;
            }
            // The final-RAI sum applies to every regime here.
            resulTg.CapAportReaj = (long)((_raiFinal.CapAportadoReajustado ?? 0) + (_raiFinal.SaldoFUR ?? 0));

            var atribDest = CertificadosAnexoBll.ObtenerExcesoRetiros(VarGlobal.IdContribuyente, anioActual, contribuyente.TipoRegimen, anioAnterior);
            resulTg.RetExceso = atribDest.Sum(p => (p.MontoActualizado ?? 0) - (p.ExcesoRetiro ?? 0));

            var codigoStut = "B_5.1.1.5";
            var _Rex = LibroDal.ObtenerLibroRex(codigoStut, anioAnterior).SingleOrDefault();
            if (_Rex != null)
            {
                resulTg.SaldoREX = Math.Max(0,
                                (_Rex.RexExentoGc ?? 0) +
                                (_Rex.RexInr ?? 0) +
                                (_Rex.RexOtrasRentas ?? 0) +
                                (_Rex.RexRentasRap ?? 0) +
                                (_Rex.RexRtaIsFut ?? 0) +
                                (_Rex.RexRentasExcesoDistrD ?? 0) +
                                (_Rex.RexBRentasG31121983 ?? 0) +
                                (_Rex.RexRenCapPopu ?? 0));
                resulTg.SaldoREXNegativo = 0;
                // Only regimes "14 A" and "14 G" record a negative REX sum, as in the current-year
                // method.
                if (contribuyente.TipoRegimen.In("14 A", "14 G"))
                {
                    var SumaTotal = (_Rex.RexExentoGc ?? 0) +
                                (_Rex.RexInr ?? 0) +
                                (_Rex.RexOtrasRentas ?? 0) +
                                (_Rex.RexRentasRap ?? 0) +
                                (_Rex.RexRtaIsFut ?? 0) +
                                (_Rex.RexRentasExcesoDistrD ?? 0) +
                                (_Rex.RexBRentasG31121983 ?? 0) +
                                (_Rex.RexRenCapPopu ?? 0);
                    if (SumaTotal < 0)
                        resulTg.SaldoREXNegativo = Math.Abs(SumaTotal);
                }

            }

            // The composition and SAC lookups also follow the anioAnterior flag, so the credits
            // come from that year's book.
            var _Comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(VarGlobal.IdContribuyente, resulTg.Fecha, anioAnterior);
            var lstSocioAcc = CompSocietBll.ObtenerSocioAccionista(_Comp.Id, anioAnterior);

            resulTg.IdCompSociet = _Comp.Id;
            resulTg.CredIdpc17SinResSinDev = 0;
            resulTg.CredIdpc17SinResConDev = 0;
            resulTg.CredIdpc2020SinResSinDev = 0;
            resulTg.CredIdpc2020SinResConDev = 0;
            resulTg.CredIdpc17ConResSinDev = 0;
            resulTg.CredIdpc17ConResConDev = 0;
            resulTg.CtdContraIf17 = 0;
            resulTg.CredIdpc16ConDev = 0;
            resulTg.CredIdpc16SinDev = 0;
            resulTg.CtdContraIf16 = 0;

            var _Sac = LibroDal.ObtenerLibroSAC(codigoStut, anioAnterior).SingleOrDefault();

            if (_Sac != null)
            {
                resulTg.CredIdpc17SinResSinDev = Math.Max(0, _Sac.SacAcum01NoRestSinDev ?? 0000);
                resulTg.CredIdpc17SinResConDev = Math.Max(0, _Sac.SacAcum01NoRestConDev ?? 0000);
                resulTg.CredIdpc2020SinResSinDev = Math.Max(0, _Sac.SacRegBNoRes2020SinDev ?? 0000);
                resulTg.CredIdpc2020SinResConDev = Math.Max(0, _Sac.SacRegBNoRes2020ConDev ?? 0000);
                resulTg.CredIdpc17ConResSinDev = Math.Max(0, _Sac.SacAcum01RestSinDev ?? 0000);
                resulTg.CredIdpc17ConResConDev = Math.Max(0, _Sac.SacAcum01RestConDev ?? 0000);
                resulTg.CtdContraIf17 = Math.Max(0, _Sac.SacCredito01Ipe ?? 0000);
                resulTg.CredIdpc16ConDev = Math.Max(0, _Sac.SacAcum31ConDerechoDev ?? 0000);
                resulTg.CredIdpc16SinDev = Math.Max(0, _Sac.SacAcum31SinDerechoDev ?? 0000);
                resulTg.CtdContraIf16 = Math.Max(0, _Sac.SacCredTotDisponible ?? 0000);
            }
            return resulTg;
        }

        /// <summary>
        /// Fills the closing DTO from the closure flag, the first stored asset row, and the year's
        /// tax base.
        /// </summary>
        public static TermGiro14D8Dto ObtenerTerGir14D8()
        {
            TermGiro14D8Dto resul = new TermGiro14D8Dto();

            var _varTG = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.EmpTermGiro, false);
            if (_varTG.Flag != null)
                resul.RealizaTerGiro = _varTG.Flag.Value;

            // Only the first row is read. When no row is present, the three asset amounts keep
            // their defaults.
            var _Rec = SqlZ.ExcQry("SELECT * FROM ShrT_TerminoGiro14D8", true).GetRow(0);
            if (_Rec != null)
            {
                resul.ActivoRealizable = (_Rec.GetLng("ActivoRealizable"));
                resul.ActivoInmovilizado = (_Rec.GetLng("ActivoInmovilizado"));
                resul.OtrosActivos = (_Rec.GetLng("OtrosActivos"));
            }

            // A negative total of the "BaseImponible" values becomes a positive loss, and zero or
            // a positive total gives 0. Example: -1200 gives 1200, and 500 gives 0.
            resul.PerdidadelAno = FuncionesDB.GetTotalListValoresRLI(new string[] { "BaseImponible" });
            resul.PerdidadelAno = resul.PerdidadelAno < 0 ? Math.Abs(resul.PerdidadelAno) : 0;

            return resul;
        }


    }
}
