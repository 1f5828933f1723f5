/*
 * Reads, saves and deletes persons in ShrT_Persona through a UoWBdRabCc unit of work, mapping rows
 * to PersonaDto. ObtenerPersona is the shared reader. It loads parameter table 1 through
 * ParametroDal to attach each person's type description. The two partner methods call it once per
 * partner to fetch names and Rut details. Saving is keyed on Rut, so saving again with the same
 * Rut updates the existing row instead of adding one. The partner methods open a UnitOfWork for
 * the partner tables, while each nested ObtenerPersona call opens its own UoWBdRabCc.
 * ObtenerPersonaByFechaComp also depends on the static VarGlobal.IdContribuyente.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Data access for taxpayers (people and companies). Every method passes a caught exception to
    /// the "DAL" Enterprise Library policy, then rethrows it wrapped in a SelnoRixException. So callers
    /// see only SelnoRixException, whatever the policy does.
    /// </summary>
    public class PersonaDal
    {
        /// <summary>
        /// Computes NombreBusqueda, then inserts or updates by Rut and returns the same dto with Id
        /// filled in. Without RazSocial the search name is ApePaterno, then ApeMaterno when
        /// non-empty, then Nombres. For example, ApePaterno "A", no ApeMaterno and Nombres "B" give
        /// "A B". A non-empty RazSocial is used as the search name unchanged.
        /// </summary>
        public static PersonaDto GuardarPersona(PersonaDto dto)
        {
            if (string.IsNullOrEmpty(dto.RazSocial))
            {
                if (!string.IsNullOrEmpty(dto.ApeMaterno))
                    dto.NombreBusqueda = dto.ApePaterno + " " + dto.ApeMaterno + " " + dto.Nombres;
                else
                    dto.NombreBusqueda = dto.ApePaterno + " " + dto.Nombres;
            }
            else
            {
                dto.NombreBusqueda = dto.RazSocial;
            }

            // Trim removes the space left by an absent part, so a null ApePaterno with Nombres "B"
            // gives "B" rather than " B". These naming steps run before the try block, so a
            // failure here, such as a null dto, reaches the caller without the DAL policy or
            // wrapping.
            dto.NombreBusqueda = dto.NombreBusqueda.Trim();

            try
            {
                List<ParametroDto> pgenVar = new List<ParametroDto>();

                using (var unidadTrabajo = new UoWBdRabCc())
                {
                    // The match is on Rut alone; RutDv is not compared.
                    var lstPer = unidadTrabajo.ShrT_Persona.GetAll().Where(p => p.Per_Rut == dto.Rut);

                    if (lstPer.Any()) // modificar
                    {
                        // More than one row with this Rut makes SingleOrDefault throw. The update
                        // path rewrites the names, flags and type but leaves Per_Rut and Per_DvRut
                        // as stored.
                        ShrT_Persona varPer = lstPer.SingleOrDefault();

                        varPer.Per_Nombres = dto.Nombres;
                        varPer.Per_ApeMaterno = dto.ApeMaterno;
                        varPer.Per_ApePaterno = dto.ApePaterno;
                        varPer.Per_RazSocial = dto.RazSocial;
                        varPer.Per_NombreBusqueda = dto.NombreBusqueda;
                        varPer.Per_AcogidoDl = dto.AcogidoDL;
                        varPer.Per_TipoPersona = dto.TipoPersona;

                        dto.Id = varPer.Per_Id;
                    }
                    else // nuevo
                    {
                        var varPer = new ShrT_Persona
                        {
                            Per_Nombres = dto.Nombres,
                            Per_ApeMaterno = dto.ApeMaterno,
                            Per_ApePaterno = dto.ApePaterno,
                            Per_RazSocial = dto.RazSocial,
                            Per_Rut = dto.Rut,
                            Per_DvRut = dto.RutDv,
                            Per_NombreBusqueda = dto.NombreBusqueda,
                            Per_AcogidoDl = dto.AcogidoDL,
                            Per_TipoPersona = dto.TipoPersona
                        };

                        unidadTrabajo.ShrT_Persona.Add(varPer);
                        // Save runs before Per_Id is read, so the id copied into dto is the one
                        // produced by the insert.
                        unidadTrabajo.Save();
                        dto.Id = varPer.Per_Id;
                    }

                    // Persists the field changes made on the update path. On the insert path the
                    // row was already saved above.
                    unidadTrabajo.Save();
                }
    
                return dto;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }

        /// <summary>
        /// Returns persons matching the filter, where a null filter field matches everything. Each
        /// person gets TipoPersonaGlosa from the ParGlosaLarga of the table 1 parameter whose
        /// ParRegistro equals the person's TipoPersona. anioAnterior chooses the same source for
        /// the parameters and the persons.
        /// </summary>
        public static List<PersonaDto> ObtenerPersona(FiltroDto dtoFiltro, bool anioAnterior = false)
        {
            var pgenPersonaLista = new List<PersonaDto>();

            try
            {
                var lstParametros = ParametroDal.ObtenerParametro(1, null, anioAnterior);

                if (!anioAnterior)
                {
                    using (var unidadTrabajo = new UoWBdRabCc())
                    {
                        // An empty name is turned into null so that the name clause below is
                        // skipped. This also changes the caller's filter object.
                        if (string.IsNullOrEmpty(dtoFiltro.NombreBusqueda))
                            dtoFiltro.NombreBusqueda = null;

                        // TipPerA and TipPerB both test Per_TipoPersona, so setting them to
                        // different values matches no row; TipPerA 2 with TipPerB null returns
                        // only type 2. The name test is a case-insensitive substring match on
                        // lowered strings.
                        var lstPersona = unidadTrabajo.ShrT_Persona.GetAll().Where(p =>
                            (p.Per_Id == dtoFiltro.IdPer || dtoFiltro.IdPer == null)
                            && (p.Per_Rut == dtoFiltro.RutPer || dtoFiltro.RutPer == null)
                            && (p.Per_TipoPersona == dtoFiltro.TipPerA || dtoFiltro.TipPerA == null)
                            && (p.Per_TipoPersona == dtoFiltro.TipPerB || dtoFiltro.TipPerB == null)
                            && (dtoFiltro.NombreBusqueda == null || p.Per_NombreBusqueda.ToLower().Contains(dtoFiltro.NombreBusqueda.ToLower()))
                            );

                        if (lstPersona.Any())
                        {
                            foreach (ShrT_Persona varPersona in lstPersona)
                            {
                                var varDto = new PersonaDto
                                {
                                    Id = varPersona.Per_Id,
                                    Nombres = varPersona.Per_Nombres,
                                    ApePaterno = varPersona.Per_ApePaterno,
                                    ApeMaterno = varPersona.Per_ApeMaterno,
                                    RazSocial = varPersona.Per_RazSocial,
                                    NombreBusqueda = varPersona.Per_NombreBusqueda,
                                    Rut = varPersona.Per_Rut,
                                    RutDv = varPersona.Per_DvRut,
                                    AcogidoDL = varPersona.Per_AcogidoDl,
                                    TipoPersona = varPersona.Per_TipoPersona
                                };

                                var tipoPerTemp = (from p in lstParametros where p.ParRegistro == varDto.TipoPersona select p);

                                // Exactly one table 1 parameter must carry this TipoPersona. With
                                // none, SingleOrDefault gives null and reading ParGlosaLarga
                                // throws; with more than one, SingleOrDefault itself throws.
                                varDto.TipoPersonaGlosa = tipoPerTemp.SingleOrDefault().ParGlosaLarga;

                                pgenPersonaLista.Add(varDto);
                            }
                        }

                        unidadTrabajo.Save();
                    }
                }
                else
                {
                    // Reads every row of ShrT_Persona through SqlZ.ExcQryAnioAntBdCc and maps each
                    // row by column name.
                    SqlRows lstPersona = SqlZ.ExcQryAnioAntBdCc("SELECT * FROM ShrT_Persona", true);

                    foreach (SqlRow itemPersona in lstPersona)
                    {
                        string PerTipoPersonaGlosa = "";

                        // Here the last matching parameter wins, and a type with no matching
                        // parameter keeps the empty description instead of throwing as in the
                        // other branch.
                        foreach (ParametroDto itemParametro in lstParametros)
                        {
                            var tmp = itemParametro.ParRegistro;
                            var tmp2 = itemPersona.GetInt("Per_TipoPersona");
                            if (tmp == tmp2)
                                PerTipoPersonaGlosa = itemParametro.ParGlosaLarga;
                        }

                        pgenPersonaLista.Add(new PersonaDto()
                        {
                            Id = itemPersona.GetInt("Per_Id"),
                            Nombres = itemPersona.GetStr("Per_Nombres"),
                            ApePaterno = itemPersona.GetStr("Per_ApePaterno"),
                            ApeMaterno = itemPersona.GetStr("Per_ApeMaterno"),
                            RazSocial = itemPersona.GetStr("Per_RazSocial"),
                            NombreBusqueda = itemPersona.GetStr("Per_NombreBusqueda"),
                            Rut = itemPersona.GetInt("Per_Rut"),
                            RutDv = itemPersona.GetStr("Per_DvRut"),
                            AcogidoDL = itemPersona.GetBln("Per_AcogidoDl"),
                            TipoPersona = itemPersona.GetInt("Per_TipoPersona"),
                            TipoPersonaGlosa = PerTipoPersonaGlosa
                        });
                    }
                }

                return pgenPersonaLista;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }

        /// <summary>
        /// Deletes the person with this Per_Id. An unknown id does nothing and raises no error.
        /// </summary>
        public static void EliminarPersona(int idPersona)
        {
            try
            {
                using (var unidadTrabajo = new UoWBdRabCc())
                {
                    var lstPersona = unidadTrabajo.ShrT_Persona.GetAll().Where(p => p.Per_Id == idPersona);

                    if (lstPersona.Any())
                    {
                        var persona = lstPersona.SingleOrDefault();
                        unidadTrabajo.ShrT_Persona.Delete(persona);
                        unidadTrabajo.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Finds the latest ShrT_CompSociet record of VarGlobal.IdContribuyente dated on or before
        /// fecha. It returns one reduced PersonaDto per ShrT_SocioAccionista row of that record,
        /// holding Id, IdSocAcc, NombreBusqueda, Rut and RutDv. No qualifying record gives an empty
        /// list.
        /// </summary>
        public static List<PersonaDto> ObtenerPersonaByFechaComp(DateTime fecha)
        {
            CompSocietDto compSoc = new CompSocietDto();
            List<PersonaDto> lst = new List<PersonaDto>();
            try
            {
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // Both sides are compared by Date, so time of day is ignored. For fecha at
                    // 10:00 on a given day, a record stamped 18:00 on that same day still
                    // qualifies.
                    var lstComp =
                        unidadTrabajo.ShrT_CompSociet.GetAll().Where(p => p.Cnt_Id == VarGlobal.IdContribuyente && p.Cso_Fecha.Date <= fecha.Date);
                    if (lstComp.Any())
                    {
                        // The newest qualifying date wins. Among records sharing that newest
                        // Cso_Fecha, whichever the ordering puts first is taken.
                        var comp = lstComp.OrderByDescending(p => p.Cso_Fecha).FirstOrDefault();
                        List<Modelo.ShrT_SocioAccionista> lstSoc = comp.ShrT_SocioAccionista.ToList();

                        foreach (Modelo.ShrT_SocioAccionista socAcc in lstSoc)
                        {
                            FiltroDto filtroPer = new FiltroDto();
                            filtroPer.IdPer = socAcc.Per_Id;
                            // Each partner's Per_Id must exist in ShrT_Persona; otherwise
                            // PerOriginal is null and the property reads below throw. Every call
                            // opens its own UoWBdRabCc and reloads parameter table 1, so the cost
                            // grows with the number of partners.
                            PersonaDto PerOriginal = ObtenerPersona(filtroPer).SingleOrDefault();
                            PersonaDto Per = new PersonaDto();
                            Per.Id = socAcc.Per_Id;
                            // IdSocAcc comes from the ShrT_SocioAccionista row, tying each
                            // returned DTO to its partner entry in this record.
                            Per.IdSocAcc = socAcc.Sac_Id;
                            Per.NombreBusqueda = PerOriginal.NombreBusqueda;
                            Per.Rut = PerOriginal.Rut;
                            Per.RutDv = PerOriginal.RutDv;
                            lst.Add(Per);
                        }
                    }
                }
                return lst;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }

        /// <summary>
        /// Returns one reduced PersonaDto for each distinct Per_Id found in ShrT_SocioAccionista,
        /// across all records, with no contribuyente or date filter.
        /// </summary>
        public static List<PersonaDto> ObtenerPersonaComp()
        {
            CompSocietDto compSoc = new CompSocietDto();
            List<PersonaDto> lst = new List<PersonaDto>();
            try
            {
                using (UnitOfWork unidadTrabajo = new UnitOfWork())
                {
                    // Distinct keeps one id per person, so a person listed in several partner rows
                    // appears once in the result.
                    var lstPer =
                        unidadTrabajo.ShrT_SocioAccionista.GetAll().Select(s => s.Per_Id).Distinct();
                    foreach (int i in lstPer)
                    {
                        FiltroDto filtroPer = new FiltroDto();
                        filtroPer.IdPer = i;
                        // As in ObtenerPersonaByFechaComp, a Per_Id with no matching person leaves
                        // PerOriginal null, and the reads that follow throw.
                        PersonaDto PerOriginal = ObtenerPersona(filtroPer).SingleOrDefault();
                        PersonaDto Per = new PersonaDto();
                        Per.Id = PerOriginal.Id;
                        Per.IdSocAcc = PerOriginal.IdSocAcc;
                        Per.NombreBusqueda = PerOriginal.NombreBusqueda;
                        Per.Rut = PerOriginal.Rut;
                        Per.RutDv = PerOriginal.RutDv;
                        lst.Add(Per);
                    }
                }
                return lst;
            }
            catch (Exception Ex)
            {
                ExceptionPolicy.HandleException(Ex, "DAL");
                throw new SelnoRixException(Ex.Message, Ex, "DAL");
            }
        }
    }
}
