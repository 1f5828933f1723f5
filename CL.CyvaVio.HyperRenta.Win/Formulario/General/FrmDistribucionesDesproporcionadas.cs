using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Compares what each partner withdrew or received as dividends in the year with the share of
    /// the total that his capital share gives him, and shows the disproportionate excess.
    /// </summary>
    public partial class FrmDistribucionesDesproporcionadas : FormBase
    {
        #region Constructor

        public FrmDistribucionesDesproporcionadas()
        {
            InitializeComponent();
            // Only the columns added below are shown; DTO properties without a column stay hidden.
            dgv.AutoGenerateColumns = false;
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            var porcentaje = Gen.GetStyle("right");
            porcentaje.Format = "N4";
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(95, "RUT", "RutSoc", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(220, "Socio / accionista", "NomSoc", true),
                Gen.DgvTxtCol(150, "Tipo de persona", "TipGlo", true),
                Gen.DgvTxtCol(90, "% Capital", "PrcCap", true, porcentaje),
                Gen.DgvTxtCol(120, "Retiros y dividendos", "RetDiv", true, numero),
                Gen.DgvTxtCol(120, "Reparto proporcional", "RepUti", true, numero),
                Gen.DgvTxtCol(120, "Exceso desproporcionado", "DesRet", true, numero),
                Gen.DgvChkCol(60, "Aplica", "Aplica", true));
            // Binding matches each column to the DTO property of the same name, so a column's name
            // must equal its property name.
            foreach (DataGridViewColumn col in dgv.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmDistribucionesDesproporcionadas_Load(object sender, EventArgs e)
        {
            try
            {
                var lista = Calcular(ObtenerDistribuciones());
                dgv.DataSource = lista;
                // Only rows with a positive excess have Aplica set, so this is the sum of the
                // excesses.
                lblTotalValor.Text = Gen.Format(lista.Where(p => p.Aplica).Sum(p => p.DesRet), "numero");
            }
            catch (SelnoRixException)
            {
                // Exceptions already wrapped pass through unchanged; any other is logged under the
                // "WIN" policy and rethrown with the generic message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmDistribucionesDesproporcionadas_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference so the menu can open a new instance.
            Program.FormMenu.FormDistribucionesDesproporcionadas = null;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// One row per partner of the composition in force at year end, with the withdrawals and
        /// dividends of the year added by RUT, as the 1947 return adds them.
        /// </summary>
        private static List<DistribucionDesproporcionadaDto> ObtenerDistribuciones()
        {
            var lista = new List<DistribucionDesproporcionadaDto>();
            // Only partners in the composition in force at this fixed year end get a row;
            // withdrawals by anyone else are not counted.
            var comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(Program.Contribuyente.Id, new DateTime(2022, 12, 31));
            // With no composition, the list is empty and the total shows zero.
            if (comp == null || comp.Id == 0) return lista;

            var retiros = DistribucionRetiroBll.ObtenerDistribucionRetiro();
            var dividendos = DistribucionDividendoBll.ObtenerDistribucionDividendo(Program.Contribuyente.Id)
                                                     .SelectMany(p => p.ListaDividendoAccionista).ToList();
            foreach (var soc in CompSocietBll.ObtenerSocioAccionista(comp.Id))
            {
                lista.Add(new DistribucionDesproporcionadaDto
                {
                    NomSoc = soc.NombrePersona,
                    RutSoc = soc.RutFormat,
                    TipPer = soc.TipoPersona,
                    TipGlo = soc.TipoPersonaGlosa,
                    PrcCap = soc.Porcentaje.GetValueOrDefault(),
                    RetDiv = retiros.Where(p => p.RutFormat == soc.RutFormat).Sum(p => p.MontoHist.GetValueOrDefault()) +
                             dividendos.Where(p => p.RutAccFormat == soc.RutFormat).Sum(p => p.MontoHist.GetValueOrDefault())
                });
            }
            return lista;
        }

        /// <summary>
        /// The proportional share is the year's total times the capital share; what a partner got
        /// above it is the disproportionate excess, and only a positive excess applies.
        /// </summary>
        private static List<DistribucionDesproporcionadaDto> Calcular(List<DistribucionDesproporcionadaDto> lista)
        {
            // The total covers only the partners listed.
            long total = lista.Sum(p => p.RetDiv);
            foreach (var dto in lista)
            {
                // Rounded to whole units, with halves away from zero. For example, a total of
                // 1,001 at 50% gives 500.5, which rounds to 501.
                dto.RepUti = (long)Math.Round(total * dto.PrcCap / 100m, 0, MidpointRounding.AwayFromZero);
                // A partner who got less than his share shows 0, not a negative amount, so the
                // excesses do not net out against each other.
                dto.DesRet = Math.Max(0, dto.RetDiv - dto.RepUti);
                dto.Aplica = dto.DesRet > 0;
            }
            return lista;
        }

        #endregion
    }
}
