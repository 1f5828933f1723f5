/*
 * Holds balances for one IdCompSociet at a date and derives three subtotals, each floored at zero
 * and recomputed on every read. SubTotal and SubTotalRentAfec combine capital with other balances,
 * and CantAcumPendTrib adds SubTotalRentAfec to ten credit amounts. RealizaTerGiro is not read by
 * any of them.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TermGiroBDto
    {
        public int IdCompSociet { get; set; }
        public DateTime Fecha { get; set; }
        public bool RealizaTerGiro { get; set; }
        public long CapitalPropTrib { get; set; }
        public long CapitalPropTribNegativo { get; set; }
        public long SaldoREXNegativo { get; set; }
        public long SubTotal
        {
            get
            {
                // Capital 100, negative capital 150 and negative REX 20 give -30, which is
                // returned as 0.
                long nMax = Math.Max(0, CapitalPropTrib - CapitalPropTribNegativo + SaldoREXNegativo);

                return nMax;
            }
        }
        public long RetExceso { get; set; }
        public long SaldoREX { get; set; }
        public long CapAportReaj { get; set; }
        public long SubTotalRentAfec
        {
            get
            {
                // Capital 500, RetExceso 50, SaldoREX 200 and CapAportReaj 100 give 250; a
                // negative result returns 0.
                long nMax = Math.Max(0, CapitalPropTrib + RetExceso - SaldoREX - CapAportReaj);

                return nMax;
            }
        }
        public long CredIdpc17SinResSinDev { get; set; }
        public long CredIdpc17SinResConDev { get; set; }
        public long CredIdpc2020SinResSinDev { get; set; }
        public long CredIdpc2020SinResConDev { get; set; }
        public long CredIdpc17ConResSinDev { get; set; }
        public long CredIdpc17ConResConDev { get; set; }
        public long CtdContraIf17 { get; set; }
        public long CredIdpc16ConDev { get; set; }
        public long CredIdpc16SinDev { get; set; }
        public long CtdContraIf16 { get; set; }
        public long CantAcumPendTrib
        {
            get
            {
                // Only the total is floored, so a negative credit can offset the others as long as
                // the sum stays at or above zero.
                long nMax = Math.Max(0, SubTotalRentAfec + CredIdpc17SinResSinDev + CredIdpc17SinResConDev + CredIdpc17ConResSinDev
                                        + CredIdpc17ConResConDev + CredIdpc2020SinResSinDev + CredIdpc2020SinResConDev + CtdContraIf17
                                        + CredIdpc16ConDev + CredIdpc16SinDev + CtdContraIf16);

                return nMax;
            }
        }
    }
}
