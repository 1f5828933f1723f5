/*
 * Holds one boolean flag, false until set elsewhere.
 */
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win
{
    public class DgvTag
    {
        public bool grillaActiva = false;
    }
}
