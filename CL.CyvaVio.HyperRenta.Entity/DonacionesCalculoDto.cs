/*
 * Computes donation limits, credits and final tax amounts through read-only properties that read
 * plain input properties and each other. The FinCul properties cap a credit at the tax on the base
 * left after the LGA expenses. The Fnr and Frn properties split two donation amounts into credit
 * and accepted expense against a limit, move any credit above the tax back into expense, and
 * recompute the final base and tax. Nothing is cached, so every read recomputes the upstream
 * chain, and inputs can be set in any order.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DonacionesCalculoDto
    {
        public long MontoCapitalPropTrib { get; set; }
        public decimal PorcentajeCPT { get; set; }
        public long MontoCapPropTribPorcent
        {
            get
            {
                // A percentage of 1.6 on a capital of 1,000,000 gives 16,000; a negative capital
                // yields 0 rather than a negative limit.
                long nMontoCalc = MontoCapitalPropTrib < 0 ? 0 : (long)Math.Round((PorcentajeCPT/100)* Convert.ToDecimal(MontoCapitalPropTrib), 0, MidpointRounding.AwayFromZero);

                return nMontoCalc;
            }
        }
        public decimal PorcentajeTasaIDPC { get; set; }
        public decimal ValorUTM { get; set; }
        public decimal ValorUF { get; set; }
        /// <summary>
        /// ValorUTM times 20,000, rounded half away from zero, so a ValorUTM of 60,000 gives
        /// 1,200,000,000; UTM14 and UTM1 use 14,000 and 1,000.
        /// </summary>
        public long UTM20
        {
            get
            {
                return (long)Math.Round( (decimal)ValorUTM*20000, 0, MidpointRounding.AwayFromZero);
            }
        }
        public long UTM14
        {
            get
            {
                return (long)Math.Round((decimal)ValorUTM * 14000, 0, MidpointRounding.AwayFromZero);
            }
        }
        public long UTM1
        {
            get
            {
                return (long)Math.Round((decimal)ValorUTM * 1000, 0, MidpointRounding.AwayFromZero);
            }
        }
        public int MesTermino { get; set; }
        public string MesTerminoGlosa { get; set; }
        public long MtoRliPrevia { get; set; }
        public long TotalActDonacionesLGA { get; set; }
        public long RliCalculoLGA
        {
            get
            {
                return MtoRliPrevia + TotalActDonacionesLGA;
            }
        }
        public long LGA5Porcent
        {
            get
            {
                // A negative base yields 0; otherwise it takes 5 percent, so 10,000,010 becomes
                // 500,000.5 and rounds away from zero to 500,001.
                return (long)Math.Round(RliCalculoLGA<0?0:Convert.ToDecimal(RliCalculoLGA)*(decimal).05, 0, MidpointRounding.AwayFromZero);
            }
        }
        public long GastoAceptadoLGA { get; set; }
        public long GastoAfectoLGA { get; set; }
        public long RLICalculoTopeFinesCult
        {
            get
            {
                // Base left after subtracting both LGA expense inputs; it can be negative, and
                // both the FinCul and Fnr stages start from it.
                return RliCalculoLGA - GastoAceptadoLGA-GastoAfectoLGA;
            }
        }
        public long IdpcRliTopes
        {
            get
            {
                // Unlike FinCulIdpcTasa there is no floor, so a negative base gives a negative
                // amount.
                return (long)Math.Round(Convert.ToDecimal(RLICalculoTopeFinesCult) * (PorcentajeTasaIDPC / 100), 0, MidpointRounding.AwayFromZero);
            }
        }
        public long FinCulCredIdpcCalc { get; set; }
        public long FinCulIdpcTasa
        {
            get
            {
                // Returns 0 when the base is zero or negative; a base of 1,000,000 at a rate of 27
                // gives 270,000.
                long nMontoCalc = RLICalculoTopeFinesCult > 0 ? (long)Math.Round(Convert.ToDecimal(RLICalculoTopeFinesCult) * (PorcentajeTasaIDPC / 100), 0, MidpointRounding.AwayFromZero) : 0;

                return nMontoCalc;
            }
        }
        public long FinCulExcesoCred
        {
            get
            {
                // With FinCulCredUtilizar this caps the credit at the tax: a credit of 300,000
                // against 270,000 leaves an excess of 30,000 and 270,000 to use, and a negative
                // credit yields 0 to use.
                long nMontoCalc = FinCulCredIdpcCalc > FinCulIdpcTasa ? FinCulCredIdpcCalc - FinCulIdpcTasa : 0;

                return nMontoCalc;
            }
        }
        public long FinCulCredUtilizar
        {
            get
            {
                long nMontoCalc = Math.Max(FinCulCredIdpcCalc - FinCulExcesoCred, 0);

                return nMontoCalc;
            }
        }

        public long FnrRliInicial
        {
            get
            {
                return RLICalculoTopeFinesCult;
            }
        }
        public long FnrDonObraEsp { get; set; }
        public long FnrDonGenerica { get; set; }
        public long FnrTotal
        {
            get
            {
                return FnrDonObraEsp + FnrDonGenerica;
            }
        }
        public long FnrRliAjustada
        {
            get
            {
                return FnrTotal + FnrRliInicial;
            }
        }
        public long FnrObraEsp_SobreTope
        {
            get
            {
                // The limit is the larger of FnrRliAjustada and MontoCapPropTribPorcent; each
                // donation is compared with the full limit, not with a shared remainder.
                long nMax = FnrDonObraEsp > Math.Max(FnrRliAjustada,MontoCapPropTribPorcent) ? FnrDonObraEsp - Math.Max(FnrRliAjustada, MontoCapPropTribPorcent) : 0;

                return nMax;
            }
        }
        public long FnrGeneric_SobreTope
        {
            get
            {
                long nMax = FnrDonGenerica > Math.Max(FnrRliAjustada, MontoCapPropTribPorcent) ? FnrDonGenerica - Math.Max(FnrRliAjustada, MontoCapPropTribPorcent) : 0;

                return nMax;
            }
        }
        public long FnrTotal_SobreTope
        {
            get
            {
                return FnrObraEsp_SobreTope + FnrGeneric_SobreTope;
            }
        }
        public long FnrObraEsp_CredIdpc
        {
            get
            {
                // Half the donation, rounded away from zero, but no more than the part within the
                // limit: 1,001 gives 501, while 10,000 with 8,000 over the limit gives 2,000.
                return Math.Min((long)Math.Round(Convert.ToDecimal(FnrDonObraEsp) * (decimal).5, 0, MidpointRounding.AwayFromZero), FnrDonObraEsp - FnrObraEsp_SobreTope);
            }
        }
        public long FnrGeneric_CredIdpc
        {
            get
            {
                return Math.Min((long)Math.Round(Convert.ToDecimal(FnrDonGenerica) * (decimal).5, 0, MidpointRounding.AwayFromZero), FnrDonGenerica - FnrGeneric_SobreTope);
            }
        }
        public long FnrTotal_CredIdpc
        {
            get
            {
                return FnrObraEsp_CredIdpc + FnrGeneric_CredIdpc;
            }
        }
        public long FnrObraEsp_GtoAceptado
        {
            get
            {
                // With a limit of 5,000, a donation of 1,000 and a credit of 500, this is min(500,
                // 4,000) = 500; a donation above the limit makes the second term, and so the
                // result, negative.
                return Math.Min(FnrDonObraEsp - FnrObraEsp_CredIdpc, Math.Max(FnrRliAjustada, MontoCapPropTribPorcent) - FnrDonObraEsp);
            }
        }
        public long FnrGeneric_GtoAceptado
        {
            get
            {
                return Math.Min(FnrDonGenerica - FnrGeneric_CredIdpc, Math.Max(FnrRliAjustada, MontoCapPropTribPorcent) - FnrDonGenerica);
            }
        }
        public long FnrTotal_GtoAceptado
        {
            get
            {
                return FnrObraEsp_GtoAceptado + FnrGeneric_GtoAceptado;
            }
        }
        public long FnrGastoAceptado
        {
            get
            {
                return FnrTotal_GtoAceptado;
            }
        }
        public long FnrRliAjustGtoAcep
        {
            get
            {
                return FnrRliAjustada- FnrGastoAceptado;
            }
        }
        public long FnrIdpcFinalTasa
        {
            get
            {
                long nMontoCalc = FnrRliAjustGtoAcep > 0 ? (long)Math.Round(Convert.ToDecimal(FnrRliAjustGtoAcep) * (PorcentajeTasaIDPC/100), 0, MidpointRounding.AwayFromZero) : 0;

                return nMontoCalc;
            }
        }
        public long FnrExcesoCred
        {
            get
            {
                long nMontoCalc = (FinCulCredUtilizar + FnrTotal_CredIdpc) > FnrIdpcFinalTasa ? (FinCulCredUtilizar + FnrTotal_CredIdpc) - FnrIdpcFinalTasa : 0;

                return nMontoCalc;
            }
        }
        public long FnrNuevoGtoExtra
        {
            get
            {
                // An excess of 270 at a rate of 27 gives 270 / 0.73 = 369.86, which becomes 370.
                // This overload rounds half to even, and a rate of exactly 100 makes the divisor
                // zero and throws DivideByZeroException.
                long nMontoCalc = Math.Min((long)Math.Round(Convert.ToDecimal(FnrExcesoCred)/ (decimal)(1- PorcentajeTasaIDPC/100)), FnrTotal_CredIdpc);

                return nMontoCalc;
            }
        }
        public long FrnNuevoCred
        {
            get
            {
                return FnrTotal_CredIdpc - FnrNuevoGtoExtra;
            }
        }
        public long FrnGastoDonacion
        {
            get
            {
                return FnrTotal_GtoAceptado + FnrNuevoGtoExtra;
            }
        }
        public long FrnRliFinal
        {
            get
            {
                // FrnIdpcFinal taxes this base with no floor.
                return FnrRliAjustada - FrnGastoDonacion;
            }
        }
        public long FrnIdpcFinal
        {
            get
            {
                return (long)Math.Round(Convert.ToDecimal(FrnRliFinal) * (PorcentajeTasaIDPC/100), 0, MidpointRounding.AwayFromZero);
            }
        }
        public long MontoCalcUf
        {
            get
            {
                // The product is rounded before it is multiplied by 12, so a ValorUF of 30,000.5
                // gives 2,376,040 times 12 = 28,512,480.
                return (long)Math.Round(ValorUF * (decimal)79.2, 0, MidpointRounding.AwayFromZero) * 12;
            }
        }
    }
}
