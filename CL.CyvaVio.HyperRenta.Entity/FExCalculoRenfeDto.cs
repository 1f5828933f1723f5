/*
 * Derives, from amounts set by the caller, a chain of figures and the credit that can be used
 * against them. Each figure is kept in a _Uni and a _Bil column, and _Tot adds the two. Nothing is
 * cached: every derived value is a getter that recomputes on each read, so inputs can be set in
 * any order, but the three Dec rates must be set before results mean anything. RtaFteExt,
 * PerdidaFteExt and GastoRtaExt feed RentaNeta and RenfeTot. These pass through the rate cap into
 * TotIpeUtilizar, then a priority split across the RetDiv, EstPer and AseMar sections, and finally
 * the RliTotal proportion.
 */
using System;
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FExCalculoRenfeDto
    {
        /// <summary>
        /// Reg14D8 is set only here. When it is true, the CredIdpcRetDivEx columns read 0, so all
        /// of CredIpeDef_RetDiv goes to CredIgcIaRetDivEx.
        /// </summary>
        public FExCalculoRenfeDto(bool reg14D8)
        {
            Reg14D8 = reg14D8;
        }

        /// <summary>
        /// The false initializer is always overwritten by the constructor, and no member of the
        /// class writes the field afterwards.
        /// </summary>
        bool Reg14D8 = false;
        public long RtaFteExt_Uni { get; set; }
        public long RtaFteExt_Bil { get; set; }
        public long RtaFteExt_Tot { get { return RtaFteExt_Uni + RtaFteExt_Bil; } }

        /// <summary>
        /// This can go negative: Rta 1000, Perdida 1200 and Gasto 100 give -300. The CredIpe
        /// getters and RentaImponible both depend on its sign.
        /// </summary>
        public long RentaNetaExt_Uni { get { return RtaFteExt_Uni - PerdidaFteExt_Uni - GastoRtaExt_Uni; } }
        public long RentaNetaExt_Bil { get { return RtaFteExt_Bil - PerdidaFteExt_Bil - GastoRtaExt_Bil; } }
        public long RentaNetaExt_Tot { get { return RtaFteExt_Tot - PerdidaFteExt_Tot - GastoRtaExt_Tot; } }

        /// <summary>
        /// Adds the usable credit back and floors at 0. RentaNeta -300 with TotIpeUtilizar 0 gives
        /// 0, while 800 with 200 gives 1000.
        /// </summary>
        public long RentaImponibleExt_Uni { get { return Math.Max(0, RentaNetaExt_Uni + TotIpeUtilizar_Uni); } }
        public long RentaImponibleExt_Bil { get { return Math.Max(0, RentaNetaExt_Bil + TotIpeUtilizar_Bil); } }
        /// <summary>
        /// Computed from the _Tot figures rather than as the sum of the two columns, so the results
        /// can differ. Uni -100 and Bil 300 with no credit give 200 here, but 0 + 300 across the
        /// columns.
        /// </summary>
        public long RentaImponibleExt_Tot { get { return Math.Max(0, RentaNetaExt_Tot + TotIpeUtilizar_Tot); } }

        public long PerdidaFteExt_Uni { get; set; }
        public long PerdidaFteExt_Bil { get; set; }
        public long PerdidaFteExt_Tot { get { return PerdidaFteExt_Uni + PerdidaFteExt_Bil; } }

        public long GastoRtaExt_Uni { get; set; }
        public long GastoRtaExt_Bil { get; set; }
        public long GastoRtaExt_Tot { get { return GastoRtaExt_Uni + GastoRtaExt_Bil; } }

        long credIpe_Uni;
        /// <summary>
        /// The setter stores the raw value, but the getter returns it only while RentaNetaExt_Uni
        /// is positive. A value set now can therefore read as 0 and reappear if the inputs change
        /// later, and every consumer sees the gated value.
        /// </summary>
        public long CredIpe_Uni
        {
            get
            {
                return RentaNetaExt_Uni > 0 ? credIpe_Uni : 0;
            }
            set
            {
                credIpe_Uni = value;
            }
        }

        long credIpe_Bil;
        /// <summary>
        /// Gated the same way, on the Bil column's own RentaNeta.
        /// </summary>
        public long CredIpe_Bil
        {
            get
            {
                return RentaNetaExt_Bil > 0 ? credIpe_Bil : 0;
            }
            set
            {
                credIpe_Bil = value;
            }
        }

        public long CredIpe_Tot { get { return CredIpe_Uni + CredIpe_Bil; } }

        /// <summary>
        /// Equals RentaNetaExt_Uni plus the gated credit: Rta 1000, Perdida 0, Gasto 100 and credit
        /// 200 give 1100.
        /// </summary>
        public long RenfeTot_Uni { get { return RtaFteExt_Uni - PerdidaFteExt_Uni - GastoRtaExt_Uni + CredIpe_Uni; } }
        public long RenfeTot_Bil { get { return RtaFteExt_Bil - PerdidaFteExt_Bil - GastoRtaExt_Bil + CredIpe_Bil; } }
        public long RenfeTot_Tot { get { return RenfeTot_Uni + RenfeTot_Bil; } }

        /// <summary>
        /// Multiplies RenfeTot by DecTopeUnilateral, rounds to a whole amount with midpoints away
        /// from zero, then floors at 0: 1100 × 0.35 gives 385. The Bil line uses DecTopeBilateral
        /// instead.
        /// </summary>
        public long PorcentSobreRenfe_Uni { get { return Convert.ToInt64(Math.Max(Math.Round(Convert.ToDecimal(RenfeTot_Uni) * DecTopeUnilateral, 0, MidpointRounding.AwayFromZero), 0)); } }
        public long PorcentSobreRenfe_Bil { get { return Convert.ToInt64(Math.Max(Math.Round(Convert.ToDecimal(RenfeTot_Bil) * DecTopeBilateral, 0, MidpointRounding.AwayFromZero), 0)); } }
        public long PorcentSobreRenfe_Tot { get { return PorcentSobreRenfe_Uni + PorcentSobreRenfe_Bil; } }

        /// <summary>
        /// The usable credit is the smaller of the gated credit and the cap: min(200, 385) gives
        /// 200, and min(500, 385) gives 385.
        /// </summary>
        public long TotIpeUtilizar_Uni { get { return Math.Min(CredIpe_Uni, PorcentSobreRenfe_Uni); } }
        public long TotIpeUtilizar_Bil { get { return Math.Min(CredIpe_Bil, PorcentSobreRenfe_Bil); } }
        /// <summary>
        /// Takes the minimum of the totals instead of adding the column minimums, so it can exceed
        /// TotIpeUtilizar_Uni + TotIpeUtilizar_Bil.
        /// </summary>
        public long TotIpeUtilizar_Tot { get { return Math.Min(CredIpe_Tot, PorcentSobreRenfe_Tot); } }

        /// <summary>
        /// Zero under Reg14D8. Otherwise the RetDiv credit is capped at RenfeTotal_RetDiv ×
        /// DecTasaIdpc, floored at 0 and rounded: credit 150, RenfeTotal 1000 and rate 0.27 give
        /// min(150, 270) = 150.
        /// </summary>
        public long CredIdpcRetDivEx_Uni { get { return Reg14D8 ? 0 : Math.Min(CredIpeDef_RetDiv_Uni, Convert.ToInt64(Math.Round(Math.Max(Convert.ToDecimal(RenfeTotal_RetDiv_Uni) * DecTasaIdpc, 0), 0, MidpointRounding.AwayFromZero))); } }
        public long CredIdpcRetDivEx_Bil { get { return Reg14D8 ? 0 : Math.Min(CredIpeDef_RetDiv_Bil, Convert.ToInt64(Math.Round(Math.Max(Convert.ToDecimal(RenfeTotal_RetDiv_Bil) * DecTasaIdpc, 0), 0, MidpointRounding.AwayFromZero))); } }
        public long CredIdpcRetDivEx_Tot { get { return CredIdpcRetDivEx_Uni + CredIdpcRetDivEx_Bil; } }

        /// <summary>
        /// Takes whatever part of the RetDiv credit the IDPC line did not, so the two always add
        /// back to CredIpeDef_RetDiv.
        /// </summary>
        public long CredIgcIaRetDivEx_Uni { get { return CredIpeDef_RetDiv_Uni - CredIdpcRetDivEx_Uni; } }
        public long CredIgcIaRetDivEx_Bil { get { return CredIpeDef_RetDiv_Bil - CredIdpcRetDivEx_Bil; } }
        public long CredIgcIaRetDivEx_Tot { get { return CredIgcIaRetDivEx_Uni + CredIgcIaRetDivEx_Bil; } }

        /// <summary>
        /// Applies the same cap as the RetDiv line but with no Reg14D8 check. TotCredIpe counts
        /// only this capped part of the EstPer credit.
        /// </summary>
        public long CredIdpcEstPerm_Uni { get { return Math.Min(CredIpeDef_EstPer_Uni, Convert.ToInt64(Math.Round(Math.Max(Convert.ToDecimal(RenfeTotal_EstPer_Uni) * DecTasaIdpc, 0), 0, MidpointRounding.AwayFromZero))); } }
        public long CredIdpcEstPerm_Bil { get { return Math.Min(CredIpeDef_EstPer_Bil, Convert.ToInt64(Math.Round(Math.Max(Convert.ToDecimal(RenfeTotal_EstPer_Bil) * DecTasaIdpc, 0), 0, MidpointRounding.AwayFromZero))); } }
        public long CredIdpcEstPerm_Tot { get { return CredIdpcEstPerm_Uni + CredIdpcEstPerm_Bil; } }

        /// <summary>
        /// The AseMar credit passes through whole, with no rate cap.
        /// </summary>
        public long CredIdpcAseMar_Uni { get { return CredIpeDef_AseMar_Uni; } }
        public long CredIdpcAseMar_Bil { get { return CredIpeDef_AseMar_Bil; } }
        public long CredIdpcAseMar_Tot { get { return CredIdpcAseMar_Uni + CredIdpcAseMar_Bil; } }

        /// <summary>
        /// Because the two RetDiv parts add back, this equals CredIpeDef_RetDiv + CredIdpcEstPerm +
        /// CredIpeDef_AseMar in each column.
        /// </summary>
        public long TotCredIpe_Uni { get { return CredIdpcRetDivEx_Uni + CredIgcIaRetDivEx_Uni + CredIdpcEstPerm_Uni + CredIdpcAseMar_Uni; } }
        public long TotCredIpe_Bil { get { return CredIdpcRetDivEx_Bil + CredIgcIaRetDivEx_Bil + CredIdpcEstPerm_Bil + CredIdpcAseMar_Bil; } }
        public long TotCredIpe_Tot { get { return CredIdpcRetDivEx_Tot + CredIgcIaRetDivEx_Tot + CredIdpcEstPerm_Tot + CredIdpcAseMar_Tot; } }

        /// <summary>
        /// No code in this class ties these section inputs to RtaFteExt_Uni or _Bil. They feed only
        /// the section sums and the RenfeTotal figures.
        /// </summary>
        public long RtaFteExt_RetDiv { get { return RtaFteExt_RetDiv_Uni + RtaFteExt_RetDiv_Bil; } }
        public long RtaFteExt_RetDiv_Uni { get; set; }
        public long RtaFteExt_RetDiv_Bil { get; set; }

        public long RtaFteExt_EstPer { get { return RtaFteExt_EstPer_Uni + RtaFteExt_EstPer_Bil; } }
        public long RtaFteExt_EstPer_Uni { get; set; }
        public long RtaFteExt_EstPer_Bil { get; set; }

        public long RtaFteExt_AseMar { get { return RtaFteExt_AseMar_Uni + RtaFteExt_AseMar_Bil; } }
        public long RtaFteExt_AseMar_Uni { get; set; }
        public long RtaFteExt_AseMar_Bil { get; set; }

        public long RtaFteExt_SecTotal { get { return RtaFteExt_RetDiv + RtaFteExt_EstPer + RtaFteExt_AseMar; } }

        public long PerdidaFteExt_EstPer { get { return PerdidaFteExt_EstPer_Uni + PerdidaFteExt_EstPer_Bil; } }
        public long PerdidaFteExt_EstPer_Uni { get; set; }
        public long PerdidaFteExt_EstPer_Bil { get; set; }
        /// <summary>
        /// Only the EstPer section has a loss input, so the section total is just that figure.
        /// </summary>
        public long PerdidaFteExt_SecTotal { get { return PerdidaFteExt_EstPer; } }

        public long GastoRtaExt_RetDiv { get { return GastoRtaExt_RetDiv_Uni + GastoRtaExt_RetDiv_Bil; } }
        public long GastoRtaExt_RetDiv_Uni { get; set; }
        public long GastoRtaExt_RetDiv_Bil { get; set; }

        public long GastoRtaExt_AseMar { get { return GastoRtaExt_AseMar_Uni + GastoRtaExt_AseMar_Bil; } }
        public long GastoRtaExt_AseMar_Uni { get; set; }
        public long GastoRtaExt_AseMar_Bil { get; set; }

        /// <summary>
        /// EstPer has no expense input, so only RetDiv and AseMar are added here.
        /// </summary>
        public long GastoRtaExt_SecTotal { get { return GastoRtaExt_RetDiv + GastoRtaExt_AseMar; } }

        /// <summary>
        /// Caller-set caps, one per section and column, that bound how much of TotIpeUtilizar each
        /// section may take.
        /// </summary>
        public long InputTopeCredImpPagExt_RetDiv { get { return InputTopeCredImpPagExt_RetDiv_Uni + InputTopeCredImpPagExt_RetDiv_Bil; } }
        public long InputTopeCredImpPagExt_RetDiv_Uni { get; set; }
        public long InputTopeCredImpPagExt_RetDiv_Bil { get; set; }

        public long InputTopeCredImpPagExt_EstPer { get { return InputTopeCredImpPagExt_EstPer_Uni + InputTopeCredImpPagExt_EstPer_Bil; } }
        public long InputTopeCredImpPagExt_EstPer_Uni { get; set; }
        public long InputTopeCredImpPagExt_EstPer_Bil { get; set; }

        public long InputTopeCredImpPagExt_AseMar { get { return InputTopeCredImpPagExt_AseMar_Uni + InputTopeCredImpPagExt_AseMar_Bil; } }
        public long InputTopeCredImpPagExt_AseMar_Uni { get; set; }
        public long InputTopeCredImpPagExt_AseMar_Bil { get; set; }

        public long CredIpeDef_RetDiv { get { return CredIpeDef_RetDiv_Uni + CredIpeDef_RetDiv_Bil; } }
        /// <summary>
        /// Sections draw on TotIpeUtilizar in a fixed order: RetDiv first, then EstPer from what
        /// RetDiv left, then AseMar from the rest. With 200 to use and caps of 150, 100 and 80,
        /// RetDiv takes 150, EstPer takes min(100, 50) = 50 and AseMar takes min(80, 0) = 0.
        /// </summary>
        public long CredIpeDef_RetDiv_Uni { get { return Math.Min(TotIpeUtilizar_Uni, InputTopeCredImpPagExt_RetDiv_Uni); } }
        public long CredIpeDef_RetDiv_Bil { get { return Math.Min(TotIpeUtilizar_Bil, InputTopeCredImpPagExt_RetDiv_Bil); } }

        public long CredIpeDef_EstPer { get { return CredIpeDef_EstPer_Uni + CredIpeDef_EstPer_Bil; } }
        /// <summary>
        /// Reads CredIpeDef_RetDiv_Uni, so changing the priority order also means changing these
        /// subtraction terms.
        /// </summary>
        public long CredIpeDef_EstPer_Uni { get { return Math.Min(InputTopeCredImpPagExt_EstPer_Uni, TotIpeUtilizar_Uni - CredIpeDef_RetDiv_Uni); } }
        public long CredIpeDef_EstPer_Bil { get { return Math.Min(InputTopeCredImpPagExt_EstPer_Bil, TotIpeUtilizar_Bil - CredIpeDef_RetDiv_Bil); } }

        public long CredIpeDef_AseMar { get { return CredIpeDef_AseMar_Uni + CredIpeDef_AseMar_Bil; } }
        public long CredIpeDef_AseMar_Uni { get { return Math.Min(InputTopeCredImpPagExt_AseMar_Uni, TotIpeUtilizar_Uni - CredIpeDef_RetDiv_Uni - CredIpeDef_EstPer_Uni); } }
        public long CredIpeDef_AseMar_Bil { get { return Math.Min(InputTopeCredImpPagExt_AseMar_Bil, TotIpeUtilizar_Bil - CredIpeDef_RetDiv_Bil - CredIpeDef_EstPer_Bil); } }

        public long CredIpeDef_SecTotal { get { return CredIpeDef_RetDiv + CredIpeDef_EstPer + CredIpeDef_AseMar; } }

        public long RenfeTotal_RetDiv { get { return RenfeTotal_RetDiv_Uni + RenfeTotal_RetDiv_Bil; } }
        /// <summary>
        /// Section income minus its expense plus its allocated credit. RetDiv and AseMar have no
        /// loss term, while EstPer subtracts its loss instead of an expense.
        /// </summary>
        public long RenfeTotal_RetDiv_Uni { get { return RtaFteExt_RetDiv_Uni - GastoRtaExt_RetDiv_Uni + CredIpeDef_RetDiv_Uni; } }
        public long RenfeTotal_RetDiv_Bil { get { return RtaFteExt_RetDiv_Bil - GastoRtaExt_RetDiv_Bil + CredIpeDef_RetDiv_Bil; } }

        public long RenfeTotal_EstPer { get { return RenfeTotal_EstPer_Uni + RenfeTotal_EstPer_Bil; } }
        public long RenfeTotal_EstPer_Uni { get { return RtaFteExt_EstPer_Uni - PerdidaFteExt_EstPer_Uni + CredIpeDef_EstPer_Uni; } }
        public long RenfeTotal_EstPer_Bil { get { return RtaFteExt_EstPer_Bil - PerdidaFteExt_EstPer_Bil + CredIpeDef_EstPer_Bil; } }

        public long RenfeTotal_AseMar { get { return RenfeTotal_AseMar_Uni + RenfeTotal_AseMar_Bil; } }
        public long RenfeTotal_AseMar_Uni { get { return RtaFteExt_AseMar_Uni - GastoRtaExt_AseMar_Uni + CredIpeDef_AseMar_Uni; } }
        public long RenfeTotal_AseMar_Bil { get { return RtaFteExt_AseMar_Bil - GastoRtaExt_AseMar_Bil + CredIpeDef_AseMar_Bil; } }

        /// <summary>
        /// Built from section totals, this equals the sum of the three RenfeTotal sections, because
        /// each loss and expense input is used in exactly one section.
        /// </summary>
        public long RenfeTotal_SecTotal { get { return RtaFteExt_SecTotal - PerdidaFteExt_SecTotal - GastoRtaExt_SecTotal + CredIpeDef_SecTotal; } }

        public long RliTotal { get; set; }

        /// <summary>
        /// Same value as RenfeTotal_RetDiv, used as the divisor in the next line.
        /// </summary>
        public long RtaCredIpeContraIf { get { return RenfeTotal_RetDiv; } }

        /// <summary>
        /// Divides RliTotal by RtaCredIpeContraIf, clamps the ratio to 0..1, rounds it to four
        /// places and scales it to a percent: 300 over 1200 gives 25.00. It is 0 whenever either
        /// value is not positive, which also keeps the divisor from being 0.
        /// </summary>
        public decimal PorcentCredIpeNoAbsPT { get { return Math.Round((RliTotal > 0 && RtaCredIpeContraIf > 0 ? Math.Max(0, Math.Min(1, Convert.ToDecimal(RliTotal) / Convert.ToDecimal(RtaCredIpeContraIf))) : 0), 4, MidpointRounding.AwayFromZero) * 100; } }

        /// <summary>
        /// Applies that percent to CredIgcIaRetDivEx_Tot and rounds: 25.00% of 400 gives 100.
        /// </summary>
        public long CredIpeNoAbsPT { get { return Convert.ToInt64(Math.Round(((PorcentCredIpeNoAbsPT / 100) * Convert.ToDecimal(CredIgcIaRetDivEx_Tot)), 0, MidpointRounding.AwayFromZero)); } }

        /// <summary>
        /// These rates are used as plain factors and are never divided by 100 here. Left at 0,
        /// PorcentSobreRenfe is 0, so TotIpeUtilizar cannot exceed 0.
        /// </summary>
        public decimal DecTopeUnilateral { get; set; }
        public decimal DecTopeBilateral { get; set; }
        public decimal DecTasaIdpc { get; set; }
    }
}
