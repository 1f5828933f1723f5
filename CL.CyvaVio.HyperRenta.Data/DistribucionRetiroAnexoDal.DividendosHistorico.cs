/*
 * Builds combined rows for one person, or for all when IdSocio is -1, from
 * ShrT_DividendoAccionista and ShrT_EjecucionBienes records. Each amount is divided by the
 * FactorIPC factor for the month of the record's date in AnnioComercial and rounded to a whole
 * number. Dividend rows are built first and execution rows second, with one running counter in
 * Orden across both. The collected rows are then inner-joined with a person list to add Rut, check
 * digit and name, and the result is sorted by DtrId. All database reads happen inside one
 * UnitOfWork, and any exception goes through the "DAL" policy before being rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class DistribucionRetiroAnexoDal
    {
        /// <summary>
        /// Returns the merged rows for IdSocio, or for every person when IdSocio is -1, with
        /// amounts scaled by the factors of AnnioComercial. The result is empty when neither query
        /// yields rows, or when no row's IdPersona matches a person in the list fetched at the
        /// start. A failure along the way, including a month that returns more than one factor,
        /// surfaces as a SelnoRixException.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoHistorico(int IdSocio, int AnnioComercial)
        {
            try
            {
                // Stays empty, and is returned that way, unless the join at the end replaces it.
                List<DistribucionRetiroAnexoDto> _lstDistribucionRetiroAnexo = new List<DistribucionRetiroAnexoDto>();
                // Collects rows from both loops before person data is joined in, with all dividend
                // rows ahead of all execution rows.
                List<DistribucionRetiroAnexoDto> _listaAgregar = new List<DistribucionRetiroAnexoDto>();

                // Fetched once with a default FiltroDto, before the unit of work opens. The final
                // join matches on its Id, so any row whose IdPersona is absent from this list is
                // dropped from the result.
                List<PersonaDto> persona1 = Data.PersonaDal.ObtenerPersona(new FiltroDto(), false);

                // Reassigned for each row from the factor for that row's month. Because it is
                // nullable, each amount / factorMes is a nullable decimal, so Convert.ToInt64
                // takes its object overload and yields 0 when either operand is null.
                decimal? factorMes = 0;

                // One counter is shared by both loops, so Orden numbers dividend rows 1..n and
                // execution rows continue from n+1. For example, 3 dividends and 2 executions get
                // 1, 2, 3 and then 4, 5.
                short ordenLinea = 0;

                using (var objConexion = new UnitOfWork())
                {
                    // Both are declared as IEnumerable, and the queries assigned to them below are
                    // enumerated inside this using block while objConexion is open.
                    IEnumerable<ShrT_DividendoAccionista> lstDistribucionRetiroAnexo = null;
                    IEnumerable<ShrT_EjecucionBienes> lstEjecucionBienes = null;

                    // -1 selects every person but keeps only rows with Dva_MontoAct above zero. A
                    // specific IdSocio is matched against Per_Id and keeps rows of any amount,
                    // including zero or negative. The second OrderBy replaces the first as the
                    // primary key, so rows come out by Dvg_Fecha.
                    if (IdSocio == -1)
                        lstDistribucionRetiroAnexo = objConexion.ShrT_DividendoAccionista.GetAll().Where(p => p.Dva_MontoAct > 0).OrderBy(x => x.ShrT_SocioAccionista.Per_Id).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha);
                    else
                        lstDistribucionRetiroAnexo = objConexion.ShrT_DividendoAccionista.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio).OrderBy(x => x.ShrT_DividendoGeneral.Dvg_Fecha);

                    if (lstDistribucionRetiroAnexo.Any())
                    {
                        // The navigation properties ShrT_DividendoGeneral and ShrT_SocioAccionista
                        // are read for each row while objConexion is still open.
                        foreach (ShrT_DividendoAccionista item in lstDistribucionRetiroAnexo)
                        {
                            // Incremented before use, so the first row gets Orden 1.
                            ordenLinea = (short)(ordenLinea + 1);
                            DistribucionRetiroAnexoDto objDistribucionRetiroAnexoDto = new DistribucionRetiroAnexoDto();
                            // Only the month of the dividend date is used, and the year always
                            // comes from AnnioComercial. A dividend dated in another year
                            // therefore still takes the factor for that month in AnnioComercial.
                            int mesIntgracion = item.ShrT_DividendoGeneral.Dvg_Fecha.Month;
                            // SingleOrDefault throws if the lookup returns more than one factor
                            // for the month, and that exception lands in the catch below.
                            factorMes = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesIntgracion).SingleOrDefault().Valor;

                            objDistribucionRetiroAnexoDto.Orden = (int)ordenLinea;
                            objDistribucionRetiroAnexoDto.DtrId = item.Dva_Id;
                            objDistribucionRetiroAnexoDto.SacId = item.Sac_Id;
                            objDistribucionRetiroAnexoDto.DtrFecha = item.ShrT_DividendoGeneral.Dvg_Fecha;
                            // Each amount is divided by the month factor, and Convert.ToInt64
                            // rounds to the nearest whole number with ties going to even. For
                            // example, 1,050,000 with factor 1.05 gives 1,000,000, and 100 with
                            // factor 1.5 gives 66.67, stored as 67; a quotient of 2.5 would become
                            // 2. A factor of zero makes the decimal division throw
                            // DivideByZeroException. Every amount line below follows this same
                            // rule.
                            objDistribucionRetiroAnexoDto.DtrMontoHistorico = Convert.ToInt64(item.Dva_MontoHist / factorMes);
                            objDistribucionRetiroAnexoDto.DtrMontoActualizado = Convert.ToInt64(item.Dva_MontoAct / factorMes);
                            objDistribucionRetiroAnexoDto.DtrTotal = Convert.ToInt64(item.Dva_Total / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito01 = Convert.ToInt64(item.Dva_ConCredito01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31 = Convert.ToInt64(item.Dva_ConCredito31 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntario = Convert.ToInt64(item.Dva_ConCreditoIDPCVoluntario / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCredito = Convert.ToInt64(item.Dva_SinCredito / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasExentas = Convert.ToInt64(item.Dva_RentasExentas / factorMes);
                            objDistribucionRetiroAnexoDto.DtrINR = Convert.ToInt64(item.Dva_INR / factorMes);
                            objDistribucionRetiroAnexoDto.DtrOtrasRentas = Convert.ToInt64(item.Dva_OtrasRentas / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasRAP = Convert.ToInt64(item.Dva_RentasRAP / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasIsFut = Convert.ToInt64(item.Dva_RentasIsFut / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_ExeDisDespro = Convert.ToInt64(item.Dva_RentasExcesoDistrD / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_Ren1983AfecISFUT = Convert.ToInt64(item.Dva_RentasG31121983 / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_RenExeIGC = Convert.ToInt64(item.Dva_RentasCapPopu / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01SinDev = Convert.ToInt64(item.Dva_Acum01SinDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01ConDev = Convert.ToInt64(item.Dva_Acum01ConDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01CreditoIPE = Convert.ToInt64(item.Dva_Acum01CreditoIPE / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDev = Convert.ToInt64(item.Dva_Acum31ConDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDev = Convert.ToInt64(item.Dva_Acum31SinDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPE = Convert.ToInt64(item.Dva_Acum31CreditoIPE / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21Lir = Convert.ToInt64(item.Dva_CreditoImpTasaEx21Lir / factorMes);
                            objDistribucionRetiroAnexoDto.DtrDevCapitalArt17 = Convert.ToInt64(item.Dva_DevCapitalArt17 / factorMes);
                            // IdPersona is the key the final join uses to attach Rut, RutDv and
                            // NombreBusqueda from the person list.
                            objDistribucionRetiroAnexoDto.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            ///AGREGADO 28-10-2014 -> Apertura de la Devolución De Anexo de Capital
                            objDistribucionRetiroAnexoDto.DtrConCredito01Ddan = Convert.ToInt64(item.Dva_ConCredito01Ddan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31Ddan = Convert.ToInt64(item.Dva_ConCredito31Ddan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64(item.Dva_ConCreditoIDPCVoluntarioDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCreditoDdan = Convert.ToInt64(item.Dva_SinCreditoDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01SinDevDdan = Convert.ToInt64(item.Dva_Acum01SinDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01ConDevDdan = Convert.ToInt64(item.Dva_Acum01ConDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDevDdan = Convert.ToInt64(item.Dva_Acum31ConDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDevDdan = Convert.ToInt64(item.Dva_Acum31SinDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPEDdan = Convert.ToInt64(item.Dva_Acum31CreditoIPEDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64(item.Dva_CreditoImpTasaEx21LirDdan / factorMes);
                            //Fin

                            ////// Agregado Apertura de Utilidad no tributable //////
                            objDistribucionRetiroAnexoDto.DtrConCredito01NoImp = Convert.ToInt64(item.Dva_ConCredito01NoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31NoImp = Convert.ToInt64(item.Dva_ConCredito31NoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(item.Dva_ConCreditoIDPCVoluntarioNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCreditoNoImp = Convert.ToInt64(item.Dva_SinCreditoNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01SinDevNoImp = Convert.ToInt64(item.Dva_Acum01SinDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01ConDevNoImp = Convert.ToInt64(item.Dva_Acum01ConDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDevNoImp = Convert.ToInt64(item.Dva_Acum31ConDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDevNoImp = Convert.ToInt64(item.Dva_Acum31SinDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPENoImp = Convert.ToInt64(item.Dva_Acum31CreditoIPENoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64(item.Dva_CreditoImpTasaEx21LirNoImp / factorMes);
                            ////// Fin Agregado Apertura de Utilidad no tributable //////

                            objDistribucionRetiroAnexoDto.DtrImputacionesRap = Convert.ToInt64(item.Dva_ImputacionesRap / factorMes);

                            // Only dividend rows set GlsTipoTabla and the two TasaTef values.
                            // Execution rows leave these at their defaults and set GlsConcepto
                            // instead.
                            objDistribucionRetiroAnexoDto.GlsTipoTabla = "Dividendo";

                            // Both context variables are looked up again for every dividend row,
                            // one call each, with arguments that do not depend on the row.
                            objDistribucionRetiroAnexoDto.TasaTefInicial = Data.VariableContextoDal.ObtenerVariableContexto(Convert.ToByte((short)Util.DrareNor.Constantes.TablaVariableContexto.TasaTefInicial)).ValorDecimal;

                            objDistribucionRetiroAnexoDto.TasaTefFinal = Data.VariableContextoDal.ObtenerVariableContexto(Convert.ToByte((short)Util.DrareNor.Constantes.TablaVariableContexto.TasaTefFinal)).ValorDecimal;

                            _listaAgregar.Add(objDistribucionRetiroAnexoDto);
                        }
                    }

                    factorMes = 0;
                    // Here the single-shareholder filter compares IdSocio with Per_Id, as the
                    // dividend query does. Execution rows have no
                    // positive-amount filter.
                    if (IdSocio == -1)
                        lstEjecucionBienes = objConexion.ShrT_EjecucionBienes.GetAll();
                    else
                        lstEjecucionBienes = objConexion.ShrT_EjecucionBienes.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio);

                    if (lstEjecucionBienes.Any())
                    {
                        foreach (ShrT_EjecucionBienes item in lstEjecucionBienes)
                        {
                            ordenLinea = (short)(ordenLinea + 1);
                            DistribucionRetiroAnexoDto objDistribucionRetiroAnexoDto = new DistribucionRetiroAnexoDto();

                            // Uses the same month-only factor lookup as the dividend loop, keyed
                            // on Ejb_Fecha with the year from AnnioComercial.
                            int mesIntgracion = item.Ejb_Fecha.Month;
                            factorMes = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, mesIntgracion).SingleOrDefault().Valor;

                            objDistribucionRetiroAnexoDto.Orden = (int)ordenLinea;
                            // Ejb_Id fills the same DtrId field as Dva_Id in the dividend loop.
                            // Because the final sort is by DtrId, the two kinds of row interleave
                            // by id value rather than staying in Orden order.
                            objDistribucionRetiroAnexoDto.DtrId = item.Ejb_Id;
                            objDistribucionRetiroAnexoDto.DtrFecha = item.Ejb_Fecha;
                            objDistribucionRetiroAnexoDto.IdPersona = item.ShrT_SocioAccionista.Per_Id;
                            // Execution rows fill DtrMonto instead of DtrMontoHistorico and
                            // DtrMontoActualizado, and leave SacId unset. Their amounts use the
                            // same divide-and-round rule as dividend amounts.
                            objDistribucionRetiroAnexoDto.DtrMonto = Convert.ToInt64(item.Ejb_Monto / factorMes);
                            objDistribucionRetiroAnexoDto.DtrTotal = Convert.ToInt64(item.Ejb_Total / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito01 = Convert.ToInt64(item.Ejb_ConCredito01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31 = Convert.ToInt64(item.Ejb_ConCredito31 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntario = Convert.ToInt64(item.Ejb_ConCreditoIDPCVoluntario / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCredito = Convert.ToInt64(item.Ejb_SinCredito / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasExentas = Convert.ToInt64(item.Ejb_RentasExentas / factorMes);
                            objDistribucionRetiroAnexoDto.DtrINR = Convert.ToInt64(item.Ejb_INR / factorMes);
                            objDistribucionRetiroAnexoDto.DtrOtrasRentas = Convert.ToInt64(item.Ejb_OtrasRentas / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasRAP = Convert.ToInt64(item.Ejb_RentasRAP / factorMes);
                            objDistribucionRetiroAnexoDto.DtrRentasIsFut = Convert.ToInt64(item.Ejb_RentasIsFut / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_ExeDisDespro = Convert.ToInt64(item.Ejb_RentasExcesoDistrD / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_Ren1983AfecISFUT = Convert.ToInt64(item.Ejb_RentasG31121983 / factorMes);
                            objDistribucionRetiroAnexoDto.Dtr_RenExeIGC = Convert.ToInt64(item.Ejb_RentasCapPopu / factorMes);
                            // For these rows the 01 accumulators come from four NoRest/Rest fields
                            // mapped to their own DTO fields, so DtrAcum01SinDev and
                            // DtrAcum01ConDev stay unset.
                            objDistribucionRetiroAnexoDto.DtrAcumNoRestSinDev01 = Convert.ToInt64(item.Ejb_AcumNoRestSinDev01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcumNoRestConDev01 = Convert.ToInt64(item.Ejb_AcumNoRestConDev01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcumRestSinDev01 = Convert.ToInt64(item.Ejb_AcumRestSinDev01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcumRestConDev01 = Convert.ToInt64(item.Ejb_AcumRestConDev01 / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01CreditoIPE = Convert.ToInt64(item.Ejb_Acum01CreditoIPE / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDev = Convert.ToInt64(item.Ejb_Acum31ConDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDev = Convert.ToInt64(item.Ejb_Acum31SinDev / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPE = Convert.ToInt64(item.Ejb_Acum31CreditoIPE / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21Lir = Convert.ToInt64(item.Ejb_CreditoImpTasaEx21Lir / factorMes);
                            objDistribucionRetiroAnexoDto.DtrDevCapitalArt17 = Convert.ToInt64(item.Ejb_DevCapitalArt17 / factorMes);
                            ///AGREGADO 28-10-2014 -> Apertura de la Devolución De Anexo de Capital
                            objDistribucionRetiroAnexoDto.DtrConCredito01Ddan = Convert.ToInt64(item.Ejb_ConCredito01Ddan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31Ddan = Convert.ToInt64(item.Ejb_ConCredito31Ddan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioDdan = Convert.ToInt64(item.Ejb_ConCreditoIDPCVoluntarioDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCreditoDdan = Convert.ToInt64(item.Ejb_SinCreditoDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01SinDevDdan = Convert.ToInt64(item.Ejb_Acum01SinDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01ConDevDdan = Convert.ToInt64(item.Ejb_Acum01ConDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDevDdan = Convert.ToInt64(item.Ejb_Acum31ConDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDevDdan = Convert.ToInt64(item.Ejb_Acum31SinDevDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPEDdan = Convert.ToInt64(item.Ejb_Acum31CreditoIPEDdan / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirDdan = Convert.ToInt64(item.Ejb_CreditoImpTasaEx21LirDdan / factorMes);
                            //Fin
                            ////// Agregado Apertura de Utilidad no tributable //////
                            objDistribucionRetiroAnexoDto.DtrConCredito01NoImp = Convert.ToInt64(item.Ejb_ConCredito01NoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCredito31NoImp = Convert.ToInt64(item.Ejb_ConCredito31NoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrConCreditoIDPCVoluntarioNoImp = Convert.ToInt64(item.Ejb_ConCreditoIDPCVoluntarioNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrSinCreditoNoImp = Convert.ToInt64(item.Ejb_SinCreditoNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01SinDevNoImp = Convert.ToInt64(item.Ejb_Acum01SinDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum01ConDevNoImp = Convert.ToInt64(item.Ejb_Acum01ConDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31ConDevNoImp = Convert.ToInt64(item.Ejb_Acum31ConDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31SinDevNoImp = Convert.ToInt64(item.Ejb_Acum31SinDevNoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrAcum31CreditoIPENoImp = Convert.ToInt64(item.Ejb_Acum31CreditoIPENoImp / factorMes);
                            objDistribucionRetiroAnexoDto.DtrCreditoImpTasaEx21LirNoImp = Convert.ToInt64(item.Ejb_CreditoImpTasaEx21LirNoImp / factorMes);
                            ////// Fin Agregado Apertura de Utilidad no tributable //////
                            objDistribucionRetiroAnexoDto.DtrImputacionesRap = Convert.ToInt64(item.Ejb_ImputacionesRap / factorMes);
                            // Marks the row as coming from ShrT_EjecucionBienes; dividend rows
                            // leave GlsConcepto unset.
                            objDistribucionRetiroAnexoDto.GlsConcepto = "Ejecución de Bienes";
                            _listaAgregar.Add(objDistribucionRetiroAnexoDto);
                        }
                    }

                    // Performs an in-memory inner join on IdPersona == Id. Rows with no matching
                    // person are dropped, and a person Id listed twice would produce each matching
                    // row twice. Each result is a new DTO that copies the listed fields and adds
                    // Rut, DvRut and Nombre from the person; any DTO field not named here keeps
                    // its default. The join keeps _listaAgregar order, so dividend rows stay ahead
                    // of execution rows.
                    _lstDistribucionRetiroAnexo = _listaAgregar.Join(persona1,

                        com => com.IdPersona,
                        per => per.Id,
                        (com, per) => new DistribucionRetiroAnexoDto
                        {
                            Orden = com.Orden,
                            DtrId = com.DtrId,
                            IdPersona = com.IdPersona,
                            SacId = com.SacId,
                            Secuencia = com.Secuencia,
                            DtrFecha = com.DtrFecha,
                            Rut = per.Rut,
                            DvRut = per.RutDv,
                            Nombre = per.NombreBusqueda,
                            DtrConcepto = com.DtrConcepto,
                            DtrMonto = com.DtrMonto,
                            GlsConcepto = com.GlsConcepto,
                            DtrMontoHistorico = com.DtrMontoHistorico,
                            DtrMontoActualizado = com.DtrMontoActualizado,
                            DtrTotal = com.DtrTotal,
                            DtrConCredito01 = com.DtrConCredito01,
                            DtrConCredito31 = com.DtrConCredito31,
                            DtrConCreditoIDPCVoluntario = com.DtrConCreditoIDPCVoluntario,
                            DtrSinCredito = com.DtrSinCredito,
                            DtrRentasExentas = com.DtrRentasExentas.GetValueOrDefault(),
                            DtrINR = com.DtrINR.GetValueOrDefault(),
                            DtrOtrasRentas = com.DtrOtrasRentas.GetValueOrDefault(),
                            DtrRentasRAP = com.DtrRentasRAP,
                            DtrRentasIsFut = com.DtrRentasIsFut.GetValueOrDefault(),
                            Dtr_ExeDisDespro = com.Dtr_ExeDisDespro.GetValueOrDefault(),
                            Dtr_Ren1983AfecISFUT = com.Dtr_Ren1983AfecISFUT,
                            Dtr_RenExeIGC = com.Dtr_RenExeIGC.GetValueOrDefault(),
                            DtrAcum01SinDev = com.DtrAcum01SinDev,
                            DtrAcum01ConDev = com.DtrAcum01ConDev,
                            DtrAcumNoRestSinDev01 = com.DtrAcumNoRestSinDev01,
                            DtrAcumNoRestConDev01 = com.DtrAcumNoRestConDev01,
                            DtrAcumRestSinDev01 = com.DtrAcumRestSinDev01,
                            DtrAcumRestConDev01 = com.DtrAcumRestConDev01,
                            DtrAcum01CreditoIPE = com.DtrAcum01CreditoIPE,
                            DtrAcum31ConDev = com.DtrAcum31ConDev,
                            DtrAcum31SinDev = com.DtrAcum31SinDev,
                            DtrAcum31CreditoIPE = com.DtrAcum31CreditoIPE,
                            DtrCreditoImpTasaEx21Lir = com.DtrCreditoImpTasaEx21Lir,
                            DtrDevCapitalArt17 = com.DtrDevCapitalArt17,
                            ///Agregado 28-10-2014 -> Anexo de Capital
                            DtrConCredito01Ddan = com.DtrConCredito01Ddan,
                            DtrConCredito31Ddan = com.DtrConCredito31Ddan,
                            DtrConCreditoIDPCVoluntarioDdan = com.DtrConCreditoIDPCVoluntarioDdan,
                            DtrSinCreditoDdan = com.DtrSinCreditoDdan,
                            DtrAcum01SinDevDdan = com.DtrAcum01SinDevDdan,
                            DtrAcum01ConDevDdan = com.DtrAcum01ConDevDdan,
                            DtrAcum31ConDevDdan = com.DtrAcum31ConDevDdan,
                            DtrAcum31SinDevDdan = com.DtrAcum31SinDevDdan,
                            DtrAcum31CreditoIPEDdan = com.DtrAcum31CreditoIPEDdan,
                            DtrCreditoImpTasaEx21LirDdan = com.DtrCreditoImpTasaEx21LirDdan,
                            //Fin
                            ////// Agregado Apertura de Utilidad no tributable //////
                            DtrConCredito01NoImp = com.DtrConCredito01NoImp,
                            DtrConCredito31NoImp = com.DtrConCredito31NoImp,
                            DtrConCreditoIDPCVoluntarioNoImp = com.DtrConCreditoIDPCVoluntarioNoImp,
                            DtrSinCreditoNoImp = com.DtrSinCreditoNoImp,
                            DtrAcum01SinDevNoImp = com.DtrAcum01SinDevNoImp,
                            DtrAcum01ConDevNoImp = com.DtrAcum01ConDevNoImp,
                            DtrAcum31ConDevNoImp = com.DtrAcum31ConDevNoImp,
                            DtrAcum31SinDevNoImp = com.DtrAcum31SinDevNoImp,
                            DtrAcum31CreditoIPENoImp = com.DtrAcum31CreditoIPENoImp,
                            DtrCreditoImpTasaEx21LirNoImp = com.DtrCreditoImpTasaEx21LirNoImp,
                            ////// Fin Agregado Apertura de Utilidad no tributable //////
                            DtrImputacionesRap = com.DtrImputacionesRap,
                            GlsTipoTabla = com.GlsTipoTabla,
                            TasaTefInicial = com.TasaTefInicial,
                            TasaTefFinal = com.TasaTefFinal

                        }).ToList();
                }
                // Sorting happens after the unit of work is disposed, on the joined list only.
                // OrderBy is stable, so when a dividend and an execution share a DtrId value, such
                // as 7, the dividend row stays first as it did in the join.
                return _lstDistribucionRetiroAnexo.OrderBy(p => p.DtrId).ToList();
            }
            catch (Exception ex)
            {

                // The shared "DAL" policy handles the exception first, such as logging it. A
                // SelnoRixException wrapping the original is then always thrown, whatever the policy
                // returns.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
