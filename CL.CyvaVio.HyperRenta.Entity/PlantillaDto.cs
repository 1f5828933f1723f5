namespace CL.CyvaVio.HyperRenta.Entity
{
    using CL.CyvaVio.HyperRenta.Entity;
    using System;

    /// <summary>
    /// Serializable so it can be held or copied with other serializable entities.
    /// </summary>
    [Serializable()]
    public class PlantillaDto
    {
        public int Id { get; set; }

        public string Descripcion { get; set; }
        public string NombreForm { get; set; }
        /// <summary>
        /// When false, no form is generated for this template.
        /// </summary>
        public bool GenFrm { get; set; }     // Genera Formulario?
        public bool ReajusteIpc { get; set; }     // Realiza Reajuste IPC (soporte Tabla RJE)
        /// <summary>
        /// When true, the template's amounts are allocated to partners.
        /// </summary>
        public bool AsignableSocios { get; set; }     // Realiza imputación a socios
    }
}
