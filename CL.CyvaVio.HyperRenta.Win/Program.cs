using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Entity;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

using System.Configuration;
using System.Data.SqlServerCe;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win.HomeVersion;
using System.Xml;

namespace CL.CyvaVio.HyperRenta.Win
{
    internal static class Program
    {   //Variables
        public static bool FlagModoDebug = false;
        public static bool VersionEnterprise = true;

        public static bool CrackActivaLicencia = false;

        public static int CodProdExt = 5;
        public static string Producto = "FUT"; //"FUT"
        public static string ProductoEnterprise = "F33"; //"F33"

        public static FrmMenu FormMenu;

        public static string ArchivoIni = "vblnprd.ini";
        public static string ArchivoIniPath32 = @"C:\Windows\System32\";
        public static string ArchivoIniPath64 = @"C:\Windows\SysWOW64\";

        public static string NameForm = "HR - Régimen A y D";

        public static string ContextoSocAcc = string.Empty;

        public static string Home = string.Empty;
        public static bool HomeEstado = false;
        public static string Key1 = "Key1";

        private static string ConfiguracionRegional = "CONFIG.INI";
        private static string ConfiguracionRegionalPath = @"\CONFIG\";
        private static string ConfiguracionRegionalConfig = "ESP";
        private static string ConfiguracionRegionalKey = "CFG";
        private static String ConfiguracionEsCl = "es-CL";
        private static String ConfiguracionENG = "ENG";

        public static CultureInfo _cultureInfo;

        public static vblnprdHR.HRSession HrSession;

        public static string GlosaFull = string.Empty;

        public static int IdProdExt;
        public static bool Licencia;

        public static int IdSocioAccionistaFur;

        public static UsuarioDto UsrConectado;

        public static ContribuyenteDto Contribuyente;

        public static bool MensajeNegativoREE = false;

        private static string Ent_Servidor = string.Empty;
        private static string Ent_Usuario = string.Empty;
        private static string Ent_Password = string.Empty;

        /// <summary>
        /// Another instance counts only if it has the same process name, runs in the same Windows
        /// session and has the same owner. The same program run by another user or in another
        /// session does not block startup.
        /// </summary>
        private static bool ApplicationIsAlreadyRunning()
        {
            bool result = false;

            int sessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId;
            string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(processName);

            /* now start looping thru the processes that were returned. */

            string ownwer = null;
            int id = System.Diagnostics.Process.GetCurrentProcess().Id;
            foreach (System.Diagnostics.Process singleProcess in myProcesses)
            {
                // Skips this process itself, which is always among the processes with its own
                // name.
                if (singleProcess.Id == id)
                    continue;
                // The owner (WMI) is asked only when another process has the same name.
                if (ownwer == null)
                    ownwer = GetProcessOwner(id);
                string owner = GetProcessOwner(singleProcess.Id);
                if (singleProcess.SessionId == sessionId && owner.Equals(ownwer))
                    return true;
            }
            return result;
        }


        public static string GetProcessOwner(int processId)
        {
            string query = "Select * From Win32_Process Where ProcessID = " + processId.ToString();
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
            System.Management.ManagementObjectCollection managementObjectCollection = searcher.Get();
            foreach (System.Management.ManagementObject managementObject in managementObjectCollection)
            {
                String[] owner = new String[] { string.Empty, string.Empty };
                if (Convert.ToInt32(managementObject.InvokeMethod("GetOwner", owner)) == 0)
                {
                    return owner[1] + "\\" + owner[0];
                }
            }
            return "NO OWNER";
        }

        [STAThread]
        private static void Main()
        {
            // The handler is attached before anything else runs, so errors thrown on the UI thread
            // during startup forms also reach it.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();

            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            VarGlobal.AppVersion = string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);

            // The duplicate check runs before licensing and database setup, so a second instance
            // exits without touching the databases.
            bool alreadyRunning = ApplicationIsAlreadyRunning();

