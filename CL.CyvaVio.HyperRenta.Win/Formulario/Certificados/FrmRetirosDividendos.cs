using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Tax situation of the year's withdrawals, or of the dividends for companies that pay them,
    /// for one partner or for all, as DistribucionRetiroAnexoBll spreads them over the register
    /// columns (regimes 14 A, 14 G and 14 D3).
    /// </summary>
    public partial class FrmRetirosDividendos : FormBase
    {
        #region Atributos

        /// <summary>
        /// The commercial year is the one before the tax year. Withdrawal queries take both years,
        /// dividend queries only the commercial one.
        /// </summary>
        private const int AnnioTributario = 2023;
        private const int AnnioComercial = 2022;

        /// <summary>
        /// Value of the "all partners" choice, which the Bll takes as no partner filter.
        /// </summary>
        private const int TodosLosSocios = -1;

        /// <summary>
        /// Each row pairs a column Name, which 650 also uses as the data property, with its header.
        /// The row order is the grid order after the five fixed columns.
        /// </summary>
        private static readonly string[,] Columnas =
        {
            { "ColConCredito01", "Con crédito desde 2017" },
            { "ColConCredito31", "Con crédito hasta 2016" },
            { "ColCreditoIDPC", "Con crédito IDPC voluntario" },
            { "ColSinDerechoCredito", "Sin derecho a crédito" },
            { "ColRentaExente", "Rentas exentas" },
            { "ColINR", "Ingresos no renta" },
            { "ColOtrasRentas", "Otras rentas" },
            { "ColRentasRap", "Rentas RAP" },
            { "ColRentasIsFUt", "Rentas ISFUT" },
            { "ColCredito01NoRestSinDev", "Crédito no sujeto a restitución sin dev." },
            { "ColCredito01NoRestConDev", "Crédito no sujeto a restitución con dev." },
            { "ColCredito01RestSinDev", "Crédito sujeto a restitución sin dev." },
            { "ColCredito01ResrConDev", "Crédito sujeto a restitución con dev." },
            { "ColCreditoTotalDisp01", "Crédito IPE desde 2017" },
            { "ColCredito31SinDev", "Crédito hasta 2016 sin dev." },
            { "ColCredito31ConDev", "Crédito hasta 2016 con dev." },
            { "ColCreditoTotalDisp31", "Crédito IPE hasta 2016" },
            { "ColCreditoArt21", "Crédito Art. 21" },
            { "ColDevCapital", "Devolución de capital" }
        };

        #endregion

        #region Constructor

        public FrmRetirosDividendos()
        {
            InitializeComponent();
            dgv.AutoGenerateColumns = false;
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(80, "Fecha", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(95, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(180, "Nombre", "Nombre", true),
                Gen.DgvTxtCol(80, "Tipo", "GlsTipoTabla", true),
                Gen.DgvTxtCol(200, "Detalle", "GlosaFila", true));
            // The date format only takes effect if the bound Fecha property holds a date, not
            // text.
            dgv.Columns["Fecha"].DefaultCellStyle.Format = "dd-MM-yyyy";
            for (int i = 0; i < Columnas.GetLength(0); i++)
                dgv.Columns.Add(Gen.DgvTxtCol(110, Columnas[i, 1], Columnas[i, 0], true, numero));
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmRetirosDividendos_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                lblTitulo.Text = Gen.TipoEmpresaDividendo() ? "Situación tributaria de los dividendos" : "Situación tributaria de los retiros";
                cmbSocio.Items.Add(new ComboBoxItem(0, ResourceSelnoRix.MsgComboBoxDefault));
                cmbSocio.Items.Add(new ComboBoxItem(TodosLosSocios, ResourceSelnoRix.MsgComboBoxTodos));
                foreach (var soc in CompSocietBll.ObtenerSocioAccionistas(Program.Contribuyente.Id))
                    cmbSocio.Items.Add(new ComboBoxItem(soc.IdPersona, soc.RutFormat + " - " + soc.NombrePersona));
                // Starting on the placeholder forces an explicit choice before the first query.
                cmbSocio.SelectedIndex = 0;
            });
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmRetirosDividendos_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormRetirosDividendos = null;
        }

        #endregion

        #region Metodos

        private void Consultar()
        {
            errorProvider.Clear();
            var socio = cmbSocio.SelectedItem as ComboBoxItem;
            // A null selection or the placeholder stops the query. The value -1 goes through and
            // is passed on as the partner value.
            if (socio == null || socio.Value == 0)
            {
                errorProvider.SetError(cmbSocio, "Debe seleccionar el socio o accionista.");
                return;
            }

            Ejecutar(() =>
            {
                List<SituacionTributaria> lista;
                // The company type picks the Bll family. The check box picks historical or current
                // amounts within it.
                if (Gen.TipoEmpresaDividendo())
                    lista = chkHistorico.Checked
                        ? DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoRegBHistST(socio.Value, AnnioComercial)
                        : DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoRegBActST(socio.Value, AnnioComercial);
                else
                    lista = chkHistorico.Checked
                        ? DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoRegBHistST(socio.Value, 0, Program.Contribuyente.Id, AnnioTributario, AnnioComercial)
                        : DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoRegBActST(socio.Value, 0, Program.Contribuyente.Id, AnnioTributario, AnnioComercial);

                // Sorting on three keys gives rows of the same date a fixed order whatever order
                // the Bll returns. A sorted copy is bound.
                dgv.DataSource = lista.OrderBy(p => p.Fecha).ThenBy(p => p.Orden).ThenBy(p => p.IdFila).ToList();
                // An empty result is still bound, which clears the rows of any earlier query
                // before the message appears.
                if (!lista.Any())
                    MessageBox.Show(this, ResourceSelnoRix.MsgNoExistRegCarga, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
