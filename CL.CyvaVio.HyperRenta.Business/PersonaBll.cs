/*
 * Forwards person saves, deletes and queries to PersonaDal. The one place it shapes a call is
 * ObtenerPersona, which fixes the data layer's second argument.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class PersonaBll
    {
        public static PersonaDto GuardarPersona(PersonaDto dto)
        {
            return PersonaDal.GuardarPersona(dto);
        }

        public static List<PersonaDto> ObtenerPersona(FiltroDto dto)
        {
            // This always passes false as PersonaDal's second argument, so this class gives
            // callers no way to pass true.
            return PersonaDal.ObtenerPersona(dto, false);
        }

        public static void EliminarPersona(int idPersona)
        {
            PersonaDal.EliminarPersona(idPersona);
        }

        public static List<PersonaDto> ObtenerPersonaByFechaComp(DateTime fecha)
        {
            return PersonaDal.ObtenerPersonaByFechaComp(fecha);
        }

        public static List<PersonaDto> ObtenerPersonaComp()
        {
            return PersonaDal.ObtenerPersonaComp();
        }
    }
}
