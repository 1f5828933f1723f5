using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Tax situation of the dividends paid to one shareholder or to all, updated or at historic
    /// amounts, as DistribucionRetiroAnexoBll spreads them over the register columns.
    /// </summary>
    public partial class FrmDividendoAccionista : FormBase
    {
        #region Atributos

        private const int AnnioComercial = 2022;

        /// <summary>
        /// Value of the "all shareholders" choice, which the Bll takes as no shareholder filter.
        /// </summary>
        private const int TodosLosSocios = -1;

        /// <summary>
        /// These are pairs of bound property name and header text, shown in this order after the
        /// fixed columns. Each name must match a SituacionTributaria property, since
        /// DataPropertyName is set to the column name.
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
            { "ColCreditoTotalDisp01", "Crédito IPE desde 2017" },
            { "ColCreditoTotalDisp31", "Crédito IPE hasta 2016" },
            { "ColCreditoArt21", "Crédito Art. 21" },
            { "ColDevCapital", "Devolución de capital" }
        };

        #endregion

        #region Constructor

        public FrmDividendoAccionista()
        {
            InitializeComponent();
            dgv.AutoGenerateColumns = false;
            var numero = Gen.GetStyle("right");
            // This one style object is shared by every amount column; N0 shows whole numbers with
            // group separators.
            numero.Format = "N0";
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(80, "Fecha", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(95, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(180, "Nombre", "Nombre", true),
                Gen.DgvTxtCol(200, "Detalle", "GlosaFila", true));
            dgv.Columns["Fecha"].DefaultCellStyle.Format = "dd-MM-yyyy";
            for (int i = 0; i < Columnas.GetLength(0); i++)
                dgv.Columns.Add(Gen.DgvTxtCol(110, Columnas[i, 1], Columnas[i, 0], true, numero));
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmDividendoAccionista_Load(object sender, EventArgs e)
        {
            Ejecutar(() =>
            {
                cmbSocio.Items.Add(new ComboBoxItem(0, ResourceSelnoRix.MsgComboBoxDefault));
                // The Bll receives -1 unchanged as the shareholder value, meaning no shareholder
                // filter.
                cmbSocio.Items.Add(new ComboBoxItem(TodosLosSocios, ResourceSelnoRix.MsgComboBoxTodos));
                foreach (var soc in CompSocietBll.ObtenerSocioAccionistas(Program.Contribuyente.Id))
                    cmbSocio.Items.Add(new ComboBoxItem(soc.IdPersona, soc.RutFormat + " - " + soc.NombrePersona));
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

        private void FrmDividendoAccionista_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormDividendoAccionista = null;
        }

        #endregion

        #region Metodos

        private void Consultar()
        {
            errorProvider.Clear();
            var socio = cmbSocio.SelectedItem as ComboBoxItem;
            if (socio == null || socio.Value == 0)
            {
                errorProvider.SetError(cmbSocio, "Debe seleccionar el accionista.");
                return;
            }

            Ejecutar(() =>
            {
                // Only the historic query takes the commercial year.
                List<SituacionTributaria> lista = chkHistorico.Checked
                    ? DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoHistoricoST(socio.Value, AnnioComercial)
                    : DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoActualizadoST(socio.Value);

                // Date, then Orden, then IdFila gives the rows of one date a fixed order.
                dgv.DataSource = lista.OrderBy(p => p.Fecha).ThenBy(p => p.Orden).ThenBy(p => p.IdFila).ToList();
                // The grid is rebound to the empty list first, so earlier results are cleared
                // before the message.
                if (!lista.Any())
                    MessageBox.Show(this, ResourceSelnoRix.MsgNoExistRegCarga, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
