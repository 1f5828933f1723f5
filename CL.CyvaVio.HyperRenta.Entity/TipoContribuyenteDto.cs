/*
 * Serializable contributor type with a numeric id, name, a letter code, two society-type numbers
 * (one optional) and a person text field.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;
    [Serializable()]
    public class TipoContribuyenteDto
    {
        public int IdTipoContrib { get; set; }
        public string nombre { get; set; }
        public string TipoContribLetra { get; set; }
        public int? TipoSocAnonima { get; set; }
        public int TipoSociedad { get; set; }
        public string Persona { get; set; }
    }

}