            if (alreadyRunning)
            {
                MessageBox.Show(ResourceSelnoRix.ErrorProgramaEjecutado, NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                System.Environment.Exit(1);
            }


            try
            {
                VarGlobal.HrBase_Enterprise = false;
                VarGlobal.VersionEnterprise = VersionEnterprise;
                VarGlobal.CcMensajeNegativoREE = MensajeNegativoREE;

                // Order matters here. DeterminaHomeHr sets Home and PathAppHrRab. The log path and
                // all later file paths are built from those two values.
                DeterminaHomeHr();

                SetTraceLogPath();

                // Exactly one of the two licence checks runs. Each sets Licencia, which is tested
                // right after.
                if (VersionEnterprise)
                    ValidaLicenciaEnterprise();

                //VALIDAR LICENCIAMIENTO
                if (!VersionEnterprise)
                {
                    ValidaLicenciaPlus();
                }


                if (!Licencia)
                {
                    MessageBox.Show(ResourceSelnoRix.ErrorNoLicencia, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(1);
                }

                // Needs Home and PathAppHrRab from DeterminaHomeHr and stops the program if a
                // source database file is missing.
                DeterminaVarCrossCutting();



                //VALIDAR EXISTENCIA DE USUARIO
                int totalUsuarios = MaUsuarioBll.ObtenerTotalUsuarios();
                if (totalUsuarios == 0)
                    MessageBox.Show(ResourceSelnoRix.MsgNoUsuariosTotal, NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                //Obtener Codigo de Producto HR 14
                IdProdExt = MaProductoBll.ObtenerIdProducto(CodProdExt, 2023);
                VarGlobal.IdProdExt = IdProdExt;
                if (IdProdExt == 0)
                {
                    MessageBox.Show(ResourceSelnoRix.MsgNoProducto, NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }
                Entity.Contexto.VarContexto.ListTipoContrib = MaContribuyenteBll.ObtenerTipoContribuyente();

                DeterminaConfiguracionRegional();

                // The "ENG" setting keeps the es-CL culture but swaps the separators to "." for
                // decimals and "," for thousands. Any other value uses "," for decimals and "."
                // for thousands. The key filters read these separators from the current culture.
                if (ConfiguracionRegionalConfig == ConfiguracionENG)
                {
                    _cultureInfo = new CultureInfo(ConfiguracionEsCl);
                    _cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
                    _cultureInfo.NumberFormat.NumberGroupSeparator = ",";
                    Thread.CurrentThread.CurrentCulture = _cultureInfo;
                    Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
                }
                else
                {
                    _cultureInfo = new CultureInfo("es-CL");
                    _cultureInfo.NumberFormat.NumberDecimalSeparator = ",";
                    _cultureInfo.NumberFormat.NumberGroupSeparator = ".";
                    Thread.CurrentThread.CurrentCulture = _cultureInfo;
                    Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
                }

                if (FlagModoDebug)
                {
                    var debugForm = new Formulario.General.FrmDebug();
                    debugForm.ShowDialog();
                }


                //PRESENTA
                var presentaForm = new FrmPresenta();
                presentaForm.ShowDialog();

                // Must run before EntornoTrabajoBdTransversal, which reads HrBase_Enterprise and
                // PathFileHrRabCcBdBase set here to decide where people are loaded from.
                ConfiguracionEntornoBaseTransversal();

                EntornoTrabajoBdTransversal();

                //{ACTUALIZA BDs y ARCHIVOS TRANSVERSALES}
                HomeIni.ExecuteActualizacionesTransversal();

                // The splash form stays open while the shared databases are prepared and is closed
                // only afterwards.
                presentaForm.Close();

                //LOGIN
                var loginform = new FrmLogin();
                var loginResult = loginform.ShowDialog();

                if (loginResult == DialogResult.OK)
                {
                    loginform.Close();

                    var contribSelectForm = new Formulario.General.FrmContribuyenteSelect();

                    var contribSelectResult = contribSelectForm.ShowDialog();
                    if (contribSelectResult == DialogResult.OK)
                    {
                        FormMenu = new FrmMenu();

                        // The loading indicator is shown before the taxpayer environment is built.
                        // Error paths inside that setup cancel it through FormMenu.FormCargando,
                        // so FormMenu must exist first.
                        FormMenu.ShowCargando();

                        // EntornoTrabajoContribuyente reads Contribuyente, so it has to be
                        // assigned first.
                        Contribuyente = contribSelectForm.ContribSelected;

                        EntornoTrabajoContribuyente();



                        contribSelectForm.Close();

                        FormMenu.FormCargando.CancelCargando();

                        Application.Run(FormMenu);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError("No Controlado - " + ex.Message, false);
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            //Errores controlados
            string typeException = e.Exception.GetType().Name;

            // Types are compared by simple name. Any exception class named SelnoRixException is
            // cast here, and only the "WIN" and "DAL" error types show a message.
            if (typeException.Equals(typeof(SelnoRixException).Name))
            {
                SelnoRixException ex = (SelnoRixException)e.Exception;

                
                string errorType = ex.ErrorType;

                if (errorType.Equals("WIN"))
                {
                    ShowError("Formulario - " + ex.Message, false);
                }
                if (errorType.Equals("DAL"))
                {
                    string InnerException = string.Empty;
                    // For "DAL" errors the message of the second inner exception is shown, which
                    // is empty when that depth does not exist.
                    if (ex.InnerException != null)
                        if (ex.InnerException.InnerException != null)
                            InnerException = ex.InnerException.InnerException.Message;

                    ShowError("Base de Datos - " + InnerException + " | " + ex.Message, false);
                }
            }
            else
            {
                ExceptionPolicy.HandleException(e.Exception, "WIN");
                ShowError("No Controlado - " + e.Exception.Message, false);
            }
        }

        //Mensaje de Error
        private static void ShowError(string msg, bool forceExit)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (forceExit)
                Environment.Exit(1);
        }



        #region Licenciamientos
        /// <summary>
        /// Sets Licencia. On any exception it logs the error and exits the program.
        /// </summary>
        private static void ValidaLicenciaPlus()
        {

            if (CrackActivaLicencia)
            {
                Licencia = true;
                return;
            }

            try
            {
                Licencia = false;
                string p_cc = string.Empty;

                HrSession = new vblnprdHR.HRSession();
                HrSession.Anno = 2023.ToString();
                string producto = Producto;
                object cc = p_cc;
                // TomarCC receives the product code by reference and returns true when the licence
                // is accepted.
                if (HrSession.TomarCC(ref producto, ref cc))
                    Licencia = true;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(ResourceSelnoRix.ErrorValidarLicencia, true);
            }
        }

        /// <summary>
        /// Same as ValidaLicenciaPlus but with the ProductoEnterprise code.
        /// </summary>
        private static void ValidaLicenciaEnterprise()
        {

            if (CrackActivaLicencia)
            {
                Licencia = true;
                return;
            }

            try
            {
                Licencia = false;
                string p_cc = string.Empty;

                HrSession = new vblnprdHR.HRSession();
                HrSession.Anno = 2023.ToString();
                string producto = ProductoEnterprise;
                object cc = p_cc;
                if (HrSession.TomarCC(ref producto, ref cc))
                    Licencia = true;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(ResourceSelnoRix.ErrorValidarLicencia, true);
            }
        }

        #endregion



        #region Determinar
        //HOME DEL PRODUCTO
        private static void DeterminaHomeHr()
        {
            try
            {
                // When the SysWOW64 folder exists (64-bit Windows), the ini file is read only from
                // there; System32 is used otherwise.
                if (Directory.Exists(ArchivoIniPath64))
                {
                    if (File.Exists(ArchivoIniPath64 + ArchivoIni))
                        SeteaHome(ArchivoIniPath64 + ArchivoIni);
                    else
                        ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, ArchivoIniPath64 + ArchivoIni), true);
                }
                else
                {
                    if (File.Exists(ArchivoIniPath32 + ArchivoIni))
                        SeteaHome(ArchivoIniPath32 + ArchivoIni);
                    else
                        ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, ArchivoIniPath32 + ArchivoIni), true);
                }

                // PathAppHrRab points to the current-year folder and PathAppHrRabBase to the
                // previous-year one, for example Home\BIN\HRRAB22\ and Home\BIN\HRRAB21\.
                VarGlobal.PathAppHrRab = Home + "\\BIN\\HRRAB" + 22.ToString() + "\\";
                VarGlobal.PathAppHrRabBase = Home + "\\BIN\\HRRAB" + 21.ToString() + "\\";

                // One trace file per month, for example LOG\202305.txt.
                string strAnioOp = DateTime.Now.ToString("yyyyMM");
                VarGlobal.PathAppLogTraza = VarGlobal.PathAppHrRab + @"LOG\";
                if (!Directory.Exists(VarGlobal.PathAppLogTraza))
                    Directory.CreateDirectory(VarGlobal.PathAppLogTraza);

                VarGlobal.PathAppLogTraza = VarGlobal.PathAppLogTraza + strAnioOp + ".txt";

                VarGlobal.PathDirTrabajoContribRaiz = string.Format(@"{0}\RUTS\", Home);

                Log.Traza(string.Empty);
                Log.Traza(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " --------------------------------------------------------------------------");

                VarGlobal.Hr14BdEntitiesMaster = null;

                if (VarGlobal.VersionEnterprise)
                {
                    string PathFileEnterpriseXml = VarGlobal.PathAppHrRab + "Enterprise.xml";

                    GlosaFull = " Enterprise";

                    // For Enterprise the XML file is required and its absence exits. For Plus it
                    // is optional and only enables the server connection used to detect a previous
                    // Enterprise base.
                    if (!File.Exists(PathFileEnterpriseXml))
                        ShowError(string.Format(ResourceSelnoRix.ErrorDirectorioNoExiste, PathFileEnterpriseXml), true);

                    string EnterpriseXml = File.ReadAllText(PathFileEnterpriseXml);
                    XmlDocument doc = new XmlDocument();
                    // No external resources are resolved while loading the XML.
                    doc.XmlResolver = null;
                    doc.LoadXml(EnterpriseXml);
                   

                    // The file must have a configuration root with Servidor, Usuario and Password
                    // children. A missing node throws and ends in the generic error branch.
                    XmlNode xNode = doc.DocumentElement.SelectSingleNode("/configuration");
                    Ent_Servidor = xNode.SelectSingleNode("Servidor").InnerText;
                    Ent_Usuario = xNode.SelectSingleNode("Usuario").InnerText;
                    Ent_Password = xNode.SelectSingleNode("Password").InnerText;

                    VarGlobal.Hr14BdEntitiesMaster = string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                        Ent_Servidor, "Master", Ent_Usuario, Ent_Password);
                }

                if (!VarGlobal.VersionEnterprise)
                {
                    GlosaFull = " Plus";
                   
                    string PathFileEnterpriseXml = VarGlobal.PathAppHrRabBase + "Enterprise.xml";
                    if (File.Exists(PathFileEnterpriseXml))
                    {

                        string EnterpriseXml = File.ReadAllText(PathFileEnterpriseXml);
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(EnterpriseXml);


                        XmlNode xNode = doc.DocumentElement.SelectSingleNode("/configuration");
                        Ent_Servidor = xNode.SelectSingleNode("Servidor").InnerText;
                        Ent_Usuario = xNode.SelectSingleNode("Usuario").InnerText;
                        Ent_Password = xNode.SelectSingleNode("Password").InnerText;

                        VarGlobal.Hr14BdEntitiesMaster = string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                            Ent_Servidor, "Master", Ent_Usuario, Ent_Password);
                        Log.Traza("Existe archivo: " + PathFileEnterpriseXml);
                    }
                    else
                    {
                        Log.Traza("No existe archivo: " + PathFileEnterpriseXml);
                    }
                }



            }
            catch (UnauthorizedAccessException ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(ResourceSelnoRix.ExceptionUnauthorizedAccess, true);
                return;
            }
            catch (PathTooLongException ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(ResourceSelnoRix.ExceptionPathTooLong, true);
            }
            catch (IOException ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(String.Format(ResourceSelnoRix.ErrorLecturaArchivo, ArchivoIni), true);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                ShowError(ResourceSelnoRix.ErrorDeterminarHome, true);
            }

        }

