/*
 * Reads and writes donation data: a header row (ShrT_Donacion), its detail rows
 * (ShrT_DonacionDetalle), partner imputations attached to either level (ShrT_ImputacionSocio), the
 * links between donations and tree nodes (ShrT_DonacionEstructura), and the accumulated amount on
 * each node (ShrT_EstructuraContrib.Eco_MonTotAcum). Every method opens its own UnitOfWork. Every
 * writer runs inside a serializable transaction, saves after each change and commits only at the
 * end. Save methods insert or update rows from DTO lists, delete listed ids, rebuild header totals
 * from DTO sums and push totals into the nodes. The basic and "Plus" flows share these tables, and
 * DonacionCambioConfiguracion switches between them through a flag. Every method passes exceptions
 * to ExceptionPolicy under "DAL" and then throws a SelnoRixException wrapping them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Data.Entity;
using System.Data;
using System.Data.SqlClient;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Static-only class with no fields of its own. The current taxpayer is read from
    /// VarGlobal.IdContribuyente, and its regime, mapped by GetTipoEstructura, decides which tree
    /// nodes get updated.
    /// </summary>
    public class DonacionDal
    {
        /// <summary>
        /// Saves the detail rows of the donation linked to node idEstructura in the basic flow. A
        /// DTO with Id 0 is inserted and receives its generated id; any other Id updates that row.
        /// Each row's imputations are then reconciled, the ids in listaEliminados are deleted
        /// together with their imputations, the header totals are rebuilt from listDto, and the Act
        /// totals are written into the nodes. Header totals come only from listDto, so the caller
        /// must pass every detail row that should count, not only the changed ones.
        /// </summary>
        public static List<DonacionDetalleDto> GuardarDonacionDetalle(int idEstructura, List<DonacionDetalleDto> listDto, List<int> listaEliminados)
        {
            // Declared outside the try so the catch block can still reach the transaction and roll
            // it back.
            DbContextTransaction tranOpcion = null;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation keeps the reads used for the totals stable until
                    // Commit.
                    using (tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        ShrT_Estructura estructura;
                        ShrT_DonacionEstructura donEst;
                        ShrT_Donacion direga;
                        ShrT_ImputacionSocio impSoc;
                        ShrT_DonacionDetalle donDet;
                        long? totalDonDetRed;
                        long? totalGastAcep;
                        long? totalGastAfecto;

                        // If no node has this id, estructura is null and the next line throws; the
                        // catch then rolls back.
                        estructura = unitOfWork.ShrT_Estructura.GetAll().Where(p => p.Est_Id == idEstructura).SingleOrDefault();
                        // The node must have at most one donation link. SingleOrDefault throws
                        // when there are two or more.
                        donEst = estructura.ShrT_DonacionEstructura.SingleOrDefault();
                        // direga is the parent donation whose header totals are overwritten after
                        // the detail loop.
                        direga = donEst.ShrT_Donacion;

                        foreach (DonacionDetalleDto dtoDet in listDto)
                        {
                            //Actualizando Donacion Detalle
                            if (dtoDet.Id != 0)
                            {
                                // Update path. The id must exist in the database; otherwise donDet
                                // is null and the assignments below throw.
                                donDet = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnd_Id == dtoDet.Id).SingleOrDefault();
                                // Fecha.Value throws when the DTO has no date, so every DTO sent
                                // here must carry one.
                                donDet.Dnd_Fecha = dtoDet.Fecha.Value;
                                donDet.Dnd_TotalDonacion = dtoDet.MontoTotalDonacion;
                                donDet.Dnd_TotalDonacionAct = dtoDet.MontoTotalDonacionAct;
                                donDet.Dnd_GastoAceptado = dtoDet.MontoGastoAceptado;
                                donDet.Dnd_GastoAceptadoAct = dtoDet.MontoGastoAceptadoAct;
                                donDet.Dnd_GastoAfecto = dtoDet.MontoGastoAfecto;
                                donDet.Dnd_GastoAfectoAct = dtoDet.MontoGastoAfectoAct;
                                donDet.Dnd_GastoNoAfecto = dtoDet.MontoGastoNoAfecto;
                                donDet.Dnd_GastoNoAfectoAct = dtoDet.MontoGastoNoAfectoAct;
                                donDet.Dnd_GastoRechazado = dtoDet.MontoGastoRechazado;
                                donDet.Dnd_GastoRechazadoAct = dtoDet.MontoGastoRechazadoAct;
                                donDet.Dnd_Asignable = dtoDet.Asignable;
                                // Saved row by row so the imputation queries below see the current
                                // state.
                                unitOfWork.Save();

                            }
                            //Creando DonacionDetale inexistente
                            else
                            {
                                donDet = new ShrT_DonacionDetalle();
                                // The parent comes from the node's donation link, not from the
                                // DTO, so a new row always belongs to the donation of
                                // idEstructura.
                                donDet.Dnn_Id = donEst.ShrT_Donacion.Dnn_Id;
                                donDet.Dnd_Fecha = dtoDet.Fecha.Value;
                                donDet.Dnd_TotalDonacion = dtoDet.MontoTotalDonacion;
                                donDet.Dnd_TotalDonacionAct = dtoDet.MontoTotalDonacionAct;
                                donDet.Dnd_GastoAceptado = dtoDet.MontoGastoAceptado;
                                donDet.Dnd_GastoAceptadoAct = dtoDet.MontoGastoAceptadoAct;
                                donDet.Dnd_GastoAfecto = dtoDet.MontoGastoAfecto;
                                donDet.Dnd_GastoAfectoAct = dtoDet.MontoGastoAfectoAct;
                                donDet.Dnd_GastoNoAfecto = dtoDet.MontoGastoNoAfecto;
                                donDet.Dnd_GastoNoAfectoAct = dtoDet.MontoGastoNoAfectoAct;
                                donDet.Dnd_GastoRechazado = dtoDet.MontoGastoRechazado;
                                donDet.Dnd_GastoRechazadoAct = dtoDet.MontoGastoRechazadoAct;
                                donDet.Dnd_Asignable = dtoDet.Asignable;
                                unitOfWork.ShrT_DonacionDetalle.Add(donDet);
                                // Save must run before reading Dnd_Id so the database-generated
                                // key is filled in.
                                unitOfWork.Save();
                                // Writing the new id back is what lets the imputation step below
                                // attach imputations to this row, and what the caller receives in
                                // the returned list.
                                dtoDet.Id = donDet.Dnd_Id;
                            }

                            //Actualizar Imputaciones de Impuestos al Socio
                            var impAct = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnd_Id == dtoDet.Id);
                            // Deletion step, run only when the row already has stored imputations.
                            if (impAct.Any())
                            {
                                // An empty DTO list means every stored imputation of this detail
                                // row is deleted.
                                if (!dtoDet.ListaImputacionSocios.Any())
                                {
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnd_Id == dtoDet.Id));
                                    unitOfWork.Save();
                                }
                                if (dtoDet.ListaImputacionSocios.Any())
                                {
                                    // With a non-empty list, any stored imputation whose Ims_Id is
                                    // missing from the DTO list is deleted. Example: stored ids 5,
                                    // 6 and 7 with DTO ids 5 and 0 deletes 6 and 7, then below 5
                                    // is updated and a new row is inserted.
                                    foreach (var itemImpSoc in impAct)
                                    {
                                        var col = dtoDet.ListaImputacionSocios.Where(p => p.IdImputacionSocio == itemImpSoc.Ims_Id);
                                        if (!col.Any())
                                        {
                                            unitOfWork.ShrT_ImputacionSocio.Delete(itemImpSoc);
                                            unitOfWork.Save();
                                        }

                                    }
                                }
                            }

                            //agregando o actualizando (solo si lo hay)
                            if (dtoDet.ListaImputacionSocios.Any())
                                foreach (var imp in dtoDet.ListaImputacionSocios)
                                {
                                    // A nonzero id is looked up only among this row's stored
                                    // imputations. An id belonging to another row gives null and
                                    // the next assignment throws.
                                    if (imp.IdImputacionSocio != 0)
                                    {
                                        impSoc = impAct.Where(p => p.Ims_Id == imp.IdImputacionSocio).SingleOrDefault();
                                        impSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        // MontoImputado is required (Value throws on null), while
                                        // a missing MontoHistorico is stored as 0.
                                        impSoc.Ims_Monto = imp.MontoImputado.Value;
                                        impSoc.Ims_Fecha = imp.FechaImputacion;
                                        impSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        impSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        impSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;
                                        unitOfWork.Save();
                                    }
                                    else
                                    {
                                        // New imputation tied to this detail row only through
                                        // Dnd_Id. Its Itv_id and Gpr_Id are left null.
                                        impSoc = new ShrT_ImputacionSocio();
                                        impSoc.Sac_Id = imp.IdSocAcc;
                                        impSoc.Itv_id = null;
                                        impSoc.Gpr_Id = null;
                                        impSoc.Dnd_Id = dtoDet.Id;
                                        impSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        impSoc.Ims_Monto = imp.MontoImputado.Value;
                                        impSoc.Ims_Fecha = imp.FechaImputacion;
                                        impSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        impSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        impSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;
                                        unitOfWork.ShrT_ImputacionSocio.Add(impSoc);
                                        unitOfWork.Save();
                                        // Generated key copied back so a second save of the same
                                        // DTO updates this row instead of inserting another.
                                        imp.IdImputacionSocio = impSoc.Ims_Id;
                                    }
                                }
                        }

                        // Ids in listaEliminados that match no row are skipped. For each match,
                        // the row's imputations are removed before the row itself, and both
                        // removals go through one Save.
                        foreach (int idDnd in listaEliminados)
                        {
                            var donDetDel = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnd_Id == idDnd);
                            if (donDetDel.Any())
                                foreach (var item in donDetDel)
                                {
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnd_Id == item.Dnd_Id));
                                    unitOfWork.ShrT_DonacionDetalle.Delete(item);
                                    unitOfWork.Save();
                                }
                        }

                        // Node totals use the Act amounts. Enumerable.Sum over nullable values
                        // skips nulls. Example: MontoTotalDonacionAct values 100, null and 50 give
                        // totalDonDetRed 150.
                        totalDonDetRed = listDto.Sum(p => p.MontoTotalDonacionAct);
                        totalGastAcep = listDto.Sum(p => p.MontoGastoAceptadoAct.GetValueOrDefault());
                        totalGastAfecto = listDto.Sum(p => p.MontoGastoAfectoAct.GetValueOrDefault());

                        // Header totals are replaced, not added to: both historical and Act totals
                        // are the sums over listDto, with null counted as 0.
                        direga.Dnn_TotalDonacion = listDto.Sum(p => p.MontoTotalDonacion);
                        direga.Dnn_TotalDonacionAct = listDto.Sum(p => p.MontoTotalDonacionAct);
                        direga.Dnn_GastoAceptado = listDto.Sum(p => p.MontoGastoAceptado.GetValueOrDefault());
                        direga.Dnn_GastoAceptadoAct = listDto.Sum(p => p.MontoGastoAceptadoAct.GetValueOrDefault());
                        direga.Dnn_GastoAfecto = listDto.Sum(p => p.MontoGastoAfecto.GetValueOrDefault());
                        direga.Dnn_GastoAfectoAct = listDto.Sum(p => p.MontoGastoAfectoAct.GetValueOrDefault());
                        direga.Dnn_GastoNoAfecto = listDto.Sum(p => p.MontoGastoNoAfecto.GetValueOrDefault());
                        direga.Dnn_GastoNoAfectoAct = listDto.Sum(p => p.MontoGastoNoAfectoAct.GetValueOrDefault());
                        unitOfWork.Save();

                        List<ShrT_DonacionEstructura> LstDonEstBD = null;

                        // VarGlobal.IdContribuyente must point to an existing taxpayer; otherwise
                        // objContrib is null and the next line throws.
                        ShrT_Contribuyente objContrib = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                        // Only links of this donation whose node belongs to the taxpayer's
                        // structure type are updated; links to nodes of other types keep their old
                        // accumulation.
                        LstDonEstBD = direga.ShrT_DonacionEstructura.Where(p => p.ShrT_Estructura.Tie_Id == DrareNor.Constantes.GetTipoEstructura(objContrib.Cnt_Regimen)).ToList();
                        foreach (ShrT_DonacionEstructura item in LstDonEstBD)
                        {

                            // Each link's group picks which total its node receives: TotalDonacion
                            // gets totalDonDetRed, GastoAceptado gets totalGastAcep, GastoAfecto
                            // gets totalGastAfecto. Links with any other group value are left
                            // unchanged.
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion)
                            {
                                ShrT_EstructuraContrib Eco_A;
                                // Each node is expected to hold a single ShrT_EstructuraContrib
                                // row, the one whose Eco_MonTotAcum is overwritten.
                                Eco_A = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_A.Eco_MonTotAcum = totalDonDetRed;
                                unitOfWork.Save();
                            }
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado)
                            {
                                ShrT_EstructuraContrib Eco_B;
                                Eco_B = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_B.Eco_MonTotAcum = totalGastAcep;
                                unitOfWork.Save();
                            }
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto)
                            {
                                ShrT_EstructuraContrib Eco_C;
                                Eco_C = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_C.Eco_MonTotAcum = totalGastAfecto;
                                unitOfWork.Save();
                            }
                        }

                        // Committed only after the details, deletions, header and node amounts are
                        // all saved, so they become visible together.
                        tranOpcion.Commit();
                    }
                }
                // Returns a new list sorted by Id, with the generated ids of inserted rows and
                // imputations already filled in.
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception exc)
            {
                // tranOpcion is still null when the failure happened before BeginTransaction.
                if (tranOpcion != null)
                    tranOpcion.RollbackSiPendiente();
                // The policy call runs before the wrapping exception is thrown, so every failure
                // is both handled under "DAL" and rethrown to the caller.
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Reads the donation header linked to node idEst into a DonacionesDto with its id,
        /// description and the six expense amounts, plus the imputations registered for that node.
        /// The total amounts are not copied here. A missing node or link makes the navigation below
        /// throw.
        /// </summary>
        public static DonacionesDto ObtenerDonacionByEstructura(int idEst)
        {
            try
            {
                DonacionesDto dto = new DonacionesDto();
                ShrT_Donacion donBD;
                ShrT_Estructura estrBD;

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    estrBD = unitOfWork.ShrT_Estructura.GetAll().Where(p => p.Est_Id == idEst).SingleOrDefault();
                    // The node must have exactly one donation link: none gives null and a
                    // NullReferenceException, more than one makes SingleOrDefault throw.
                    donBD = estrBD.ShrT_DonacionEstructura.SingleOrDefault().ShrT_Donacion;

                    dto.Id = donBD.Dnn_Id;
                    dto.Descripcion = donBD.Dnn_Descripcion;

                    dto.MontoGastoAceptado = donBD.Dnn_GastoAceptado;
                    dto.MontoGastoAceptadoAct = donBD.Dnn_GastoAceptadoAct;
                    dto.MontoGastoAfecto = donBD.Dnn_GastoAfecto;
                    dto.MontoGastoAfectoAct = donBD.Dnn_GastoAfectoAct;
                    dto.MontoGastoNoAfecto = donBD.Dnn_GastoNoAfecto;
                    dto.MontoGastoNoAfectoAct = donBD.Dnn_GastoNoAfectoAct;

                    // Starts as an empty list so callers get an empty collection rather than null
                    // when no imputations are loaded.
                    dto.ListaImputacionSocios = new List<CompSocietDto>();

                    List<CompSocietDto> impSocDto = new List<CompSocietDto>();
                    // The node's single ShrT_EstructuraContrib row supplies the id used to look up
                    // imputations.
                    int idECo = estrBD.ShrT_EstructuraContrib.SingleOrDefault().Eco_Id;
                    // Imputations are fetched only for a positive id; otherwise the list stays
                    // empty.
                    if (idECo > 0)
                        impSocDto = CompSocietDal.ObtenerImputacionSocioByNodo(idECo, (int)Enumerador.enuDDJJEstructura.donacionDetalle);
                    dto.ListaImputacionSocios = impSocDto.ToList();
                }
                return dto;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Builds one DonacionDetalleDto per detail row of the donation linked to node idEst. All
        /// imputations for the node are fetched once, then matched to rows in memory by
        /// IdDonacionDetalle. Every DTO gets the link's group type, so callers can tell which tree
        /// total the rows feed.
        /// </summary>
        public static List<DonacionDetalleDto> ObtenerDonacionDetalleByEstructura(int idEst)
        {
            try
            {
                List<DonacionDetalleDto> list = new List<DonacionDetalleDto>();
                ShrT_Estructura estrBD;
                ICollection<ShrT_DonacionDetalle> donDetBD;
                int tipoGrupoDonacion;

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    estrBD = unitOfWork.ShrT_Estructura.GetAll().Where(p => p.Est_Id == idEst).SingleOrDefault();
                    // Both this line and the next call SingleOrDefault on the same link
                    // collection, so the node must have exactly one link.
                    donDetBD = estrBD.ShrT_DonacionEstructura.SingleOrDefault().ShrT_Donacion.ShrT_DonacionDetalle;
                    tipoGrupoDonacion = estrBD.ShrT_DonacionEstructura.SingleOrDefault().Dne_TipoGrupoDonacion;
                    // The node's ShrT_EstructuraContrib id is the key used to fetch the node's
                    // imputations.
                    int idEco = estrBD.ShrT_EstructuraContrib.SingleOrDefault().Eco_Id;

                    //Obteniendo lista de imputación al socio
                    List<CompSocietDto> impSocDto = CompSocietDal.ObtenerImputacionSocioByNodo(idEco, (int)Enumerador.enuDDJJEstructura.donacionDetalle);

                    //recorriendo
                    foreach (ShrT_DonacionDetalle itemBD in donDetBD)
                    {
                        DonacionDetalleDto dto = new DonacionDetalleDto();
                        dto.Id = itemBD.Dnd_Id;
                        dto.IdDonacion = itemBD.Dnn_Id;
                        dto.Fecha = itemBD.Dnd_Fecha;
                        dto.MontoGastoAceptado = itemBD.Dnd_GastoAceptado;
                        dto.MontoGastoAceptadoAct = itemBD.Dnd_GastoAceptadoAct;
                        dto.MontoGastoAfecto = itemBD.Dnd_GastoAfecto;
                        dto.MontoGastoAfectoAct = itemBD.Dnd_GastoAfectoAct;
                        dto.MontoGastoNoAfecto = itemBD.Dnd_GastoNoAfecto;
                        dto.MontoGastoNoAfectoAct = itemBD.Dnd_GastoNoAfectoAct;
                        dto.MontoGastoRechazado = itemBD.Dnd_GastoRechazado;
                        dto.MontoGastoRechazadoAct = itemBD.Dnd_GastoRechazadoAct;
                        dto.Asignable = itemBD.Dnd_Asignable;
                        // The Ps fields repeat the description and total columns, so the same DTO
                        // shape also serves the Plus screens.
                        dto.PsDescripcion = itemBD.Dnd_Descripcion;
                        dto.PsMontoHistorico = itemBD.Dnd_TotalDonacion;
                        dto.PsMontoActualizado = itemBD.Dnd_TotalDonacionAct;
                        dto.ListaImputacionSocios = new List<CompSocietDto>();

                        //societarios y accionistas
                        var value = impSocDto.Where(p => p.IdDonacionDetalle == dto.Id);
                        // Rows with no matching imputation keep the empty list set above.
                        if (value.Any())
                            dto.ListaImputacionSocios = value.ToList();
                        dto.TipoGrupoDonacion = tipoGrupoDonacion;

                        list.Add(dto);
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Sums Dnn_GastoNoAfectoAct over all ShrT_Donacion rows, with null counted as 0. There is
        /// no filter, so every row in the table is included. Example: values 1000, null and 250
        /// give 1250.
        /// </summary>
        public static long ObtieneGastoNoAfectoActTotal()
        {
            long gastoNoAfecto = 0;

            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    gastoNoAfecto = unitOfWork.ShrT_Donacion.GetAll().Sum(x => x.Dnn_GastoNoAfectoAct.GetValueOrDefault());                  
                }

                return gastoNoAfecto;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        #region Donacion Plus
        /// <summary>
        /// Maps every donation header to a DonacionesDto, including the Plus fields. When impSocios
        /// is true, all donation-level imputations are fetched in one call (node 0, kind donacion)
        /// and attached per header by IdDonacion. When impSocios is false, every DTO gets an empty
        /// imputation list.
        /// </summary>
        public static List<DonacionesDto> ObtenerDonacionesFull(bool impSocios)
        {
            try
            {
                List<DonacionesDto> lstDonDto = new List<DonacionesDto>();
                List<CompSocietDto> impSocDto;

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    impSocDto = new List<CompSocietDto>();

                    // The CompSocietDal call is skipped unless the caller asks for imputations,
                    // which keeps the plain listing to a single table read.
                    if (impSocios)
                        impSocDto = CompSocietDal.ObtenerImputacionSocioByNodo(0, (int)Enumerador.enuDDJJEstructura.donacion);

                    var lstDonBD = unitOfWork.ShrT_Donacion.GetAll();

                    foreach (ShrT_Donacion itemBD in lstDonBD)
                    {
                        DonacionesDto dto = new DonacionesDto();
                        dto.Id = itemBD.Dnn_Id;
                        dto.Descripcion = itemBD.Dnn_Descripcion;

                        dto.MontoGastoAceptado = itemBD.Dnn_GastoAceptado;
                        dto.MontoGastoAceptadoAct = itemBD.Dnn_GastoAceptadoAct;
                        dto.MontoGastoAfecto = itemBD.Dnn_GastoAfecto;
                        dto.MontoGastoAfectoAct = itemBD.Dnn_GastoAfectoAct;
                        dto.MontoGastoNoAfecto = itemBD.Dnn_GastoNoAfecto;
                        dto.MontoGastoNoAfectoAct = itemBD.Dnn_GastoNoAfectoAct;

                        dto.TipoModificador = itemBD.Dnn_TipoModificador;
                        // Null totals and a null Asignable flag become 0 and false, so the DTO
                        // never carries nulls in these fields.
                        dto.PsTotalHistorico = itemBD.Dnn_TotalDonacion.GetValueOrDefault();
                        dto.PsTotalActualizado = itemBD.Dnn_TotalDonacionAct.GetValueOrDefault();
                        dto.Asignable = itemBD.Dnd_Asignable.GetValueOrDefault();

                        dto.ListaImputacionSocios = new List<CompSocietDto>();

                        var value = impSocDto.Where(p => p.IdDonacion == dto.Id);
                        if (value.Any())
                            dto.ListaImputacionSocios = value.ToList();

                        //fields nuevos donPlus
                        dto.PsPorcentajeTotal = itemBD.Dnn_Porcentaje.GetValueOrDefault();
                        dto.PsTopeGastoCred = itemBD.Dnn_TopeGtoCred.GetValueOrDefault();

                        //Campos calculados
                        dto.GrNoAfectoActCalc = itemBD.Dnn_GrNoAfectoActCalc;
                        dto.GrNoAfectoActSit = itemBD.Dnn_GrNoAfectoActSit;

                        // Only the donation whose id equals DonaLey21015 carries a worker count,
                        // which is read from the context variable DonPlsCantTrab.
                        if (dto.Id == (int)DrareNor.Constantes.TablaDonaciones.DonaLey21015)
                        {
                            var vCtx = unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == (int)DrareNor.Constantes.TablaVariableContexto.DonPlsCantTrab).SingleOrDefault();

                            // If the context variable is missing, CantTrabajadores keeps its
                            // default.
                            if (vCtx != null)
                                dto.CantTrabajadores = vCtx.Vcx_ValorMonto;
                        }

                        lstDonDto.Add(dto);
                    }

                }
                return lstDonDto;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Lists detail rows with only id, parent, date, totals and description; the expense fields
        /// are not filled.
        /// </summary>
        public static List<DonacionDetalleDto> ObtenerDonacionDetalleFull(int? idDonacion)
        {
            try
            {
                List<DonacionDetalleDto> list = new List<DonacionDetalleDto>();

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // A null idDonacion disables the filter. Example: null returns the detail rows
                    // of every donation, while 4 returns only the rows whose Dnn_Id is 4.
                    var dondtlBD = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnn_Id == idDonacion || (!idDonacion.HasValue));

                    //recorriendo
                    foreach (ShrT_DonacionDetalle itemBD in dondtlBD)
                    {
                        DonacionDetalleDto dto = new DonacionDetalleDto();
                        dto.Id = itemBD.Dnd_Id;
                        dto.IdDonacion = itemBD.Dnn_Id;
                        dto.Fecha = itemBD.Dnd_Fecha;
                        dto.PsMontoHistorico = itemBD.Dnd_TotalDonacion;
                        dto.PsMontoActualizado = itemBD.Dnd_TotalDonacionAct;
                        // A null description is replaced with a placeholder text so list views
                        // never show a blank entry.
                        dto.PsDescripcion = itemBD.Dnd_Descripcion ?? "--Sin descripción--";

                        list.Add(dto);
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Lists donation-to-node links. Each parameter is an optional filter: null means it does
        /// not restrict the result. Example: idDonacion 3 with the other two null returns every
        /// link of donation 3, and all three null returns the whole table.
        /// </summary>
        public static List<DonacionEstructuraDto> ObtenerDonacionEstructura(int? idDonacion, int? idEstructura, int? tipoGrupo)
        {
            try
            {
                List<DonacionEstructuraDto> list = new List<DonacionEstructuraDto>();

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    var dondtlBD = unitOfWork.ShrT_DonacionEstructura.GetAll().Where(p => (p.Dnn_Id == idDonacion || (!idDonacion.HasValue)) &&
                                                                                          (p.Est_Id == idEstructura || (!idEstructura.HasValue)) &&
                                                                                          (p.Dne_TipoGrupoDonacion == tipoGrupo || (!tipoGrupo.HasValue)));

                    //recorriendo
                    foreach (ShrT_DonacionEstructura itemBD in dondtlBD)
                    {
                        DonacionEstructuraDto dto = new DonacionEstructuraDto();

                        dto.Id = itemBD.Dne_Id;
                        dto.IdDonacion = itemBD.Dnn_Id;
                        dto.IdEstructura = itemBD.Est_Id;
                        dto.TipoGrupo = itemBD.Dne_TipoGrupoDonacion;

                        list.Add(dto);
                    }
                }
                return list;
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Switches donations between the basic and Plus modes. If the stored flag already equals
        /// donacionPlus, nothing happens. Otherwise the method deletes every donation imputation,
        /// resets the header and detail amounts depending on the direction, clears the
        /// accumulations of the donation nodes for the taxpayer's structure type, stores the new
        /// flag and updates VarGlobal.DonacionesPlus, all in one transaction.
        /// </summary>
        public static void DonacionCambioConfiguracion(bool donacionPlus)
        {
            try
            {

                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //Obtenemos variable contexto 3
                        var vctx3 = unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == (int)DrareNor.Constantes.TablaVariableContexto.DonacionPlus).SingleOrDefault();

                        //Si la configuración pedida es igual a la actual, no hay nada que cambiar
                        bool flg = vctx3.Vcx_Flag.GetValueOrDefault();
                        // A null Vcx_Flag counts as basic mode. The early return leaves the using
                        // blocks without Commit, and at that point nothing has been written.
                        if (donacionPlus == flg)
                        {
                            return;
                        }

                        //eliminando Imputacion al socio Donaciones
                        var Ims = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnd_Id != null);
                        // Imputations with a Dnd_Id belong to detail rows; the next query takes
                        // those with a Dnn_Id, which belong to headers. Between the two deletions,
                        // every imputation tied to either level is removed.
                        if (Ims.Any())
                        {
                            unitOfWork.ShrT_ImputacionSocio.DeleteRange(Ims);
                            unitOfWork.Save();
                        }

                        //eliminando Imputacion al socio DonacionesDetalle
                        var ImsD = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnn_Id != null);
                        if (ImsD.Any())
                        {
                            unitOfWork.ShrT_ImputacionSocio.DeleteRange(ImsD);
                            unitOfWork.Save();
                        }

                        //actualizando a 0 (cero) los gastos aceptados de ShrT_Donacion
                        var Don1 = unitOfWork.ShrT_Donacion.GetAll();
                        // Header reset. The accepted amounts always go to 0. The stored flag is
                        // still the old mode at this point, because it is only replaced after the
                        // loops.
                        if (Don1.Any())
                        {
                            foreach (var don in Don1)
                            {
                                //actualizando
                                don.Dnn_GastoAceptado = 0;
                                don.Dnn_GastoAceptadoAct = 0;
                                // Because the early return guarantees the two modes differ, this
                                // test is true only when moving from Plus to basic. Then the
                                // affected and non-affected amounts become 0; when moving from
                                // basic to Plus they become null.
                                if ((vctx3.Vcx_Flag.GetValueOrDefault()) && (donacionPlus == false))
                                {
                                    //si cambio de plus->basico actualizar todo a cero
                                    don.Dnn_GastoAfecto = 0;
                                    don.Dnn_GastoAfectoAct = 0;

                                    don.Dnn_GastoNoAfecto = 0;
                                    don.Dnn_GastoNoAfectoAct = 0;
                                }
                                else
                                {
                                    //caso basico->plus todo en null
                                    don.Dnn_GastoAfecto = null;
                                    don.Dnn_GastoAfectoAct = null;

                                    don.Dnn_GastoNoAfecto = null;
                                    don.Dnn_GastoNoAfectoAct = null;
                                }

                                //nuevos campos donPlus
                                don.Dnn_Porcentaje = null;
                                don.Dnn_TopeGtoCred = null;
                                don.Dnn_GrNoAfectoActCalc = null;
                                don.Dnn_GrNoAfectoActSit = null;
                                // The Plus-only header fields are cleared in both directions.
                                don.Dnd_Asignable = false;

                                //guardando
                                unitOfWork.Save();

                                //actualizando ShrT_DonacionDetalle igual
                                //nuevos campos donPlus
                                var DonDtlP1 = don.ShrT_DonacionDetalle;
                                // Every detail row of the header is zeroed. When moving from Plus
                                // to basic, the accepted amount then takes the full donation
                                // total. Example: total 500 and Act total 520 become accepted 500
                                // and accepted Act 520, with the other expense fields at 0.
                                foreach (var itemDP1 in DonDtlP1)
                                {
                                    itemDP1.Dnd_Asignable = false;
                                    itemDP1.Dnd_GastoAceptado = 0;
                                    itemDP1.Dnd_GastoAceptadoAct = 0;
                                    itemDP1.Dnd_GastoAfecto = 0;
                                    itemDP1.Dnd_GastoAfectoAct = 0;
                                    itemDP1.Dnd_GastoNoAfecto = 0;
                                    itemDP1.Dnd_GastoNoAfectoAct = 0;
                                    itemDP1.Dnd_GastoRechazado = 0;
                                    itemDP1.Dnd_GastoRechazadoAct = 0;
                                    if ((vctx3.Vcx_Flag.GetValueOrDefault()) && (donacionPlus == false))
                                    {
                                        itemDP1.Dnd_GastoAceptado = itemDP1.Dnd_TotalDonacion.GetValueOrDefault();
                                        itemDP1.Dnd_GastoAceptadoAct = itemDP1.Dnd_TotalDonacionAct.GetValueOrDefault();
                                    }
                                    unitOfWork.Save();
                                }
                            }



                        }

                        //Actualizando ShrT_EstructuraContrib Eco_MonTotAcum
                        //Eco_MonTotAcum = null
                        ShrT_Contribuyente contrib = unitOfWork.ShrT_Contribuyente.GetAll().Where(p=> p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();

                        // Selects the node rows of the taxpayer's structure type whose parent
                        // matches the nodes returned for "Donaciones", "DonacionesArt21" or
                        // "DonacionesRebajaAceptGto". Their accumulations are set to null, so the
                        // tree shows no stale totals until the new mode's save methods fill them
                        // again.
                        var EstCont = unitOfWork.ShrT_EstructuraContrib.GetAll().Where(p => p.ShrT_Estructura.Tie_Id == DrareNor.Constantes.GetTipoEstructura(contrib.Cnt_Regimen) &&
                                    ((p.ShrT_Estructura.Est_Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("Donaciones")) || p.ShrT_Estructura.Est_Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("DonacionesArt21"))) || (p.ShrT_Estructura.Est_Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("DonacionesRebajaAceptGto")))));
                        foreach (var eco in EstCont)
                        {
                            eco.Eco_MonTotAcum = null;
                            unitOfWork.Save();
                        }

                        //actualizando flag Vcx_Flag->donacionPlus  en la tabla ShrT_VariableContexto
                        vctx3.Vcx_Flag = donacionPlus;
                        unitOfWork.Save();

                        //Asignando la configuración vigente de donaciones
                        VarGlobal.DonacionesPlus = donacionPlus;
                        // VarGlobal.DonacionesPlus is assigned just before Commit, so the
                        // process-wide mode reflects the new setting from this point on.
                        tranOpcion.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Saves the detail rows of one donation in Plus mode. Only the date, totals and
        /// description come from the DTO. Every expense field is set to null and Asignable to
        /// false, so any earlier distribution is discarded and must be entered again through
        /// GuardarDonDistribucionDetallePlus. The header is then rebuilt from the DTO sums with its
        /// derived fields cleared, and for DonaLey21015 the worker count is stored.
        /// </summary>
        public static List<DonacionDetalleDto> GuardarDonacionDetallePlus(DonacionesDto dtoDonPadre, List<DonacionDetalleDto> listDto, List<int> listaEliminados)
        {

            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //agregando o actualizando
                        foreach (var dtoDet in listDto)
                        {
                            //Actualiza fecha hist y act
                            if (dtoDet.Id != 0)
                            {
                                // Update path. The id must exist; otherwise donDtl is null and the
                                // next line throws.
                                var donDtl = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnd_Id == dtoDet.Id).SingleOrDefault();
                                // Fecha.Value throws on a missing date, so every DTO must carry
                                // one.
                                donDtl.Dnd_Fecha = dtoDet.Fecha.Value;
                                donDtl.Dnd_TotalDonacion = dtoDet.PsMontoHistorico;
                                donDtl.Dnd_TotalDonacionAct = dtoDet.PsMontoActualizado;
                                donDtl.Dnd_Descripcion = dtoDet.PsDescripcion;
                                //nulo todo
                                donDtl.Dnd_GastoAceptado = null;
                                donDtl.Dnd_GastoAceptadoAct = null;
                                donDtl.Dnd_GastoAfecto = null;
                                donDtl.Dnd_GastoAfectoAct = null;
                                donDtl.Dnd_GastoNoAfecto = null;
                                donDtl.Dnd_GastoNoAfectoAct = null;
                                donDtl.Dnd_GastoRechazado = null;
                                donDtl.Dnd_GastoRechazadoAct = null;
                                donDtl.Dnd_Asignable = false;

                                unitOfWork.Save();

                            }
                            //Si es nuevo, insert
                            else
                            {
                                ShrT_DonacionDetalle newDonDtl = new ShrT_DonacionDetalle();
                                // A new row's parent is taken from dtoDonPadre.Id, not from the
                                // detail DTO.
                                newDonDtl.Dnn_Id = dtoDonPadre.Id;
                                newDonDtl.Dnd_Fecha = dtoDet.Fecha.Value;
                                newDonDtl.Dnd_TotalDonacion = dtoDet.PsMontoHistorico;
                                newDonDtl.Dnd_TotalDonacionAct = dtoDet.PsMontoActualizado;
                                newDonDtl.Dnd_Descripcion = dtoDet.PsDescripcion;
                                //nulo todo
                                newDonDtl.Dnd_GastoAceptado = null;
                                newDonDtl.Dnd_GastoAceptadoAct = null;
                                newDonDtl.Dnd_GastoAfecto = null;
                                newDonDtl.Dnd_GastoAfectoAct = null;
                                newDonDtl.Dnd_GastoNoAfecto = null;
                                newDonDtl.Dnd_GastoNoAfectoAct = null;
                                newDonDtl.Dnd_GastoRechazado = null;
                                newDonDtl.Dnd_GastoRechazadoAct = null;
                                newDonDtl.Dnd_Asignable = false;

                                unitOfWork.ShrT_DonacionDetalle.Add(newDonDtl);
                                unitOfWork.Save();
                                // Saved before reading the key so the generated id can be returned
                                // in the DTO.
                                dtoDet.Id = newDonDtl.Dnd_Id;
                            }

                        }

                        //eliminando
                        if (listaEliminados != null)
                        {
                            //los imp socios
                            //eliminando Imputacion al socio DonacionesDetalle
                            var Ims = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnn_Id == dtoDonPadre.Id);
                            // Whenever listaEliminados is non-null, even empty, all header-level
                            // imputations of this donation are deleted. Passing null skips this
                            // step and the detail deletions below.
                            if (Ims.Any())
                            {
                                unitOfWork.ShrT_ImputacionSocio.DeleteRange(Ims);
                                unitOfWork.Save();
                            }

                            //los detalles
                            foreach (int idDnd in listaEliminados)
                            {
                                var donDetDel = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnd_Id == idDnd);
                                if (donDetDel.Any())
                                {
                                    // The listed detail rows are removed with DeleteRange; ids
                                    // with no matching row are skipped.
                                    unitOfWork.ShrT_DonacionDetalle.DeleteRange(donDetDel);
                                    unitOfWork.Save();
                                }
                            }
                        }

                        //actualizando nuevamente padre tomando el valor detalle
                        var donPadreNow = unitOfWork.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == dtoDonPadre.Id).SingleOrDefault();
                        // Header totals are the sums of the DTO amounts, so listDto must contain
                        // every detail row that remains. Example: PsMontoHistorico values 300 and
                        // 200 give Dnn_TotalDonacion 500.
                        donPadreNow.Dnn_TotalDonacion = listDto.Sum(p => p.PsMontoHistorico);
                        donPadreNow.Dnn_TotalDonacionAct = listDto.Sum(p => p.PsMontoActualizado);

                        // Clearing these fields makes the header match the cleared detail rows
                        // until the distribution and calculation steps run again.
                        donPadreNow.Dnn_GastoAceptado = null;
                        donPadreNow.Dnn_GastoAceptadoAct = null;
                        donPadreNow.Dnn_GastoAfecto = null;
                        donPadreNow.Dnn_GastoAfectoAct = null;
                        donPadreNow.Dnn_GastoNoAfecto = null;
                        donPadreNow.Dnn_GastoNoAfectoAct = null;
                        donPadreNow.Dnn_GrNoAfectoActCalc = null;
                        donPadreNow.Dnn_GrNoAfectoActSit = null;
                        donPadreNow.Dnn_TopeGtoCred = null;
                        donPadreNow.Dnd_Asignable = false;

                        donPadreNow.Dnn_TipoModificador = dtoDonPadre.TipoModificador;
                        //cantidad de trab especial
                        if (dtoDonPadre.Id == (int)DrareNor.Constantes.TablaDonaciones.DonaLey21015)
                        {
                            // The DonPlsCantTrab context variable must exist; a null result makes
                            // the next line throw and the transaction is not committed.
                            var vCtxCant = unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == (int)DrareNor.Constantes.TablaVariableContexto.DonPlsCantTrab).SingleOrDefault();
                            vCtxCant.Vcx_ValorMonto = dtoDonPadre.CantTrabajadores;
                            unitOfWork.Save();
                        }


                        // This final Save writes the header changes, which the branch above only
                        // saves when it runs.
                        unitOfWork.Save();

                        tranOpcion.Commit();

                    }
                }

                // Returns the DTOs sorted by Id, with the generated ids of inserted rows filled
                // in.
                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Empties the donation data for header ids 1 through 16. For each id it deletes the
        /// header-level imputations and the detail rows, sets the totals to 0, and sets the derived
        /// amounts and TipoModificador to null. For DonaLey21015 it also resets the worker count.
        /// All of this happens in one transaction.
        /// </summary>
        public static void EliminarDonaciones()
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //eliminando Imputacion al socio Donaciones y DonacionesDetalle
                        for (int idx = 1; idx <= 16; idx++)
                        {
                            //eliminando Imputacion al socio Donaciones
                            var Ims = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnn_Id == idx);
                            // Imputations are matched on Dnn_Id, the header-level link.
                            if (Ims.Any())
                            {
                                unitOfWork.ShrT_ImputacionSocio.DeleteRange(Ims);
                                unitOfWork.Save();
                            }

                            //eliminando Donacion Detalle
                            var lstDD = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnn_Id == idx);
                            // All detail rows of the header are deleted in one DeleteRange.
                            if (lstDD.Any())
                            {
                                unitOfWork.ShrT_DonacionDetalle.DeleteRange(lstDD);
                                unitOfWork.Save();
                            }

                            // Each id in the loop must exist as a header. A missing one gives
                            // null, the next line throws, and the transaction is never committed.
                            var don1 = unitOfWork.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == idx).SingleOrDefault();
                            //actualizando a 0 (cero)etc
                            don1.Dnn_TotalDonacion = 0;
                            // Totals become 0 while the other amounts become null, the same shape
                            // GuardarDonacionDetallePlus leaves before any distribution.
                            don1.Dnn_TotalDonacionAct = 0;

                            don1.Dnn_GastoAceptado = null;
                            don1.Dnn_GastoAceptadoAct = null;
                            don1.Dnn_GastoAfecto = null;
                            don1.Dnn_GastoAfectoAct = null;
                            don1.Dnn_GastoNoAfecto = null;
                            don1.Dnn_GastoNoAfectoAct = null;
                            don1.Dnn_GrNoAfectoActCalc = null;
                            don1.Dnn_GrNoAfectoActSit = null;
                            don1.Dnn_TopeGtoCred = null;

                            don1.Dnd_Asignable = false;
                            don1.Dnn_TipoModificador = null;
                            unitOfWork.Save();

                            //Actualizamos Gasto que afecta a la renta para los beneficios extraordinarios (id en donacion =15) en tabla VariableContexto
                            if (idx == (int)DrareNor.Constantes.TablaDonaciones.DonaLey21015)
                            {
                                // The worker-count variable must exist; it is reset to 0 only on
                                // the iteration for DonaLey21015.
                                var vCtxCant = unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == (int)DrareNor.Constantes.TablaVariableContexto.DonPlsCantTrab).SingleOrDefault();
                                vCtxCant.Vcx_ValorMonto = 0;
                                unitOfWork.Save();
                            }

                        }
                        // The single commit after all iterations means either every id is reset or
                        // none is.
                        tranOpcion.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Writes the expense distribution entered for existing detail rows of donation idDon, then
        /// sets the header's three historical expense fields to the sums of the DTO values. The
        /// header's Act expense fields are not touched here; GuardarDonacionesCalculoPlus sets
        /// them.
        /// </summary>
        public static List<DonacionDetalleDto> GuardarDonDistribucionDetallePlus(int idDon, List<DonacionDetalleDto> listDto)
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //actualizar detalle
                        foreach (var dtoDet in listDto)
                        {
                            // There is no insert path: every DTO must carry the id of an existing
                            // detail row, or donDtlEdit is null and the next line throws.
                            var donDtlEdit = unitOfWork.ShrT_DonacionDetalle.GetAll().Where(p => p.Dnd_Id == dtoDet.Id).SingleOrDefault();
                            donDtlEdit.Dnd_GastoAceptado = dtoDet.MontoGastoAceptado;
                            donDtlEdit.Dnd_GastoAceptadoAct = dtoDet.MontoGastoAceptadoAct;
                            donDtlEdit.Dnd_GastoAfecto = dtoDet.MontoGastoAfecto;
                            donDtlEdit.Dnd_GastoAfectoAct = dtoDet.MontoGastoAfectoAct;
                            donDtlEdit.Dnd_GastoNoAfecto = dtoDet.MontoGastoNoAfecto;
                            donDtlEdit.Dnd_GastoNoAfectoAct = dtoDet.MontoGastoNoAfectoAct;
                            donDtlEdit.Dnd_GastoRechazado = dtoDet.MontoGastoRechazado;
                            donDtlEdit.Dnd_GastoRechazadoAct = dtoDet.MontoGastoRechazadoAct;
                            unitOfWork.Save();
                        }
                        //actualizar cabecera en Donacion
                        long prsTotGastoAcept, prsTotGastoAfecto, prsTotGastoNoAfecto;
                        // Nulls count as 0. Example: accepted amounts 100, null and 40 give a
                        // header Dnn_GastoAceptado of 140.
                        prsTotGastoAcept = listDto.Sum(p => p.MontoGastoAceptado.GetValueOrDefault());
                        prsTotGastoAfecto = listDto.Sum(p => p.MontoGastoAfecto.GetValueOrDefault());
                        prsTotGastoNoAfecto = listDto.Sum(p => p.MontoGastoNoAfecto.GetValueOrDefault());
                        // idDon must match an existing header, or the next line throws and nothing
                        // is committed.
                        var donCabEdit = unitOfWork.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == idDon).SingleOrDefault();
                        donCabEdit.Dnn_GastoAceptado = prsTotGastoAcept;
                        donCabEdit.Dnn_GastoAfecto = prsTotGastoAfecto;
                        donCabEdit.Dnn_GastoNoAfecto = prsTotGastoNoAfecto;
                        unitOfWork.Save();

                        tranOpcion.Commit();
                    }
                }

                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }
        /// <summary>
        /// Writes the calculated Plus fields for each header in listDto: percentage, credit cap,
        /// the three Act expense amounts and the Calc and Sit values. Historical expense fields and
        /// totals are left as they are. Each DTO id must exist as a header, or the update throws
        /// and nothing is committed.
        /// </summary>
        public static void GuardarDonacionesCalculoPlus(List<DonacionesDto> listDto)
        {

            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {

                        //actualizando donacion cabecera campos donPlus
                        foreach (var dtoDon in listDto)
                        {
                            var donPadreNow = unitOfWork.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == dtoDon.Id).SingleOrDefault();
                            donPadreNow.Dnn_Porcentaje = dtoDon.PsPorcentajeTotal;
                            donPadreNow.Dnn_TopeGtoCred = dtoDon.PsTopeGastoCred;

                            //los q pueden editar
                            donPadreNow.Dnn_GastoNoAfectoAct = dtoDon.MontoGastoNoAfectoAct;
                            donPadreNow.Dnn_GastoAceptadoAct = dtoDon.MontoGastoAceptadoAct;
                            donPadreNow.Dnn_GastoAfectoAct = dtoDon.MontoGastoAfectoAct;
                            donPadreNow.Dnn_GrNoAfectoActCalc = dtoDon.GrNoAfectoActCalc;
                            donPadreNow.Dnn_GrNoAfectoActSit = dtoDon.GrNoAfectoActSit;
                            unitOfWork.Save();

                        }

                        tranOpcion.Commit();

                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Copies each donation header's Act amounts into the nodes it is linked to, using only
        /// nodes of the taxpayer's structure type. Unlike the basic variant, the values come
        /// straight from the header rows, so GuardarDonacionesCalculoPlus should have stored them
        /// first.
        /// </summary>
        public static void ActualizaArbolDonacionPlus()
        {
            var tipEst = 0;
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        //obtener las donaciones
                        var listDon = unitOfWork.ShrT_Donacion.GetAll();

                        //Obtenemos el Régimen del Contribuyente
                        ShrT_Contribuyente oCnt = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                        // The taxpayer's regime is resolved once, before the loop, and reused for
                        // every donation.
                        tipEst = DrareNor.Constantes.GetTipoEstructura(oCnt.Cnt_Regimen);
                        foreach (var don in listDon)
                        {
                            //actualizando en opcion impuesto (arbol)
                            var listDonEst = unitOfWork.ShrT_DonacionEstructura.GetAll().Where(p => p.Dnn_Id == don.Dnn_Id &&
                                                                                               p.ShrT_Estructura.Tie_Id == tipEst);
                            // A donation can have several links; each link's group decides which
                            // header amount its node receives.
                            foreach (ShrT_DonacionEstructura donEst in listDonEst)
                            {
                                //actualizar
                                if (donEst.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion) //grupo A
                                {
                                    ShrT_EstructuraContrib Eco_A;
                                    Eco_A = donEst.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                    // A null header value is copied as null, which clears the
                                    // node's accumulation.
                                    Eco_A.Eco_MonTotAcum = don.Dnn_TotalDonacionAct;
                                    unitOfWork.Save();
                                }
                                if (donEst.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado) //grupo B
                                {
                                    ShrT_EstructuraContrib Eco_B;
                                    Eco_B = donEst.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                    Eco_B.Eco_MonTotAcum = don.Dnn_GastoAceptadoAct;
                                    unitOfWork.Save();
                                }
                                if (donEst.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto) //grupo C
                                {
                                    ShrT_EstructuraContrib Eco_C;
                                    Eco_C = donEst.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                    Eco_C.Eco_MonTotAcum = don.Dnn_GastoAfectoAct;
                                    unitOfWork.Save();
                                }
                            }

                        }
                        tranOpcion.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }

        /// <summary>
        /// Recomputes node accumulations for the basic flow. For every link of the taxpayer's
        /// structure type, the linked donation's detail rows are summed, nulls counting as 0, and
        /// the sum matching the link's group is written to the node. Example: two details with
        /// total Act 100 and 40 put 140 on a TotalDonacion node.
        /// </summary>
        public static void ActualizaArbolDonacionBasico()
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        List<ShrT_DonacionEstructura> LstDonEstBD = null;
                        ShrT_Contribuyente objContrib = unitOfWork.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente).SingleOrDefault();
                        // ToList loads the matching links first, so the loop iterates a fixed list
                        // while nodes are saved.
                        LstDonEstBD = unitOfWork.ShrT_DonacionEstructura.GetAll().Where(p => p.ShrT_Estructura.Tie_Id == DrareNor.Constantes.GetTipoEstructura(objContrib.Cnt_Regimen)).ToList();
                        foreach (ShrT_DonacionEstructura item in LstDonEstBD)
                        {
                            ICollection<ShrT_DonacionDetalle> LstDonDetBD = item.ShrT_Donacion.ShrT_DonacionDetalle;
                            // Sums are taken from the detail rows in the database, not from a DTO
                            // list, so this can be run on its own to rebuild the tree.
                            long totalDon = LstDonDetBD.Sum(p => p.Dnd_TotalDonacionAct.GetValueOrDefault());
                            long totalGastAcep = LstDonDetBD.Sum(p => p.Dnd_GastoAceptadoAct.GetValueOrDefault());
                            long totalGastAfecto = LstDonDetBD.Sum(p => p.Dnd_GastoAfectoAct.GetValueOrDefault());
                            long totalGastNoAfecto = LstDonDetBD.Sum(p => p.Dnd_GastoRechazadoAct.GetValueOrDefault());

                            //actualizando en opcion impuesto (arbol)
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion) //grupo A
                            {
                                ShrT_EstructuraContrib Eco_A;
                                Eco_A = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_A.Eco_MonTotAcum = totalDon;
                                unitOfWork.Save();
                            }
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado) //grupo B
                            {
                                ShrT_EstructuraContrib Eco_B;
                                Eco_B = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_B.Eco_MonTotAcum = totalGastAcep;
                                unitOfWork.Save();
                            }
                            if (item.Dne_TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto) //grupo C
                            {
                                ShrT_EstructuraContrib Eco_C;
                                Eco_C = item.ShrT_Estructura.ShrT_EstructuraContrib.SingleOrDefault();
                                Eco_C.Eco_MonTotAcum = totalGastAfecto;
                                unitOfWork.Save();
                            }
                        }

                        tranOpcion.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }
        }
        /// <summary>
        /// Saves the Plus-mode Asignable flag and the header-level imputations for each donation in
        /// listDto. Imputations are matched on Dnn_Id and reconciled the same way as detail-level
        /// ones in GuardarDonacionDetalle: an empty list deletes all, stored ones missing from the
        /// list are deleted, nonzero ids are updated and zero ids are inserted. Returns the DTOs
        /// sorted by Id with new imputation ids filled in.
        /// </summary>
        public static List<DonacionesDto> GuardarDonacionPlusImpSoc(List<DonacionesDto> listDto)
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    using (DbContextTransaction tranOpcion = unitOfWork.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        ShrT_ImputacionSocio impSoc;

                        //Actualizando donaciones
                        foreach (DonacionesDto dtoDon in listDto)
                        {
                            // Each DTO id must exist as a header; a null result makes the next
                            // line throw.
                            var donBD = unitOfWork.ShrT_Donacion.GetAll().Where(p => p.Dnn_Id == dtoDon.Id).SingleOrDefault();

                            //Actulizado flag asignado
                            donBD.Dnd_Asignable = dtoDon.Asignable;
                            unitOfWork.Save();

                            //Actualizar Imputaciones de Impuestos al Socio
                            var impAct = unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnn_Id == dtoDon.Id);
                            // impAct holds only imputations of this header, matched on Dnn_Id.
                            if (impAct.Any())
                            {
                                // An empty DTO list removes every stored header-level imputation
                                // of this donation.
                                if (!dtoDon.ListaImputacionSocios.Any())
                                {
                                    unitOfWork.ShrT_ImputacionSocio.DeleteRange(unitOfWork.ShrT_ImputacionSocio.GetAll().Where(p => p.Dnn_Id == dtoDon.Id));
                                    unitOfWork.Save();
                                }
                                if (dtoDon.ListaImputacionSocios.Any())
                                {
                                    // Stored imputations whose Ims_Id does not appear in the DTO
                                    // list are deleted one by one; those present are updated
                                    // below.
                                    foreach (var itemImpSoc in impAct)
                                    {
                                        var col = dtoDon.ListaImputacionSocios.Where(p => p.IdImputacionSocio == itemImpSoc.Ims_Id);
                                        if (!col.Any())
                                        {
                                            unitOfWork.ShrT_ImputacionSocio.Delete(itemImpSoc);
                                            unitOfWork.Save();
                                        }

                                    }
                                }
                            }

                            //agregando o actualizando (solo si lo hay)
                            if (dtoDon.ListaImputacionSocios.Any())
                                foreach (var imp in dtoDon.ListaImputacionSocios)
                                {
                                    // Nonzero ids are searched only among this header's
                                    // imputations, so an id belonging to another donation yields
                                    // null and the update throws.
                                    if (imp.IdImputacionSocio != 0)
                                    {
                                        impSoc = impAct.Where(p => p.Ims_Id == imp.IdImputacionSocio).SingleOrDefault();
                                        impSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        impSoc.Ims_Monto = imp.MontoImputado.Value;
                                        impSoc.Ims_Fecha = imp.FechaImputacion;
                                        impSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        impSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        impSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;
                                        unitOfWork.Save();
                                    }
                                    else
                                    {
                                        impSoc = new ShrT_ImputacionSocio();
                                        impSoc.Sac_Id = imp.IdSocAcc;
                                        impSoc.Itv_id = null;
                                        impSoc.Gpr_Id = null;
                                        // New imputations are tied only to the header: Dnd_Id
                                        // stays null so they are not counted as detail-level
                                        // entries.
                                        impSoc.Dnd_Id = null;
                                        impSoc.Dnn_Id = dtoDon.Id;
                                        impSoc.Ims_MontoHist = imp.MontoHistorico.GetValueOrDefault();
                                        impSoc.Ims_Monto = imp.MontoImputado.Value;
                                        impSoc.Ims_Fecha = imp.FechaImputacion;
                                        impSoc.Ims_PorcentSuscrito = imp.PorcentajeMontSus;
                                        impSoc.Ims_PorcentPagado = imp.PorcentajeMontPag;
                                        impSoc.Ims_PorcentAsignado = imp.PorcentajeImputado;
                                        unitOfWork.ShrT_ImputacionSocio.Add(impSoc);
                                        unitOfWork.Save();
                                        // Copying the generated key back lets a later save of the
                                        // same DTO update this row instead of inserting a
                                        // duplicate.
                                        imp.IdImputacionSocio = impSoc.Ims_Id;
                                    }

                                }




                        }



                        // Committed once after all headers, so the flags and imputations of the
                        // whole list are saved together.
                        tranOpcion.Commit();
                    }
                }

                return listDto.OrderBy(p => p.Id).ToList();
            }
            catch (Exception exc)
            {
                ExceptionPolicy.HandleException(exc, "DAL");
                throw new SelnoRixException(exc.Message, exc, "DAL");
            }

        }
        #endregion

    }

}
