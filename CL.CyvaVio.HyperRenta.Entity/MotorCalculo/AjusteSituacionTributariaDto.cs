namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    /// <summary>
    ///     DTO SAحON DE CALCULO
    /// </summary>
    public class AjusteSituacionTributariaDto
    {
        /// <summary>
        ///     ID CALCULO
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     ORIGEN DEL CAMBIO SITUACION TRIBUTARIA 0 = 20%, 1 = 21% y 2 = 22%
        /// </summary>
        public int Origen { get; set; }

        /// <summary>
        ///     MONTO INICIAL DEL CAMBIO SITUACION TRIBUTARIA
        /// </summary>
        public long MontoInicial { get; set; }

        /// <summary>
        ///     MONTO FINAL DEL CAMBIO SITUACION TRIBUTARIA
        /// </summary>
        public long MontoFinal { get; set; }

        /// <summary>
        ///     Constructor de Objeto
        /// </summary>
        public AjusteSituacionTributariaDto()
        {
        }
    }
}
