/*
 * Builds the DTO lists behind the certificate annexes from a contributor's stored tax data:
 * rejected expenses for a contributor or for one partner, excess withdrawals, IPC values, renta
 * líquida nodes and attributed-income amounts, plus small insert and update calls for
 * ShrT_RtaAtrbOtCant. Most renta líquida methods follow one path: pick ShrT_Estructura nodes by
 * fixed parent ids, take Eco_MonTotAcum from ShrT_EstructuraContrib, drop empty amounts and sort.
 * VarGlobal (IdContribuyente, DonacionesPlus) steers some of the queries. Cells returned by
 * ItemDal.ObtenerItemsValor supply the dates, codes and amounts for item-based expenses.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.CrossCutting;


namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// These are the static queries that assemble the annex figures. Each call opens its own
    /// UnitOfWork, so no entity tracking is shared between calls. Every exception is handled by the
    /// "DAL" policy and rethrown as SelnoRixException with the same message.
    /// </summary>
    public static class CertificadosAnexoDal
    {
        #region Gastos Rechazados
        /// <summary>
        /// ObtenerGastosRechazadosAllGRNoAsignados : retorna datos respecto a gastos no asignados
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <param name="AnnioTributario">AnnioTributario=id del anno tributario </param>
        /// <returns>GastosRechazadosAnexoDto</returns>
        public static List<GastosRechazadosAnexoDto> ObtenerGastosRechazadosAllGRNoAsignados(int idContrib, int AnnioTributario)
        {
            // Fills one list for the contributor from four sources, appended in a fixed order.
            // First come the non-assignable provisioned expenses. Next come partner imputations
            // linked to item valor rows. Then come item valor rows of template item 19 whose own
            // row marks them as not assignable. Last come the rejected donations from the table
            // chosen by VarGlobal.DonacionesPlus. Each source builds GastosRechazadosAnexoDto
            // entries with the same five fields (date, item, description, nominal and updated
            // amount), so the report can print them as one table.
            try
            {
                List<GastosRechazadosAnexoDto> dtoGastosRechazados = new List<GastosRechazadosAnexoDto>();
                int IdMonto = 0;
                int IdEcoId = 0;

                // sociosAccionistas is read once, before the unit of work opens. Only the two
                // donation branches below use it: they match each imputed partner's Per_Id against
                // IdPersona to get the TipoPersona that decides whether the imputation is listed.
                List<CompSocietDto> sociosAccionistas = CompSocietDal.ObtenerSocioAccionistas(VarGlobal.IdContribuyente);
                int Tipo = 1;
                int? idAnio = null;
                int? idMes = null;
                List<FactorDto> factores = FactorDal.ObtenerFactor(Tipo, idAnio, idMes);
                
                using (UnitOfWork uow = new UnitOfWork())
                {
                    // Provisioned expenses of this contributor that are not assignable become
                    // entries as they are. They carry the payment date, the estructura description
                    // as item, the expense description, and the paid amount both nominal and
                    // updated. This part needs no template cell and no partner data.
                    var queryGastosProvisionados = uow.ShrT_GastoProvisionado.GetAll().Where(p => p.ShrT_EstructuraContrib.ShrT_Contribuyente.Cnt_Id == idContrib && !p.Gpr_Asignable);
                    if (queryGastosProvisionados.Any())
                    {
                        foreach (var objEnt in queryGastosProvisionados)
                        {
                            GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                            dto.ImsFecha = objEnt.Gpr_FechaPago;
                            dto.EstItem = objEnt.ShrT_EstructuraContrib.ShrT_Estructura.Est_Descripcion;
                            dto.EstDescripcion = objEnt.Gpr_Descripcion;
                            dto.MontoNominal = objEnt.Gpr_MontoPagado;
                            dto.MontoActualizado = objEnt.Gpr_MontoPagadoAct;
                            dtoGastosRechazados.Add(dto);
                        }
                    }


                    //Por cada Item Valor buscar Montos correspondientes 
                    var queryItemValor = uow.ShrT_ItemValor.GetAll().Where(p => p.Ipn_Id == 19); //Codigo Item Plantilla 19 = Asignable
                    

                    // Each ShrT_ItemValor row of template item 19 is visited in turn. For the
                    // first one the partner block below runs. Then every row, the first included,
                    // goes on to build its own candidate entry from its template row.
                    if (queryItemValor.Any())
                    {
                        foreach (var objEnt in queryItemValor)
                        {
                                //Para cada Item con el atributo seteado a Asignable, 
                                //recorrer los socios de este item y extraer su monto para
                                //el calculo del Asignado
                                if (IdEcoId == 0)
                                {
                                    // The partner block runs at most once per call. IdEcoId starts
                                    // at 0 and is set to 1 after the block, even when col is
                                    // empty, so later item valor rows go straight to their own
                                    // entry.
                                    var col = CompSocietDal.ObtenerSocioAccionistasByFiltro(idContrib, 1); //obtiene lista completada desde LP_GenericList_S(@cctId,@empresaId)

                                    if (col.Any())
                                    {

                                        foreach (var socio in col)
                                        {


                                        // The imputations of the partner are read through the same
                                        // unit of work, matched on Sac_Id. Whether each one
                                        // produces an entry is decided by the check below.
                                        var queryImputacionSocio = uow.ShrT_ImputacionSocio.GetAll().Where(p => p.Sac_Id == socio.IdSocAcc);
                                      

                                        if (queryImputacionSocio.Any())
                                        {

                                            foreach (var objEntImput in queryImputacionSocio)
                                            {
                                                GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();

                                                // An imputation needs an item valor (Itv_id) to
                                                // reach its template row, and a non-zero Ims_Monto.
                                                // Negative amounts pass this check and are listed.
                                                if (objEntImput.Itv_id != null && objEntImput.Ims_Monto!=0)
                                                {
                                                    dto.EcoId = objEntImput.ShrT_ItemValor.Eco_Id; //Id DEL ITEM
                                                    // ObtenerItemsValor returns the template cells for
                                                    // the item's Eco_Id. Filtering them on Itv_Fila
                                                    // keeps the cells of this item valor's row, and
                                                    // cells 8 and 10 are then picked by Id.
                                                    // SingleOrDefault returns null for a missing cell
                                                    // and throws when the row holds two cells with the
                                                    // same Id.
                                                    List<ItemPlantillaDto> itemsEcoId = ItemDal.ObtenerItemsValor(dto.EcoId); 
                                                    var ItemsPag = itemsEcoId.Where(p => p.Fila == objEntImput.ShrT_ItemValor.Itv_Fila);

                                                    ItemPlantillaDto dtoDgi = ItemsPag.Where(p => p.Id == 8).SingleOrDefault(); //campo codigo dgi
                                                    ItemPlantillaDto dtoData = ItemsPag.Where(p => p.Id == 10).SingleOrDefault(); //campo valor ingreso por contabilidad
                                                   
                                                    dto.EstItem = objEntImput.ShrT_ItemValor.ShrT_EstructuraContrib.ShrT_Estructura.Est_Descripcion; //codigo estructura del item
                                                    // A missing cell 8 leaves EstDescripcion unset
                                                    // instead of failing. The dtoGastosRechaDonacion
                                                    // code further down reads its cells without such
                                                    // null checks.
                                                    if (dtoDgi != null) dto.EstDescripcion = dtoDgi.Valor; //codigo dgi del ItemPlantilla


                                                    dto.ImsFecha = objEntImput.Ims_Fecha; //Fecha Monto del ShrT_ImputacionSocio
                                                    // MontoActualizado comes straight from the
                                                    // imputation. MontoNominal starts at 0 and is
                                                    // replaced only when a non-zero assigned percentage
                                                    // exists, as computed below.
                                                    dto.MontoActualizado = objEntImput.Ims_Monto; //Monto del ShrT_ImputacionSocio
                                                    dto.MontoNominal = 0;
                                                    long valorNominal = 0;
                                                    // Convert.ToInt64 on text parses a whole number. A
                                                    // null Valor gives 0, while text with decimals,
                                                    // group separators or letters throws
                                                    // FormatException, which is rethrown as
                                                    // SelnoRixException.
                                                    if (dtoData != null) valorNominal = Convert.ToInt64(dtoData.Valor); //Valor Nominal del campo "Valor Ingreso por Contabilidad" del ItemPlantilla
                                                 
                                                    // The assigned percentage is stored on a 0 to 100
                                                    // scale, hence the division by 100 before it is
                                                    // applied. Example: a cell value of 1,000 and
                                                    // Ims_PorcentAsignado 12.25 give 122.5, which
                                                    // MidpointRounding.AwayFromZero turns into 123. A
                                                    // null or zero percentage keeps MontoNominal at 0.
                                                    if (objEntImput.Ims_PorcentAsignado != null)
                                                        if (objEntImput.Ims_PorcentAsignado.Value != 0)
                                                            dto.MontoNominal = (long)Math.Round((Convert.ToDecimal(valorNominal) * (objEntImput.Ims_PorcentAsignado.Value / 100)), 0, MidpointRounding.AwayFromZero);

                                                    //No era necesario sumar los items ya que nunca son mas de uno por columna

                                                    dtoGastosRechazados.Add(dto); 

                                                }
                                            }
                                        }
                                        break;
                                    }
                                    IdEcoId = 1;
                                }

                                }
                                // This part runs for every item valor of the query, whether or not
                                // the partner block ran for it. It builds one candidate entry from
                                // the cells of the item valor's own row, which Itv_Fila selects.
                                GastosRechazadosAnexoDto dtoGastosRechaDonacion = new GastosRechazadosAnexoDto();
                                dtoGastosRechaDonacion.EcoId = objEnt.Eco_Id; //Id DEL ITEM
                                int Estid = objEnt.Itv_Id;
                                string montoUtilidadReinversion = string.Empty;
                                List<ItemPlantillaDto> itemsEcoIdDonacion = ItemDal.ObtenerItemsValor(dtoGastosRechaDonacion.EcoId);
                                var ItemsPagDonacion = itemsEcoIdDonacion.Where(p => p.Fila == objEnt.Itv_Fila);
                                // The row must have exactly one item with Id 19. If there is none,
                                // SingleOrDefault returns null and .Valor throws. If there are
                                // two, SingleOrDefault throws. Convert.ToBoolean accepts only
                                // "True" or "False" in any casing and throws FormatException on
                                // other text. Every exception is rethrown as SelnoRixException.
                                Boolean GastosAsignables = Convert.ToBoolean(ItemsPagDonacion.Where(p => p.Id == 19).SingleOrDefault().Valor);

                                // Only rows whose cell 19 reads false are listed. Rows whose cell
                                // 19 is true add nothing here.
                                if (!GastosAsignables)
                                { 
                                    // IdMonto holds the Eco_Id of the last entry added. Both
                                    // branches fill the same fields from cells 7, 8, 10 and 18 and
                                    // add the entry, so IdMonto only decides which date parser is
                                    // used. Convert.ToDateTime returns DateTime.MinValue for a
                                    // null text, while DateTime.Parse throws
                                    // ArgumentNullException. Both parse the text with the current
                                    // culture.
                                    if (IdMonto != dtoGastosRechaDonacion.EcoId )
                                    {
                                        dtoGastosRechaDonacion.ImsFecha = Convert.ToDateTime(ItemsPagDonacion.Where(p => p.Id == 7).SingleOrDefault().Valor);
                                        dtoGastosRechaDonacion.EstItem = objEnt.ShrT_EstructuraContrib.ShrT_Estructura.Est_Descripcion; 
                                        dtoGastosRechaDonacion.EstDescripcion = ItemsPagDonacion.Where(p => p.Id == 8).SingleOrDefault().Valor;
                                        // Cells 10 and 18 must hold whole-number text. A missing
                                        // cell makes the .Valor read throw NullReferenceException,
                                        // in the same way as cell 19 above, and the whole call
                                        // fails.
                                        dtoGastosRechaDonacion.MontoNominal = Convert.ToInt64(ItemsPagDonacion.Where(p => p.Id == 10).SingleOrDefault().Valor);
                                        dtoGastosRechaDonacion.MontoActualizado = Convert.ToInt64(ItemsPagDonacion.Where(p => p.Id == 18).SingleOrDefault().Valor);
                                        
                                        IdMonto = dtoGastosRechaDonacion.EcoId;

                                        dtoGastosRechazados.Add(dtoGastosRechaDonacion);
                                    }
                                    else
                                    {
                                        dtoGastosRechaDonacion.ImsFecha = DateTime.Parse(ItemsPagDonacion.Where(p => p.Id == 7).SingleOrDefault().Valor);
                                        dtoGastosRechaDonacion.EstItem = objEnt.ShrT_EstructuraContrib.ShrT_Estructura.Est_Descripcion; //codigo estructura del item
                                        dtoGastosRechaDonacion.EstDescripcion = ItemsPagDonacion.Where(p => p.Id == 8).SingleOrDefault().Valor; //codigo dgi del ItemPlantilla
                                        dtoGastosRechaDonacion.MontoNominal = Convert.ToInt64(ItemsPagDonacion.Where(p => p.Id == 10).SingleOrDefault().Valor); //Valor Nominal del campo "Valor Ingreso por Contabilidad" del ItemPlantilla
                                        dtoGastosRechaDonacion.MontoActualizado = Convert.ToInt64(ItemsPagDonacion.Where(p => p.Id == 18).SingleOrDefault().Valor); //Monto de atributo Monto Actualizado
                                        IdMonto = dtoGastosRechaDonacion.EcoId;
                                        dtoGastosRechazados.Add(dtoGastosRechaDonacion);
                                    }
                                }
                        }
                    } // Fin de queryItemValor.Any()

                    // Agregar Donaciones Rechazadas (Restriccion a Socio Accionista Unico)
                    if (VarGlobal.DonacionesPlus)
                    {
                        // VarGlobal.DonacionesPlus picks the donation table. When it is set,
                        // ShrT_Donacion is used and its Dnn_ fields are read; otherwise the else
                        // branch reads ShrT_DonacionDetalle. An empty table adds nothing and skips
                        // building the date.
                        if (uow.ShrT_Donacion.GetAll().Any())
                        {
                            int añoCons = AnnioTributario - 1;
                            // The date is 31 December of the year before AnnioTributario. For
                            // example, 2024 gives 31/12/2023. It is built from its parts, so the
                            // current culture does not affect it.
                            DateTime fecha = new DateTime(añoCons, 12, 31);
                            foreach (var ObjEnt in uow.ShrT_Donacion.GetAll())
                            {
                                if (ObjEnt.Dnd_Asignable == true)
                                {
                                    // An assignable donation lists each partner imputation as its
                                    // own entry, with Ims_Monto as both the nominal and the
                                    // updated amount. An imputation is listed only when its
                                    // partner's TipoPersona passes
                                    // TipoPersonaAsigGastosRechazadosAfectos.
                                    List<Modelo.ShrT_ImputacionSocio> consultaSac = ObjEnt.ShrT_ImputacionSocio.ToList<Modelo.ShrT_ImputacionSocio>();
                                    foreach (var sac in consultaSac)
                                    {
                                        int perId = sac.ShrT_SocioAccionista.Per_Id;
                                        // SingleOrDefault gives null when the Per_Id is not in
                                        // sociosAccionistas, and the .TipoPersona read then throws
                                        // NullReferenceException. Two partners with the same
                                        // IdPersona make SingleOrDefault throw
                                        // InvalidOperationException. Both end as
                                        // SelnoRixException.
                                        var tipoPersona = sociosAccionistas.Where(p => p.IdPersona == perId).SingleOrDefault();
                                        if (TipoPersonaAsigGastosRechazadosAfectos(tipoPersona.TipoPersona))
                                        {
                                            GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                                            dto.ImsFecha = fecha;
                                            dto.EstItem = "Donaciones";
                                            dto.EstDescripcion = ObjEnt.Dnn_Descripcion;
                                            dto.MontoNominal = sac.Ims_Monto;
                                            dto.MontoActualizado = sac.Ims_Monto;

                                            dtoGastosRechazados.Add(dto);
                                        }
                                    }
                                }
                                else
                                {
                                    // A donation that is not assignable yields one entry for its
                                    // whole updated affected expense, and that amount is used as
                                    // both nominal and updated amount. A null or zero
                                    // Dnn_GastoAfectoAct adds nothing.
                                    if (ObjEnt.Dnn_GastoAfectoAct != null && ObjEnt.Dnn_GastoAfectoAct != 0)
                                    {
                                        GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                                        dto.ImsFecha = fecha;
                                        dto.EstItem = "Donaciones";
                                        dto.EstDescripcion = ObjEnt.Dnn_Descripcion;
                                        dto.MontoNominal = ObjEnt.Dnn_GastoAfectoAct;
                                        dto.MontoActualizado = ObjEnt.Dnn_GastoAfectoAct;

                                        dtoGastosRechazados.Add(dto);
                                    }
                                }

                            }
                        }
                    }
                    else // Agregar Donaciones Rechazadas (Restriccion A Porcentaje Propiedad)
                    {
                        // Same steps as the DonacionesPlus branch, but over ShrT_DonacionDetalle
                        // rows and their Dnd_ fields. The description comes from the detail row
                        // itself.
                        if (uow.ShrT_DonacionDetalle.GetAll().Any())
                        {
                            int añoCons = AnnioTributario - 1;
                            // This is the same 31 December date as the DonacionesPlus branch,
                            // built from AnnioTributario - 1.
                            DateTime fecha = new DateTime(añoCons, 12, 31);
                            foreach (var ObjEnt in uow.ShrT_DonacionDetalle.GetAll())
                            {
                                if (ObjEnt.Dnd_Asignable == true)
                                {
                                    List<Modelo.ShrT_ImputacionSocio> consultaSac = ObjEnt.ShrT_ImputacionSocio.ToList<Modelo.ShrT_ImputacionSocio>();
                                    foreach (var sac in consultaSac)
                                    {
                                        int perId = sac.ShrT_SocioAccionista.Per_Id;
                                        var tipoPersona = sociosAccionistas.Where(p => p.IdPersona == perId).SingleOrDefault();
                                        if (TipoPersonaAsigGastosRechazadosAfectos(tipoPersona.TipoPersona))
                                        {
                                            GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                                            dto.ImsFecha = fecha;
                                            dto.EstItem = "Donaciones";
                                            dto.EstDescripcion = ObjEnt.Dnd_Descripcion;
                                            dto.MontoNominal = sac.Ims_Monto;
                                            dto.MontoActualizado = sac.Ims_Monto;

                                            dtoGastosRechazados.Add(dto);
                                        }
                                    }
                                }
                                else

                                    if (ObjEnt.Dnd_GastoAfectoAct != null && ObjEnt.Dnd_GastoAfectoAct != 0)
                                    {
                                        // The else above has no braces, so it governs only the if
                                        // that follows it. A detail row that is not assignable is
                                        // listed when its Dnd_GastoAfectoAct is non-null and
                                        // non-zero.
                                        GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                                        dto.ImsFecha = fecha;
                                        dto.EstItem = "Donaciones";
                                        dto.EstDescripcion = ObjEnt.Dnd_Descripcion;
                                        dto.MontoNominal = ObjEnt.Dnd_GastoAfectoAct;
                                        dto.MontoActualizado = ObjEnt.Dnd_GastoAfectoAct;

                                        dtoGastosRechazados.Add(dto);
                                    }
                            }
                        }
                    }
                } //Fin unitofwork

                // OrderBy is a stable sort, so entries with equal ImsId keep the order in which
                // the four sources appended them.
                return dtoGastosRechazados.OrderBy(p => p.ImsId).ToList();
            }
            catch (Exception ex)
            {
                // HandleException applies the configured policy first. The new SelnoRixException
                // is then thrown whatever the policy did, and it keeps the caught exception as its
                // inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns true for partner person types 4 through 10 and 12. Type 11, anything below 4 and
        /// anything above 12 return false. The donation branches of
        /// ObtenerGastosRechazadosAllGRNoAsignados call it to decide which partner imputations are
        /// listed.
        /// </summary>
        public static bool TipoPersonaAsigGastosRechazadosAfectos(int tipoPersona)
        {
            if (tipoPersona == 4 || tipoPersona == 5 || tipoPersona == 6 ||
                tipoPersona == 7 || tipoPersona == 8 || tipoPersona == 9 ||
                tipoPersona == 10 || tipoPersona == 12)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Adds up a person's ShrT_RetirosPresuntos rows, read through SqlZ on the personaId
        /// column. Each monBenAfe is updated by the IPC factor for its mesUtiliz month in a fixed
        /// year. No rows give 0. The method has no try block, so a missing factor surfaces as a
        /// plain NullReferenceException instead of SelnoRixException.
        /// </summary>
        public static long ObtenerSumRetirosPresuntos(int idPer)
        {
            long sumaRetiros = 0;
            SqlRows retirosPresuntos = SqlZ.GetAllWhere("ShrT_RetirosPresuntos", "personaId", idPer, null);
            foreach (SqlRow retiro in retirosPresuntos)
            {
                FactorDto dtoFactor = FactorDal.ObtenerFactor((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, 2022, retiro.GetInt("mesUtiliz")).SingleOrDefault();
                // The factor is applied in decimal and each row is rounded before it is added.
                // Example: monBenAfe 10 with factor 1.05 gives 10.5, which rounds away from zero
                // to 11, and two such rows sum to 22.
                decimal montoActualizado = Convert.ToDecimal(retiro.GetLng("monBenAfe")) * Convert.ToDecimal(dtoFactor.Valor);
                sumaRetiros += (long)Math.Round(montoActualizado, 0, MidpointRounding.AwayFromZero);
            }
            return sumaRetiros;
        }

        /// <summary>
        /// ObtenerGastosRechazadosAllGRAsignados : retorna datos respecto a gastos asignados y no asignados
        /// </summary>
        /// <param name="IdSocio">IdSocio=id de la persona del socio </param>
        /// <param name="AnnioComercial">AnnioComercial=anno comercial </param>
        /// <returns>GastosRechazadosAnexoDto</returns>
        public static List<GastosRechazadosAnexoDto> ObtenerGastosRechazadosAllGRAsignados(int IdSocio, int AnnioComercial, int selectedIndex = 0)
        {
            // Fills the list for one partner. Each imputation with a positive amount becomes a
            // helper dto, its amounts scaled by the assigned percentage. A final LINQ union then
            // projects these dtos into report entries. vpccC3 turns the stored 0 to 100 percentage
            // into a fraction.
            int vpccC3 = 100;
                try
                {
                    // objetos utilizados
                    int idMonto = 0;
                    int idEcoId = 0;
                    int mes = 0;

                    List<GastosRechazadosAnexoDto> dtoGastosRechazados = new List<GastosRechazadosAnexoDto>();
                    List<GastosRechazadosAnexoDto> gastosRechazadosHlp = new List<GastosRechazadosAnexoDto>();
                    List<GastosRechazadosAnexoDto> gastosRechazadosFinal = new List<GastosRechazadosAnexoDto>();

                    //consulta que retorna datos referente a gastos no asignables (asignación manual)
                    using (UnitOfWork uow = new UnitOfWork())
                    {
                        // Imputations are matched on the partner's Per_Id rather than on Sac_Id,
                        // so every ShrT_SocioAccionista record carrying that person id
                        // contributes.
                        var queryImputacionSocio = uow.ShrT_ImputacionSocio.GetAll().Where(p => p.ShrT_SocioAccionista.Per_Id == IdSocio);

                        if (queryImputacionSocio.Any())
                        {
                            foreach (var objEnt in queryImputacionSocio)
                            {
                                // Only strictly positive amounts are kept. Zero and negative
                                // imputations reach neither helper list.
                                if (objEnt.Ims_Monto > 0)
                                {
                                    GastosRechazadosAnexoDto dto = new GastosRechazadosAnexoDto();
                                    dto.ImsId = objEnt.Ims_Id;
                                    dto.SacId = objEnt.Sac_Id;
                                    dto.ImsFecha = objEnt.Ims_Fecha;
                                    // ImsFecha.Value needs the imputation date to be set. A null
                                    // Ims_Fecha throws InvalidOperationException here, which is
                                    // rethrown as SelnoRixException.
                                    mes = dto.ImsFecha.Value.Month;
                                    dto.ImsPorcentSuscrito = objEnt.Ims_PorcentSuscrito;
                                    dto.ImsPorcentPagado = objEnt.Ims_PorcentPagado;
                                    // A null percentage stays null through the division. The steps
                                    // below treat it in two ways. The item valor step uses .Value
                                    // and throws on null. The donation and provisioned expense
                                    // steps use GetValueOrDefault, which treats null as 0 and
                                    // yields zero amounts.
                                    dto.ImsPorcentAsignado = objEnt.Ims_PorcentAsignado; // porcentaje asignable
                                    dto.ImsPorcentAsignado = dto.ImsPorcentAsignado / vpccC3; // 0,54
                                    dto.ltvid = objEnt.Itv_id;
                                    dto.GprId = objEnt.Gpr_Id;
                                    dto.DndId = objEnt.Dnd_Id;
                                    dto.DnnId = objEnt.Dnn_Id;

                                    // si al imputar existió una modificación en aménd seleccionado se obtiene los datos del mismo, caso contrario
                                    // se obtienen los más antiguos.
                                    if (dto.ltvid != null)
                                    {
                                        dto.ltvid = objEnt.ShrT_ItemValor.Itv_Id;
                                        idEcoId = objEnt.ShrT_ItemValor.Eco_Id; //Id DEL ITEM
                                        // For an item valor imputation, the template cells of the
                                        // item's Fila supply the description (cell 8) and the
                                        // nominal value (cell 10). Itv_Fila.Value requires the row
                                        // number to be set. A missing cell 8 or 10 makes the
                                        // .Valor read throw NullReferenceException.
                                        List<ItemPlantillaDto> itemsEcoId = ItemDal.ObtenerItemsValor(idEcoId);
                                        var ItemsPag = itemsEcoId.Where(p => p.Fila == objEnt.ShrT_ItemValor.Itv_Fila.Value).ToList();

                                        dto.EstDescripcion = ItemsPag.Where(p => p.Id == 8).SingleOrDefault().Valor; //codigo dgi del ItemPlantilla

                                        dto.MontoItemValor = Convert.ToInt64(ItemsPag.Where(p => p.Id == 10).SingleOrDefault().Valor); //Valor Nominal del campo "Valor Ingreso por Contabilidad" del ItemPlantilla
                                        // The nominal cell value is scaled by the fraction and
                                        // rounded away from zero. Example: 25 at 0.5 gives 12.5,
                                        // stored as 13. MontoActualizado takes the imputation
                                        // amount as it is.
                                        dto.MontoItemValor = (long)Math.Round(Convert.ToDecimal(dto.MontoItemValor.Value) * dto.ImsPorcentAsignado.Value, 0, MidpointRounding.AwayFromZero);
                                        dto.MontoActualizado = objEnt.Ims_Monto; //Monto del ShrT_ImputacionSocio

                                    }

                                    // Imputations tied to a donation detail, a donation or a
                                    // provisioned expense are recalculated below and also go to
                                    // gastosRechazadosFinal, which keeps its own EstItem. Every
                                    // dto, tied or not, is added to gastosRechazadosHlp at the end
                                    // of the block.
                                    if (dto.DndId != null || dto.DnnId != null || dto.GprId != null)
                                    {

                                        // As in ObtenerGastosRechazadosAllGRNoAsignados,
                                        // VarGlobal.DonacionesPlus picks the donation model.
                                        // Without it only detail-based imputations (DndId) are
                                        // recalculated; with it only donation-based ones (DnnId)
                                        // are.
                                        if (!VarGlobal.DonacionesPlus)
                                        {
                                            if (dto.DndId != null)
                                            {
                                                var donDetalle = objEnt.ShrT_DonacionDetalle;
                                                var donacion = objEnt.ShrT_DonacionDetalle.ShrT_Donacion;

                                                dto.DndId = donDetalle.Dnd_Id;
                                                dto.DnnId = donDetalle.Dnn_Id;

                                                // Convert.ToInt64 on the decimal product rounds to
                                                // the nearest whole number, with ties going to even.
                                                // Example: an affected expense of 25 at 0.5 gives
                                                // 12.5 and becomes 12, where the item valor step
                                                // above gives 13 for the same figures. EstItem and
                                                // EstDescripcion both take the parent donation's
                                                // description.
                                                dto.MontoItemValor = Convert.ToInt64(donDetalle.Dnd_GastoAfecto.GetValueOrDefault() * dto.ImsPorcentAsignado.GetValueOrDefault());

                                                dto.MontoActualizado = Convert.ToInt64(donDetalle.Dnd_GastoAfectoAct.GetValueOrDefault() * dto.ImsPorcentAsignado.GetValueOrDefault());

                                                dto.EstDescripcion = donacion.Dnn_Descripcion;

                                                dto.EstItem = donacion.Dnn_Descripcion;
                                            }
                                        }
                                        else
                                        {
                                            if (dto.DnnId != null)
                                            {
                                                // When the imputation's donation navigation is null,
                                                // the dto keeps the values the earlier steps set, or
                                                // its defaults. Otherwise only the updated affected
                                                // expense is used, so MontoItemValor equals
                                                // MontoActualizado.
                                                var donacion = objEnt.ShrT_Donacion;

                                                if (donacion != null)
                                                {
                                                    dto.MontoActualizado = Convert.ToInt64(donacion.Dnn_GastoAfectoAct.GetValueOrDefault() * dto.ImsPorcentAsignado.GetValueOrDefault());

                                                    dto.MontoItemValor = dto.MontoActualizado;

                                                    dto.EstDescripcion = donacion.Dnn_Descripcion;

                                                    dto.EstItem = donacion.Dnn_Descripcion;
                                                }
                                            }

                                        }

                                        // The provisioned expense is looked up by Gpr_Id in the
                                        // same unit of work. Because this step runs last, its
                                        // item, amounts and description replace any set by the
                                        // donation step for the same dto.
                                        if (dto.GprId != null)
                                        {
                                            //consulta que retorna datos de gastos no asignables (gasto provisionado) 
                                            var queryGastoProvisionado = uow.ShrT_GastoProvisionado.GetAll().Where(p => p.Gpr_Id == dto.GprId).SingleOrDefault();

                                            if (queryGastoProvisionado != null)
                                            {
                                                dto.EstItem = queryGastoProvisionado.ShrT_EstructuraContrib.ShrT_Estructura.Est_Descripcion;

                                                // Math.Round with no mode also rounds ties to even.
                                                // Example: a paid amount of 25 at 0.5 gives 12.5,
                                                // stored as 12. The updated amount below is scaled
                                                // the same way.
                                                dto.MontoItemValor = Convert.ToInt64(Math.Round(Convert.ToDecimal(queryGastoProvisionado.Gpr_MontoPagado) * (dto.ImsPorcentAsignado.GetValueOrDefault()), 0));

                                                dto.MontoActualizado = Convert.ToInt64(Math.Round(Convert.ToDecimal(queryGastoProvisionado.Gpr_MontoPagadoAct) * (dto.ImsPorcentAsignado.GetValueOrDefault()), 0)); //Monto total de la imputacion

                                                dto.EstDescripcion = queryGastoProvisionado.Gpr_Descripcion;
                                            }
                                        }

                                        gastosRechazadosFinal.Add(dto);
                                    }

                                    gastosRechazadosHlp.Add(dto);
                                } // val. monto debe ser mayor a 0
                            } // foreach queryImputacionSocio
                        } // val. existen datos queryImputacionSocio

                        // The helper list is joined in memory to ShrT_ItemValor,
                        // ShrT_EstructuraContrib and ShrT_Estructura. Only dtos whose ltvid finds
                        // an item valor appear in the first part, labelled with the estructura
                        // description; a null ltvid matches nothing. The second part adds the
                        // gastosRechazadosFinal dtos with their own EstItem. Both projections map
                        // MontoItemValor to MontoNominal and build new objects that leave ImsId
                        // unset.
                        dtoGastosRechazados = 
                                                    (from impt in gastosRechazadosHlp
                                                     join itm in uow.ShrT_ItemValor.GetAll() on impt.ltvid equals itm.Itv_Id
                                                     join estContrib in uow.ShrT_EstructuraContrib.GetAll() on itm.Eco_Id equals estContrib.Eco_Id
                                                     join estr in uow.ShrT_Estructura.GetAll() on estContrib.Est_Id equals estr.Est_Id
                                                     select new GastosRechazadosAnexoDto
                                                     {
                                                         ImsFecha = impt.ImsFecha,
                                                         EstItem = estr.Est_Descripcion,
                                                         EstDescripcion = impt.EstDescripcion,
                                                         MontoActualizado = impt.MontoActualizado,
                                                         MontoNominal = impt.MontoItemValor,
                                                     }).Union(
                                                     from impt in gastosRechazadosFinal
                                                     select new GastosRechazadosAnexoDto
                                                     {
                                                         ImsFecha = impt.ImsFecha,
                                                         EstItem = impt.EstItem,
                                                         EstDescripcion = impt.EstDescripcion,
                                                         MontoActualizado = impt.MontoActualizado,
                                                         MontoNominal = impt.MontoItemValor,
                                                     }).ToList();

                    } // unitofwork

                    // With ImsId left at its default by the projection, the stable OrderBy keeps
                    // the union's order: joined helper entries first, then the
                    // gastosRechazadosFinal entries.
                    List<GastosRechazadosAnexoDto> dtoEnt = dtoGastosRechazados.OrderBy(p => p.ImsId).ToList();

                    // selectedIndex 3 overwrites EstItem on every returned entry with one fixed
                    // label, in place of the estructura and donation descriptions. Any other index
                    // leaves the labels as built.
                    if (selectedIndex == 3)
                    {
                        foreach (var rec in dtoEnt)
                            rec.EstItem = "Gastos afectos al inciso 3°, del art 21 LIR";
                    }

                    return dtoEnt;
                    
                }
                catch (Exception ex)
                {
                    ExceptionPolicy.HandleException(ex, "DAL");
                    throw new SelnoRixException(ex.Message, ex, "DAL");
                }
        }
        #endregion

        #region Retiros
        public static List<ExcesoRetiroAnexoDto> ObtenerExcesoRetiros(int idContrib, int AnnioComercial, string TipoRegimen, bool anioAnterior = false)
        {
            // Makes one entry per ShrT_SaldoExcesoRetiro row of the contributor. By default the
            // rows come from the current database through the unit of work. When anioAnterior is
            // true they come from the previous year's data through SqlZ.ExcQryAnioAnt. One IPC
            // factor, read once before the branch, updates every row's nominal excess.
            try
            {
                List<ExcesoRetiroAnexoDto> dtoExcesoRet = new List<ExcesoRetiroAnexoDto>();
                // ObtenerFactorInicio is asked for the IPC factor of AnnioComercial, month 0, with
                // the anioAnterior flag, and SingleOrDefault expects a single factor. A missing
                // factor leaves dtoFactor null, and the first row's dtoFactor.Valor then throws.
                // With no rows the factor is never read.
                FactorDto dtoFactor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, AnnioComercial, 0, anioAnterior).SingleOrDefault(); //Año comercial
                if (!anioAnterior) //llama al valor de excesos o reajustes calculados en el proceso de liquidación
                {
                    using (UnitOfWork uow = new UnitOfWork())
                    {
                        var queryExcesos = uow.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == idContrib);
                        if (queryExcesos.Any())
                        {
                            foreach (var objEnt in queryExcesos)
                            {
                                ExcesoRetiroAnexoDto dto = new ExcesoRetiroAnexoDto
                                {
                                    CntId = objEnt.Cnt_Id,
                                    RutSocio = objEnt.Exc_Rut,
                                    NombreSocio = objEnt.Exc_NombreSocio,
                                    MontoNominal = objEnt.Exc_MontoExceso
                                };
                                dto.Factor = dtoFactor.Valor;
                                // Convert.ToInt64 rounds the product to the nearest whole number,
                                // with ties going to even. Example: nominal 100 and factor 1.125
                                // give 112.5, stored as 112, so ReajusteAnual below is 12.
                                dto.MontoActualizado = Convert.ToInt64(dto.MontoNominal * dto.Factor);

                                //ReajusteAnual
                                dto.ReajusteAnual = dto.MontoActualizado - dto.MontoNominal;

                                // ExcesoRetiro adds up the row's Exc_ rent and credit columns,
                                // both the plain and the Anio versions. Each null column counts as
                                // 0 through GetValueOrDefault.
                                dto.ExcesoRetiro = Convert.ToInt64(objEnt.Exc_RentasExentas.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_INR.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_OtrasRentas.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasRAP.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasIsFut.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasExentasAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_INRAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_OtrasRentasAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasRAPAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasIsFutAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito01Ddan.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito31Ddan.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_SinCreditoDdan.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito01Rai.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito31Rai.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRai.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_SinCreditoRai.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito01RaiAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito31RaiAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_SinCreditoNoRaiAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito01DdanAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCredito31DdanAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_SinCreditoDdanAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasExcesoDistrD.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasExcesoDistrDAnio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasG31121983.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasG31121983Anio.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasCapPopu.GetValueOrDefault())
                                                + Convert.ToInt64(objEnt.Exc_RentasCapPopuAnio.GetValueOrDefault());

                                // The check digit is computed from RutSocio after the amounts. The
                                // anioAnterior branch computes it inside the object initializer
                                // from Exc_Rut instead.
                                dto.DvRut = CL.CyvaVio.HyperRenta.CrossCutting.ValidacionRut.Digito(dto.RutSocio);
                                dtoExcesoRet.Add(dto);
                            }
                        }
                    }
                }
                else //llama a valor de excesos o reajustes calculados en el proceso de liquidación del año anterior
                {
                    // The previous-year query puts the integer idContrib into the SQL text and
                    // reads each column through the SqlZ getters by name. Those names must exist
                    // in ShrT_SaldoExcesoRetiro in that database, or the getters fail.
                    var dr = SqlZ.ExcQryAnioAnt("SELECT * FROM ShrT_SaldoExcesoRetiro WHERE Cnt_Id = " + idContrib, true);
                    foreach (var obj in dr)
                    {
                        ExcesoRetiroAnexoDto dto = new ExcesoRetiroAnexoDto
                        {
                            CntId = obj.GetInt("Cnt_Id"),
                            RutSocio = obj.GetInt("Exc_Rut"),
                            DvRut = CL.CyvaVio.HyperRenta.CrossCutting.ValidacionRut.Digito(obj.GetInt("Exc_Rut")),
                            NombreSocio = obj.GetStr("Exc_NombreSocio"),
                            MontoNominal = obj.GetLng("Exc_MontoExceso")
                        };
                        dto.Factor = dtoFactor.Valor;
                        // Factor, updated amount and ReajusteAnual follow the same steps and
                        // rounding as the current-year branch. ExcesoRetiro below sums the same
                        // columns, read with GetLng.
                        dto.MontoActualizado = Convert.ToInt64(dto.MontoNominal * dto.Factor);

                        //ReajusteAnual
                        dto.ReajusteAnual = dto.MontoActualizado - dto.MontoNominal;

                        //ExcesoRetiro
                        dto.ExcesoRetiro = obj.GetLng("Exc_RentasExentas") + obj.GetLng("Exc_INR") + obj.GetLng("Exc_OtrasRentas")
                                        + obj.GetLng("Exc_RentasRAP") + obj.GetLng("Exc_RentasIsFut") + obj.GetLng("Exc_RentasExentasAnio")
                                        + obj.GetLng("Exc_INRAnio") + obj.GetLng("Exc_OtrasRentasAnio") + obj.GetLng("Exc_RentasRAPAnio")
                                        + obj.GetLng("Exc_RentasIsFutAnio") + obj.GetLng("Exc_ConCredito01Ddan") + obj.GetLng("Exc_ConCredito31Ddan")
                                        + obj.GetLng("Exc_ConCreditoIDPCVoluntarioDdan") + obj.GetLng("Exc_SinCreditoDdan")
                                        + obj.GetLng("Exc_ConCredito01Rai") + obj.GetLng("Exc_ConCredito31Rai")
                                        + obj.GetLng("Exc_ConCreditoIDPCVoluntarioRai") + obj.GetLng("Exc_SinCreditoRai")
                                        + obj.GetLng("Exc_ConCredito01RaiAnio") + obj.GetLng("Exc_ConCredito31RaiAnio")
                                        + obj.GetLng("Exc_ConCreditoIDPCVoluntarioRaiAnio") + obj.GetLng("Exc_SinCreditoNoRaiAnio")
                                        + obj.GetLng("Exc_ConCredito01DdanAnio") + obj.GetLng("Exc_ConCredito31DdanAnio")
                                        + obj.GetLng("Exc_ConCreditoIDPCVoluntarioDdanAnio") + obj.GetLng("Exc_SinCreditoDdanAnio")
                                        + obj.GetLng("Exc_RentasExcesoDistrD") + obj.GetLng("Exc_RentasExcesoDistrDAnio")
                                        + obj.GetLng("Exc_RentasG31121983") + obj.GetLng("Exc_RentasG31121983Anio")
                                        + obj.GetLng("Exc_RentasCapPopu") + obj.GetLng("Exc_RentasCapPopuAnio");

                        dtoExcesoRet.Add(dto);
                    }
                }

                return dtoExcesoRet;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        //Obtener los retiros desde tabla "ShrT_SaldoExcesoRetiro
        public static List<ExcesoRetiroDto> ObtenerExcesoRetiros(int annioComercial, string tipoRegimen)
        {
            // Lists rows of ShrT_SaldoExcesoRetiro from the current database, over the whole
            // table. A row is kept only while its updated excess stays positive after the Ddan and
            // Rai columns are subtracted.
            try
            {
                List<ExcesoRetiroDto> dtoExcesoRet = new List<ExcesoRetiroDto>();
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryExcesos = uow.ShrT_SaldoExcesoRetiro.GetAll().ToList<Modelo.ShrT_SaldoExcesoRetiro>();
                    if (queryExcesos.Any())
                    {
                        foreach (var objEnt in queryExcesos)
                        {
                            ExcesoRetiroDto dto = new ExcesoRetiroDto();
                            dto.CntId = objEnt.Cnt_Id;
                            dto.Rut = objEnt.Exc_Rut;
                            dto.NombreSocio = objEnt.Exc_NombreSocio;
                            // The factor is fetched again for each row with the same arguments, so
                            // every row gets the same value. A missing factor makes
                            // dtoFactor.Valor throw NullReferenceException, rethrown as
                            // SelnoRixException.
                            FactorDto dtoFactor = FactorDal.ObtenerFactorInicio((int)Util.DrareNor.Constantes.TipoFactor.FactorIPC, annioComercial, 0, false).SingleOrDefault();
                            dto.MontoExceso = Convert.ToInt64(objEnt.Exc_MontoExceso.GetValueOrDefault() * dtoFactor.Valor);
                            long montoDdan = 0;
                            // montoDdan sums part of the columns that the anexo overload adds into
                            // ExcesoRetiro. It leaves out the RentasExcesoDistrD, RentasG31121983
                            // and RentasCapPopu columns and their Anio versions. Null columns
                            // count as 0.
                            montoDdan = Convert.ToInt64(objEnt.Exc_RentasExentas.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_INR.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_OtrasRentas.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_RentasRAP.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_RentasIsFut.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_RentasExentasAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_INRAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_OtrasRentasAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_RentasRAPAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_RentasIsFutAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito01Ddan.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito31Ddan.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdan.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_SinCreditoDdan.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito01Rai.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito31Rai.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRai.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_SinCreditoRai.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito01RaiAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito31RaiAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioRaiAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_SinCreditoNoRaiAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito01DdanAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCredito31DdanAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_ConCreditoIDPCVoluntarioDdanAnio.GetValueOrDefault())
                                        + Convert.ToInt64(objEnt.Exc_SinCreditoDdanAnio.GetValueOrDefault());

                                dto.MontoExceso = dto.MontoExceso - montoDdan;

                                dto.Dv = CL.CyvaVio.HyperRenta.CrossCutting.ValidacionRut.Digito(objEnt.Exc_Rut);
                                // Example: an excess of 1,000,000 with factor 1.05 gives
                                // 1,050,000. A montoDdan of 800,000 leaves 250,000 and the row is
                                // kept. A montoDdan of 1,050,000 or more leaves zero or less and
                                // the row is dropped.
                                if (dto.MontoExceso > 0)
                                    dtoExcesoRet.Add(dto);
                        }
                    }
                }

                return dtoExcesoRet;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }
        #endregion

        #region IPC
        public static decimal ObtieneTablaIPC(int Annio, int Mes)
        {
            // Returns nIPC for the given year and month from ShrT_TablaIPC. No matching row gives
            // 0, and a null nIPC also gives 0. When several rows match, the loop keeps the value
            // of the last row enumerated.
            try
            {
                // objetos utilizados
                decimal ipc = 0;

                //consulta que retorna valor IPC
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryTablaIPC = uow.ShrT_TablaIPC.GetAll().Where(p => p.nAnio == Annio && p.nMes == Mes);
                    if (queryTablaIPC.Any())
                    {
                        foreach (var objEnt in queryTablaIPC)
                        {
                            TablaIPCdto dto = new TablaIPCdto();
                            ipc = objEnt.nIPC.GetValueOrDefault();
                        }
                    }
                    return ipc;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        #endregion

        #region DETERMINACION RENTA LÍQUIDA
        /// <summary>
        /// ObtenerAgregados : retorna datos de determinación renta líquida Agregados
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <param name="TipoEstr">TipoEstr=tipo de estructura del régimen tributario </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerAgregados(int idContrib, int TipoEstr, int Report)
        {
            // Collects the Agregados nodes whose parents are in the lists below and gives each
            // node its accumulated amount. Every entry is then stamped with the grand total, and
            // non-zero entries are returned sorted by EstNivel and then Orden. Report 1 uses a
            // fixed parent list under the Tie_Id filter. Any other Report value picks the list by
            // TipoEstr.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoAgregado = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> dtoAgregadoIDN = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    long? SumaTot = 0;

                    IEnumerable<ShrT_Estructura> queryEstructuraA = null;
                    
                    if (Report == 1)
                    queryEstructuraA = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 146 || p.Est_Parent == 154 || p.Est_Parent == 162 || p.Est_Parent == 165 || p.Est_Parent == 168 || p.Est_Parent == 170 
                                                || p.Est_Parent == 186 || p.Est_Parent == 192 || p.Est_Parent == 201 || p.Est_Parent == 209 || p.Est_Parent == 319));

                    else
                    {
                         // When Report is not 1, TipoEstr must be 2, 4, 5 or 6. Any other value
                         // leaves queryEstructuraA null, and the Any call below then throws
                         // ArgumentNullException, rethrown as SelnoRixException.
                         if (TipoEstr == 2) //Atributivo
                             queryEstructuraA = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 4 || p.Est_Parent == 12 || p.Est_Parent == 20 || p.Est_Parent == 23 || p.Est_Parent == 26 || p.Est_Parent == 28 || p.Est_Parent == 45 
                                                || p.Est_Parent == 52 || p.Est_Parent == 64 || p.Est_Parent == 73 || p.Est_Parent == 313));

                         if (TipoEstr == 4) //Parcial Integrada
                             queryEstructuraA = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 409 || p.Est_Parent == 417 || p.Est_Parent == 425 || p.Est_Parent == 428 || p.Est_Parent == 431 || p.Est_Parent == 433 || p.Est_Parent == 449
                                                || p.Est_Parent == 455 || p.Est_Parent == 464 || p.Est_Parent == 472 || p.Est_Parent == 647));

                         if (TipoEstr == 5) //Semi Integrado
                             queryEstructuraA = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 584 || p.Est_Parent == 592 || p.Est_Parent == 600 || p.Est_Parent == 603 || p.Est_Parent == 606 || p.Est_Parent == 608 || p.Est_Parent == 624
                                                || p.Est_Parent == 630 || p.Est_Parent == 639 || p.Est_Parent == 647 || p.Est_Parent == 715));

                         if (TipoEstr == 6) //Pro Pyme 14 D
                             queryEstructuraA = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent.In(
                                                1106, 1109, 1117, 1120, 1123, 1125, 1145, 1151, 1163, 1176, 1178)));
                    }




                    if (queryEstructuraA.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraA)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.EstNivel = itemsEnt.Est_Nivel;
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstParent = itemsEnt.Est_Parent;
                            dto.EstId = itemsEnt.Est_Id;
                            dto.Nombre = itemsEnt.Est_Descripcion;

                            // Only contrib rows with a non-null Eco_MonTotAcum are read, so
                            // SumaTot never turns null. If several rows share the Est_Id,
                            // dto.Monto keeps the last one while SumaTot adds them all. Example:
                            // node A with 500 and node B with 200 give SumaTot 700.
                            var EstContribucion = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == dto.EstId && p.Eco_MonTotAcum != null);
                            if (EstContribucion.Any())
                            {
                                foreach (var btnEnt in EstContribucion)
                                {
                                    dto.Monto = btnEnt.Eco_MonTotAcum;
                                    SumaTot = SumaTot + btnEnt.Eco_MonTotAcum;
                                }
                            } // val el monto distinto a null

                            dtoAgregado.Add(dto);
                        }
                    } // ConsA.Any()

                    // The query is deferred and captures SumaTot, which is read only when ToList
                    // runs below. Every entry therefore gets the final total, 700 in the example.
                    // The join back to ShrT_Estructura keeps a dto only while its EstId is found
                    // there.
                    var queryDeterRentaLiquidaAnexoDtoItb = from impt in dtoAgregado
                                                            join estr in uow.ShrT_Estructura.GetAll() on impt.EstId equals estr.Est_Id
                                                            select new DeterRentaLiquidaAnexoDto
                                                            {
                                                                EstId = impt.EstId,
                                                                EstNivel = impt.EstNivel,
                                                                EstParent = impt.EstParent,
                                                                Orden = impt.Orden,
                                                                Nombre = impt.Nombre,
                                                                Monto = impt.Monto,
                                                                MontoTotal = SumaTot
                                                            };

                    // Entries with a null or zero Monto are dropped after the total is taken.
                    // MontoTotal can therefore include amounts of nodes that are not listed, for
                    // example a node whose last contrib row is 0 but whose earlier row is 100.
                    dtoAgregado = (from p in queryDeterRentaLiquidaAnexoDtoItb where p.Monto != null && p.Monto != 0 select p).ToList();

                    List<DeterRentaLiquidaAnexoDto> dtoAgregadoOrdenado = dtoAgregado.OrderBy(p => p.EstNivel).ThenBy(p => p.Orden).ToList();
                    return dtoAgregadoOrdenado;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// ObtenerDeducciones : retorna datos de determinación renta líquida Deducciones
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <param name="TipoEstr">TipoEstr=tipo de estructura del régimen tributario </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerDeducciones(int idContrib, int TipoEstr, int Report)
        {
            // Same steps as ObtenerAgregados, with the Deducciones parent lists and the same
            // TipoEstr precondition when Report is not 1. It differs in two places. Contrib rows
            // are read without a null filter. The final join goes to ShrT_EstructuraContrib rather
            // than to ShrT_Estructura.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoDeduccion = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> dtoDeduccionIDN = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    long? SumaTot = 0;

                    IEnumerable<ShrT_Estructura> queryEstructuraD = null;

                    if (Report == 1)
                        queryEstructuraD = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 215 || p.Est_Parent == 220 || p.Est_Parent == 224 || p.Est_Parent == 227 || p.Est_Parent == 230 || p.Est_Parent == 240 || p.Est_Parent == 324 ||
                                                  p.Est_Parent == 359 || p.Est_Parent == 244 || p.Est_Parent == 146 || p.Est_Parent == 112 || p.Est_Parent == 109 || p.Est_Parent == 278 || p.Est_Parent == 246 || p.Est_Parent == 330));

                    else
                    {
                        if (TipoEstr == 2) //Atributivo
                            queryEstructuraD = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 4 || p.Est_Parent == 79 || p.Est_Parent == 85 || p.Est_Parent == 89 || p.Est_Parent == 92 || p.Est_Parent == 95 || p.Est_Parent == 105 ||
                                                  p.Est_Parent == 324 || p.Est_Parent == 343 || p.Est_Parent == 109 || p.Est_Parent == 110 || p.Est_Parent == 112));

                        if (TipoEstr == 4) //Parcial Integrada
                            queryEstructuraD = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 409 || p.Est_Parent == 475 || p.Est_Parent == 478 || p.Est_Parent == 482 || p.Est_Parent == 484 || p.Est_Parent == 487 || p.Est_Parent == 495 ||
                                                  p.Est_Parent == 499 || p.Est_Parent == 500 || p.Est_Parent == 501 || p.Est_Parent == 545 || p.Est_Parent == 550));

                        if (TipoEstr == 5) //Semi Integrado
                            queryEstructuraD = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 584 || p.Est_Parent == 650 || p.Est_Parent == 653 || p.Est_Parent == 657 || p.Est_Parent == 659 || p.Est_Parent == 662 || p.Est_Parent == 670 ||
                                                  p.Est_Parent == 679 || p.Est_Parent == 675 || p.Est_Parent == 676 || p.Est_Parent == 720 || p.Est_Parent == 725));

                        if (TipoEstr == 6) //Pro Pyme 14 D
                            queryEstructuraD = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent.In(
                                                  1106, 1182, 1185, 1188, 1190, 1193, 1208, 1212, 1217, 1237, 1240, 1243)));
                    }

                    if (queryEstructuraD.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraD)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.EstNivel = itemsEnt.Est_Nivel;
                            dto.EstParent = itemsEnt.Est_Parent;
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            dto.Nombre = itemsEnt.Est_Descripcion;

                            var EstContribucion = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == dto.EstId);
                            if (EstContribucion.Any())
                            {
                                foreach (var btnEnt in EstContribucion)
                                {
                                    // Monto takes each row's amount in turn, nulls included. A
                                    // null in the last row therefore leaves Monto null, and the
                                    // node is dropped later. The check below keeps SumaTot alive,
                                    // because adding a null long? would make the total null for
                                    // good.
                                    dto.Monto = btnEnt.Eco_MonTotAcum;
                                    if (btnEnt.Eco_MonTotAcum != null)
                                    {
                                        SumaTot = SumaTot + btnEnt.Eco_MonTotAcum;
                                    }
                                }// val btnEnt.Eco_MonTotAcum distinto a null
                            }

                            dtoDeduccion.Add(dto);
                        }
                    } // ConsD.Any()

                    // Joining on ShrT_EstructuraContrib repeats a dto once for each contrib row
                    // with its Est_Id. Each copy carries the same Monto and total, and a node with
                    // no contrib row drops out. SumaTot is read when ToList runs below, after the
                    // loop.
                    var queryDeterRentaLiquidaAnexoDtoItd = from impt in dtoDeduccion
                                                            join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                            select new DeterRentaLiquidaAnexoDto
                                                            {
                                                                EstId = impt.EstId,
                                                                EstNivel = impt.EstNivel,
                                                                EstParent = impt.EstParent,
                                                                Orden = impt.Orden,
                                                                Nombre = impt.Nombre,
                                                                Monto = impt.Monto,
                                                                MontoTotal = SumaTot
                                                            };

                    dtoDeduccion = (from p in queryDeterRentaLiquidaAnexoDtoItd where p.Monto != null && p.Monto != 0 select p).ToList();

                    List<DeterRentaLiquidaAnexoDto> dtoDeduccionOrdenado = dtoDeduccion.OrderBy(p => p.EstNivel).ThenBy(p => p.Orden).ToList();
                    return dtoDeduccionOrdenado;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// ObtenerResultadoBalance : retorna datos de determinación renta líquida Resultado Balance
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <param name="TipoEstr">TipoEstr=tipo de estructura del régimen tributario </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerResultadoBalance(int idContrib, int TipoEstr)
        {
            // Returns Orden and Monto pairs for the balance-result nodes. Est_Parent selects the
            // regime's root parent, and stays 0 when TipoEstr is not 2, 4, 5 or 6. Only nodes with
            // Est_Id 288, 518, 693 or 1103 are kept.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoResultadoBalance = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> dtoResultadoBalanceFinal = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    
                        int Est_Parent = 0;

                        if (TipoEstr == 2) //Atributivo
                            Est_Parent = 2;

                        if (TipoEstr == 4) //Parcial Integrada
                            Est_Parent = 407;

                        if (TipoEstr == 5) //Semi Integrado
                            Est_Parent = 582;

                        if (TipoEstr == 6) //Pro Pyme 14 D
                            Est_Parent = 1102;

                        // The Tie_Id check covers only the parent-266 side of the OR. Children of
                        // Est_Parent are taken from any structure type, and the Est_Id filter
                        // below then narrows them.
                        var queryEstructuraResultado = uow.ShrT_Estructura.GetAll().Where(p => (p.Tie_Id == TipoEstr && p.Est_Parent == 266) 
                                                                                               || p.Est_Parent == Est_Parent);

                    if (queryEstructuraResultado.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraResultado)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            if (itemsEnt.Est_Id.In(288, 518, 693, 1103))
                            {
                                dto.Orden = itemsEnt.Est_Orden;
                                dto.EstId = itemsEnt.Est_Id;
                                dtoResultadoBalance.Add(dto);
                            }
                        }
                    }

                    // Each kept node yields one entry per matching contrib row. Entries with a
                    // null or zero amount are dropped, and the list is returned in join order,
                    // without sorting.
                    var queryDeterRentaLiquidaAnexoDtoItc = from impt in dtoResultadoBalance
                                                            join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                            select new DeterRentaLiquidaAnexoDto
                                                            {
                                                                Orden = impt.Orden,
                                                                Monto = estr.Eco_MonTotAcum
                                                            };

                    dtoResultadoBalanceFinal = (from p in queryDeterRentaLiquidaAnexoDtoItc where p.Monto != null && p.Monto != 0 select p).ToList();
                } //Fin unitOfWork                    
                return dtoResultadoBalanceFinal;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// ObtenerPagoProvUtilidadesAbsorb : retorna datos de determinación renta líquida Resultado Balance
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerPagoProvUtilidadesAbsorb(int idContrib,int TipoEstr)
        {
            // Among the regime's children of parent 266 or 2, keeps only nodes 267 and 289, then
            // reads their amounts through the contrib join. Null and zero amounts are dropped. The
            // two Est_Id checks cannot both hit one node, so each node adds at most one dto.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoPagoProv = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquidaA4 = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructuraResultado = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && (p.Est_Parent == 266 || p.Est_Parent == 2));
                    if (queryEstructuraResultado.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraResultado)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            if ((itemsEnt.Est_Id == 267))
                            {
                                dto.Orden = itemsEnt.Est_Orden;
                                dto.EstId = itemsEnt.Est_Id;
                                _DTORentaLiquidaA4.Add(dto);
                            }

                            if ((itemsEnt.Est_Id == 289))
                            {
                                dto.Orden = itemsEnt.Est_Orden;
                                dto.EstId = itemsEnt.Est_Id;
                                _DTORentaLiquidaA4.Add(dto);
                            }
                        }

                    }

                    var queryDeterRentaLiquidaAnexoDtoItc = from impt in _DTORentaLiquidaA4
                                                            join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                            select new DeterRentaLiquidaAnexoDto
                                                            {
                                                                Orden = impt.Orden,
                                                                Monto = estr.Eco_MonTotAcum
                                                            };

                    dtoPagoProv = (from p in queryDeterRentaLiquidaAnexoDtoItc where p.Monto != null && p.Monto != 0 select p).ToList();
                } //Fin unitOfWork                    
                return dtoPagoProv;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        //No es necesario los valores que son nulos y van enmudecidos 6 y 7
        /// <summary>
        /// ObtenerReposicion : retorna datos de determinación renta líquida Agregados
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerReposicion(int idContrib, int TipoEstr)
        {
            // Lists the regime's children of node 259 with their accumulated amounts, one entry
            // per contrib row. Null and zero amounts are dropped, and the entries keep the join's
            // order rather than Orden.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoReposicion = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquidaA6 = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructuraRepo = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && p.Est_Parent == 259);
                    if (queryEstructuraRepo.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraRepo)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            _DTORentaLiquidaA6.Add(dto);
                        }
                    }

                    var queryDeterRentaLiquidaA = from impt in _DTORentaLiquidaA6
                                                  join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                  select new DeterRentaLiquidaAnexoDto
                                                  {
                                                      Orden = impt.Orden,
                                                      EstId = impt.EstId,
                                                      Monto = estr.Eco_MonTotAcum
                                                  };

                    dtoReposicion = (from p in queryDeterRentaLiquidaA where p.Monto != null && p.Monto != 0 select p).ToList();

                    return dtoReposicion;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        //No es necesario los valores que son nulos y van 6 y 7
        /// <summary>
        /// ObtenerItem4 : retorna datos de determinación renta líquida Item 4
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerItem4(int idContrib, int TipoEstr)
        {
            // Same query as ObtenerReposicion, run over the children of node 261: one entry per
            // contrib row, null and zero amounts dropped, no sorting.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoItem4 = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquidaA6 = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructuraRepo = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && p.Est_Parent == 261);
                    if (queryEstructuraRepo.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraRepo)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            _DTORentaLiquidaA6.Add(dto);
                        }
                    }

                    var queryDeterRentaLiquidaA = from impt in _DTORentaLiquidaA6
                                                  join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                  select new DeterRentaLiquidaAnexoDto
                                                  {
                                                      Orden = impt.Orden,
                                                      EstId = impt.EstId,
                                                      Monto = estr.Eco_MonTotAcum
                                                  };

                    dtoItem4 = (from p in queryDeterRentaLiquidaA where p.Monto != null && p.Monto != 0 select p).ToList();

                    return dtoItem4;
                } //Fin unitofwork

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerItem5(int idContrib, int TipoEstr)
        {
            // Same query as ObtenerReposicion, run over the children of node 264, with the same
            // filtering and the same join order.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoItem5 = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquidaA6 = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructuraRepo = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && p.Est_Parent == 264);
                    if (queryEstructuraRepo.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraRepo)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            _DTORentaLiquidaA6.Add(dto);
                        }
                    }

                    var queryDeterRentaLiquidaA = from impt in _DTORentaLiquidaA6
                                                  join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                  select new DeterRentaLiquidaAnexoDto
                                                  {
                                                      Orden = impt.Orden,
                                                      EstId = impt.EstId,
                                                      Monto = estr.Eco_MonTotAcum
                                                  };

                    dtoItem5 = (from p in queryDeterRentaLiquidaA where p.Monto != null && p.Monto != 0 select p).ToList();

                    return dtoItem5;
                } //Fin unitofwork

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        
        /// <summary>
        /// Reports whether a ShrT_RtaAtrbOtCant row exists for CntId. ModificaCantidades needs
        /// exactly such a row, while GuardarOtrasCantidades inserts one without looking for an
        /// existing row.
        /// </summary>
        public static bool ExistenCantidades(int CntId)
        {

            try
            {
                // objetos utilizados
                bool existe = false;

                using (UnitOfWork uow = new UnitOfWork())
                {
                    existe = uow.ShrT_RtaAtrbOtCant.GetAll().Where(p => p.Rta_Cnt_Id == CntId).Any();
                }
                return existe;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Overwrites the four amounts of the contributor's ShrT_RtaAtrbOtCant row and saves. CntId
        /// 0 does nothing and saves nothing. The TermGiro fields of the row are left as they are.
        /// </summary>
        public static void ModificaCantidades(int CntId, long CantUno, long CantDos, long CantTres, long CantCuatro)
        {
            try
            {

                using (UnitOfWork uow = new UnitOfWork())
                {
                    if (CntId != 0)
                    {
                        // Exactly one row must exist. With none, atributaCantidad is null and the
                        // assignment throws. With more than one, SingleOrDefault throws. Either
                        // way it is rethrown as SelnoRixException and nothing is saved.
                        var atributaCantidad = uow.ShrT_RtaAtrbOtCant.GetAll().Where(p => p.Rta_Cnt_Id == CntId).SingleOrDefault();

                        atributaCantidad.Rta_MontoRentaAtribuida = CantUno;
                        atributaCantidad.Rta_ConDerechoDevolucion = CantDos;
                        atributaCantidad.Rta_SinDerechoDevolucion = CantTres;
                        atributaCantidad.Rta_CreditoIPE = CantCuatro;
                        // Save runs only once all four fields are set. An exception raised earlier
                        // in the call therefore leaves the stored row unchanged.
                        uow.Save();
                    } //if contrib 0
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Inserts a new row for CntId holding the four amounts, and leaves the TermGiro fields at
        /// their defaults. It does not look for an existing row. A second row for the same CntId
        /// makes the SingleOrDefault in ModificaCantidades throw.
        /// </summary>
        public static void GuardarOtrasCantidades(int CntId, long CantUno, long CantDos, long CantTres, long CantCuatro)
        {
            try
            {

                using (UnitOfWork uow = new UnitOfWork())
                {
                    Modelo.ShrT_RtaAtrbOtCant atributaCantidad = new Modelo.ShrT_RtaAtrbOtCant();
                    atributaCantidad.Rta_Cnt_Id = CntId;
                    atributaCantidad.Rta_MontoRentaAtribuida = CantUno;
                    atributaCantidad.Rta_ConDerechoDevolucion = CantDos;
                    atributaCantidad.Rta_SinDerechoDevolucion = CantTres;
                    atributaCantidad.Rta_CreditoIPE = CantCuatro;
                    uow.ShrT_RtaAtrbOtCant.Add(atributaCantidad);
                    uow.Save();
                } //Fin unitofwork 
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Maps every ShrT_RtaAtrbOtCant row of the contributor to a dto, including the TermGiro
        /// fields that ModificaCantidades and GuardarOtrasCantidades do not set. No rows give an
        /// empty list.
        /// </summary>
        public static List<RentasAtribuidasPropiasDto> ObtenerRentasAtribuidasPropias(int idContrib)
        {
            try
            {
                // objetos utilizados
                List<RentasAtribuidasPropiasDto> dtoRentasAtribuidasPropias = new List<RentasAtribuidasPropiasDto>();

                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryAtribuidasPropias = uow.ShrT_RtaAtrbOtCant.GetAll().Where(p => p.Rta_Cnt_Id == idContrib);
                    if (queryAtribuidasPropias.Any())
                    {
                        foreach (var objEnt in queryAtribuidasPropias)
                        {
                            RentasAtribuidasPropiasDto dto = new RentasAtribuidasPropiasDto();
                            dto.MontoRentaAtribuida = objEnt.Rta_MontoRentaAtribuida;
                            dto.ConDerechoDevolucion = objEnt.Rta_ConDerechoDevolucion;
                            dto.SinDerechoDevolucion = objEnt.Rta_SinDerechoDevolucion;
                            dto.CreditoIPE = objEnt.Rta_CreditoIPE;
                            dto.TermGiroConDerDev = objEnt.Rta_TermGiroConDerDev;
                            dto.TermGiroSinDerDev = objEnt.Rta_TermGiroSinDerDev;
                            dto.TermGiroCredIpe = objEnt.Rta_TermGiroCredIpe;
                            dto.TermGiroRtaAtrib = objEnt.Rta_TermGiroRtaAtrib;
                            dtoRentasAtribuidasPropias.Add(dto);
                        }
                    } //Consulta Any

                    return dtoRentasAtribuidasPropias;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Totals the contributor's third-party attributed rents by regime into four dtos, in the
        /// order ParcialIntegrado, Atribuido, Semi_Integrado and ProPyme14D3. The four are produced
        /// only when at least one row exists; otherwise the list is empty.
        /// </summary>
        public static List<RentasAtribuidasTercerosDto> ObtenerRentasAtribuidasTerceros(int idContrib)
        {
            try
            {
                // objetos utilizados
                List<RentasAtribuidasTercerosDto> dtoRentasAtribuidasTerceros = new List<RentasAtribuidasTercerosDto>();

                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryAtribuidasTerceros = uow.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Cnt_Id == idContrib);
                    if (queryAtribuidasTerceros.Any())
                    {
                        long lngUnoRtaAtr = 0;
                        long lngDosRtaAtr = 0;
                        long lngTresRtaAtr = 0;
                        long lngCuatroRtaAtr = 0;
                        int tipoRegimen = 0;
                        // A regime with no rows still produces a dto with zero amounts and
                        // TipoRegimen 0. In that case the dto's position in the list, not
                        // TipoRegimen, tells which regime it stands for.
                        RentasAtribuidasTercerosDto mostrarObj1 = new RentasAtribuidasTercerosDto();
                        foreach (var objEnt in queryAtribuidasTerceros)
                        {
                            if (objEnt.Rat_TipoRegimen == (int)CL.CyvaVio.HyperRenta.CrossCutting.Enums.TipoRegimen.ParcialIntegrado)
                            {
                                // Each of the four foreach loops enumerates
                                // queryAtribuidasTerceros again, once per regime. Example: two
                                // ParcialIntegrado rows with Rat_MtoRtaAtrib 300 and 200 give
                                // MontoRentaAtribuida 500 in the first dto.
                                lngUnoRtaAtr = Convert.ToInt64(lngUnoRtaAtr + objEnt.Rat_MtoRtaAtrib);
                                lngDosRtaAtr = Convert.ToInt64(lngDosRtaAtr + objEnt.Rat_MtoConDerDev);
                                lngTresRtaAtr = Convert.ToInt64(lngTresRtaAtr + objEnt.Rat_MtoSinDerDev);
                                lngCuatroRtaAtr = Convert.ToInt64(lngCuatroRtaAtr + objEnt.Rat_MtoCredIpe);
                                tipoRegimen = objEnt.Rat_TipoRegimen;
                            } //Parcial integrado

                        } // foreach query
                        mostrarObj1.MontoRentaAtribuida = lngUnoRtaAtr;
                        mostrarObj1.ConDerechoDevolucion = lngDosRtaAtr;
                        mostrarObj1.SinDerechoDevolucion = lngTresRtaAtr;
                        mostrarObj1.CreditoIPE = lngCuatroRtaAtr;
                        mostrarObj1.TipoRegimen = tipoRegimen;
                        dtoRentasAtribuidasTerceros.Add(mostrarObj1);

                        // The accumulators and tipoRegimen are reset before each pass, so totals
                        // do not carry over from one regime to the next.
                        lngUnoRtaAtr = 0;
                        lngDosRtaAtr = 0;
                        lngTresRtaAtr = 0;
                        lngCuatroRtaAtr = 0;
                        tipoRegimen = 0;
                        RentasAtribuidasTercerosDto mostrarObj2 = new RentasAtribuidasTercerosDto();
                        foreach (var objEnt in queryAtribuidasTerceros)
                        {
                            if (objEnt.Rat_TipoRegimen == (int)CL.CyvaVio.HyperRenta.CrossCutting.Enums.TipoRegimen.Atribuido)
                            {
                                lngUnoRtaAtr = Convert.ToInt64(lngUnoRtaAtr + objEnt.Rat_MtoRtaAtrib);
                                lngDosRtaAtr = Convert.ToInt64(lngDosRtaAtr + objEnt.Rat_MtoConDerDev);
                                lngTresRtaAtr = Convert.ToInt64(lngTresRtaAtr + objEnt.Rat_MtoSinDerDev);
                                lngCuatroRtaAtr = Convert.ToInt64(lngCuatroRtaAtr + objEnt.Rat_MtoCredIpe);
                                tipoRegimen = objEnt.Rat_TipoRegimen;
                            } //Atribuido
                        } // foreach query
                        mostrarObj2.MontoRentaAtribuida = lngUnoRtaAtr;
                        mostrarObj2.ConDerechoDevolucion = lngDosRtaAtr;
                        mostrarObj2.SinDerechoDevolucion = lngTresRtaAtr;
                        mostrarObj2.CreditoIPE = lngCuatroRtaAtr;
                        mostrarObj2.TipoRegimen = tipoRegimen;
                        dtoRentasAtribuidasTerceros.Add(mostrarObj2);

                        lngUnoRtaAtr = 0;
                        lngDosRtaAtr = 0;
                        lngTresRtaAtr = 0;
                        lngCuatroRtaAtr = 0;
                        tipoRegimen = 0;
                        RentasAtribuidasTercerosDto mostrarObj3 = new RentasAtribuidasTercerosDto();
                        foreach (var objEnt in queryAtribuidasTerceros)
                        {
                            if (objEnt.Rat_TipoRegimen == (int)CL.CyvaVio.HyperRenta.CrossCutting.Enums.TipoRegimen.Semi_Integrado)
                            {
                                lngUnoRtaAtr = Convert.ToInt64(lngUnoRtaAtr + objEnt.Rat_MtoRtaAtrib);
                                lngDosRtaAtr = Convert.ToInt64(lngDosRtaAtr + objEnt.Rat_MtoConDerDev);
                                lngTresRtaAtr = Convert.ToInt64(lngTresRtaAtr + objEnt.Rat_MtoSinDerDev);
                                lngCuatroRtaAtr = Convert.ToInt64(lngCuatroRtaAtr + objEnt.Rat_MtoCredIpe);
                                tipoRegimen = objEnt.Rat_TipoRegimen;
                            } //semiintegrado


                        } // foreach query
                        mostrarObj3.MontoRentaAtribuida = lngUnoRtaAtr;
                        mostrarObj3.ConDerechoDevolucion = lngDosRtaAtr;
                        mostrarObj3.SinDerechoDevolucion = lngTresRtaAtr;
                        mostrarObj3.CreditoIPE = lngCuatroRtaAtr;
                        mostrarObj3.TipoRegimen = tipoRegimen;
                        dtoRentasAtribuidasTerceros.Add(mostrarObj3);

                        lngUnoRtaAtr = 0;
                        lngDosRtaAtr = 0;
                        lngTresRtaAtr = 0;
                        lngCuatroRtaAtr = 0;
                        tipoRegimen = 0;
                        RentasAtribuidasTercerosDto mostrarObj4 = new RentasAtribuidasTercerosDto();
                        foreach (var objEnt in queryAtribuidasTerceros)
                        {
                            if (objEnt.Rat_TipoRegimen == (int)CL.CyvaVio.HyperRenta.CrossCutting.Enums.TipoRegimen.ProPyme14D3)
                            {
                                lngUnoRtaAtr = Convert.ToInt64(lngUnoRtaAtr + objEnt.Rat_MtoRtaAtrib);
                                lngDosRtaAtr = Convert.ToInt64(lngDosRtaAtr + objEnt.Rat_MtoConDerDev);
                                lngTresRtaAtr = Convert.ToInt64(lngTresRtaAtr + objEnt.Rat_MtoSinDerDev);
                                lngCuatroRtaAtr = Convert.ToInt64(lngCuatroRtaAtr + objEnt.Rat_MtoCredIpe);
                                tipoRegimen = objEnt.Rat_TipoRegimen;
                            } //Propyme14D3

                        } // foreach query
                        mostrarObj4.MontoRentaAtribuida = lngUnoRtaAtr;
                        mostrarObj4.ConDerechoDevolucion = lngDosRtaAtr;
                        mostrarObj4.SinDerechoDevolucion = lngTresRtaAtr;
                        mostrarObj4.CreditoIPE = lngCuatroRtaAtr;
                        mostrarObj4.TipoRegimen = tipoRegimen;
                        dtoRentasAtribuidasTerceros.Add(mostrarObj4);
                    } //Consulta Any

                    return dtoRentasAtribuidasTerceros;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Lists the regime's children of node 127 with their amounts, one entry per contrib row,
        /// sorted by Orden. Unlike most node queries here, zero amounts are kept and only nulls are
        /// dropped.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerDeduccion(int idContrib, int TipoEstr)
        {
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoDeduccion = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquidaD1 = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructuraDeduc = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && p.Est_Parent == 127);
                    if (queryEstructuraDeduc.Any())
                    {
                        foreach (var itemsEnt in queryEstructuraDeduc)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            _DTORentaLiquidaD1.Add(dto);
                        }
                    }

                    var queryDeterRentaLiquidaD = from impt in _DTORentaLiquidaD1
                                                  join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                  select new DeterRentaLiquidaAnexoDto
                                                  {
                                                      Orden = impt.Orden,
                                                      EstId = impt.EstId,
                                                      Monto = estr.Eco_MonTotAcum
                                                  };

                    dtoDeduccion = (from p in queryDeterRentaLiquidaD where p.Monto != null select p).ToList();

                    List<DeterRentaLiquidaAnexoDto> Orden = dtoDeduccion.OrderBy(p => p.Orden).ToList();

                    return Orden;
                } //Fin unidad
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// ObtenerAfectaIDPC : retorna datos de determinación renta líquida registro previo
        /// </summary>
        /// <param name="idContrib">idContrib=id del contribuyente </param>
        /// <returns>DeterRentaLiquidaAnexoDto</returns>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerAfectaIDPC(int idContrib, int TipoEstr)
        {
            // Same steps as ObtenerDeduccion, run over the children of node 130: null amounts are
            // dropped, zero amounts are kept, and the result is sorted by Orden.
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoRetiros = new List<DeterRentaLiquidaAnexoDto>();
                List<DeterRentaLiquidaAnexoDto> _DTORentaLiquida = new List<DeterRentaLiquidaAnexoDto>();

                //consulta que retorna datos de determinación renta líquida
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var queryEstructura = uow.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == TipoEstr && p.Est_Parent == 130);
                    if (queryEstructura.Any())
                    {
                        foreach (var itemsEnt in queryEstructura)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.Orden = itemsEnt.Est_Orden;
                            dto.EstId = itemsEnt.Est_Id;
                            _DTORentaLiquida.Add(dto);
                        }
                    }

                    var queryDeterRentaLiquida = from impt in _DTORentaLiquida
                                                 join estr in uow.ShrT_EstructuraContrib.GetAll() on impt.EstId equals estr.Est_Id
                                                 select new DeterRentaLiquidaAnexoDto
                                                 {
                                                     Orden = impt.Orden,
                                                     EstId = impt.EstId,
                                                     Monto = estr.Eco_MonTotAcum
                                                 };

                    dtoRetiros = (from p in queryDeterRentaLiquida where p.Monto != null select p).ToList();

                    List<DeterRentaLiquidaAnexoDto> Orden = dtoRetiros.OrderBy(p => p.Orden).ToList();

                    return Orden;
                } //Fin unitofwork
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Adds up the Ppua perception columns over all of the contributor's ShrT_Percepciones rows
        /// into two totals, returned in a single dto. With no rows the list is empty instead of
        /// holding zeros.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerValoresItem6Anexo4(int idContrib)
        {
            try
            {
                // objetos utilizados
                List<DeterRentaLiquidaAnexoDto> dtoRetiros = new List<DeterRentaLiquidaAnexoDto>();
                using (UnitOfWork uow = new UnitOfWork())
                {
                    long montoRentaItem6 = 0;
                    long montoIncrementoItem6 = 0;
                    var queryPercepciones = uow.ShrT_Percepciones.GetAll().Where(p => p.Cnt_Id == idContrib);
                    if (queryPercepciones.Any())
                    {
                        foreach (var objEnt in queryPercepciones)
                        {
                            // Null columns count as 0. Example: one row with affected columns 600
                            // and 400 and another with 500 give MontoRentasItem6 1,500. The Sac
                            // columns accumulate in the same way into MontoIncrementoItem6.
                            montoRentaItem6 = (montoRentaItem6
                                                + (objEnt.Pcp_AfecCredAnioPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_AfecCredAnioAntPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_AfecIdpcVolPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_AfecSinCredPpua.GetValueOrDefault()));

                            montoIncrementoItem6 = (montoIncrementoItem6
                                                + (objEnt.Pcp_SacNsrSinDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacNsrConDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacSrSinDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacSrConDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacCredIpePpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacAnioAntConDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacAnioAntSinDevPpua.GetValueOrDefault())
                                                + (objEnt.Pcp_SacAnioAntCredIpePpua.GetValueOrDefault()));
                        }

                        DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                        dto.MontoRentasItem6 = montoRentaItem6;
                        dto.MontoIncrementoItem6 = montoIncrementoItem6;
                        dtoRetiros.Add(dto);

                    }

                    return dtoRetiros;

                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerValorUtilidadItemB(int idContrib, string tipoRegimen)
        {
            try
            {
                int nodoUtilReinv = 0;

                List<DeterRentaLiquidaAnexoDto> listaValorUtilidadB = new List<DeterRentaLiquidaAnexoDto>();
                // GetNodo turns the regime text and the node key into the Est_Id that the query
                // below compares. The result therefore depends on tipoRegimen being a regime that
                // GetNodo knows.
                nodoUtilReinv = DrareNor.Constantes.GetNodo(tipoRegimen, "DedUtilidadesReinv");

                using (UnitOfWork uow = new UnitOfWork())
                {
                    // Produces one dto per contrib row of that node for the contributor.
                    // MontoUtilidadItemB stays null when the row has no accumulated amount, and no
                    // matching row gives an empty list.
                    var queryEstContribUtilidAfecta = uow.ShrT_EstructuraContrib.GetAll().Where(p => p.Cnt_Id == idContrib && p.Est_Id == nodoUtilReinv);
                    if (queryEstContribUtilidAfecta.Any())
                    {
                        foreach (var objEnt in queryEstContribUtilidAfecta)
                        {
                            DeterRentaLiquidaAnexoDto dto = new DeterRentaLiquidaAnexoDto();
                            dto.MontoUtilidadItemB = objEnt.Eco_MonTotAcum;
                            listaValorUtilidadB.Add(dto);
                        }

                    }

                    return listaValorUtilidadB;

                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        public static void GuardarRtaAtribTerGiro(RentasAtribuidasTerGiroDto dto)
        {
            try
            {
                // Reads the ShrT_RtaAtrbOtCant row of VarGlobal.IdContribuyente. More than one row
                // makes SingleOrDefault throw, and that exception is rethrown as
                // SelnoRixException.
                using (UnitOfWork uow = new UnitOfWork())
                {
                    var oAtribuidasTerceros = uow.ShrT_RtaAtrbOtCant.GetAll().Where(p => p.Rta_Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                } //Fin unitofwork

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        #endregion
    } //Fin clase
}
