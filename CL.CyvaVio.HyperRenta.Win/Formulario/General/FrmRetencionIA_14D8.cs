using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Retención de impuesto adicional, régimen 14 D8: for each owner subject to additional tax,
    /// the income subject to final taxes, the withholding and the IDPC credits. The figures come
    /// from the 1947 sworn statement, so the screen only shows them with their totals.
    /// </summary>
    public partial class FrmRetencionIA_14D8 : FormBase
    {
        /// <summary>
        /// Amount columns, in grid order, with their headers.
        /// </summary>
        private static readonly string[,] ColumnasMonto =
        {
            { "RentaAfecta", "Renta Afecta" }, { "TasaRetencion", "Retención 35%" },
            { "CredNsjSinD", "Créd. No Sujeto s/Dev." }, { "CredNsjConD", "Créd. No Sujeto c/Dev." },
            { "CredSjSinD", "Créd. Sujeto s/Dev." }, { "CredSjConD", "Créd. Sujeto c/Dev." },
            { "ImpAdicRe", "Imp. Adicional a Retener" }
        };

        public FrmRetencionIA_14D8()
        {
            InitializeComponent();
            dgvRetencion.Columns.AddRange(
                Gen.DgvTxtCol(220, "Propietario", "NombrePropietario", true),
                Gen.DgvTxtCol(100, "RUT", "RutFormat", true, Gen.GetStyle("right")));
            for (int i = 0; i < ColumnasMonto.GetLength(0); i++)
                dgvRetencion.Columns.Add(Gen.DgvTxtCol(120, ColumnasMonto[i, 1], ColumnasMonto[i, 0], true, Gen.GetStyle("right")));
        }

        private void FrmRetencionIA_14D8_Load(object sender, EventArgs e)
        {
            MostrarRetenciones(new Ddjj1947Bll().ObtenerListRetencionIA_14D8());
        }

        private void FrmRetencionIA_14D8_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.FormMenu.FormRetencionIA_14D8 == this)
                Program.FormMenu.FormRetencionIA_14D8 = null;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// One row per owner and a last, bold row with the column totals.
        /// </summary>
        private void MostrarRetenciones(List<RetencionIA_14D8Dto> lista)
        {
            dgvRetencion.Rows.Clear();
            var props = Enumerable.Range(0, ColumnasMonto.GetLength(0)).Select(i => typeof(RetencionIA_14D8Dto).GetProperty(ColumnasMonto[i, 0])).ToList();
            foreach (var r in lista)
            {
                var valores = new List<object> { r.NombrePropietario, Gen.FormatRut(r.RutFormat) };
                valores.AddRange(props.Select(p => (object)((long)p.GetValue(r)).ToString("N0")));
                dgvRetencion.Rows.Add(valores.ToArray());
            }
            var totales = new List<object> { "TOTAL", "" };
            totales.AddRange(props.Select(p => (object)lista.Sum(r => (long)p.GetValue(r)).ToString("N0")));
            int fila = dgvRetencion.Rows.Add(totales.ToArray());
            dgvRetencion.Rows[fila].DefaultCellStyle = Gen.GetStyle("right", false, true);
        }
    }
}
