/*
 * Holds the ten nullable income, withdrawal, tax and credit amounts of a
 * FurEnajenacionesCalculadasDsDto row under an Rds prefix, joined through
 * EcdIdEnajenacionCalculadaDs.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurReajusteEnajenacionesDsDto
    {
        public int RdsIdReajEnajenaciones { get; set; }
        public int EcdIdEnajenacionCalculadaDs { get; set; }
        public long? RdsDblMontoRtaAfectaIgc { get; set; }
        public long? RdsDblMontoRtaExentaIgc { get; set; }
        public long? RdsDblMontoRetiroIngNoRta { get; set; }
        public long? RdsDblExcesoDeRetiros { get; set; }
        public long? RdsDblIncrementoIdpc { get; set; }
        public long? RdsDblImpto1raCcDerecho { get; set; }
        public long? RdsDblImpto1raCsDerecho { get; set; }
        public long? RdsDblCreditoImptoExterno { get; set; }
        public long? RdsDblImptoArt21 { get; set; }
        public long? RdsDblMontoRetiroIngNoRtaAis { get; set; }
        /// <summary>
        /// Typed long? here, while the same-named field on FurEnajenacionesCalculadasDsDto is
        /// decimal?.
        /// </summary>
        public long? EcdIPorcentajeEnaj { get; set; }
    }
}
