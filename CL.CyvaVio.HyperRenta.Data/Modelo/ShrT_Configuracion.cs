namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Taxpayer configuration flags and the credit orders used for source companies of regimes A
    /// and B. Cfg_Id is the key.
    /// </summary>
    public class ShrT_Configuracion
    {
        /// <summary>Obtiene o establece el valor de Cfg_Id.</summary>
        /// <value>Cfg_Id.</value>
        public int Cfg_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_ReconPpua.</summary>
        /// <value>Cfg_ReconPpua.</value>
        public bool Cfg_ReconPpua { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_PaisCdti.</summary>
        /// <value>Cfg_PaisCdti.</value>
        public bool Cfg_PaisCdti { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredContar01EmpFueRegA.</summary>
        /// <value>Cfg_CredContar01EmpFueRegA.</value>
        public int Cfg_CredContar01EmpFueRegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredHasta31EmpFueRegA.</summary>
        /// <value>Cfg_CredHasta31EmpFueRegA.</value>
        public int Cfg_CredHasta31EmpFueRegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredPagVolEmpFueRegA.</summary>
        /// <value>Cfg_CredPagVolEmpFueRegA.</value>
        public int Cfg_CredPagVolEmpFueRegA { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredContar01EmpFueRegB.</summary>
        /// <value>Cfg_CredContar01EmpFueRegB.</value>
        public int Cfg_CredContar01EmpFueRegB { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredHasta31EmpFueRegB.</summary>
        /// <value>Cfg_CredHasta31EmpFueRegB.</value>
        public int Cfg_CredHasta31EmpFueRegB { set; get; }
        /// <summary>Obtiene o establece el valor de Cfg_CredPagVolEmpFueRegB.</summary>
        /// <value>Cfg_CredPagVolEmpFueRegB.</value>
        public int Cfg_CredPagVolEmpFueRegB { set; get; }
    }
}
