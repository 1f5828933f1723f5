/*
 * Holds public, mutable calculation state; no field has an initializer, so lists start null and
 * dates start at DateTime.MinValue until assigned.
 */
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using System;
    using System.Collections.Generic;
    using Entity;
    using Entity.MotorCalculo;

    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {

        public long ImpoRenta;

        public DateTime FechaInicio;

        public DateTime FechaFinal;

        public DateTime fechaCorte;

        public DateTime fechaInicioCorte;

        /// <summary>
        /// Null until assigned, so it must be set before it is iterated.
        /// </summary>
        public List<DateTime> listFechasCorte;

        public AgpIsfutDto AgpIsFutDto;

        public DateTime fechaPagoIsFut;

        /// <summary>
        /// Nullable, so it can hold no date at all.
        /// </summary>
        public DateTime? fechaAplicacionIsFut;

        public int cuentaFechaAplicacionIsFut;

        public bool imputaGastosRemanenteInicial;

        public List<DividendoDto> DividendosProvisorios;
    }
}
