using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios
{
    /// <summary>
    /// FUR balance carried to the next year, certificate by certificate, for the partner selected
    /// in FrmFur. The figures are computed by the data layer, so the screen only shows them.
    /// </summary>
    public partial class FrmRemSiguiente : FormBase
    {
        /// <summary>
        /// Filter of FrmFur (taxpayer, partner and year); must be set before the form loads.
        /// </summary>
        public FiltroPrincFurDto InfoSocDto { get; set; }

        /// <summary>
        /// The certificates shown, which the print lists.
        /// </summary>
        private List<FurEnajenacionesDsoAccDto> _lista = new List<FurEnajenacionesDsoAccDto>();

        public FrmRemSiguiente()
        {
            InitializeComponent();
            // Cells in the Rows.Add call at load go by position, so they must follow this column
            // order.
            dgvRemanente.Columns.AddRange(
                Gen.DgvTxtCol(110, "Empresa Fuente", "EmpresaFuente", true),
                Gen.DgvTxtCol(70, "Modalidad", "Modalidad", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(70, "Concepto", "Concepto", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(80, "Fecha Recepción", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(110, "Retiro INR AIS", "RetiroIngNoRtaAis", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "Acciones", "Acciones", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Renta Afecta IGC", "RtaAfectaIgc", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Renta Exenta IGC", "RtaExentaIgc", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Retiro INR", "RetiroIngNoRta", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Crédito c/Derecho", "CredConDerecho", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Crédito s/Derecho", "CredSinDerecho", true, Gen.GetStyle("right")));
        }

        private void FrmRemSiguiente_Load(object sender, EventArgs e)
        {
            // InfoSocDto is passed to the data layer as is, so it has to be set before the form is
            // shown.
            _lista = FurPrincipalBll.ObtineTotalAñoSiguiente(InfoSocDto);
            foreach (var f in _lista)
                dgvRemanente.Rows.Add(f.Emf_SRutEmpresaFuente, f.Modalidad, f.Concepto,
                    f.Rdt_DFechaRecepcionFondos.ToDateStr(),
                    Gen.Format(f.Rdt_DblMontoRetiroIngNoRtaAis), Gen.Format(f.Rdt_DblAccionesCompradas),
                    Gen.Format(f.Rdt_DblMontoRtaAfectaIgc), Gen.Format(f.Rdt_DblMontoRtaExentaIgc), Gen.Format(f.Rdt_DblMontoRetiroIngNoRta),
                    Gen.Format(f.DblImpto1raCcDerechoToT), Gen.Format(f.DblImpto1raCsDerechoToT));
            // The total adds retiro INR AIS, renta afecta, renta exenta and retiro INR only;
            // acciones and both credits are left out. The two IGC amounts are nullable and count
            // as 0, e.g. 1000 + null + 500 + 0 = 1500. An empty list shows 0.
            lblTotal.Text = "Total remanente año siguiente: " + _lista.Sum(p => p.Rdt_DblMontoRetiroIngNoRtaAis + p.Rdt_DblMontoRtaAfectaIgc.GetValueOrDefault()
                + p.Rdt_DblMontoRtaExentaIgc.GetValueOrDefault() + p.Rdt_DblMontoRetiroIngNoRta).ToString("N0");
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // The print gets the list from the last load, the same rows the grid shows.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.FurRemanenteSigAnno, ImpRemSig = _lista }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
