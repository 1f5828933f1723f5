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
    /// Maintenance of the persons that can be partners or shareholders (PersonaBll). A person is
    /// stored by RUT, so saving an existing RUT updates that person.
    /// </summary>
    public partial class FrmMantenedorSocios : FormBase
    {
        #region Atributos

        private List<PersonaDto> _personas = new List<PersonaDto>();

        #endregion

        #region Constructor

        public FrmMantenedorSocios()
        {
            InitializeComponent();
            // Only the columns added below are shown; otherwise binding a PersonaDto list would
            // add a column for every public property.
            dgvPersonas.AutoGenerateColumns = false;
            dgvPersonas.Columns.AddRange(
                Gen.DgvTxtCol(100, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(260, "Nombre", "NombreBusqueda", true),
                Gen.DgvTxtCol(160, "Tipo de persona", "TipoPersonaGlosa", true),
                Gen.DgvTxtCol(70, "Acogido DL", "AcogidoDLGlosa", true, Gen.GetStyle("center")));
            // Each column binds to the PersonaDto property with the same name as the column, so
            // renaming a column breaks its binding.
            foreach (DataGridViewColumn col in dgvPersonas.Columns) col.DataPropertyName = col.Name;
        }

        #endregion

        #region Eventos

        private void FrmMantenedorSocios_Load(object sender, EventArgs e)
        {
            // Any other error is logged once under the WIN policy and rethrown as
            // SelnoRixException with the generic message. A SelnoRixException passes through
            // untouched.
            try
            {
                // Item 0 is the prompt entry. Limpiar selects it, and ValidarDatos treats value 0
                // as no type chosen.
                cmbTipoPersona.Items.Add(new ComboBoxItem(0, ResourceSelnoRix.MsgComboBoxDefault));
                foreach (var par in ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.TipoPersona, null))
                    cmbTipoPersona.Items.Add(new ComboBoxItem(par.ParRegistro.GetValueOrDefault(), par.ParGlosaLarga));
                // Runs after the combo is filled, so index 0 exists.
                Limpiar();
                CargarPersonas();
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

        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            MostrarPersonas();
        }

        private void dgvPersonas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a header gives RowIndex -1, and that click is ignored.
            var persona = e.RowIndex < 0 ? null : dgvPersonas.Rows[e.RowIndex].DataBoundItem as PersonaDto;
            if (persona == null) return;

            errorProvider.Clear();
            txtRut.Text = persona.RutFormat;
            // The RUT identifies the person, so it is locked while one is being edited; Limpiar
            // unlocks it for a new entry.
            txtRut.ReadOnly = true;
            // Changing the selection raises SelectedIndexChanged, which enables the name fields
            // that match the chosen type.
            cmbTipoPersona.SelectedItem = Program.EventosComunes.CmbSelectedItem(cmbTipoPersona, persona.TipoPersona);
            txtRazSocial.Text = persona.RazSocial;
            txtApePaterno.Text = persona.ApePaterno;
            txtApeMaterno.Text = persona.ApeMaterno;
            txtNombres.Text = persona.Nombres;
            chkAcogidoDL.Checked = persona.AcogidoDL;
            btnEliminar.Enabled = true;
        }

        private void cmbTipoPersona_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no item or the prompt item selected, the person counts as not natural, so only
            // the company name is enabled.
            bool natural = EsPersonaNatural();
            txtRazSocial.Enabled = !natural;
            txtApePaterno.Enabled = natural;
            txtApeMaterno.Enabled = natural;
            txtNombres.Enabled = natural;
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            dgvPersonas.ClearSelection();
            Limpiar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        private void CargarPersonas()
        {
            // The cache is sorted once here, and filtering keeps that order.
            _personas = PersonaBll.ObtenerPersona(new FiltroDto()).OrderBy(p => p.NombreBusqueda).ToList();
            MostrarPersonas();
        }

        private void MostrarPersonas()
        {
            // An empty filter shows everyone. Otherwise a row matches when its search name
            // contains the text, ignoring case, or when its plain RUT digits do: "12345" matches
            // RUT 12345678, while "12.345" can match only through the name.
            string filtro = txtBuscar.Text.Trim().ToUpper();
            // DataGridView binding needs a list, and assigning a new one each time refreshes the
            // grid.
            dgvPersonas.DataSource = _personas.Where(p => filtro == "" || (p.NombreBusqueda ?? "").ToUpper().Contains(filtro)
                                                                       || p.Rut.ToString().Contains(filtro)).ToList();
        }

        private void Limpiar()
        {
            errorProvider.Clear();
            txtRut.Text = string.Empty;
            txtRut.ReadOnly = false;
            // Guards a call made before the combo has any items.
            cmbTipoPersona.SelectedIndex = cmbTipoPersona.Items.Count > 0 ? 0 : -1;
            txtRazSocial.Text = string.Empty;
            txtApePaterno.Text = string.Empty;
            txtApeMaterno.Text = string.Empty;
            txtNombres.Text = string.Empty;
            chkAcogidoDL.Checked = false;
            btnEliminar.Enabled = false;
        }

        /// <summary>
        /// Natural persons (national or foreign) are named by surnames and names; any other type
        /// by its company name, which is how PersonaBll builds the search name.
        /// </summary>
        private bool EsPersonaNatural()
        {
            var item = cmbTipoPersona.SelectedItem as ComboBoxItem;
            return item != null && (item.Value == (int)Constantes.TablaTipoPersona.PerNaturalNacional ||
                                    item.Value == (int)Constantes.TablaTipoPersona.PerNaturalExt);
        }

        private bool ValidarDatos()
        {
            // Every check below runs, so all errors show together. The maternal surname is never
            // required.
            errorProvider.Clear();
            bool valido = true;
            // Guardar splits this text into number and check digit and relies on this check having
            // accepted it.
            if (!Gen.RutValido(txtRut.Text))
            {
                errorProvider.SetError(txtRut, "El RUT no es válido.");
                valido = false;
            }
            var tipo = cmbTipoPersona.SelectedItem as ComboBoxItem;
            if (tipo == null || tipo.Value == 0)
            {
                errorProvider.SetError(cmbTipoPersona, "Debe seleccionar el tipo de persona.");
                valido = false;
            }
            else if (EsPersonaNatural())
            {
                if (txtApePaterno.Text.Trim() == "")
                {
                    errorProvider.SetError(txtApePaterno, "Debe ingresar el apellido paterno.");
                    valido = false;
                }
                if (txtNombres.Text.Trim() == "")
                {
                    errorProvider.SetError(txtNombres, "Debe ingresar los nombres.");
                    valido = false;
                }
            }
            else if (txtRazSocial.Text.Trim() == "")
            {
                errorProvider.SetError(txtRazSocial, "Debe ingresar la razón social.");
                valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            // Validation comes before the confirmation, so the user is never asked to save invalid
            // data.
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                // Dots and hyphen are dropped and a lower-case check digit is raised:
                // "12.345.678-k" gives Rut 12345678 and RutDv "K".
                string rut = txtRut.Text.Trim().ToUpper().Replace(".", "").Replace("-", "");
                bool natural = EsPersonaNatural();
                // Fields that belong to the other kind of person are stored empty, so switching a
                // company to a natural person clears its company name.
                var dto = new PersonaDto
                {
                    Rut = Convert.ToInt32(rut.Substring(0, rut.Length - 1)),
                    RutDv = rut.Substring(rut.Length - 1),
                    TipoPersona = ((ComboBoxItem)cmbTipoPersona.SelectedItem).Value,
                    RazSocial = natural ? string.Empty : txtRazSocial.Text.Trim(),
                    ApePaterno = natural ? txtApePaterno.Text.Trim() : string.Empty,
                    ApeMaterno = natural ? txtApeMaterno.Text.Trim() : string.Empty,
                    Nombres = natural ? txtNombres.Text.Trim() : string.Empty,
                    AcogidoDL = chkAcogidoDL.Checked
                };
                // Read from the cache loaded before this save, to decide whether the audit records
                // an update or an insert. It must run before CargarPersonas refreshes the cache.
                bool existe = _personas.Any(p => p.Rut == dto.Rut);

                PersonaBll.GuardarPersona(dto);

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.SOCACC,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.SOCACC_MANTSOCACC,
                    TipoAccion = existe ? (int)ConstantesAuditoria.TipoAccion.Modificar : (int)ConstantesAuditoria.TipoAccion.Ingresar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = dto.NombreBusqueda
                });

                // Reloads before clearing, so the grid shows the saved person.
                CargarPersonas();
                Limpiar();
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

        /// <summary>
        /// A person listed in any shareholding composition is kept, since the composition refers
        /// to it.
        /// </summary>
        private void Eliminar()
        {
            // Matches by the formatted RUT that CellClick copies into txtRut. A RUT typed in
            // another format finds nobody, and nothing happens.
            var persona = _personas.FirstOrDefault(p => p.RutFormat == txtRut.Text);
            if (persona == null) return;

            try
            {
                // Checked before asking for confirmation, so the user is never asked to confirm a
                // deletion that cannot happen.
                if (CompSocietBll.ExistePersonaCompSociet(persona.Id))
                {
                    MessageBox.Show(this, "La persona forma parte de una composición societaria y no puede ser eliminada.", "Advertencia",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;

                PersonaBll.EliminarPersona(persona.Id);

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.SOCACC,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.SOCACC_MANTSOCACC,
                    TipoAccion = (int)ConstantesAuditoria.TipoAccion.Eliminar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = persona.NombreBusqueda
                });

                CargarPersonas();
                Limpiar();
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

        #endregion
    }
}
