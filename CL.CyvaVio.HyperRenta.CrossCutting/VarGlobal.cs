using System.Text;

namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    /// <summary>
    /// Process-wide state set by Program at start and when a taxpayer is selected, and read by every
    /// layer: paths, connection strings, the selected taxpayer, its regime and rates, and flags.
    /// </summary>
    public static class VarGlobal
    {
        #region Version y años

        /// <summary>
        /// Assembly version shown on the splash and menu captions.
        /// </summary>
        public static string AppVersion { get; set; }

        /// <summary>
        /// Commercial year of the register (the year whose operations are declared).
        /// </summary>
        public static int AnioComercial { get; set; } = 2022;

        /// <summary>
        /// Tax year: the commercial year plus one.
        /// </summary>
        public static int AnioTributario { get; set; } = 2023;

        /// <summary>
        /// Taxpayer working subfolder of the current year (RUTS\&lt;rut&gt;\HRRAB22).
        /// </summary>
        public static string CarpetaHrAnioAct { get; set; } = "HRRAB22";

        /// <summary>
        /// Taxpayer working subfolder of the previous year, holding its opening balances.
        /// </summary>
        public static string CarpetaHrAnioAnt { get; set; } = "HRRAB21";

        #endregion

        #region Rutas

        public static string PathAppHrRab { get; set; }
        public static string PathAppHrRabBase { get; set; }

        /// <summary>
        /// Full path of the monthly trace file that Log.Traza appends to.
        /// </summary>
        public static string PathAppLogTraza { get; set; }

        public static string PathDirTrabajoContribRaiz { get; set; }
        public static string PathDirTrabajoContribHr14 { get; set; }
        public static string PathFileHr14BdOrigen { get; set; }
        public static string PathFileHr14BdContribDestino { get; set; }
        public static string PathFileHrRabBase { get; set; }
        public static string PathFileHrRabCcBdOrigen { get; set; }
        public static string PathFileHrRabCcBdDestino { get; set; }
        public static string PathFileHrRabCcBdBase { get; set; }
        public static string PathFileMaDbTraspasoDDJJOrigen { get; set; }
        public static string PathFileMaDbTraspasoDDJJDestino { get; set; }
        public static string PathFileMaDbTraspasoF22Origen { get; set; }
        public static string PathFileMaDbTraspasoF22Destino { get; set; }

        #endregion

        #region Conexiones

        public static string Hr14BdEntitiesConection { get; set; }
        public static string Hr14BdEntitiesConectionBase { get; set; }
        public static string Hr14BdEntitiesMaster { get; set; }
        public static string HrRabCcBdEntitiesConection { get; set; }
        public static string HrRabCcBdEntitiesConectionBase { get; set; }
        public static string DbMdbHrAdmin { get; set; }
        public static string DbMdbHrFutPar { get; set; }
        public static string DbMdbSaldoInicial { get; set; }
        public static string DbMdbSaldoInicialOriginal { get; set; }
        public static string DbMdbSaldoIntermedio { get; set; }
        public static string DbDbfSaldoInicial { get; set; }
        public static string DbMaDbTraspasoDDJJ { get; set; }
        public static string DbMaDbTraspasoF22 { get; set; }

        #endregion

        #region Usuario, producto y contribuyente

        public static int UsrIdUsuario { get; set; }
        public static int IdProdExt { get; set; }
        public static int IdContribuyente { get; set; }

        /// <summary>
        /// RUT of the selected taxpayer, zero-padded to 8 digits.
        /// </summary>
        public static string RutContribuyente { get; set; }

        /// <summary>
        /// Regime text of the selected taxpayer: "14 A", "14 D3", "14 D8" or "14 G".
        /// </summary>
        public static string TipoRegimenContribuyente { get; set; }
        public static string TipoRegimenContribuyenteAnioAnterior { get; set; }

        /// <summary>
        /// First-category rate per regime, as a percentage (25 for 25%).
        /// </summary>
        public static decimal TasaReg14A { get; set; }
        public static decimal TasaReg14D3 { get; set; }
        public static decimal TasaReg14D8 { get; set; }
        public static decimal TasaReg14G { get; set; }

        #endregion

        #region Indicadores

        public static bool VersionEnterprise { get; set; }
        public static bool HrBase_Enterprise { get; set; }
        public static bool SaldosIniciales { get; set; }
        public static bool DonacionesPlus { get; set; }
        public static bool CcMensajeNegativoREE { get; set; }

        /// <summary>
        /// Text collected by the calculation engine while it runs.
        /// </summary>
        public static StringBuilder LogMotorCalculo { get; set; }

        #endregion
    }
}
