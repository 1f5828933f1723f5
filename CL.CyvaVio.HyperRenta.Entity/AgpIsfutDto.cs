/*
 * Holds one payment record with its paid and readjusted amounts, several nullable credit and
 * acogido amounts each paired with an "Actualizado" or "Act" counterpart, caps on those amounts
 * with two bounding dates, and the decimal factors VariacionIPC and TasaTef. It has no logic, so
 * callers compute and set every value, derived ones included.
 */
using System;


namespace CL.CyvaVio.HyperRenta.Entity
{   //>ACTUALIZACIONES
    public class AgpIsfutDto
    {
        public int Id { get; set; }                      
        public int IdEstructuraContrib { get; set; }                    
        public DateTime FechaPago { get; set; }                   
        public long MontoPagado { get; set; }                     
        public long MontoReajustado { get; set; }                 
        /// <summary>
        /// The nullable amounts stay null when not set, which keeps "no value" apart from zero;
        /// MontoPagado and MontoReajustado are plain long and default to 0.
        /// </summary>
        public long? MontoAcogidoIsfut { get; set; }              
        public long? MontoAcogidoIsfutAct { get; set; }           
        public long? CredIdpcCD { get; set; }                    
        public long? CredIdpcCDActualizado { get; set; }          
        public long? CredIdpcSD { get; set; }                     
        public long? CredIdpcSDActualizado { get; set; }          
        public long? CredIpe { get; set; }                        
        public long? CredIpeActualizado { get; set; }             
        public long? MontoImpRex { get; set; }                    
        /// <summary>
        /// Both bounding dates are non-nullable, so they read DateTime.MinValue until a caller sets
        /// them.
        /// </summary>
        public DateTime TopeFechaAnt { get; set; }                
        public DateTime TopeFechaPos { get; set; }                
        public long? TopeMontoAcogidoIsfut { get; set; }          
        public long? TopeCredIdpcCD { get; set; }                 
        public long? TopeCredIdpcSD { get; set; }                 
        public long? TopeCredIpe { get; set; }                    
        public bool NoExisteRetDivPrevioFechPago { get; set; }    
        public decimal VariacionIPC { get; set; }
        public decimal TasaTef { get; set; }
    }
}
