namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    partial class FrmTerminoGiroB
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpDatos = new System.Windows.Forms.GroupBox();
            this.grpResumen = new System.Windows.Forms.GroupBox();
            this.txtCPT = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtCPTNegativo = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtCAR = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtRentasAfectasPor = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtRentasIncrementada = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtRTresCincoPorImpuesto = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtCreditoCienImputable = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtCreditoSeisporImputable = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.txtImpuestoPagar = new CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnVerInforme1 = new System.Windows.Forms.Button();
            this.btnRepOfi = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.pnlTotales = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTotales = new System.Windows.Forms.Label();
            this.lblTotPorAsi = new System.Windows.Forms.Label();
            this.lblTotRtaAtribuibles = new System.Windows.Forms.Label();
            this.lblTotRexRtaRap = new System.Windows.Forms.Label();
            this.lblTotRexOtraRtaPer = new System.Windows.Forms.Label();
            this.lblTotRexRentasExcesoDistrD = new System.Windows.Forms.Label();
            this.lblTotRexRtaIsfut = new System.Windows.Forms.Label();
            this.lblTotRexBRentasG31121983 = new System.Windows.Forms.Label();
            this.lblTotRexRenCapPopu = new System.Windows.Forms.Label();
            this.lblTotRexRtaExcIcgRia = new System.Windows.Forms.Label();
            this.lblTotRexIngNoRta = new System.Windows.Forms.Label();
            this.lblTotSacNsrSinDrDev = new System.Windows.Forms.Label();
            this.lblTotSacNsrConDrDev = new System.Windows.Forms.Label();
            this.lblTotSacRegBNoRes2020SinDev = new System.Windows.Forms.Label();
            this.lblTotSacRegBNoRes2020ConDev = new System.Windows.Forms.Label();
            this.lblTotSacSrSinDrDev = new System.Windows.Forms.Label();
            this.lblTotSacSrConDrDev = new System.Windows.Forms.Label();
            this.lblTotSacCredTotalAnnioAct = new System.Windows.Forms.Label();
            this.lblTotSacSinDrDev = new System.Windows.Forms.Label();
            this.lblTotSacConDrDev = new System.Windows.Forms.Label();
            this.lblTotSacCredTotalAnnioAnt = new System.Windows.Forms.Label();
            this.lblTotCreditoImpTasaEx21 = new System.Windows.Forms.Label();
            this.lblTotSTUT = new System.Windows.Forms.Label();
            this.rvOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpDatos.SuspendLayout();
            this.grpResumen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlTotales.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(984, 561);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpDatos);
            this.tabPage1.Controls.Add(this.grpResumen);
            this.tabPage1.Controls.Add(this.btnVerInforme1);
            this.tabPage1.Controls.Add(this.btnRepOfi);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(976, 535);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Término de Giro";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpDatos
            // 
            this.grpDatos.Location = new System.Drawing.Point(12, 12);
            this.grpDatos.Name = "grpDatos";
            this.grpDatos.Size = new System.Drawing.Size(420, 120);
            this.grpDatos.TabIndex = 0;
            this.grpDatos.TabStop = false;
            this.grpDatos.Text = "Capital";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 28);
            this.label1.Name = "label1";
            this.label1.Text = "Capital propio tributario positivo";
            this.grpDatos.Controls.Add(this.label1);
            // 
            // txtCPT
            // 
            this.txtCPT.Location = new System.Drawing.Point(260, 25);
            this.txtCPT.MaxLength = 24;
            this.txtCPT.Name = "txtCPT";
            this.txtCPT.Size = new System.Drawing.Size(140, 20);
            this.txtCPT.TabIndex = 0;
            this.txtCPT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpDatos.Controls.Add(this.txtCPT);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 58);
            this.label2.Name = "label2";
            this.label2.Text = "Capital propio tributario negativo";
            this.grpDatos.Controls.Add(this.label2);
            // 
            // txtCPTNegativo
            // 
            this.txtCPTNegativo.Location = new System.Drawing.Point(260, 55);
            this.txtCPTNegativo.MaxLength = 24;
            this.txtCPTNegativo.Name = "txtCPTNegativo";
            this.txtCPTNegativo.Size = new System.Drawing.Size(140, 20);
            this.txtCPTNegativo.TabIndex = 1;
            this.txtCPTNegativo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpDatos.Controls.Add(this.txtCPTNegativo);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 88);
            this.label3.Name = "label3";
            this.label3.Text = "Capital aportado reajustado";
            this.grpDatos.Controls.Add(this.label3);
            // 
            // txtCAR
            // 
            this.txtCAR.Location = new System.Drawing.Point(260, 85);
            this.txtCAR.MaxLength = 24;
            this.txtCAR.Name = "txtCAR";
            this.txtCAR.Size = new System.Drawing.Size(140, 20);
            this.txtCAR.TabIndex = 2;
            this.txtCAR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpDatos.Controls.Add(this.txtCAR);
            this.txtCPT.TextChanged += new System.EventHandler(this.txtCPT_TextChanged);
            this.txtCPTNegativo.TextChanged += new System.EventHandler(this.txtCPTNegativo_TextChanged);
            this.txtCAR.TextChanged += new System.EventHandler(this.txtCAR_TextChanged);
            // 
            // grpResumen
            // 
            this.grpResumen.Location = new System.Drawing.Point(12, 145);
            this.grpResumen.Name = "grpResumen";
            this.grpResumen.Size = new System.Drawing.Size(420, 210);
            this.grpResumen.TabIndex = 1;
            this.grpResumen.TabStop = false;
            this.grpResumen.Text = "Resumen";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 28);
            this.label4.Name = "label4";
            this.label4.Text = "Rentas afectas a impuesto";
            this.grpResumen.Controls.Add(this.label4);
            // 
            // txtRentasAfectasPor
            // 
            this.txtRentasAfectasPor.Location = new System.Drawing.Point(260, 25);
            this.txtRentasAfectasPor.MaxLength = 24;
            this.txtRentasAfectasPor.Name = "txtRentasAfectasPor";
            this.txtRentasAfectasPor.ReadOnly = true;
            this.txtRentasAfectasPor.Size = new System.Drawing.Size(140, 20);
            this.txtRentasAfectasPor.TabIndex = 0;
            this.txtRentasAfectasPor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtRentasAfectasPor);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 58);
            this.label5.Name = "label5";
            this.label5.Text = "Renta incrementada";
            this.grpResumen.Controls.Add(this.label5);
            // 
            // txtRentasIncrementada
            // 
            this.txtRentasIncrementada.Location = new System.Drawing.Point(260, 55);
            this.txtRentasIncrementada.MaxLength = 24;
            this.txtRentasIncrementada.Name = "txtRentasIncrementada";
            this.txtRentasIncrementada.ReadOnly = true;
            this.txtRentasIncrementada.Size = new System.Drawing.Size(140, 20);
            this.txtRentasIncrementada.TabIndex = 1;
            this.txtRentasIncrementada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtRentasIncrementada);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 88);
            this.label6.Name = "label6";
            this.label6.Text = "Impuesto 35%";
            this.grpResumen.Controls.Add(this.label6);
            // 
            // txtRTresCincoPorImpuesto
            // 
            this.txtRTresCincoPorImpuesto.Location = new System.Drawing.Point(260, 85);
            this.txtRTresCincoPorImpuesto.MaxLength = 24;
            this.txtRTresCincoPorImpuesto.Name = "txtRTresCincoPorImpuesto";
            this.txtRTresCincoPorImpuesto.ReadOnly = true;
            this.txtRTresCincoPorImpuesto.Size = new System.Drawing.Size(140, 20);
            this.txtRTresCincoPorImpuesto.TabIndex = 2;
            this.txtRTresCincoPorImpuesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtRTresCincoPorImpuesto);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 118);
            this.label7.Name = "label7";
            this.label7.Text = "Crédito 100% imputable";
            this.grpResumen.Controls.Add(this.label7);
            // 
            // txtCreditoCienImputable
            // 
            this.txtCreditoCienImputable.Location = new System.Drawing.Point(260, 115);
            this.txtCreditoCienImputable.MaxLength = 24;
            this.txtCreditoCienImputable.Name = "txtCreditoCienImputable";
            this.txtCreditoCienImputable.ReadOnly = true;
            this.txtCreditoCienImputable.Size = new System.Drawing.Size(140, 20);
            this.txtCreditoCienImputable.TabIndex = 3;
            this.txtCreditoCienImputable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtCreditoCienImputable);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 148);
            this.label8.Name = "label8";
            this.label8.Text = "Crédito 65% imputable";
            this.grpResumen.Controls.Add(this.label8);
            // 
            // txtCreditoSeisporImputable
            // 
            this.txtCreditoSeisporImputable.Location = new System.Drawing.Point(260, 145);
            this.txtCreditoSeisporImputable.MaxLength = 24;
            this.txtCreditoSeisporImputable.Name = "txtCreditoSeisporImputable";
            this.txtCreditoSeisporImputable.ReadOnly = true;
            this.txtCreditoSeisporImputable.Size = new System.Drawing.Size(140, 20);
            this.txtCreditoSeisporImputable.TabIndex = 4;
            this.txtCreditoSeisporImputable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtCreditoSeisporImputable);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 178);
            this.label9.Name = "label9";
            this.label9.Text = "Impuesto a pagar";
            this.grpResumen.Controls.Add(this.label9);
            // 
            // txtImpuestoPagar
            // 
            this.txtImpuestoPagar.Location = new System.Drawing.Point(260, 175);
            this.txtImpuestoPagar.MaxLength = 24;
            this.txtImpuestoPagar.Name = "txtImpuestoPagar";
            this.txtImpuestoPagar.ReadOnly = true;
            this.txtImpuestoPagar.Size = new System.Drawing.Size(140, 20);
            this.txtImpuestoPagar.TabIndex = 5;
            this.txtImpuestoPagar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.grpResumen.Controls.Add(this.txtImpuestoPagar);
            // 
            // btnVerInforme1
            // 
            this.btnVerInforme1.Location = new System.Drawing.Point(12, 370);
            this.btnVerInforme1.Name = "btnVerInforme1";
            this.btnVerInforme1.Size = new System.Drawing.Size(110, 25);
            this.btnVerInforme1.TabIndex = 2;
            this.btnVerInforme1.Text = "Ver Informe";
            this.btnVerInforme1.UseVisualStyleBackColor = true;
            this.btnVerInforme1.Click += new System.EventHandler(this.btnVerInforme1_Click);
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Location = new System.Drawing.Point(132, 370);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(110, 25);
            this.btnRepOfi.TabIndex = 3;
            this.btnRepOfi.Text = "Imprimir Oficial";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgv);
            this.tabPage2.Controls.Add(this.pnlTotales);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(976, 535);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Rentas Atribuidas";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(3, 3);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.Size = new System.Drawing.Size(970, 503);
            this.dgv.TabIndex = 0;
            this.dgv.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // pnlTotales
            // 
            this.pnlTotales.AutoScroll = true;
            this.pnlTotales.Controls.Add(this.lblTotales);
            this.pnlTotales.Controls.Add(this.lblTotPorAsi);
            this.pnlTotales.Controls.Add(this.lblTotRtaAtribuibles);
            this.pnlTotales.Controls.Add(this.lblTotRexRtaRap);
            this.pnlTotales.Controls.Add(this.lblTotRexOtraRtaPer);
            this.pnlTotales.Controls.Add(this.lblTotRexRentasExcesoDistrD);
            this.pnlTotales.Controls.Add(this.lblTotRexRtaIsfut);
            this.pnlTotales.Controls.Add(this.lblTotRexBRentasG31121983);
            this.pnlTotales.Controls.Add(this.lblTotRexRenCapPopu);
            this.pnlTotales.Controls.Add(this.lblTotRexRtaExcIcgRia);
            this.pnlTotales.Controls.Add(this.lblTotRexIngNoRta);
            this.pnlTotales.Controls.Add(this.lblTotSacNsrSinDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacNsrConDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacRegBNoRes2020SinDev);
            this.pnlTotales.Controls.Add(this.lblTotSacRegBNoRes2020ConDev);
            this.pnlTotales.Controls.Add(this.lblTotSacSrSinDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacSrConDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacCredTotalAnnioAct);
            this.pnlTotales.Controls.Add(this.lblTotSacSinDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacConDrDev);
            this.pnlTotales.Controls.Add(this.lblTotSacCredTotalAnnioAnt);
            this.pnlTotales.Controls.Add(this.lblTotCreditoImpTasaEx21);
            this.pnlTotales.Controls.Add(this.lblTotSTUT);
            this.pnlTotales.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotales.Location = new System.Drawing.Point(3, 506);
            this.pnlTotales.Name = "pnlTotales";
            this.pnlTotales.Size = new System.Drawing.Size(970, 26);
            this.pnlTotales.TabIndex = 1;
            this.pnlTotales.WrapContents = false;
            // 
            // lblTotales
            // 
            this.lblTotales.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new System.Drawing.Size(327, 20);
            this.lblTotales.Text = "Totales";
            this.lblTotales.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotPorAsi
            // 
            this.lblTotPorAsi.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotPorAsi.Name = "lblTotPorAsi";
            this.lblTotPorAsi.Size = new System.Drawing.Size(101, 20);
            this.lblTotPorAsi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRtaAtribuibles
            // 
            this.lblTotRtaAtribuibles.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRtaAtribuibles.Name = "lblTotRtaAtribuibles";
            this.lblTotRtaAtribuibles.Size = new System.Drawing.Size(100, 20);
            this.lblTotRtaAtribuibles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexRtaRap
            // 
            this.lblTotRexRtaRap.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexRtaRap.Name = "lblTotRexRtaRap";
            this.lblTotRexRtaRap.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexRtaRap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexOtraRtaPer
            // 
            this.lblTotRexOtraRtaPer.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexOtraRtaPer.Name = "lblTotRexOtraRtaPer";
            this.lblTotRexOtraRtaPer.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexOtraRtaPer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexRentasExcesoDistrD
            // 
            this.lblTotRexRentasExcesoDistrD.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexRentasExcesoDistrD.Name = "lblTotRexRentasExcesoDistrD";
            this.lblTotRexRentasExcesoDistrD.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexRentasExcesoDistrD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexRtaIsfut
            // 
            this.lblTotRexRtaIsfut.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexRtaIsfut.Name = "lblTotRexRtaIsfut";
            this.lblTotRexRtaIsfut.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexRtaIsfut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexBRentasG31121983
            // 
            this.lblTotRexBRentasG31121983.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexBRentasG31121983.Name = "lblTotRexBRentasG31121983";
            this.lblTotRexBRentasG31121983.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexBRentasG31121983.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexRenCapPopu
            // 
            this.lblTotRexRenCapPopu.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexRenCapPopu.Name = "lblTotRexRenCapPopu";
            this.lblTotRexRenCapPopu.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexRenCapPopu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexRtaExcIcgRia
            // 
            this.lblTotRexRtaExcIcgRia.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexRtaExcIcgRia.Name = "lblTotRexRtaExcIcgRia";
            this.lblTotRexRtaExcIcgRia.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexRtaExcIcgRia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotRexIngNoRta
            // 
            this.lblTotRexIngNoRta.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotRexIngNoRta.Name = "lblTotRexIngNoRta";
            this.lblTotRexIngNoRta.Size = new System.Drawing.Size(100, 20);
            this.lblTotRexIngNoRta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacNsrSinDrDev
            // 
            this.lblTotSacNsrSinDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacNsrSinDrDev.Name = "lblTotSacNsrSinDrDev";
            this.lblTotSacNsrSinDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacNsrSinDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacNsrConDrDev
            // 
            this.lblTotSacNsrConDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacNsrConDrDev.Name = "lblTotSacNsrConDrDev";
            this.lblTotSacNsrConDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacNsrConDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacRegBNoRes2020SinDev
            // 
            this.lblTotSacRegBNoRes2020SinDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacRegBNoRes2020SinDev.Name = "lblTotSacRegBNoRes2020SinDev";
            this.lblTotSacRegBNoRes2020SinDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacRegBNoRes2020SinDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacRegBNoRes2020ConDev
            // 
            this.lblTotSacRegBNoRes2020ConDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacRegBNoRes2020ConDev.Name = "lblTotSacRegBNoRes2020ConDev";
            this.lblTotSacRegBNoRes2020ConDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacRegBNoRes2020ConDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacSrSinDrDev
            // 
            this.lblTotSacSrSinDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacSrSinDrDev.Name = "lblTotSacSrSinDrDev";
            this.lblTotSacSrSinDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacSrSinDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacSrConDrDev
            // 
            this.lblTotSacSrConDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacSrConDrDev.Name = "lblTotSacSrConDrDev";
            this.lblTotSacSrConDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacSrConDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacCredTotalAnnioAct
            // 
            this.lblTotSacCredTotalAnnioAct.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacCredTotalAnnioAct.Name = "lblTotSacCredTotalAnnioAct";
            this.lblTotSacCredTotalAnnioAct.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacCredTotalAnnioAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacSinDrDev
            // 
            this.lblTotSacSinDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacSinDrDev.Name = "lblTotSacSinDrDev";
            this.lblTotSacSinDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacSinDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacConDrDev
            // 
            this.lblTotSacConDrDev.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacConDrDev.Name = "lblTotSacConDrDev";
            this.lblTotSacConDrDev.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacConDrDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSacCredTotalAnnioAnt
            // 
            this.lblTotSacCredTotalAnnioAnt.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSacCredTotalAnnioAnt.Name = "lblTotSacCredTotalAnnioAnt";
            this.lblTotSacCredTotalAnnioAnt.Size = new System.Drawing.Size(100, 20);
            this.lblTotSacCredTotalAnnioAnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotCreditoImpTasaEx21
            // 
            this.lblTotCreditoImpTasaEx21.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotCreditoImpTasaEx21.Name = "lblTotCreditoImpTasaEx21";
            this.lblTotCreditoImpTasaEx21.Size = new System.Drawing.Size(100, 20);
            this.lblTotCreditoImpTasaEx21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotSTUT
            // 
            this.lblTotSTUT.Margin = new System.Windows.Forms.Padding(0);
            this.lblTotSTUT.Name = "lblTotSTUT";
            this.lblTotSTUT.Size = new System.Drawing.Size(93, 20);
            this.lblTotSTUT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rvOficial
            // 
            this.rvOficial.Location = new System.Drawing.Point(0, 0);
            this.rvOficial.Name = "rvOficial";
            this.rvOficial.Size = new System.Drawing.Size(10, 10);
            this.rvOficial.TabIndex = 1;
            this.rvOficial.Visible = false;
            this.rvOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficial_RenderingComplete);
            // 
            // FrmTerminoGiroB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.rvOficial);
            this.Name = "FrmTerminoGiroB";
            this.Text = "Término de Giro";
            this.Load += new System.EventHandler(this.FrmTerminoGiroB_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.grpDatos.ResumeLayout(false);
            this.grpDatos.PerformLayout();
            this.grpResumen.ResumeLayout(false);
            this.grpResumen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlTotales.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpDatos;
        private System.Windows.Forms.GroupBox grpResumen;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtCPT;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtCPTNegativo;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtCAR;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtRentasAfectasPor;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtRentasIncrementada;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtRTresCincoPorImpuesto;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtCreditoCienImputable;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtCreditoSeisporImputable;
        private CL.CyvaVio.HyperRenta.Win.Extension.TextBoxNumerico txtImpuestoPagar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnVerInforme1;
        private System.Windows.Forms.Button btnRepOfi;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.FlowLayoutPanel pnlTotales;
        private System.Windows.Forms.Label lblTotales;
        private System.Windows.Forms.Label lblTotPorAsi;
        private System.Windows.Forms.Label lblTotRtaAtribuibles;
        private System.Windows.Forms.Label lblTotRexRtaRap;
        private System.Windows.Forms.Label lblTotRexOtraRtaPer;
        private System.Windows.Forms.Label lblTotRexRentasExcesoDistrD;
        private System.Windows.Forms.Label lblTotRexRtaIsfut;
        private System.Windows.Forms.Label lblTotRexBRentasG31121983;
        private System.Windows.Forms.Label lblTotRexRenCapPopu;
        private System.Windows.Forms.Label lblTotRexRtaExcIcgRia;
        private System.Windows.Forms.Label lblTotRexIngNoRta;
        private System.Windows.Forms.Label lblTotSacNsrSinDrDev;
        private System.Windows.Forms.Label lblTotSacNsrConDrDev;
        private System.Windows.Forms.Label lblTotSacRegBNoRes2020SinDev;
        private System.Windows.Forms.Label lblTotSacRegBNoRes2020ConDev;
        private System.Windows.Forms.Label lblTotSacSrSinDrDev;
        private System.Windows.Forms.Label lblTotSacSrConDrDev;
        private System.Windows.Forms.Label lblTotSacCredTotalAnnioAct;
        private System.Windows.Forms.Label lblTotSacSinDrDev;
        private System.Windows.Forms.Label lblTotSacConDrDev;
        private System.Windows.Forms.Label lblTotSacCredTotalAnnioAnt;
        private System.Windows.Forms.Label lblTotCreditoImpTasaEx21;
        private System.Windows.Forms.Label lblTotSTUT;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficial;
    }
}
