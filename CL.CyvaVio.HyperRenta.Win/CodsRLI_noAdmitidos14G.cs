/*
 * Every name here also exists in CodsRLI, but values restart at zero, so B9 is 0 here and 9 there.
 */
namespace CL.CyvaVio.HyperRenta.Win
{
    public enum CodsRLI_noAdmitidos14G
    {
	    B9,
	    D4,
	    G6,
	    I12,
	    I14,
	    K1,
	    N1,
    }
}
