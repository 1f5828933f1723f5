using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Configuracion
{
    /// <summary>
    /// Which perception setting (ShrT_ConfigPercep) applies to each credit of a source company of
    /// regime A or B. Each choice lists the settings flagged for that credit, in their order, and
    /// is kept in ShrT_Configuracion.
    /// </summary>
    public partial class FrmConfigPercep : FormBase
    {
        #region Atributos

        /// <summary>
        /// Loaded row; stays null when the load fails, and Guardar then does nothing.
        /// </summary>
        private ConfigDto config;

        #endregion

        #region Constructor

        public FrmConfigPercep()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void FrmConfigPercep_Load(object sender, EventArgs e)
        {
            Ejecutar(() => Mostrar(ParametroBll.ObtenerConfiguracion(), ParametroBll.ObtenerConfigPercepciones()));
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Metodos

        private void Mostrar(ConfigDto dto, List<ConfigPercepDto> opciones)
        {
            config = dto;
            // Each combo lists only the settings flagged for its credit, sorted by that credit's
            // own order column.
            Llenar(cmbContar01RegA, opciones.Where(p => p.CredContar01RegA).OrderBy(p => p.Contar01AOrden), dto.CredContar01EmpFueRegA);
            Llenar(cmbHasta31RegA, opciones.Where(p => p.CredHasta31RegA).OrderBy(p => p.Hasta31AOrden), dto.CredHasta31EmpFueRegA);
            Llenar(cmbPagVolRegA, opciones.Where(p => p.CredPagVolRegA).OrderBy(p => p.PagVolAOrden), dto.CredPagVolEmpFueRegA);
            Llenar(cmbContar01RegB, opciones.Where(p => p.CredContar01RegB).OrderBy(p => p.Contar01BOrden), dto.CredContar01EmpFueRegB);
            Llenar(cmbHasta31RegB, opciones.Where(p => p.CredHasta31RegB).OrderBy(p => p.Hasta31BOrden), dto.CredHasta31EmpFueRegB);
            Llenar(cmbPagVolRegB, opciones.Where(p => p.CredPagVolRegB).OrderBy(p => p.PagVolBOrden), dto.CredPagVolEmpFueRegB);
        }

        private static void Llenar(ComboBox cmb, IEnumerable<ConfigPercepDto> opciones, int? seleccion)
        {
            cmb.Items.Clear();
            foreach (var op in opciones)
                cmb.Items.Add(new ComboBoxItem(op.Id, op.Nombre));
            // A stored id that is null or not among the listed settings leaves the combo with no
            // selection, which Validar rejects, so such a row can't be saved unchanged.
            cmb.SelectedItem = cmb.Items.Cast<ComboBoxItem>().FirstOrDefault(p => p.Value == seleccion);
        }

        private static int? Seleccion(ComboBox cmb)
        {
            var item = cmb.SelectedItem as ComboBoxItem;
            return item == null ? (int?)null : item.Value;
        }

        /// <summary>
        /// Every credit needs its setting: the stored row takes all six, and the first save of a
        /// taxpayer inserts them all.
        /// </summary>
        private bool Validar()
        {
            // Removes marks left by an earlier attempt.
            errorProvider.Clear();
            // Stops at the first empty combo, regime A before B, so only one error mark shows at a
            // time.
            foreach (var cmb in new[] { cmbContar01RegA, cmbHasta31RegA, cmbPagVolRegA, cmbContar01RegB, cmbHasta31RegB, cmbPagVolRegB })
                if (Seleccion(cmb) == null)
                {
                    errorProvider.SetError(cmb, "Debe seleccionar una configuración para el crédito.");
                    return false;
                }
            return true;
        }

        private void Guardar()
        {
            // Validation runs before the confirmation, so the user is never asked to confirm an
            // incomplete choice.
            if (config == null || !Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // Only the six credit fields are overwritten; the rest of the loaded row goes back
                // as read.
                config.CredContar01EmpFueRegA = Seleccion(cmbContar01RegA);
                config.CredHasta31EmpFueRegA = Seleccion(cmbHasta31RegA);
                config.CredPagVolEmpFueRegA = Seleccion(cmbPagVolRegA);
                config.CredContar01EmpFueRegB = Seleccion(cmbContar01RegB);
                config.CredHasta31EmpFueRegB = Seleccion(cmbHasta31RegB);
                config.CredPagVolEmpFueRegB = Seleccion(cmbPagVolRegB);
                ParametroBll.GuardarConfiguracion(config);
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            });
        }
        #endregion
    }
}
