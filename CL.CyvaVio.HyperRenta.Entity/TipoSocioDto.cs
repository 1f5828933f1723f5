/*
 * Serializable partner type whose id, like its name and code, is text.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable()]
    public class TipoSocioDto
    {
        public string IdTipoSocio { get; set; }
        public string Nombre { get; set; }
        public string Codigo { get; set; }
    }

}
