using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// The operations abroad entered in the foreign income module, all of them or of one income
    /// type, with the credit cap prorated over them (RenfeBll.ObtenerOperacionesExterior) and the
    /// totals. The operations are edited in the foreign income screen, so this one only shows them.
    /// </summary>
    public partial class FrmOpeExterior : FormBase
    {
        #region Atributos

        /// <summary>
        /// Empty until the load reads the list, so a filter before then shows no rows and zero
        /// totals.
        /// </summary>
        private List<FExOperacionesExteriorDto> operaciones = new List<FExOperacionesExteriorDto>();

        #endregion

        #region Constructor

        public FrmOpeExterior()
        {
            InitializeComponent();
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(200, "Nombre o razón social", "NomRazSocial", true),
                Gen.DgvTxtCol(90, "Tax ID", "TaxId", true),
                Gen.DgvTxtCol(130, "País", "PaisGlosa", true),
                Gen.DgvChkCol(45, "CDTI", "ChkPaisCdti", true),
                Gen.DgvTxtCol(70, "Operación", "CodigoOperacion", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(70, "% Part.", "PorcentPart", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Rentas del exterior", "RtasExterior", true, numero),
                Gen.DgvTxtCol(110, "Pérdida", "PerdidaExterior", true, numero),
                Gen.DgvTxtCol(110, "Impuesto pagado", "ImpRemesa", true, numero),
                Gen.DgvTxtCol(110, "Tope crédito", "TopeCredImpPagExt", true, numero),
                Gen.DgvTxtCol(110, "Tope prorrateado", "TopeCredImpPagExt_Pror", true, numero));
            // Binding goes through DataPropertyName, so each column name must match a property of
            // FExOperacionesExteriorDto; with AutoGenerateColumns off, no other property appears.
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;

            // Value 0 means no filter in Filtrar, and it must stay at index 0 because Mostrar
            // selects that index.
            cmbTipoRenta.Items.Add(new ComboBoxItem(0, "Todas"));
            cmbTipoRenta.Items.Add(new ComboBoxItem((int)Constantes.TipoRenfe.DivRetUtilidades, "Dividendos, retiros y utilidades"));
            cmbTipoRenta.Items.Add(new ComboBoxItem((int)Constantes.TipoRenfe.EstPermanente, "Establecimientos permanentes"));
            cmbTipoRenta.Items.Add(new ComboBoxItem((int)Constantes.TipoRenfe.MarcaAsesoriaServ, "Marcas, asesorías y servicios"));
        }

        #endregion

        #region Eventos

        private void FrmOpeExterior_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(RenfeBll.ObtenerOperacionesExterior(null, true)));
        }

        private void cmbTipoRenta_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filtrar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmOpeExterior_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormOpeExterior = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// The proration is worked out over every operation, so the list is read once and then
        /// filtered by income type.
        /// </summary>
        private void Mostrar(List<FExOperacionesExteriorDto> lista)
        {
            operaciones = lista;
            // Changing SelectedIndex raises SelectedIndexChanged, which already calls Filtrar;
            // when the index is already 0 no event fires, so Filtrar runs here instead. Either way
            // the grid is filtered once.
            if (cmbTipoRenta.SelectedIndex != 0)
                cmbTipoRenta.SelectedIndex = 0;
            else
                Filtrar();
        }

        private void Filtrar()
        {
            // No selection shows every operation.
            var tipo = cmbTipoRenta.SelectedItem as ComboBoxItem;
            var lista = operaciones.Where(p => tipo == null || tipo.Value == 0 || p.TipoRenta == tipo.Value).ToList();
            dgv.DataSource = lista;
            // Missing amounts count as zero: rows with 1,000, null and 500 in RtasExterior total
            // 1,500. The totals follow the filtered rows, not the whole list.
            lblTotales.Text = string.Format("Operaciones: {0}   Rentas del exterior: {1:N0}   Impuesto pagado: {2:N0}   Tope crédito prorrateado: {3:N0}",
                                            lista.Count, lista.Sum(p => p.RtasExterior.GetValueOrDefault()), lista.Sum(p => p.ImpRemesa.GetValueOrDefault()),
                                            lista.Sum(p => p.TopeCredImpPagExt_Pror));
        }
        #endregion
    }
}
