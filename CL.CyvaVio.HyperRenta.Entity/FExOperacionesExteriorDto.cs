/*
 * A plain holder with no logic for one operation row. It carries identity and country fields,
 * relationship data and a set of amounts.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FExOperacionesExteriorDto
    {
        public int Id { get; set; }
        public string NomRazSocial { get; set; }
        public string TaxId { get; set; }
        public bool ChkPaisCdti { get; set; }
        public bool ChkAcreditaRB { get; set; }

        public int IdPais { get; set; }
        /// <summary>
        /// No code in this class links PaisCodigo and PaisGlosa to IdPais.
        /// </summary>
        public string PaisCodigo { get; set; }
        public string PaisGlosa { get; set; }

        public int NumRelacion { get; set; }
        public decimal PorcentPart { get; set; }
        public long MontoInversion { get; set; }
        public int TipoOperacion { get; set; }
        public string CodigoOperacion { get; set; }
        public int TipoRenta { get; set; }
        /// <summary>
        /// These amounts are nullable, so an unset value stays null, distinct from 0.
        /// </summary>
        public long? RtasExterior { get; set; }
        public long? PerdidaExterior { get; set; }
        public long? IngPercDeven { get; set; }
        public long? CostGastPercDeven { get; set; }
        public long? AgregRli { get; set; }
        public long? DeducRli { get; set; }
        public long? GastoRechAfecArt { get; set; }
        public long? ImpRemesa { get; set; }
        public long? ImpNivelEntExt { get; set; }
        public long? ImpAdicPagadoChile { get; set;}
        public long? TopeCredImpPagExt { get; set; }
        /// <summary>
        /// Unlike the amounts above, these two are not nullable and default to 0.
        /// </summary>
        public long TopeCredImpPagExt_Pror { get; set; }
        public decimal CalcProporcion { get; set; }
    }
}
