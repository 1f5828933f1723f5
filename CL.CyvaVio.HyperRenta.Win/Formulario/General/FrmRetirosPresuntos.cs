using System;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Retiros presuntos: for each partner or shareholder, the presumed withdrawals for the use of
    /// company assets, updated by the CPI factor of each month of use. The benefits themselves are
    /// entered in FrmRetirosPresuntosFavorDuenos; this screen shows their totals.
    /// </summary>
    public partial class FrmRetirosPresuntos : FormBase
    {
        public FrmRetirosPresuntos()
        {
            InitializeComponent();
            dgvRetiros.Columns.AddRange(
                Gen.DgvTxtCol(260, "Socio / Accionista", "Nombre", true),
                Gen.DgvTxtCol(110, "RUT", "Rut", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Tipo", "Tipo", true),
                Gen.DgvTxtCol(150, "Retiros Presuntos Actualizados", "Retiros", true, Gen.GetStyle("right")));
        }

        private void FrmRetirosPresuntos_Load(object sender, EventArgs e)
        {
            dgvRetiros.Columns["Nombre"].HeaderText = Funciones.FuncionesFormulario.ContextoAccionistaSocio(0);
            long total = 0;
            foreach (var socio in CompSocietBll.ObtenerSocioAccionistas(Program.Contribuyente.Id).GroupBy(p => p.IdPersona).Select(g => g.First()))
            {
                long retiros = CertificadosAnexoBll.ObtenerSumRetirosPresuntos(socio.IdPersona);
                total += retiros;
                dgvRetiros.Rows.Add(socio.NombrePersona, socio.RutFormat, socio.TipoPersonaGlosa, retiros.ToString("N0"));
            }
            lblTotal.Text = "Total retiros presuntos: " + total.ToString("N0");
        }

        private void FrmRetirosPresuntos_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.FormMenu.FormRetirosPresuntos == this)
                Program.FormMenu.FormRetirosPresuntos = null;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
