/*
 * Builds partner and shareholder rows for sworn-statement forms 1941 and 1948 from the most recent
 * company composition recorded for a taxpayer. Each method first loads the parameter list with
 * code 1 and every person. It then opens a UnitOfWork, finds the taxpayer's compositions, keeps
 * the one with the latest Cso_Fecha and makes one DTO per partner of it. Those DTOs are joined in
 * memory with the persons to add Rut, Dv and name, and with the parameters on the person's type.
 * Any exception goes through the "DAL" policy and is rethrown as SelnoRixException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlServerCe;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Returns an empty list when the taxpayer has no composition. Any failure is passed to the
        /// "DAL" exception policy and rethrown as SelnoRixException.
        /// </summary>
        public static List<Ddjj1941Dto> ObtenerSocioAccionista1941(int idContrib)
        {
            // The first list holds the raw partner rows. The second list holds the joined rows, is
            // the one returned, and stays empty when the taxpayer has no composition.
            List<Ddjj1941Dto> lstDDjj1941 = new List<Ddjj1941Dto>();
            List<Ddjj1941Dto> lstDDjj1941_1 = new List<Ddjj1941Dto>();

            try
            {
                // Both lists are loaded before the context is opened. They are used only by the
                // in-memory joins after the partner rows exist.
                List<ParametroDto> tipoPersona = ParametroDal.ObtenerParametro(1, null, false);
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                using (var dbContext = new UnitOfWork())
                {
                    // Selects all compositions of the taxpayer, and the latest date is picked
                    // below. When two compositions share the same date, the ordering does not fix
                    // which one is taken.
                    var ultCompOrgSoc = dbContext.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);
                    if (ultCompOrgSoc.Any())
                    {
                        // Any() has already proved that a match exists, so FirstOrDefault does not
                        // return null here.
                        var compMasReciente = ultCompOrgSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        foreach (var socAcc in compMasReciente.ShrT_SocioAccionista)
                        {
                            var ddjj1941 = new Ddjj1941Dto();
                            ddjj1941.IdPersona = socAcc.Per_Id;
                            // The composition date is stored as FechaRetiro, so every row from one
                            // call carries the same date.
                            ddjj1941.FechaRetiro = compMasReciente.Cso_Fecha;
                            ddjj1941.CantAcciones = socAcc.Sac_CantAcciones;
                            // A null owner type becomes an empty string, so later consumers see no
                            // null here.
                            ddjj1941.TipoPropietario = socAcc.Sac_TipoPropietario ?? "";
                            lstDDjj1941.Add(ddjj1941);
                        }
                        // These are inner joins. A partner whose Per_Id has no person is dropped,
                        // and so is one whose person type matches no parameter's ParRegistro. A
                        // person type that matches two parameters yields two rows. The (int?) cast
                        // makes the person's type comparable with ParRegistro. IdPersona is used
                        // only for matching and is not copied into the result. Example: with
                        // partners 10 and 11 and only person 10 present, one row comes back.
                        lstDDjj1941_1 = (from com in lstDDjj1941
                                         join per in personas on com.IdPersona equals per.Id
                                         select new { com, per }).Join(tipoPersona, a => (int?)a.per.TipoPersona, par => par.ParRegistro, (a, par) => new Ddjj1941Dto
                                        {
                                             FechaRetiro = a.com.FechaRetiro,
                                             Rut = a.per.Rut,
                                             Dv = a.per.RutDv,
                                             Nombre = a.per.NombreBusqueda,
                                             CantAcciones = a.com.CantAcciones,
                                             TipoPropietario = a.com.TipoPropietario,
                                         }).ToList();

                    }
                }
                return lstDDjj1941_1;
            }
            catch (Exception ex)
            {
                // The policy runs first. The original error is then wrapped, so callers always get
                // SelnoRixException with the original as its inner exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Follows the same steps as ObtenerSocioAccionista1941 but fills Ddjj1948Dto. An empty
        /// list comes back when the taxpayer has no composition, and failures surface as
        /// SelnoRixException.
        /// </summary>
        public static List<Ddjj1948Dto> ObtenerSocioAccionista1948(int idContrib)
        {
            List<Ddjj1948Dto> lstDDjj1948 = new List<Ddjj1948Dto>();
            List<Ddjj1948Dto> lstDDjj1948_1 = new List<Ddjj1948Dto>();

            try
            {
                List<ParametroDto> tipoPersona = ParametroDal.ObtenerParametro(1, null, false);
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                using (var dbContext = new UnitOfWork())
                {
                    var ultCompOrgSoc = dbContext.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);
                    if (ultCompOrgSoc.Any())
                    {
                        var compMasReciente = ultCompOrgSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        foreach (var socAcc in compMasReciente.ShrT_SocioAccionista)
                        {
                            var ddjj1948 = new Ddjj1948Dto();
                            ddjj1948.IdPersona = socAcc.Per_Id;
                            ddjj1948.FechaRetiro = compMasReciente.Cso_Fecha;
                            ddjj1948.CantAcciones = socAcc.Sac_CantAcciones;
                            ddjj1948.TipoPropietario = socAcc.Sac_TipoPropietario ?? "";
                            lstDDjj1948.Add(ddjj1948);
                        }
                        // Uses the same inner joins as the 1941 version, so partners with no
                        // person or no matching person type drop out.
                        lstDDjj1948_1 = (from com in lstDDjj1948
                                         join per in personas on com.IdPersona equals per.Id
                                         select new { com, per }).Join(tipoPersona, a => (int?)a.per.TipoPersona, par => par.ParRegistro, (a, par) => new Ddjj1948Dto
                                         {
                                             FechaRetiro = a.com.FechaRetiro,
                                             Rut = a.per.Rut,
                                             Dv = a.per.RutDv,
                                             Nombre = a.per.NombreBusqueda,
                                             CantAcciones = a.com.CantAcciones,
                                             TipoPropietario = a.com.TipoPropietario,
                                         }).ToList();

                    }
                }
                return lstDDjj1948_1;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Like ObtenerSocioAccionista1941, but leaves out partners whose person already appears in
        /// lstDividendo. An empty lstDividendo yields every partner. A null list throws, and the
        /// exception is rethrown as SelnoRixException.
        /// </summary>
        public static List<Ddjj1941Dto> ObtenerSocioAccionista1941SnDiv(int idContrib, List<Ddjj1941Dto> lstDividendo)
        {

            List<Ddjj1941Dto> lstDDjj1941 = new List<Ddjj1941Dto>();
            List<Ddjj1941Dto> lstDDjj1941_1 = new List<Ddjj1941Dto>();
            try
            {
                
                List<ParametroDto> tipoPersona = ParametroDal.ObtenerParametro(1, null, false);
                List<PersonaDto> personas = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                // Marks each partner: 1 means its person was found among the dividend entries.
                int flag = 0;
                using (var dbContext = new UnitOfWork())
                {
                    var ultCompOrgSoc = dbContext.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == idContrib);
                    if (ultCompOrgSoc.Any())
                    {
                        var compMasReciente = ultCompOrgSoc.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        foreach (var socAcc in compMasReciente.ShrT_SocioAccionista)
                        {
                            // The partner is added when its person appears in no dividend entry,
                            // so an empty dividend list adds every partner.
                            flag = 0;
                            // Scans the whole dividend list for each partner, so the cost grows
                            // with the number of partners times the number of dividend entries.
                            foreach (var ddjj in lstDividendo)
                            {
                                if (socAcc.Per_Id == ddjj.IdPersona) flag = 1;
                            }
                            if (flag == 0)
                            {
                                var ddjj1941 = new Ddjj1941Dto();
                                ddjj1941.IdPersona = socAcc.Per_Id;
                                // The date is read through the partner's reference to its own
                                // composition. Since the partner came from the collection of the
                                // composition picked above, this is that same composition.
                                ddjj1941.FechaRetiro = socAcc.ShrT_CompSociet.Cso_Fecha;
                                ddjj1941.CantAcciones = socAcc.Sac_CantAcciones;
                                ddjj1941.TipoPropietario = socAcc.Sac_TipoPropietario ?? "";
                                lstDDjj1941.Add(ddjj1941);
                            }
                        }
                        // Only partners that passed the dividend filter reach the joins. The joins
                        // then drop those with no person or no matching person type.
                        lstDDjj1941_1 = (from com in lstDDjj1941
                                         join per in personas on com.IdPersona equals per.Id
                                         select new { com, per }).Join(tipoPersona, a => (int?)a.per.TipoPersona, par => par.ParRegistro, (a, par) => new Ddjj1941Dto
                                         {
                                             FechaRetiro = a.com.FechaRetiro,
                                             Rut = a.per.Rut,
                                             Dv = a.per.RutDv,
                                             Nombre = a.per.NombreBusqueda,
                                             CantAcciones = a.com.CantAcciones,
                                             TipoPropietario = a.com.TipoPropietario,
                                         }).ToList();

                    }
                    // Returning inside the using block still disposes the context. With no
                    // composition, the initial empty list is returned.
                    return lstDDjj1941_1;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
