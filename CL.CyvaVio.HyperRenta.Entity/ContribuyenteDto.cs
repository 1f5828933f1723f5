/*
 * Serializable taxpayer record whose computed members turn stored values into display text and
 * dates: the type is looked up by IdTipoContrib_Aux in VarContexto.ListTipoContrib on every read,
 * the RUT is formatted three ways, and the activity months become dates in the year 2022.
 */
using CL.CyvaVio.HyperRenta.Entity.Contexto;
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable] 
    public class ContribuyenteDto                  
    {
        public int Id { get; set; }
        public int IdUsuario { get; set; }
        public int IdTipoContrib_Aux { get; set; }
        /// <summary>
        /// Reads nombre from TipoContrib directly, so IdTipoContrib_Aux must match an entry in the
        /// context list.
        /// </summary>
        public string TipoContribGlosa_Aux { get { return this.TipoContrib.nombre; } }
        /// <summary>
        /// SingleOrDefault gives null when no entry matches and throws InvalidOperationException
        /// when more than one does; the result is not cached.
        /// </summary>
        public TipoContribuyenteDto TipoContrib { get { return VarContexto.ListTipoContrib.Where(p => p.IdTipoContrib == this.IdTipoContrib_Aux).SingleOrDefault(); } }
        public string TipoRegimen { get; set; }
        public int Rut { get; set; }
        public string RutDv { get; set; }   
        public string RutFormat { get { return this.Rut.ToString("N0") + "-" + this.RutDv; } }
        /// <summary>
        /// Pads Rut to eight digits without grouping, so 1234567 and "K" give 01234567-K.
        /// </summary>
        public string RutWithDv { get { return this.Rut.ToString().PadLeft(8, '0') + "-" + this.RutDv; } } //Formato para Filtro Grilla | new DataSet
        public string RutWithDvAndNombreCorto { get { return this.RutWithDv + " " + this.NombreCorto; } } //Formato para OrdenRetiro|ValidacionSocios 
        public string NombreCorto { get; set; }
        public string Nombre { get; set; }
        public string ApePaterno { get; set; }
        public string ApeMaterno { get; set; }
        public int Estado { get; set; }
        public string EstadoGlosa { get { return this.Estado == 1 ? "En Proceso" : string.Empty; } }
        public string GlosaSociedadAbreviado { get; set; }
        public bool FranquiciaRebaja { get; set; }
        public int MesInicioActividad { get; set; }
        public int MesTerminoActividad { get; set; }
        /// <summary>
        /// Month 0 maps to 1 December 2021 and any other month m to day 1 of m in 2022, so 5 gives
        /// 1 May 2022; a value above 12 throws.
        /// </summary>
        public DateTime FechaIniActividad { get { return new DateTime((2022 - (this.MesInicioActividad == 0 ? 1 : 0)), (this.MesInicioActividad == 0 ? 12 : this.MesInicioActividad), 1); } }
        /// <summary>
        /// Returns the last day of MesTerminoActividad in 2022, so 2 gives 28 February 2022; a
        /// month outside 1 to 12, 0 included, throws ArgumentOutOfRangeException.
        /// </summary>
        public DateTime FechaFinActividad { get { return new DateTime(2022, this.MesTerminoActividad, DateTime.DaysInMonth(2022, this.MesTerminoActividad)); } }
    }
}
