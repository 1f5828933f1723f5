/*
 * Holds one row per person with optional amounts, and is marked serializable for runtime
 * serialization.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class RetencionIARegAGastosRechazadosDto
    {
        public int Rut { get; set; }
        public string DvRut { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// RutFormat is computed on each read from Rut and DvRut, using current-culture grouping.
        /// </summary>
        public string RutFormat
        {
            get
            {
                return this.Rut.ToString("N0") + "-" + this.DvRut;
            }
        }
        public long? TotalGastoRechazado { get; set; }
        public long? BeneficioGoceActivos { get; set; }
        public long? TotalGastoMasBeneficio { get; set; }
        public long? TasaRetencion { get; set; }
    }
}
