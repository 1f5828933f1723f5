/*
 * Serializable record pairing an id and template type id with a title and form name.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;


    [Serializable()]
    public class RentasExternasDetftrem
    {
        public int Id { get; set; }
        public int TipoPlantillaId { get; set; }
        public string Titulo { get; set; }
        public string NombreForm { get; set; }
    }
}
