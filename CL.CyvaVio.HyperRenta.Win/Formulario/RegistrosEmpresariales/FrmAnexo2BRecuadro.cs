using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22 box of the annex 2B (boxes 15, 16, 20 and 21), as it will be transferred: one row per code in the order of
    /// the box, with the part of each amount that comes from the reorganization movements
    /// (special codes). The figures come from the registers, so the screen only shows them.
    /// </summary>
    /// <typeparam name="T">The box's DTO, whose CODnnnn properties are the codes.</typeparam>
    public partial class FrmAnexo2BRecuadro<T> : FormBase where T : class
    {
        private readonly Func<T> cargarRecuadro;
        private readonly Func<T> cargarEspeciales;
        private readonly Func<T, FrmImpresionGenerica> impresion;
        private T recuadro;

        /// <param name="titulo">Title shown above the grid.</param>
        /// <param name="texto">Window caption.</param>
        /// <param name="cargarRecuadro">Reads the box.</param>
        /// <param name="cargarEspeciales">Reads the box's part from the reorganization movements.</param>
        /// <param name="impresion">Builds the print window of the box.</param>
        protected FrmAnexo2BRecuadro(string titulo, string texto, Func<T> cargarRecuadro, Func<T> cargarEspeciales, Func<T, FrmImpresionGenerica> impresion)
        {
            InitializeComponent();
            Name = GetType().Name;
            Text = texto;
            lblTitulo.Text = titulo;
            this.cargarRecuadro = cargarRecuadro;
            this.cargarEspeciales = cargarEspeciales;
            this.impresion = impresion;
            dgvRecuadro.Columns.AddRange(
                Gen.DgvTxtCol(80, "Código", "Codigo", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(140, "Monto", "Monto", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(150, "Por reorganizaciones", "Especial", true, Gen.GetStyle("right")));
        }

        private void FrmAnexo2BRecuadro_Load(object sender, EventArgs e)
        {
            Ejecutar(() => MostrarRecuadro(cargarRecuadro(), cargarEspeciales()));
        }

        /// <summary>
        /// The print window opens once this dialog is closed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (recuadro == null) return;
            Close();
            impresion(recuadro).ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Lists every CODnnnn property of the box.
        /// </summary>
        protected void MostrarRecuadro(T recuadro, T especiales)
        {
            this.recuadro = recuadro;
            dgvRecuadro.Rows.Clear();
            foreach (var prop in typeof(T).GetProperties().Where(p => p.Name.StartsWith("COD") && p.PropertyType == typeof(long)))
            {
                long especial = (long)prop.GetValue(especiales);
                dgvRecuadro.Rows.Add(prop.Name.Substring(3), ((long)prop.GetValue(recuadro)).ToString("N0"), especial == 0 ? "" : especial.ToString("N0"));
            }
        }
    }
}
