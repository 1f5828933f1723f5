/*
 * Holds one row with a type, a date and a company's key and name as strings, then Int64 amounts
 * that match ControlRentasRetiradasDto plus DifDep, without its Adjudi flag.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class MovRREreorganizacionesDto
    {
        public string TipReo { get; set; }    
        /// <summary>
        /// FecReo is text rather than a DateTime, so it is neither parsed nor validated here.
        /// </summary>
        public string FecReo { get; set; }    
        public string RutEmp { get; set; }    
        public string NomEmp { get; set; }    
        public Int64 RenAfe { get; set; }    
        /// <summary>
        /// DifDep is the one amount absent from ControlRentasRetiradasDto, so mapping between the
        /// two classes has to drop or supply it.
        /// </summary>
        public Int64 DifDep { get; set; }    
        public Int64 RenRap { get; set; }    
        public Int64 RenPer { get; set; }    
        public Int64 ExcDis { get; set; }    
        public Int64 UtiAfe { get; set; }    
        public Int64 RenGen { get; set; }    
        public Int64 RenExe { get; set; }    
        public Int64 OtrRen { get; set; }
        public Int64 IngRen { get; set; }    
        public Int64 Nr19sd { get; set; }    
        public Int64 Nr19cd { get; set; }    
        public Int64 Nr20sd { get; set; }    
        public Int64 Nr20cd { get; set; }    
        public Int64 SuReSd { get; set; }
        public Int64 SuReCd { get; set; }    
        public Int64 CrIp17 { get; set; }    
        public Int64 Ac16sd { get; set; }    
        public Int64 Ac16cd { get; set; }    
        public Int64 CrIp16 { get; set; }
        public Int64 CreImp { get; set; }    
        public Int64 SalTot { get; set; }    
    }
}
