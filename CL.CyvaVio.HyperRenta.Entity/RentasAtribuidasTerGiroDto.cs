namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase DTO para almacenar resumen de valores en Rentas Atribuidas a Terceros (Ter Giro)
    /// </summary>
    public class RentasAtribuidasTerGiroResumenDto
    {
        /// <summary>
        /// Renta Afecta a Impuesto
        /// </summary>
        public decimal RentaAfectaImpuesto { get; set; }
        /// <summary>
        /// Renta Incrementada por Devolución de Devolución de Capital (Art. 17 N° 7 LIR)
        /// </summary>
        public long RentaIncrementada { get; set; }
        /// <summary>
        /// 35% del Impuesto (Art. 56 N° 3 LIR)
        /// </summary>
        public long TreintaCincoImpuesto { get; set; }
        /// <summary>
        /// Credito 100% del Impuesto aplicado al Incrementado (Art. 56 N° 3 I y II)
        /// </summary>
        public long CreditoCienImputable { get; set; }
        /// <summary>
        /// Credito 65% imputable en un 35% (36° bis LIR)
        /// </summary>
        public long CreditoSeicCincoImputable { get; set; }
        /// <summary>
        /// Impuesto a Pagar
        /// </summary>
        public long ImpAPagar { get; set; }
    }

    /// <summary>
    /// Holds one partner's or third party's share of attributed income for the Ter Giro screen,
    /// with one amount per tax-register column.
    /// </summary>
    public class RentasAtribuidasTerGiroDto
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public int Rut { get; set; }
        public string RutDv { get; set; }
        /// <summary>
        /// Formats the identifier with the current culture's group separator. For example, Rut
        /// 12345678 with RutDv "5" gives "12,345,678-5" under en-US and "12.345.678-5" under es-CL.
        /// A null RutDv leaves a trailing hyphen.
        /// </summary>
        public string RutFormat { get { return Rut.ToString("N0") + "-" + RutDv; } }
        public int Tipo { get; set; }
        public string TipoTexto { get; set; }
        public int TipoPersona { get; set; }
        /// <summary>
        /// This is a decimal percentage. Unlike the amount fields, it is not rounded to whole
        /// units.
        /// </summary>
        public decimal PorcParticipacion { get; set; }
        public long RtaAtribuibles { get; set; }
        /// <summary>
        /// The register amounts start at zero and are never null, so they can be summed without
        /// null checks.
        /// </summary>
        public long RexRtaRap { get; set; } = 0;
        public long RexOtraRtaPer { get; set; } = 0;
        public long RexRentasExcesoDistrD { get; set; } = 0;
        public long RexRtaIsfut { get; set; } = 0;
        public long RexBRentasG31121983 { get; set; } = 0;
        public long RexRenCapPopu { get; set; } = 0;
        public long RexRtaExcIcgRia { get; set; } = 0;
        public long RexIngNoRta { get; set; } = 0;
        public long SacNsrSinDrDev { get; set; } = 0;
        public long SacNsrConDrDev { get; set; } = 0;
        public long SacRegBNoRes2020SinDev { get; set; } = 0;
        public long SacRegBNoRes2020ConDev { get; set; } = 0;
        public long SacSrSinDrDev { get; set; } = 0;
        public long SacSrConDrDev { get; set; } = 0;
        public long SacCredTotalAnnioAct { get; set; } = 0;
        public long SacSinDrDev { get; set; } = 0;
        public long SacConDrDev { get; set; } = 0;
        public long SacCredTotalAnnioAnt { get; set; } = 0;
        public long CreditoImpTasaEx21 { get; set; } = 0;
        public long STUT { get; set; } = 0;

    }
}
