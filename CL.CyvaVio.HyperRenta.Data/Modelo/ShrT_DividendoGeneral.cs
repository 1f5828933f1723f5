using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Dividend declared by the taxpayer; the per-shareholder shares hang from it. Dvg_Id is the
    /// key.
    /// </summary>
    public class ShrT_DividendoGeneral
    {
        /// <summary>
        /// The collections start as empty HashSets so that child rows can be added without a null
        /// check.
        /// </summary>
        public ShrT_DividendoGeneral()
        {
            this.ShrT_DividendoAccionista = new HashSet<ShrT_DividendoAccionista>();
        }

        /// <summary>Obtiene o establece el valor de Dvg_Id.</summary>
        /// <value>Dvg_Id.</value>
        public int Dvg_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_Fecha.</summary>
        /// <value>Dvg_Fecha.</value>
        public DateTime Dvg_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_Numero.</summary>
        /// <value>Dvg_Numero.</value>
        public long? Dvg_Numero { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_Serie.</summary>
        /// <value>Dvg_Serie.</value>
        public string Dvg_Serie { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_TotAcciones.</summary>
        /// <value>Dvg_TotAcciones.</value>
        public long Dvg_TotAcciones { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_MontoAcciones.</summary>
        /// <value>Dvg_MontoAcciones.</value>
        public decimal Dvg_MontoAcciones { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_MontoGlbHist.</summary>
        /// <value>Dvg_MontoGlbHist.</value>
        public long Dvg_MontoGlbHist { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_MontoAct.</summary>
        /// <value>Dvg_MontoAct.</value>
        public long Dvg_MontoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_ImputarIsfut.</summary>
        /// <value>Dvg_ImputarIsfut.</value>
        public bool Dvg_ImputarIsfut { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_DistManual.</summary>
        /// <value>Dvg_DistManual.</value>
        public bool Dvg_DistManual { set; get; }
        /// <summary>
        /// The ShrT_DividendoAccionista rows whose Dvg_Id points to this row.
        /// </summary>
        public virtual ICollection<ShrT_DividendoAccionista> ShrT_DividendoAccionista { set; get; }
    }
}
