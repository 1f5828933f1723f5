/*
 * Serializable mapping row that links IdEstructura, a concept and an adjustment type to a
 * CodigoAnexoSii and its glosa, with an optional Concepto1923.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class EstructuraAnexoSiiDto
    {
        public int IdEstructura { get; set; }
        public int Concepto { get; set; }
        public int TipoAjuste { get; set; }
        public string CodigoAnexoSii { get; set; }
        public string CodigoAnexoSiiGlosa { get; set; }
        public int? Concepto1923 { get; set; }
        public string ConceptoGlosa1923 { get; set; }
    }
}
