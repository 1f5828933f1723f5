namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Codes shared by the data and screen layers. Where a code is also kept in Util
    /// (DrareNor.Constantes, ConstantesAuditoria), the value is the same.
    /// </summary>
    public static class Enumerador
    {
        /// <summary>
        /// Audit actions, as ConstantesAuditoria.TipoAccion.
        /// </summary>
        public enum Accion
        {
            Agregar = 1,
            Modificar = 2,
            Eliminar = 3
        }

        /// <summary>
        /// Audit module of withdrawals and dividends (ConstantesAuditoria.TipoModulo.RETDIV).
        /// </summary>
        public enum ModuloSistema
        {
            Distribuciones = 4
        }

        /// <summary>
        /// Audit functionality of the dividends paid in the year
        /// (ConstantesAuditoria.TipoFuncionalidad.RETDIV_Dividendo).
        /// </summary>
        public enum FuncionalidadSistema
        {
            DividendoDistribuidoDuranteElAño = 14
        }

        /// <summary>
        /// Context variable holding the dividend distribution setting
        /// (TablaVariableContexto.DistribucionDividendos).
        /// </summary>
        public enum VariableContexto
        {
            CalculAproxiDistrProp = 13
        }

        /// <summary>
        /// Basis kept in that context variable for splitting a dividend among shareholders.
        /// </summary>
        public enum CalculAproxiDistrProp
        {
            Acciones = 1,
            Capital = 2
        }

        /// <summary>
        /// Parameter table of the withdrawal concepts (TablaParametros.TipoConceptoRetiroDist),
        /// among them the execution of goods given as guarantee.
        /// </summary>
        public enum Parametro
        {
            ConceptEjecBienes = 16
        }

        /// <summary>
        /// Item templates (Constantes.TipoPlantilla) whose rows go to the DDJJ transfer; each is
        /// known by the item ids its screen holds, e.g. template 2 (AGP-R-ASIG) by items 8 and 18.
        /// </summary>
        public enum enuPlantilla
        {
            IPStoAD = 1,
            BHStoIPA = 2,
            DBIPStoD67 = 3,
            DBIPSA67toG = 4,
            BHStoD70 = 5,
            GINGCtoBCIN = 6,
            ReinvPerdidaTerr = 19
        }

        /// <summary>
        /// Parameter tables (TablaParametros).
        /// </summary>
        public enum enuTablaGeneral
        {
            Personas = 1,
            ReglaAsignacion = 11
        }

        /// <summary>
        /// Allocation rules: after the general (1) and residual (2) rules, the one the taxpayer
        /// sets per partner.
        /// </summary>
        public enum enuReglaAsignacion
        {
            ReglaDefinidaPorContribuyente = 3
        }

        /// <summary>
        /// Person filter of the partner lists; 0 and 1 filter nothing.
        /// </summary>
        public enum enuTipoPersona
        {
            PersJuridica = 2,
            PersNatural = 3
        }

        /// <summary>
        /// Source of the partner allocations read by CompSocietDal.ObtenerImputacionSocioByNodo,
        /// the same codes as Constantes.OrigenImpSocio.
        /// </summary>
        public enum enuDDJJEstructura
        {
            itemValor = 1,
            gastoOtras = 2,
            donacionDetalle = 3,
            donacion = 4
        }
    }
}
