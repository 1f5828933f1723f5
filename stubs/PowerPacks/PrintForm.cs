// Stands in for Microsoft Visual Basic Power Packs printing (Microsoft.VisualBasic.PowerPacks and
// Microsoft.VisualBasic.PowerPacks.Printing), a printing device component that no package
// registry serves. Plain stand-in: a form print that sends nothing to a printer.
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks.Printing
{
    /// <summary>Would print an image of a form; here printing does nothing.</summary>
    public class PrintForm : Component
    {
        public Form Form { get; set; }

        public void Print() { }
    }
}
