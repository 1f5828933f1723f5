/*
 * Serializable record of one agregado adeudado row that keeps its historical amount and its
 * current balance side by side; GnaId and EstId are nullable, so a row may carry neither link.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class AgregadosAdeudadosDto
    {
        public int Id {get;set;}                      
        public int CntId {get;set;}                      
        public int? GnaId {get;set;}                      
        public int? EstId {get;set;}                     
        public DateTime AgrFecha {get;set;}                    
        public string AgrDescripcion {get;set;}                    
        public long AgrMontoHistorico { get; set; }                 
        public long AgrSaldoMonto { get; set; }                 
        public DateTime AgrFechaIngreso {get;set;}                
        public bool SaldoInicial {get;set;}                  
        public int AnnioProvision {get;set;}
    }
}
