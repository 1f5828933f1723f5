namespace CL.CyvaVio.HyperRenta.Entity
{
    using System;

    /// <summary>
    /// One salary line with its historic amount, adjustment factor and adjusted amount.
    /// </summary>
    public class SueldoConyugeDto
    {
        public DateTime Fecha { get; set; }
        /// <summary>
        /// Descripcion. (Corresponde al campo APM_NOM_MVTO//BCO_GLO_LARGA  + CON_NOMBRE). Para el tipo se usa en %
        /// </summary>
        public string Descripcion { get; set; }
        public int MontoHistorico { get; set; }
        /// <summary>
        /// Adjusted amount is the historic amount times Factor; for example 1000 × 1.05 gives 1050.
        /// The class itself does not compute it.
        /// </summary>
        public decimal Factor { get;  set; }
        public int MontoActualizado { get; set; }
    }
}
