/*
 * Serializable code and description pair for an SII annex.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class AnexoSiiDto
    {
        public string CodigoAnexoSii { get; set; }
        public string Descripcion { get; set; }
    }
}
