/*
 * Derives a floored subtotal from capital and balances, then adds credit amounts to it for an
 * accumulated total.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TermGiroADto
    {
        public int IdCompSociet { get; set; }
        public DateTime Fecha { get; set; }
        public bool RealizaTerGiro { get; set; }

        public long CapitalPropTrib { get; set; }
        public long RetExceso { get; set; }
        public long SaldoRAP { get; set; }
        public long SaldoREX { get; set; }
        public long CapAportReaj { get; set; }

        public long SubTotalRentAfec
        {
            get
            {
                // For example, capital 1000 plus excess 0, minus deductions of 1500, gives -500,
                // and the floor turns it into 0.
                return Math.Max(0,(CapitalPropTrib + RetExceso) - (SaldoRAP + SaldoREX + CapAportReaj));
            }

        }
        public long CredIdpc17SinDev { get; set; }
        public long CredIdpc17ConDev { get; set; }
        public long CredIdpc16ConDev { get; set; }
        public long CredIdpc16SinDev { get; set; }
        public long CtdContraIf16 { get; set; }

        public long CantAcumPendTrib
        {
            get
            {
                // This sum starts from the subtotal after its floor. A negative subtotal is not
                // carried over: with the example above and credits of 100, the result is 100, not
                // -400.
                return Math.Max(0, this.SubTotalRentAfec + this.CredIdpc17SinDev + this.CredIdpc17ConDev + this.CredIdpc16ConDev + this.CredIdpc16SinDev + this.CtdContraIf16);
            }
        }
    }
}
