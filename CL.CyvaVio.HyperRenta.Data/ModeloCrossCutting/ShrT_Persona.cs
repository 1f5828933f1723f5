/*
 * Entity row for a person or company: Per_Rut is an int and Per_DvRut a separate string. Names are
 * split into several fields, and nothing in this class keeps Per_NombreBusqueda in step with them.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    public class ShrT_Persona
    {
        public int Per_Id { get; set; }
        public int Per_Rut { get; set; }
        public string Per_DvRut { get; set; }
        public string Per_RazSocial { get; set; }
        public string Per_ApePaterno { get; set; }
        public string Per_ApeMaterno { get; set; }
        public string Per_Nombres { get; set; }
        public string Per_NombreBusqueda { get; set; }
        public bool Per_AcogidoDl { get; set; }
        public int Per_TipoPersona { get; set; }
    }
}
