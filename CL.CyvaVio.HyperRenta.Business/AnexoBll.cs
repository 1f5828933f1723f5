/*
 * Static pass-through: both methods forward their single argument to AnexoDal and return its list
 * unchanged, with no checks on tipoAnexo or tiporegimen.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class AnexoBll
    {
        public static List<ArbolAnexoDto> ObtenerArbol(int tipoAnexo)
        {
            return AnexoDal.ObtenerArbol(tipoAnexo);
        }

        public static List<Anexo2BDto> ObtenerAnexo2B(string tiporegimen) 
        {
            return AnexoDal.ObtenerAnexo2B(tiporegimen);
        }
    }
}
