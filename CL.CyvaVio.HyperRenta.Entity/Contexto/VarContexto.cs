/*
 * Holds one process-wide list, null until some code assigns it.
 */
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity.Contexto
{
    public static class VarContexto
    {
        public static List<TipoContribuyenteDto> ListTipoContrib { get; set; }
    }
}
