/*
 * Builds the entries of a withdrawal annex from two sources read through one UnitOfWork. Each
 * withdrawal distribution row becomes an entry. Its buckets add the amounts kept as they are to
 * the "Anio" and "NoImp" amounts divided by the IPC factor for that row's month in AnnioComercial.
 * These entries are then inner-joined with all persons to pick up RUT, check digit and name. Each
 * excess balance of the given contributor with a positive total then becomes an extra entry, dated
 * 31 December of AnnioTributario − 2 and converted with the factor fetched for month 0, and is
 * appended without a person lookup. Any exception goes to the "DAL" exception policy and is
 * rethrown wrapped in a SelnoRixException.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

#endregion

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Clase para manejar la información del traspasoDdjj
    /// </summary>
    public partial class TraspasoDdjjDal
    {
        #region métodos públicos
        /// <summary>
        /// Método que obtiene la distribución de retiro por contribuyente y año tributario.
        /// </summary>
        /// <param name="IdContribuyente">Identificador del contribuyente</param>
        /// <param name="AnnioTributario">Año Tributario</param>
        /// <param name="AnnioComercial">Año Comercial</param>
        /// <returns>Objeto que contiene el listado de Retiros</returns>
        public static List<Ddjj1941Dto> Traspaso1941DistribucionRetiroAnexoRegB(int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            // Collects one unjoined entry per distribution row; only the result of the join with
            // persons reaches the caller.
            var anexoGenerado = new List<Ddjj1941Dto>();
            // Returned list; if there are no distribution rows it keeps this initial empty
            // instance, and then it holds only the excess-balance entries added further down.
            var anexo = new List<Ddjj1941Dto>();

            try
            {
                FiltroDto filtro = new FiltroDto();
                // Loads every person with an empty filter, so the later join can match any person
                // Id; this runs even when there turn out to be no distribution rows.
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(filtro, false);  //personas
                // Holds the IPC factor in use; it is overwritten for each distribution row and
                // reset to zero before the excess block takes the month-0 factor.
                decimal factorHistorico = 0;
                // Both tables are read through this single unit, which is disposed before the
                // method returns and before the catch block runs.
                using (UnitOfWork unit = new UnitOfWork())
                {
                    IEnumerable<ShrT_DistribucionRetiro> distribucionRetiro = null;
                    Ddjj1941Dto anexoGuardado=new Ddjj1941Dto();
                    
                    

                    // Every row GetAll returns is processed; IdContribuyente is applied only to
                    // the excess balances further down.
                    distribucionRetiro = unit.ShrT_DistribucionRetiro.GetAll();
                    
                    
                    if (distribucionRetiro.Any())
                        {
                            foreach (ShrT_DistribucionRetiro pl in distribucionRetiro)
                            {

                                Ddjj1941Dto a = new Ddjj1941Dto();
                                //trae el factor historico si es que esta en el mes
                                var mesRetiro = pl.Dtr_Fecha.Month;
                                // The factor is looked up for each row with the month of that
                                // row's date and the commercial year, not the tax year.
                                // SingleOrDefault throws if more than one factor matches. If none
                                // matches, f is null and reading Valor throws, and either
                                // exception ends in the catch block.
                                var f = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesRetiro).SingleOrDefault();
                                // Every bucket below divides by this value, so a factor of zero
                                // makes the decimal division throw DivideByZeroException.
                                factorHistorico = f.Valor;

                                a.FechaRetiro = pl.Dtr_Fecha;
                                a.SacId= pl.Sac_Id;
                                a.IdPersona = pl.ShrT_SocioAccionista.Per_Id;
                                a.Monto = pl.Dtr_MontoHistorico;
                                // Each credit bucket follows one pattern. The Rai and Ddan amounts
                                // are added unchanged, while RaiAnio, DdanAnio and NoImp are
                                // summed, divided by the factor and rounded to a whole number with
                                // Math.Round, which rounds halves to even. Null fields count as
                                // zero because Convert returns 0 for null. Example: Rai 1000, Ddan
                                // 500, RaiAnio 2060, DdanAnio 0, NoImp 0 and factor 1.03 give 1000
                                // + 500 + 2000 = 3500.
                                a.ConCredito01 = Convert.ToInt64(pl.Dtr_ConCredito01Rai) + Convert.ToInt64(pl.Dtr_ConCredito01Ddan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_ConCredito01RaiAnio) + Convert.ToDecimal(pl.Dtr_ConCredito01DdanAnio) + Convert.ToDecimal(pl.Dtr_ConCredito01NoImp)) / factorHistorico, 0));
                                a.ConCredito31 = Convert.ToInt64(pl.Dtr_ConCredito31Rai) + Convert.ToInt64(pl.Dtr_ConCredito31Ddan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_ConCredito31RaiAnio) + Convert.ToDecimal(pl.Dtr_ConCredito31DdanAnio) + Convert.ToDecimal(pl.Dtr_ConCredito31NoImp)) / factorHistorico, 0));
                                a.ConCreditoIdpcVoluntario = Convert.ToInt64(pl.Dtr_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(pl.Dtr_ConCreditoIDPCVoluntarioDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(pl.Dtr_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(pl.Dtr_ConCreditoIDPCVoluntarioNoImp)) / factorHistorico, 0));
                                // The "Anio" part of SinCredito is taken from the field named
                                // SinCreditoNoRaiAnio; the excess mapping further down reads the
                                // field of the same name.
                                a.SinCredito = Convert.ToInt64(pl.Dtr_SinCreditoRai) + Convert.ToInt64(pl.Dtr_SinCreditoDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_SinCreditoNoRaiAnio) + Convert.ToDecimal(pl.Dtr_SinCreditoDdanAnio) + Convert.ToDecimal(pl.Dtr_SinCreditoNoImp)) / factorHistorico, 0));
                                // Single-source buckets add the plain amount (null as zero through
                                // ??) to only the Anio amount divided by the factor and rounded;
                                // there is no NoImp part here.
                                a.RentasExentas = (pl.Dtr_RentasExentas ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(pl.Dtr_RentasExentasAnio) / factorHistorico, 0));
                                a.Inr= (pl.Dtr_INR ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(pl.Dtr_INRAnio) / factorHistorico, 0));
                                // RentasRAP also absorbs OtrasRentas and OtrasRentasAnio; unlike
                                // RentasRAPAnio, OtrasRentasAnio is added without dividing by the
                                // factor. Example: RentasRAP 100, OtrasRentas 20, OtrasRentasAnio
                                // 30, RentasRAPAnio 105 and factor 1.05 give 100 + 20 + 30 + 100 =
                                // 250.
                                a.RentasRAP = (pl.Dtr_RentasRAP ?? 0) + (pl.Dtr_OtrasRentas ?? 0) + (pl.Dtr_OtrasRentasAnio ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(pl.Dtr_RentasRAPAnio) / factorHistorico, 0));
                                a.RentasIsfut = (pl.Dtr_RentasIsFut ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(pl.Dtr_RentasIsFutAnio) / factorHistorico, 0));
                                // The accumulated 01 and 31 buckets and the 21 LIR credit use the
                                // same formula as the credit buckets: Rai + Ddan + rounded
                                // (RaiAnio + DdanAnio + NoImp) / factor.
                                a.AcumNoRestSinDev01 = Convert.ToInt64(pl.Dtr_Acum01NoRestSinDevRai) + Convert.ToInt64(pl.Dtr_Acum01NoRestSinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum01NoRestSinDevNoImp)) / factorHistorico, 0));
                                a.AcumNoRestConDev01 = Convert.ToInt64(pl.Dtr_Acum01NoRestConDevRai) + Convert.ToInt64(pl.Dtr_Acum01NoRestConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum01NoRestConDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum01NoRestConDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum01NoRestConDevNoImp)) / factorHistorico, 0));
                                a.AcumRestSinDev01 = Convert.ToInt64(pl.Dtr_Acum01RestSinDevRai) + Convert.ToInt64(pl.Dtr_Acum01RestSinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum01RestSinDevNoImp)) / factorHistorico, 0));
                                a.AcumRestConDev01 = Convert.ToInt64(pl.Dtr_Acum01RestConDevRai) + Convert.ToInt64(pl.Dtr_Acum01RestConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum01RestConDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum01RestConDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum01RestConDevNoImp)) / factorHistorico, 0));
                                a.Acum01CreditoIpe = Convert.ToInt64(pl.Dtr_Acum01CreditoIPERai) + Convert.ToInt64(pl.Dtr_Acum01CreditoIPEDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum01CreditoIPERaiAnio) + Convert.ToDecimal(pl.Dtr_Acum01CreditoIPEDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum01CreditoIPENoImp)) / factorHistorico, 0));
                                // For the two accumulated 31 buckets with and without Dev, the
                                // plain part is read from the field named NoRai.
                                a.Acum31ConDev = Convert.ToInt64(pl.Dtr_Acum31ConDevNoRai) + Convert.ToInt64(pl.Dtr_Acum31ConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum31ConDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum31ConDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum31ConDevNoImp)) / factorHistorico, 0));
                                a.Acum31SinDev = Convert.ToInt64(pl.Dtr_Acum31SinDevNoRai) + Convert.ToInt64(pl.Dtr_Acum31SinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum31SinDevRaiAnio) + Convert.ToDecimal(pl.Dtr_Acum31SinDevDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum31SinDevNoImp)) / factorHistorico, 0));
                                a.Acum31CreditoIpe = Convert.ToInt64(pl.Dtr_Acum31CreditoIPERai) + Convert.ToInt64(pl.Dtr_Acum31CreditoIPEDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(pl.Dtr_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(pl.Dtr_Acum31CreditoIPENoImp)) / factorHistorico, 0));
                                a.CredImpTasaEx21Lir = Convert.ToInt64(pl.Dtr_CreditoImpTasaEx21LirRai) + Convert.ToInt64(pl.Dtr_CreditoImpTasaEx21LirDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(pl.Dtr_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(pl.Dtr_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(pl.Dtr_CreditoImpTasaEx21LirNoImp)) / factorHistorico, 0));
                                // This quotient is not passed through Math.Round; Convert.ToInt64
                                // rounds the decimal to the nearest integer itself, halves to
                                // even, so 250.5 becomes 250 and 251.5 becomes 252.
                                a.DevCapitalArt17 = Convert.ToInt64(pl.Dtr_DevCapitalArt17 / factorHistorico);

                                String tipoPropietario = pl.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                                // A null or empty owner type on the related record defaults to
                                // "2"; any other value, including whitespace, is copied as stored.
                                if(tipoPropietario=="")
                                {
                                    a.TipoPropietario = "2";
                                }
                                else
                                {
                                    a.TipoPropietario = pl.ShrT_SocioAccionista.Sac_TipoPropietario ?? "";
                                }
                                
                                anexoGenerado.Add(a);
                                
                                
                            }      
                            // Inner join on IdPersona against the person Id. An entry whose person
                            // is not in the list is dropped, and a person Id that appears more
                            // than once yields one copy per match. The computed buckets are copied
                            // and Rut, Dv and Nombre come from the person. MontoExceso, RutTC and
                            // DvTC stay at their defaults for these entries.
                            anexo= anexoGenerado.Join(personas, com => com.IdPersona, per => per.Id, (com, per) => new Ddjj1941Dto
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
                                Inr= com.Inr,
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
                                TipoPropietario = com.TipoPropietario


                            }).ToList();
                    }

                    //agregar el saldo excesos
                    factorHistorico = 0;
                    // Only excess balances of the requested contributor are used, and each
                    // resulting entry is appended to the joined list rather than joined with
                    // persons.
                    var saldoExceso = unit.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    if(saldoExceso.Any())
                    {
                        // All excess entries share one date, 31 December of two years before the
                        // tax year: tax year N gives 31/12 of N − 2.
                        var an = AnnioTributario - 2;
                        // The date is built from its parts, so it does not depend on the current culture.
                        var fecha = new DateTime(an, 12, 31);

                        // The factor was just reset, so this always runs. It is requested with
                        // month 0 and the same commercial year and is then shared by every excess
                        // row. A missing or duplicated factor fails the same way as the lookup for
                        // each distribution row.
                        if (factorHistorico == 0)
                        {
                            var f = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0).SingleOrDefault();
                            factorHistorico = f.Valor;
                        }


                        foreach (ShrT_SaldoExcesoRetiro se in saldoExceso)
                        {
                            // Sums 28 amounts, null counted as zero, to decide whether the row
                            // yields an entry. The Anio amounts are added here without factor
                            // conversion. The NoImp, accumulated and DevCapitalArt17 fields are
                            // not part of the total, so a row holding only those is skipped.
                            long totalExceso = Convert.ToInt64(se.Exc_MontoExceso) + Convert.ToInt64(se.Exc_RentasExentas) + Convert.ToInt64(se.Exc_INR) + Convert.ToInt64(se.Exc_OtrasRentas) + Convert.ToInt64(se.Exc_RentasRAP) + Convert.ToInt64(se.Exc_RentasIsFut) + Convert.ToInt64(se.Exc_ConCredito01Ddan) + Convert.ToInt64(se.Exc_ConCredito31Ddan) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioDdan) + Convert.ToInt64(se.Exc_SinCreditoDdan) + Convert.ToInt64(se.Exc_ImputacionesRap) + Convert.ToInt64(se.Exc_ConCredito01DdanAnio) + Convert.ToInt64(se.Exc_ConCredito31DdanAnio) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToInt64(se.Exc_SinCreditoDdanAnio) + Convert.ToInt64(se.Exc_ConCredito01RaiAnio) + Convert.ToInt64(se.Exc_ConCredito31RaiAnio) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToInt64(se.Exc_SinCreditoNoRaiAnio) + Convert.ToInt64(se.Exc_ConCredito01Rai) + Convert.ToInt64(se.Exc_ConCredito31Rai) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(se.Exc_SinCreditoRai) + Convert.ToInt64(se.Exc_RentasExentasAnio) + Convert.ToInt64(se.Exc_INRAnio) + Convert.ToInt64(se.Exc_OtrasRentasAnio) + Convert.ToInt64(se.Exc_RentasRAPAnio) + Convert.ToInt64(se.Exc_RentasIsFutAnio);
                            // A zero or negative total produces no entry.
                            if(totalExceso > 0)
                            {
                                // Uses the same terms as the total except MontoExceso and
                                // ImputacionesRap, so it equals totalExceso minus those two.
                                var retiroHistorico = Convert.ToInt64(se.Exc_RentasExentas) + Convert.ToInt64(se.Exc_INR) + Convert.ToInt64(se.Exc_OtrasRentas) + Convert.ToInt64(se.Exc_RentasRAP) + Convert.ToInt64(se.Exc_RentasIsFut) + Convert.ToInt64(se.Exc_RentasExentasAnio) + Convert.ToInt64(se.Exc_INRAnio) + Convert.ToInt64(se.Exc_OtrasRentasAnio) + Convert.ToInt64(se.Exc_RentasRAPAnio) + Convert.ToInt64(se.Exc_RentasIsFutAnio) + Convert.ToInt64(se.Exc_ConCredito01Ddan) + Convert.ToInt64(se.Exc_ConCredito31Ddan) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioDdan) + Convert.ToInt64(se.Exc_SinCreditoDdan) + Convert.ToInt64(se.Exc_ConCredito01Rai) + Convert.ToInt64(se.Exc_ConCredito31Rai) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(se.Exc_SinCreditoRai) + Convert.ToInt64(se.Exc_ConCredito01RaiAnio) + Convert.ToInt64(se.Exc_ConCredito31RaiAnio) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToInt64(se.Exc_SinCreditoNoRaiAnio) + Convert.ToInt64(se.Exc_ConCredito01DdanAnio) + Convert.ToInt64(se.Exc_ConCredito31DdanAnio) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToInt64(se.Exc_SinCreditoDdanAnio);
                                // The excess amount is multiplied, not divided, by the factor and
                                // rounded to a whole number, and the historical withdrawals are
                                // subtracted. Example: MontoExceso 1000, factor 1.05 and
                                // retiroHistorico 800 give 1050 − 800 = 250. The result can be
                                // zero or negative.
                                var validacionRetiroActual = Convert.ToInt64(Math.Round(Convert.ToDecimal(se.Exc_MontoExceso) * factorHistorico)) - retiroHistorico;
                                // A new object per row is needed. The variable lives outside the
                                // loop, and reusing one instance would add the same object to the
                                // list repeatedly, each pass overwriting the values of the last.
                                anexoGuardado = new Ddjj1941Dto();
                                anexoGuardado.FechaRetiro = fecha;
                                anexoGuardado.MontoExceso = validacionRetiroActual;
                                // These buckets use the same formulas as the distribution rows,
                                // but with the month-0 factor.
                                anexoGuardado.ConCredito01 = Convert.ToInt64(se.Exc_ConCredito01Rai) + Convert.ToInt64(se.Exc_ConCredito01Ddan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_ConCredito01RaiAnio) + Convert.ToDecimal(se.Exc_ConCredito01DdanAnio) + Convert.ToDecimal(se.Exc_ConCredito01NoImp)) / factorHistorico, 0));
                                anexoGuardado.ConCredito31 = Convert.ToInt64(se.Exc_ConCredito31Rai) + Convert.ToInt64(se.Exc_ConCredito31Ddan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_ConCredito31RaiAnio) + Convert.ToDecimal(se.Exc_ConCredito31DdanAnio) + Convert.ToDecimal(se.Exc_ConCredito31NoImp)) / factorHistorico, 0));
                                anexoGuardado.ConCreditoIdpcVoluntario = Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioRai) + Convert.ToInt64(se.Exc_ConCreditoIDPCVoluntarioDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_ConCreditoIDPCVoluntarioRaiAnio) + Convert.ToDecimal(se.Exc_ConCreditoIDPCVoluntarioDdanAnio) + Convert.ToDecimal(se.Exc_ConCreditoIDPCVoluntarioNoImp)) / factorHistorico, 0));
                                anexoGuardado.SinCredito = Convert.ToInt64(se.Exc_SinCreditoRai) + Convert.ToInt64(se.Exc_SinCreditoDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_SinCreditoNoRaiAnio) + Convert.ToDecimal(se.Exc_SinCreditoDdanAnio) + Convert.ToDecimal(se.Exc_SinCreditoNoImp)) / factorHistorico, 0));
                                anexoGuardado.RentasExentas = (se.Exc_RentasExentas ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(se.Exc_RentasExentasAnio) / factorHistorico, 0));
                                anexoGuardado.Inr= (se.Exc_INR ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(se.Exc_INRAnio) / factorHistorico, 0));
                                anexoGuardado.RentasRAP = (se.Exc_RentasRAP ?? 0) + (se.Exc_OtrasRentas ?? 0) + (se.Exc_OtrasRentasAnio ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(se.Exc_RentasRAPAnio) / factorHistorico, 0));
                                anexoGuardado.RentasIsfut = (se.Exc_RentasIsFut ?? 0) + Convert.ToInt64(Math.Round(Convert.ToDecimal(se.Exc_RentasIsFutAnio) / factorHistorico, 0));
                                anexoGuardado.AcumNoRestSinDev01 = Convert.ToInt64(se.Exc_Acum01NoRestSinDevRai) + Convert.ToInt64(se.Exc_Acum01NoRestSinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum01NoRestSinDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum01NoRestSinDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum01NoRestSinDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.AcumNoRestConDev01 = Convert.ToInt64(se.Exc_Acum01NoRestConDevRai) + Convert.ToInt64(se.Exc_Acum01NoRestConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum01NoRestConDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum01NoRestConDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum01NoRestConDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.AcumRestSinDev01 = Convert.ToInt64(se.Exc_Acum01RestSinDevRai) + Convert.ToInt64(se.Exc_Acum01RestSinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum01RestSinDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum01RestSinDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum01RestSinDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.AcumRestConDev01 = Convert.ToInt64(se.Exc_Acum01RestConDevRai) + Convert.ToInt64(se.Exc_Acum01RestConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum01RestConDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum01RestConDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum01RestConDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.Acum01CreditoIpe = Convert.ToInt64(se.Exc_Acum01CreditoIPERai) + Convert.ToInt64(se.Exc_Acum01CreditoIPEDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum01CreditoIPERaiAnio) + Convert.ToDecimal(se.Exc_Acum01CreditoIPEDdanAnio) + Convert.ToDecimal(se.Exc_Acum01CreditoIPENoImp)) / factorHistorico, 0));
                                anexoGuardado.Acum31ConDev = Convert.ToInt64(se.Exc_Acum31ConDevNoRai) + Convert.ToInt64(se.Exc_Acum31ConDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum31ConDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum31ConDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum31ConDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.Acum31SinDev = Convert.ToInt64(se.Exc_Acum31SinDevNoRai) + Convert.ToInt64(se.Exc_Acum31SinDevDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum31SinDevRaiAnio) + Convert.ToDecimal(se.Exc_Acum31SinDevDdanAnio) + Convert.ToDecimal(se.Exc_Acum31SinDevNoImp)) / factorHistorico, 0));
                                anexoGuardado.Acum31CreditoIpe = Convert.ToInt64(se.Exc_Acum31CreditoIPERai) + Convert.ToInt64(se.Exc_Acum31CreditoIPEDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_Acum31CreditoIPERaiAnio) + Convert.ToDecimal(se.Exc_Acum31CreditoIPEDdanAnio) + Convert.ToDecimal(se.Exc_Acum31CreditoIPENoImp)) / factorHistorico, 0));
                                anexoGuardado.CredImpTasaEx21Lir = Convert.ToInt64(se.Exc_CreditoImpTasaEx21LirRai) + Convert.ToInt64(se.Exc_CreditoImpTasaEx21LirDdan) + Convert.ToInt64(Math.Round((Convert.ToDecimal(se.Exc_CreditoImpTasaEx21LirRaiAnio) + Convert.ToDecimal(se.Exc_CreditoImpTasaEx21LirDdanAnio) + Convert.ToDecimal(se.Exc_CreditoImpTasaEx21LirNoImp)) / factorHistorico, 0));
                                // Rounded by Convert.ToInt64 alone, as for the distribution rows'
                                // DevCapitalArt17.
                                anexoGuardado.DevCapitalArt17 = Convert.ToInt64(se.Exc_DevCapitalArt17 / factorHistorico);
                                // Rut and Dv are filled only for a positive RUT; otherwise they
                                // keep the entry's defaults.
                                if (se.Exc_Rut > 0)
                                {
                                    // The check digit is computed from the stored number rather
                                    // than read from the record.
                                    var dig = ValidacionRut.Digito(se.Exc_Rut);
                                    anexoGuardado.Rut = se.Exc_Rut;
                                    anexoGuardado.Dv = dig;

                                    // RutTC and DvTC repeat the RUT only when the adjusted excess
                                    // is positive.
                                    if (anexoGuardado.MontoExceso > 0)
                                    {
                                        anexoGuardado.RutTC = se.Exc_Rut;
                                        anexoGuardado.DvTC = dig;
                                    }

                                }

                                // The name comes straight from the excess record; IdPersona,
                                // SacId, Monto and TipoPropietario are not set for these entries.
                                anexoGuardado.Nombre = se.Exc_NombreSocio;
                                anexo.Add(anexoGuardado);

                            }
                        }

                    }
                }

                // The joined distribution entries come first, followed by the excess entries in
                // the order the excess rows are enumerated.
                return anexo;

            }
            catch (Exception ex)
            {
                // The "DAL" policy is applied first; its return value is not checked, and the
                // method then always throws.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The original exception is kept as the inner exception together with its message,
                // so callers get a SelnoRixException whatever failed inside the try block.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion
    }
}
