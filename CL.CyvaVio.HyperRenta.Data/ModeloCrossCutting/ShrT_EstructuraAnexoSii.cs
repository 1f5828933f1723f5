/*
 * Entity whose virtual ShrT_AnexoSii reference pairs with that class's collection of this type;
 * both share the string field Ans_CodigoAnexo.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    using System;
    
    public class ShrT_EstructuraAnexoSii
    {
        public int Est_Id { get; set; }
        public int Eas_Concepto { get; set; }
        public int Eas_TipoAjuste { get; set; }
        public string Ans_CodigoAnexo { get; set; }
        /// <summary>
        /// The only optional integer here; it may be null while Eas_Concepto is always set.
        /// </summary>
        public Nullable<int> Eas_Concepto1923 { get; set; }
        public string Eas_ConceptoGlosa1923 { get; set; }
    
        public virtual ShrT_AnexoSii ShrT_AnexoSii { get; set; }
    }
}
