/*
 * Builds the row lists for the 1909 sworn-statement transfer from the HyperRenta tables. One
 * method reads presumed-withdrawal rows through SqlZ and matches each row to a partner of the
 * contributor by person id. It deletes the rows whose person is not among those partners and
 * places each remaining amount in one of three asset columns. The other method walks partner
 * imputations through a UnitOfWork and prices each from its linked item value, donation detail,
 * donation or provisioned expense, scaled by the assigned percentage. It then joins the results
 * with all persons, keeps only non-zero amounts, and sends errors through the "DAL" exception
 * policy before rethrowing them wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        #region Retiros Presuntos SimulSHR (Simul --> SimulHR)
        /// <summary>
        /// Returns one Ddjj1909Dto per presumed-withdrawal row whose personaId belongs to a partner
        /// of IdContrib. Rows for any other person are deleted from the table as a side effect, so
        /// a second call reads fewer rows.
        /// </summary>
        public static List<Ddjj1909Dto> Traspaso1909_RetirosPresuntos(int IdContrib)
        {
            var lRetornar = new List<Ddjj1909Dto>();
            var lRetrirosPresuntos = SqlZ.GetAll("ShrT_RetirosPresuntos");
            // Output order follows the rows of lRetrirosPresuntos, not this Rut sort; Find returns
            // the first partner whose IdPersona matches.
            var lSocios = CompSocietDal.ObtenerSocioDistinct(IdContrib).OrderBy(p => p.Rut).ToList();
            foreach (var row in lRetrirosPresuntos)
            {
                var socio = lSocios.Find(s => s.IdPersona.Equals(row.GetInt("personaId")));
                if (socio == null)
                {
                    // The parameter must be added before ExcQry runs the statement that references
                    // @personaId. The statement removes every row for that person.
                    SqlZ.AddPar("personaId", row.GetInt("personaId"));
                    SqlZ.ExcQry("DELETE ShrT_RetirosPresuntos WHERE personaId = @personaId", true);
                    continue;
                }
                // Fecha is the first day of month mesUtiliz in 2022, and a month outside 1..12
                // makes the DateTime constructor throw. tipDeBien chooses the single column that
                // gets monBenAfe: 1 vehicles, 2 real estate, 3 other goods. For example, tipDeBien
                // 2 with monBenAfe 500 gives BienesRaices 500 and zeros elsewhere, and any other
                // code leaves all three columns at zero.
                lRetornar.Add(new Ddjj1909Dto
                {
                    Rut = socio.Rut,
                    Dv = socio.RutDv,
                    Fecha = new DateTime(2022, row.GetInt("mesUtiliz"), 1),
                    Nombre = socio.NombrePersona,
                    Descripcion = row.GetStr("descripci"),
                    TipoContribuyente = Gen.GetTipoPersona(socio.TipoPersona),
                    PartidasN1Art22Lir = 0,
                    AutomovSimilares = row.GetInt("tipDeBien") == 1 ? row.GetLng("monBenAfe") : 0,
                    BienesRaices = row.GetInt("tipDeBien") == 2 ? row.GetLng("monBenAfe") : 0,
                    OtrosBienes = row.GetInt("tipDeBien") == 3 ? row.GetLng("monBenAfe") : 0
                });
            }

            return lRetornar;

        }
        #endregion


        /// <summary>
        /// Builds rejected-expense annex rows from the ShrT_ImputacionSocio imputations and tags
        /// each row with TipoContrib. Only imputations whose partner maps to a loaded person and
        /// whose computed amount is non-zero are returned.
        /// </summary>
        public static List<GastosRechazadosAnexoDto> Traspaso1909(string TipoContrib)
        {
            // Divisor that turns the stored assigned percentage into a fraction, so 25 becomes
            // 0.25. IpnId restricts the first item-value lookup below.
            decimal dtw = 100;
            int intmag = 0;
            int intEco = 0;
            int IpnId = 10;
            int LtvIdVal = 0;
            try
            {                
                List<GastosRechazadosAnexoDto> lImpuestoAnexo = new List<GastosRechazadosAnexoDto>();
                List<GastosRechazadosAnexoDto> lImpuestosAnexoConItemValor = new List<GastosRechazadosAnexoDto>();
               
                // Loaded with an empty filter, outside the unit of work, and used only for the
                // join that supplies Rut, Dv, name and person type.
                var listaPersonas = PersonaDal.ObtenerPersona(new FiltroDto(), false);                
                using (var uow = new UnitOfWork())
                {
                    var lImputacionSocio = uow.ShrT_ImputacionSocio.GetAll();
                    if (lImputacionSocio.Any())
                    {
                        foreach (var impt in lImputacionSocio)
                        {                            
                            GastosRechazadosAnexoDto GRA = new GastosRechazadosAnexoDto();                             
                            GRA.ImsId = impt.Ims_Id;
                            // SacId carries the partner's person id, which is the key joined
                            // against listaPersonas.Id.
                            GRA.SacId = impt.ShrT_SocioAccionista.Per_Id;
                            GRA.ImsFecha = impt.Ims_Fecha;
                            intmag= (int)GRA.ImsFecha.Value.Month;
                            GRA.ImsPorcentSuscrito = impt.Ims_PorcentSuscrito;
                            GRA.ImsPorcentPagado = impt.Ims_PorcentPagado;
                            GRA.ImsPorcentAsignado = impt.Ims_PorcentAsignado / dtw;
                            // Ims_Monto is the fallback amount. The branches below run in the
                            // order item value, donation detail, donation, provisioned expense,
                            // and each branch that applies overwrites both the amount and the
                            // description.
                            GRA.MontoItemValor = impt.Ims_Monto;
                            GRA.ltvid = impt.Itv_id;
                            GRA.GprId = impt.Gpr_Id;
                            GRA.DndId = impt.Dnd_Id;
                            GRA.DnnId = impt.Dnn_Id;
                            
                            if (GRA.ltvid.HasValue)
                            {
                                GRA.ltvid = impt.ShrT_ItemValor.Itv_Id;
                                // Related item values sit at fixed offsets below the imputed item.
                                // For Itv_Id 50, the base amount comes from item 48 with Ipn_Id
                                // 10, and the updated amount comes from item 49 with any Ipn_Id,
                                // both in the same Eco_Id. SingleOrDefault throws if more than one
                                // row matches.
                                LtvIdVal = impt.ShrT_ItemValor.Itv_Id - 2;
                                intEco = impt.ShrT_ItemValor.Eco_Id;                                
                                var objitemvalor = uow.ShrT_ItemValor.GetAll().Where(p => p.Eco_Id == intEco && p.Ipn_Id == IpnId && p.Itv_Id == LtvIdVal).SingleOrDefault();

                                // Math.Round uses its default to-even rule, so 1000 × 0.25 gives
                                // 250 and 5 × 0.5 = 2.5 gives 2. When no item matches, Ims_Monto
                                // stays.
                                if (objitemvalor != null)
                                    GRA.MontoItemValor = (long)Math.Round(Convert.ToDecimal(objitemvalor.Itv_Valor) * GRA.ImsPorcentAsignado.GetValueOrDefault());
                                
                                LtvIdVal = LtvIdVal + 1;
                                var objitemvalorate= uow.ShrT_ItemValor.GetAll().Where(p => p.Eco_Id == intEco && p.Itv_Id == LtvIdVal).SingleOrDefault();
                                
                                if (objitemvalorate != null)
                                    GRA.MontoActualizado = (long)Math.Round(Convert.ToDecimal(objitemvalorate.Itv_Valor) * GRA.ImsPorcentAsignado.GetValueOrDefault());
                                
                                List<ItemPlantillaDto> lItemValor = ItemDal.ObtenerItemsValor(intEco);
                                // The description is the second entry of the economy's item list,
                                // so that list must hold at least two items or the indexing
                                // throws.
                                GRA.EstDescripcion = lItemValor[1].Valor;
                                
                            }
                            if (GRA.DndId.HasValue)
                            {
                                // A donation detail uses its affected expense, with null counting
                                // as zero, and takes its description from the parent donation.
                                var objdondetail = impt.ShrT_DonacionDetalle;                                
                                GRA.MontoItemValor = (long)Math.Round(Convert.ToDecimal(objdondetail.Dnd_GastoAfecto.GetValueOrDefault()) * GRA.ImsPorcentAsignado.GetValueOrDefault());                                
                                GRA.EstDescripcion = impt.ShrT_DonacionDetalle.ShrT_Donacion.Dnn_Descripcion;
                            }
                            if (GRA.DnnId.HasValue)
                            {
                                var objdon= impt.ShrT_Donacion;                                
                                GRA.MontoItemValor = (long)Math.Round(Convert.ToDecimal(objdon.Dnn_GastoAfectoAct.GetValueOrDefault()) * GRA.ImsPorcentAsignado.GetValueOrDefault());
                                GRA.EstDescripcion = objdon.Dnn_Descripcion;
                            }

                            if (GRA.GprId.HasValue)
                            {
                                // This branch scales Gpr_MontoPagado by the assigned fraction. It
                                // runs last, so its amount and description prevail over any
                                // earlier branch.
                                var objgasprov= impt.ShrT_GastoProvisionado;                                
                                GRA.MontoItemValor = (long)Math.Round(Convert.ToDecimal(objgasprov.Gpr_MontoPagado) * GRA.ImsPorcentAsignado.GetValueOrDefault());                                
                                GRA.EstDescripcion = objgasprov.Gpr_Descripcion;
                                
                            }                            
                            lImpuestosAnexoConItemValor.Add(GRA);
                        }
                    }
                    
                    // This is an inner join, so imputations whose SacId matches no person are
                    // dropped, and a person id that appears twice in listaPersonas would duplicate
                    // the row. Only MontoItemValor becomes PartidasN1Art22Lir; MontoActualizado is
                    // not carried over.
                    lImpuestoAnexo = (from impt in lImpuestosAnexoConItemValor
                                      join per in listaPersonas on impt.SacId equals per.Id
                                      select new GastosRechazadosAnexoDto
                                      {
                                          Fecha = impt.ImsFecha,
                                          Rut = per.Rut,
                                          Dv = per.RutDv,
                                          Nombre = per.NombreBusqueda,
                                          Descripcion = impt.EstDescripcion,
                                          TipoPersona =per.TipoPersona,
                                          TipoContribuyente = TipoContrib,
                                          PartidasN1Art22Lir= impt.MontoItemValor
                                      }).ToList();
                }
                // Removes rows whose amount is null or zero, including amounts that rounding
                // brought down to zero.
                lImpuestoAnexo = lImpuestoAnexo.Where(p => p.PartidasN1Art22Lir.GetValueOrDefault() != 0).ToList();
                var GastosRechazadosData = lImpuestoAnexo.OrderBy(p => p.ImsId).ToList();
                return GastosRechazadosData;
            }
            catch (Exception ex)
            {
                // The exception first goes to the "DAL" policy and is then rethrown with the
                // original as the inner exception. Callers therefore see a SelnoRixException
                // unless the policy call itself throws.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
