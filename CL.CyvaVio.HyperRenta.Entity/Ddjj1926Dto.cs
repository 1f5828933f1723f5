/*
 * Describes one adjustment row with origin ids, an optional concept, an account id, a nullable
 * amount and position fields, and has no computed members.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Ddjj1926Dto
    {
        public string NodoDesc { get; set; }
        public int IdOrigen { get; set; }
        public int TipoOrigen { get; set; }
        public int? Concepto { get; set; }
        public string IdCuenta { get; set; }
        public string AnexoSiiGlosa { get; set; }
        public string DescripcionAjuste { get; set; }
        public long? MontoAjuste { get; set; }
        public int TipoAjuste { get; set; }
        /// <summary>
        /// Parent is nullable, so a row can exist without a parent reference, while Orden and Nivel
        /// read 0 when not assigned.
        /// </summary>
        public int? Parent { get; set; }
        public int Orden { get; set; }
        public int Nivel { get; set; }
    }
}
