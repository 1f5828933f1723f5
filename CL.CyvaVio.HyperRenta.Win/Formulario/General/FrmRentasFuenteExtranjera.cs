using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Rentas gravadas en el exterior (RENFE): the foreign operations of the taxpayer in three
    /// tabs (dividends, withdrawals and profits; permanent establishments; brands, advisory and
    /// services). Each row is saved through RenfeBll; the RENFE tree amounts and totals are then
    /// recomputed.
    /// </summary>
    public partial class FrmRentasFuenteExtranjera : FormBase
    {
        /// <summary>
        /// Commercial year the foreign income must belong to.
        /// </summary>
        private const int AnnioComercial = 2022;

        /// <summary>
        /// Bound to the grids in CargarListas. A row added or removed in a grid is added to or
        /// removed from its list, and AddingNew supplies the new item's defaults.
        /// </summary>
        private BindingList<FExDivRetUtilidadesDto> _divRet = new BindingList<FExDivRetUtilidadesDto>();
        private BindingList<FExEstPermanenteDto> _estPer = new BindingList<FExEstPermanenteDto>();
        private BindingList<FExMarcaAsesoriaServDto> _marAse = new BindingList<FExMarcaAsesoriaServDto>();
        private List<TransversalGenDto> _paises = new List<TransversalGenDto>();
        /// <summary>
        /// Ids of stored rows the user deleted since the last save. Rows never saved have Id 0 and
        /// are not listed. Guardar clears it only after every deletion call returns, so if one
        /// throws, all ids stay listed, including those already deleted.
        /// </summary>
        private List<int> _eliminados = new List<int>();

        /// <summary>
        /// Whether the configuration (FrmConfigRtaExt, ShrT_Configuracion.PaisCdti) takes the
        /// countries with a double-taxation treaty into account.
        /// </summary>
        private bool _consideraCdti;

        /// <summary>
        /// The RENFE calculation shown in the totals, which the print reads.
        /// </summary>
        private FExCalculoRenfeDto _calculo;

        public FrmRentasFuenteExtranjera()
        {
            InitializeComponent();
            foreach (var dgv in new[] { dgvDivRet, dgvEstPer, dgvMarAse })
            {
                dgv.AutoGenerateColumns = false;
                dgv.DataError += dgv_DataError;
                dgv.UserDeletingRow += dgv_UserDeletingRow;
            }
            // New dividend rows take the same 35% credit caps the data layer gives stored rows.
            _divRet.AddingNew += (s, e) => e.NewObject = new FExDivRetUtilidadesDto { FechaRenta = new DateTime(AnnioComercial, 12, 31), decTopeUnilateral = 0.35m, decTopeBilateral = 0.35m };
            // Dividend and brand rows start on the last day of AnnioComercial, so ValidarFecha
            // passes unless the date is changed. Permanent-establishment rows get no defaults and
            // no date check.
            _marAse.AddingNew += (s, e) => e.NewObject = new FExMarcaAsesoriaServDto { FechaRenta = new DateTime(AnnioComercial, 12, 31) };
        }

        #region Eventos

        private void FrmRentasFuenteExtranjera_Load(object sender, EventArgs e)
        {
            // PaisCdti is nullable; .Value throws InvalidOperationException when the configuration
            // holds no value.
            _consideraCdti = ParametroBll.ObtenerConfiguracion().PaisCdti.Value;
            CargarListas(TransversalBll.ObtenerPais(), TransversalBll.ObtenerOperacionExt(), TransversalBll.ObtenerMoneda(), TransversalBll.ObtenerRelacionDj(),
                RenfeBll.ObtenerDivRetUtilidades(null), RenfeBll.ObtenerEstPermanente(null), RenfeBll.ObtenerMarcaAsesoriaServ(null));
            MostrarTotales();
        }

        private void FrmRentasFuenteExtranjera_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the menu's reference only while it still points at this instance, so closing
            // another instance never drops the current one.
            if (Program.FormMenu.FormRentasFuenteExtranjera == this)
                Program.FormMenu.FormRentasFuenteExtranjera = null;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Prints the calculation from the last MostrarTotales call, made at load or after the
            // last successful save. Unsaved grid edits are not in it.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.Renfe, ImpCalcRenfe = new List<FExCalculoRenfeDto> { _calculo } }.ShowDialog();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Text that does not fit a cell's type stays in the cell, marked, instead of raising the
        /// grid's error dialog.
        /// </summary>
        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            // Errors in other contexts, such as formatting for display, are suppressed without
            // marking the cell.
            if ((e.Context & DataGridViewDataErrorContexts.Commit) != 0 || (e.Context & DataGridViewDataErrorContexts.Parsing) != 0)
                ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Valor no válido.";
        }

        /// <summary>
        /// Stored rows removed from a grid are deleted when the user saves.
        /// </summary>
        private void dgv_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var item = e.Row.DataBoundItem;
            // The grid's new-row placeholder has no bound item.
            if (item == null) return;
            // All three DTO types are read through a public property named Id. The unboxing cast
            // requires it to be exactly int; a missing property or another type throws here.
            int id = (int)item.GetType().GetProperty("Id").GetValue(item);
            if (id != 0) _eliminados.Add(id);
        }

        #endregion

        #region Metodos

        private void CargarListas(List<TransversalGenDto> paises, List<TransversalGenDto> operaciones, List<TransversalGenDto> monedas, List<TransversalGenDto> relaciones,
            List<FExDivRetUtilidadesDto> divRet, List<FExEstPermanenteDto> estPer, List<FExMarcaAsesoriaServDto> marAse)
        {
            _paises = paises;
            foreach (var d in divRet) _divRet.Add(d);
            foreach (var d in estPer) _estPer.Add(d);
            foreach (var d in marAse) _marAse.Add(d);

            // A local function, so each grid gets its own column instances. A DataGridViewColumn
            // can belong to only one grid, so one shared array could not be added to all three.
            DataGridViewColumn[] comunes() => new DataGridViewColumn[]
            {
                Texto("NomRazSocial", "Nombre o Razón Social", 180), Texto("TaxId", "Tax ID", 90),
                Combo("IdPais", "País", 130, paises), Combo("NumRelacion", "Relación", 110, relaciones),
                Numero("PorcentPart", "% Participación", "N2"), Numero("MontoInversion", "Monto Inversión", "N0"),
                Combo("IdOperacion", "Operación", 150, operaciones)
            };

            dgvDivRet.Columns.AddRange(comunes());
            dgvDivRet.Columns.AddRange(
                new DataGridViewCheckBoxColumn { DataPropertyName = "ChkAcreditaRB", HeaderText = "Acredita RB", Name = "ChkAcreditaRB", Width = 70 },
                Texto("FechaRenta", "Fecha Renta", 80), Combo("IdMoneda", "Moneda", 110, monedas),
                Numero("TipoCambio", "Tipo Cambio", "N2"), Numero("MontoMonExtranjera", "Monto Mon. Extranjera", "N2"),
                Numero("MontoMonChileno", "Monto $", "N0", true), Numero("GastosAsociados", "Gastos Asociados", "N0"),
                Numero("TasaImpReten", "Tasa Imp. Retención", "N2"), Numero("ImpRetencion", "Imp. Retención", "N0", true),
                Numero("TasaImpCoor", "Tasa Imp. Corporativo", "N2"), Numero("ImpNivEmp", "Imp. Nivel Empresa", "N0", true),
                Numero("ImpPagSub", "Imp. Pagado Subsidiaria", "N0"), Numero("ImpPagAdi", "Imp. Adicional Pagado", "N0"),
                Numero("Limite1", "Límite 1", "N0", true), Numero("Limite2_1", "Límite 2.1", "N0", true), Numero("Limite2_2", "Límite 2.2", "N0", true));

            dgvEstPer.Columns.AddRange(comunes());
            dgvEstPer.Columns.AddRange(
                Numero("IngPercDev", "Ingresos Percibidos o Devengados", "N0"), Numero("CostGastPagAde", "Costos y Gastos", "N0"),
                Numero("AgregadosRli", "Agregados RLI", "N0"), Numero("DeduccionesRli", "Deducciones RLI", "N0"),
                Numero("RliEstPerm", "RLI Est. Permanente", "N0", true), Numero("GastAfectArt", "Gastos Afectos Art. 21", "N0"),
                Numero("ImpPagDir", "Imp. Pagado Directo", "N0"), Numero("FactorIdpcRliEp", "Factor IDPC", "N0", true),
                Numero("TasaIdpc", "Tasa IDPC", "N2"));

            dgvMarAse.Columns.AddRange(comunes());
            dgvMarAse.Columns.AddRange(
                Texto("FechaRenta", "Fecha Renta", 80), Combo("IdMoneda", "Moneda", 110, monedas),
                Numero("TipoCambio", "Tipo Cambio", "N2"), Numero("MontoMonExtranjera", "Monto Mon. Extranjera", "N2"),
                Numero("MontoMonChileno", "Monto $", "N0", true), Numero("GastosAsociados", "Gastos Asociados", "N0"),
                Numero("TasaImpReten", "Tasa Imp. Retención", "N2"), Numero("ImpPagRet", "Imp. Pagado Retención", "N0", true),
                Numero("FactorIdpcMarAse", "Factor IDPC", "N0", true), Numero("TasaIdpc", "Tasa IDPC", "N2"));

            dgvDivRet.DataSource = _divRet;
            dgvEstPer.DataSource = _estPer;
            dgvMarAse.DataSource = _marAse;
        }

        private static DataGridViewTextBoxColumn Texto(string prop, string titulo, int ancho)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = prop, Name = prop, HeaderText = titulo, Width = ancho };
        }

        private static DataGridViewTextBoxColumn Numero(string prop, string titulo, string formato, bool calculado = false)
        {
            var col = new DataGridViewTextBoxColumn { DataPropertyName = prop, Name = prop, HeaderText = titulo, Width = 100, ReadOnly = calculado, DefaultCellStyle = Gen.GetStyle("right", calculado) };
            col.DefaultCellStyle.Format = formato;
            return col;
        }

        private static DataGridViewComboBoxColumn Combo(string prop, string titulo, int ancho, List<TransversalGenDto> datos)
        {
            // A bound value with no matching Id in the list raises DataError, which dgv_DataError
            // handles.
            return new DataGridViewComboBoxColumn { DataPropertyName = prop, Name = prop, HeaderText = titulo, Width = ancho, DataSource = datos, ValueMember = "Id", DisplayMember = "Descripcion" };
        }

        /// <summary>
        /// Checks the fields the three kinds share: name, country, operation, a participation
        /// between 0 and 100, and no negative amount. Returns the error text or an empty string.
        /// </summary>
        private static string ValidarComunes(string nombre, int idPais, int idOperacion, decimal porcentPart, IEnumerable<decimal> montos)
        {
            if (string.IsNullOrWhiteSpace(nombre)) return "Debe ingresar el nombre o razón social.";
            if (idPais <= 0) return "Debe seleccionar el país.";
            if (idOperacion <= 0) return "Debe seleccionar la operación.";
            // Both bounds are inclusive: 0 and 100 pass.
            if (porcentPart < 0 || porcentPart > 100) return "El porcentaje de participación debe estar entre 0 y 100.";
            if (montos.Any(m => m < 0)) return "Los montos no pueden ser negativos.";
            return string.Empty;
        }

        private static string ValidarFecha(DateTime fecha)
        {
            // Only the year is compared, so any day of AnnioComercial passes.
            return fecha.Year == AnnioComercial ? string.Empty : "La fecha de la renta debe estar dentro del año " + AnnioComercial + ".";
        }

        /// <summary>
        /// Marks each row that cannot be saved with its error text.
        /// </summary>
        private bool ValidarFilas()
        {
            bool valido = true;
            // Every row's ErrorText is rewritten, so an empty message clears a mark left by an
            // earlier failed save.
            Action<DataGridView, int, string> marcar = (dgv, i, msg) => { dgv.Rows[i].ErrorText = msg; if (msg != "") valido = false; };
            // Item i of each list is row i of its grid, because a BindingList cannot be sorted by
            // the grid. The new-row placeholder comes after the last item and is never checked.
            for (int i = 0; i < _divRet.Count; i++)
            {
                var d = _divRet[i];
                var msg = ValidarComunes(d.NomRazSocial, d.IdPais, d.IdOperacion, d.PorcentPart, new decimal[] { d.MontoInversion, d.TipoCambio, d.MontoMonExtranjera, d.GastosAsociados, d.TasaImpReten, d.TasaImpCoor, d.ImpPagSub, d.ImpPagAdi });
                // The date is checked only once the common fields pass, so a row shows one message
                // at a time.
                marcar(dgvDivRet, i, msg != "" ? msg : ValidarFecha(d.FechaRenta));
            }
            for (int i = 0; i < _estPer.Count; i++)
            {
                var d = _estPer[i];
                marcar(dgvEstPer, i, ValidarComunes(d.NomRazSocial, d.IdPais, d.IdOperacion, d.PorcentPart, new decimal[] { d.MontoInversion, d.IngPercDev, d.CostGastPagAde, d.AgregadosRli, d.DeduccionesRli, d.GastAfectArt, d.ImpPagDir, d.TasaIdpc }));
            }
            for (int i = 0; i < _marAse.Count; i++)
            {
                var d = _marAse[i];
                var msg = ValidarComunes(d.NomRazSocial, d.IdPais, d.IdOperacion, d.PorcentPart, new decimal[] { d.MontoInversion, d.TipoCambio, d.MontoMonExtranjera, d.GastosAsociados, d.TasaImpReten, d.TasaIdpc });
                marcar(dgvMarAse, i, msg != "" ? msg : ValidarFecha(d.FechaRenta));
            }
            return valido;
        }

        /// <summary>
        /// A country marked as having a double-taxation treaty (CDTI), when the configuration
        /// takes those treaties into account.
        /// </summary>
        private bool PaisCdti(int idPais)
        {
            var pais = _paises.FirstOrDefault(p => p.Id == idPais);
            // A country not found in _paises counts as having no treaty.
            return _consideraCdti && pais != null && pais.Cdti;
        }

        /// <summary>
        /// Saves every row; the treaty flag follows the country and the configuration. The computed
        /// amounts (peso amount, taxes, limits, RLI) are worked out by the DTOs themselves.
        /// </summary>
        private void Guardar()
        {
            // Commits the cell still being edited into its DTO. Without this, the last typed value
            // would be neither validated nor saved.
            foreach (var dgv in new[] { dgvDivRet, dgvEstPer, dgvMarAse }) dgv.EndEdit();
            if (!ValidarFilas()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                // Deletions are sent first, then every row is saved again, new and stored alike.
                foreach (var id in _eliminados) RenfeBll.EliminarRenfe(id);
                _eliminados.Clear();
                foreach (var d in _divRet)
                {
                    d.ChkPaisCdti = PaisCdti(d.IdPais);
                    // The returned Id is written back so that deleting this row later is recorded
                    // in _eliminados, which skips Id 0.
                    d.Id = RenfeBll.GuardarDivRetUtilidades(d).Id;
                }
                foreach (var d in _estPer)
                {
                    d.ChkPaisCdti = PaisCdti(d.IdPais);
                    d.Id = RenfeBll.GuardarEstPermanente(d).Id;
                }
                foreach (var d in _marAse)
                {
                    d.ChkPaisCdti = PaisCdti(d.IdPais);
                    d.Id = RenfeBll.GuardarMarcaAsesoriaServ(d).Id;
                }
                // Run only after all rows are stored. MostrarTotales then reads the recomputed
                // calculation.
                RenfeBll.ActualizaMontoArbolRENFE();
                foreach (var dgv in new[] { dgvDivRet, dgvEstPer, dgvMarAse }) dgv.Refresh();
                MostrarTotales();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                // Exceptions already wrapped pass through unchanged. Any other exception is logged
                // through the "WIN" policy and rethrown wrapped.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        private void MostrarTotales()
        {
            _calculo = RenfeBll.CalculoRenfe();
            // N0 uses the current culture's digit grouping and rounds to whole units.
            lblTotales.Text = "RENFE total: " + _calculo.RenfeTot_Tot.ToString("N0") + "    Crédito IPE total: " + _calculo.TotCredIpe_Tot.ToString("N0");
        }

        #endregion
    }
}
