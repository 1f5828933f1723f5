/*
 * Entity keyed by a string code with a description. The constructor starts the virtual navigation
 * collection as an empty HashSet, so new instances never hold null.
 */
namespace CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting
{
    using System.Collections.Generic;
    
    public class ShrT_AnexoSii
    {
        public ShrT_AnexoSii()
        {
            this.ShrT_EstructuraAnexoSii = new HashSet<ShrT_EstructuraAnexoSii>();
        }
    
        public string Ans_CodigoAnexo { get; set; }
        public string Ans_Descripcion { get; set; }
    
        public virtual ICollection<ShrT_EstructuraAnexoSii> ShrT_EstructuraAnexoSii { get; set; }
    }
}
