/*
 * Windows Forms screen that works out a holder's reinvested-profits balance from last year into
 * next year. On load it rebuilds the current year's IPC rows from the indicator values, fills the
 * holder combo and shows or hides a closing-of-business warning from a context flag. Filling the
 * combo selects a holder, and that selection stores the holder id in Program.IdSocioAccionistaFur
 * and runs CargaDatos. CargaDatos fills the shared dtoFiltro, sums several business-layer query
 * results into the read-only boxes, and combines them into the next-year remainder. Clicking some
 * boxes opens detail dialogs that get the same dtoFiltro; clicking others shows a not-supported
 * message.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios;


#endregion

namespace CL.CyvaVio.HyperRenta.Win.Formulario.FUR
{
	/// <summary>
	///   Formulario Registro FUR
	/// </summary>
	public class FrmFur : FormBase
	{
	    /// <summary>
	    /// Filter shared by reference with FrmRemAnterior and FrmRemSiguiente; its SRut,
	    /// IAnnioEjercicio and RutSoc are set only inside CargaDatos, so they stay unset until a
	    /// holder has been selected.
	    /// </summary>
	    public FiltroPrincFurDto dtoFiltro = new FiltroPrincFurDto();
        /// <summary>
        /// Holds the RUT of the selected holder, but is overwritten only when the lookup returns
        /// rows, so a holder with no rows keeps the RUT of the previous holder.
        /// </summary>
        string RutSoc =string.Empty;
		#region "Constructor"

		/// <summary>
		///   Formulario Registro FUR
		/// </summary>
		public FrmFur()
		{
			InitializeComponent();
			// Marks this form as open in the menu; FrmFur_FormClosing clears the mark again.
			Program.FormMenu.BtnFur(true);
			
		}

		#endregion

		#region "Funciones"

		/// <summary>
		///   Método que carga los combos
		/// </summary>
		private void CargaCombos()
		{
            cmbTitular.Items.Add(new ComboBoxItem(-1, "Seleccione..."));
            cmbTitular.SelectedIndex = cmbTitular.Items.Count - 1;
		}

		#endregion

        #region "Eventos"

        /// <summary>
        /// Cierra el Formulario
        /// </summary> 
        private void FrmFur_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.FormMenu.BtnFur(false);
            // Drops the menu's reference to this form once it closes.
            Program.FormMenu.FormFur = null;   
        }

        private void txtRemAnterior_Click(object sender, EventArgs e)
        {
            FrmRemAnterior frm = new FrmRemAnterior();
            frm.InfoSocDto = dtoFiltro;            
            frm.ShowDialog();

            // Recomputes every total after the modal dialog closes, so the boxes show what the
            // data layer now returns.
            CargaDatos();

        }

        private void txtReinvRecib_Click(object sender, EventArgs e)
        {
            FrmReinvRecib frm = new FrmReinvRecib();
            // Unlike the other detail dialogs, this one is given no filter.
            frm.ShowDialog();
        }

        private void txtEnajenacion_Click(object sender, EventArgs e)
        {
            mensaje();
        }

        private void txtDevolCapital_Click(object sender, EventArgs e)
        {
            mensaje();
        }

        private void txtRemSiguiente_Click(object sender, EventArgs e)
        {
            FrmRemSiguiente frm = new FrmRemSiguiente();                        

            frm.InfoSocDto = dtoFiltro;


            frm.ShowDialog();           
           
            

        }

        private void FrmFur_Load(object sender, EventArgs e)
        {
            // Deletes the current year's IPC rows first, so each load rebuilds them instead of
            // adding to rows left from an earlier load.
            FurPrincipalBll.EliminaTablaIPCAnnio(DateTime.Now.Year);


            // Each IPC indicator value for the current year becomes one TablaIPCdto row holding
            // its year, month and value.
            List<IndicadorDto> lstValoresIPC = IndicadorBll.ObtenerIndicador((int)Util.DrareNor.Constantes.TipoIndicador.IPC, DateTime.Now.Year, null);

            if (lstValoresIPC.Any())
            {
                foreach (IndicadorDto item in lstValoresIPC)
                {
                    TablaIPCdto oEntity = new TablaIPCdto();


                    oEntity.nAnio = item.Anio;
                    oEntity.nMes = item.Mes;
                    oEntity.nIPC = item.Valor;


                    FurPrincipalBll.InsertaTablaIPC(oEntity);
                }
            }
            // CargaTitular sets SelectedIndex, which raises cmbTitular_SelectedIndexChanged and so
            // runs CargaDatos during load.
            CargaTitular();
            MensajeWarning();
        }

        private void CargaDatos()
        {
            // The four optional boxes are set below only when their query returns rows, so they
            // are cleared first; otherwise the previous holder's figures would stay in place.
            txtRepReajConsDevol.Text = string.Empty;
            txtRepReajConsDevol.Value = null;
            txtDevolCapital.Text = string.Empty;
            txtDevolCapital.Value = null;
            txtReajAccDsEnaj.Text = string.Empty;
            txtReajAccDsEnaj.Value = null;
            txtEnajenacion.Text = string.Empty;
            txtEnajenacion.Value = null;

            // The taxpayer RUT is built as number, dash, check digit, and RutSoc at 147 uses the
            // same format.
            string SRut = Program.Contribuyente.Rut + "-" + Program.Contribuyente.RutDv;

            List<PersonaDto> RutSocio = FurDetalleReinversionBll.ObtenerRutSocioAccionistaFur(Program.IdSocioAccionistaFur);
            if (RutSocio.Any())
            {
                RutSoc = RutSocio[0].Rut + "-" + RutSocio[0].RutDv;
            }


            
            dtoFiltro.SRut = SRut;
            // The exercise year given to every query is the constant 2023.
            dtoFiltro.IAnnioEjercicio = 2023;
            dtoFiltro.RutSoc = RutSoc;
            List<FurRemanenteFurAnioAntDto> lstRemanente = FurPrincipalBll.ObtenerRemanenteFurAnnioAnt(dtoFiltro);

            if (lstRemanente.Any())
            {
                // Sum over nullable values skips nulls and returns 0 when all are null, so .Value
                // does not fail; "N0" shows no decimals and uses group separators.
                txtRemAnterior.Text = lstRemanente.Sum(p => p.TotReinversion).Value.ToString("N0");
                txtRemAnterior.Value = lstRemanente.Sum(p => p.TotReinversion);  
                // The adjustment amount is queried twice, once for the text and once for the
                // numeric value.
                txtRemAnteriorRea.Text = FurPrincipalBll.ObtenerRemanenteFurAnnioAntRea(dtoFiltro).ToString("N0");
                txtRemAnteriorRea.Value = (decimal)FurPrincipalBll.ObtenerRemanenteFurAnnioAntRea(dtoFiltro);  

                
            }
            else
            {
                // With no prior-year rows, both the remainder and its adjustment are shown as
                // zero.
                txtRemAnterior.Text = "0";
                txtRemAnterior.Value =0;
                txtRemAnteriorRea.Text = "0";
                txtRemAnteriorRea.Value =0;  
            }

            List<FurEnajenacionesDsReajAccDto> lstEnaj = FurPrincipalBll.ObtenerEnajenacionesDsReajAccOS(dtoFiltro);
            if (lstEnaj.Any())
            {
                txtEnajenacion.Text = lstEnaj.Sum(p => p.Tot_Enaj).Value.ToString("N0");
                txtEnajenacion.Value = lstEnaj.Sum(p => p.Tot_Enaj);
            }

            List<FurEnajenacionesDsReajAccDto> lstReaj = FurPrincipalBll.ObtenerReajAccDsEnajenados(dtoFiltro);
            if (lstReaj.Any())
            {
                txtReajAccDsEnaj.Text = lstReaj.Sum(p => p.Tot_Reaj).Value.ToString("N0");
                txtReajAccDsEnaj.Value = lstReaj.Sum(p => p.Tot_Reaj);
            }

            List<FurDevolucCapRepReaConsDto> lstDevol = FurPrincipalBll.ObtenerDevolucionCapital(dtoFiltro);
            if (lstDevol.Any())
            {
                txtDevolCapital.Text = lstDevol.Sum(p => p.Tot_Devol).Value.ToString("N0");
                txtDevolCapital.Value = lstDevol.Sum(p => p.Tot_Devol);
            }


            List<FurDevolucCapRepReaConsDto> lstRepo = FurPrincipalBll.ObtenerReposicionReajConsDevolucion(dtoFiltro);

            if (lstRepo.Any())
            {
                txtRepReajConsDevol.Text = lstRepo.Sum(p => p.TotReaj).Value.ToString("N0");
                txtRepReajConsDevol.Value = lstRepo.Sum(p => p.TotReaj);
            }





            // The next-year remainder is previous remainder + adjustment − disposals + disposal
            // adjustment − capital returns + replacement; for example 1000 + 50 − 200 + 10 − 100 +
            // 5 = 765. Empty boxes count as 0, and this text is not formatted with "N0" like the
            // others.
            txtRemSiguiente.Text = System.Convert.ToString(txtRemAnterior.Value.GetValueOrDefault() + txtRemAnteriorRea.Value.GetValueOrDefault() - txtEnajenacion.Value.GetValueOrDefault() + txtReajAccDsEnaj.Value.GetValueOrDefault() - txtDevolCapital.Value.GetValueOrDefault() + txtRepReajConsDevol.Value.GetValueOrDefault() );
            txtRemSiguiente.Value = (txtRemAnterior.Value.GetValueOrDefault() + txtRemAnteriorRea.Value.GetValueOrDefault() - txtEnajenacion.Value.GetValueOrDefault() + txtReajAccDsEnaj.Value.GetValueOrDefault() - txtDevolCapital.Value.GetValueOrDefault() + txtRepReajConsDevol.Value.GetValueOrDefault() );
            
        }

        
        /// <summary>
        /// Carga el combo de titulares del Formulario Registro FUR
        /// </summary>
        private void CargaTitular()
        {
            // Each combo item carries IdPersona as its value and the person's name as its text.
            List<CompSocietDto> lstDatosRUT = CompSocietBll.ObtenerSocioAccionistaFur(Program.Contribuyente.Id);
            if (lstDatosRUT.Any())
            {
                for (int i = 0; i < lstDatosRUT.Count(); i++)
                {
                    cmbTitular.Items.Add(new ComboBoxItem(lstDatosRUT[i].IdPersona, lstDatosRUT[i].NombrePersona));
                }
                // Selecting the last item raises SelectedIndexChanged and loads that holder; with
                // an empty list nothing is selected and the boxes stay empty.
                cmbTitular.SelectedIndex = cmbTitular.Items.Count - 1;
            }
        }


        private void txtRemAnterior_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbTitular_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and in that case nothing is loaded.
            if (cmbTitular.SelectedIndex > -1)
            {
                // This must be set before CargaDatos, which reads it to look up the holder's RUT.
                Program.IdSocioAccionistaFur = ((ComboBoxItem)cmbTitular.SelectedItem).Value;
                CargaDatos();
            }
        }


        private void MensajeWarning()
        {
            VarContextoDto oEntity = VariableContextoBll.ObtenerVariableContexto((int)Util.DrareNor.Constantes.TablaVariableContexto.EmpTermGiro, false);
            // A null flag counts as false, so the warning stays hidden.
            lblTerminoGiroAdv.Visible = oEntity.Flag.GetValueOrDefault();
        }

        private void button_Recuadro9_Click(object sender, EventArgs e)
        {
            // Opened as a modal dialog with no filter, and no reload happens afterwards.
            FrmFur_Recuadro9 frm = new FrmFur_Recuadro9();
            frm.ShowDialog();
        }

        #endregion
        #region "mensajes"

        private void mensaje()
        {
            // Shared warning for the disposal and capital-return boxes, which can only be viewed
            // here.
            System.Windows.Forms.MessageBox.Show(@"Esta funcionabilidad no esta incorporada en Hyperrenta. Nuestro registro FUR, es solo para arrastrar los saldos de un año a otro.", Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        # endregion

        private void txtEnajenacion_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(@"Esta funcionabilidad no esta incorporada en Hyperrenta. Nuestro registro FUR, es solo para arrastrar los saldos de un año a otro.", Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void txtDevolCapital_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(@"Esta funcionabilidad no esta incorporada en Hyperrenta. Nuestro registro FUR, es solo para arrastrar los saldos de un año a otro.", Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region "Diseñador"

        private Label lblTitulo;
        private Label lblNomTit;
        private ComboBox cmbTitular;
        private Panel panel1;
        private Label label2;
        private Panel panel2;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// These numeric boxes are read-only; their nullable Value feeds the arithmetic in
        /// CargaDatos, and their Text is only for display.
        /// </summary>
        private TextBoxNumerico txtRepReajConsDevol;
        private TextBoxNumerico txtRemSiguiente;
        private TextBoxNumerico txtReajAccDsEnaj;
        private TextBoxNumerico txtDevolCapital;
        private TextBoxNumerico txtEnajenacion;
        private TextBoxNumerico txtRemAnterior;
        private Label lblTerminoGiroAdv;
        private Label label9;
        private TextBoxNumerico txtRemAnteriorRea;
        private Label label1;
        private Button button_Recuadro9;
        private IContainer components = null;

        /// <summary>
        /// Releases the designer's component container before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this attaches the Click handlers that make the read-only boxes and
        /// the button act as commands, the combo selection handler, and the form's Load and
        /// FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFur));
            lblTitulo = new Label();
            lblNomTit = new Label();
            cmbTitular = new ComboBox();
            panel1 = new Panel();
            label2 = new Label();
            panel2 = new Panel();
            label9 = new Label();
            txtRemAnteriorRea = new TextBoxNumerico();
            label1 = new Label();
            txtRepReajConsDevol = new TextBoxNumerico();
            txtRemSiguiente = new TextBoxNumerico();
            txtReajAccDsEnaj = new TextBoxNumerico();
            txtDevolCapital = new TextBoxNumerico();
            txtEnajenacion = new TextBoxNumerico();
            txtRemAnterior = new TextBoxNumerico();
            label14 = new Label();
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            lblTerminoGiroAdv = new Label();
            button_Recuadro9 = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitulo
            // 
            lblTitulo.AutoSize = true;
            lblTitulo.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitulo.Location = new Point(194, 32);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(265, 15);
            lblTitulo.TabIndex = 0;
            lblTitulo.Text = "FONDO DE UTILIDADES REINVERTIDAS";
            // 
            // lblNomTit
            // 
            lblNomTit.AutoSize = true;
            lblNomTit.Location = new Point(3, 10);
            lblNomTit.Name = "lblNomTit";
            lblNomTit.Size = new Size(96, 13);
            lblNomTit.TabIndex = 1;
            lblNomTit.Text = "Nombre del Titular:";
            // 
            // cmbTitular
            // 
            cmbTitular.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbTitular.BackColor = SystemColors.Window;
            cmbTitular.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTitular.FormattingEnabled = true;
            cmbTitular.Location = new Point(105, 7);
            cmbTitular.Name = "cmbTitular";
            cmbTitular.Size = new Size(383, 21);
            cmbTitular.TabIndex = 2;
            cmbTitular.SelectedIndexChanged += new EventHandler(cmbTitular_SelectedIndexChanged);
            // 
            // panel1
            // 
            panel1.Controls.Add(cmbTitular);
            panel1.Controls.Add(lblNomTit);
            panel1.Location = new Point(74, 69);
            panel1.Name = "panel1";
            panel1.Size = new Size(503, 38);
            panel1.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 15);
            label2.Name = "label2";
            label2.Size = new Size(164, 13);
            label2.TabIndex = 4;
            label2.Text = "1.   Remanente FUR año anterior";
            // 
            // panel2
            // 
            panel2.Controls.Add(label9);
            panel2.Controls.Add(txtRemAnteriorRea);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(txtRepReajConsDevol);
            panel2.Controls.Add(txtRemSiguiente);
            panel2.Controls.Add(txtReajAccDsEnaj);
            panel2.Controls.Add(txtDevolCapital);
            panel2.Controls.Add(txtEnajenacion);
            panel2.Controls.Add(txtRemAnterior);
            panel2.Controls.Add(label14);
            panel2.Controls.Add(label13);
            panel2.Controls.Add(label12);
            panel2.Controls.Add(label11);
            panel2.Controls.Add(label10);
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(label2);
            panel2.Location = new Point(113, 129);
            panel2.Name = "panel2";
            panel2.Size = new Size(424, 196);
            panel2.TabIndex = 5;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.Location = new Point(385, 40);
            label9.Name = "label9";
            label9.Size = new Size(15, 16);
            label9.TabIndex = 34;
            label9.Text = "+";
            // 
            // txtRemAnteriorRea
            // 
            txtRemAnteriorRea.BackColor = SystemColors.Control;
            txtRemAnteriorRea.Enabled = false;
            txtRemAnteriorRea.ErrorProvider = null;
            txtRemAnteriorRea.ForeColor = SystemColors.WindowText;
            txtRemAnteriorRea.FormatOnlyRead = false;
            txtRemAnteriorRea.Location = new Point(282, 37);
            txtRemAnteriorRea.Name = "txtRemAnteriorRea";
            txtRemAnteriorRea.Negative = false;
            txtRemAnteriorRea.ReadOnly = true;
            txtRemAnteriorRea.SignoNegativo = false;
            txtRemAnteriorRea.Size = new Size(100, 20);
            txtRemAnteriorRea.TabIndex = 33;
            txtRemAnteriorRea.TextAlign = HorizontalAlignment.Right;
            txtRemAnteriorRea.Value = null;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 43);
            label1.Name = "label1";
            label1.Size = new Size(155, 13);
            label1.TabIndex = 32;
            label1.Text = "      Reajuste de saldos iniciales";
            // 
            // txtRepReajConsDevol
            // 
            txtRepReajConsDevol.Enabled = false;
            txtRepReajConsDevol.ErrorProvider = null;
            txtRepReajConsDevol.FormatOnlyRead = false;
            txtRepReajConsDevol.Location = new Point(282, 136);
            txtRepReajConsDevol.Name = "txtRepReajConsDevol";
            txtRepReajConsDevol.Negative = false;
            txtRepReajConsDevol.ReadOnly = true;
            txtRepReajConsDevol.SignoNegativo = false;
            txtRepReajConsDevol.Size = new Size(100, 20);
            txtRepReajConsDevol.TabIndex = 31;
            txtRepReajConsDevol.TextAlign = HorizontalAlignment.Right;
            txtRepReajConsDevol.Value = null;
            // 
            // txtRemSiguiente
            // 
            txtRemSiguiente.ErrorProvider = null;
            txtRemSiguiente.FormatOnlyRead = false;
            txtRemSiguiente.Location = new Point(282, 159);
            txtRemSiguiente.Name = "txtRemSiguiente";
            txtRemSiguiente.Negative = false;
            txtRemSiguiente.ReadOnly = true;
            txtRemSiguiente.SignoNegativo = false;
            txtRemSiguiente.Size = new Size(100, 20);
            txtRemSiguiente.TabIndex = 30;
            txtRemSiguiente.TextAlign = HorizontalAlignment.Right;
            txtRemSiguiente.Value = null;
            txtRemSiguiente.Click += new EventHandler(txtRemSiguiente_Click);
            // 
            // txtReajAccDsEnaj
            // 
            txtReajAccDsEnaj.BackColor = SystemColors.Control;
            txtReajAccDsEnaj.Enabled = false;
            txtReajAccDsEnaj.ErrorProvider = null;
            txtReajAccDsEnaj.ForeColor = SystemColors.WindowText;
            txtReajAccDsEnaj.FormatOnlyRead = false;
            txtReajAccDsEnaj.Location = new Point(282, 88);
            txtReajAccDsEnaj.Name = "txtReajAccDsEnaj";
            txtReajAccDsEnaj.Negative = false;
            txtReajAccDsEnaj.ReadOnly = true;
            txtReajAccDsEnaj.SignoNegativo = false;
            txtReajAccDsEnaj.Size = new Size(100, 20);
            txtReajAccDsEnaj.TabIndex = 28;
            txtReajAccDsEnaj.TextAlign = HorizontalAlignment.Right;
            txtReajAccDsEnaj.Value = null;
            // 
            // txtDevolCapital
            // 
            txtDevolCapital.ErrorProvider = null;
            txtDevolCapital.FormatOnlyRead = false;
            txtDevolCapital.Location = new Point(282, 111);
            txtDevolCapital.Name = "txtDevolCapital";
            txtDevolCapital.Negative = false;
            txtDevolCapital.ReadOnly = true;
            txtDevolCapital.SignoNegativo = false;
            txtDevolCapital.Size = new Size(100, 20);
            txtDevolCapital.TabIndex = 27;
            txtDevolCapital.TextAlign = HorizontalAlignment.Right;
            txtDevolCapital.Value = null;
            txtDevolCapital.Click += new EventHandler(txtDevolCapital_Click);
            // 
            // txtEnajenacion
            // 
            txtEnajenacion.ErrorProvider = null;
            txtEnajenacion.FormatOnlyRead = false;
            txtEnajenacion.Location = new Point(282, 63);
            txtEnajenacion.Name = "txtEnajenacion";
            txtEnajenacion.Negative = false;
            txtEnajenacion.ReadOnly = true;
            txtEnajenacion.SignoNegativo = false;
            txtEnajenacion.Size = new Size(100, 20);
            txtEnajenacion.TabIndex = 26;
            txtEnajenacion.TextAlign = HorizontalAlignment.Right;
            txtEnajenacion.Value = null;
            txtEnajenacion.Click += new EventHandler(txtEnajenacion_Click);
            // 
            // txtRemAnterior
            // 
            txtRemAnterior.ErrorProvider = null;
            txtRemAnterior.FormatOnlyRead = false;
            txtRemAnterior.Location = new Point(282, 12);
            txtRemAnterior.Name = "txtRemAnterior";
            txtRemAnterior.Negative = false;
            txtRemAnterior.ReadOnly = true;
            txtRemAnterior.SignoNegativo = false;
            txtRemAnterior.Size = new Size(100, 20);
            txtRemAnterior.TabIndex = 25;
            txtRemAnterior.TextAlign = HorizontalAlignment.Right;
            txtRemAnterior.Value = null;
            txtRemAnterior.Click += new EventHandler(txtRemAnterior_Click);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label14.Location = new Point(385, 162);
            label14.Name = "label14";
            label14.Size = new Size(15, 16);
            label14.TabIndex = 24;
            label14.Text = "=";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.Location = new Point(385, 138);
            label13.Name = "label13";
            label13.Size = new Size(15, 16);
            label13.TabIndex = 23;
            label13.Text = "+";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label12.Location = new Point(385, 114);
            label12.Name = "label12";
            label12.Size = new Size(15, 16);
            label12.TabIndex = 22;
            label12.Text = "-";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.Location = new Point(385, 90);
            label11.Name = "label11";
            label11.Size = new Size(15, 16);
            label11.TabIndex = 21;
            label11.Text = "+";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label10.Location = new Point(385, 66);
            label10.Name = "label10";
            label10.Size = new Size(15, 16);
            label10.TabIndex = 20;
            label10.Text = "-";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Courier New", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.Location = new Point(385, 15);
            label8.Name = "label8";
            label8.Size = new Size(15, 16);
            label8.TabIndex = 18;
            label8.Text = "+";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(18, 162);
            label7.Name = "label7";
            label7.Size = new Size(171, 13);
            label7.TabIndex = 10;
            label7.Text = "4.   Remanente FUR año siguiente";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(18, 138);
            label6.Name = "label6";
            label6.Size = new Size(253, 13);
            label6.TabIndex = 9;
            label6.Text = "      Reposición Reajuste consumido por devolución ";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(18, 114);
            label5.Name = "label5";
            label5.Size = new Size(140, 13);
            label5.TabIndex = 8;
            label5.Text = "3.   Devoluciones de Capital";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(18, 90);
            label4.Name = "label4";
            label4.Size = new Size(217, 13);
            label4.TabIndex = 7;
            label4.Text = "      Reajuste de Acciones o DS enajenados ";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(18, 66);
            label3.Name = "label3";
            label3.Size = new Size(184, 13);
            label3.TabIndex = 6;
            label3.Text = "2.   Enajenaciones de DS o Acciones";
            // 
            // lblTerminoGiroAdv
            // 
            lblTerminoGiroAdv.AutoSize = true;
            lblTerminoGiroAdv.Enabled = false;
            lblTerminoGiroAdv.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTerminoGiroAdv.Location = new Point(38, 404);
            lblTerminoGiroAdv.Name = "lblTerminoGiroAdv";
            lblTerminoGiroAdv.Size = new Size(611, 30);
            lblTerminoGiroAdv.TabIndex = 6;
            lblTerminoGiroAdv.Text = "Recuerde que el FUR acumulado a la fecha de término de giro debe considerarse retirado por\r\n la persona que hizo la reinversión.";
            lblTerminoGiroAdv.Visible = false;
            // 
            // button_Recuadro9
            // 
            button_Recuadro9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button_Recuadro9.Location = new Point(266, 355);
            button_Recuadro9.Name = "button_Recuadro9";
            button_Recuadro9.Size = new Size(135, 23);
            button_Recuadro9.TabIndex = 56;
            button_Recuadro9.Text = "Ver recuadro 9/F22";
            button_Recuadro9.UseVisualStyleBackColor = true;
            button_Recuadro9.Click += new EventHandler(button_Recuadro9_Click);
            // 
            // FrmFur
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(675, 536);
            Controls.Add(button_Recuadro9);
            Controls.Add(lblTerminoGiroAdv);
            Controls.Add(panel2);
            Controls.Add(lblTitulo);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            Name = "FrmFur";
            Tag = "HR14";
            Text = "REGISTRO FUR";
            FormClosing += new FormClosingEventHandler(FrmFur_FormClosing);
            Load += new EventHandler(FrmFur_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
	}
}
