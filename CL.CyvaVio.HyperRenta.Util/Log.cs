using System;
using System.IO;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Util.DrareNor
{
    /// <summary>
    /// Trace log of the program run.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Appends the text as one line to the trace file named by VarGlobal.PathAppLogTraza.
        /// </summary>
        public static void Traza(string texto)
        {
            File.AppendAllText(VarGlobal.PathAppLogTraza, texto + Environment.NewLine);
        }
    }
}
