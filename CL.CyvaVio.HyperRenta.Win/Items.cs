/*
 * Five members valued by position, AC = 0 through CAP = 4.
 */
namespace CL.CyvaVio.HyperRenta.Win
{
    public enum Items
    {
        AC, DC,
        OAA, OAD, CAP
    }
}
