namespace CL.CyvaVio.HyperRenta.Win.Properties
{
    using System.Diagnostics;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Globalization;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Drawing;


    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceMan == null)
                {
                    ResourceManager resourceManager = new ResourceManager("CL.CyvaVio.HyperRenta.Win.Properties.Resources", typeof(Resources).Assembly);
                    CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceMan = resourceManager;
                }
                return CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture;
            }
            set
            {
                CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture = value;
            }
        }

        internal static Bitmap about
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("about", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BarHr
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BarHr", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnFUR
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnFUR", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnFURoff
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnFURoff", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnFUT
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnFUT", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnFUToff
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnFUToff", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnRLI
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnRLI", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap BtnRLIoff
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("BtnRLIoff", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap ErrorIcon
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("ErrorIcon", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap Presenta
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("Presenta", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }

        internal static Bitmap zoom
        {
            get
            {
                object cls = CL.CyvaVio.HyperRenta.Win.Properties.Resources.ResourceManager.GetObject("zoom", CL.CyvaVio.HyperRenta.Win.Properties.Resources.resourceCulture);
                return (Bitmap)cls;
            }
        }
    }
}
