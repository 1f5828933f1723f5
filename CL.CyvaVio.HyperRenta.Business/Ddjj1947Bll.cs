/*
 * Builds one row per partner or shareholder of the contributor's company composition valid at a
 * fixed year-end date. It totals each owner's withdrawals and dividends by formatted RUT and works
 * out each owner's allocation percentage. It then scales the company-level figures from
 * RentasAfectasDatosGen by that share. ObtenerListRetencionIA_14D8 reuses ObtenerListDdjj1947 and
 * copies a subset of its columns for owners whose Tipo is neither 1 nor 4, so any change to the
 * first method's rows also reaches the second.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business
{
    public class Ddjj1947Bll
    {
        /// <summary>
        /// Obtener el Listado de Retiro a las Sociedades / Empresas
        /// </summary>
        /// <returns>lsta Ddjj1947Dto</returns>
        public List<Ddjj1947Dto> ObtenerListDdjj1947()
        {
            // Percentages are kept on a 0–100 scale; dividing by this value turns them into
            // fractions, e.g. 25 becomes 0.25.
            int decimales = 100;
            List<Ddjj1947Dto> lstDdjj1947Dto = new List<Ddjj1947Dto>();
            CompSocietDto compSocietDto = CompSocietBll.ObtenerCompSocietVigenteByFecha(VarGlobal.IdContribuyente, new DateTime(2022, 12, 31));
            
            // When the returned composition has Id 0, nothing is computed and an empty list is
            // returned.
            if(compSocietDto.Id != 0)
            {
                RentasAfectasDatosGen rentasAfectasDatosGen = new RentasAfectasDatosGen();

                // Running total of withdrawals plus dividends per owner, keyed by formatted RUT;
                // every partner starts at 0 so the later indexer lookups find the key, and a
                // repeated RutFormat makes Add throw.
                Dictionary<string, long?> dicM = new Dictionary<string, long?>();
                List<CompSocietDto> sociosAccionistas = CompSocietBll.ObtenerSocioAccionista(compSocietDto.Id);
                foreach (CompSocietDto Persona in sociosAccionistas)
                    dicM.Add(Persona.RutFormat, 0);

                //agregar los socios aparte
                List<DistribucionRetiroDto> distribucionRetiroDto = DistribucionRetiroDal.ObtenerDistribucionRetiro();
                if (distribucionRetiroDto.Any())
                {
                    // Each withdrawal's RutFormat must already be a key from the partner list,
                    // otherwise the indexer throws KeyNotFoundException.
                    foreach (DistribucionRetiroDto p in distribucionRetiroDto)
                        dicM[p.RutFormat] = dicM[p.RutFormat] + p.MontoHist;
                }

                //agregar los accionnistas aparte
                List<DividendoGeneralDto> lstdividendoGeneral = DistribucionDividendoDal.ObtenerDistribucionDividendo(VarGlobal.IdContribuyente);
                if (lstdividendoGeneral.Any())
                {
                    foreach (DividendoGeneralDto general in lstdividendoGeneral)
                    {
                        // Dividends of every distribution are added per shareholder under the same
                        // key rule as withdrawals.
                        foreach (DividendoAccionistaDto accionista in general.ListaDividendoAccionista)
                            dicM[accionista.RutAccFormat] = dicM[accionista.RutAccFormat] + accionista.MontoHist;
                    }

                }

                //determinar el monto a tributar y suscrito total
                long montTribT = 0;
                long montSuscT = 0;
                // Totals of subscribed and paid capital over all partners, with null amounts
                // counted as 0; the paid total decides which percentage rule 2 uses.
                foreach (CompSocietDto Persona in sociosAccionistas)
                {
                    montSuscT = montSuscT + Persona.MontoSuscrito.GetValueOrDefault();
                    montTribT = montTribT + Persona.MontoPagado.GetValueOrDefault();
                }

                //Datos para socios
                foreach (CompSocietDto Persona in sociosAccionistas)
                {
                    decimal? PorAsignacion = 0;

                    //regla asignacion proporcional
                    if (Persona.ReglaAsignacion == 1)
                        PorAsignacion = Persona.Porcentaje;
                    //regla asignacion 2
                    if (Persona.ReglaAsignacion == 2)
                    {
                        // With nothing paid in total, the share is the partner's subscribed amount
                        // over total subscribed, e.g. 300 of 1200 gives 25; otherwise the stored
                        // paid-amount percentage is used. A rule value other than 1 or 2 leaves
                        // the share at 0.
                        if (montTribT == 0)
                            PorAsignacion = (((decimal?)Persona.MontoSuscrito * 100) / montSuscT);
                        else
                            PorAsignacion = Persona.PorcentajeMontPag;
                    }

                    decimal? PorAsignacionAux = PorAsignacion / decimales;

                    // Every amount column is a company-level figure times the owner's fraction,
                    // and CredImpSujetos65 takes a further 65% of it. PorAsignación truncates the
                    // percentage to a whole number, e.g. 33.7 becomes 33.
                    Ddjj1947Dto ddjjFila = new Ddjj1947Dto()
                    {
                        NombrePropietario = Persona.NombrePersona,
                        RUTPropietario = Persona.Rut,
                        sDv = Persona.RutDv,
                        Tipo = Persona.TipoPersona,
                        TipoGlosa = Persona.TipoPersonaGlosa,
                        PorAsignación = (long)PorAsignacion,
                        BaseImponibleAfectaImpuestosF = (PorAsignacionAux * rentasAfectasDatosGen.BaseImp).Round(),
                        MontoDifImpFinales = (PorAsignacionAux * rentasAfectasDatosGen.IngDif).Round(),
                        RetiroAño = dicM[Persona.RutFormat],
                        CredIDPCNSujetosSinDerecho = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcSinResSinDer).Round(),
                        CredIDPCNSujetosConDerecho = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcSinResConDer).Round(),
                        CredIDPCSujetosSinDerecho = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcConResSinDer).Round(),
                        CredIDPCSujetosConDerecho = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcConResConDer).Round(),
                        CredIPEContraIF = (PorAsignacionAux * (rentasAfectasDatosGen.CreIpeRentas + rentasAfectasDatosGen.CreIpeRetDiv)).Round(),
                        CredImpAnoNSujeto = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcSin).Round(),
                        CredImpSujetos65 = (PorAsignacionAux * rentasAfectasDatosGen.CreIdpcCon * Convert.ToDecimal(0.65)).Round(),
                        CredArt33Bis = (PorAsignacionAux * rentasAfectasDatosGen.CreArt33).Round(),
                        PPMDisposicion = (PorAsignacionAux * (rentasAfectasDatosGen.PpmObl + rentasAfectasDatosGen.PpmVol)).Round()
                    };

                    lstDdjj1947Dto.Add(ddjjFila);
                }
            }

            return lstDdjj1947Dto;
        }

        /// <summary>
        /// Obtener el Listado de retencion por ingreso de accionistas 14
        /// </summary>
        public List<RetencionIA_14D8Dto> ObtenerListRetencionIA_14D8()
        {
            List<RetencionIA_14D8Dto> _LstRetencionIA_14D8Dto = new List<RetencionIA_14D8Dto>();
            // Recomputes the full listing through ObtenerListDdjj1947 and drops owners whose Tipo
            // is 1 or 4.
            IEnumerable<Ddjj1947Dto> ddj = ObtenerListDdjj1947().Where(p => !p.Tipo.In(1, 4));
            foreach (Ddjj1947Dto t in ddj)
            {
                RetencionIA_14D8Dto RetencionIA_14D8Fila = new RetencionIA_14D8Dto(t.NombrePropietario, t.RUTPropietario, t.sDv, t.BaseImponibleAfectaImpuestosF, 
                        t.CredIDPCNSujetosSinDerecho, t.CredIDPCNSujetosConDerecho, t.CredIDPCSujetosSinDerecho, t.CredIDPCSujetosConDerecho);

                _LstRetencionIA_14D8Dto.Add(RetencionIA_14D8Fila);
            }
            return _LstRetencionIA_14D8Dto;
        }
    }
}
