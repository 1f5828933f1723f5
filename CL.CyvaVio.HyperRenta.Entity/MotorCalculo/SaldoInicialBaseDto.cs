namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    /// <summary>
    /// Opening balances read by the calculation engine; null means no value, not zero.
    /// </summary>
    public class SaldoInicialBaseDto
    {
        /// <summary>
        ///     Id RAI
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        ///     RAP
        /// </summary>
        public long? Rap { get; set; }

        /// <summary>
        ///     RAI
        /// </summary>
        public long? Rai { get; set; }

        /// <summary>
        ///     UTILIDADES RETENIDAS
        /// </summary>
        public long? UtilAcum { get; set; }

        /// <summary>
        ///     FUT POSITIVO
        /// </summary>
        public long? FutPositivo { get; set; }

        /// <summary>
        ///     DDAN
        /// </summary>
        public long? Ddan { get; set; }

        /// <summary>
        ///     SUTUT
        /// </summary>
        public long? Stut { get; set; }

        /// <summary>
        ///     RENTA EXENTA
        /// </summary>
        public long? RentaExenta { get; set; }

        /// <summary>
        ///     INCREMENTO NETO RENTA
        /// </summary>
        public long? INR { get; set; }

        /// <summary>
        ///     OTRAS RENTAS
        /// </summary>
        public long? OtrasRentas { get; set; }

        /// <summary>
        ///     RENTAS RAP
        /// </summary>
        public long? RentasRap { get; set; }

        /// <summary>
        ///     RENTAS FUT
        /// </summary>
        public long? RentasIsFut { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 DE NO RESTITUIBLE SIN DEVOLUCION
        /// </summary>
        public long? Acum01NoRestDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 DE NO RESTITUIBLE CON DEVOLUCION
        /// </summary>
        public long? Acum01NoRestConDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 SIN DEVOLUCION CON RESTITUCION EN 31
        /// </summary>
        public long? Acum01RestSinDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 CON DEVOLUCION CON RESTITUCION EN 31
        /// </summary>
        public long? Acum01RestConDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 SIN DEVOLUCION
        /// </summary>
        public long? Acum01SinDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 01 CON DEVOLUCION
        /// </summary>
        public long? Acum01ConDev { get; set; }

        /// <summary>
        ///     CREDITO 01 IPE
        /// </summary>
        public long? Credito01Ipe { get; set; }

        /// <summary>
        ///     CREDITO HASTA 31 CON DEVOLUCION
        /// </summary>
        public long? Acum31ConDev { get; set; }

        /// <summary>
        ///     CREDITO HASTA 31 SIN DEVOLUCION
        /// </summary>
        public long? Acum31SinDev { get; set; }

        /// <summary>
        ///     CREDITO 31 IPE
        /// </summary>
        public long? Credito31Ipe { get; set; }

        /// <summary>
        ///     IMPUESTOS EXENTOS ARTICULO 21
        /// </summary>
        public long? CreditoImptoExArt21 { get; set; }

        /// <summary>
        ///     TASA EFECTIVA INICIAL
        /// </summary>
        public decimal? TasaEfectiva { get; set; }

        /// <summary>
        ///     TASA EFECTIVA INICIAL SIN GIRO PARCIAL
        /// </summary>
        public decimal? TasaEfectivaInicial { get; set; }

        /// <summary>
        ///     TASA EFECTIVA FINAL
        /// </summary>
        public decimal? TasaEfectivaFinal { get; set; }

        /// <summary>
        ///     TASA VIGENTE
        /// </summary>
        public decimal? TasaVigente { get; set; }

        /// <summary>
        ///     STUT SIN IMPUESTO
        /// </summary>
        public long? StutSinImpto { get; set; }

        /// <summary>
        ///     IMPUESTOS EXENTOS ARTICULO 21 LA N°7 LETRA
        /// </summary>
        public long? CreditoImptoExArt2140 { get; set; }

        /// <summary>
        ///     IMPUESTOS EXENTOS ARTICULO 21 LA N°13 LETRA
        /// </summary>
        public long? CreditoImptoExArt2130 { get; set; }

        /// <summary>
        ///     IMPUESTOS EXENTOS ARTICULO 21 LA N°15
        /// </summary>
        public long? CreditoImptoExArt2115 { get; set; }

        /// <summary>
        ///     CAPITAL PROPIO TRIBUTARIO INICIAL SIN GIRO PARCIAL
        /// </summary>
        public long? CPTInicial { get; set; }

        /// <summary>
        ///     RENTAS EXENTAS ARTICULO 14 TERCER TERMINO
        /// </summary>
        public long? Renex14tera { get; set; }

        /// <summary>
        ///     RENTAS RAP + OTRAS RENTAS
        /// </summary>
        public long? RentasRapMasOtras { get; set; }

        /// <summary>
        ///     RENTAS CAPITALES POPULARES
        /// </summary>
        public long? RenCapPopu { get; set; }

        /// <summary>
        ///     REGIMEN B RENTAS EXCESO DISTRIBUCION DISTR D
        /// </summary>
        public long? RegBRentasExcesoDistrD { get; set; }

        /// <summary>
        ///     REGIMEN B RENTAS EXCESO DISTRIBUCION G31121983
        /// </summary>
        public long? RegBRentasG31121983 { get; set; }

        /// <summary>
        ///     REGIMEN B RETIROS AFECTO A IMPUESTOS SIN DERECHO A CREDITO
        /// </summary>
        public long? RegBNoRes2020SinDev { get; set; }

        /// <summary>
        ///     REGIMEN B RETIROS AFECTO A IMPUESTOS CON DERECHO A CREDITO
        /// </summary>
        public long? RegBNoRes2020ConDev { get; set; }

        /// <summary>
        ///     REGIMEN B SALDO ESFUERZO RESTITUIBLE
        /// </summary>
        public long? RegBSacEspResSinDev { get; set; }

        /// <summary>
        ///     REGIMEN B SALDO ESFUERZO RESTITUIBLE CON DERECHO A CREDITO
        /// </summary>
        public long? RegBSacEspResConDev { get; set; }

        /// <summary>
        ///     REGIMEN B SALDO ESFUERZO NO RESTITUIBLE
        /// </summary>
        public long? RegBSacEspGenSinDev { get; set; }

        /// <summary>
        ///     REGIMEN B SALDO ESFUERZO NO RESTITUIBLE CON DERECHO A CREDITO
        /// </summary>
        public long? RegBSacEspGenConDev { get; set; }
    }
}
