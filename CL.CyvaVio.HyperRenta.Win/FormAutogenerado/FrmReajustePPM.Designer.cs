namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    partial class FrmReajustePPM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReajustePPM));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucHelpPlantilla1 = new CL.CyvaVio.HyperRenta.Win.UControls.UCHelpPlantilla("https://soporte.example/knowledge/plantilla-ppm.xlsx");
            this.btnCargarPPM_Archivo = new System.Windows.Forms.Button();
            this.btnTraspasoPPMO_IVA = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnVolAdd = new System.Windows.Forms.Button();
            this.btnOblAdd = new System.Windows.Forms.Button();
            this.btnVolDel = new System.Windows.Forms.Button();
            this.btnOblDel = new System.Windows.Forms.Button();
            this.txtVolRea = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOblRea = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtVolMonTotAct = new System.Windows.Forms.TextBox();
            this.txtVolMonTot = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOblMonTotAct = new System.Windows.Forms.TextBox();
            this.txtOblMonTot = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvVol = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvObl = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObl)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(998, 33);
            this.label1.TabIndex = 0;
            this.label1.Text = "Reajustes de PPM";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucHelpPlantilla1);
            this.panel1.Controls.Add(this.btnCargarPPM_Archivo);
            this.panel1.Controls.Add(this.btnTraspasoPPMO_IVA);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnVolAdd);
            this.panel1.Controls.Add(this.btnOblAdd);
            this.panel1.Controls.Add(this.btnVolDel);
            this.panel1.Controls.Add(this.btnOblDel);
            this.panel1.Controls.Add(this.txtVolRea);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtOblRea);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtVolMonTotAct);
            this.panel1.Controls.Add(this.txtVolMonTot);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtOblMonTotAct);
            this.panel1.Controls.Add(this.txtOblMonTot);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dgvVol);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dgvObl);
            this.panel1.Location = new System.Drawing.Point(2, 36);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(996, 511);
            this.panel1.TabIndex = 1;
            // 
            // ucHelpPlantilla1
            // 
            this.ucHelpPlantilla1.Location = new System.Drawing.Point(926, 480);
            this.ucHelpPlantilla1.Margin = new System.Windows.Forms.Padding(4);
            this.ucHelpPlantilla1.Name = "ucHelpPlantilla1";
            this.ucHelpPlantilla1.Size = new System.Drawing.Size(41, 19);
            this.ucHelpPlantilla1.TabIndex = 53;
            // 
            // btnCargarPPM_Archivo
            // 
            this.btnCargarPPM_Archivo.Location = new System.Drawing.Point(771, 478);
            this.btnCargarPPM_Archivo.Margin = new System.Windows.Forms.Padding(2);
            this.btnCargarPPM_Archivo.Name = "btnCargarPPM_Archivo";
            this.btnCargarPPM_Archivo.Size = new System.Drawing.Size(149, 22);
            this.btnCargarPPM_Archivo.TabIndex = 52;
            this.btnCargarPPM_Archivo.Text = "Cargar PPM desde Archivo";
            this.btnCargarPPM_Archivo.UseVisualStyleBackColor = true;
            this.btnCargarPPM_Archivo.Click += new System.EventHandler(this.btnCargarPPM_Archivo_Click);
            // 
            // btnTraspasoPPMO_IVA
            // 
            this.btnTraspasoPPMO_IVA.Location = new System.Drawing.Point(7, 357);
            this.btnTraspasoPPMO_IVA.Margin = new System.Windows.Forms.Padding(2);
            this.btnTraspasoPPMO_IVA.Name = "btnTraspasoPPMO_IVA";
            this.btnTraspasoPPMO_IVA.Size = new System.Drawing.Size(100, 44);
            this.btnTraspasoPPMO_IVA.TabIndex = 51;
            this.btnTraspasoPPMO_IVA.Text = "Traspaso PPMO desde HR IVA";
            this.btnTraspasoPPMO_IVA.UseVisualStyleBackColor = true;
            this.btnTraspasoPPMO_IVA.Click += new System.EventHandler(this.btnTraspasoPPMO_IVA_Click);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoEllipsis = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(111, 416);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(809, 51);
            this.label8.TabIndex = 50;
            this.label8.Text = resources.GetString("label8.Text");
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(459, 478);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(82, 22);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "Guardar";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnVolAdd
            // 
            this.btnVolAdd.Location = new System.Drawing.Point(817, 21);
            this.btnVolAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnVolAdd.Name = "btnVolAdd";
            this.btnVolAdd.Size = new System.Drawing.Size(82, 22);
            this.btnVolAdd.TabIndex = 17;
            this.btnVolAdd.Text = "Agregar";
            this.btnVolAdd.UseVisualStyleBackColor = true;
            this.btnVolAdd.Click += new System.EventHandler(this.btnVolAdd_Click);
            // 
            // btnOblAdd
            // 
            this.btnOblAdd.Location = new System.Drawing.Point(322, 21);
            this.btnOblAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnOblAdd.Name = "btnOblAdd";
            this.btnOblAdd.Size = new System.Drawing.Size(82, 22);
            this.btnOblAdd.TabIndex = 16;
            this.btnOblAdd.Text = "Agregar";
            this.btnOblAdd.UseVisualStyleBackColor = true;
            this.btnOblAdd.Click += new System.EventHandler(this.btnOblAdd_Click);
            // 
            // btnVolDel
            // 
            this.btnVolDel.Location = new System.Drawing.Point(903, 21);
            this.btnVolDel.Margin = new System.Windows.Forms.Padding(2);
            this.btnVolDel.Name = "btnVolDel";
            this.btnVolDel.Size = new System.Drawing.Size(82, 22);
            this.btnVolDel.TabIndex = 15;
            this.btnVolDel.Text = "Eliminar";
            this.btnVolDel.UseVisualStyleBackColor = true;
            this.btnVolDel.Click += new System.EventHandler(this.btnVolDel_Click);
            // 
            // btnOblDel
            // 
            this.btnOblDel.Location = new System.Drawing.Point(408, 21);
            this.btnOblDel.Margin = new System.Windows.Forms.Padding(2);
            this.btnOblDel.Name = "btnOblDel";
            this.btnOblDel.Size = new System.Drawing.Size(82, 22);
            this.btnOblDel.TabIndex = 14;
            this.btnOblDel.Text = "Eliminar";
            this.btnOblDel.UseVisualStyleBackColor = true;
            this.btnOblDel.Click += new System.EventHandler(this.btnOblDel_Click);
            // 
            // txtVolRea
            // 
            this.txtVolRea.Location = new System.Drawing.Point(806, 384);
            this.txtVolRea.Margin = new System.Windows.Forms.Padding(2);
            this.txtVolRea.Name = "txtVolRea";
            this.txtVolRea.ReadOnly = true;
            this.txtVolRea.Size = new System.Drawing.Size(114, 20);
            this.txtVolRea.TabIndex = 13;
            this.txtVolRea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(614, 387);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "REAJUSTE";
            // 
            // txtOblRea
            // 
            this.txtOblRea.Location = new System.Drawing.Point(304, 384);
            this.txtOblRea.Margin = new System.Windows.Forms.Padding(2);
            this.txtOblRea.Name = "txtOblRea";
            this.txtOblRea.ReadOnly = true;
            this.txtOblRea.Size = new System.Drawing.Size(114, 20);
            this.txtOblRea.TabIndex = 11;
            this.txtOblRea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(111, 387);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "REAJUSTE";
            // 
            // txtVolMonTotAct
            // 
            this.txtVolMonTotAct.Location = new System.Drawing.Point(806, 355);
            this.txtVolMonTotAct.Margin = new System.Windows.Forms.Padding(2);
            this.txtVolMonTotAct.Name = "txtVolMonTotAct";
            this.txtVolMonTotAct.ReadOnly = true;
            this.txtVolMonTotAct.Size = new System.Drawing.Size(114, 20);
            this.txtVolMonTotAct.TabIndex = 9;
            this.txtVolMonTotAct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVolMonTot
            // 
            this.txtVolMonTot.Location = new System.Drawing.Point(689, 355);
            this.txtVolMonTot.Margin = new System.Windows.Forms.Padding(2);
            this.txtVolMonTot.Name = "txtVolMonTot";
            this.txtVolMonTot.ReadOnly = true;
            this.txtVolMonTot.Size = new System.Drawing.Size(114, 20);
            this.txtVolMonTot.TabIndex = 8;
            this.txtVolMonTot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(614, 357);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "TOTALES";
            // 
            // txtOblMonTotAct
            // 
            this.txtOblMonTotAct.Location = new System.Drawing.Point(304, 355);
            this.txtOblMonTotAct.Margin = new System.Windows.Forms.Padding(2);
            this.txtOblMonTotAct.Name = "txtOblMonTotAct";
            this.txtOblMonTotAct.ReadOnly = true;
            this.txtOblMonTotAct.Size = new System.Drawing.Size(114, 20);
            this.txtOblMonTotAct.TabIndex = 6;
            this.txtOblMonTotAct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOblMonTot
            // 
            this.txtOblMonTot.Location = new System.Drawing.Point(187, 355);
            this.txtOblMonTot.Margin = new System.Windows.Forms.Padding(2);
            this.txtOblMonTot.Name = "txtOblMonTot";
            this.txtOblMonTot.ReadOnly = true;
            this.txtOblMonTot.Size = new System.Drawing.Size(114, 20);
            this.txtOblMonTot.TabIndex = 5;
            this.txtOblMonTot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(111, 357);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "TOTALES";
            // 
            // dgvVol
            // 
            this.dgvVol.AllowUserToAddRows = false;
            this.dgvVol.AllowUserToDeleteRows = false;
            this.dgvVol.AllowUserToResizeColumns = false;
            this.dgvVol.AllowUserToResizeRows = false;
            this.dgvVol.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVol.Location = new System.Drawing.Point(502, 48);
            this.dgvVol.Margin = new System.Windows.Forms.Padding(2);
            this.dgvVol.Name = "dgvVol";
            this.dgvVol.RowHeadersWidth = 51;
            this.dgvVol.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvVol.RowTemplate.Height = 24;
            this.dgvVol.Size = new System.Drawing.Size(483, 299);
            this.dgvVol.TabIndex = 3;
            this.dgvVol.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVol_CellEndEdit);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(542, 21);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "PPM Voluntarios";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(49, 21);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "PPM Obligatorios";
            // 
            // dgvObl
            // 
            this.dgvObl.AllowUserToAddRows = false;
            this.dgvObl.AllowUserToDeleteRows = false;
            this.dgvObl.AllowUserToResizeColumns = false;
            this.dgvObl.AllowUserToResizeRows = false;
            this.dgvObl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvObl.Location = new System.Drawing.Point(7, 48);
            this.dgvObl.Margin = new System.Windows.Forms.Padding(2);
            this.dgvObl.Name = "dgvObl";
            this.dgvObl.RowHeadersWidth = 51;
            this.dgvObl.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvObl.RowTemplate.Height = 24;
            this.dgvObl.Size = new System.Drawing.Size(483, 299);
            this.dgvObl.TabIndex = 0;
            this.dgvObl.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvObl_CellEndEdit);
            // 
            // FrmReajustePPM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 558);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmReajustePPM";
            this.Text = "FrmReajustePPM";
            this.Load += new System.EventHandler(this.FrmReajustePPM_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvVol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvObl;
        private System.Windows.Forms.TextBox txtVolRea;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtOblRea;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtVolMonTotAct;
        private System.Windows.Forms.TextBox txtVolMonTot;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOblMonTotAct;
        private System.Windows.Forms.TextBox txtOblMonTot;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnVolDel;
        private System.Windows.Forms.Button btnOblDel;
        private System.Windows.Forms.Button btnVolAdd;
        private System.Windows.Forms.Button btnOblAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnCargarPPM_Archivo;
        private System.Windows.Forms.Button btnTraspasoPPMO_IVA;
        private CL.CyvaVio.HyperRenta.Win.UControls.UCHelpPlantilla ucHelpPlantilla1;
    }
}
