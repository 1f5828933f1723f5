/*
 * Holds one payment against a provision or an agregado, with its provision, current and paid
 * balances, per-partner rows in ListaImputacionSocios, and the Gna_Id and Gna_Txt pair under the
 * INTERFAZ marker.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class AgregadosPagProvDto
    {
        public int Id { get; set; }                  
        public int? IdAgregadoAdeudado { get; set; }
        public int IdEstructContrib { get; set; }     
        public int IdContrib { get; set; }            
        public int? AnnioProv { get; set; }           
        public string Descripcion { get; set; }            
        public long? SaldoProv { get; set; }                
        public long? SaldoAgrActual { get; set; }           
        public long? MontoPagado { get; set; }              
        public DateTime? FechaPago { get; set; }             
        public long? MontoPagadoAct { get; set;}            
        public long? SaldoAnnioSiguienteAgregado { get; set; }

        /// <summary>
        /// Never returns null: with IdAgregadoAdeudado set it returns SaldoAnnioSiguienteAgregado
        /// or 0, otherwise SaldoProv minus MontoPagado with nulls as 0, so SaldoProv 500000 and
        /// MontoPagado 200000 give 300000.
        /// </summary>
        public long? SaldoAnnioSiguiente
        {
            get
            {
                return (this.IdAgregadoAdeudado != null ? this.SaldoAnnioSiguienteAgregado.GetValueOrDefault()
                                       : (this.SaldoProv.GetValueOrDefault() - this.MontoPagado.GetValueOrDefault()));
            }
        }

        public bool Asignable { get; set; }                   

        public List<CompSocietDto> ListaImputacionSocios { get; set; }
       
        public long MontoDifPag { get; set; }                   
        public bool NuevoAgregadoPagProv { get; set; }

        //INTERFAZ
        public int Gna_Id { get; set; }
        public string Gna_Txt { get; set; }
    }
}
