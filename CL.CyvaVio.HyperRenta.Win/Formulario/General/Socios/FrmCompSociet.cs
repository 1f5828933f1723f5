using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General.Socios
{
    /// <summary>
    /// The taxpayer's shareholding compositions, one per date, each with its partners or
    /// shareholders and their share of the capital (CompSocietBll).
    /// </summary>
    public partial class FrmCompSociet : FormBase
    {
        #region Atributos

        /// <summary>
        /// Kept in the same order as the rows of dgvComposiciones, so a row index picks the
        /// matching composition.
        /// </summary>
        private List<CompSocietDto> _composiciones = new List<CompSocietDto>();

        /// <summary>
        /// The composition being edited; Id 0 while it is new.
        /// </summary>
        private CompSocietDto _compActual;

        /// <summary>
        /// Persons removed from the composition being edited, removed on the next save.
        /// </summary>
        private readonly List<int> _idPersonasEliminadas = new List<int>();

        #endregion

        #region Constructor

        public FrmCompSociet()
        {
            InitializeComponent();
            dgvComposiciones.Columns.AddRange(
                Gen.DgvTxtCol(90, "Fecha", "Fecha", true, Gen.GetStyle("center")),
                Gen.DgvTxtCol(70, "Socios", "CountSocAcc", true, Gen.GetStyle("right")));
            // Rows are added by position in btnAgregarSocio_Click and SeleccionarComposicion, so
            // these columns must stay in this order.
            dgvSocios.Columns.AddRange(
                Gen.DgvTxtCol(5, "IdPersona", "IdPersona", true),
                Gen.DgvTxtCol(5, "IdSocAcc", "IdSocAcc", true),
                Gen.DgvTxtCol(95, "RUT", "Rut", true, Gen.GetStyle("right", true)),
                Gen.DgvTxtCol(200, "Nombre", "Nombre", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(120, "Tipo de persona", "TipoPersona", true, Gen.GetStyle("left", true)),
                Gen.DgvTxtCol(90, "% Capital", "Porcentaje", new DgvTxtColTag("decimal", 4, 100), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "N° Acciones", "NumAcciones", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Monto suscrito", "MontoSuscrito", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Monto pagado", "MontoPagado", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            // The Id columns stay in the grid, hidden, because adding, removing and saving
            // partners read them back.
            dgvSocios.Columns["IdPersona"].Visible = false;
            dgvSocios.Columns["IdSocAcc"].Visible = false;
        }

        #endregion

        #region Eventos

        private void FrmCompSociet_Load(object sender, EventArgs e)
        {
            try
            {
                Program.EventosComunes.DataGridView_SetEventosGenericos(dgvSocios);
                // Placeholder with value 0. ValidarDatos treats value 0 as no rule chosen.
                cmbReglaAsignacion.Items.Add(new ComboBoxItem(0, ResourceSelnoRix.MsgComboBoxDefault));
                foreach (var par in ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.ReglaAsignacion, null))
                    cmbReglaAsignacion.Items.Add(new ComboBoxItem(par.ParRegistro.GetValueOrDefault(), par.ParGlosaLarga));
                cmbReglaAsignacion.SelectedIndex = 0;
                CargarPersonas();
                CargarComposiciones();
            }
            catch (SelnoRixException)
            {
                // Exceptions already wrapped pass through as they are. Any other is handled by the
                // "WIN" policy and rethrown wrapped with the generic error message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        private void dgvComposiciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Header clicks have a row index of -1.
            SeleccionarComposicion(_composiciones[e.RowIndex]);
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            dgvComposiciones.ClearSelection();
            // Id 0 marks the composition as new until it is saved.
            _compActual = new CompSocietDto { Id = 0, IdContrib = Program.Contribuyente.Id, Fecha = dtpFecha.Value.Date };
            _idPersonasEliminadas.Clear();
            dgvSocios.Rows.Clear();
            dtpFecha.Enabled = true;
            // Index 0 is the placeholder added on load.
            cmbReglaAsignacion.SelectedIndex = cmbReglaAsignacion.Items.Count > 0 ? 0 : -1;
            btnEliminarComp.Enabled = false;
        }

        private void btnEliminarComp_Click(object sender, EventArgs e)
        {
            // A composition that was never saved has nothing to delete.
            if (_compActual == null || _compActual.Id == 0) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                CompSocietBll.EliminarCompSociet(_compActual.Id);
                Auditar(ConstantesAuditoria.TipoAccion.Eliminar);
                // With no current composition, Guardar refuses until one is selected or created.
                _compActual = null;
                dgvSocios.Rows.Clear();
                CargarComposiciones();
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

        private void btnAgregarSocio_Click(object sender, EventArgs e)
        {
            var persona = cmbPersona.SelectedItem as PersonaDto;
            if (_compActual == null || persona == null) return;
            // A person may appear only once in a composition.
            if (dgvSocios.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToInt32(r.Cells["IdPersona"].Value) == persona.Id))
            {
                MessageBox.Show(this, "El socio o accionista ya forma parte de la composición.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Re-adding a person removed earlier drops them from the removal list, so the next
            // save does not remove someone who is back in the grid.
            _idPersonasEliminadas.Remove(persona.Id);
            // IdSocAcc 0 marks a partner not yet stored. Its share and amounts start blank and
            // must be filled in before saving.
            dgvSocios.Rows.Add(persona.Id, 0, persona.RutFormat, persona.NombreBusqueda, persona.TipoPersonaGlosa, "", "", "", "");
        }

        private void btnQuitarSocio_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvSocios.GetSelectedRow();
            if (row == null) return;
            // Only partners already stored (IdSocAcc not 0) go on the removal list. A row added
            // since the last load just leaves the grid.
            if (Convert.ToInt32(row.Cells["IdSocAcc"].Value) != 0)
                _idPersonasEliminadas.Add(Convert.ToInt32(row.Cells["IdPersona"].Value));
            dgvSocios.Rows.RemoveAt(row.Index);
        }

        private void btnMantenedor_Click(object sender, EventArgs e)
        {
            // The person list is reloaded because the dialog may have added or changed persons.
            new FrmMantenedorSocios().ShowDialog(this);
            CargarPersonas();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmCompSociet_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormCompSociet = null;
        }

        #endregion

        #region Metodos

        private void CargarPersonas()
        {
            cmbPersona.DataSource = PersonaBll.ObtenerPersona(new FiltroDto()).OrderBy(p => p.NombreBusqueda).ToList();
            cmbPersona.DisplayMember = "NombreBusqueda";
        }

        private void CargarComposiciones()
        {
            // Sorting by date here fixes the row order that dgvComposiciones_CellClick relies on.
            _composiciones = CompSocietBll.ObtenerCompSocietAll(Program.Contribuyente.Id).OrderBy(p => p.Fecha).ToList();
            dgvComposiciones.Rows.Clear();
            foreach (var comp in _composiciones)
                dgvComposiciones.Rows.Add(comp.Fecha.ToString("dd-MM-yyyy"), comp.CountSocAcc);
        }

        private void SeleccionarComposicion(CompSocietDto comp)
        {
            _compActual = comp;
            _idPersonasEliminadas.Clear();
            dtpFecha.Value = comp.Fecha;
            // The date of a stored composition cannot be changed here.
            dtpFecha.Enabled = false;
            cmbReglaAsignacion.SelectedItem = Program.EventosComunes.CmbSelectedItem(cmbReglaAsignacion, comp.ReglaAsignacion);
            btnEliminarComp.Enabled = true;

            dgvSocios.Rows.Clear();
            foreach (var soc in CompSocietBll.ObtenerSocioAccionista(comp.Id))
                dgvSocios.Rows.Add(soc.IdPersona, soc.IdSocAcc, soc.RutFormat, soc.NombrePersona, soc.TipoPersonaGlosa,
                                   soc.Porcentaje.HasValue ? Gen.Format(soc.Porcentaje.Value.ToString(), "decimal", 4) : "",
                                   Gen.Format(soc.NumAcciones, "numero"), Gen.Format(soc.MontoSuscrito, "numero"),
                                   Gen.Format(soc.MontoPagado, "numero"));
        }

        /// <summary>
        /// A new composition needs a date not used by another one; every partner needs a capital
        /// share above zero, and the shares together may not pass 100%.
        /// </summary>
        private bool ValidarDatos()
        {
            errorProvider.Clear();
            if (_compActual == null)
            {
                errorProvider.SetError(dtpFecha, "Debe seleccionar o crear una composición societaria.");
                return false;
            }
            // Only a new composition is checked for a clashing date. An existing one has its date
            // picker disabled when selected.
            if (_compActual.Id == 0 && _composiciones.Any(p => p.Fecha.Date == dtpFecha.Value.Date))
            {
                errorProvider.SetError(dtpFecha, "Ya existe una composición societaria en esa fecha.");
                return false;
            }
            var regla = cmbReglaAsignacion.SelectedItem as ComboBoxItem;
            if (regla == null || regla.Value == 0)
            {
                errorProvider.SetError(cmbReglaAsignacion, "Debe seleccionar la regla de asignación.");
                return false;
            }
            if (dgvSocios.Rows.Count == 0)
            {
                errorProvider.SetError(dgvSocios, "Debe ingresar al menos un socio o accionista.");
                return false;
            }

            decimal total = 0;
            foreach (DataGridViewRow row in dgvSocios.Rows)
            {
                decimal porcentaje = Gen.GetDec(row.Cells["Porcentaje"].Value);
                if (porcentaje <= 0 || porcentaje > 100)
                    return Gen.MsgValDgv(dgvSocios, row.Index, dgvSocios.Columns["Porcentaje"].Index, "El porcentaje de participación debe ser mayor a 0 y no superar 100.");
                total += porcentaje;

                foreach (var col in new[] { "NumAcciones", "MontoSuscrito", "MontoPagado" })
                {
                    // Thousands separators are stripped before parsing, so "1.250.000" reads as
                    // 1250000. An empty cell is allowed; a negative or non-integer value is
                    // rejected.
                    string texto = Gen.GetStr(row.Cells[col].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    if (texto != "" && (!long.TryParse(texto, out monto) || monto < 0))
                        return Gen.MsgValDgv(dgvSocios, row.Index, dgvSocios.Columns[col].Index, "El valor debe ser un número entero positivo.");
                }
            }
            // The shares may add up to less than 100; only a total above 100 is rejected, and the
            // error is shown on the first row.
            if (total > 100)
                return Gen.MsgValDgv(dgvSocios, 0, dgvSocios.Columns["Porcentaje"].Index, "La suma de los porcentajes de participación no puede superar el 100%.");
            return true;
        }

        private void Guardar()
        {
            // Commits the cell still being edited, so validation and the save read the typed
            // value.
            dgvSocios.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // Saving an existing composition clears the distributions and dividends of its
            // partners, so the user confirms that too.
            if (_compActual.Id != 0 &&
                MessageBox.Show(ResourceSelnoRix.MsgMovCompSocietAfectadoModif, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                var socios = dgvSocios.Rows.Cast<DataGridViewRow>().Select(row => new CompSocietDto
                {
                    IdPersona = Convert.ToInt32(row.Cells["IdPersona"].Value),
                    IdSocAcc = Convert.ToInt32(row.Cells["IdSocAcc"].Value),
                    Porcentaje = Gen.GetDec(row.Cells["Porcentaje"].Value),
                    NumAcciones = Gen.GetNum(row.Cells["NumAcciones"].Value),
                    MontoSuscrito = Gen.GetNum(row.Cells["MontoSuscrito"].Value),
                    MontoPagado = Gen.GetNum(row.Cells["MontoPagado"].Value)
                }).ToList();

                // The subscribed and paid shares are each partner's part of the column total.
                long totSuscrito = socios.Sum(p => p.MontoSuscrito.GetValueOrDefault());
                long totPagado = socios.Sum(p => p.MontoPagado.GetValueOrDefault());
                foreach (var soc in socios)
                {
                    // Example: subscribed amounts 300 and 700 give 30 and 70. A column total of 0
                    // gives 0 to every partner instead of dividing by zero.
                    soc.PorcentajeMontSus = totSuscrito == 0 ? 0 : Math.Round(soc.MontoSuscrito.GetValueOrDefault() * 100m / totSuscrito, 4);
                    soc.PorcentajeMontPag = totPagado == 0 ? 0 : Math.Round(soc.MontoPagado.GetValueOrDefault() * 100m / totPagado, 4);
                }

                // Read before GuardarCompSociet replaces _compActual, because the returned
                // composition already carries its stored Id.
                bool esNueva = _compActual.Id == 0;
                _compActual.IdContrib = Program.Contribuyente.Id;
                _compActual.Fecha = dtpFecha.Value.Date;
                _compActual.ReglaAsignacion = ((ComboBoxItem)cmbReglaAsignacion.SelectedItem).Value;
                // The composition returned by the business layer replaces the edited one.
                _compActual = CompSocietBll.GuardarCompSociet(_compActual, socios, _idPersonasEliminadas);

                Auditar(esNueva ? ConstantesAuditoria.TipoAccion.Ingresar : ConstantesAuditoria.TipoAccion.Modificar);

                CargarComposiciones();
                // Reselecting reloads the partners with their stored IdSocAcc values and empties
                // the removal list, so a later Quitar on a row added in this save is tracked.
                SeleccionarComposicion(_composiciones.First(p => p.Id == _compActual.Id));
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        private void Auditar(ConstantesAuditoria.TipoAccion accion)
        {
            AuditoriaBll.GuardarAuditoria(new AuditoriaDto
            {
                TipoModulo = (int)ConstantesAuditoria.TipoModulo.SOCACC,
                TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.SOCACC_COMPSOCIET,
                TipoAccion = (int)accion,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = null
            });
        }

        #endregion
    }
}
