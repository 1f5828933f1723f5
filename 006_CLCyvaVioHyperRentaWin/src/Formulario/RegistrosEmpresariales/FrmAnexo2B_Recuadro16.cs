using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22, box 16 (business income balances, regime 14 A), as it will be transferred: one row per code in the order of
    /// the box, with the part of each amount that comes from the reorganization movements
    /// (special codes). The figures come from the registers, so the screen only shows them.
    /// </summary>
    public partial class FrmAnexo2B_Recuadro16 : FormBase
    {
        private Recuadro1614ADto recuadro;

        public FrmAnexo2B_Recuadro16()
        {
            InitializeComponent();
            dgvRecuadro.Columns.AddRange(
                Gen.DgvTxtCol(80, "Código", "Codigo", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(140, "Monto", "Monto", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(150, "Por reorganizaciones", "Especial", true, Gen.GetStyle("right")));
        }

        private void FrmAnexo2B_Recuadro16_Load(object sender, EventArgs e)
        {
            Ejecutar(() => MostrarRecuadro(MaTraspasoF22Bll.Recuadro1614A(), MaTraspasoF22Bll.CodEspecialesR16()));
        }

        /// <summary>
        /// The print window opens once this dialog is closed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (recuadro == null) return;
            Close();
            new FrmImpresionGenerica
            {
                TipoImpresion = Constantes.TipoImpresion.ImpRecuadro16,
                Recuadro16 = new List<Recuadro1614ADto> { recuadro }
            }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lists every CODnnnn property of the box.
        /// </summary>
        private void MostrarRecuadro(Recuadro1614ADto recuadro, Recuadro1614ADto especiales)
        {
            this.recuadro = recuadro;
            dgvRecuadro.Rows.Clear();
            foreach (var prop in typeof(Recuadro1614ADto).GetProperties().Where(p => p.Name.StartsWith("COD") && p.PropertyType == typeof(long)))
            {
                long especial = (long)prop.GetValue(especiales);
                dgvRecuadro.Rows.Add(prop.Name.Substring(3), ((long)prop.GetValue(recuadro)).ToString("N0"), especial == 0 ? "" : especial.ToString("N0"));
            }
        }

        /// <summary>
        /// Runs a data step with the screens' usual error handling.
        /// </summary>
        private static void Ejecutar(Action accion)
        {
            try
            {
                accion();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }
    }
}