        /// <summary>
        /// Reads lines starting with Key1 in the form "key=value". Only lines that split into
        /// exactly two parts are used, and the last matching line wins. When no line matches, Home
        /// stays empty.
        /// </summary>
        private static void SeteaHome(string archivo)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(archivo);
                string str;
                while ((str = sr.ReadLine()) != null)
                    if (str.StartsWith(Key1))
                    {
                        string[] lines = str.Split('=');
                        if (lines.Length == 2)
                        {
                            Home = lines[1];
                            HomeEstado = true;
                        }
                    }
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        //ARCHIVOS DEL PRODUCTO
        private static void DeterminaVarCrossCutting()
        {
            VarGlobal.DbMdbHrAdmin = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\PAR\BD_HR_ADMIN.mdb;Jet OLEDB:Database Password=<DB_PASSWORD>;", Home);

            if (!Directory.Exists(VarGlobal.PathAppHrRab))
                ShowError(String.Format(ResourceSelnoRix.ErrorDirectorioNoExiste, VarGlobal.PathAppHrRab), true);


            //HR14BD BASE TRASVERSAL              
            if (FlagModoDebug)
            {
                if (VersionEnterprise)
                    VarGlobal.PathFileHr14BdOrigen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\HrRabBd_VE.sql";
                else
                    VarGlobal.PathFileHr14BdOrigen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\Hr14Bd.sdf";
            }
            else
            {
                if (VersionEnterprise)
                    VarGlobal.PathFileHr14BdOrigen = VarGlobal.PathAppHrRab + "HrRabBd_VE.sql";
                else
                    VarGlobal.PathFileHr14BdOrigen = VarGlobal.PathAppHrRab + "Hr14Bd.sdf";
            }

            if (!File.Exists(VarGlobal.PathFileHr14BdOrigen))
                ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, VarGlobal.PathFileHr14BdOrigen), true);



