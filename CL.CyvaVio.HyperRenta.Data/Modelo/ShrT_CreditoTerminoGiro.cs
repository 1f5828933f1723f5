using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Credit from a closed business, by RUT, with nullable amounts with and without refund right.
    /// Ctg_Id is the key.
    /// </summary>
    public class ShrT_CreditoTerminoGiro
    {
        /// <summary>Obtiene o establece el valor de Ctg_Id.</summary>
        /// <value>Ctg_Id.</value>
        public int Ctg_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_Fecha.</summary>
        /// <value>Ctg_Fecha.</value>
        public DateTime Ctg_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_Rut.</summary>
        /// <value>Ctg_Rut.</value>
        public int Ctg_Rut { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_DvRut.</summary>
        /// <value>Ctg_DvRut.</value>
        public string Ctg_DvRut { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_Nombre.</summary>
        /// <value>Ctg_Nombre.</value>
        public string Ctg_Nombre { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_MontoSinDev.</summary>
        /// <value>Ctg_MontoSinDev.</value>
        public long? Ctg_MontoSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ctg_MontoConDev.</summary>
        /// <value>Ctg_MontoConDev.</value>
        public long? Ctg_MontoConDev { set; get; }
    }
}
