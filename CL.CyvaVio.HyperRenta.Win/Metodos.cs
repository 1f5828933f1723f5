/*
 * Two members, VA = 0 and AT = 1, so the default value is VA.
 */
namespace CL.CyvaVio.HyperRenta.Win
{
    public enum Metodos
    {
        VA, AT
    }
}
