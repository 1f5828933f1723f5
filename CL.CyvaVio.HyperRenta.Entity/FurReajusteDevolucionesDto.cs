/*
 * Repeats for one computed refund the twelve nullable profit and reduction amounts of
 * FurDevolucionesCalculadasDto, with an Rjd prefix.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReajusteDevolucionesDto
    {
        public int RjdIdReajusteDevoluciones { get; set; }
        /// <summary>
        /// Same-named field as the key of FurDevolucionesCalculadasDto, tying this row to one
        /// computed refund.
        /// </summary>
        public int DlcIdDevolucionCalculadas { get; set; }
        public long? RjdNutilidaAfectaBruta { get; set; }        
        public long? RjdNutilidadAfectaCcred { get; set; }        
        public long? RjdNutilidadAfectaScred { get; set; }        
        public long? RjdNutilidadExentaBruta { get; set; }        
        public long? RjdDblMontoRebajaRasIrNois { get; set; }        
        public long? RjdDblMontoRebajaRasIrNais { get; set; }        
        public long? RjdDblMontoRebajaRasImpFut { get; set; }        
        public long? RjdDblMontoRebajaRasInIdpc { get; set; }        
        public long? RjdDblMontoRebajaRasImpCdd { get; set; }        
        public long? RjdDblMontoRebajaRasImpSdd { get; set; }        
        public long? RjdDblMontoRebajaRasImpExt { get; set; }        
        public long? RjdDblMontoRebajaRasImpA21 { get; set; }
    }
}
