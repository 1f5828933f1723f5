/*
 * A row with a textual Orden, nullable amounts for the exempt, INR, other, RAP and IsFut
 * categories and three more Reg/Ren categories, plus SubTotal and Fecha, shaped like LibroDto.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{    
    public class RexDto
    {        
        public string Orden { get; set; }
        public long? RentasExentas { get; set; }
        public long? INR { get; set; }
        public long? OtrasRentas { get; set; }
        public long? RentasRap { get; set; }
        /// <summary>
        /// RentasRapMasOtras is stored independently, with no sum of RentasRap and OtrasRentas
        /// computed here.
        /// </summary>
        public long? RentasRapMasOtras { get; set; }
        public long? RtaIsFut { get; set; }
        public bool SubTotal { get; set; }       
        public DateTime? Fecha { get; set; }    
        public long? RegBRentasExcesoDistrD { get; set; }
        public long? RegBRentasG31121983 { get; set; }
        public long? RenCapPopu { get; set; }
    }   
}
