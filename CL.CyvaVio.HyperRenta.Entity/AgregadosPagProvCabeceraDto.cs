/*
 * Header that owns a list of AgregadosPagProvDto detail rows; MontoAcumDet is stored, not summed
 * from that list, so callers keep the two in step.
 */
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class AgregadosPagProvCabeceraDto
    {
        public int Id { get; set; }
        public string CodigoAgregadoAdeudado { get; set; }
        public string Descripcion { get; set; }    
        public List<AgregadosPagProvDto> AgregadoPagProvDetalle { get; set; }
        public long MontoAcumDet { get; set; }
    }
}
