/*
 * Serializable record joining a person linked to a taxpayer with their capital participation,
 * allocation rule and imputation data, so one instance serves either as a partner list row or as
 * an imputation row such as those in AgregadosPagProvDto.ListaImputacionSocios.
 */
using CL.CyvaVio.HyperRenta.Entity.Contexto;
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class CompSocietDto
    {
        public int Id { get; set; }
        public DateTime Fecha { get; set; }  
        public int IdContrib { get; set; }
        public bool Vigente { get; set; }       
        public int CsoId { get; set; }   //>Primary Key Persona       
        public int IdPersona { get; set; }
        public string NombrePersona { get; set; }  
        public int TipoPersona { get; set; }      
        public string TipoPersonaGlosa { get; set; }
        public int Rut { get; set; }
        public string RutDv { get; set; }
        /// <summary>
        /// Formats Rut with N0 grouping and appends RutDv, so 12345678 and "9" give 12,345,678-9 or
        /// 12.345.678-9 depending on the current culture.
        /// </summary>
        public string RutFormat { get { return this.Rut.ToString("N0") + "-" + this.RutDv; } }
        public bool ResideCDTI { get; set; }
        public string ResideCDTIGlosa { get { return this.ResideCDTI == true ? "SI" : "NO"; } }

        public int IdSocAcc { get; set; }
        /// <summary>
        /// The participation and capital figures are nullable, so a partner without a figure stays
        /// null instead of reading 0.
        /// </summary>
        public decimal? Porcentaje { get; set; }  //>Participación en el Capital
        public long? MontoSuscrito { get; set; }
        public decimal? PorcentajeMontSus { get; set; }
        public long? MontoPagado { get; set; }
        public decimal? PorcentajeMontPag { get; set; }
        public long? NumAcciones { get; set; }

        public string TipoPropietario { get; set; }
        public int ReglaAsignacion { get; set; }   
        
        public int CountSocAcc { get; set; }
        public long? MontoCapitalSocial { get; set; }
        public decimal? PorcentajeCapProp { get; set; }
        public long? CapPropTribSocio { get; set; }

        //TABLA IMPUTACION DE RETIROS
        public int IdGastoProvisionado { get; set; }    
        /// <summary>
        /// These link ids, like IdGastoProvisionado before them, are plain int and read 0 when a
        /// row carries no such link, whereas MontoImputado and MontoHistorico stay null.
        /// </summary>
        public int IdDonacionDetalle { get; set; }   
        public int IdDonacion { get; set; }          
        public int IdImputacionSocio { get; set; }
        public long? MontoImputado { get; set; }  
        public long? MontoHistorico { get; set; }    
        public decimal PorcentajeImputado { get; set; }
        public int IdItemValor { get; set; }   
        
        public int NumFila { get; set; }
        public DateTime FechaImputacion { get; set; }
        public bool AsigImputacion { get; set; }
 
        public long? MontoExcesoRetiro { get; set; } 
        public string GlsReglaAsignacion { get; set; }
    }
}
