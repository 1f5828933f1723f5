/*
 * Holds a pair of date bounds stored as strings; the one-argument constructor leaves minDate null.
 */
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Win
{
    public class DgvCalColTag
    {
        public string minDate;
        public string maxDate;

        public DgvCalColTag(string maxD) { maxDate = maxD; }
        public DgvCalColTag(string minD, string maxD) { minDate = minD; maxDate = maxD; }

    }
}
