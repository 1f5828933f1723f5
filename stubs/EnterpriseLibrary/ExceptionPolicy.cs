// Stands in for Microsoft Enterprise Library Exception Handling Application Block
// (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling), which no package registry serves.
// Small working replacement: only ExceptionPolicy.HandleException(exception, policyName), the one
// member the program calls. Every policy ("DAL", "WIN", ...) logs the exception to the program's
// trace log and never throws; the callers wrap and rethrow on their own.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// Runs a named exception policy: writes the exception to the trace log file that the
    /// program's Log.Traza writes (VarGlobal.PathAppLogTraza).
    /// </summary>
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Full name of the program's global settings class whose static PathAppLogTraza names the
        /// trace log file. It is read by name at run time: the stubs are referenced by the
        /// program's assemblies and cannot reference them back.
        /// </summary>
        private const string TipoVarGlobal = "CL.CyvaVio.HyperRenta.CrossCutting.VarGlobal";

        private static readonly object Candado = new object();

        /// <summary>
        /// Logs the exception under the given policy name. Returns false: no policy asks for a
        /// rethrow, the callers throw their own wrapped exception after this call.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            string texto = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " [" + policyName + "] " + exceptionToHandle;
            string ruta = RutaLogTraza();
            if (string.IsNullOrEmpty(ruta))
            {
                Trace.WriteLine(texto);
                return false;
            }
            lock (Candado)
                File.AppendAllText(ruta, texto + Environment.NewLine);
            return false;
        }

        /// <summary>
        /// Value of VarGlobal.PathAppLogTraza in whichever loaded assembly holds VarGlobal; null
        /// when that class is not loaded or the path is not set yet.
        /// </summary>
        private static string RutaLogTraza()
        {
            foreach (Assembly ensamblado in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type tipo = ensamblado.GetType(TipoVarGlobal, false);
                if (tipo == null)
                    continue;
                const BindingFlags estatico = BindingFlags.Public | BindingFlags.Static;
                PropertyInfo propiedad = tipo.GetProperty("PathAppLogTraza", estatico);
                if (propiedad != null)
                    return propiedad.GetValue(null) as string;
                FieldInfo campo = tipo.GetField("PathAppLogTraza", estatico);
                return campo == null ? null : campo.GetValue(null) as string;
            }
            return null;
        }
    }
}
