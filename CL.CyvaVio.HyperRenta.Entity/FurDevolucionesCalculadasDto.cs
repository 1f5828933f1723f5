/*
 * Computed refund for one contributor and partner in a fiscal year. It holds the refund amount, a
 * percentage, the DlcDblVariacionIpc variation and an updated amount, then four nullable profit
 * splits and eight reduction amounts.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurDevolucionesCalculadasDto
    {
        public int DlcIdDevolucionCalculadas { get; set; }
        public string XXXSRutContribuyente { get; set; }
        public string XXXSRutSocioAccionista { get; set; }
        public int ComIAnnioEjercicio { get; set; }
        public DateTime CldDFechaDevolucion { get; set; }        
        public long? DlcDblMontoADevol { get; set; }        
        public decimal? DlcDblPorcImputado { get; set; }        
        public decimal? DlcDblVariacionIpc { get; set; }        
        public long? DlcDblMontoActualizado { get; set; }        
        public long? DlcNutilidaAfectaBruta { get; set; }        
        public long? DlcNutilidadAfectaCcred { get; set; }       
        public long? DlcNutilidadAfectaScred { get; set; }       
        public long? DlcNutilidadExentaBruta { get; set; }       
        /// <summary>
        /// The eight reduction fields share the DlcDblMontoRebajaRas prefix;
        /// FurReajusteDevolucionesDto repeats them with an Rjd prefix.
        /// </summary>
        public long? DlcDblMontoRebajaRasIrNois { get; set; }        
        public long? DlcDblMontoRebajaRasIrNais { get; set; }        
        public long? DlcDblMontoRebajaRasImpFut { get; set; }        
        public long? DlcDblMontoRebajaRasInIdpc { get; set; }        
        public long? DlcDblMontoRebajaRasImpCdd { get; set; }        
        public long? DlcDblMontoRebajaRasImpSdd { get; set; }        
        public long? DlcDblMontoRebajaRasImpExt { get; set; }        
        public long? DlcDblMontoRebajaRasImpA21 { get; set; }     
    }
}
