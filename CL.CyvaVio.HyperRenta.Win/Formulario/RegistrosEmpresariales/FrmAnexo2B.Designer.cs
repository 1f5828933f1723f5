namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    partial class FrmAnexo2B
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
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnexo2B));
            this.AnexoRegEmpDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Anexo2BDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataTreeListView = new BrightIdeasSoftware.DataTreeListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.rvComplete = new Microsoft.Reporting.WinForms.ReportViewer();
            this.rvSeccion = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfi = new System.Windows.Forms.Button();
            this.rvOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.button_15F22 = new System.Windows.Forms.Button();
            this.button_16F22 = new System.Windows.Forms.Button();
            this.button_21F22 = new System.Windows.Forms.Button();
            this.button_20F22 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AnexoRegEmpDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Anexo2BDtoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView)).BeginInit();
            this.SuspendLayout();
            // 
            // AnexoRegEmpDtoBindingSource
            // 
            this.AnexoRegEmpDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.Anexo2BDto);
            // 
            // Anexo2BDtoBindingSource
            // 
            this.Anexo2BDtoBindingSource.DataSource = typeof(CL.CyvaVio.HyperRenta.Entity.Anexo2BDto);
            // 
            // dataTreeListView
            // 
            this.dataTreeListView.AllColumns.Add(this.olvColumn1);
            this.dataTreeListView.AllColumns.Add(this.olvColumn2);
            this.dataTreeListView.AutoArrange = false;
            this.dataTreeListView.CellEditUseWholeCell = false;
            this.dataTreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2});
            this.dataTreeListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataTreeListView.DataSource = null;
            this.dataTreeListView.HeaderMaximumHeight = 20;
            this.dataTreeListView.HeaderMinimumHeight = 20;
            this.dataTreeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dataTreeListView.HideSelection = false;
            this.dataTreeListView.KeyAspectName = "";
            this.dataTreeListView.Location = new System.Drawing.Point(9, 38);
            this.dataTreeListView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataTreeListView.MultiSelect = false;
            this.dataTreeListView.Name = "dataTreeListView";
            this.dataTreeListView.ParentKeyAspectName = "";
            this.dataTreeListView.RootKeyValueString = "";
            this.dataTreeListView.SelectColumnsOnRightClick = false;
            this.dataTreeListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.dataTreeListView.SelectedForeColor = System.Drawing.Color.White;
            this.dataTreeListView.ShowFilterMenuOnRightClick = false;
            this.dataTreeListView.ShowGroups = false;
            this.dataTreeListView.ShowImagesOnSubItems = true;
            this.dataTreeListView.ShowItemToolTips = true;
            this.dataTreeListView.ShowKeyColumns = false;
            this.dataTreeListView.Size = new System.Drawing.Size(657, 317);
            this.dataTreeListView.TabIndex = 5;
            this.dataTreeListView.UnfocusedSelectedBackColor = System.Drawing.Color.Transparent;
            this.dataTreeListView.UnfocusedSelectedForeColor = System.Drawing.Color.Transparent;
            this.dataTreeListView.UseCompatibleStateImageBehavior = false;
            this.dataTreeListView.UseFilterIndicator = true;
            this.dataTreeListView.UseFiltering = true;
            this.dataTreeListView.View = System.Windows.Forms.View.Details;
            this.dataTreeListView.VirtualMode = true;
            this.dataTreeListView.ItemActivate += new System.EventHandler(this.dataTreeListView_ItemActivate);
            this.dataTreeListView.Leave += new System.EventHandler(this.dataTreeListView_Leave);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Descripcion";
            this.olvColumn1.FillsFreeSpace = true;
            this.olvColumn1.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn1.Hideable = false;
            this.olvColumn1.Hyperlink = true;
            this.olvColumn1.IsEditable = false;
            this.olvColumn1.MinimumWidth = 150;
            this.olvColumn1.Sortable = false;
            this.olvColumn1.Text = "Registro de Rentas Empresariales del Régimen Semi-Integrado";
            this.olvColumn1.Width = 318;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "MontoColumn";
            this.olvColumn2.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn2.Hideable = false;
            this.olvColumn2.Hyperlink = true;
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.MaximumWidth = 200;
            this.olvColumn2.MinimumWidth = 60;
            this.olvColumn2.Sortable = false;
            this.olvColumn2.Text = "Saldos";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn2.Width = 90;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1465, 32);
            this.lblTitulo.TabIndex = 45;
            this.lblTitulo.Text = "REGISTROS EMPRESARIALES - RÉGIMEN B";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rvComplete
            // 
            this.rvComplete.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rvComplete.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.rvComplete.CausesValidation = false;
            reportDataSource1.Name = "dsAnexoRegEmp";
            reportDataSource1.Value = this.AnexoRegEmpDtoBindingSource;
            this.rvComplete.LocalReport.DataSources.Add(reportDataSource1);
            this.rvComplete.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B.rdlc";
            this.rvComplete.Location = new System.Drawing.Point(9, 363);
            this.rvComplete.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvComplete.Name = "rvComplete";
            this.rvComplete.ServerReport.BearerToken = null;
            this.rvComplete.ShowBackButton = false;
            this.rvComplete.ShowFindControls = false;
            this.rvComplete.ShowPageNavigationControls = false;
            this.rvComplete.Size = new System.Drawing.Size(1447, 358);
            this.rvComplete.TabIndex = 48;
            // 
            // rvSeccion
            // 
            this.rvSeccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            reportDataSource2.Name = "dsAnexoRegEmp";
            reportDataSource2.Value = this.AnexoRegEmpDtoBindingSource;
            this.rvSeccion.LocalReport.DataSources.Add(reportDataSource2);
            this.rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B.rdlc";
            this.rvSeccion.Location = new System.Drawing.Point(676, 36);
            this.rvSeccion.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvSeccion.Name = "rvSeccion";
            this.rvSeccion.ServerReport.BearerToken = null;
            this.rvSeccion.ShowBackButton = false;
            this.rvSeccion.ShowFindControls = false;
            this.rvSeccion.ShowPageNavigationControls = false;
            this.rvSeccion.ShowRefreshButton = false;
            this.rvSeccion.ShowStopButton = false;
            this.rvSeccion.Size = new System.Drawing.Size(781, 320);
            this.rvSeccion.TabIndex = 49;
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfi.Location = new System.Drawing.Point(1272, 4);
            this.btnRepOfi.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(185, 28);
            this.btnRepOfi.TabIndex = 50;
            this.btnRepOfi.Text = "EMITIR OFICIAL";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // rvOficial
            // 
            this.rvOficial.DocumentMapWidth = 50;
            reportDataSource3.Name = "dsAnexoRegEmp";
            reportDataSource3.Value = this.Anexo2BDtoBindingSource;
            this.rvOficial.LocalReport.DataSources.Add(reportDataSource3);
            this.rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_OF.rdlc";
            this.rvOficial.Location = new System.Drawing.Point(1205, 5);
            this.rvOficial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rvOficial.Name = "rvOficial";
            this.rvOficial.ServerReport.BearerToken = null;
            this.rvOficial.Size = new System.Drawing.Size(58, 23);
            this.rvOficial.TabIndex = 51;
            this.rvOficial.Visible = false;
            this.rvOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficial_RenderingComplete);
            // 
            // button_15F22
            // 
            this.button_15F22.Location = new System.Drawing.Point(9, 5);
            this.button_15F22.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_15F22.Name = "button_15F22";
            this.button_15F22.Size = new System.Drawing.Size(137, 28);
            this.button_15F22.TabIndex = 52;
            this.button_15F22.Text = "Recuadro 15/F22";
            this.button_15F22.UseVisualStyleBackColor = true;
            this.button_15F22.Visible = false;
            this.button_15F22.Click += new System.EventHandler(this.button_15F22_Click);
            // 
            // button_16F22
            // 
            this.button_16F22.Location = new System.Drawing.Point(155, 5);
            this.button_16F22.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_16F22.Name = "button_16F22";
            this.button_16F22.Size = new System.Drawing.Size(137, 28);
            this.button_16F22.TabIndex = 53;
            this.button_16F22.Text = "Recuadro 16/F22";
            this.button_16F22.UseVisualStyleBackColor = true;
            this.button_16F22.Visible = false;
            this.button_16F22.Click += new System.EventHandler(this.button_16F22_Click);
            // 
            // button_21F22
            // 
            this.button_21F22.Location = new System.Drawing.Point(155, 5);
            this.button_21F22.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_21F22.Name = "button_21F22";
            this.button_21F22.Size = new System.Drawing.Size(137, 28);
            this.button_21F22.TabIndex = 55;
            this.button_21F22.Text = "Recuadro 21/F22";
            this.button_21F22.UseVisualStyleBackColor = true;
            this.button_21F22.Visible = false;
            this.button_21F22.Click += new System.EventHandler(this.button_21F22_Click);
            // 
            // button_20F22
            // 
            this.button_20F22.Location = new System.Drawing.Point(9, 5);
            this.button_20F22.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_20F22.Name = "button_20F22";
            this.button_20F22.Size = new System.Drawing.Size(137, 28);
            this.button_20F22.TabIndex = 54;
            this.button_20F22.Text = "Recuadro 20/F22";
            this.button_20F22.UseVisualStyleBackColor = true;
            this.button_20F22.Visible = false;
            this.button_20F22.Click += new System.EventHandler(this.button_20F22_Click);
            // 
            // FrmAnexo2B
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1465, 727);
            this.Controls.Add(this.button_21F22);
            this.Controls.Add(this.button_20F22);
            this.Controls.Add(this.button_16F22);
            this.Controls.Add(this.button_15F22);
            this.Controls.Add(this.rvOficial);
            this.Controls.Add(this.btnRepOfi);
            this.Controls.Add(this.rvSeccion);
            this.Controls.Add(this.rvComplete);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.dataTreeListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "FrmAnexo2B";
            this.Tag = "HR-RAB";
            this.Text = "Registro de Rentas Empresariales del Régimen Semi-Integrado";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAnexo2B_FormClosed);
            this.Load += new System.EventHandler(this.FrmAnexo2B_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AnexoRegEmpDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Anexo2BDtoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BrightIdeasSoftware.DataTreeListView dataTreeListView;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private System.Windows.Forms.Label lblTitulo;
        private Microsoft.Reporting.WinForms.ReportViewer rvComplete;
        private System.Windows.Forms.BindingSource AnexoRegEmpDtoBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer rvSeccion;
        private System.Windows.Forms.Button btnRepOfi;
        private Microsoft.Reporting.WinForms.ReportViewer rvOficial;
        private System.Windows.Forms.BindingSource Anexo2BDtoBindingSource;
        private System.Windows.Forms.Button button_15F22;
        private System.Windows.Forms.Button button_16F22;
        private System.Windows.Forms.Button button_21F22;
        private System.Windows.Forms.Button button_20F22;
    }
}
