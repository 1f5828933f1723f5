/*
 * Flat tree node for perceptions with Nivel, Orden and a nullable Parent; every flag starts false,
 * so a new node is neither blocked nor imputable until a caller sets it.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ArbolPercepcionesDto
    {
        public int Id { get; set; }
        public int Orden { get; set; }
        public int Nivel { get; set; }
        public int? Parent { get; set; }
        public string Descripcion { get; set; }
        public bool BloqRegB { get; set; } = false;
        public bool BloqRegA { get; set; } = false;
        public bool Bloq14Ter { get; set; } = false;
        public bool BloqRtaPresunta { get; set; } = false;
        public bool BloqRtaEfectiva { get; set; } = false;
        public bool Imputable { get; set; } = false;
        public bool UtilPpua { get; set; } = false;
    }
    
}
