using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Owed add-back carried to later years for a taxpayer, with its historical amount and the
    /// balance still open. Gna_Id and Est_Id are nullable, so a row may come from a non-affected
    /// expense or from a structure node, or from neither. Agr_Id is the key.
    /// </summary>
    public class ShrT_AgregadoAdeudado
    {
        /// <summary>Obtiene o establece el valor de Agr_Id.</summary>
        /// <value>Agr_Id.</value>
        public int Agr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Gna_Id.</summary>
        /// <value>Gna_Id.</value>
        public int? Gna_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Est_Id.</summary>
        /// <value>Est_Id.</value>
        public int? Est_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_Fecha.</summary>
        /// <value>Agr_Fecha.</value>
        public DateTime Agr_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_Descripcion.</summary>
        /// <value>Agr_Descripcion.</value>
        public string Agr_Descripcion { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_MontoHistorico.</summary>
        /// <value>Agr_MontoHistorico.</value>
        public long Agr_MontoHistorico { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_SaldoMonto.</summary>
        /// <value>Agr_SaldoMonto.</value>
        public long Agr_SaldoMonto { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_FechaIngreso.</summary>
        /// <value>Agr_FechaIngreso.</value>
        public DateTime Agr_FechaIngreso { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_AnnioProv.</summary>
        /// <value>Agr_AnnioProv.</value>
        public int Agr_AnnioProv { set; get; }
        /// <summary>Obtiene o establece el valor de Agr_SaldoInicial.</summary>
        /// <value>Agr_SaldoInicial.</value>
        public bool Agr_SaldoInicial { set; get; }
    }
}
