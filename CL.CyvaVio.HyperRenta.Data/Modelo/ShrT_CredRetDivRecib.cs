using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Credit for withholdings on dividends received, with the amounts usable against IDPC and
    /// against final taxes. Crd_Id is the key.
    /// </summary>
    public class ShrT_CredRetDivRecib
    {
        /// <summary>Obtiene o establece el valor de Crd_Id.</summary>
        /// <value>Crd_Id.</value>
        public int Crd_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Crd_Fecha.</summary>
        /// <value>Crd_Fecha.</value>
        public DateTime Crd_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Crd_Detalle.</summary>
        /// <value>Crd_Detalle.</value>
        public string Crd_Detalle { set; get; }
        /// <summary>Obtiene o establece el valor de Crd_MontoCredContraIdpc.</summary>
        /// <value>Crd_MontoCredContraIdpc.</value>
        public long Crd_MontoCredContraIdpc { set; get; }
        /// <summary>Obtiene o establece el valor de Crd_MontoCredContraIf.</summary>
        /// <value>Crd_MontoCredContraIf.</value>
        public long Crd_MontoCredContraIf { set; get; }
    }
}
