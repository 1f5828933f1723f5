using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios
{
    /// <summary>
    /// Form 22, box 9 (reinvested profits), as it will be transferred: one row per code. The
    /// figures are computed from the FUR register, so the screen only shows them.
    /// </summary>
    public partial class FrmFur_Recuadro9 : FormBase
    {
        private Recuadro9Dto recuadro;

        public FrmFur_Recuadro9()
        {
            InitializeComponent();
            dgvRecuadro.Columns.AddRange(
                Gen.DgvTxtCol(100, "Código", "Codigo", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(160, "Monto", "Monto", true, Gen.GetStyle("right")));
        }

        private void FrmFur_Recuadro9_Load(object sender, EventArgs e)
        {
            MostrarRecuadro(MaTraspasoF22Bll.Recuadro9());
        }

        /// <summary>
        /// Lists every CODnnnn property of the box in code order.
        /// </summary>
        private void MostrarRecuadro(Recuadro9Dto recuadro)
        {
            this.recuadro = recuadro;
            dgvRecuadro.Rows.Clear();
            foreach (var prop in typeof(Recuadro9Dto).GetProperties().Where(p => p.Name.StartsWith("COD") && p.PropertyType == typeof(long))
                                                       .OrderBy(p => int.Parse(p.Name.Substring(3))))
                dgvRecuadro.Rows.Add(prop.Name.Substring(3), ((long)prop.GetValue(recuadro)).ToString("N0"));
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.ImpRecuadro9FUR, Recuadro9 = new List<Recuadro9Dto> { recuadro } }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
