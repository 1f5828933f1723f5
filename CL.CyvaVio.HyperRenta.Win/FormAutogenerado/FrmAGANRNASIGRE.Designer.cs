namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    partial class FrmAGANRNASIGRE
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblTitulo = new System.Windows.Forms.Label();
            this.PnlBody = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.BtnNuevo = new System.Windows.Forms.Button();
            this.dgGen = new System.Windows.Forms.DataGridView();
            this.Column_IdRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_NumFila = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_52 = new CL.CyvaVio.HyperRenta.Win.Extension.DataGridViewTextCalendarColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Column_49 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnEliminar = new System.Windows.Forms.Button();
            this.BtnGuardar = new System.Windows.Forms.Button();
            this.PanelTitulo = new System.Windows.Forms.Panel();
            this.lblTotalMontoAct = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.PnlBody.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGen)).BeginInit();
            this.PanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(675, 39);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "AGA-NR-NASIG-RE (CRÉDITOS POR IMPUESTOS PAGADOS EN EL EXTRANJERO)";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlBody
            // 
            this.PnlBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlBody.Controls.Add(this.groupBox);
            this.PnlBody.Location = new System.Drawing.Point(0, 39);
            this.PnlBody.Name = "PnlBody";
            this.PnlBody.Size = new System.Drawing.Size(675, 515);
            this.PnlBody.TabIndex = 1;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.lblTotalMontoAct);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.BtnNuevo);
            this.groupBox.Controls.Add(this.dgGen);
            this.groupBox.Controls.Add(this.BtnEliminar);
            this.groupBox.Controls.Add(this.BtnGuardar);
            this.groupBox.Location = new System.Drawing.Point(3, 5);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(666, 507);
            this.groupBox.TabIndex = 2;
            this.groupBox.TabStop = false;
            // 
            // BtnNuevo
            // 
            this.BtnNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNuevo.Location = new System.Drawing.Point(501, 475);
            this.BtnNuevo.Name = "BtnNuevo";
            this.BtnNuevo.Size = new System.Drawing.Size(75, 23);
            this.BtnNuevo.TabIndex = 20;
            this.BtnNuevo.Text = "Nuevo";
            this.BtnNuevo.UseVisualStyleBackColor = true;
            this.BtnNuevo.Click += new System.EventHandler(this.BtnNuevo_Click);
            // 
            // BtnGuardar
            // 
            this.BtnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnGuardar.Location = new System.Drawing.Point(582, 475);
            this.BtnGuardar.Name = "BtnGuardar";
            this.BtnGuardar.Size = new System.Drawing.Size(75, 23);
            this.BtnGuardar.TabIndex = 30;
            this.BtnGuardar.Text = "Guardar";
            this.BtnGuardar.UseVisualStyleBackColor = true;
            this.BtnGuardar.Click += new System.EventHandler(this.BtnGuardar_Click);
            // 
            // BtnEliminar
            // 
            this.BtnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEliminar.Location = new System.Drawing.Point(420, 475);
            this.BtnEliminar.Name = "BtnEliminar";
            this.BtnEliminar.Size = new System.Drawing.Size(75, 23);
            this.BtnEliminar.TabIndex = 10;
            this.BtnEliminar.Text = "Eliminar";
            this.BtnEliminar.UseVisualStyleBackColor = true;
            this.BtnEliminar.Click += new System.EventHandler(this.BtnEliminar_Click);
            // 
            // dgGen
            // 
            this.dgGen.AllowUserToAddRows = false;
            this.dgGen.AllowUserToDeleteRows = false;
            this.dgGen.AllowUserToResizeColumns = false;
            this.dgGen.AllowUserToResizeRows = false;
            this.dgGen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgGen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_IdRow,
            this.Column_NumFila,
            this.Column_52,
            this.Column_48,
            this.Column_49});
            this.dgGen.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgGen.Location = new System.Drawing.Point(8, 14);
            this.dgGen.MultiSelect = false;
            this.dgGen.Name = "dgGen";
            this.dgGen.RowHeadersWidth = 26;
            this.dgGen.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgGen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgGen.Size = new System.Drawing.Size(649, 455);
            this.dgGen.TabIndex = 0;
            this.dgGen.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGen_CellValidated);
            this.dgGen.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgGen_CellValidating);
            this.dgGen.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGen_CellValueChanged);
            this.dgGen.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgGen_DataBindingComplete);
            this.dgGen.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgGen_EditingControlShowing);
            this.dgGen.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGen_RowEnter);
            this.dgGen.Enter += new System.EventHandler(this.dgGen_Enter);
            // 
            // Column_IdRow
            // 
            this.Column_IdRow.DataPropertyName = "IdRow";
            this.Column_IdRow.HeaderText = "IdRow";
            this.Column_IdRow.Name = "Column_IdRow";
            this.Column_IdRow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_IdRow.Visible = false;
            // 
            // Column_NumFila
            // 
            this.Column_NumFila.DataPropertyName = "NumFila";
            this.Column_NumFila.HeaderText = "NumFila";
            this.Column_NumFila.Name = "Column_NumFila";
            this.Column_NumFila.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_NumFila.Visible = false;
            // 
            // Column_52
            // 
            this.Column_52.DataPropertyName = "Fecha";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_52.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column_52.HeaderText = "Fecha";
            this.Column_52.Name = "Column_52";
            this.Column_52.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_48
            // 
            this.Column_48.DataPropertyName = "Descripción";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column_48.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column_48.HeaderText = "Descripción";
            this.Column_48.MaxInputLength = 100;
            this.Column_48.Name = "Column_48";
            this.Column_48.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_49
            // 
            this.Column_49.DataPropertyName = "Monto Crédito IPE";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            this.Column_49.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column_49.HeaderText = "Monto Crédito IPE";
            this.Column_49.Name = "Column_49";
            this.Column_49.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PanelTitulo
            // 
            this.PanelTitulo.Controls.Add(this.lblTitulo);
            this.PanelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.PanelTitulo.Name = "PanelTitulo";
            this.PanelTitulo.Size = new System.Drawing.Size(675, 39);
            this.PanelTitulo.TabIndex = 0;
            // 
            // lblTotalMontoAct
            // 
            this.lblTotalMontoAct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalMontoAct.AutoSize = true;
            this.lblTotalMontoAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMontoAct.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTotalMontoAct.Location = new System.Drawing.Point(134, 481);
            this.lblTotalMontoAct.Name = "lblTotalMontoAct";
            this.lblTotalMontoAct.Size = new System.Drawing.Size(103, 13);
            this.lblTotalMontoAct.TabIndex = 0;
            this.lblTotalMontoAct.Text = "lblTotalMontoAct";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 481);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total Monto: ";
            // 
            // FrmAGANRNASIGRE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 555);
            this.Controls.Add(this.PanelTitulo);
            this.Controls.Add(this.PnlBody);
            this.Name = "FrmAGANRNASIGRE";
            this.Tag = "HR-RAB";
            this.Text = "AGA-NR-NASIG-RE (CRÉDITOS POR IMPUESTOS PAGADOS EN EL EXTRANJERO)";
            this.Load += new System.EventHandler(this.FrmAGANRNASIGRE_Load);
            this.Shown += new System.EventHandler(this.FrmAGANRNASIGRE_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.PnlBody.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGen)).EndInit();
            this.PanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataSet DsGrilla;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel PanelTitulo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel PnlBody;
        private System.Windows.Forms.Button BtnNuevo;
        private System.Windows.Forms.Button BtnEliminar;
        private System.Windows.Forms.Button BtnGuardar;
        private System.Windows.Forms.DataGridView dgGen;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IdRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_NumFila;
        private Extension.DataGridViewTextCalendarColumn Column_52;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_48;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_49;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label lblTotalMontoAct;
        private System.Windows.Forms.Label label1;

    }
}
