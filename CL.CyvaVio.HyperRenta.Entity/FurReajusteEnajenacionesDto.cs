/*
 * Holds, for one FurEnajenacionesCalculadasDto row joined by EjcIdEnajenacionCalculada, the same
 * ten nullable income, withdrawal, increment, tax and credit amounts under an Rje prefix, where
 * null stays distinct from zero.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReajusteEnajenacionesDto
    {
        public int RjeIdReajEnajenaciones { get; set; }              
        public int EjcIdEnajenacionCalculada { get; set; }       
        public long? RjeDblMontoRtaAfectaIgc { get; set; }       
        public long? RjeDblMontoRtaExentaIgc { get; set; }       
        public long? RjeDblMontoRetiroIngNoRta { get; set; }       
        public long? RjeDblExcesoDeRetiros { get; set; }       
        public long? RjeDblIncrementoIdpc { get; set; }       
        public long? RjeDblImpto1raCcDerecho { get; set; }       
        public long? RjeDblImpto1raCsDerecho { get; set; }       
        public long? RjeDblCreditoImptoExterno { get; set; }       
        public long? RjeDblImptoArt21 { get; set; }       
        public long? RjeDblMontoRetiroIngNoRtaAis { get; set; }
    }
}
