namespace CL.CyvaVio.HyperRenta.Win
{
    partial class FrmMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMenu));
            this.tsmContribuyente = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCambioContrib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmParametros = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCompSociet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSalir = new System.Windows.Forms.ToolStripMenuItem();
            this.BarraMenu = new System.Windows.Forms.MenuStrip();
            this.tsmFlujos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaldosIniciales = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDistribuciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPercepciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAtribuciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIngresoDirectoINR = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMovimientosRREporReorganizaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmControlRentasRetiradas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHerramientas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRli = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRec14RazonabilidadCPT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCPTSimplificado = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFur = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCredImp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRtaExterna = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDonaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTerminoGiro = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRetencionImpuestoAdicional = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRetirosPresuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCapturarRLIDesdeArchivo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPagoDeIsfut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmComputoDeIngresos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCapturaBI14DLPConta = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCapturaCPTSimpConta = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmInformesCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeterIdpcVol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeterRaiFinal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRegistrosEmpresariales = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEsquemaAtrib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEsquemaControlReinv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmRegistroExcesoRetiros = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpeExterior = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAnexoDdjj1926 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConceptoDdjj1923 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRliDetalleCompleto = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCantidadesDelInc2DelArt21DelPeriodo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaseImponibleF22Recuadro12 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSociosYAccionistas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSituacionTribDistrib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGastosRechazadosAsignados = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRetirosPresuntosFavorDuenos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmMantSocio = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDistribucionesDesproporcionadas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigPpua = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigPercepciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigDonaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmConfigRtaExternas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDistribucionDividendos = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeterminacionIsfut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCalculoTEF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmIngresosDatosRLI = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAyuda = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAcercaDeHr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmGenForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmManEst = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSubMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRli = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFur = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstContribuyente = new System.Windows.Forms.ToolStripTextBox();
            this.btnVista = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCalcRegEmp = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.BarraMenu.SuspendLayout();
            this.toolStripSubMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmContribuyente
            // 
            this.tsmContribuyente.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCambioContrib,
            this.tsmParametros,
            this.tsmCompSociet,
            this.toolStripSeparator3,
            this.tsmSalir});
            this.tsmContribuyente.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmContribuyente.ForeColor = System.Drawing.Color.Black;
            this.tsmContribuyente.Name = "tsmContribuyente";
            this.tsmContribuyente.Size = new System.Drawing.Size(116, 24);
            this.tsmContribuyente.Text = "Contribuyente";
            // 
            // tsmCambioContrib
            // 
            this.tsmCambioContrib.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmCambioContrib.Name = "tsmCambioContrib";
            this.tsmCambioContrib.Size = new System.Drawing.Size(269, 26);
            this.tsmCambioContrib.Text = "Seleccionar Contribuyente ";
            this.tsmCambioContrib.Click += new System.EventHandler(this.tsmCambioContrib_Click);
            // 
            // tsmParametros
            // 
            this.tsmParametros.Name = "tsmParametros";
            this.tsmParametros.Size = new System.Drawing.Size(269, 26);
            this.tsmParametros.Text = "Parámetros";
            this.tsmParametros.Click += new System.EventHandler(this.tsmParametros_Click);
            // 
            // tsmCompSociet
            // 
            this.tsmCompSociet.Name = "tsmCompSociet";
            this.tsmCompSociet.Size = new System.Drawing.Size(269, 26);
            this.tsmCompSociet.Text = "Composición Societaria";
            this.tsmCompSociet.Click += new System.EventHandler(this.tsmCompSociet_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(266, 6);
            // 
            // tsmSalir
            // 
            this.tsmSalir.Name = "tsmSalir";
            this.tsmSalir.Size = new System.Drawing.Size(269, 26);
            this.tsmSalir.Text = "Salir";
            this.tsmSalir.Click += new System.EventHandler(this.tsmSalir_Click);
            // 
            // BarraMenu
            // 
            this.BarraMenu.BackColor = System.Drawing.Color.White;
            this.BarraMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BarraMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmContribuyente,
            this.tsmFlujos,
            this.tsmHerramientas,
            this.tsmInformesCtrl,
            this.tsmSociosYAccionistas,
            this.tsmConfig,
            this.tsmAyuda});
            this.BarraMenu.Location = new System.Drawing.Point(0, 0);
            this.BarraMenu.Name = "BarraMenu";
            this.BarraMenu.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.BarraMenu.Size = new System.Drawing.Size(1312, 28);
            this.BarraMenu.TabIndex = 8;
            this.BarraMenu.Text = "menuStrip1";
            // 
            // tsmFlujos
            // 
            this.tsmFlujos.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSaldosIniciales,
            this.tsmDistribuciones,
            this.tsmPercepciones,
            this.tsmAtribuciones,
            this.tsmIngresoDirectoINR,
            this.tsmMovimientosRREporReorganizaciones,
            this.tsmControlRentasRetiradas});
            this.tsmFlujos.Name = "tsmFlujos";
            this.tsmFlujos.Size = new System.Drawing.Size(120, 24);
            this.tsmFlujos.Text = "Flujos y Saldos";
            // 
            // tsmSaldosIniciales
            // 
            this.tsmSaldosIniciales.Name = "tsmSaldosIniciales";
            this.tsmSaldosIniciales.Size = new System.Drawing.Size(522, 26);
            this.tsmSaldosIniciales.Text = "Saldos Iniciales";
            this.tsmSaldosIniciales.Click += new System.EventHandler(this.tsmSaldosIniciales_Click);
            // 
            // tsmDistribuciones
            // 
            this.tsmDistribuciones.Name = "tsmDistribuciones";
            this.tsmDistribuciones.Size = new System.Drawing.Size(522, 26);
            this.tsmDistribuciones.Text = "Distribuciones";
            this.tsmDistribuciones.Click += new System.EventHandler(this.tsmDistribuciones_Click);
            // 
            // tsmPercepciones
            // 
            this.tsmPercepciones.Name = "tsmPercepciones";
            this.tsmPercepciones.Size = new System.Drawing.Size(522, 26);
            this.tsmPercepciones.Text = "Percepciones";
            this.tsmPercepciones.Click += new System.EventHandler(this.tsmPercepciones_Click);
            // 
            // tsmAtribuciones
            // 
            this.tsmAtribuciones.Name = "tsmAtribuciones";
            this.tsmAtribuciones.Size = new System.Drawing.Size(522, 26);
            this.tsmAtribuciones.Text = "Atribuciones de 3ros.";
            this.tsmAtribuciones.Click += new System.EventHandler(this.tsmAtribuciones_Click);
            // 
            // tsmIngresoDirectoINR
            // 
            this.tsmIngresoDirectoINR.Name = "tsmIngresoDirectoINR";
            this.tsmIngresoDirectoINR.Size = new System.Drawing.Size(522, 26);
            this.tsmIngresoDirectoINR.Text = "Ingreso directo INR o rentas exentas";
            this.tsmIngresoDirectoINR.Click += new System.EventHandler(this.tsmIngresoDirectoINR_Click);
            // 
            // tsmMovimientosRREporReorganizaciones
            // 
            this.tsmMovimientosRREporReorganizaciones.Name = "tsmMovimientosRREporReorganizaciones";
            this.tsmMovimientosRREporReorganizaciones.Size = new System.Drawing.Size(522, 26);
            this.tsmMovimientosRREporReorganizaciones.Text = "Movimientos en el RRE por reorganizaciones";
            this.tsmMovimientosRREporReorganizaciones.Click += new System.EventHandler(this.tsmMovimientosRREporReorganizaciones_Click);
            // 
            // tsmControlRentasRetiradas
            // 
            this.tsmControlRentasRetiradas.Name = "tsmControlRentasRetiradas";
            this.tsmControlRentasRetiradas.Size = new System.Drawing.Size(522, 26);
            this.tsmControlRentasRetiradas.Text = "Control de rentas retiradas por TG mientras no haya adjudicación";
            this.tsmControlRentasRetiradas.Click += new System.EventHandler(this.tsmControlRentasRetiradas_Click);
            // 
            // tsmHerramientas
            // 
            this.tsmHerramientas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRli,
            this.tsmRec14RazonabilidadCPT,
            this.tsmCPTSimplificado,
            this.tsmFur,
            this.toolStripSeparator6,
            this.tsmCredImp,
            this.tsmRtaExterna,
            this.tsmDonaciones,
            this.tsmTerminoGiro,
            this.tsmRetencionImpuestoAdicional,
            this.tsmRetirosPresuntos,
            this.tsmCapturarRLIDesdeArchivo,
            this.tsmPagoDeIsfut,
            this.tsmComputoDeIngresos,
            this.tsmCapturaBI14DLPConta,
            this.tsmCapturaCPTSimpConta});
            this.tsmHerramientas.Name = "tsmHerramientas";
            this.tsmHerramientas.Size = new System.Drawing.Size(112, 24);
            this.tsmHerramientas.Text = "Herramientas";
            // 
            // tsmRli
            // 
            this.tsmRli.Name = "tsmRli";
            this.tsmRli.Size = new System.Drawing.Size(323, 26);
            this.tsmRli.Text = "Determinación RLI";
            this.tsmRli.Click += new System.EventHandler(this.tsmRli_Click);
            // 
            // tsmRec14RazonabilidadCPT
            // 
            this.tsmRec14RazonabilidadCPT.Name = "tsmRec14RazonabilidadCPT";
            this.tsmRec14RazonabilidadCPT.Size = new System.Drawing.Size(323, 26);
            this.tsmRec14RazonabilidadCPT.Text = "Rec14: Razonabilidad CPT";
            this.tsmRec14RazonabilidadCPT.Click += new System.EventHandler(this.tsmRec14RazonabilidadCPT_Click);
            // 
            // tsmCPTSimplificado
            // 
            this.tsmCPTSimplificado.Name = "tsmCPTSimplificado";
            this.tsmCPTSimplificado.Size = new System.Drawing.Size(323, 26);
            this.tsmCPTSimplificado.Text = "CPT Simplificado";
            this.tsmCPTSimplificado.Click += new System.EventHandler(this.tsmCPTSimplificado_Click);
            // 
            // tsmFur
            // 
            this.tsmFur.Name = "tsmFur";
            this.tsmFur.Size = new System.Drawing.Size(323, 26);
            this.tsmFur.Text = "Fondo Utilidades Reinvertidas";
            this.tsmFur.Click += new System.EventHandler(this.tsmFur_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(320, 6);
            // 
            // tsmCredImp
            // 
            this.tsmCredImp.Name = "tsmCredImp";
            this.tsmCredImp.Size = new System.Drawing.Size(323, 26);
            this.tsmCredImp.Text = "IDPC e Imputación Créditos";
            this.tsmCredImp.Click += new System.EventHandler(this.tsmCredImp_Click);
            // 
            // tsmRtaExterna
            // 
            this.tsmRtaExterna.Name = "tsmRtaExterna";
            this.tsmRtaExterna.Size = new System.Drawing.Size(323, 26);
            this.tsmRtaExterna.Text = "Rentas gravadas en el exterior";
            this.tsmRtaExterna.Click += new System.EventHandler(this.tsmRtaExterna_Click);
            // 
            // tsmDonaciones
            // 
            this.tsmDonaciones.Name = "tsmDonaciones";
            this.tsmDonaciones.Size = new System.Drawing.Size(323, 26);
            this.tsmDonaciones.Text = "Donaciones";
            this.tsmDonaciones.Click += new System.EventHandler(this.tsmDonaciones_Click);
            // 
            // tsmTerminoGiro
            // 
            this.tsmTerminoGiro.Name = "tsmTerminoGiro";
            this.tsmTerminoGiro.Size = new System.Drawing.Size(323, 26);
            this.tsmTerminoGiro.Text = "Término de Giro";
            this.tsmTerminoGiro.Click += new System.EventHandler(this.tsmTerminoGiro_Click);
            // 
            // tsmRetencionImpuestoAdicional
            // 
            this.tsmRetencionImpuestoAdicional.Name = "tsmRetencionImpuestoAdicional";
            this.tsmRetencionImpuestoAdicional.Size = new System.Drawing.Size(323, 26);
            this.tsmRetencionImpuestoAdicional.Text = "Retención Impuesto Adicional";
            this.tsmRetencionImpuestoAdicional.Click += new System.EventHandler(this.tsmRetencionImpuestoAdicional_Click);
            // 
            // tsmRetirosPresuntos
            // 
            this.tsmRetirosPresuntos.Name = "tsmRetirosPresuntos";
            this.tsmRetirosPresuntos.Size = new System.Drawing.Size(323, 26);
            this.tsmRetirosPresuntos.Text = "Retiros Presuntos";
            this.tsmRetirosPresuntos.Click += new System.EventHandler(this.tsmRetirosPresuntos_Click);
            // 
            // tsmCapturarRLIDesdeArchivo
            // 
            this.tsmCapturarRLIDesdeArchivo.Name = "tsmCapturarRLIDesdeArchivo";
            this.tsmCapturarRLIDesdeArchivo.Size = new System.Drawing.Size(323, 26);
            this.tsmCapturarRLIDesdeArchivo.Text = "Capturar RLI desde archivo";
            this.tsmCapturarRLIDesdeArchivo.Click += new System.EventHandler(this.tsmCapturarRLIDesdeArchivo_Click);
            // 
            // tsmPagoDeIsfut
            // 
            this.tsmPagoDeIsfut.Name = "tsmPagoDeIsfut";
            this.tsmPagoDeIsfut.Size = new System.Drawing.Size(323, 26);
            this.tsmPagoDeIsfut.Text = "Pago de ISFUT";
            this.tsmPagoDeIsfut.Click += new System.EventHandler(this.tsmPagoDeIsfut_Click);
            // 
            // tsmComputoDeIngresos
            // 
            this.tsmComputoDeIngresos.Name = "tsmComputoDeIngresos";
            this.tsmComputoDeIngresos.Size = new System.Drawing.Size(323, 26);
            this.tsmComputoDeIngresos.Text = "Cómputo de Ingresos";
            this.tsmComputoDeIngresos.Click += new System.EventHandler(this.tsmComputoDeIngresos_Click);
            // 
            // tsmCapturaBI14DLPConta
            // 
            this.tsmCapturaBI14DLPConta.Name = "tsmCapturaBI14DLPConta";
            this.tsmCapturaBI14DLPConta.Size = new System.Drawing.Size(323, 26);
            this.tsmCapturaBI14DLPConta.Text = "Captura BI 14D LP Conta";
            this.tsmCapturaBI14DLPConta.Click += new System.EventHandler(this.tsmCapturaBI14DLPConta_Click);
            // 
            // tsmCapturaCPTSimpConta
            // 
            this.tsmCapturaCPTSimpConta.Name = "tsmCapturaCPTSimpConta";
            this.tsmCapturaCPTSimpConta.Size = new System.Drawing.Size(323, 26);
            this.tsmCapturaCPTSimpConta.Text = "Captura CPT Simplificado LP Conta";
            this.tsmCapturaCPTSimpConta.Click += new System.EventHandler(this.tsmCapturaCPTSimpConta_Click);
            // 
            // tsmInformesCtrl
            // 
            this.tsmInformesCtrl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDeterIdpcVol,
            this.tsmDeterRaiFinal,
            this.tsmRegistrosEmpresariales,
            this.tsmEsquemaAtrib,
            this.tsmEsquemaControlReinv,
            this.toolStripSeparator4,
            this.tsmRegistroExcesoRetiros,
            this.tsmOpeExterior,
            this.tsmAnexoDdjj1926,
            this.tsmConceptoDdjj1923,
            this.tsmRliDetalleCompleto,
            this.tsmCantidadesDelInc2DelArt21DelPeriodo,
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21,
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño,
            this.tsmBaseImponibleF22Recuadro12});
            this.tsmInformesCtrl.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsmInformesCtrl.Name = "tsmInformesCtrl";
            this.tsmInformesCtrl.Size = new System.Drawing.Size(159, 24);
            this.tsmInformesCtrl.Text = "Informes y Controles";
            // 
            // tsmDeterIdpcVol
            // 
            this.tsmDeterIdpcVol.Name = "tsmDeterIdpcVol";
            this.tsmDeterIdpcVol.Size = new System.Drawing.Size(611, 26);
            this.tsmDeterIdpcVol.Text = "Determinación IDPC Voluntario";
            this.tsmDeterIdpcVol.Click += new System.EventHandler(this.tsmDeterIdpcVol_Click);
            // 
            // tsmDeterRaiFinal
            // 
            this.tsmDeterRaiFinal.Name = "tsmDeterRaiFinal";
            this.tsmDeterRaiFinal.Size = new System.Drawing.Size(611, 26);
            this.tsmDeterRaiFinal.Text = "Determinación de RAI al término del Ejercicio";
            this.tsmDeterRaiFinal.Click += new System.EventHandler(this.tsmDeterRaiFinal_Click);
            // 
            // tsmRegistrosEmpresariales
            // 
            this.tsmRegistrosEmpresariales.Name = "tsmRegistrosEmpresariales";
            this.tsmRegistrosEmpresariales.Size = new System.Drawing.Size(611, 26);
            this.tsmRegistrosEmpresariales.Text = "Registro de Rentas Empresariales";
            this.tsmRegistrosEmpresariales.Click += new System.EventHandler(this.tsmRegistrosEmpresariales_Click);
            // 
            // tsmEsquemaAtrib
            // 
            this.tsmEsquemaAtrib.Name = "tsmEsquemaAtrib";
            this.tsmEsquemaAtrib.Size = new System.Drawing.Size(611, 26);
            this.tsmEsquemaAtrib.Text = "Esquema RLI y Atribución de Renta";
            this.tsmEsquemaAtrib.Click += new System.EventHandler(this.tsmEsquemaAtrib_Click);
            // 
            // tsmEsquemaControlReinv
            // 
            this.tsmEsquemaControlReinv.Name = "tsmEsquemaControlReinv";
            this.tsmEsquemaControlReinv.Size = new System.Drawing.Size(611, 26);
            this.tsmEsquemaControlReinv.Text = "Esquema RLI, Empresas [X]";
            this.tsmEsquemaControlReinv.Click += new System.EventHandler(this.tsmEsquemaControlReinv_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(608, 6);
            // 
            // tsmRegistroExcesoRetiros
            // 
            this.tsmRegistroExcesoRetiros.Name = "tsmRegistroExcesoRetiros";
            this.tsmRegistroExcesoRetiros.Size = new System.Drawing.Size(611, 26);
            this.tsmRegistroExcesoRetiros.Text = "Registro Exceso de Retiros";
            this.tsmRegistroExcesoRetiros.Click += new System.EventHandler(this.tsmRegistroExcesoRetiros_Click);
            // 
            // tsmOpeExterior
            // 
            this.tsmOpeExterior.Name = "tsmOpeExterior";
            this.tsmOpeExterior.Size = new System.Drawing.Size(611, 26);
            this.tsmOpeExterior.Text = "Operaciones en el Exterior";
            this.tsmOpeExterior.Click += new System.EventHandler(this.tsmOpeExterior_Click);
            // 
            // tsmAnexoDdjj1926
            // 
            this.tsmAnexoDdjj1926.Name = "tsmAnexoDdjj1926";
            this.tsmAnexoDdjj1926.Size = new System.Drawing.Size(611, 26);
            this.tsmAnexoDdjj1926.Text = "Anexo DDJJ 1926 Sec. B";
            this.tsmAnexoDdjj1926.Click += new System.EventHandler(this.tsmAnexoDdjj1926_Click);
            // 
            // tsmConceptoDdjj1923
            // 
            this.tsmConceptoDdjj1923.Name = "tsmConceptoDdjj1923";
            this.tsmConceptoDdjj1923.Size = new System.Drawing.Size(611, 26);
            this.tsmConceptoDdjj1923.Text = "Base imponible/F22";
            this.tsmConceptoDdjj1923.Click += new System.EventHandler(this.tsmConceptoDdjj1923_Click);
            // 
            // tsmRliDetalleCompleto
            // 
            this.tsmRliDetalleCompleto.Name = "tsmRliDetalleCompleto";
            this.tsmRliDetalleCompleto.Size = new System.Drawing.Size(611, 26);
            this.tsmRliDetalleCompleto.Text = "RLI Detalle";
            this.tsmRliDetalleCompleto.Click += new System.EventHandler(this.tsmRliDetalleCompleto_Click);
            // 
            // tsmCantidadesDelInc2DelArt21DelPeriodo
            // 
            this.tsmCantidadesDelInc2DelArt21DelPeriodo.Name = "tsmCantidadesDelInc2DelArt21DelPeriodo";
            this.tsmCantidadesDelInc2DelArt21DelPeriodo.Size = new System.Drawing.Size(611, 26);
            this.tsmCantidadesDelInc2DelArt21DelPeriodo.Text = "Cantidades del Inc. 2° del Art. 21 (Del periodo)";
            this.tsmCantidadesDelInc2DelArt21DelPeriodo.Click += new System.EventHandler(this.tsmCantidadesDelInc2DelArt21DelPeriodo_Click);
            // 
            // tsmCreditosGastosRechazadosNoGravadosConTributacionArt21
            // 
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21.Name = "tsmCreditosGastosRechazadosNoGravadosConTributacionArt21";
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21.Size = new System.Drawing.Size(611, 26);
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21.Text = "Créditos gastos rechazados no gravados con la tributación Art. 21 del Ejercicio";
            this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21.Click += new System.EventHandler(this.tsmCreditosGastosRechazadosNoGravadosConTributacionArt21_Click);
            // 
            // tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño
            // 
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño.Name = "tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño";
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño.Size = new System.Drawing.Size(611, 26);
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño.Text = "GR No afectos al Art. 21 provisionados antes del 2017 y pagados este año";
            this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño.Click += new System.EventHandler(this.tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño_Click);
            // 
            // tsmBaseImponibleF22Recuadro12
            // 
            this.tsmBaseImponibleF22Recuadro12.Name = "tsmBaseImponibleF22Recuadro12";
            this.tsmBaseImponibleF22Recuadro12.Size = new System.Drawing.Size(611, 26);
            this.tsmBaseImponibleF22Recuadro12.Text = "Base Imponible F22 Recuadro 12";
            this.tsmBaseImponibleF22Recuadro12.Click += new System.EventHandler(this.tsmBaseImponibleF22Recuadro12_Click);
            // 
            // tsmSociosYAccionistas
            // 
            this.tsmSociosYAccionistas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSituacionTribDistrib,
            this.tsmGastosRechazadosAsignados,
            this.tsmRetirosPresuntosFavorDuenos,
            this.toolStripSeparator7,
            this.tsmMantSocio,
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR,
            this.tsmDistribucionesDesproporcionadas});
            this.tsmSociosYAccionistas.Name = "tsmSociosYAccionistas";
            this.tsmSociosYAccionistas.Size = new System.Drawing.Size(155, 24);
            this.tsmSociosYAccionistas.Text = "Socios y Accionistas";
            // 
            // tsmSituacionTribDistrib
            // 
            this.tsmSituacionTribDistrib.Name = "tsmSituacionTribDistrib";
            this.tsmSituacionTribDistrib.Size = new System.Drawing.Size(370, 26);
            this.tsmSituacionTribDistrib.Text = "Situación Tributaria Distribuciones";
            this.tsmSituacionTribDistrib.Click += new System.EventHandler(this.tsmSituacionTribDistrib_Click);
            // 
            // tsmGastosRechazadosAsignados
            // 
            this.tsmGastosRechazadosAsignados.Name = "tsmGastosRechazadosAsignados";
            this.tsmGastosRechazadosAsignados.Size = new System.Drawing.Size(370, 26);
            this.tsmGastosRechazadosAsignados.Text = "Gastos Rechazados Asignados a Socios";
            this.tsmGastosRechazadosAsignados.Click += new System.EventHandler(this.tsmGastosRechazadosAsignados_Click);
            // 
            // tsmRetirosPresuntosFavorDuenos
            // 
            this.tsmRetirosPresuntosFavorDuenos.Name = "tsmRetirosPresuntosFavorDuenos";
            this.tsmRetirosPresuntosFavorDuenos.Size = new System.Drawing.Size(370, 26);
            this.tsmRetirosPresuntosFavorDuenos.Text = "Retiros presuntos en favor de los dueños";
            this.tsmRetirosPresuntosFavorDuenos.Click += new System.EventHandler(this.tsmRetirosPresuntosFavorDuenos_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(367, 6);
            // 
            // tsmMantSocio
            // 
            this.tsmMantSocio.Name = "tsmMantSocio";
            this.tsmMantSocio.Size = new System.Drawing.Size(370, 26);
            this.tsmMantSocio.Text = "Mantenedor {0}";
            this.tsmMantSocio.Click += new System.EventHandler(this.tsmMantSocio_Click);
            // 
            // tsmAjusteAlMVSegúnArt17N8LetraALIR
            // 
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR.Name = "tsmAjusteAlMVSegúnArt17N8LetraALIR";
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR.Size = new System.Drawing.Size(370, 26);
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR.Text = "Ajuste al M.V. según art 17 n°8, letra a) LIR";
            this.tsmAjusteAlMVSegúnArt17N8LetraALIR.Click += new System.EventHandler(this.tsmAjusteAlMVSegúnArt17N8LetraALIR_Click);
            // 
            // tsmDistribucionesDesproporcionadas
            // 
            this.tsmDistribucionesDesproporcionadas.Name = "tsmDistribucionesDesproporcionadas";
            this.tsmDistribucionesDesproporcionadas.Size = new System.Drawing.Size(370, 26);
            this.tsmDistribucionesDesproporcionadas.Text = "Distribuciones desproporcionadas";
            this.tsmDistribucionesDesproporcionadas.Click += new System.EventHandler(this.tsmDistribucionesDesproporcionadas_Click);
            // 
            // tsmConfig
            // 
            this.tsmConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConfigPpua,
            this.tsmConfigPercepciones,
            this.tsmConfigDonaciones,
            this.tsmConfigRtaExternas,
            this.tsmDistribucionDividendos,
            this.tsmDeterminacionIsfut,
            this.tsmCalculoTEF,
            this.tsmIngresosDatosRLI});
            this.tsmConfig.Name = "tsmConfig";
            this.tsmConfig.Size = new System.Drawing.Size(116, 24);
            this.tsmConfig.Text = "Configuración";
            // 
            // tsmConfigPpua
            // 
            this.tsmConfigPpua.Name = "tsmConfigPpua";
            this.tsmConfigPpua.Size = new System.Drawing.Size(436, 26);
            this.tsmConfigPpua.Text = "Reconocimiento PPUA";
            this.tsmConfigPpua.Click += new System.EventHandler(this.tsmConfigPpua_Click);
            // 
            // tsmConfigPercepciones
            // 
            this.tsmConfigPercepciones.Name = "tsmConfigPercepciones";
            this.tsmConfigPercepciones.Size = new System.Drawing.Size(436, 26);
            this.tsmConfigPercepciones.Text = "Crédito sugerido al ingreso manual de Percepciones";
            this.tsmConfigPercepciones.Click += new System.EventHandler(this.tsmConfigPercepciones_Click);
            // 
            // tsmConfigDonaciones
            // 
            this.tsmConfigDonaciones.Name = "tsmConfigDonaciones";
            this.tsmConfigDonaciones.Size = new System.Drawing.Size(436, 26);
            this.tsmConfigDonaciones.Text = "Ingreso de Donaciones ";
            this.tsmConfigDonaciones.Click += new System.EventHandler(this.tsmConfigDonaciones_Click);
            // 
            // tsmConfigRtaExternas
            // 
            this.tsmConfigRtaExternas.Name = "tsmConfigRtaExternas";
            this.tsmConfigRtaExternas.Size = new System.Drawing.Size(436, 26);
            this.tsmConfigRtaExternas.Text = "Paises con CDTI en Módulo Rentas Externas";
            this.tsmConfigRtaExternas.Click += new System.EventHandler(this.tsmConfigRtaExternas_Click);
            // 
            // tsmDistribucionDividendos
            // 
            this.tsmDistribucionDividendos.Name = "tsmDistribucionDividendos";
            this.tsmDistribucionDividendos.Size = new System.Drawing.Size(436, 26);
            this.tsmDistribucionDividendos.Text = "Distribución de Dividendos";
            this.tsmDistribucionDividendos.Click += new System.EventHandler(this.tsmDistribucionDividendos_Click);
            // 
            // tsmDeterminacionIsfut
            // 
            this.tsmDeterminacionIsfut.Name = "tsmDeterminacionIsfut";
            this.tsmDeterminacionIsfut.Size = new System.Drawing.Size(436, 26);
            this.tsmDeterminacionIsfut.Text = "Determinación ISFUT en F50";
            this.tsmDeterminacionIsfut.Click += new System.EventHandler(this.tsmDeterminacionIsfut_Click);
            // 
            // tsmCalculoTEF
            // 
            this.tsmCalculoTEF.Name = "tsmCalculoTEF";
            this.tsmCalculoTEF.Size = new System.Drawing.Size(436, 26);
            this.tsmCalculoTEF.Text = "Cálculo TEF";
            this.tsmCalculoTEF.Click += new System.EventHandler(this.tsmCalculoTEF_Click);
            // 
            // tsmIngresosDatosRLI
            // 
            this.tsmIngresosDatosRLI.Name = "tsmIngresosDatosRLI";
            this.tsmIngresosDatosRLI.Size = new System.Drawing.Size(436, 26);
            this.tsmIngresosDatosRLI.Text = "Ingresos de datos RLI";
            this.tsmIngresosDatosRLI.Click += new System.EventHandler(this.tsmIngresosDatosRLI_Click);
            // 
            // tsmAyuda
            // 
            this.tsmAyuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAcercaDeHr,
            this.tsmGenForm,
            this.tsmManEst});
            this.tsmAyuda.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsmAyuda.Name = "tsmAyuda";
            this.tsmAyuda.Size = new System.Drawing.Size(65, 24);
            this.tsmAyuda.Text = "Ayuda";
            // 
            // tsmAcercaDeHr
            // 
            this.tsmAcercaDeHr.Name = "tsmAcercaDeHr";
            this.tsmAcercaDeHr.Size = new System.Drawing.Size(295, 26);
            this.tsmAcercaDeHr.Text = "Acerca de HR - Régimen A y D";
            this.tsmAcercaDeHr.Click += new System.EventHandler(this.tsmAcercaDeHr_Click);
            // 
            // tsmGenForm
            // 
            this.tsmGenForm.Name = "tsmGenForm";
            this.tsmGenForm.Size = new System.Drawing.Size(295, 26);
            this.tsmGenForm.Text = "DEBUG Gen. Frm.";
            this.tsmGenForm.Visible = false;
            this.tsmGenForm.Click += new System.EventHandler(this.tsmGenForm_Click);
            // 
            // tsmManEst
            // 
            this.tsmManEst.Name = "tsmManEst";
            this.tsmManEst.Size = new System.Drawing.Size(295, 26);
            this.tsmManEst.Text = "Mantenedor Estructura";
            this.tsmManEst.Click += new System.EventHandler(this.tsmManEst_Click);
            // 
            // toolStripSubMenu
            // 
            this.toolStripSubMenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripSubMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSubMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripSubMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRli,
            this.toolStripButtonFur,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.tstContribuyente,
            this.btnVista,
            this.toolStripSeparator8,
            this.tsCalcRegEmp});
            this.toolStripSubMenu.Location = new System.Drawing.Point(0, 28);
            this.toolStripSubMenu.Name = "toolStripSubMenu";
            this.toolStripSubMenu.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this.toolStripSubMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripSubMenu.Size = new System.Drawing.Size(1312, 30);
            this.toolStripSubMenu.TabIndex = 9;
            this.toolStripSubMenu.Text = "SubMenu";
            // 
            // toolStripButtonRli
            // 
            this.toolStripButtonRli.AutoToolTip = false;
            this.toolStripButtonRli.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRli.Image = global::CL.CyvaVio.HyperRenta.Win.Properties.Resources.BtnRLIoff;
            this.toolStripButtonRli.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRli.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripButtonRli.Name = "toolStripButtonRli";
            this.toolStripButtonRli.Size = new System.Drawing.Size(29, 28);
            this.toolStripButtonRli.Text = "ButtonRli";
            this.toolStripButtonRli.Click += new System.EventHandler(this.toolStripButtonRli_Click);
            // 
            // toolStripButtonFur
            // 
            this.toolStripButtonFur.AutoToolTip = false;
            this.toolStripButtonFur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFur.Image = global::CL.CyvaVio.HyperRenta.Win.Properties.Resources.BtnFURoff;
            this.toolStripButtonFur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFur.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripButtonFur.Name = "toolStripButtonFur";
            this.toolStripButtonFur.Size = new System.Drawing.Size(29, 28);
            this.toolStripButtonFur.Text = "ButtonFur";
            this.toolStripButtonFur.Click += new System.EventHandler(this.toolStripButtonFur_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(105, 27);
            this.toolStripLabel1.Text = "Contribuyente:";
            // 
            // tstContribuyente
            // 
            this.tstContribuyente.Enabled = false;
            this.tstContribuyente.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tstContribuyente.Name = "tstContribuyente";
            this.tstContribuyente.Size = new System.Drawing.Size(292, 30);
            // 
            // btnVista
            // 
            this.btnVista.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnVista.BackColor = System.Drawing.Color.Gainsboro;
            this.btnVista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnVista.DoubleClickEnabled = true;
            this.btnVista.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnVista.Image = ((System.Drawing.Image)(resources.GetObject("btnVista.Image")));
            this.btnVista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVista.Name = "btnVista";
            this.btnVista.Size = new System.Drawing.Size(104, 27);
            this.btnVista.Text = "Vista Cascada";
            this.btnVista.Click += new System.EventHandler(this.btnVista_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Padding = new System.Windows.Forms.Padding(1);
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 30);
            // 
            // tsCalcRegEmp
            // 
            this.tsCalcRegEmp.BackColor = System.Drawing.Color.DarkOrange;
            this.tsCalcRegEmp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsCalcRegEmp.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tsCalcRegEmp.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.tsCalcRegEmp.Image = ((System.Drawing.Image)(resources.GetObject("tsCalcRegEmp.Image")));
            this.tsCalcRegEmp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCalcRegEmp.Name = "tsCalcRegEmp";
            this.tsCalcRegEmp.Size = new System.Drawing.Size(166, 27);
            this.tsCalcRegEmp.Text = "   CÁLCULO RREE   ";
            this.tsCalcRegEmp.Click += new System.EventHandler(this.tsCalcRegEmp_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 21);
            this.toolStripStatusLabel1.Text = "Proceso OK.";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 21);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 725);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1312, 27);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem8.Image")));
            this.toolStripMenuItem8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(216, 30);
            this.toolStripMenuItem8.Text = "Cantidades Recibidas";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem9.Image")));
            this.toolStripMenuItem9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(216, 30);
            this.toolStripMenuItem9.Text = "Cantidades Distribuidas";
            // 
            // FrmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1312, 752);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripSubMenu);
            this.Controls.Add(this.BarraMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.BarraMenu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HR - Régimen A y D";
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMenu_FormClosed);
            this.Load += new System.EventHandler(this.FrmMenu_Load);
            this.BarraMenu.ResumeLayout(false);
            this.BarraMenu.PerformLayout();
            this.toolStripSubMenu.ResumeLayout(false);
            this.toolStripSubMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem tsmContribuyente;
        private System.Windows.Forms.ToolStripMenuItem tsmCambioContrib;
        private System.Windows.Forms.MenuStrip BarraMenu;
        private System.Windows.Forms.ToolStrip toolStripSubMenu;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmInformesCtrl;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripButton toolStripButtonFur;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRli;
        private System.Windows.Forms.ToolStripMenuItem tsmSalir;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstContribuyente;
        private System.Windows.Forms.ToolStripMenuItem tsmAyuda;
        private System.Windows.Forms.ToolStripMenuItem tsmAcercaDeHr;
        private System.Windows.Forms.ToolStripMenuItem tsmGenForm;
        private System.Windows.Forms.ToolStripMenuItem tsmRegistrosEmpresariales;
        private System.Windows.Forms.ToolStripMenuItem tsmFlujos;
        private System.Windows.Forms.ToolStripMenuItem tsmDistribuciones;
        private System.Windows.Forms.ToolStripMenuItem tsmParametros;
        private System.Windows.Forms.ToolStripMenuItem tsmCompSociet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmSaldosIniciales;
        private System.Windows.Forms.ToolStripMenuItem tsmPercepciones;
        private System.Windows.Forms.ToolStripMenuItem tsmHerramientas;
        private System.Windows.Forms.ToolStripMenuItem tsmCredImp;
        private System.Windows.Forms.ToolStripMenuItem tsmRli;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmFur;
        private System.Windows.Forms.ToolStripMenuItem tsmSociosYAccionistas;
        private System.Windows.Forms.ToolStripMenuItem tsmMantSocio;
        private System.Windows.Forms.ToolStripMenuItem tsmEsquemaAtrib;
        private System.Windows.Forms.ToolStripMenuItem tsmEsquemaControlReinv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsmRegistroExcesoRetiros;
        private System.Windows.Forms.ToolStripMenuItem tsmSituacionTribDistrib;
        private System.Windows.Forms.ToolStripMenuItem tsmGastosRechazadosAsignados;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmAtribuciones;
        private System.Windows.Forms.ToolStripButton btnVista;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsCalcRegEmp;
        private System.Windows.Forms.ToolStripMenuItem tsmDeterIdpcVol;
        private System.Windows.Forms.ToolStripMenuItem tsmDeterRaiFinal;
        private System.Windows.Forms.ToolStripMenuItem tsmManEst;
        private System.Windows.Forms.ToolStripMenuItem tsmRtaExterna;
        private System.Windows.Forms.ToolStripMenuItem tsmOpeExterior;
        private System.Windows.Forms.ToolStripMenuItem tsmDonaciones;
        private System.Windows.Forms.ToolStripMenuItem tsmAnexoDdjj1926;
        private System.Windows.Forms.ToolStripMenuItem tsmConceptoDdjj1923;
        private System.Windows.Forms.ToolStripMenuItem tsmTerminoGiro;
        private System.Windows.Forms.ToolStripMenuItem tsmRetencionImpuestoAdicional;
        private System.Windows.Forms.ToolStripMenuItem tsmRliDetalleCompleto;
        private System.Windows.Forms.ToolStripMenuItem tsmConfig;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigPpua;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigPercepciones;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigDonaciones;
        private System.Windows.Forms.ToolStripMenuItem tsmConfigRtaExternas;
        private System.Windows.Forms.ToolStripMenuItem tsmDistribucionDividendos;
        private System.Windows.Forms.ToolStripMenuItem tsmRetirosPresuntos;
        private System.Windows.Forms.ToolStripMenuItem tsmRetirosPresuntosFavorDuenos;
        private System.Windows.Forms.ToolStripMenuItem tsmAjusteAlMVSegúnArt17N8LetraALIR;
        private System.Windows.Forms.ToolStripMenuItem tsmCantidadesDelInc2DelArt21DelPeriodo;
        private System.Windows.Forms.ToolStripMenuItem tsmCreditosGastosRechazadosNoGravadosConTributacionArt21;
        private System.Windows.Forms.ToolStripMenuItem tsmGRNoAfectosAlArt21ProvisionadosAntesDel2017YPagadosEsteAño;
        private System.Windows.Forms.ToolStripMenuItem tsmCapturarRLIDesdeArchivo;
        private System.Windows.Forms.ToolStripMenuItem tsmPagoDeIsfut;
        private System.Windows.Forms.ToolStripMenuItem tsmCPTSimplificado;
        private System.Windows.Forms.ToolStripMenuItem tsmRec14RazonabilidadCPT;
        private System.Windows.Forms.ToolStripMenuItem tsmDeterminacionIsfut;
        private System.Windows.Forms.ToolStripMenuItem tsmIngresoDirectoINR;
        private System.Windows.Forms.ToolStripMenuItem tsmBaseImponibleF22Recuadro12;
        private System.Windows.Forms.ToolStripMenuItem tsmCapturaBI14DLPConta;
        private System.Windows.Forms.ToolStripMenuItem tsmCapturaCPTSimpConta;
        private System.Windows.Forms.ToolStripMenuItem tsmCalculoTEF;
        private System.Windows.Forms.ToolStripMenuItem tsmMovimientosRREporReorganizaciones;
        private System.Windows.Forms.ToolStripMenuItem tsmComputoDeIngresos;
        private System.Windows.Forms.ToolStripMenuItem tsmDistribucionesDesproporcionadas;
        private System.Windows.Forms.ToolStripMenuItem tsmControlRentasRetiradas;
        private System.Windows.Forms.ToolStripMenuItem tsmIngresosDatosRLI;
    }
}
