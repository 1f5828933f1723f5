using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Certificados
{
    /// <summary>
    /// Register of withdrawals in excess: the excesses of each partner as the liquidation left
    /// them, readjusted with the year's factor (CertificadosAnexoBll.ObtenerExcesoRetiros), and the
    /// opening excess balance of each partner, which the user keeps (SaldoInicialBll).
    /// </summary>
    public partial class FrmExcesoRetiro : FormBase
    {
        #region Atributos

        private const int AnnioComercial = 2022;

        /// <summary>
        /// RUTs of stored balances whose rows were removed, deleted on save.
        /// </summary>
        private readonly List<int> eliminados = new List<int>();

        #endregion

        #region Constructor

        public FrmExcesoRetiro()
        {
            InitializeComponent();
            var numero = Gen.GetStyle("right");
            numero.Format = "N0";
            dgvRegistro.AutoGenerateColumns = false;
            dgvRegistro.Columns.AddRange(
                Gen.DgvTxtCol(100, "RUT", "RutFormat", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(220, "Socio", "NombreSocio", true),
                Gen.DgvTxtCol(120, "Monto nominal", "MontoNominal", true, numero),
                Gen.DgvTxtCol(80, "Factor", "Factor", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(110, "Reajuste anual", "ReajusteAnual", true, numero),
                Gen.DgvTxtCol(120, "Monto actualizado", "MontoActualizado", true, numero),
                Gen.DgvTxtCol(120, "Exceso de retiro", "ExcesoRetiro", true, numero));
            foreach (DataGridViewColumn col in dgvRegistro.Columns) col.DataPropertyName = col.Name;

            // This grid has no data source and is filled with Rows.Add, so values must be given in
            // this column order: RutOriginal, Rut, Nombre, MontoExceso.
            dgvSaldos.Columns.AddRange(
                Gen.DgvTxtCol(5, "", "RutOriginal", true),
                Gen.DgvTxtCol(110, "RUT", "Rut", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(260, "Nombre", "Nombre", null, 100),
                Gen.DgvTxtCol(140, "Exceso de retiro", "MontoExceso", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            // RutOriginal keeps the stored RUT number of a loaded row and is null for added rows.
            // Guardar uses it to find the stored balance a row came from.
            dgvSaldos.Columns["RutOriginal"].Visible = false;
        }

        #endregion

        #region Eventos

        private void FrmExcesoRetiro_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgvSaldos);
            Cargar();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // An added row has a null RutOriginal, so saving stores it and never deletes anything
            // for it.
            dgvSaldos.Rows.Add(null, "", "", "");
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            var row = dgvSaldos.CurrentRow;
            if (row == null) return;
            // Only loaded rows have a stored balance that may need deleting.
            if (row.Cells["RutOriginal"].Value != null) eliminados.Add((int)row.Cells["RutOriginal"].Value);
            dgvSaldos.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmExcesoRetiro_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormExcesoRetiro = null;
        }

        #endregion

        #region Metodos

        private void Cargar()
        {
            Ejecutar(() =>
            {
                dgvRegistro.DataSource = CertificadosAnexoBll.ObtenerExcesoRetiros(Program.Contribuyente.Id, AnnioComercial, VarGlobal.TipoRegimenContribuyente).OrderBy(p => p.RutSocio).ToList();
                MostrarSaldos(SaldoInicialBll.ObtenerExcesoRetiroHr14());
            });
        }

        private void MostrarSaldos(List<ExcesoRetiroDto> saldos)
        {
            // Reloading restarts from the stored state, so pending deletions are dropped.
            eliminados.Clear();
            dgvSaldos.Rows.Clear();
            foreach (var s in saldos.OrderBy(p => p.Rut))
                dgvSaldos.Rows.Add(s.Rut, s.RutFormat, s.NombreSocio, Gen.Format(s.MontoExceso));
        }

        /// <summary>
        /// RUT number of a typed RUT, without separators and check digit.
        /// </summary>
        private static int Rut(object valor)
        {
            // ToUpper covers a K check digit. Example: "1.234.567-8" becomes "12345678", and
            // dropping the last character leaves 1234567.
            string rut = Gen.GetStr(valor).ToUpper().Replace(".", "").Replace("-", "");
            return Extensiones.ToInt(Extensiones.RemoveLastChars(rut, 1));
        }

        /// <summary>
        /// One balance per partner, known by a valid RUT, with a name and an excess above zero:
        /// the balances are stored and deleted by RUT.
        /// </summary>
        private bool Validar()
        {
            var ruts = new HashSet<int>();
            foreach (DataGridViewRow row in dgvSaldos.Rows)
            {
                if (!Gen.RutValido(row.Cells["Rut"].Value))
                    return Gen.MsgValDgv(dgvSaldos, row.Index, dgvSaldos.Columns["Rut"].Index, "Debe ingresar un RUT válido.");
                if (!ruts.Add(Rut(row.Cells["Rut"].Value)))
                    return Gen.MsgValDgv(dgvSaldos, row.Index, dgvSaldos.Columns["Rut"].Index, "El RUT ya tiene un saldo ingresado.");
                if (Gen.GetStr(row.Cells["Nombre"].Value) == "")
                    return Gen.MsgValDgv(dgvSaldos, row.Index, dgvSaldos.Columns["Nombre"].Index, "Debe ingresar el nombre del socio.");
                if (Gen.GetNum(row.Cells["MontoExceso"].Value) <= 0)
                    return Gen.MsgValDgv(dgvSaldos, row.Index, dgvSaldos.Columns["MontoExceso"].Index, "El exceso de retiro debe ser mayor a cero.");
            }
            return true;
        }

        private void Guardar()
        {
            // EndEdit commits the cell being edited, so validation and saving see its value.
            dgvSaldos.EndEdit();
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            Ejecutar(() =>
            {
                // RUTs still in the grid are left out because their rows are stored again below.
                // Distinct keeps a RUT that was both removed and changed from being deleted twice.
                var ruts = dgvSaldos.Rows.Cast<DataGridViewRow>().Select(r => Rut(r.Cells["Rut"].Value)).ToList();
                // A row whose RUT was changed leaves its old balance behind unless it is deleted.
                var borrar = eliminados.Concat(dgvSaldos.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["RutOriginal"].Value != null).Select(r => (int)r.Cells["RutOriginal"].Value))
                                       .Where(r => !ruts.Contains(r)).Distinct();
                // Deletions run before the saves.
                foreach (int rut in borrar)
                    SaldoInicialBll.EliminarRetiro(VarGlobal.IdContribuyente, rut);
                foreach (DataGridViewRow row in dgvSaldos.Rows)
                {
                    int rut = Rut(row.Cells["Rut"].Value);
                    // The check digit is recomputed from the RUT number, not taken from the typed
                    // text.
                    SaldoInicialBll.GuardarRetiro(new ExcesoRetiroDto
                    {
                        CntId = VarGlobal.IdContribuyente,
                        Rut = rut,
                        Dv = ValidacionRut.Digito(rut),
                        NombreSocio = Gen.GetStr(row.Cells["Nombre"].Value),
                        MontoExceso = Gen.GetNum(row.Cells["MontoExceso"].Value)
                    });
                }
                // Reloading clears eliminados and sets RutOriginal to the stored RUTs, so a second
                // save does not repeat the deletions.
                Cargar();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
