/*
 * Serializable record of a person or company with ids, names, RUT, share count and participation;
 * two read-only properties build display text from stored values.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    [Serializable()]
    public class PersonaDto
    {
        public int Id { get; set; }
        public int IdSocAcc { get; set; }
        public int IdBase { get; set; }
        public string Nombres { get; set; }
        public string RazSocial { get; set; }
        public string ApePaterno { get; set; }
        public string ApeMaterno { get; set; }
        public string NombreBusqueda { get; set; }
        public int Rut { get; set; }
        public string RutDv { get; set; }
        /// <summary>
        /// ToString("N0") uses the current culture's group separator, so Rut 12345678 with RutDv
        /// "9" gives "12.345.678-9" under a dot-grouping culture and "12,345,678-9" under en-US.
        /// </summary>
        public string RutFormat { get { return Rut.ToString("N0") + "-" + RutDv; } }
        public bool AcogidoDL { get; set; }
        /// <summary>
        /// True gives "SI", false gives "NO".
        /// </summary>
        public string AcogidoDLGlosa { get { return AcogidoDL ? "SI" : "NO"; } }
        public int TipoPersona { get; set; }
        public string TipoPersonaGlosa { get; set; }
        public string NumItem { get; set; }
        public long CantidadAcciones { get; set; }
        public string TipoPerAbrev { get; set; }
        public decimal Participacion { get; set; }
    }
}
