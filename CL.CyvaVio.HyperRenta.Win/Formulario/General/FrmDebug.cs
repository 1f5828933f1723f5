using System;
using System.Globalization;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Debug mode only (Program.FlagModoDebug): shows the home, the source files and the product
    /// that Main has determined, before the splash screen.
    /// </summary>
    public partial class FrmDebug : Form
    {
        public FrmDebug()
        {
            InitializeComponent();
        }

        private void FrmDebug_Load(object sender, EventArgs e)
        {
            // Only the Enterprise flag is tested, so any other version reads as Plus. The culture
            // line shows the decimal separator that the current culture uses to parse and format
            // numbers.
            txtDatos.Lines = new[]
            {
                "Home: " + Program.Home,
                "Versión: " + VarGlobal.AppVersion + (VarGlobal.VersionEnterprise ? " Enterprise" : " Plus"),
                "PathAppHrRab: " + VarGlobal.PathAppHrRab,
                "PathAppHrRabBase: " + VarGlobal.PathAppHrRabBase,
                "PathAppLogTraza: " + VarGlobal.PathAppLogTraza,
                "PathFileHr14BdOrigen: " + VarGlobal.PathFileHr14BdOrigen,
                "PathFileHrRabCcBdOrigen: " + VarGlobal.PathFileHrRabCcBdOrigen,
                "PathFileMaDbTraspasoDDJJOrigen: " + VarGlobal.PathFileMaDbTraspasoDDJJOrigen,
                "PathFileMaDbTraspasoF22Origen: " + VarGlobal.PathFileMaDbTraspasoF22Origen,
                "IdProdExt: " + VarGlobal.IdProdExt,
                "Cultura: " + CultureInfo.CurrentCulture.Name + " (decimal '" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "')"
            };
        }
    }
}
