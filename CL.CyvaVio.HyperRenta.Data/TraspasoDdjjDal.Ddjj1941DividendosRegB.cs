/*
 * Builds the rows for a yearly dividend declaration. Each row is either a partner dividend or an
 * asset execution dated in the given commercial year, enriched with each person's tax id and name.
 * Dividend rows come first, then execution rows. Both loops read through one unit of work, and
 * each row's "Anio" and "NoImp" components are divided by the IPC factor for that row's month. The
 * rows are then inner-joined with a person list loaded once up front, so rows whose person is not
 * in that list are dropped. Any exception is passed to the "DAL" exception policy and rethrown
 * wrapped in a SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {

        #region Metodos de selección y Manipulación de Datos

        /// <summary>Método que obtiene una la información de dividendo 1941 
        /// para crear la Ddjj 1941</summary>
        /// <param name="AnnioComercial">Entero con Año Comercail</param>
        public static List<Ddjj1941Dto> Traspaso1941DividendoAccionistaAnexoRegB( int AnnioComercial, int idContrib)
        {
            
                // Collects the unjoined rows from both loops in order: dividends first, then
                // executions. The join at the end reads only this list.
                List<Ddjj1941Dto> listAux = new List<Ddjj1941Dto>();
                // Holds the result. It starts empty and is replaced by the join output inside the
                // using block, so a normal return always hands back the joined list.
                List<Ddjj1941Dto> lComp = new List<Ddjj1941Dto>();
            try
            {              

                // The person list is loaded once with an empty filter object, before the unit of
                // work is opened. It is used only as the inner side of the final join, which
                // supplies Rut, Dv and Nombre.
                List<PersonaDto> pList = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                // The divisor for every inflation-adjusted component. Each row overwrites it with
                // the IPC factor for the month of that row's date.
                decimal factor = default(decimal);
                int idPers;
                // Flag for the current dividend: 0 means no partner of the company record has
                // matched yet, and 1 means IdPersona and CantAcciones were taken from a partner.
                int cont = 0;
                IEnumerable<ShrT_DividendoAccionista> lstDividend = null;
                IEnumerable<ShrT_EjecucionBienes> lstEjecucion = null;
                Ddjj1941Dto compaObj = new Ddjj1941Dto();
                using (UnitOfWork uow = new UnitOfWork())
                {
                    // Only dividend rows of AnnioComercial with a positive updated amount are used.
                    // The query is deferred, so Any and the foreach below each run it inside this unit of work;
                    // moving either call outside the using block would run it after the context is
                    // disposed.
                    lstDividend = uow.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoAct > 0 && p.ShrT_DividendoGeneral.Dvg_Fecha.Year == AnnioComercial);
                    // When no dividend matches, the company lookup and the dividend loop are
                    // skipped and only execution rows can reach the result.
                    if (lstDividend.Any())
                    {
                        // Picks the latest company record of idContrib by Cso_Fecha. Its partner
                        // list is the only source for CantAcciones. The lookup is done once and
                        // reused for every dividend in the year.
                        ShrT_CompSociet cSoc = uow.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib)
                                              .OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        // Each dividend yields exactly one row, whether or not its partner is
                        // found in the company record.
                        foreach (ShrT_DividendoAccionista dObj in lstDividend)
                        {
                            // The flag must be reset for each dividend; otherwise a match found
                            // for an earlier dividend would block the partner search for this one.
                            cont = 0;
                            Ddjj1941Dto compaObjDi = new Ddjj1941Dto();
                            // The month of the general dividend's date selects the factor, so two
                            // dividends in the same year but different months can be divided by
                            // different factors.
                            int mesRetiro = dObj.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // Asks for the IPC factor type for AnnioComercial and the withdrawal
                            // month. SingleOrDefault throws if the call returns more than one
                            // factor for that month.
                            FactorDto fact = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesRetiro).SingleOrDefault();
                            factor = fact.Valor;
                            compaObjDi.FechaRetiro = dObj.ShrT_DividendoGeneral.Dvg_Fecha;
                            compaObjDi.NumDividendo = dObj.ShrT_DividendoGeneral.Dvg_Numero;
                            // SacId is copied straight from the dividend, even when the share
                            // count below ends up coming from a different partner record of the
                            // same person.
                            compaObjDi.SacId = dObj.Sac_Id;

                            // Searches the company record's partners for the dividend's owner.
                            // Once the flag is 1, the remaining iterations do nothing.
                            foreach (ShrT_SocioAccionista soc in cSoc.ShrT_SocioAccionista)
                            {

                                if (cont == 0)
                                {
                                    // A direct match on the partner id takes that partner's person
                                    // and share count.
                                    if (soc.Sac_Id == dObj.Sac_Id)
                                    {
                                        compaObjDi.IdPersona = soc.Per_Id;
                                        compaObjDi.CantAcciones = soc.Sac_CantAcciones;
                                        cont = 1;
                                    }
                                    else
                                    {
                                        // When the current partner's id differs, the whole partner
                                        // list is scanned for a record of the same person. If
                                        // several match, the last one sets CantAcciones. For
                                        // example, with partners A (Sac 5, person 9) and B (Sac 7,
                                        // person 9) and a dividend of Sac 7, the first pass checks
                                        // A, finds no id match, then scans by person 9 and ends on
                                        // B.
                                        idPers = dObj.ShrT_SocioAccionista.Per_Id;
                                        foreach (ShrT_SocioAccionista s in cSoc.ShrT_SocioAccionista)
                                        {
                                            if (idPers == s.Per_Id)
                                            {
                                                compaObjDi.IdPersona = idPers;
                                                compaObjDi.CantAcciones = s.Sac_CantAcciones;
                                                cont = 1;
                                            }
                                        }
                                    }
                                }

                            }

                            // The owner was not found among the latest company record's partners.
                            // The row still takes the dividend partner's person, and its share
                            // count is 0.
                            if (cont == 0)
                            {
                                compaObjDi.IdPersona = dObj.ShrT_SocioAccionista.Per_Id;
                                compaObjDi.CantAcciones = 0;
                            }

                            // Monto carries the historic amount, not Dva_MontoAct, which was used
                            // only to filter the query.
                            compaObjDi.Monto = dObj.Dva_MontoHist;
                            // Pattern shared by the multi-part totals below: the Rai and Ddan
                            // parts are converted to long as they are, then the three year-bound
                            // parts, with missing ones counted as 0, are summed, divided by the
                            // month's factor and rounded to whole units. Math.Round on decimal
                            // rounds halves to even. For example, Rai 100, Ddan 50, RaiAnio 300,
                            // DdanAnio 0, NoImp 60 and factor 1.2 give 150 + round(360 / 1.2) =
                            // 150 + 300 = 450.
                            compaObjDi.ConCredito01 = Convert.ToInt64(dObj.Dva_ConCredito01Rai) +
                              Convert.ToInt64(dObj.Dva_ConCredito01Ddan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_ConCredito01RaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCredito01DdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCredito01NoImp ?? 0)) / factor, 0)));


                            // Same formula as ConCredito01, applied to the 31 credit fields.
                            compaObjDi.ConCredito31 = Convert.ToInt64(dObj.Dva_ConCredito31Rai) +
                              Convert.ToInt64(dObj.Dva_ConCredito31Ddan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_ConCredito31RaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCredito31DdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCredito31NoImp ?? 0)) / factor, 0)));


                            // Same formula, applied to the voluntary IDPC credit fields.
                            compaObjDi.ConCreditoIdpcVoluntario = Convert.ToInt64(dObj.Dva_ConCreditoIDPCVoluntarioRai) +
                              Convert.ToInt64(dObj.Dva_ConCreditoIDPCVoluntarioDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_ConCreditoIDPCVoluntarioRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCreditoIDPCVoluntarioDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factor, 0)));


                            // Same formula. The first year-bound part is read from the field named
                            // SinCreditoNoRaiAnio.
                            compaObjDi.SinCredito = Convert.ToInt64(dObj.Dva_SinCreditoRai) +
                              Convert.ToInt64(dObj.Dva_SinCreditoDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_SinCreditoNoRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_SinCreditoDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_SinCreditoNoImp ?? 0)) / factor, 0)));

                            // Two-part pattern: the stored value, with null counted as 0, plus the
                            // rounded quotient of its "Anio" counterpart by the factor. For
                            // example, 1000 + round(250 / 1.25) = 1000 + 200 = 1200.
                            compaObjDi.RentasExentas = (dObj.Dva_RentasExentas ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(dObj.Dva_RentasExentasAnio ?? 0) / factor, 0)));

                            // Same two-part pattern, applied to the INR fields.
                            compaObjDi.Inr = (dObj.Dva_INR ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(dObj.Dva_INRAnio ?? 0) / factor, 0)));

                            // Same two-part pattern, applied to the RAP fields.
                            compaObjDi.RentasRAP = (dObj.Dva_RentasRAP ?? 0) +
                             (Convert.ToInt64(Math.Round(Convert.ToDecimal(dObj.Dva_RentasRAPAnio ?? 0) / factor, 0)));

                            // Same two-part pattern, applied to the ISFUT fields.
                            compaObjDi.RentasIsfut = (dObj.Dva_RentasIsFut ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(dObj.Dva_RentasIsFutAnio ?? 0) / factor, 0)));

                            // The 01-accumulation totals from here through Acum01CreditoIpe use
                            // the same three-part formula as ConCredito01.
                            compaObjDi.AcumNoRestSinDev01 = Convert.ToInt64(dObj.Dva_Acum01NoRestSinDevRai)
                              + Convert.ToInt64(dObj.Dva_Acum01NoRestSinDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum01NoRestSinDevRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01NoRestSinDevDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01NoRestSinDevNoImp ?? 0)) / factor, 0)));

                            compaObjDi.AcumNoRestConDev01 = Convert.ToInt64(dObj.Dva_Acum01NoRestConDevRai)
                              + Convert.ToInt64(dObj.Dva_Acum01NoRestConDevDdan)
                             + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum01NoRestConDevRaiAnio ?? 0) +
                             Convert.ToDecimal(dObj.Dva_Acum01NoRestConDevDdanAnio ?? 0) +
                             Convert.ToDecimal(dObj.Dva_Acum01NoRestConDevNoImp ?? 0)) / factor, 0)));


                            compaObjDi.AcumRestSinDev01 = Convert.ToInt64(dObj.Dva_Acum01RestSinDevRai)
                              + Convert.ToInt64(dObj.Dva_Acum01RestSinDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum01RestSinDevRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01RestSinDevDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01RestSinDevNoImp ?? 0)) / factor, 0)));

                            compaObjDi.AcumRestConDev01 = Convert.ToInt64(dObj.Dva_Acum01RestConDevRai)
                              + Convert.ToInt64(dObj.Dva_Acum01RestConDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum01RestConDevRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01RestConDevDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01RestConDevNoImp ?? 0)) / factor, 0)));

                            compaObjDi.Acum01CreditoIpe = Convert.ToInt64(dObj.Dva_Acum01CreditoIPERai)
                              + Convert.ToInt64(dObj.Dva_Acum01CreditoIPEDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum01CreditoIPERaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01CreditoIPEDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum01CreditoIPENoImp ?? 0)) / factor, 0)));

                            // The 31-accumulation totals read their first part from the fields
                            // whose names end in NoRai. The rest matches the three-part formula.
                            compaObjDi.Acum31ConDev = Convert.ToInt64(dObj.Dva_Acum31ConDevNoRai) +
                                Convert.ToInt64(dObj.Dva_Acum31ConDevDdan) + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum31ConDevRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum31ConDevDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum31ConDevNoImp ?? 0)) / factor, 0)));


                            compaObjDi.Acum31SinDev = Convert.ToInt64(dObj.Dva_Acum31SinDevNoRai) +
                                Convert.ToInt64(dObj.Dva_Acum31SinDevDdan) +
                              (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum31SinDevRaiAnio ?? 0) +
                                Convert.ToDecimal(dObj.Dva_Acum31SinDevDdanAnio ?? 0) +
                                Convert.ToDecimal(dObj.Dva_Acum31SinDevNoImp ?? 0)) / factor, 0)));


                            compaObjDi.Acum31CreditoIpe = Convert.ToInt64(dObj.Dva_Acum31CreditoIPERai) +
                                Convert.ToInt64(dObj.Dva_Acum31CreditoIPEDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_Acum31CreditoIPERaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum31CreditoIPEDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_Acum31CreditoIPENoImp ?? 0)) / factor, 0)));


                            // Same three-part formula, applied to the rate-credit fields.
                            compaObjDi.CredImpTasaEx21Lir = Convert.ToInt64(dObj.Dva_CreditoImpTasaEx21LirRai) +
                              Convert.ToInt64(dObj.Dva_CreditoImpTasaEx21LirDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(dObj.Dva_CreditoImpTasaEx21LirRaiAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_CreditoImpTasaEx21LirDdanAnio ?? 0) +
                              Convert.ToDecimal(dObj.Dva_CreditoImpTasaEx21LirNoImp ?? 0)) / factor, 0)));

                            // The whole stored amount is divided by the factor, with no fixed
                            // part. Convert.ToInt64 on a decimal rounds to the nearest integer
                            // with halves to even, so 1000 / 1.5 = 666.67 becomes 667.
                            compaObjDi.DevCapitalArt17 = Convert.ToInt64((dObj.Dva_DevCapitalArt17 ?? Convert.ToDecimal(0.00)) / factor);

                            // A null owner type is treated like an empty one.
                            String tipoProp = dObj.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            //Verificar el TipoPropietario del socioAccionista
                            if (tipoProp == "")
                            {
                                // Both an empty and a missing owner type are reported as "2".
                                compaObjDi.TipoPropietario = "2";
                            }
                            else
                            {
                                // Any other value is copied unchanged from the dividend's partner.
                                compaObjDi.TipoPropietario = dObj.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }
                            // The row still carries IdPersona with no name; the join below fills
                            // in Rut, Dv and Nombre.
                            listAux.Add(compaObjDi);
                        }

                    }

                    // Each execution below reads its own factor before any division, so this reset
                    // value is not used as a divisor while executions exist.
                    factor = default(decimal);

                    // The asset executions dated in AnnioComercial are taken, with no amount filter.
                    // Their entries leave CantAcciones and NumDividendo at their defaults.
                    lstEjecucion = uow.ShrT_EjecucionBienes.GetAll().Where(p => p.Ejb_Fecha.Year == AnnioComercial);

                    // When no execution matches, the result holds only the dividend rows.
                    if (lstEjecucion.Any())
                    {
                        // Each execution yields one row. No company record or partner search is
                        // used, so the person always comes from the execution's own partner.
                        foreach (ShrT_EjecucionBienes aux in lstEjecucion)
                        {
                            Ddjj1941Dto compaObjEjec = new Ddjj1941Dto();
                            int mesRetiro = aux.Ejb_Fecha.Month;
                            // Same factor lookup as for dividends, keyed by the execution date's
                            // month, with the same single-result rule.
                            FactorDto fact = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesRetiro).SingleOrDefault();
                            factor = fact.Valor;


                            compaObjEjec.FechaRetiro = aux.Ejb_Fecha;
                            compaObjEjec.SacId = aux.Sac_Id;
                            // IdPersona comes directly from the execution's partner, and this
                            // value is the key the later join matches against the person list.
                            compaObjEjec.IdPersona = aux.ShrT_SocioAccionista.Per_Id;
                            // Monto takes the execution amount as stored.
                            compaObjEjec.Monto = aux.Ejb_Monto;
                            // The totals from here through CredImpTasaEx21Lir use the same
                            // three-part formula as the dividend rows: the Rai and Ddan parts as
                            // they are, plus the rounded quotient of the three year-bound parts by
                            // the factor.
                            compaObjEjec.ConCredito01 = Convert.ToInt64(aux.Ejb_ConCredito01Rai) +
                              Convert.ToInt64(aux.Ejb_ConCredito01Ddan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_ConCredito01RaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCredito01DdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCredito01NoImp ?? 0)) / factor, 0)));


                            compaObjEjec.ConCredito31 = Convert.ToInt64(aux.Ejb_ConCredito31Rai) +
                              Convert.ToInt64(aux.Ejb_ConCredito31Ddan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_ConCredito31RaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCredito31DdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCredito31NoImp ?? 0)) / factor, 0)));


                            compaObjEjec.ConCreditoIdpcVoluntario = Convert.ToInt64(aux.Ejb_ConCreditoIDPCVoluntarioRai) +
                              Convert.ToInt64(aux.Ejb_ConCreditoIDPCVoluntarioDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_ConCreditoIDPCVoluntarioRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCreditoIDPCVoluntarioDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_ConCreditoIDPCVoluntarioNoImp ?? 0)) / factor, 0)));


                            compaObjEjec.SinCredito = Convert.ToInt64(aux.Ejb_SinCreditoRai) +
                              Convert.ToInt64(aux.Ejb_SinCreditoDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_SinCreditoNoRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_SinCreditoDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_SinCreditoNoImp ?? 0)) / factor, 0)));

                            // The four income totals here use the same two-part pattern as the
                            // dividend rows: the stored value plus its "Anio" counterpart divided
                            // by the factor and rounded.
                            compaObjEjec.RentasExentas = (aux.Ejb_RentasExentas ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(aux.Ejb_RentasExentasAnio ?? 0) / factor, 0)));

                            compaObjEjec.Inr = (aux.Ejb_INR ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(aux.Ejb_INRAnio ?? 0) / factor, 0)));

                            compaObjEjec.RentasRAP = (aux.Ejb_RentasRAP ?? 0) +
                             (Convert.ToInt64(Math.Round(Convert.ToDecimal(aux.Ejb_RentasRAPAnio ?? 0) / factor, 0)));

                            compaObjEjec.RentasIsfut = (aux.Ejb_RentasIsFut ?? 0) +
                              (Convert.ToInt64(Math.Round(Convert.ToDecimal(aux.Ejb_RentasIsFutAnio ?? 0) / factor, 0)));

                            compaObjEjec.AcumNoRestSinDev01 = Convert.ToInt64(aux.Ejb_Acum01NoRestSinDevRai)
                              + Convert.ToInt64(aux.Ejb_Acum01NoRestSinDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum01NoRestSinDevRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01NoRestSinDevDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01NoRestSinDevNoImp ?? 0)) / factor, 0)));

                            compaObjEjec.AcumNoRestConDev01 = Convert.ToInt64(aux.Ejb_Acum01NoRestConDevRai)
                              + Convert.ToInt64(aux.Ejb_Acum01NoRestConDevDdan)
                             + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum01NoRestConDevRaiAnio ?? 0) +
                             Convert.ToDecimal(aux.Ejb_Acum01NoRestConDevDdanAnio ?? 0) +
                             Convert.ToDecimal(aux.Ejb_Acum01NoRestConDevNoImp ?? 0)) / factor, 0)));


                            compaObjEjec.AcumRestSinDev01 = Convert.ToInt64(aux.Ejb_Acum01RestSinDevRai)
                              + Convert.ToInt64(aux.Ejb_Acum01RestSinDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum01RestSinDevRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01RestSinDevDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01RestSinDevNoImp ?? 0)) / factor, 0)));

                            compaObjEjec.AcumRestConDev01 = Convert.ToInt64(aux.Ejb_Acum01RestConDevRai)
                              + Convert.ToInt64(aux.Ejb_Acum01RestConDevDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum01RestConDevRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01RestConDevDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01RestConDevNoImp ?? 0)) / factor, 0)));

                            compaObjEjec.Acum01CreditoIpe = Convert.ToInt64(aux.Ejb_Acum01CreditoIPERai)
                              + Convert.ToInt64(aux.Ejb_Acum01CreditoIPEDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum01CreditoIPERaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01CreditoIPEDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum01CreditoIPENoImp ?? 0)) / factor, 0)));

                            compaObjEjec.Acum31ConDev = Convert.ToInt64(aux.Ejb_Acum31ConDevNoRai) +
                                Convert.ToInt64(aux.Ejb_Acum31ConDevDdan) + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum31ConDevRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum31ConDevDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum31ConDevNoImp ?? 0)) / factor, 0)));


                            compaObjEjec.Acum31SinDev = Convert.ToInt64(aux.Ejb_Acum31SinDevNoRai) +
                                Convert.ToInt64(aux.Ejb_Acum31SinDevDdan) +
                              (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum31SinDevRaiAnio ?? 0) +
                                Convert.ToDecimal(aux.Ejb_Acum31SinDevDdanAnio ?? 0) +
                                Convert.ToDecimal(aux.Ejb_Acum31SinDevNoImp ?? 0)) / factor, 0)));


                            compaObjEjec.Acum31CreditoIpe = Convert.ToInt64(aux.Ejb_Acum31CreditoIPERai) +
                                Convert.ToInt64(aux.Ejb_Acum31CreditoIPEDdan) +
                             (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_Acum31CreditoIPERaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum31CreditoIPEDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_Acum31CreditoIPENoImp ?? 0)) / factor, 0)));


                            compaObjEjec.CredImpTasaEx21Lir = Convert.ToInt64(aux.Ejb_CreditoImpTasaEx21LirRai) +
                              Convert.ToInt64(aux.Ejb_CreditoImpTasaEx21LirDdan)
                              + (Convert.ToInt64(Math.Round((Convert.ToDecimal(aux.Ejb_CreditoImpTasaEx21LirRaiAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_CreditoImpTasaEx21LirDdanAnio ?? 0) +
                              Convert.ToDecimal(aux.Ejb_CreditoImpTasaEx21LirNoImp ?? 0)) / factor, 0)));

                            // As with dividends, the whole amount is divided by the factor and
                            // rounded by Convert.ToInt64 rather than by Math.Round.
                            compaObjEjec.DevCapitalArt17 = Convert.ToInt64((aux.Ejb_DevCapitalArt17 ?? Convert.ToDecimal(0.00)) / factor);

                            // The same owner-type rule as for dividends applies: null or empty
                            // becomes "2", and any other value is copied.
                            String tipoPropi = aux.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";

                            //Verificar el TipoPropietario del socioAccionista
                            if (tipoPropi == "")
                            {
                                compaObjEjec.TipoPropietario = "2";
                            }
                            else
                            {
                                compaObjEjec.TipoPropietario = aux.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                            }
                            // Execution rows are appended after all dividend rows, and the join
                            // keeps that order.
                            listAux.Add(compaObjEjec);
                        }
                    }
                    
                    // Inner join on IdPersona against the person Id. Rows whose person is absent
                    // from pList are dropped. A person Id appearing twice in pList duplicates the
                    // matching rows. Enumerable.Join keeps the order of listAux, and each result
                    // is a new object that copies the row fields and takes Rut, RutDv and
                    // NombreBusqueda from the person.
                    lComp = listAux.Join(pList,
                                 com => com.IdPersona,
                                 per => per.Id,
                                 (com, per) => new Ddjj1941Dto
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
                                     TipoPropietario = com.TipoPropietario
                                 }).ToList();
                }
                // This is reached only after the join has run inside the unit of work. If a step
                // throws, nothing is returned and control goes to the catch block.
                return lComp;
            }
            catch (Exception ex)
            {
                // Every exception, including those from the factor lookups, the company lookup and
                // the join, first goes through the "DAL" policy.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The caller receives a SelnoRixException that keeps the original message and has
                // the original exception as its inner exception.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion
    }
}