            //TRASPASO DDJJ BASE DATOS
            if (FlagModoDebug)
                VarGlobal.PathFileMaDbTraspasoDDJJOrigen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\TRASPASODDJJ_BASE.mdb";
            else
                VarGlobal.PathFileMaDbTraspasoDDJJOrigen = VarGlobal.PathAppHrRab + "TRASPASODDJJ_BASE.mdb";
            if (!File.Exists(VarGlobal.PathFileMaDbTraspasoDDJJOrigen))
                ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, VarGlobal.PathFileMaDbTraspasoDDJJOrigen), true);



            //TRASPASOF22 BASE DE DATOS
            if (FlagModoDebug)
                VarGlobal.PathFileMaDbTraspasoF22Origen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\TRASPASOF22_BASE.mdb";
            else
                VarGlobal.PathFileMaDbTraspasoF22Origen = VarGlobal.PathAppHrRab + "TRASPASOF22_BASE.mdb";
            if (!File.Exists(VarGlobal.PathFileMaDbTraspasoF22Origen))
                ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, VarGlobal.PathFileMaDbTraspasoF22Origen), true);

            //HRRABCCBD -- BD DE CASA CENTRAL
            if (FlagModoDebug)
            {
                if (VersionEnterprise)
                    VarGlobal.PathFileHrRabCcBdOrigen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\HrRabCcBd_VE.sql";
                else
                    VarGlobal.PathFileHrRabCcBdOrigen = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.Data\\BaseDatos\\HrRabCcBd_Base.sdf";
            }
            else
            {
                if (VersionEnterprise)
                    VarGlobal.PathFileHrRabCcBdOrigen = VarGlobal.PathAppHrRab + "HrRabCcBd_VE.sql";
                else
                    VarGlobal.PathFileHrRabCcBdOrigen = VarGlobal.PathAppHrRab + "HrRabCcBd_Base.sdf";
            }
            if (!File.Exists(VarGlobal.PathFileHrRabCcBdOrigen))
                ShowError(String.Format(ResourceSelnoRix.ErrorArchivoNoExiste, VarGlobal.PathFileHrRabCcBdOrigen), true);
        }

        //CONFIGURACION REGIONAL
        private static void DeterminaConfiguracionRegional()
        {
            if (Directory.Exists(Home + ConfiguracionRegionalPath))
            {
                if (File.Exists(Home + ConfiguracionRegionalPath + ConfiguracionRegional))
                    SeteaConfiguracionRegional(Home + ConfiguracionRegionalPath + ConfiguracionRegional);
            }

        }

        /// <summary>
        /// Same "key=value" reading as SeteaHome. The last CFG line wins, and the value is compared
        /// exactly, so spaces around it do not match "ENG".
        /// </summary>
        private static void SeteaConfiguracionRegional(string archivo)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(archivo);
                string str;
                while ((str = sr.ReadLine()) != null)
                    if (str.StartsWith(ConfiguracionRegionalKey))
                    {
                        string[] lines = str.Split('=');
                        if (lines.Length == 2)
                        {
                            ConfiguracionRegionalConfig = lines[1];
                        }
                    }
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        //TRABAJO CONTRIBUYENTE
        public static void EntornoTrabajoContribuyente()
        {

            VarGlobal.SaldosIniciales = false;

            VarGlobal.IdContribuyente = Contribuyente.Id;

            // The RUT is zero-padded to 8 digits for folder and database names, for example
            // 1234567 becomes "01234567".
            VarGlobal.RutContribuyente = Contribuyente.Rut.ToString().PadLeft(8, '0');
            VarGlobal.TipoRegimenContribuyente = Contribuyente.TipoRegimen;


            Log.Traza("ID CONTRIBUYENTE HRRAB " + VarGlobal.IdContribuyente.ToString());

            ContextoSocAcc = FuncionesFormulario.ContextoAccionistaSocio(Contribuyente.TipoContrib.IdTipoContrib);

            string PathDirTrabajoContrib = string.Format(@"{0}\RUTS\{1}\", Home, Contribuyente.Rut.ToString().PadLeft(8, '0'));
            if (!Directory.Exists(PathDirTrabajoContrib))
                Directory.CreateDirectory(PathDirTrabajoContrib);


            // When a previous-year base was found, opening balances come from it. That is the
            // server database HrRabBd_<RUT>_21 in the Enterprise case, or the previous-year .sdf
            // in the taxpayer folder otherwise.
            if (VarGlobal.HrBase_Enterprise)
            {
                string Hr14BdEntitiesConectionBase = "HrRabBd_" + VarGlobal.RutContribuyente + "_" + 21.ToString();

                VarGlobal.Hr14BdEntitiesConectionBase =
                    string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                     Ent_Servidor, Hr14BdEntitiesConectionBase, Ent_Usuario, Ent_Password);

                string NroBd = Hr14BdEntitiesConectionBase;
                if (CargaInicialBaseBll.ExisteBaseDatosSql(Hr14BdEntitiesConectionBase))
                    VarGlobal.SaldosIniciales = true;
            }

            if (!VarGlobal.HrBase_Enterprise)
            {
                VarGlobal.PathFileHrRabBase = PathDirTrabajoContrib + VarGlobal.CarpetaHrAnioAnt + @"\Hr14Bd.sdf";
                if (File.Exists(VarGlobal.PathFileHrRabBase))
                {
                    VarGlobal.SaldosIniciales = true;
                    VarGlobal.Hr14BdEntitiesConectionBase = string.Format(Constantes.DS_BdHrRabCompactAnioAnt, VarGlobal.PathFileHrRabBase);
                }
            }


            if (VarGlobal.SaldosIniciales)
            {
                Log.Traza("Detecta SALDOS INICIALES");
                Log.Traza("ID CONTRIBUYENTE BASE: " + CargaInicialBaseBll.ObtieneIdContribuyente());
                VarGlobal.TipoRegimenContribuyenteAnioAnterior = CargaInicialBaseBll.ObtieneTipoRegimenAnioAnterior();
            }

            string PathDirTrabajoContribHr14 = PathDirTrabajoContrib + VarGlobal.CarpetaHrAnioAct;

            if (!Directory.Exists(PathDirTrabajoContribHr14))
                Directory.CreateDirectory(PathDirTrabajoContribHr14);

            VarGlobal.PathDirTrabajoContribHr14 = PathDirTrabajoContribHr14;

            VarGlobal.PathFileMaDbTraspasoDDJJDestino = PathDirTrabajoContribHr14 + @"\TRASPASODDJJ.mdb";
            VarGlobal.PathFileMaDbTraspasoF22Destino = PathDirTrabajoContribHr14 + @"\TRASPASOF22.mdb";
            VarGlobal.DbMaDbTraspasoDDJJ = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=;", VarGlobal.PathFileMaDbTraspasoDDJJDestino);
            VarGlobal.DbMaDbTraspasoF22 = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=;", VarGlobal.PathFileMaDbTraspasoF22Destino);
            VarGlobal.PathFileHr14BdContribDestino = PathDirTrabajoContribHr14 + @"\Hr14Bd.sdf";


            // Esta funcion ahora adicionalmente tambien consulta la base de casa central, para apuntar a esa BD y no a la administrativa.
            ConexionesLegacyBll.ActualizaConexiones();
            
            if (!VersionEnterprise)
            {
                VarGlobal.Hr14BdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHr14BdContribDestino);

                // A missing taxpayer file is created from the source and loaded. An existing file
                // is rebuilt when it has no record for this taxpayer or when its regime or
                // contributor type differs from the selection.
                if (!File.Exists(VarGlobal.PathFileHr14BdContribDestino))
                {
                    File.Copy(VarGlobal.PathFileHr14BdOrigen, VarGlobal.PathFileHr14BdContribDestino, true);
                    CargaInicialBdContribuyente();
                }
                else
                {
                    ContribuyenteDto contribuyenteDto = ContribuyenteBll.ObtenerContribuyente(Contribuyente.Id, false);

                    if (contribuyenteDto == null)
                    {
                        string strAnio = DateTime.Now.ToString("yyyyMMddHHmmss");

                        // With a licence the old file is kept renamed with a timestamp, for
                        // example Hr14Bd_20230415103000.sdf. Otherwise it is deleted.
                        if (!Licencia)
                            File.Delete(VarGlobal.PathFileHr14BdContribDestino);
                        else
                            File.Move(VarGlobal.PathFileHr14BdContribDestino, PathDirTrabajoContribHr14 + @"\Hr14Bd_" + strAnio + ".sdf");


                        File.Copy(VarGlobal.PathFileHr14BdOrigen, VarGlobal.PathFileHr14BdContribDestino, true);
                        CargaInicialBdContribuyente();
                    }
                    else if (!contribuyenteDto.TipoRegimen.Equals(VarGlobal.TipoRegimenContribuyente) || (contribuyenteDto.IdTipoContrib_Aux != Contribuyente.IdTipoContrib_Aux))
                    {
                        string strAnio = DateTime.Now.ToString("yyyyMMddHHmmss");

                        if (!Licencia)
                            File.Delete(VarGlobal.PathFileHr14BdContribDestino);
                        else
                            File.Move(VarGlobal.PathFileHr14BdContribDestino, PathDirTrabajoContribHr14 + @"\Hr14Bd_" + strAnio + ".sdf");

                        File.Copy(VarGlobal.PathFileHr14BdOrigen, VarGlobal.PathFileHr14BdContribDestino, true);
                        CargaInicialBdContribuyente();
                    }
                }

                // Reparación de Base de Datos VP
                try
                {
                    // The repair runs on every start. A SqlCeException is only written to the
                    // console and startup continues.
                    using (SqlCeEngine se = new SqlCeEngine(VarGlobal.Hr14BdEntitiesConection))
                    {
                        se.Repair(null, RepairOption.DeleteCorruptedRows);
                    }
                }
                catch (SqlCeException ex)
                {
                    Console.WriteLine(ex.Message);
                }


            }


            if (VersionEnterprise)
            {
                string Hr14BdEntitiesConectionBase = "HrRabBd_" + VarGlobal.RutContribuyente + "_" + 22.ToString();

                VarGlobal.Hr14BdEntitiesConection =
                    string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                     Ent_Servidor, Hr14BdEntitiesConectionBase, Ent_Usuario, Ent_Password);
               
                VarGlobal.PathFileHr14BdContribDestino = string.Empty;

                bool ExisteBd = CheckActualizacionesBdBll.ExisteBaseDatosSql(Hr14BdEntitiesConectionBase);

                // When the server database does not exist it is created, filled from the script
                // file and loaded. An existing one that disagrees with the selection stops the
                // program instead of being rebuilt.
                if (!ExisteBd)
                {
                    //PASO-1
                    CheckActualizacionesBdBll.CreateBaseDatosSql(Hr14BdEntitiesConectionBase);

                    string BdScriptSource = File.ReadAllText(VarGlobal.PathFileHr14BdOrigen);
                    CheckActualizacionesBdBll.CargaScriptBaseDatosSql(BdScriptSource, VarGlobal.Hr14BdEntitiesConection);

                    //PASO-3
                    CargaInicialBdContribuyente();
                }
                else
                {
                    ContribuyenteDto contribuyenteDto = ContribuyenteBll.ObtenerContribuyente(Contribuyente.Id, false);
 
                    if(contribuyenteDto == null)
                    {
                        ShowError("Inconsistencia – Contribuyente ID entre HR-Administrador y HR-RAB", true);
                    }
                    else if (!contribuyenteDto.TipoRegimen.Equals(VarGlobal.TipoRegimenContribuyente) || (contribuyenteDto.IdTipoContrib_Aux != Contribuyente.IdTipoContrib_Aux))
                    {
                        ShowError(ResourceSelnoRix.MsgInconsistenciaHr, true);

                    }
                }
             

            }


            //Indicadores base
            HomeIni.ExecuteActualizacionesContribuyente();


            //Factor de Donaciones Puras
            List<TasaDto> listTasas = VariableContextoBll.ObtieneTasa();

            // Each rate is stored as a fraction and kept as a percentage, for example 0.25 becomes
            // 25. Exactly one row must match per regime, or SingleOrDefault throws or returns
            // null.
            VarGlobal.TasaReg14A = listTasas.Where(p => p.TipoRegimen == 1
                                            && p.Tipo == 1
                                            && p.AnnioComercial == 2022
                ).SingleOrDefault().Tasa.Value * 100;

            VarGlobal.TasaReg14D3 = listTasas.Where(p => p.TipoRegimen == 2
                                            && p.Tipo == 1
                                            && p.AnnioComercial == 2022
                ).SingleOrDefault().Tasa.Value * 100;

            VarGlobal.TasaReg14D8 = listTasas.Where(p => p.TipoRegimen == 3
                                            && p.Tipo == 1
                                            && p.AnnioComercial == 2022
                ).SingleOrDefault().Tasa.Value * 100;

            VarGlobal.TasaReg14G = listTasas.Where(p => p.TipoRegimen == 7
                                                        && p.Tipo == 1
                                                        && p.AnnioComercial == 2022
                ).SingleOrDefault().Tasa.Value * 100;


            // A null Flag is read as false.
            VarContextoDto varDto = VariableContextoBll.ObtenerVariableContexto(3, false);
            VarGlobal.DonacionesPlus = varDto.Flag ?? default(bool);


            if (VersionEnterprise)
            {
                // Context variable 12 is set by CargaInicialBdContribuyente when the initial load
                // fails. While it stays true, the taxpayer cannot be opened.
                VarContextoDto varDtoFlagError =
                    VariableContextoBll.ObtenerVariableContexto(12, false);

                if (varDtoFlagError != null)
                {
                    if (varDtoFlagError.Flag.Value)
                    {
                        if (FormMenu.FormCargando != null)
                            FormMenu.FormCargando.CancelCargando();
                        ShowError("BD creado con errores, favor eliminar contribuyente de SQLServer.", true);
                    }
                }
            }
        
        }

        //TRABAJO BASE DE DATOS TRANSVERSALES
        private static void ConfiguracionEntornoBaseTransversal()
        {
            // HrRabCcBd_21 is the previous-year shared database on the server. Finding it sets
            // HrBase_Enterprise, which later switches the opening-balance and people sources to
            // the server.
            string Hr14BdEntitiesConectionBase = "HrRabCcBd_" + 21.ToString();

            if (VersionEnterprise)
            {
                bool ExisteBd = CheckActualizacionesBdBll.ExisteBaseDatosSql(Hr14BdEntitiesConectionBase);
                if (ExisteBd)
                    VarGlobal.HrBase_Enterprise = true;
            }

            if (!VersionEnterprise)
            {
                if (VarGlobal.Hr14BdEntitiesMaster != null)
                {
                    try
                    {
                        // A connection failure is only logged, and HrBase_Enterprise stays false.
                        VarGlobal.HrBase_Enterprise = CargaInicialBaseBll.ExisteBaseDatosSql(Hr14BdEntitiesConectionBase);
                    }
                    catch (Exception)
                    {
                        Log.Traza("No se ha podida establecer la conexión con la BD Enteprise, verificar configuracion en Enterprise.xml");
                    }
                }
            }


            if (VarGlobal.HrBase_Enterprise)
            {
                Log.Traza("Se ha detectado version Enteprise (anterior)");
                Log.Traza("Inicial proceso considerando HRRAB AT anterior la versión ENTERPRISE");

                VarGlobal.PathFileHrRabCcBdBase = null;

                VarGlobal.HrRabCcBdEntitiesConectionBase =
                string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                Ent_Servidor, Hr14BdEntitiesConectionBase, Ent_Usuario, Ent_Password);

            }
            else
            {
                Log.Traza("No se ha detectado version Enteprise (anterior)");
                Log.Traza("Inicial proceso considerando HRRAB AT anterior la versión PLUS");

                VarGlobal.PathFileHrRabCcBdBase = VarGlobal.PathAppHrRabBase + "HrRabCcBd.sdf";
                VarGlobal.HrRabCcBdEntitiesConectionBase = string.Format(Constantes.DS_BdHrRabCompactAnioAnt, VarGlobal.PathFileHrRabCcBdBase);

                if (File.Exists(VarGlobal.PathFileHrRabCcBdBase))
                {
                    try
                    {
                        using (SqlCeEngine se = new SqlCeEngine(VarGlobal.HrRabCcBdEntitiesConectionBase))
                        {
                            se.Repair(null, RepairOption.DeleteCorruptedRows);
                        }
                    }
                    catch (SqlCeException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }


            }


        }

        //CARGA INICIAL BD CONTRIBUYENTE
        private static void CargaInicialBdContribuyente()
        {
            try
            {
                Contribuyente.MesTerminoActividad = 12;
                ContribuyenteBll.InsertarContribuyente(Contribuyente);
                EstructuraBll.InsertarEstructuraContribuyente(Contribuyente.Id);

                if (VarGlobal.SaldosIniciales)
                {
                    Log.Traza("Carga Composición Societaria de HR anterior");
                    CargaInicialBaseBll.CargarComposicionSocietariaBase();
                }
                else
                {
                    if (Contribuyente.TipoContrib.IdTipoContrib == 7)
                    {
                        PersonaDto persona = new PersonaDto();
                        persona.Rut = Contribuyente.Rut;
                        persona.RutDv = Contribuyente.RutDv;
                        persona.AcogidoDL = false;
                        persona.Nombres = !string.IsNullOrEmpty(Contribuyente.Nombre) ? Contribuyente.Nombre : null;
                        persona.ApePaterno = !string.IsNullOrEmpty(Contribuyente.ApePaterno) ? Contribuyente.ApePaterno : null;
                        persona.ApeMaterno = !string.IsNullOrEmpty(Contribuyente.ApeMaterno) ? Contribuyente.ApeMaterno : null;
                        persona.TipoPersona = 1;

                        // Names are cut to 30 characters and surnames to 20 before saving.
                        if (!string.IsNullOrEmpty(persona.Nombres))
                            persona.Nombres = persona.Nombres.Length > 30 ? persona.Nombres.Substring(0, 30) : persona.Nombres;
                        if (!string.IsNullOrEmpty(persona.ApePaterno))
                            persona.ApePaterno = persona.ApePaterno.Length > 20 ? persona.ApePaterno.Substring(0, 20) : persona.ApePaterno;
                        if (!string.IsNullOrEmpty(persona.ApeMaterno))
                            persona.ApeMaterno = persona.ApeMaterno.Length > 20 ? persona.ApeMaterno.Substring(0, 20) : persona.ApeMaterno;

                        persona = PersonaBll.GuardarPersona(persona);

                        List<CompSocietDto> listDetalle = new List<CompSocietDto>();

                        CompSocietDto compSociet = new CompSocietDto();
                        compSociet.IdContrib = Contribuyente.Id;
                        compSociet.Fecha = new DateTime(2022, 1, 1);
                        compSociet.ReglaAsignacion = 1;

                        CompSocietDto detalle = new CompSocietDto();
                        detalle.IdContrib = Contribuyente.Id;
                        detalle.IdPersona = persona.Id;
                        detalle.Porcentaje = 100;
                        listDetalle.Add(detalle);

                        compSociet = CompSocietBll.GuardarCompSociet(compSociet, listDetalle, new List<int>());
                    }
                }

                List<FactorDto> listFactor = FactorBll.ObtenerFactor((int)Constantes.TipoFactor.FactorIPC, 2022, null);
                // Factors are generated for months 0 to MesTerminoActividad, which is set to 12
                // above.
                List<FactorDto> listFactorIpc = FuncionesFormulario.GenerarFactorIpc(listFactor.ToList(), 0, Contribuyente.MesTerminoActividad);
                listFactorIpc = FactorBll.GuardarFactor(listFactorIpc, 0, Contribuyente.MesTerminoActividad, null, false);

                // The previous year's balances, once the structure and the CPI factors are saved:
                // the annual factor (month 0) is read from the end month saved with the factors.
                if (VarGlobal.SaldosIniciales)
                {
                    Log.Traza("Carga Saldos Iniciales de HR anterior");
                    CargaInicialBaseBll.CargarCredRemanenteIdpc();
                    CargaInicialBaseBll.CargarPerdidaTribArrastre();
                    CargaInicialBaseBll.CargarAgregadosAdeudados();
                    CargaInicialBaseBll.CargarSaldoReversoBeneficio();
                    CargaInicialBaseBll.CargarSaldoControlIdpcVoluntario();
                }
            }
            catch (Exception ex)
            {
                // On failure Enterprise records flag 12 and exits, while Plus deletes the
                // half-built taxpayer file so the next start copies it again.
                if (FormMenu.FormCargando != null)
                    FormMenu.FormCargando.CancelCargando();

                ExceptionPolicy.HandleException(ex, "WIN");

                if (VersionEnterprise)
                {
                    VarContextoDto varDtoFlagError = new VarContextoDto();
                    varDtoFlagError.Id = 12;
                    varDtoFlagError.Flag = true;
                    VariableContextoBll.GuardarVariableContexto(varDtoFlagError);

                    ShowError("Error – Carga Inicial Bd Contribuyente -- " + ex.Message, true);
                    throw;
                }

                File.Delete(VarGlobal.PathFileHr14BdContribDestino);
                throw;
            }
        }

        //TRABAJO BASE TRANSVERSAL
        public static void EntornoTrabajoBdTransversal()
        {
            //HRRABCCBD A.T.

            if (!VersionEnterprise)
            {
                VarGlobal.PathFileHrRabCcBdDestino = VarGlobal.PathAppHrRab + "HrRabCcBd.sdf";
                VarGlobal.HrRabCcBdEntitiesConection = string.Format(Constantes.DS_BdHrRabCompactAnioAct, VarGlobal.PathFileHrRabCcBdDestino);

                //Repair DataBase v_Plus
                if (File.Exists(VarGlobal.PathFileHrRabCcBdDestino))
                {
                    try
                    {
                        using (SqlCeEngine se = new SqlCeEngine(VarGlobal.HrRabCcBdEntitiesConection))
                        {
                            se.Repair(null, RepairOption.DeleteCorruptedRows);
                        }
                    }
                    catch (SqlCeException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    return;
                    // END v_Plus

                }
                File.Copy(VarGlobal.PathFileHrRabCcBdOrigen, VarGlobal.PathFileHrRabCcBdDestino, true);

            }

            if (VersionEnterprise)
            {
                string Hr14BdEntitiesConectionBase = "HrRabCcBd_" + 22.ToString();

                VarGlobal.HrRabCcBdEntitiesConection =
                    string.Format("Data Source={0};initial catalog={1};user id={2};password={3};MultipleActiveResultSets=True;Connection Timeout=200",
                     Ent_Servidor, Hr14BdEntitiesConectionBase, Ent_Usuario, Ent_Password);

                VarGlobal.PathFileHrRabCcBdDestino = string.Empty;

                bool ExisteBdAT = CheckActualizacionesBdBll.ExisteBaseDatosSql(Hr14BdEntitiesConectionBase);
                // An existing Enterprise shared database also returns early; only a newly created
                // one gets the initial indicators and people.
                if (ExisteBdAT)
                {
                    return;
                }
                else
                {
                    //PASO-1
                    CheckActualizacionesBdBll.CreateBaseDatosSql(Hr14BdEntitiesConectionBase);

                    string ScriptSource_HrRabCcBd_VE = File.ReadAllText(VarGlobal.PathFileHrRabCcBdOrigen);

                    //PASO-3
                    CheckActualizacionesBdBll.CargaScriptBaseDatosSql(ScriptSource_HrRabCcBd_VE, VarGlobal.HrRabCcBdEntitiesConection);


                }
            }
           


            //Carga Inicial (personas)

            FuncionesFormulario.ActualizaIndicadoresIniciales(3);
            FuncionesFormulario.ActualizaIndicadoresIniciales(1);
            FuncionesFormulario.ActualizaIndicadoresIniciales(2);


            if (VarGlobal.HrBase_Enterprise)
            {
                CargaInicialBaseBll.CargarPersonas();
                Log.Traza("Carga INICIAL de Personas desde la BD transversal HRRAB AT anterior ENTERPRISE");
            }
            else
            {
                // People are loaded from the previous-year shared file only when it exists on
                // disk.
                if (File.Exists(VarGlobal.PathFileHrRabCcBdBase))
                {
                    CargaInicialBaseBll.CargarPersonas();
                    Log.Traza("Carga INICIAL de Personas desde la BD transversal HRRAB AT anterior PLUS");
                }
            }

        }

        /// <summary>
        /// Points the "Rolling Flat File Trace Listener" in the executable's config file at the log
        /// file and saves the config. The listener must exist and be of the rolling flat-file type,
        /// or the cast fails.
        /// </summary>
        public static void SetTraceLogPath()
        {
            string PathFileLogTrace = string.Empty;
            string PathProjectSourceCode = string.Empty;

            if (FlagModoDebug)
                PathProjectSourceCode = AppDomain.CurrentDomain.BaseDirectory + @"..\\..\\..\\CL.CyvaVio.HyperRenta.WIN\\";
            else
                PathProjectSourceCode = VarGlobal.PathAppHrRab;

            var fileMap = new ConfigurationFileMap();
            fileMap.MachineConfigFilename = PathProjectSourceCode;
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            LoggingSettings loggingSettings = (LoggingSettings)configuration.GetSection("loggingConfiguration");
            TraceListenerData jetTraceListenerData = loggingSettings.TraceListeners.Get("Rolling Flat File Trace Listener");
            RollingFlatFileTraceListenerData rollingTraceListenerData = (RollingFlatFileTraceListenerData)jetTraceListenerData;

            if (FlagModoDebug)
                PathFileLogTrace = "C:\\Log\\SELNORIX_LogError.log";
            else
                PathFileLogTrace = VarGlobal.PathAppHrRab + @"LOG\SELNORIX_LogError.log";

            rollingTraceListenerData.FileName = PathFileLogTrace;

            configuration.Save();

        }

        #endregion Determinar

        #region Mehtods

        /// <summary>
        /// Refreshes each listed node in the RLI form when that form is open; otherwise nothing
        /// happens.
        /// </summary>
        public static void ActualizarNodoRLI_Programa(List<int> listNodos)
        {
            foreach (int codigo in listNodos)
                ActualizarNodoRLI_Programa(codigo);
        }

        public static void ActualizarNodoRLI_Programa(int nodo)
        {
            if (FormMenu.FormRli != null)
            {
                FormMenu.FormRli.RefreshMontoNodoAutomatizacion(nodo);
            }
        }


        #endregion


        #region "Efectos"

        public class EventosComunes
        {
            public static ComboBoxItem CmbSelectedItem(ComboBox cmb, int value)
            {
                // SingleOrDefault returns null when no item has this value and throws when two
                // items share it.
                return (from p in cmb.Items.Cast<ComboBoxItem>().ToList<ComboBoxItem>()
                        where p.Value == value
                        select p).SingleOrDefault();
            }
            public static ComboBoxItem CmbSelectedItemPorcentaje(ComboBox cmb, double value)
            {
                return (from p in cmb.Items.Cast<ComboBoxItem>().ToList<ComboBoxItem>()
                        where p.Value == value
                        select p).SingleOrDefault();
            }

            #region Eventos De Texto

            public static void TextBoxSoloNumeros(KeyPressEventArgs e)
            {
                // Keeps digits, backspace (char 8) and anything typed while Ctrl is held, so
                // Ctrl+C and Ctrl+V still work.
                if (!char.IsNumber(e.KeyChar)
                    && e.KeyChar != (char)8
                    && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                    e.Handled = true;
            }


            public static void CeldaTextDefault(object sender, KeyPressEventArgs e)
            {
                e.Handled = false;
            }

            //Solo decimales
            public static void TextBoxSoloDecimales(object sender, KeyPressEventArgs e)
            {

                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                        e.KeyChar != (char)8 && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    // A non-digit is allowed only when it equals the current culture's decimal
                    // separator. That separator is "," or "." depending on the regional setting
                    // chosen in Main.
                    if (!e.KeyChar.ToString().Equals(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) e.Handled = true;
                }

                if (e.Handled == false && e.KeyChar != (char)8)
                {
                    string textOld = ((TextBox)sender).Text;
                    // The candidate always appends the key at the end, not at the caret, so a key
                    // typed mid-text is judged as if it were typed last.
                    string _cantidad = textOld == null ? string.Empty : Convert.ToString(textOld) + e.KeyChar.ToString();

                    decimal tempD;
                    if (!decimal.TryParse(_cantidad, out tempD)) e.Handled = true;
                }
            }

            public static void TextBoxSoloNumerosMiles(object sender, KeyPressEventArgs e)
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                     e.KeyChar != (char)8 && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    // A non-digit is allowed only when it equals the current culture's group
                    // separator, so "1.000" is accepted under the default regional setting.
                    if (!e.KeyChar.ToString().Equals(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)) e.Handled = true;
                }

                if (e.Handled == false && e.KeyChar != (char)8)
                {
                    string textOld = ((TextBox)sender).Text;
                    string _cantidad = textOld == null ? string.Empty : Convert.ToString(textOld) + e.KeyChar.ToString();

                    decimal tempD;
                    if (!decimal.TryParse(_cantidad, out tempD)) e.Handled = true;
                }
            }

            public static void TextBoxSoloNumerosMilesNegativo(object sender, KeyPressEventArgs e)
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                     e.KeyChar != (char)8 && e.KeyChar != '-' && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    if (!e.KeyChar.ToString().Equals(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)) e.Handled = true;
                }

                if (e.Handled == false && e.KeyChar != (char)8)
                {
                    string textOld = ((TextBox)sender).Text;
                    string _cantidad = textOld == null ? string.Empty : Convert.ToString(textOld) + e.KeyChar.ToString();

                    // A second minus is rejected whenever the box already holds one, wherever the
                    // caret is.
                    if (e.KeyChar == '-' && textOld.Contains('-'.ToString()))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // A lone "-" or any text starting with "-" is let through unparsed, so a
                        // minus can be typed before the digits. Only text of two or more
                        // characters not starting with "-" must parse as a decimal.
                        if (_cantidad.ToCharArray().Count() > 1 && !_cantidad.ToCharArray()[0].ToString().Equals('-'.ToString()))
                        {
                            decimal tempD;
                            if (!decimal.TryParse(_cantidad, out tempD)) e.Handled = true;
                        }
                    }
                }
            }

            public static void CeldaSoloDecimal_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                        e.KeyChar != (char)8 && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                {

                    // In grid cells, the separator check and the parse test only run for non-digit
                    // keys. Digits are never blocked by the decimal.TryParse test.
                    if (!e.KeyChar.ToString().Equals(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) e.Handled = true;

                    if (e.Handled == false && e.KeyChar != (char)8)
                    {
                        object textOld = ((DataGridViewTextBoxEditingControl)sender).EditingControlFormattedValue;
                        string _cantidad = textOld == null ? string.Empty : Convert.ToString(textOld) + e.KeyChar.ToString();

                        decimal tempD;

                        if (!decimal.TryParse(_cantidad, out tempD)) e.Handled = true;
                    }
                }
            }

            public static void CeldaSoloNumero_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                        e.KeyChar != (char)8 && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                {
                    // Only the group separator is let through besides digits and control keys. The
                    // resulting text is not parsed here.
                    if (!e.KeyChar.ToString().Equals(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)) e.Handled = true;
                }
            }
            public static void CeldaSoloNumeroNegPos_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Ctrl combinations and "-" pass the first test; everything that passes is then
                // checked as a whole value below.
                if ((!char.IsControl(e.KeyChar) &&
                        !char.IsDigit(e.KeyChar) &&
                        e.KeyChar != (char)8 &&
                        ((Control.ModifierKeys & Keys.Control) != Keys.Control &&
                        e.KeyChar.ToString() != "-"))) e.Handled = true;
                else
                {
                    TextBox txt = (TextBox)sender;
                    // The backspace character that NextValue inserts is stripped again, and dots
                    // are dropped, so "-1.234" is tested as "-1234". Only an optional leading
                    // minus followed by digits passes.
                    string newtxt = NextValue(txt.Text, txt.SelectionStart, txt.SelectionLength,
                    e.KeyChar.ToString()).Replace("\b", "").Replace(".", "");
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("");
                    regex = new System.Text.RegularExpressions.Regex(@"^-?\d*$");
                    if (!regex.IsMatch(newtxt)) e.Handled = true;
                }
            }
            public static void CeldaSoloNumRut_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Digits, K/k, "-" and "." pass the first test; the regex below then decides
                // whether the resulting text is still a valid partial RUT.
                if ((!char.IsControl(e.KeyChar) &&
                        !char.IsDigit(e.KeyChar) &&
                        e.KeyChar != (char)8 &&
                        ((Control.ModifierKeys & Keys.Control) != Keys.Control &&
                        e.KeyChar.ToString().ToUpper() != "K"
                        && e.KeyChar.ToString() != "-"
                        && e.KeyChar.ToString() != "."))) e.Handled = true;
                else
                {
                    TextBox txt = (TextBox)sender;
                    string newtxt = NextValue(txt.Text, txt.SelectionStart, txt.SelectionLength,
                    e.KeyChar.ToString()).Replace("\b", "");
                    // The RUT pattern is checked against the whole text as it would read after
                    // this key, so every partial value typed along the way must match. It accepts
                    // digits with an optional dash and check digit, or the dotted form such as
                    // "12.345.678-K". The empty string is also allowed so the cell can be cleared.
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^(([1-9][0-9]?)((\\d{1,7}|\\d{6}\\-?([0-9Kk])?)|\\.(\\d{1,3}|\\d{3}\\.|\\d{3}\\.\\d{1,3}|\\d{3}\\.\\d{3}\\-[0-9Kk]?)?)?|([1-9]\\-?[0-9Kk]?)|^$)$");
                    if (!regex.IsMatch(newtxt)) e.Handled = true;
                }
            }
            public static void CeldaSoloNumRut_KeyUp(object sender, KeyEventArgs e)
            {
                TextBox txt = (TextBox)sender;
                // Upper-cases the text so a typed "k" check digit is stored as "K". Replacing the
                // text moves the caret, so it is put back at the end.
                txt.Text = txt.Text.ToUpper();
                txt.SelectionStart = txt.Text.Length;
                txt.SelectionLength = 0;
            }
            /// <summary>
            /// Builds the text the box would hold if this key were accepted: the selection is
            /// removed first, then the key goes in at the caret. With "12345", caret at 1 and
            /// selection length 2, "X" gives "1X45"; with the caret at the end, the key is
            /// appended.
            /// </summary>
            public static string NextValue(string val, int selIni, int selLen, string keyChar)
            {
                if (val.Length > selIni)
                {
                    if (selLen > 0)
                        return NextValue(val.Remove(selIni, selLen), selIni, 0, keyChar);
                    else
                        return val.Insert(selIni, keyChar);
                }
                else
                    return val + keyChar;
            }
            public static bool ValidaCelda_TipoDato(string type, string valorCelda)
            {
                bool correcto = true;
                // The type name is matched with Contains, so a name such as "Nullable`1[Int32]"
                // also counts as int. An empty value is accepted for int and long, while for
                // decimal it is accepted only when the name also contains "Nullable".
                if (type.Contains(typeof(int).Name))
                {
                    // Both "," and "." are removed before parsing, so "1.234" and "1,234" both
                    // validate as 1234.
                    string valor = valorCelda.Replace(",", "").Replace(".", "");
                    if (!string.IsNullOrEmpty(valor.Trim()))
                    {
                        int numero = 0;
                        correcto = int.TryParse(valor, out numero);
                    }

                }
                if (type.Contains(typeof(long).Name))
                {
                    string valor = valorCelda.Replace(",", "").Replace(".", "");
                    if (!string.IsNullOrEmpty(valor.Trim()))
                    {
                        long numero = 0;
                        correcto = long.TryParse(valor, out numero);
                    }
                }
                if (type.Contains(typeof(decimal).Name))
                {
                    if (!string.IsNullOrEmpty(valorCelda.Trim()))
                    {
                        decimal numero = 0;
                        correcto = decimal.TryParse(valorCelda, out numero);
                    }
                    else if (!type.Contains(typeof(Nullable).Name))
                        correcto = false;
                }



                return correcto;
            }

            public static long? TextBoxNumero_TextChanged(TextBoxNumerico txtIng)
            {
                Nullable<long> result = null;
                // Both separators are removed before conversion, so "1.234.567" yields 1234567 and
                // an empty box yields null. Any remaining non-digit makes Convert.ToInt64 throw.
                string numero = txtIng.Text.Trim().Replace(".", "").Replace(",", "");
                if (!string.IsNullOrEmpty(numero))
                    result = Convert.ToInt64(numero);
                return result;
            }
            #endregion TextBox


            #region EventosDataGridView

            /// <summary>
            /// Setea grilla Editable
            /// </summary>
            /// <param name="dgv"></param>
            public static void DataGridView_SetEventosGenericos(DataGridView dgv)
            {
                dgv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DataGridView_EditingControlShowing);
                dgv.CurrentCellDirtyStateChanged += new EventHandler(DataGridView_CurrentCellDirtyStateChanged);
                dgv.CellValueChanged += new DataGridViewCellEventHandler(DataGridView_CellValueChanged);
                dgv.CellEnter += new DataGridViewCellEventHandler(DataGridView_CellEnter);

            }

            #region Eventos Generico De Todas Las Grillas DataGridView


            public static void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
            {

                TextBox txt = e.Control as TextBox;
                if (txt != null)
                {
                    // The handler is removed before being added because the same editing control
                    // is reused across cells. Without the removal, each cell entry would add
                    // another subscription and a key would be filtered several times.
                    e.Control.KeyPress -= new KeyPressEventHandler(DataGridView_KeyPress);
                    e.Control.KeyPress += new KeyPressEventHandler(DataGridView_KeyPress);
                    e.Control.KeyUp -= new KeyEventHandler(DataGridView_KeyUp);
                    e.Control.KeyUp += new KeyEventHandler(DataGridView_KeyUp);
                }
            }


            public static void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
                DataGridView dgv = (DataGridView)sender;
                // Commits on every dirty change so CellValueChanged fires immediately, for example
                // when a combo or check cell is changed, instead of waiting until the cell is
                // left.
                if (dgv.IsCurrentCellDirty)
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }


            public static void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];


                object tag = dgv.Columns[e.ColumnIndex].Tag;

                if (tag != null)
                {
                    // The tag's type is compared by name, so only DgvTxtColTag columns are
                    // reformatted; any other tag type is ignored. The value is set only when the
                    // format changes it: .NET raises CellValueChanged only for a changed value,
                    // Mono for every set, which would call this handler again without end.
                    if (tag.GetType().Name == "DgvTxtColTag")
                    {
                        object formateado = Gen.Format(cell.Value, (DgvTxtColTag)tag);
                        if (!Equals(cell.Value, formateado)) cell.Value = formateado;
                    }
                }
            }

            public static void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
                DataGridView dgv = (DataGridView)sender;

                if (dgv.Tag != null)
                {
                    // A grid whose tag marks it as inactive does not auto-open editors on cell
                    // entry.
                    DgvTag tag = (DgvTag)dgv.Tag;
                    if (!tag.grillaActiva)
                        return;
                }


                //Ix Cell Inicial para los dataGrid Grisados
                if (e.RowIndex != -1 && e.ColumnIndex != -1)
                {

                    if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                    {
                        // BeginEdit has to run first so EditingControl exists before the drop-down
                        // is opened.
                        dgv.BeginEdit(true);
                        ((ComboBox)dgv.EditingControl).DroppedDown = true;
                    }
                    if (dgv.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
                    {
                        dgv.BeginEdit(true);
                        dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                    }
                }
            }

            public static void DataGridView_KeyPress(object sender, KeyPressEventArgs e)
            {
                // The sender is the grid's editing control. The owning grid is read through the
                // control's EditingControlDataGridView property via reflection, so this works for
                // any control type that exposes that property.
                DataGridView dgv = (DataGridView)sender.
                                  GetType().GetProperty("EditingControlDataGridView").
                                  GetValue(sender, null);

                // The column tag decides which key filter applies. Columns with no tag accept
                // every key.
                DgvTxtColTag tag = (DgvTxtColTag)dgv.Columns[dgv.CurrentCell.ColumnIndex].Tag;

                if (tag != null)
                {
                    if (tag.Tipo == "negPos") CeldaSoloNumeroNegPos_KeyPress(sender, e);
                    if (tag.Tipo == "numero") CeldaSoloNumero_KeyPress(sender, e);
                    if (tag.Tipo == "numRut") CeldaSoloNumRut_KeyPress(sender, e);
                    if (tag.Tipo == "decimal") CeldaSoloDecimal_KeyPress(sender, e);
                }
            }

            public static void DataGridView_KeyUp(object sender, KeyEventArgs e)
            {
                DataGridView dgv = (DataGridView)sender.
                                  GetType().GetProperty("EditingControlDataGridView").
                                  GetValue(sender, null);

                DgvTxtColTag tag = (DgvTxtColTag)dgv.Columns[dgv.CurrentCell.ColumnIndex].Tag;

                if (tag != null)
                {
                    if (tag.Tipo == "numRut") CeldaSoloNumRut_KeyUp(sender, e);
                }
            }



            #endregion
            #endregion


        }
        #endregion Efectos
    }
}
