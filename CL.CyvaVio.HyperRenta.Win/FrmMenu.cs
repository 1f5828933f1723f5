/*
 * Runs the main MDI window of the application. It sets which menu entries apply to the current
 * contributor and tax regime, opens each child window at most once, and runs the full
 * recalculation and the DDJJ/F22 transfer. A menu click calls an XxxInitialize method:
 * FormInitialize checks MdiChildren by type name and starts the loading screen, then a new child
 * is stored in the matching public field, and the handler raises and shows whatever that field
 * holds. Shared state lives in Program (current contributor, user, session, FormMenu) and in
 * VarGlobal (regime string, paths, flags). Most regime branching compares
 * VarGlobal.TipoRegimenContribuyente with literals such as "14 A" or "14 D8". TraspasoDdjj runs
 * CalculoRREE_FULL first and is called both on a contributor switch and when the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Win
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// Assigned by ShowCargando on the calling thread; the window itself runs on a worker thread.
        /// </summary>
        public Formulario.General.FrmCargando FormCargando;
        /// <summary>
        /// Each of these fields holds the last instance built by its XxxInitialize method. Nothing
        /// in this class sets one back to null, so after its window closes a field still points at
        /// the closed instance until the next Initialize call replaces it. The click handlers
        /// ignore the Initialize return value and always read the field, so when the window is
        /// already open they raise the existing instance.
        /// </summary>
        public Formulario.FUR.FrmFur FormFur;
        public Formulario.RLI.FrmRli FormRli;
        public Formulario.General.Socios.FrmCompSociet FormCompSociet;
        public Formulario.General.FrmParametros FormParametros;
        public Formulario.RLI.FrmPercepciones FormPercepciones;
        public Formulario.General.SaldosIniciales.FrmSaldoInicial FormSaldoInicial;
        public Formulario.Distribuciones.FrmDistribucionEmpresa FormDistribucionEmpresa;
        public Formulario.Creditos.FrmCreditoImpuesto FormCreditoImpuesto;
        public Formulario.RegistrosEmpresariales.FrmAnexo2B FormAnexo2B;
        public Formulario.RegistrosEmpresariales.FrmAnexo1A FormAnexo1A;
        public Formulario.Certificados.FrmRetirosDividendos FormRetirosDividendos;
        public Formulario.Certificados.FrmRentasAfectasImpuestosFinales FormRentasAfectasImpuestosFinales;
        public Formulario.Certificados.FrmDividendoAccionista FormDividendoAccionista;
        public Formulario.RegistrosEmpresariales.FrmDetIdpcVoluntario FormDetIdpcVoluntario;
        public Formulario.Certificados.FrmGastosRechazados FormGastosRechazados;
        public Formulario.Certificados.FrmExcesoRetiro FormExcesoRetiro;
        public Formulario.Certificados.FrmRentasAtribuidas FomRentasAtribuidas;
        public Formulario.General.FrmAtribucionesTerceros FormAtribucionesTerceros;
        public Formulario.Certificados.FrmAnexo4 FormAnexo4;
        public Formulario.Certificados.FrmAnexo4_14D FormAnexo4_14D;
        public Formulario.RegistrosEmpresariales.FrmDetRaiFinal FormDetRaiFinal;
        public Formulario.General.FrmRentasFuenteExtranjera FormRentasFuenteExtranjera;
        public Formulario.General.FrmOpeExterior FormOpeExterior;
        public Formulario.Donaciones.FrmDon14D3 FormDon14D3;
        public Formulario.Donaciones.FrmDonacionesPlus FormDonacionesPlus;
        public Formulario.DDJJ1926.FrmAnexoDDJJ1926 FormAnexoDDJJ1926;
        public Formulario.DDJJ.FrmResumenDDJJ1923 FormResumenDDJJ1923;
        public Formulario.CPTSImplificado.FrmCPTSimpli FormCapPropioTrib;
        public Formulario.Rec14RazonabilidadCPT.FrmRec14RazonabilidadCPT FormRec14RazonabilidadCPT;
        public Formulario.General.FrmTerminoGiroA FormTerminoGiroA;
        public Formulario.General.FrmTerminoGiroB FormTerminoGiroB;
        public Formulario.General.FrmTerminoGiro14D8 FormTerminoGiro14D8;
        public Formulario.General.FrmRetencionIARegA FormRetencionIARegA;
        public Formulario.General.FrmRetencionIARegB FormRetencionIARegB;
        public Formulario.General.FrmRetencionIA_14D8 FormRetencionIA_14D8;
        public Formulario.Impresiones.FrmImpresionGenerica FormImpresionGenerica;
        public Formulario.General.FrmRetirosPresuntos FormRetirosPresuntos;
        public Formulario.General.FrmRetirosPresuntosFavorDuenos FormRetirosPresuntosFavorDuenos;
        public Formulario.Certificados.FrmCertificadoN61 FrmCertificadoN16;
        public Formulario.ISFUT.FrmISFUT FormISFUT;
        public Formulario.Rec14RazonabilidadCPT.FrmIngresoDirectoINR FormIngresoDirectoINR;
        public Formulario.ISFUT.FrmISFUT_CalculadoUsuario FormISFUT_CalculadoUsuario;
        public Formulario.ComputoIngresos.FrmCompIngreso FrmCompIngreso;
        public Formulario.DDJJ.Recuadro12 Recuadro12;

        public Win.Formulario.General.FrmDistribucionesDesproporcionadas FormDistribucionesDesproporcionadas;
        public FrmControlRentasRetiradas FormControlRentasRetiradas;
        public Win.Formulario.General.ControlRentasRetiradas.FrmMovimientosRREporReorganizaciones FormMovimientosRREporReorganizaciones;

        #region ButtonsKeysForms

        /// <summary>
        /// Switches the RLI toolbar button between its active and off images; false restores the
        /// off image the designer sets at start. Rli_Click, ReloadRli and the RLI reload in
        /// CierraFormularioActivos all pass true just before rebuilding the RLI window.
        /// </summary>
        public void BtnRli(bool active)
        {
            if (active)
                toolStripButtonRli.Image = Properties.Resources.BtnRLI;
            else
                toolStripButtonRli.Image = Properties.Resources.BtnRLIoff;
        }

        /// <summary>
        /// Same switch as BtnRli for the FUR toolbar button; in this class only Fur_Click calls it,
        /// always with true.
        /// </summary>
        public void BtnFur(bool active)
        {
            if (active)
                toolStripButtonFur.Image = Properties.Resources.BtnFUR;
            else
                toolStripButtonFur.Image = Properties.Resources.BtnFURoff;
        }

        #endregion

        /// <summary>
        /// Size given to most child windows: the outer size of Program.FormMenu, not of this
        /// instance, less 25 pixels wide and 96 high. A 1920 by 1080 menu window yields 1895 by
        /// 984. The value is read only when a child is created, so a child keeps its size if the
        /// menu window is resized later.
        /// </summary>
        public Size SizeMenu
        {
            get { return new Size(Program.FormMenu.Size.Width - 25, Program.FormMenu.Size.Height - 96); }
        }

        public void ShowCargando()
        {
            // The loading screen is shown with ShowDialog inside a thread-pool task, so this
            // method returns at once. The caller keeps working on the UI thread while the dialog
            // runs its own message loop on the worker thread. FormCargando is assigned before the
            // task starts, so a CancelCargando right after this call reaches the new instance
            // even before its window is up.
            var cargando = FormCargando = new Formulario.General.FrmCargando();
            // TopMost keeps the loading window above the MDI children, which are TopMost too.
            // tsCalcRegEmp_Click cancels it before showing its own completion message box.
            FormCargando.TopMost = true;
            // Publishes the instance through Program.FormMenu, the reference that every
            // CancelCargando call in this class reads.
            Program.FormMenu.FormCargando = FormCargando;
            // The task uses the captured local rather than the field, so a second ShowCargando
            // that replaces FormCargando before this task runs does not change which window this
            // task shows. RunCargando and BringToFront come before ShowDialog because ShowDialog
            // blocks the worker thread until the dialog closes.
            Task.Factory.StartNew(() =>
            {
                cargando.RunCargando();
                cargando.BringToFront();
                cargando.ShowDialog();
            });
        }

        #region (Inicial,New) Forms

        /// <summary>
        /// Guard shared by every XxxInitialize method. It returns false as soon as an open MDI
        /// child has the same type name as frm, meaning that window is already open and no second
        /// one may be built. A null frm never matches, so the first request for any window always
        /// passes. Matching is by type name, not by reference, so a stale field object whose type
        /// matches an open child also returns false.
        /// </summary>
        private bool FormInitialize(Form frm)
        {
            foreach (Form f in MdiChildren)
                if (frm != null)
                    if (frm.GetType().Name.Equals(f.GetType().Name))
                        return false;
            // The loading screen starts before the caller constructs the new form, so construction
            // time is covered. No Initialize method cancels it; it stays up until some
            // CancelCargando call runs.
            ShowCargando();
            return true;
        }

        /// <summary>
        /// Unlike RLI, the FUR window gets no SizeMenu and keeps its designed size. On a false
        /// guard this returns null and leaves FormFur on the existing instance, which Fur_Click
        /// then raises.
        /// </summary>
        public Formulario.FUR.FrmFur FrmFurInitialize()
        {
            if (!FormInitialize(FormFur)) return null;

            FormFur = new Formulario.FUR.FrmFur
            {
                MdiParent = this,
                TopMost = true,
            };

            return FormFur;
        }

        /// <summary>
        /// The RLI window is sized to SizeMenu. ReloadRli, Rli_Click and CierraFormularioActivos
        /// read FormRli directly after this call rather than its return value.
        /// </summary>
        public Formulario.RLI.FrmRli FrmRliInitialize()
        {
            if (!FormInitialize(FormRli)) return null;
            
            FormRli = new Formulario.RLI.FrmRli
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormRli;
        }

        /// <summary>
        /// Keeps its designed size; only MdiParent and TopMost are set.
        /// </summary>
        public Formulario.General.Socios.FrmCompSociet FrmCompSocietInitialize()
        {
            if (!FormInitialize(FormCompSociet)) return null;

            FormCompSociet = new  Formulario.General.Socios.FrmCompSociet
            {
                MdiParent = this,
                TopMost = true,
            };
            return FormCompSociet;
        }

        public Formulario.General.FrmParametros FrmParametrosInitialize()
        {
            if (!FormInitialize(FormParametros)) return null;

            FormParametros = new Formulario.General.FrmParametros
            {
                MdiParent = this,
                TopMost = true,
            };
            return FormParametros;
        }

        public Formulario.RLI.FrmPercepciones FrmPercepcionesInitialize()
        {
            if (!FormInitialize(FormPercepciones)) return null;

            FormPercepciones = new Formulario.RLI.FrmPercepciones
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormPercepciones;
        }

        /// <summary>
        /// dato goes straight to the FrmSaldoInicial constructor, and the menu handler passes
        /// false. If the window is already open, the guard returns null and the open window keeps
        /// the value it was built with.
        /// </summary>
        public Formulario.General.SaldosIniciales.FrmSaldoInicial FrmSaldoInicialInitialize(bool dato)
        {
            if (!FormInitialize(FormSaldoInicial)) return null;

            FormSaldoInicial = new Formulario.General.SaldosIniciales.FrmSaldoInicial(dato)
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };
            return FormSaldoInicial;
        }

        /// <summary>
        /// Sized to SizeMenu like most data-entry windows here.
        /// </summary>
        public Formulario.Distribuciones.FrmDistribucionEmpresa FrmDistribucionEmpresaInitialize()
        {
            if (!FormInitialize(FormDistribucionEmpresa)) return null;

            FormDistribucionEmpresa = new Formulario.Distribuciones.FrmDistribucionEmpresa
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormDistribucionEmpresa;
        }

        public Formulario.Creditos.FrmCreditoImpuesto FrmCreditoImpuestoInitialize()
        {
            if (!FormInitialize(FormCreditoImpuesto)) return null;

            FormCreditoImpuesto = new Formulario.Creditos.FrmCreditoImpuesto
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormCreditoImpuesto;
        }

        public Formulario.RegistrosEmpresariales.FrmAnexo2B FrmAnexo2BInitialize()
        {
            if (!FormInitialize(FormAnexo2B)) return null;

            FormAnexo2B = new Formulario.RegistrosEmpresariales.FrmAnexo2B
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormAnexo2B;
        }

        public Formulario.RegistrosEmpresariales.FrmAnexo1A FrmAnexo1AInitialize()
        {
            if (!FormInitialize(FormAnexo1A)) return null;

            FormAnexo1A = new Formulario.RegistrosEmpresariales.FrmAnexo1A
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormAnexo1A;
        }

        public Formulario.Certificados.FrmRetirosDividendos FormRetirosDividendosInitialize()
        {
            if (!FormInitialize(FormRetirosDividendos)) return null;

            FormRetirosDividendos = new Formulario.Certificados.FrmRetirosDividendos
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormRetirosDividendos;
        }

        public Formulario.Certificados.FrmRentasAfectasImpuestosFinales FormRentasAfectasImpuestosFinalesInitialize()
        {
            if (!FormInitialize(FormRentasAfectasImpuestosFinales)) return null;

            FormRentasAfectasImpuestosFinales = new Formulario.Certificados.FrmRentasAfectasImpuestosFinales
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormRentasAfectasImpuestosFinales;
        }

        public Formulario.Certificados.FrmDividendoAccionista FormDividendoAccionistaInitialize()
        {
            if (!FormInitialize(FormDividendoAccionista)) return null;

            FormDividendoAccionista = new Formulario.Certificados.FrmDividendoAccionista
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormDividendoAccionista;
        }

        /// <summary>
        /// No SizeMenu, so this window keeps its designed size.
        /// </summary>
        public Formulario.RegistrosEmpresariales.FrmDetIdpcVoluntario FormDetIdpcVoluntarioInitialize()
        {
            if (!FormInitialize(FormDetIdpcVoluntario)) return null;

            FormDetIdpcVoluntario = new Formulario.RegistrosEmpresariales.FrmDetIdpcVoluntario
            {
                MdiParent = this,
                TopMost = true
            };

            return FormDetIdpcVoluntario;
        }

        public Formulario.Certificados.FrmGastosRechazados FormGastosRechazadosInitialize()
        {
            if (!FormInitialize(FormGastosRechazados)) return null;

            // Properties are assigned one by one after construction instead of in an initializer;
            // the result is the same as in the initializer-style methods.
            FormGastosRechazados = new Formulario.Certificados.FrmGastosRechazados();
            FormGastosRechazados.MdiParent = this;
            FormGastosRechazados.TopMost = true;
            FormGastosRechazados.Size = SizeMenu;

            return FormGastosRechazados;
        }

        public Formulario.Certificados.FrmExcesoRetiro FormExcesoRetiroInitialize()
        {
            if (!FormInitialize(FormExcesoRetiro)) return null;

            FormExcesoRetiro = new Formulario.Certificados.FrmExcesoRetiro();
            FormExcesoRetiro.MdiParent = this;
            FormExcesoRetiro.TopMost = true;
            FormExcesoRetiro.Size = SizeMenu;

            return FormExcesoRetiro;

        }

        public Formulario.Certificados.FrmRentasAtribuidas FomRentasAtribuidasInitialize()
        {
            if (!FormInitialize(FomRentasAtribuidas)) return null;

            FomRentasAtribuidas = new Formulario.Certificados.FrmRentasAtribuidas();
            FomRentasAtribuidas.MdiParent = this;
            FomRentasAtribuidas.TopMost = true;
            FomRentasAtribuidas.Size = SizeMenu;

            return FomRentasAtribuidas;
        }

        public Formulario.General.FrmAtribucionesTerceros FormAtribucionesTercerosInitialize()
        {
            if (!FormInitialize(FormAtribucionesTerceros)) return null;

            FormAtribucionesTerceros = new Formulario.General.FrmAtribucionesTerceros();
            FormAtribucionesTerceros.MdiParent = this;
            FormAtribucionesTerceros.TopMost = true;
            FormAtribucionesTerceros.Size = SizeMenu;

            return FormAtribucionesTerceros;
        }

        public Formulario.Certificados.FrmAnexo4 FormAnexo4Initialize()
        {
            if (!FormInitialize(FormAnexo4)) return null;

            FormAnexo4 = new Formulario.Certificados.FrmAnexo4();
            FormAnexo4.MdiParent = this;
            FormAnexo4.TopMost = true;
            FormAnexo4.Size = SizeMenu;

            return FormAnexo4;
        }

        public Formulario.Certificados.FrmAnexo4_14D FormAnexo4_14DInitialize()
        {
            if (!FormInitialize(FormAnexo4_14D)) return null;

            FormAnexo4_14D = new Formulario.Certificados.FrmAnexo4_14D
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };

            return FormAnexo4_14D;
        }

        public Formulario.RegistrosEmpresariales.FrmDetRaiFinal FormDetRaiFinalInitialize()
        {
            if (!FormInitialize(FormDetRaiFinal)) return null;

            // Keeps its designed size; only MdiParent and TopMost are set.
            FormDetRaiFinal = new Formulario.RegistrosEmpresariales.FrmDetRaiFinal();
            FormDetRaiFinal.MdiParent = this;
            FormDetRaiFinal.TopMost = true;

            return FormDetRaiFinal;
        }

        public Formulario.General.FrmRentasFuenteExtranjera FormRentasFuenteExtranjeraInitialize()
        {
            if (!FormInitialize(FormRentasFuenteExtranjera)) return null;

            FormRentasFuenteExtranjera = new Formulario.General.FrmRentasFuenteExtranjera();
            FormRentasFuenteExtranjera.MdiParent = this;
            FormRentasFuenteExtranjera.TopMost = true;
            FormRentasFuenteExtranjera.Size = SizeMenu;

            return FormRentasFuenteExtranjera;
        }

        public Formulario.General.FrmOpeExterior FormOpeExteriorInitialize()
        {
            if (!FormInitialize(FormOpeExterior)) return null;

            FormOpeExterior = new Formulario.General.FrmOpeExterior();
            FormOpeExterior.MdiParent = this;
            FormOpeExterior.TopMost = true;
            FormOpeExterior.Size = SizeMenu;

            return FormOpeExterior;
        }

        /// <summary>
        /// The donations window for regime 14 D3; tsmDonaciones_Click calls it only for that
        /// regime.
        /// </summary>
        public Formulario.Donaciones.FrmDon14D3 FormDon14D3Initialize()
        {
            if (!FormInitialize(FormDon14D3)) return null;

            FormDon14D3 = new Formulario.Donaciones.FrmDon14D3();

            FormDon14D3.MdiParent = this;
            FormDon14D3.TopMost = true;

            return FormDon14D3;
        }

        public Formulario.Donaciones.FrmDonacionesPlus FormDonacionesPlusInitialize()
        {
            if (!FormInitialize(FormDonacionesPlus)) return null;

            FormDonacionesPlus = new Formulario.Donaciones.FrmDonacionesPlus();
            FormDonacionesPlus.MdiParent = this;
            FormDonacionesPlus.TopMost = true;
            FormDonacionesPlus.Size = SizeMenu;

            return FormDonacionesPlus;
        }

        public Formulario.DDJJ1926.FrmAnexoDDJJ1926 FormAnexoDDJJ1926Initialize()
        {
            if (!FormInitialize(FormAnexoDDJJ1926)) return null;

            FormAnexoDDJJ1926 = new Formulario.DDJJ1926.FrmAnexoDDJJ1926();
            FormAnexoDDJJ1926.MdiParent = this;
            FormAnexoDDJJ1926.TopMost = true;
            FormAnexoDDJJ1926.Size = SizeMenu;

            return FormAnexoDDJJ1926;
        }

        public Formulario.DDJJ.FrmResumenDDJJ1923 FormResumenDDJJ1923Initialize()
        {
            if (!FormInitialize(FormResumenDDJJ1923)) return null;

            FormResumenDDJJ1923 = new Formulario.DDJJ.FrmResumenDDJJ1923();
            FormResumenDDJJ1923.MdiParent = this;
            FormResumenDDJJ1923.TopMost = true;
            FormResumenDDJJ1923.Size = SizeMenu;

            return FormResumenDDJJ1923;
        }

        public Formulario.CPTSImplificado.FrmCPTSimpli FormCapPropioTribInitialize()
        {
            if (!FormInitialize(FormCapPropioTrib)) return null;

            FormCapPropioTrib = new Formulario.CPTSImplificado.FrmCPTSimpli();
            FormCapPropioTrib.MdiParent = this;
            FormCapPropioTrib.TopMost = true;
            FormCapPropioTrib.Size = SizeMenu;

            return FormCapPropioTrib;
        }

        public Win.Formulario.Rec14RazonabilidadCPT.FrmRec14RazonabilidadCPT FormRec14RazonabilidadCPTInitialize()
        {
            if (!FormInitialize(FormRec14RazonabilidadCPT)) return null;

            FormRec14RazonabilidadCPT = new Win.Formulario.Rec14RazonabilidadCPT.FrmRec14RazonabilidadCPT();
            FormRec14RazonabilidadCPT.MdiParent = this;
            FormRec14RazonabilidadCPT.TopMost = true;
            FormRec14RazonabilidadCPT.Size = SizeMenu;

            return FormRec14RazonabilidadCPT;
        }

        /// <summary>
        /// Not called anywhere in this class; tsmTerminoGiro_Click uses the B and 14D8 variants.
        /// </summary>
        public Formulario.General.FrmTerminoGiroA FormTerminoGiroAInitialize()
        {
            if (!FormInitialize(FormTerminoGiroA)) return null;

            FormTerminoGiroA = new Formulario.General.FrmTerminoGiroA();
            FormTerminoGiroA.MdiParent = this;
            FormTerminoGiroA.TopMost = true;

            return FormTerminoGiroA;
        }

        public Formulario.General.FrmTerminoGiroB FormTerminoGiroBInitialize()
        {
            if (!FormInitialize(FormTerminoGiroB)) return null;

            FormTerminoGiroB = new Formulario.General.FrmTerminoGiroB();
            FormTerminoGiroB.MdiParent = this;
            FormTerminoGiroB.TopMost = true;

            return FormTerminoGiroB;
        }

        public Formulario.General.FrmTerminoGiro14D8 FormTerminoGiro14D8Initialize()
        {
            if (!FormInitialize(FormTerminoGiro14D8)) return null;

            FormTerminoGiro14D8 = new Formulario.General.FrmTerminoGiro14D8();
            FormTerminoGiro14D8.MdiParent = this;
            FormTerminoGiro14D8.TopMost = true;

            return FormTerminoGiro14D8;
        }

        /// <summary>
        /// Not called anywhere in this class; tsmRetencionImpuestoAdicional_Click uses the RegB and
        /// 14D8 variants.
        /// </summary>
        public Formulario.General.FrmRetencionIARegA FormRetencionIARegAInitialize()
        {
            if (!FormInitialize(FormRetencionIARegA)) return null;

            FormRetencionIARegA = new Formulario.General.FrmRetencionIARegA();
            FormRetencionIARegA.MdiParent = this;
            FormRetencionIARegA.TopMost = true;

            return FormRetencionIARegA;
        }

        public Formulario.General.FrmRetencionIARegB FormRetencionIARegBInitialize()
        {
            if (!FormInitialize(FormRetencionIARegB)) return null;

            // The only Initialize method here that sets WindowState: this window opens maximized
            // inside the MDI area instead of being given SizeMenu.
            FormRetencionIARegB = new Formulario.General.FrmRetencionIARegB
            {
                WindowState = FormWindowState.Maximized,
                MdiParent = this,
                TopMost = true
            };
            return FormRetencionIARegB;
        }

        public Formulario.General.FrmRetencionIA_14D8 FormRetencionIA_14D8Initialize()
        {
            if (!FormInitialize(FormRetencionIA_14D8)) return null;

            FormRetencionIA_14D8 = new Formulario.General.FrmRetencionIA_14D8
            {
                MdiParent = this,
                TopMost = true
            };

            return FormRetencionIA_14D8;
        }

        /// <summary>
        /// Shared by four menu entries that differ only in the TipoImpresion each sets after this
        /// returns. The guard matches by type, so only one generic print window can be open.
        /// Choosing another report while it is open overwrites TipoImpresion on that same window.
        /// </summary>
        public Formulario.Impresiones.FrmImpresionGenerica FormImpresionGenericaInitialize()
        {
            if (!FormInitialize(FormImpresionGenerica)) return null;

            FormImpresionGenerica = new Formulario.Impresiones.FrmImpresionGenerica();
            FormImpresionGenerica.MdiParent = this;
            FormImpresionGenerica.TopMost = true;
            FormImpresionGenerica.Size = SizeMenu;

            return FormImpresionGenerica;
        }

        public Formulario.General.FrmRetirosPresuntos FormRetirosPresuntosInitialize()
        {
            if (!FormInitialize(FormRetirosPresuntos)) return null;

            FormRetirosPresuntos = new Formulario.General.FrmRetirosPresuntos();
            FormRetirosPresuntos.MdiParent = this;
            FormRetirosPresuntos.TopMost = true;
            FormRetirosPresuntos.Size = SizeMenu;
            return FormRetirosPresuntos;
        }

        public Formulario.General.FrmRetirosPresuntosFavorDuenos FormRetirosPresuntosFavorDuenosInitialize()
        {
            if (!FormInitialize(FormRetirosPresuntosFavorDuenos)) return null;

            FormRetirosPresuntosFavorDuenos = new Formulario.General.FrmRetirosPresuntosFavorDuenos();
            FormRetirosPresuntosFavorDuenos.MdiParent = this;
            FormRetirosPresuntosFavorDuenos.TopMost = true;

            return FormRetirosPresuntosFavorDuenos;
        }

        /// <summary>
        /// This is the only Initialize method that runs ComposicionValida, and it does so before
        /// FormInitialize. An invalid composition therefore shows its warning and returns null
        /// without starting the loading screen. The field is named N16 while the type is N61; both
        /// are used as they stand.
        /// </summary>
        public Formulario.Certificados.FrmCertificadoN61 FrmCertificadoN16Initialize()
        {
            if (!ComposicionValida()) return null;

            if (!FormInitialize(FrmCertificadoN16)) return null;

            FrmCertificadoN16 = new Formulario.Certificados.FrmCertificadoN61();
            FrmCertificadoN16.MdiParent = this;
            FrmCertificadoN16.TopMost = true;

            return FrmCertificadoN16;
        }

        /// <summary>
        /// Opened by tsmPagoDeIsfut_Click only when context variable 14 is present and its Contexto
        /// is not "1".
        /// </summary>
        public Formulario.ISFUT.FrmISFUT FormISFUTInitialize()
        {
            if (!FormInitialize(FormISFUT)) return null;

            FormISFUT = new Formulario.ISFUT.FrmISFUT
            {
                MdiParent = this,
                TopMost = true
            };

            return FormISFUT;
        }

        public Formulario.Rec14RazonabilidadCPT.FrmIngresoDirectoINR FormIngresoDirectoINRInitialize()
        {
            if (!FormInitialize(FormIngresoDirectoINR)) return null;

            FormIngresoDirectoINR = new Formulario.Rec14RazonabilidadCPT.FrmIngresoDirectoINR()
            {
                MdiParent = this,
                TopMost = true
            };

            return FormIngresoDirectoINR;
        }

        /// <summary>
        /// The default ISFUT window, used when context variable 14 is missing or its Contexto is
        /// "1".
        /// </summary>
        public Formulario.ISFUT.FrmISFUT_CalculadoUsuario FormISFUT_CalculadoUsuarioInitialize()
        {
            if (!FormInitialize(FormISFUT_CalculadoUsuario)) return null;

            FormISFUT_CalculadoUsuario = new Formulario.ISFUT.FrmISFUT_CalculadoUsuario()
            {
                MdiParent = this,
                TopMost = true
            };

            return FormISFUT_CalculadoUsuario;
        }

        public Formulario.ComputoIngresos.FrmCompIngreso FrmCompIngresoInitialize()
        {
            if (!FormInitialize(FrmCompIngreso)) return null;

            FrmCompIngreso = new Formulario.ComputoIngresos.FrmCompIngreso()
            {
                MdiParent = this,
                TopMost = true
            };

            return FrmCompIngreso;
        }

        /// <summary>
        /// Backs the Base Imponible F22 Recuadro 12 menu entry; keeps its designed size.
        /// </summary>
        public Formulario.DDJJ.Recuadro12 Recuadro12Initialize()
        {
            if (!FormInitialize(Recuadro12)) return null;

            Recuadro12 = new Formulario.DDJJ.Recuadro12()
            {
                MdiParent = this,
                TopMost = true
            };

            return Recuadro12;
        }

        public Win.Formulario.General.FrmDistribucionesDesproporcionadas FormDistribucionesDesproporcionadasInitialize()
        {
            if (!FormInitialize(FormDistribucionesDesproporcionadas)) return null;

            FormDistribucionesDesproporcionadas = new Win.Formulario.General.FrmDistribucionesDesproporcionadas
            {
                MdiParent = this,
                TopMost = true
            };

            return FormDistribucionesDesproporcionadas;
        }


        public FrmControlRentasRetiradas FormControlRentasRetiradasInitialize()
        {
            if (!FormInitialize(FormControlRentasRetiradas)) return null;

            FormControlRentasRetiradas = new FrmControlRentasRetiradas
            {
                MdiParent = this,
                TopMost = true
            };

            return FormControlRentasRetiradas;
        }

        /// <summary>
        /// Sized to SizeMenu. RecalculoInternoPantallas builds a separate, unshown instance of the
        /// same type and does not touch this field.
        /// </summary>
        public Formulario.General.ControlRentasRetiradas.FrmMovimientosRREporReorganizaciones FormMovimientosRREporReorganizacionesInitialize()
        {
            if (!FormInitialize(FormMovimientosRREporReorganizaciones)) return null;

            FormMovimientosRREporReorganizaciones = new Formulario.General.ControlRentasRetiradas.FrmMovimientosRREporReorganizaciones
            {
                MdiParent = this,
                TopMost = true,
                Size = SizeMenu
            };
            return FormMovimientosRREporReorganizaciones;
        }

        #endregion

        #region Main

        /// <summary>
        /// Builds only the designer controls. Titles and menu visibility are applied later by
        /// FrmMenu_Load through RefreshLoadMenu, which reads Program.Contribuyente, so a
        /// contributor must be set before this form loads.
        /// </summary>
        public FrmMenu()
        {
            InitializeComponent();
        }

        #endregion Main

        #region Log del Formulario

        private void FrmMenu_Load(object sender, EventArgs e)
        {
            // The menu is configured before the validation message box so the window shows the
            // correct entries behind it.
            RefreshLoadMenu();
            using (Business.MotorCalculo.MotorRegimenBBll motorBll = new Business.MotorCalculo.MotorRegimenBBll())
            {
                // Any non-empty result turns on CcMensajeNegativoREE and is inserted into the
                // message as the name of the subtotal. The same block appears in CalculoRREE_FULL
                // and tsmCambioContrib_Click.
                string resultado = motorBll.MensajeValidacion();
                if (resultado != "")
                {
                    VarGlobal.CcMensajeNegativoREE = true;
                    MessageBox.Show(this, "Tiene valores negativos en un subtotal del " + resultado + ".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Regenera el menú recorriendo cada uno de los regímenes tributarios.
        /// </summary>
        private void PruebaGeneracionMenus()
        {
            // Sets the global regime to four literals in turn and rebuilds the menu for each. It
            // leaves VarGlobal.TipoRegimenContribuyente at "14 G", which changes the regime every
            // other method sees afterwards.
            VarGlobal.TipoRegimenContribuyente = "14 A";
            RefreshLoadMenu();

            VarGlobal.TipoRegimenContribuyente = "14 D3";
            RefreshLoadMenu();

            VarGlobal.TipoRegimenContribuyente = "14 D8";
            RefreshLoadMenu();

            VarGlobal.TipoRegimenContribuyente = "14 G";
            RefreshLoadMenu();
        }


        public void ReactivarTodosMenus()
        {
            // Casting each top-level item to ToolStripMenuItem holds because the designer puts
            // only menu items on BarraMenu. The inner "as" skips dropdown separators, and only the
            // second menu level is reset.
            foreach (ToolStripMenuItem menuItem in BarraMenu.Items)
            {
                foreach (var o in menuItem.DropDownItems)
                {
                    var subMenu = o as ToolStripMenuItem;
                    if (subMenu != null)
                        subMenu.Visible = true;
                }
            }
            // Re-enabled here because the contributor-type rule and the 14 D8 and 14 G rules
            // disable it. Without this, switching away from such a contributor would leave the FUR
            // button disabled.
            toolStripButtonFur.Enabled = true;

            // This fixed set of items gets Oculto with "NA" on every refresh, whatever the
            // contributor or regime, right after being made visible.
            tsmCalculoTEF.Oculto("NA");
            tsmAtribuciones.Oculto("NA");
            tsmEsquemaAtrib.Oculto("NA");             
            tsmConfigDonaciones.Oculto("NA");
            tsmDeterminacionIsfut.Oculto("NA");
            tsmAjusteAlMVSegúnArt17N8LetraALIR.Oculto("NA");
            tsmCantidadesDelInc2DelArt21DelPeriodo.Oculto("NA");
            tsmCreditosGastosRechazadosNoGravadosConTributacionArt21.Oculto("NA");
            tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño.Oculto("NA");
        }

        /// <summary>
        /// Activa o desactiva los submenus de forma manual de acuerdo a las condiciones del contribuyente y el regimén tributario.
        /// </summary>
        public void RefreshLoadMenu()
        {
            // Must come first so that Oculto calls from the previous contributor or regime do not
            // carry over into this one.
            ReactivarTodosMenus();
            
            tsmAcercaDeHr.Text = string.Format("HR - Régimen A y D{0}", Program.GlosaFull);
            // Title order: product name directly followed by Program.GlosaFull, then short name,
            // contributor type name, formatted RUT, regime string and application version. Regime
            // "14 D3" appears as "Régimen : 14 D3".
            Program.FormMenu.Text = string.Format("HR - Régimen A y D{0} / {1} - ({2}) / RUT : {3} / Régimen : {4} / V {5}", Program.GlosaFull, Program.Contribuyente.NombreCorto, Program.Contribuyente.TipoContrib.nombre, Program.Contribuyente.RutFormat, VarGlobal.TipoRegimenContribuyente, VarGlobal.AppVersion);
            tstContribuyente.Text = string.Format("{0} {1} {2}", Program.Contribuyente.ApePaterno, Program.Contribuyente.ApeMaterno, Program.Contribuyente.Nombre);
            // Replaces the "[X]" placeholder from the designer text with the regime, e.g. "Esquema
            // RLI, Empresas 14 A".
            tsmEsquemaControlReinv.Text = string.Format("Esquema RLI, Empresas {0}", VarGlobal.TipoRegimenContribuyente);
            // Replaces the "{0}" left in the designer text with Program.ContextoSocAcc.
            tsmMantSocio.Text = string.Format("Mantenedor {0}", Program.ContextoSocAcc);

            // Both debug-only entries follow Program.FlagModoDebug on every refresh, overriding
            // the designer's hidden default for tsmGenForm.
            tsmGenForm.Visible = Program.FlagModoDebug;
            tsmManEst.Visible = Program.FlagModoDebug;

            // Every regime other than "14 D3" gets Donaciones marked "CE"; tsmDonaciones_Click
            // likewise opens nothing outside 14 D3.
            if (VarGlobal.TipoRegimenContribuyente != "14 D3")
                tsmDonaciones.Oculto("CE");
            
            if (Program.Contribuyente.TipoContrib.IdTipoContrib == (int)Constantes.TipoContribuyente.SociedadAgrivola)
            {
                tsmMovimientosRREporReorganizaciones.Oculto("CE");
            }

            if (Program.Contribuyente.TipoContrib.IdTipoContrib == (int)Constantes.TipoContribuyente.SociedadProfesional)
            {
                tsmComputoDeIngresos.Oculto("CE");
            }

            // For both society types the FUR toolbar button is disabled and the FUR item marked,
            // as the 14 D8 and 14 G rules also do.
            if (Program.Contribuyente.TipoContrib.IdTipoContrib.In((int)Constantes.TipoContribuyente.SociedadAgrivola, (int) Constantes.TipoContribuyente.SociedadProfesional))
            {
                toolStripButtonFur.Enabled = false;
                tsmFur.Oculto("CE");
            }

            // Distribuciones desproporcionadas is marked for three contributor types. The 14 D8
            // and 14 G helpers also call Oculto on it, without the "CE" argument.
            if (Program.Contribuyente.TipoContrib.IdTipoContrib.In((int)Constantes.TipoContribuyente.SociedadAgrivola, (int)Constantes.TipoContribuyente.SociedadProfesional, (int)Constantes.TipoContribuyente.EmpresaIndividual))
            {
                tsmDistribucionesDesproporcionadas.Oculto("CE");
            }

            // TraspasoDdjj uses the same id list to decide aplicaIva. Ids in the list lose
            // Registro Exceso de Retiros and every other type loses Distribución de Dividendos, so
            // exactly one of the two is marked "CE" on each refresh.
            if (Program.Contribuyente.TipoContrib.IdTipoContrib.In(2, 4, 9, 5))
            {
                tsmRegistroExcesoRetiros.Oculto("CE");
            }
            else
            {
                tsmDistribucionDividendos.Oculto("CE");
            }

            // Each helper checks the regime itself, so at most one of the four acts. A regime
            // string matching none of them leaves only the "NA" and "CE" rules in effect. These
            // regime calls pass no argument to Oculto.
            OcultarOpciones14A();
            OcultarOpciones14D3();
            OcultarOpciones14D8();
            OcultarOpciones14G();
        }


        /// <summary>
        /// Writes the current menu state to a tab-separated text file, one row per top-level or
        /// second-level menu item; separators are skipped by the "as" cast.
        /// </summary>
        private void MenuToList()
        {
            string linea = "";
            foreach (ToolStripMenuItem menuItem in BarraMenu.Items)
            {
                // Top-level rows are always written as "SI", with the blank tag column and
                // upper-cased text.
                linea += "SI\t  \t" + menuItem.Text.ToUpper() + Environment.NewLine;
                foreach (var o in menuItem.DropDownItems)
                {
                    var subMenu = o as ToolStripMenuItem;
                    // Available is read instead of Visible because Visible reports false for any
                    // item whose dropdown is not open. Available keeps the item's own setting, so
                    // the dump is right while menus are closed.
                    if (subMenu != null)
                        linea += (subMenu.Available ? "SI" : "NO") +"\t" 
                            + (subMenu.Tag == null ? "  " : subMenu.Tag.ToString()) +"\t"
                            +subMenu.Text + Environment.NewLine;
                }
            }
            // The file name drops spaces from the regime: "14 D3" gives "MENU_14D3.txt". The
            // relative path resolves against the working directory, and WriteAllText replaces an
            // existing file.
            System.IO.File.WriteAllText("MENU_" + VarGlobal.TipoRegimenContribuyente.Replace(" ", "") + ".txt", linea);
        }


        private void OcultarOpciones14A()
        {
            // In with a single value is the same test as the == used by the other three helpers.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A"))
            {
                tsmCPTSimplificado.Oculto();
                tsmConceptoDdjj1923.Oculto();
                tsmCapturaBI14DLPConta.Oculto();
                tsmCapturaCPTSimpConta.Oculto();
            }
        }

        private void OcultarOpciones14D3()
        {
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                tsmAnexoDdjj1926.Oculto();
                tsmRec14RazonabilidadCPT.Oculto();
                tsmCapturarRLIDesdeArchivo.Oculto();
                tsmBaseImponibleF22Recuadro12.Oculto();
            }
        }

        private void OcultarOpciones14D8()
        {
            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
            {
                // 14 D8 marks the largest set, nineteen entries, and disables the FUR toolbar
                // button as the society-type rule does.
                toolStripButtonFur.Enabled = false;
                tsmAnexoDdjj1926.Oculto();
                tsmRec14RazonabilidadCPT.Oculto();
                tsmCapturarRLIDesdeArchivo.Oculto();
                tsmBaseImponibleF22Recuadro12.Oculto();
                tsmMovimientosRREporReorganizaciones.Oculto();
                tsmControlRentasRetiradas.Oculto();
                tsmIngresoDirectoINR.Oculto();
                tsmFur.Oculto();
                tsmRetirosPresuntos.Oculto();
                tsmPagoDeIsfut.Oculto();
                tsmRegistrosEmpresariales.Oculto();
                tsmRegistroExcesoRetiros.Oculto();
                tsmGastosRechazadosAsignados.Oculto();
                tsmRetirosPresuntosFavorDuenos.Oculto();
                tsmConfigPpua.Oculto();
                tsmCredImp.Oculto();
                tsmDeterIdpcVol.Oculto();
                tsmDeterRaiFinal.Oculto();
                tsmDistribucionesDesproporcionadas.Oculto();
            }
        }

        private void OcultarOpciones14G()
        {
            if (VarGlobal.TipoRegimenContribuyente == "14 G")
            {
                // 14 G marks eighteen entries and also disables the FUR toolbar button.
                toolStripButtonFur.Enabled = false;
                tsmMovimientosRREporReorganizaciones.Oculto();
                tsmControlRentasRetiradas.Oculto();
                tsmCPTSimplificado.Oculto();
                tsmFur.Oculto();
                tsmDonaciones.Oculto();
                tsmTerminoGiro.Oculto();
                tsmRetencionImpuestoAdicional.Oculto();
                tsmPagoDeIsfut.Oculto();
                tsmCapturaBI14DLPConta.Oculto();
                tsmCapturaCPTSimpConta.Oculto();
                tsmDeterIdpcVol.Oculto();
                tsmDeterRaiFinal.Oculto();
                tsmRegistrosEmpresariales.Oculto();
                tsmRegistroExcesoRetiros.Oculto();
                tsmAnexoDdjj1926.Oculto();
                tsmConceptoDdjj1923.Oculto();
                tsmSituacionTribDistrib.Oculto();
                tsmDistribucionesDesproporcionadas.Oculto();
            }
        }

        #endregion Form Menu Log

        #region SubForm Reload

        public void ReloadRli(Form frm)
        {
            // Nothing to reload when the RLI window was never created in this session.
            if (Program.FormMenu.FormRli == null) return;
            foreach (Form f in MdiChildren)
            {
                // Compares each child's type name with the Name property of FormRli, so this only
                // matches while that instance's Name equals its type name.
                if (f != null && f.GetType().Name == Program.FormMenu.FormRli.Name)
                {
                    // The old window is closed before FrmRliInitialize runs, which starts the
                    // loading screen and builds a fresh RLI sized to SizeMenu.
                    f.Close();
                    Program.FormMenu.BtnRli(true);
                    Program.FormMenu.FrmRliInitialize();
                    Program.FormMenu.FormRli.Show();
                    // The new RLI is sent behind the others and frm is raised, so the caller's
                    // window stays in front after the reload.
                    Program.FormMenu.FormRli.SendToBack();
                    frm.BringToFront();
                    frm.Refresh();
                    frm.Activate();
                    // Stops after the first match, so only one RLI window is rebuilt.
                    break;
                }
            }
        }

        /// <summary>
        /// Cierrar todos los formulario activos. Tiene un mensaje advertencia.
        /// </summary>
        /// <returns>Resultado booleano que es TRUE o FALSE segun el TIPO de MESNAJE DE ALERTA.</returns>
        public bool CierraFormularioActivos()
        {
            // Validando
            int x = 0;
            foreach (Form formulario in MdiChildren)
            {
                if (formulario != null)
                    x++;
            }

            // With no open children this returns true without asking, and the caller opens its
            // dialog straight away.
            if (x == 0) return true;

            // Mostrar el mensaje
            DialogResult result = MessageBox.Show(ResourceSelnoRix.MsgAdvVentanas, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Any answer other than Yes leaves every child open and returns false, and each caller
            // then returns without opening anything.
            if (result != DialogResult.Yes)
                return false;

            // Proceso de cierre
            foreach (Form formulario in MdiChildren)
            {
                if (formulario != null)
                    formulario.Close();
            }

            return true;
        }

        /// <summary>
        /// Cierra todos los formularios MDI que se encuentren activos.
        /// </summary>
        /// <param name="frm">Encontrar un formulario especial para que se cierre y no los otros.</param>
        /// <param name="reloadRLI">Recargar RLI activa. Por definición es TRUE</param>
        /// <returns>Resultado booleano que es TRUE o FALSE segun el TIPO de MESNAJE DE ALERTA.</returns>
        public bool CierraFormularioActivos(Form frm, bool reloadRLI = true)
        {
            // Validando
            List<Form>  lista = new List<Form>();
            // Excludes frm by comparing its Name with each child's type name; a null frm excludes
            // nothing. LogicaCerrarPantallaRecalculo passes the menu itself, whose designer Name
            // is "FrmMenu", so no child is excluded there.
            foreach (Form formulario in MdiChildren)
                if (formulario != null)
                    if ((frm == null || frm.Name != formulario.GetType().Name))
                        lista.Add(formulario);

            // Nothing to close apart from frm means no prompt and a true result.
            if (lista.Count == 0) return true;

            // Mostrar el mensaje
            DialogResult result = MessageBox.Show(ResourceSelnoRix.MsgFormCompAct, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result != DialogResult.Yes)
                return false;

            foreach (Form formulario in lista)
            {
                // With reloadRLI true, the RLI child is closed and rebuilt behind the others. With
                // false it is neither closed nor rebuilt and stays open as it was.
                if (Program.FormMenu.FormRli != null && Program.FormMenu.FormRli.Name == formulario.GetType().Name)
                {
                    if (reloadRLI)
                    {
                        formulario.Close();
                        Program.FormMenu.BtnRli(true);
                        Program.FormMenu.FrmRliInitialize();
                        Program.FormMenu.FormRli.Show();
                        Program.FormMenu.FormRli.SendToBack();
                    }
                }
                else
                    formulario.Close();
            }

            // After the closes, frm is brought forward and activated so it keeps focus.
            if (frm != null)
            {
                frm.BringToFront();
                frm.Refresh();
                frm.Activate();
            }
            return true;
        }

        #endregion

        #region Logica de los Eventos y del Menú


        private bool LogicaCerrarPantallaRecalculo()
        {
            // The prompt to close windows appears only when AuditoriaBll reports a pending
            // recalculation; otherwise this returns true at once.
            bool r = AuditoriaBll.DebeReCalculoMotor();
            if (r)
            {
                // Passing the menu itself excludes no child, and the true flag rebuilds RLI
                // instead of leaving it closed. A false result, when the user declines, stops the
                // caller from opening its window.
                bool res = Program.FormMenu.CierraFormularioActivos(this, true);
                if (!res)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Lógica para el cambio de contribuyente.
        /// Es la responsable de cerrar todos los formularios activos y obtener un contribuyente valido.
        /// </summary>
        private void LogicaCambioContribuyente()
        {
            // Si la operación es negativa cancelar la operación.
            DialogResult result = MessageBox.Show(ResourceSelnoRix.MsgCamContrib, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Declining here cancels the whole change before any window is closed or any data is
            // transferred.
            if (result != DialogResult.Yes)
                return;

            // Cerrar todos los popups existentes
            foreach (Form form in MdiChildren)
            {
                // Windows close without the CierraFormularioActivos prompt, and RLI is not
                // rebuilt.
                if (form != null)
                    form.Close();
            }

            // actualizar archivos para ambiente siguiente expediente			
            try
            {
                // The transfer runs for the outgoing contributor, before Program.Contribuyente
                // changes; TraspasoDdjj starts with CalculoRREE_FULL.
                TraspasoDdjj();
            }
            catch (Exception ex)
            {
                // The loading screen is cancelled before the error box is shown, then the process
                // ends with exit code 1.
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
                MessageBox.Show("Error al tratar de generar archivos de TRASPASO DDJJ : " + ex.Message, Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            finally
            {
                // Cancels any loading screen left running by an earlier ShowCargando, for example
                // one started by FormInitialize.
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
            }

            // Efectuar el cambio de contribuyente
            try
            {
                Formulario.General.FrmContribuyenteSelect form = new Formulario.General.FrmContribuyenteSelect();
                // Modal selection; a result other than OK keeps the previous contributor active,
                // although its windows are already closed and its data already transferred.
                DialogResult formResult = form.ShowDialog();
                if (formResult == DialogResult.OK)
                {
                    // The loading screen covers the environment switch and the menu refresh that
                    // follow.
                    Program.FormMenu.ShowCargando();
                    // The contributor must be set before EntornoTrabajoContribuyente and
                    // RefreshLoadMenu, which both read Program.Contribuyente.
                    Program.Contribuyente = form.ContribSelected;
                    // Clears the negative-subtotal flag left from the previous contributor;
                    // tsmCambioContrib_Click runs the validation again after this method returns.
                    VarGlobal.CcMensajeNegativoREE = false;
                    Program.EntornoTrabajoContribuyente();
                    form.Close();
                    RefreshLoadMenu();
                }
            }
            finally
            {
                // Runs whether or not a contributor was chosen. Exceptions from the selection are
                // not caught here and reach the caller after the cancel.
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
            }
        }

        private void LogicaGenFormulario()
        {
            // Generar cntrols y asignarlo
            GeneradorFormulario.GenForm.GenCodigoFrmTreeView();

            // Generar form
            GeneradorFormulario.GenForm.GenFormulario();

            // Shown after both generator steps finish; an exception from either step skips it.
            MessageBox.Show("Proceso Terminado", Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        private void RecalculoInternoPantallas()
        {
            // Only regimes 14 A and 14 G run this step. It builds an unshown
            // FrmMovimientosRREporReorganizaciones just to call CalculoReajusteValoresDirecto,
            // independent of the FormMovimientosRREporReorganizaciones field.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                new Formulario.General.ControlRentasRetiradas.FrmMovimientosRREporReorganizaciones().CalculoReajusteValoresDirecto();
            }
        }


        /// <summary>
        /// Procesa el recalculo del motor general y la pantalla de los masivos de socios
        /// </summary>
        public void CalculoRREE()
        {

            Business.MotorCalculo.OrquestadorBll orquestadorBll = null;
            // A new StringBuilder on each run, so the motor log holds only this recalculation.
            VarGlobal.LogMotorCalculo = new System.Text.StringBuilder();
            try
            {
                // Disparo recalculo del Cred Imp
                CreditoImpuestoBll.CalculoCredImpCat();

                // Constantes.GetTipoAnexoSegunTipoRegimen gives the structure type, and the motor
                // below runs only when it is EMPRESARIAL.
                int tipoEstructura = Constantes.GetTipoAnexoSegunTipoRegimen("");

                // For 14 D3 and 14 D8 the CPT recalculation runs after the tax-credit
                // recalculation and before the motor.
                if (VarGlobal.TipoRegimenContribuyente.In("14 D3", "14 D8"))
                {
                   CalculoCPT();
                }

                if (tipoEstructura.In((int)Constantes.TipoEstructura.EMPRESARIAL))
                {
                    // The using block disposes the motor as soon as Procesar returns, even when it
                    // throws.
                    using (Business.MotorCalculo.MotorRegimenBBll motor = new Business.MotorCalculo.MotorRegimenBBll())
                    {
                        motor.Procesar(tipoEstructura, Program.Contribuyente);
                    }
                }

                // Procesar la auditoria.
                AuditoriaDto auditoria = new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.Atributiva,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.ProcesoRecalculo,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Recálculo,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                };
                // The audit row is written only after every step above succeeded. This method has
                // no catch, so any exception skips the audit and propagates to the caller.
                AuditoriaBll.GuardarAuditoria(auditoria);
            }

            finally
            {
                if (orquestadorBll != null)
                    orquestadorBll.Dispose();
            }
        }


        public void CalculoRREE_IDPC()
        {
            // The list from DeterminaImpuestoVoluntario is passed unchanged to
            // ProcesoImpuestoVoluntario, together with the connected user and the current regime.
            var lista = SubCalculoMotorBll.DeterminaImpuestoVoluntario(VarGlobal.TipoRegimenContribuyente);
            SubCalculoMotorBll.ProcesoImpuestoVoluntario(lista, Program.UsrConectado, VarGlobal.TipoRegimenContribuyente);

        }


        public void CalculoRREE_FULL()
        {
            // When no recalculation is pending, every step in this block is skipped and only the
            // negative-subtotal check below runs.
            bool r = AuditoriaBll.DebeReCalculoMotor();
            if (r)
            {
                // Order: the internal reorganization adjustment first, then the general motor,
                // then the voluntary IDPC step on top of its results.
                RecalculoInternoPantallas();
                CalculoRREE();
                CalculoRREE_IDPC();

                // Percepciones are transferred only for regimes 14 A and 14 G, after the motor has
                // run.
                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                    PercepcionesDal.TraspasoPercepciones();

                // The RLI tree is refreshed only when FormRli has been set, using the structure
                // type from Constantes.GetTipoEstructura.
                if (Program.FormMenu.FormRli != null)
                    Program.FormMenu.FormRli.ucTreeViewMenu1.RefreshMontoArbol(Constantes.GetTipoEstructura(""));
                // PPUA values are computed through a new, unshown FrmPPUA instance.
                new Formulario.RLI.FrmPPUA().CalcularValores();
            }

            // The negative-subtotal validation runs on every call, whether or not a recalculation
            // took place.
            using (Business.MotorCalculo.MotorRegimenBBll motorBll = new Business.MotorCalculo.MotorRegimenBBll())
            {
                string resultado = motorBll.MensajeValidacion();
                if (resultado != "")
                {
                    VarGlobal.CcMensajeNegativoREE = true;
                    MessageBox.Show(this, "Tiene valores negativos en un subtotal del " + resultado + ".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }


        }

        
        /// <summary>
        /// Calcula el CALCULO DE CPT Desproporcionadas
        /// </summary>
        public void CalculoCPT()
        {
            // The contributor record is looked up by VarGlobal.IdContribuyente, while the
            // recalculation also receives Program.Contribuyente.Id and the connected user's id and
            // login.
            ContribuyenteDto ContribuyenActual = Business.ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);

            // Pagina Cap Propio Trib
            Business.CPTImpSimplificadoBll.RecalculoCPT(2022, Program.Contribuyente.Id, VarGlobal.TipoRegimenContribuyente, ContribuyenActual, Program.UsrConectado.UsrIdUsuario, Program.UsrConectado.UsrLogin);
        }

        /// <summary>
        /// Proceso para traspasar los datos de las ddjj y el f22 a sus tablas acces.
        /// </summary>
        public void TraspasoDdjj()
        {
            try
            {
                // The full recalculation comes first, so the transferred DDJJ and F22 data reflect
                // the latest motor results.
                CalculoRREE_FULL();

                // Mover la base de datos maestra de ddjj e informes
                if (Directory.Exists(VarGlobal.PathFileMaDbTraspasoDDJJDestino))
                    File.Delete(VarGlobal.PathFileMaDbTraspasoDDJJDestino);
                else
                    File.Copy(VarGlobal.PathFileMaDbTraspasoDDJJOrigen, VarGlobal.PathFileMaDbTraspasoDDJJDestino, true);

                if (Directory.Exists(VarGlobal.PathFileMaDbTraspasoF22Destino))
                    File.Delete(VarGlobal.PathFileMaDbTraspasoF22Destino);
                else
                    File.Copy(VarGlobal.PathFileMaDbTraspasoF22Origen, VarGlobal.PathFileMaDbTraspasoF22Destino, true);

                // Verificar el tipo de contribuyente para saber si aplica IVA en el retiro
                int tipoContrib = Program.Contribuyente.TipoContrib.IdTipoContrib;
                // aplicaIva is true for every contributor type outside the id list that
                // RefreshLoadMenu also uses, and false for those four ids.
                bool aplicaIva = false;
                if (!new[] { 2, 4, 9, 5 }.Contains(tipoContrib))
                    aplicaIva = true;

                // DDJJ 1929 is loaded only when context variable 18 exists and its Flag is true; a
                // missing variable skips it.
                VarContextoDto configDdjj1929 = Business.VariableContextoBll.ObtenerVariableContexto(18, false);
                if (configDdjj1929 != null && configDdjj1929.Flag == true)
                    Business.MicrosoftAccess.MaTraspasosBll.CargarDeclaracionJurada1929();

                // Solo si el Regimen es 14A, 14G o 14D3
                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                {
                    // Regimes 14 A, 14 G and 14 D3 load DDJJ 1909; 14 D8 loads 1947 instead,
                    // further down.
                    Business.MicrosoftAccess.MaTraspasosBll.CargarDeclaracionJurada1909(Program.Contribuyente.Id, Program.Contribuyente.TipoContrib.nombre);
                }

                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                {
                    int tipoEstructura = Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente);
                    // DDJJ 1926 needs the structure type of the regime and is loaded only for 14 A
                    // and 14 G.
                    Business.MicrosoftAccess.MaTraspasosBll.CargarDeclaracionJurada1926(tipoEstructura);
                }

                if (VarGlobal.TipoRegimenContribuyente.In("14 D8"))
                    Business.MicrosoftAccess.MaTraspasosBll.CargarDeclaracionJurada1947();

                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                    Business.MicrosoftAccess.MaTraspasosBll.CargarDeclaracionJurada1948(VarGlobal.TipoRegimenContribuyente, aplicaIva, Program.Contribuyente.Id, 2023, 2022);
              
                // RUT text is number, hyphen, check digit: Rut 12345678 with RutDv "5" gives
                // "12345678-5".
                string rut = Program.Contribuyente.Rut + "-" + Program.Contribuyente.RutDv;
                // The base F22 load, the additional-tax withholding and box 7 run for every
                // regime; the boxes after them depend on the regime.
                Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22(Program.Contribuyente.Id, rut, VarGlobal.TipoRegimenContribuyente, 2023);
                Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22RetencionIA(Program.Contribuyente.TipoContrib.IdTipoContrib, 0, Program.Contribuyente.Id, 2023, VarGlobal.TipoRegimenContribuyente, 2022);
                Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro7();


                // Como el método de traspaso no toma los valores del RLI ese ocupa esta tablada para realizar los calculos.
                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                {
                    // Regimes 14 A and 14 G load boxes 12 to 16.
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro12(VarGlobal.TipoRegimenContribuyente);
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro13(VarGlobal.TipoRegimenContribuyente);
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro14();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro15_14A();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro16_14A();
                }

                if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
                {
                    // Regime 14 D3 loads boxes 17 to 21.
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro17();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro18(VarGlobal.TipoRegimenContribuyente);
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro19();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro20_14D3();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro21_14D3();
                }

                if (VarGlobal.TipoRegimenContribuyente.In("14 D8"))
                {
                    // Regime 14 D8 loads box 22 and, depending on context variable 15, box 23.
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro22();

                    VarContextoDto empresaRetiro = Business.VariableContextoBll.ObtenerVariableContexto(15, false);
                    // Box 23 is loaded only when context variable 15 equals EmpresaRetiroProp. A
                    // missing variable or amount leaves it out, as the default 0 does.
                    if (empresaRetiro?.ValorMonto == (int)Constantes.EmpresaRetiro.EmpresaRetiroProp)
                        Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro23();

                }

                if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                {
                    // Boxes 6, 8 and 9 are loaded last, for 14 A, 14 G and 14 D3 only.
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro6(Program.Contribuyente.Id, 2022, VarGlobal.TipoRegimenContribuyente);
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro8();
                    Business.MicrosoftAccess.MaTraspasoF22Bll.CargarF22Recuadro9();
                }

            }
            catch (Exception ex)
            {
                // The exception is handled by the "WIN" policy, then rethrown wrapped in
                // SelnoRixException with the generic error message. Both callers catch it, show it
                // and end the process.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "WIN");
                throw new CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }


        private bool ComposicionValida()
        {
            // An id of 0 means there is no current shareholder composition, and the check stops
            // here with its own warning.
            int compSocietId = Business.CompSocietBll.ExisteCompSocietVigente(Program.Contribuyente.Id);
            if (compSocietId == 0)
            {
                MessageBox.Show(ResourceSelnoRix.MsgRliNoExisteCompSociet, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The current composition must pass ValidaCompSociet; otherwise a different warning is
            // shown.
            bool x = Business.CompSocietBll.ValidaCompSociet(compSocietId);
            if (!x)
            {
                MessageBox.Show(ResourceSelnoRix.MsgRliNoValidCompSociet, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only 14 D8 adds a third check; the other regimes pass once the first two succeed.
            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
            {
                bool x2 = Business.CompSocietBll.ValidaCompSocietEmpNoAfec14D8();
                if (!x2)
                {
                    MessageBox.Show(ResourceSelnoRix.MsgValidacion14D8, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }
        #endregion Logica de los Eventos y del Menú

        #region Event Button
        
        /// <summary>
        /// Se ejecuta al CERRAR LA APLICACIÓN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMenu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The loading screen covers the session release and the slow DDJJ transfer that
            // follow.
            Program.FormMenu.ShowCargando();

            try
            {

                // The session is released only when at least one is in use.
                if (Program.HrSession != null)
                    if (Program.HrSession.TotalUsadas() > 0)
                        Program.HrSession.Dejar();
                // Closing the main window always runs the full transfer, so the files on disk
                // match the last state of this contributor.
                TraspasoDdjj();    // actualizar archivos para ambiente siguiente expediente			
            }
            catch (Exception ex)
            {
                // On failure the loading screen is cancelled, the error is shown and the process
                // ends with exit code 1.
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
                MessageBox.Show("Error al tratar de generar archivos de TRASPASO DDJJ : " + ex.Message, Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            finally
            {
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
            }
        }

        /// <summary>
        /// Salir de la aplicación.
        /// </summary>
        private void tsmSalir_Click(object sender, EventArgs e)
        {
            // Same session release as in FrmMenu_FormClosed.
            if (Program.HrSession != null)
                if(Program.HrSession.TotalUsadas() > 0)
                    Program.HrSession.Dejar();
            // Application.Exit closes the open forms and raises FormClosed, so FrmMenu_FormClosed
            // still runs the DDJJ transfer, with its own session check.
            Application.Exit();
        }

        #endregion

        #region Evento Verticales

        /// <summary>
        /// Abre el formulario FUR
        /// </summary>
        private void toolStripButtonFur_Click(object sender, EventArgs e)
        {
            Fur_Click();
        }

        private void Fur_Click()
        {
            // The button image turns active before the window is built. When FUR is already open,
            // Initialize returns null and FormFur still points at the open instance.
            Program.FormMenu.BtnFur(true);
            Program.FormMenu.FrmFurInitialize();

            // BringToFront and then Show: a new window is shown in front, and an open one is
            // raised.
            Program.FormMenu.FormFur.BringToFront();
            Program.FormMenu.FormFur.Show();
        }

        /// <summary>
        /// Efectúa la apertura del formulario RLI
        /// </summary>
        private void toolStripButtonRli_Click(object sender, EventArgs e)
        {
            Rli_Click();
        }

        private void Rli_Click()
        {
            // RLI opens only with a valid shareholder composition; otherwise ComposicionValida has
            // already shown its warning.
            if (!ComposicionValida()) return;

            Program.FormMenu.BtnRli(true);
            Program.FormMenu.FrmRliInitialize();

            Program.FormMenu.FormRli.BringToFront();
            Program.FormMenu.FormRli.Show();
        }

        #endregion

        #region Opciones del Menú

        /// <summary>
        /// Abre la ventana de Mantenedor de Socios.
        /// </summary>
        private void tsmCompSociet_Click(object sender, EventArgs e)
        {
            // Same pattern as every handler below: Initialize, then raise and show the field. If
            // the window was open, the field still holds it and that window is raised.
            Program.FormMenu.FrmCompSocietInitialize();

            Program.FormMenu.FormCompSociet.BringToFront();
            Program.FormMenu.FormCompSociet.Show();
        }

        /// <summary>
        /// Acerca de la versión de la aplicación.
        /// </summary>
        private void tsmAcercaDeHr_Click(object sender, EventArgs e)
        {
            // Modal dialog, outside the MDI area.
            new FrmAcerca().ShowDialog();
        }

        /// <summary>
        /// Abre el mantenedor de socios y accionistas.
        /// </summary>
        private void tsmMantSocio_Click(object sender, EventArgs e)
        {
            // Modal dialog; its menu text comes from Program.ContextoSocAcc in RefreshLoadMenu.
            new Formulario.General.Socios.FrmMantenedorSocios().ShowDialog();
        }

        /// <summary>
        /// Muestra opciones de Datos de la empresa.
        /// </summary>
        private void tsmParametros_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FrmParametrosInitialize();
            Program.FormMenu.FormParametros.BringToFront();
            Program.FormMenu.FormParametros.Show();
        }

        private void tsmSaldosIniciales_Click(object sender, EventArgs e)
        {
            // Always builds the initial-balance window with false.
            Program.FormMenu.FrmSaldoInicialInitialize(false);

            Program.FormMenu.FormSaldoInicial.BringToFront();
            Program.FormMenu.FormSaldoInicial.Show();
        }

        private void tsmPercepciones_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FrmPercepcionesInitialize();

            Program.FormMenu.FormPercepciones.BringToFront();
            Program.FormMenu.FormPercepciones.Show();
        }

        /// <summary>
        /// Proceso de cambio de contribuyente.
        /// </summary>
        private void tsmCambioContrib_Click(object sender, EventArgs e)
        {
            LogicaCambioContribuyente();

            // The validation runs even when the user declined the change or cancelled the
            // selection, so it may report on the previous contributor.
            using (Business.MotorCalculo.MotorRegimenBBll motorBll = new Business.MotorCalculo.MotorRegimenBBll())
            {
                string resultado = motorBll.MensajeValidacion();
                if (resultado != "")
                {
                    VarGlobal.CcMensajeNegativoREE = true;
                    MessageBox.Show(this, "Tiene valores negativos en un subtotal del " + resultado + ".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Proceso temporal para determinar si el Contribuyente tiene una estructura.
        /// </summary>
        private void tsmGenForm_Click(object sender, EventArgs e)
        {
            LogicaGenFormulario();
        }

        private void tsmRegistrosEmpresariales_Click(object sender, EventArgs e)
        {
            // Composition is checked first, then a pending recalculation may close the other
            // windows; either one failing stops the opening.
            if (!ComposicionValida()) return;
            if (!LogicaCerrarPantallaRecalculo())
                return;

            Program.FormMenu.FrmAnexo2BInitialize();
            Program.FormMenu.FormAnexo2B.BringToFront();
            Program.FormMenu.FormAnexo2B.Show();
        }

        private void tsmDistribuciones_Click(object sender, EventArgs e)
        {
            // Distribuciones needs a valid composition but no recalculation check.
            if (!ComposicionValida()) return;
            Program.FormMenu.FrmDistribucionEmpresaInitialize();
            Program.FormMenu.FormDistribucionEmpresa.BringToFront();
            Program.FormMenu.FormDistribucionEmpresa.Show();
        }

        private void tsmRli_Click(object sender, EventArgs e)
        {
            Rli_Click();
        }

        private void tsmFur_Click(object sender, EventArgs e)
        {
            Fur_Click();
        }

        private void tsmCredImp_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FrmCreditoImpuestoInitialize();
            Program.FormMenu.FormCreditoImpuesto.BringToFront();
            Program.FormMenu.FormCreditoImpuesto.Show();
        }

        private void tsmGastosRechazadosAsignados_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormGastosRechazadosInitialize();
            Program.FormMenu.FormGastosRechazados.BringToFront();
            Program.FormMenu.FormGastosRechazados.Show();
        }

        private void tsmSituacionTribDistrib_Click(object sender, EventArgs e)
        {
            if (!LogicaCerrarPantallaRecalculo())
                return;

            // 14 A, 14 G and 14 D3 open the withdrawals and dividends window; 14 D8 opens the
            // final-tax income window; any other regime opens nothing.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
            {
                Program.FormMenu.FormRetirosDividendosInitialize();
                Program.FormMenu.FormRetirosDividendos.BringToFront();
                Program.FormMenu.FormRetirosDividendos.Show();
            }
            if (VarGlobal.TipoRegimenContribuyente.In("14 D8"))
            {
                Program.FormMenu.FormRentasAfectasImpuestosFinalesInitialize();
                Program.FormMenu.FormRentasAfectasImpuestosFinales.BringToFront();
                Program.FormMenu.FormRentasAfectasImpuestosFinales.Show();
            }

        }

        private void tsmRegistroExcesoRetiros_Click(object sender, EventArgs e)
        {
            if (!LogicaCerrarPantallaRecalculo())
                return;

            // Opens only after LogicaCerrarPantallaRecalculo returns true.
            Program.FormMenu.FormExcesoRetiroInitialize();
            Program.FormMenu.FormExcesoRetiro.BringToFront();
            Program.FormMenu.FormExcesoRetiro.Show();
        }

        private void tsmEsquemaAtrib_Click(object sender, EventArgs e)
        {
        }

        private void tsmAtribuciones_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormAtribucionesTercerosInitialize();
            Program.FormMenu.FormAtribucionesTerceros.BringToFront();
            Program.FormMenu.FormAtribucionesTerceros.Show();
        }

        /// <summary>
        /// Cambia la vista de los distintos controles para dejarlos todos en cascada. (Boton)
        /// </summary>
        private void btnVista_Click(object sender, EventArgs e)
        {
            // Arranges every open MDI child in cascade.
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// Calcula los valores de REE de los distintos historiales de usuario.
        /// </summary>
        private void tsCalcRegEmp_Click(object sender, EventArgs e)
        {
            // Needs a valid composition, and a pending recalculation may close the open windows
            // before the calculation starts.
            if (!ComposicionValida()) return;
            if (!LogicaCerrarPantallaRecalculo()) return;

            ShowCargando();
            try
            {
                CalculoRREE_FULL();

                // The TopMost loading screen is cancelled before the completion message box so it
                // does not cover the dialog.
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();

                MessageBox.Show(this, ResourceSelnoRix.MsgTerminoCalculo, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The error is handled by the "WIN" policy and rethrown as SelnoRixException,
                // which leaves this handler; the finally still cancels the loading screen.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new CrossCutting.SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
            finally
            {
                if (Program.FormMenu.FormCargando != null)
                    Program.FormMenu.FormCargando.CancelCargando();
            }
        }

        private void tsmDeterIdpcVol_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormDetIdpcVoluntarioInitialize();
            Program.FormMenu.FormDetIdpcVoluntario.BringToFront();
            Program.FormMenu.FormDetIdpcVoluntario.Show();
        }

        private void tsmEsquemaControlReinv_Click(object sender, EventArgs e)
        {
            // Only 14 A and 14 G use Anexo4; every other regime, 14 D3 and 14 D8 included, gets
            // the 14D variant.
            if (new[] { "14 A", "14 G" }.Contains(VarGlobal.TipoRegimenContribuyente))
            {
                Program.FormMenu.FormAnexo4Initialize();
                Program.FormMenu.FormAnexo4.BringToFront();
                Program.FormMenu.FormAnexo4.Show();
            }
            else
            {
                Program.FormMenu.FormAnexo4_14DInitialize();
                Program.FormMenu.FormAnexo4_14D.BringToFront();
                Program.FormMenu.FormAnexo4_14D.Show();
            }
        }

        private void tsmDeterRaiFinal_Click(object sender, EventArgs e)
        {
            // A pending recalculation may close other windows before this one opens.
            if (!LogicaCerrarPantallaRecalculo())
                return;

            Program.FormMenu.FormDetRaiFinalInitialize();
            Program.FormMenu.FormDetRaiFinal.BringToFront();
            Program.FormMenu.FormDetRaiFinal.Show();
        }

        private void tsmRtaExterna_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormRentasFuenteExtranjeraInitialize();
            Program.FormMenu.FormRentasFuenteExtranjera.BringToFront();
            Program.FormMenu.FormRentasFuenteExtranjera.Show();
        }

        private void tsmOpeExterior_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormOpeExteriorInitialize();
            Program.FormMenu.FormOpeExterior.BringToFront();
            Program.FormMenu.FormOpeExterior.Show();
        }

        private void tsmDonaciones_Click(object sender, EventArgs e)
        {
            // Opens nothing outside 14 D3, the only regime for which RefreshLoadMenu leaves
            // Donaciones without "CE".
            if (VarGlobal.TipoRegimenContribuyente == "14 D3")
            {
                Program.FormMenu.FormDon14D3Initialize();
                Program.FormMenu.FormDon14D3.BringToFront();
                Program.FormMenu.FormDon14D3.Show();
            }
        }

        private void tsmAnexoDdjj1926_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormAnexoDDJJ1926Initialize();
            Program.FormMenu.FormAnexoDDJJ1926.BringToFront();
            Program.FormMenu.FormAnexoDDJJ1926.Show();
        }

        /// <summary>
        /// Resumen DDJJ anterior 1923 (Menú Resumen derecha)
        /// </summary>
        private void tsmConceptoDdjj1923_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormResumenDDJJ1923Initialize();
            Program.FormMenu.FormResumenDDJJ1923.BringToFront();
            Program.FormMenu.FormResumenDDJJ1923.Show();
        }

        private void tsmTerminoGiro_Click(object sender, EventArgs e)
        {
             // Needs a valid composition before either window opens.
             if (!ComposicionValida()) return;

             // 14 A, 14 G and 14 D3 use the B window; any other regime falls through to the 14D8
             // window.
             if (new[] {"14 A", "14 G", "14 D3"}.Contains(VarGlobal.TipoRegimenContribuyente))
             {
                 Program.FormMenu.FormTerminoGiroBInitialize();
                 Program.FormMenu.FormTerminoGiroB.BringToFront();
                 Program.FormMenu.FormTerminoGiroB.Show();
             }
             else
             {
                 Program.FormMenu.FormTerminoGiro14D8Initialize();
                 Program.FormMenu.FormTerminoGiro14D8.BringToFront();
                 Program.FormMenu.FormTerminoGiro14D8.Show();
             }
        }

        private void tsmRliDetalleCompleto_Click(object sender, EventArgs e)
        {
            // The RLI detail report needs a valid composition, unlike the other three
            // generic-print entries.
            if (!ComposicionValida()) return;

            Program.FormMenu.FormImpresionGenericaInitialize();
            // TipoImpresion is set after Initialize, so it also applies when an already-open
            // generic print window is reused.
            Program.FormMenu.FormImpresionGenerica.TipoImpresion = Constantes.TipoImpresion.RliResumida;
            Program.FormMenu.FormImpresionGenerica.BringToFront();
            Program.FormMenu.FormImpresionGenerica.Show();
        }

        /// <summary>
        /// Configuración PPUA
        /// </summary>
        private void tsmConfigPpua_Click(object sender, EventArgs e)
        {
            // Configuration dialogs first close all open windows, with confirmation, then open
            // modally; declining opens nothing.
            if (!CierraFormularioActivos()) return;
            FrmConfigPpua fg = new FrmConfigPpua();
            fg.ShowDialog();
        }

        /// <summary>
        /// Configuración de percepciones
        /// </summary>
        private void tsmConfigPercepciones_Click(object sender, EventArgs e)
        {
            if (!CierraFormularioActivos()) return;
            FrmConfigPercep fg = new FrmConfigPercep();
            fg.ShowDialog();
        }

        private void tsmConfigDonaciones_Click(object sender, EventArgs e)
        {
            if (!CierraFormularioActivos()) return;
            FrmConfigDon fg = new FrmConfigDon();
            fg.ShowDialog();
        }

        private void tsmConfigRtaExternas_Click(object sender, EventArgs e)
        {
            if (!CierraFormularioActivos()) return;
            FrmConfigRtaExt fg = new FrmConfigRtaExt();
            fg.ShowDialog();
        }

        private void tsmManEst_Click(object sender, EventArgs e)
        {
            new CL.CyvaVio.HyperRenta.Win.Formulario.Mantenedor.FrmEstructuraMant().ShowDialog();
        }
        
        private void tsmRetencionImpuestoAdicional_Click(object sender, EventArgs e)
        {
            // Two separate ifs: 14 A, 14 G and 14 D3 open RegB; 14 D8 opens the 14D8 window; any
            // other regime opens nothing.
            if (new[] {"14 A", "14 G", "14 D3"}.Contains(VarGlobal.TipoRegimenContribuyente))
            {
                Program.FormMenu.FormRetencionIARegBInitialize();
                Program.FormMenu.FormRetencionIARegB.BringToFront();
                Program.FormMenu.FormRetencionIARegB.Show();
            }

            if (VarGlobal.TipoRegimenContribuyente == "14 D8")
            {
                Program.FormMenu.FormRetencionIA_14D8Initialize();
                Program.FormMenu.FormRetencionIA_14D8.BringToFront();
                Program.FormMenu.FormRetencionIA_14D8.Show();
            }
        }

        private void tsmDistribucionDividendos_Click(object sender, EventArgs e)
        {
            // Same close-then-modal pattern as the other configuration entries.
            if (!CierraFormularioActivos()) return;
            FrmConfigDisDiv fg = new FrmConfigDisDiv();
            fg.ShowDialog();
        }

        private void tsmRetirosPresuntos_Click(object sender, EventArgs e)
        {
            // Presumed withdrawals need a valid composition before opening.
            if (!ComposicionValida()) return;

            Program.FormMenu.FormRetirosPresuntosInitialize();
            Program.FormMenu.FormRetirosPresuntos.BringToFront();
            Program.FormMenu.FormRetirosPresuntos.Show();
        }

        private void tsmRetirosPresuntosFavorDuenos_Click(object sender, EventArgs e)
        {
            if (!ComposicionValida()) return;

            Program.FormMenu.FormRetirosPresuntosFavorDuenosInitialize();
            Program.FormMenu.FormRetirosPresuntosFavorDuenos.BringToFront();
            Program.FormMenu.FormRetirosPresuntosFavorDuenos.Show();
        }

        private void tsmAjusteAlMVSegúnArt17N8LetraALIR_Click(object sender, EventArgs e)
        {
            // The composition check runs inside FrmCertificadoN16Initialize rather than in this
            // handler.
            Program.FormMenu.FrmCertificadoN16Initialize();
            Program.FormMenu.FrmCertificadoN16.BringToFront();
            Program.FormMenu.FrmCertificadoN16.Show();
        }

        private void tsmCantidadesDelInc2DelArt21DelPeriodo_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormImpresionGenericaInitialize();
            // The Article 21 quantities report of the period, through the shared generic print
            // window.
            Program.FormMenu.FormImpresionGenerica.TipoImpresion = Constantes.TipoImpresion.CantidadesArt21DelAnno;
            Program.FormMenu.FormImpresionGenerica.BringToFront();
            Program.FormMenu.FormImpresionGenerica.Show();
        }

        private void tsmCreditosGastosRechazadosNoGravadosConTributacionArt21_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormImpresionGenericaInitialize();
            Program.FormMenu.FormImpresionGenerica.TipoImpresion = Constantes.TipoImpresion.CantidadesGastosRechazados;
            Program.FormMenu.FormImpresionGenerica.BringToFront();
            Program.FormMenu.FormImpresionGenerica.Show();
        }

        private void tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormImpresionGenericaInitialize();
            Program.FormMenu.FormImpresionGenerica.TipoImpresion = Constantes.TipoImpresion.CantidadesArt21TransitoriasDeclaradaAntes17PagadaAhora;
            Program.FormMenu.FormImpresionGenerica.BringToFront();
            Program.FormMenu.FormImpresionGenerica.Show();
        }

        private void tsmCapturarRLIDesdeArchivo_Click(object sender, EventArgs e)
        {
            // Composition is checked before the user is asked to close the windows, so an invalid
            // composition never prompts.
            if (!ComposicionValida()) return;
            if (!CierraFormularioActivos()) return;

            CargaArchivoRLI cargaArchivoRli = new CargaArchivoRLI();
            // The file import runs modelessly from the menu, with every MDI child already closed.
            cargaArchivoRli.CargarArchivo();
        }

        private void tsmCPTSimplificado_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormCapPropioTribInitialize();
            Program.FormMenu.FormCapPropioTrib.BringToFront();
            Program.FormMenu.FormCapPropioTrib.Show();
        }

        private void tsmPagoDeIsfut_Click(object sender, EventArgs e)
        {
            // Obtener config del ISFUT 14D8
            VarContextoDto confingIsfut = Business.VariableContextoBll.ObtenerVariableContexto(14, false);
            // A missing context variable 14 counts as "1", and any other Contexto value selects
            // FrmISFUT.
            string tipoIsfut = confingIsfut == null ? "1" : confingIsfut.Contexto.ToString();

            if (tipoIsfut == "1")
            {
                Program.FormMenu.FormISFUT_CalculadoUsuarioInitialize();
                Program.FormMenu.FormISFUT_CalculadoUsuario.BringToFront();
                Program.FormMenu.FormISFUT_CalculadoUsuario.Show();
            }
            else
            {
                Program.FormMenu.FormISFUTInitialize();
                Program.FormMenu.FormISFUT.BringToFront();
                Program.FormMenu.FormISFUT.Show();
            }
        }

        private void tsmRec14RazonabilidadCPT_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormRec14RazonabilidadCPTInitialize();
            Program.FormMenu.FormRec14RazonabilidadCPT.BringToFront();
            Program.FormMenu.FormRec14RazonabilidadCPT.Show();
        }

        private void tsmDeterminacionIsfut_Click(object sender, EventArgs e)
        {
            // Same close-then-modal pattern as the other configuration entries.
            if (!CierraFormularioActivos()) return;
            new FrmConfigIsfut().ShowDialog();
        }

        private void tsmIngresoDirectoINR_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormIngresoDirectoINRInitialize();
            Program.FormMenu.FormIngresoDirectoINR.BringToFront();
            Program.FormMenu.FormIngresoDirectoINR.Show();
        }

        private void tsmBaseImponibleF22Recuadro12_Click(object sender, EventArgs e)
        {
            Program.FormMenu.Recuadro12Initialize();
            Program.FormMenu.Recuadro12.BringToFront();
            Program.FormMenu.Recuadro12.Show();
        }

        private void tsmCapturaBI14DLPConta_Click(object sender, EventArgs e)
        {
             // Same order as the RLI file capture: composition check, close windows, then import.
             if (!ComposicionValida()) return;
             if (!CierraFormularioActivos()) return;

            CargaArchivoRLI14D cargaArchivoRli = new CargaArchivoRLI14D();
            cargaArchivoRli.CargarArchivo();
        }

        private void tsmCapturaCPTSimpConta_Click(object sender, EventArgs e)
        {
            // Same order as the other capture entries; only the loader type differs.
            if (!ComposicionValida()) return;
            if (!CierraFormularioActivos()) return;

            CargaArchivoCPTSimp cargaArchivoRli = new CargaArchivoCPTSimp();
            cargaArchivoRli.CargarArchivo();
        }

        private void tsmCalculoTEF_Click(object sender, EventArgs e)
        {
            // The TEF configuration needs both a valid composition and all windows closed.
            if (!ComposicionValida()) return;
            if (!CierraFormularioActivos()) return;

            new FrmConfigCalTef().ShowDialog();
        }

        
        private void tsmMovimientosRREporReorganizaciones_Click(object sender, EventArgs e)
        {
            // Opens the reorganization movements window sized to SizeMenu, separate from the
            // unshown instance RecalculoInternoPantallas uses.
            Program.FormMenu.FormMovimientosRREporReorganizacionesInitialize();
            Program.FormMenu.FormMovimientosRREporReorganizaciones.BringToFront();
            Program.FormMenu.FormMovimientosRREporReorganizaciones.Show();
        }

        private void tsmComputoDeIngresos_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FrmCompIngresoInitialize();
            Program.FormMenu.FrmCompIngreso.BringToFront();
            Program.FormMenu.FrmCompIngreso.Show();
        }

        private void tsmDistribucionesDesproporcionadas_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormDistribucionesDesproporcionadasInitialize();
            Program.FormMenu.FormDistribucionesDesproporcionadas.BringToFront();
            Program.FormMenu.FormDistribucionesDesproporcionadas.Show();
        }

        private void tsmControlRentasRetiradas_Click(object sender, EventArgs e)
        {
            Program.FormMenu.FormControlRentasRetiradasInitialize();
            Program.FormMenu.FormControlRentasRetiradas.BringToFront();
            Program.FormMenu.FormControlRentasRetiradas.Show();
        }

        private void tsmIngresosDatosRLI_Click(object sender, EventArgs e)
        {
            // Same close-then-modal pattern as the other configuration entries.
            if (!CierraFormularioActivos()) return;
            FrmConfigIngresoRLI fg = new FrmConfigIngresoRLI();
            fg.ShowDialog();
        }

        #endregion



    }
}
