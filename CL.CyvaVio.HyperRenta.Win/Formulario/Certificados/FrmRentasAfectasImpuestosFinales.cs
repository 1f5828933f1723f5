using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Income subject to final taxes of a 14 D8 company and its split among the owners
    /// (RentasAfectasDatosGen, Ddjj1947Bll). The Art. 33 credit is the one amount entered here;
    /// it is kept in ShrT_RentasAfectas.
    /// </summary>
    public partial class FrmRentasAfectasImpuestosFinales : FormBase
    {
        /// <summary>
        /// Totals of the last load, which the print's header reads.
        /// </summary>
        private RentasAfectasDatosGen _datos;

        #region Constructor

        public FrmRentasAfectasImpuestosFinales()
        {
            InitializeComponent();
            // Only the columns added below are shown; properties of the bound items that have no
            // column stay hidden.
            dgv.AutoGenerateColumns = false;
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(95, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(200, "Propietario", "NombrePropietario", true),
                Gen.DgvTxtCol(70, "% Asignación", "PorAsignación", true, numero),
                Gen.DgvTxtCol(110, "Base imponible afecta", "BaseImponibleAfectaImpuestosF", true, numero),
                Gen.DgvTxtCol(110, "Diferencia ingresos diferidos", "MontoDifImpFinales", true, numero),
                Gen.DgvTxtCol(110, "Retiros del año", "RetiroAño", true, numero),
                Gen.DgvTxtCol(110, "Crédito IDPC no sujeto sin dev.", "CredIDPCNSujetosSinDerecho", true, numero),
                Gen.DgvTxtCol(110, "Crédito IDPC no sujeto con dev.", "CredIDPCNSujetosConDerecho", true, numero),
                Gen.DgvTxtCol(110, "Crédito IDPC sujeto sin dev.", "CredIDPCSujetosSinDerecho", true, numero),
                Gen.DgvTxtCol(110, "Crédito IDPC sujeto con dev.", "CredIDPCSujetosConDerecho", true, numero),
                Gen.DgvTxtCol(110, "Crédito IPE", "CredIPEContraIF", true, numero),
                Gen.DgvTxtCol(110, "Crédito Art. 33 bis", "CredArt33Bis", true, numero),
                Gen.DgvTxtCol(110, "PPM a disposición", "PPMDisposicion", true, numero));
            // Binding matches each column's Name to a property of the bound items, so renaming a
            // column leaves it empty.
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmRentasAfectasImpuestosFinales_Load(object sender, EventArgs e)
        {
            Ejecutar(CargarDatos);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.RentasAfectasImpuestosFinales,
                RentasAfectasDatosGen = new List<RentasAfectasDatosGen> { _datos },
                RentasAfectasDatosGrilla = (List<Ddjj1947Dto>)dgv.DataSource
            }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmRentasAfectasImpuestosFinales_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormRentasAfectasImpuestosFinales = null;
        }

        #endregion

        #region Metodos

        private void CargarDatos()
        {
            var datos = new RentasAfectasDatosGen();
            _datos = datos;
            lblBaseImpValor.Text = Gen.Format(datos.BaseImp, "numero");
            lblIngDifValor.Text = Gen.Format(datos.IngDif, "numero");
            lblCreIdpcValor.Text = Gen.Format(datos.CreIdpcSin + datos.CreIdpcCon, "numero");
            // A missing CreIpeRetDiv counts as zero, so the label shows only CreIpeRentas.
            lblCreIpeValor.Text = Gen.Format(datos.CreIpeRentas + datos.CreIpeRetDiv.GetValueOrDefault(), "numero");
            lblPpmValor.Text = Gen.Format(datos.PpmObl + datos.PpmVol, "numero");
            txtCredArt33.Text = Gen.Format(datos.CreArt33, "numero");
            dgv.DataSource = new Ddjj1947Bll().ObtenerListDdjj1947();
        }

        /// <summary>
        /// The credit is a whole amount of zero or more.
        /// </summary>
        private bool ValidarDatos(out long credito)
        {
            errorProvider.Clear();
            // Thousand separators are stripped so the formatted text from a load parses again,
            // e.g. "1.234.567" becomes 1234567.
            string texto = txtCredArt33.Text.Trim().Replace(".", "").Replace(",", "");
            // An empty box saves a credit of zero rather than failing validation.
            if (texto == "") texto = "0";
            // TryParse fails on values beyond the long range. MaxLength 18 keeps the box within
            // range: 999,999,999,999,999,999 is below 9,223,372,036,854,775,807.
            if (!long.TryParse(texto, out credito) || credito < 0)
            {
                errorProvider.SetError(txtCredArt33, "El crédito debe ser un número entero positivo.");
                return false;
            }
            return true;
        }

        private void Guardar()
        {
            long credito;
            // Validation runs before the confirmation, so bad input never reaches the dialog.
            if (!ValidarDatos(out credito)) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // The table keeps one row. Clearing it first means the insert below replaces the
                // credit instead of adding a second one.
                SqlZ.ExcQry("DELETE FROM ShrT_RentasAfectas");
                // The parameter has to be added before Insert so the new row carries it.
                SqlZ.AddPar("CredArt33", credito);
                SqlZ.Insert("ShrT_RentasAfectas");
                // Reloading refreshes _datos and the text box, so a later print and the shown
                // amount match what was stored.
                CargarDatos();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        #endregion
    }
}
