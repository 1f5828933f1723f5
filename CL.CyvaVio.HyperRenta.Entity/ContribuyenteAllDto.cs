/*
 * Serializable taxpayer record with name, address and RUT parts plus two computed strings.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class ContribuyenteAllDto
    {
        public int Id { get; set; }
        public int Rut { get; set; }
        public string RutDv { get; set; }
        /// <summary>
        /// Formats Rut with culture-dependent N0 grouping, then a hyphen and RutDv.
        /// </summary>
        public string RutFormat { get { return this.Rut.ToString("N0") + "-" + this.RutDv; } }        
        public string NombreCorto { get; set; }
        public string Nombre { get; set; }
        public string ApePaterno { get; set; }
        public string ApeMaterno { get; set; }
        public string Calle { get; set; }
        public string Villa { get; set; }
        public string Nro { get; set; }
        public string Comuna { get; set; }
        public string Region { get; set; }
        /// <summary>
        /// Joins Villa, Calle, Nro, Comuna and Region with single spaces; null parts become empty,
        /// so with Villa null the result starts with a space, and Ciudad and DeptoNro are left out.
        /// </summary>
        public string Domicilio { get { return this.Villa + " " + this.Calle + " " + this.Nro + " " + this.Comuna + " " + this.Region; } }  
        public string Giro { get; set; }
        public string Ciudad { get; set; }
        public string DeptoNro { get; set; }
    }
}
