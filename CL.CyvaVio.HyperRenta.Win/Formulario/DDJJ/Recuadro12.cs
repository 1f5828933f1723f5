using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ
{
    /// <summary>
    /// Form 22, box 12 (first category taxable base), as it will be transferred: one row per code
    /// in the order of the box (MaTraspasoF22Bll.Recuadro12). The figures come from the balance
    /// results and the RLI, so the screen only shows them.
    /// </summary>
    public partial class Recuadro12 : FormBase
    {
        private Recuadro12Dto recuadro;

        public Recuadro12()
        {
            InitializeComponent();
            dgvRecuadro.Columns.AddRange(
                Gen.DgvTxtCol(100, "Código", "Codigo", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(180, "Monto", "Monto", true, Gen.GetStyle("right")));
        }

        private void Recuadro12_Load(object sender, EventArgs e)
        {
            Ejecutar(() => MostrarRecuadro(MaTraspasoF22Bll.Recuadro12(VarGlobal.TipoRegimenContribuyente)));
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (recuadro == null) return;
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.ImpRecuadro12, Recuadro12 = new List<Recuadro12Dto> { recuadro } }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Recuadro12_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.Recuadro12 = null;
        }

        /// <summary>
        /// Lists every Codnnnn property of the box.
        /// </summary>
        private void MostrarRecuadro(Recuadro12Dto recuadro)
        {
            this.recuadro = recuadro;
            dgvRecuadro.Rows.Clear();
            foreach (var prop in typeof(Recuadro12Dto).GetProperties().Where(p => p.Name.StartsWith("Cod") && p.PropertyType == typeof(long)))
                dgvRecuadro.Rows.Add(prop.Name.Substring(3), ((long)prop.GetValue(recuadro)).ToString("N0"));
        }
    }
}
