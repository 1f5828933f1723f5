namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    partial class FrmPPUADetalle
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPPUADetalle));
            this.lblTitulo = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPerdidaTotal = new System.Windows.Forms.Label();
            this.txtPerdidaPorcentual = new System.Windows.Forms.Label();
            this.txtTotalAbsorcion = new System.Windows.Forms.Label();
            this.txtTotalConDev = new System.Windows.Forms.Label();
            this.txtTotalSaldo = new System.Windows.Forms.Label();
            this.txtTotalSinDev = new System.Windows.Forms.Label();
            this.lblea = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.dataTreeListView = new BrightIdeasSoftware.DataTreeListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn8 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn7 = new BrightIdeasSoftware.OLVColumn();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnVerInforme = new System.Windows.Forms.Button();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(1255, 48);
            this.lblTitulo.TabIndex = 48;
            this.lblTitulo.Text = "DETALLE DE CÁLCULO DE PAGO PROVISIONAL POR UTILIDADES ABSORBIDAS";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel4.BackColor = System.Drawing.SystemColors.Menu;
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel4.ColumnCount = 6;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 163F));
            this.tableLayoutPanel4.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtPerdidaTotal, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtPerdidaPorcentual, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtTotalAbsorcion, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtTotalConDev, 5, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtTotalSaldo, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtTotalSinDev, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblea, 5, 1);
            this.tableLayoutPanel4.Controls.Add(this.label4, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.label3, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label49, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(383, 48);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(856, 90);
            this.tableLayoutPanel4.TabIndex = 49;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(1, 30);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 28);
            this.label6.TabIndex = 49;
            this.label6.Text = "a) Pérdida";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPerdidaTotal
            // 
            this.txtPerdidaTotal.BackColor = System.Drawing.Color.White;
            this.txtPerdidaTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPerdidaTotal.Location = new System.Drawing.Point(1, 59);
            this.txtPerdidaTotal.Margin = new System.Windows.Forms.Padding(0);
            this.txtPerdidaTotal.Name = "txtPerdidaTotal";
            this.txtPerdidaTotal.Size = new System.Drawing.Size(132, 30);
            this.txtPerdidaTotal.TabIndex = 48;
            this.txtPerdidaTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPerdidaPorcentual
            // 
            this.txtPerdidaPorcentual.BackColor = System.Drawing.Color.White;
            this.txtPerdidaPorcentual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPerdidaPorcentual.Location = new System.Drawing.Point(134, 59);
            this.txtPerdidaPorcentual.Margin = new System.Windows.Forms.Padding(0);
            this.txtPerdidaPorcentual.Name = "txtPerdidaPorcentual";
            this.txtPerdidaPorcentual.Size = new System.Drawing.Size(132, 30);
            this.txtPerdidaPorcentual.TabIndex = 47;
            this.txtPerdidaPorcentual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalAbsorcion
            // 
            this.txtTotalAbsorcion.BackColor = System.Drawing.Color.White;
            this.txtTotalAbsorcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTotalAbsorcion.Location = new System.Drawing.Point(267, 59);
            this.txtTotalAbsorcion.Margin = new System.Windows.Forms.Padding(0);
            this.txtTotalAbsorcion.Name = "txtTotalAbsorcion";
            this.txtTotalAbsorcion.Size = new System.Drawing.Size(132, 30);
            this.txtTotalAbsorcion.TabIndex = 46;
            this.txtTotalAbsorcion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalConDev
            // 
            this.txtTotalConDev.BackColor = System.Drawing.Color.White;
            this.txtTotalConDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTotalConDev.Location = new System.Drawing.Point(693, 59);
            this.txtTotalConDev.Margin = new System.Windows.Forms.Padding(0);
            this.txtTotalConDev.Name = "txtTotalConDev";
            this.txtTotalConDev.Size = new System.Drawing.Size(163, 30);
            this.txtTotalConDev.TabIndex = 45;
            this.txtTotalConDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalSaldo
            // 
            this.txtTotalSaldo.BackColor = System.Drawing.Color.White;
            this.txtTotalSaldo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTotalSaldo.Location = new System.Drawing.Point(400, 59);
            this.txtTotalSaldo.Margin = new System.Windows.Forms.Padding(0);
            this.txtTotalSaldo.Name = "txtTotalSaldo";
            this.txtTotalSaldo.Size = new System.Drawing.Size(160, 30);
            this.txtTotalSaldo.TabIndex = 43;
            this.txtTotalSaldo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalSinDev
            // 
            this.txtTotalSinDev.BackColor = System.Drawing.Color.White;
            this.txtTotalSinDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTotalSinDev.Location = new System.Drawing.Point(561, 59);
            this.txtTotalSinDev.Margin = new System.Windows.Forms.Padding(0);
            this.txtTotalSinDev.Name = "txtTotalSinDev";
            this.txtTotalSinDev.Size = new System.Drawing.Size(131, 30);
            this.txtTotalSinDev.TabIndex = 42;
            this.txtTotalSinDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblea
            // 
            this.lblea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblea.Location = new System.Drawing.Point(693, 30);
            this.lblea.Margin = new System.Windows.Forms.Padding(0);
            this.lblea.Name = "lblea";
            this.lblea.Size = new System.Drawing.Size(163, 28);
            this.lblea.TabIndex = 41;
            this.lblea.Text = "PPUA Con Dev";
            this.lblea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(561, 30);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 28);
            this.label4.TabIndex = 39;
            this.label4.Text = "PPUA Sin Dev";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(400, 30);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 28);
            this.label3.TabIndex = 38;
            this.label3.Text = "Saldo PT no absorbida";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(267, 30);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 28);
            this.label2.TabIndex = 37;
            this.label2.Text = "Min (a,b) x 70%";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(134, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 28);
            this.label1.TabIndex = 36;
            this.label1.Text = "b) Percepciones ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label49
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.label49, 6);
            this.label49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label49.Location = new System.Drawing.Point(1, 1);
            this.label49.Margin = new System.Windows.Forms.Padding(0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(855, 28);
            this.label49.TabIndex = 35;
            this.label49.Text = "Resumen de Absorción";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataTreeListView
            // 
            this.dataTreeListView.AllColumns.Add(this.olvColumn1);
            this.dataTreeListView.AllColumns.Add(this.olvColumn8);
            this.dataTreeListView.AllColumns.Add(this.olvColumn2);
            this.dataTreeListView.AllColumns.Add(this.olvColumn3);
            this.dataTreeListView.AllColumns.Add(this.olvColumn4);
            this.dataTreeListView.AllColumns.Add(this.olvColumn5);
            this.dataTreeListView.AllColumns.Add(this.olvColumn6);
            this.dataTreeListView.AllColumns.Add(this.olvColumn7);
            this.dataTreeListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataTreeListView.AutoArrange = false;
            this.dataTreeListView.AutoGenerateColumns = false;
            this.dataTreeListView.CellEditUseWholeCell = false;
            this.dataTreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn8,
            this.olvColumn3,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn7});
            this.dataTreeListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataTreeListView.DataSource = null;
            this.dataTreeListView.GridLines = true;
            this.dataTreeListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dataTreeListView.HideSelection = false;
            this.dataTreeListView.IsSearchOnSortColumn = false;
            this.dataTreeListView.KeyAspectName = "";
            this.dataTreeListView.Location = new System.Drawing.Point(16, 151);
            this.dataTreeListView.Margin = new System.Windows.Forms.Padding(4);
            this.dataTreeListView.MultiSelect = false;
            this.dataTreeListView.Name = "dataTreeListView";
            this.dataTreeListView.ParentKeyAspectName = "";
            this.dataTreeListView.RootKeyValueString = "";
            this.dataTreeListView.SelectColumnsOnRightClick = false;
            this.dataTreeListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
            this.dataTreeListView.SelectedForeColor = System.Drawing.Color.White;
            this.dataTreeListView.ShowFilterMenuOnRightClick = false;
            this.dataTreeListView.ShowGroups = false;
            this.dataTreeListView.ShowHeaderInAllViews = false;
            this.dataTreeListView.ShowImagesOnSubItems = true;
            this.dataTreeListView.ShowItemToolTips = true;
            this.dataTreeListView.ShowKeyColumns = false;
            this.dataTreeListView.ShowSortIndicators = false;
            this.dataTreeListView.Size = new System.Drawing.Size(1221, 345);
            this.dataTreeListView.TabIndex = 51;
            this.dataTreeListView.UnfocusedSelectedBackColor = System.Drawing.Color.Transparent;
            this.dataTreeListView.UnfocusedSelectedForeColor = System.Drawing.Color.Transparent;
            this.dataTreeListView.UseCompatibleStateImageBehavior = false;
            this.dataTreeListView.UseFilterIndicator = true;
            this.dataTreeListView.UseFiltering = true;
            this.dataTreeListView.View = System.Windows.Forms.View.Details;
            this.dataTreeListView.VirtualMode = true;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Descripcion";
            this.olvColumn1.FillsFreeSpace = true;
            this.olvColumn1.Groupable = false;
            this.olvColumn1.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn1.Hideable = false;
            this.olvColumn1.IsEditable = false;
            this.olvColumn1.MinimumWidth = 150;
            this.olvColumn1.Sortable = false;
            this.olvColumn1.Text = "Percepciones del Año";
            this.olvColumn1.UseFiltering = false;
            this.olvColumn1.Width = 150;
            // 
            // olvColumn8
            // 
            this.olvColumn8.AspectName = "MontoPercibidoTotalColumn";
            this.olvColumn8.Text = "Monto Percibido";
            this.olvColumn8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn8.Width = 102;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "MontoPercibidoPorcentualColumn";
            this.olvColumn2.DisplayIndex = 2;
            this.olvColumn2.Groupable = false;
            this.olvColumn2.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvColumn2.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn2.Hideable = false;
            this.olvColumn2.IsEditable = false;
            this.olvColumn2.IsVisible = false;
            this.olvColumn2.MaximumWidth = 150;
            this.olvColumn2.MinimumWidth = 100;
            this.olvColumn2.Searchable = false;
            this.olvColumn2.Sortable = false;
            this.olvColumn2.Text = "90% Monto Percibido";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn2.UseFiltering = false;
            this.olvColumn2.Width = 100;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "MontoAbsorbidoColumn";
            this.olvColumn3.Groupable = false;
            this.olvColumn3.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvColumn3.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn3.Hideable = false;
            this.olvColumn3.IsEditable = false;
            this.olvColumn3.MaximumWidth = 150;
            this.olvColumn3.MinimumWidth = 100;
            this.olvColumn3.Searchable = false;
            this.olvColumn3.Sortable = false;
            this.olvColumn3.Text = "Monto Absorbido";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn3.UseFiltering = false;
            this.olvColumn3.Width = 119;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "PorcentajeAbsorbidoColumn";
            this.olvColumn4.Groupable = false;
            this.olvColumn4.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn4.Hideable = false;
            this.olvColumn4.IsEditable = false;
            this.olvColumn4.MaximumWidth = 100;
            this.olvColumn4.MinimumWidth = 80;
            this.olvColumn4.Searchable = false;
            this.olvColumn4.Sortable = false;
            this.olvColumn4.Text = "% Absorbido";
            this.olvColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn4.UseFiltering = false;
            this.olvColumn4.Width = 80;
            // 
            // olvColumn5
            // 
            this.olvColumn5.AspectName = "SaldoColumn";
            this.olvColumn5.Groupable = false;
            this.olvColumn5.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn5.Hideable = false;
            this.olvColumn5.IsEditable = false;
            this.olvColumn5.MaximumWidth = 150;
            this.olvColumn5.MinimumWidth = 100;
            this.olvColumn5.Searchable = false;
            this.olvColumn5.Sortable = false;
            this.olvColumn5.Text = "Utilidad y créditos no absorbidos";
            this.olvColumn5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn5.UseFiltering = false;
            this.olvColumn5.Width = 100;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "MontoPpuaSinDevColumn";
            this.olvColumn6.Groupable = false;
            this.olvColumn6.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn6.Hideable = false;
            this.olvColumn6.IsEditable = false;
            this.olvColumn6.MaximumWidth = 150;
            this.olvColumn6.MinimumWidth = 100;
            this.olvColumn6.Searchable = false;
            this.olvColumn6.Sortable = false;
            this.olvColumn6.Text = "PPUA Sin Dev";
            this.olvColumn6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn6.UseFiltering = false;
            this.olvColumn6.Width = 100;
            // 
            // olvColumn7
            // 
            this.olvColumn7.AspectName = "MontoPpuaConDevColumn";
            this.olvColumn7.Groupable = false;
            this.olvColumn7.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.olvColumn7.Hideable = false;
            this.olvColumn7.IsEditable = false;
            this.olvColumn7.MaximumWidth = 150;
            this.olvColumn7.MinimumWidth = 100;
            this.olvColumn7.Searchable = false;
            this.olvColumn7.Sortable = false;
            this.olvColumn7.Text = "PPUA Con Dev";
            this.olvColumn7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn7.UseFiltering = false;
            this.olvColumn7.Width = 100;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Location = new System.Drawing.Point(1139, 505);
            this.btnCerrar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(100, 28);
            this.btnCerrar.TabIndex = 52;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnVerInforme
            // 
            this.btnVerInforme.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnVerInforme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnVerInforme.Location = new System.Drawing.Point(984, 505);
            this.btnVerInforme.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerInforme.Name = "btnVerInforme";
            this.btnVerInforme.Size = new System.Drawing.Size(147, 28);
            this.btnVerInforme.TabIndex = 93;
            this.btnVerInforme.Text = "VER INFORME";
            this.btnVerInforme.UseVisualStyleBackColor = true;
            this.btnVerInforme.Click += new System.EventHandler(this.btnVerInforme_Click);
            // 
            // FrmPPUADetalle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1255, 543);
            this.Controls.Add(this.btnVerInforme);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.dataTreeListView);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.lblTitulo);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FrmPPUADetalle";
            this.Tag = "HR-RAB";
            this.Text = "Detalle de Cálculo de Pago Provisional por Utilidades Absorbidas";
            this.Load += new System.EventHandler(this.FrmPPUADetalle_Load);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataTreeListView)).EndInit();
            this.ResumeLayout(false);
        }

        private BrightIdeasSoftware.ObjectListView listView;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label49;
        private BrightIdeasSoftware.DataTreeListView dataTreeListView;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private BrightIdeasSoftware.OLVColumn olvColumn7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtPerdidaPorcentual;
        private System.Windows.Forms.Label txtTotalAbsorcion;
        private System.Windows.Forms.Label txtTotalConDev;
        private System.Windows.Forms.Label txtTotalSaldo;
        private System.Windows.Forms.Label txtTotalSinDev;
        private System.Windows.Forms.Label lblea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button btnVerInforme;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label txtPerdidaTotal;
        private BrightIdeasSoftware.OLVColumn olvColumn8;
    }
}
