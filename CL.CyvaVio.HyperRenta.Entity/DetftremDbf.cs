/*
 * Serializable record holding an id, a template type id, a title and a form name, with no
 * behaviour of its own.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable()]
    public class DetftremDbf
    {
        public Int32 Id { get; set; }

        public Int32 TipoPlantillaId { get; set; }

        public string Titulo { get; set; }

        public string NombreForm { get; set; }
    }
}
