/*
 * Immutable tax computation in which the constructor sets the three amounts and the getters derive
 * the rest on each read. With UtiAco 1000, SinDev 200 and ConDev 100, BasInc is 1300, IsfTas 390,
 * CreIdp 300 and IsfPag 90; when the credits exceed IsfTas, IsfPag is clamped to 0.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class IsfutDto
    {

        public long UtiAco { get; }     //Monto Util Acogido a Ley -15825 --> //POSTERIOR 31/12/1983
        public long SinDev { get; }     //Credito (SinSD) --> //ANTERIORDEVENC.
        public long ConDev { get; }     //Credito (ConSD) -->  // CON DEVENGO

        public long BasInc
        {
            get { return UtiAco + SinDev + ConDev; } 
        }

        public long IsfTas
        {
            // Multiplies in double and rounds with Math.Round's default to-even midpoint rule
            // before casting back to long.
            get { return (long)Math.Round(this.BasInc * 0.3); }
        }

        public long CreIdp 
        { 
            get {return SinDev + ConDev;  } 
        }

        public long IsfPag 
        { 
            get { return Math.Max(0, (this.IsfTas - this.CreIdp));} 
        }

        public IsfutDto(long utiAco, long sinDev, long conDev) 
        {
            this.UtiAco = utiAco;
            this.SinDev = sinDev;
            this.ConDev = conDev;
        }

    }
  
}
