using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Término de giro, régimen 14 D8: whether the business closes this year, the asset values
    /// that, less the year's loss, form the income subject to final taxes, its split among the
    /// owners, and the closing tax credits of each owner.
    /// </summary>
    public partial class FrmTerminoGiro14D8 : FormBase
    {
        private const int AnnioComercial = 2022;

        private TermGiro14D8Dto _dto = new TermGiro14D8Dto();
        private List<TermGiro14D8Dtodetalle> _detalle = new List<TermGiro14D8Dtodetalle>();
        private List<int> _eliminados = new List<int>();

        public FrmTerminoGiro14D8()
        {
            InitializeComponent();
            dgvDetalle.Columns.AddRange(
                Gen.DgvTxtCol(220, "Nombre", "Nombre", true),
                Gen.DgvTxtCol(100, "RUT", "Rut", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(100, "Tipo", "Tipo", true),
                Gen.DgvTxtCol(80, "% Participación", "Por", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(130, "Renta Afecta", "Renta", true, Gen.GetStyle("right")));
            dgvCreditos.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(90, "Fecha", "Fecha", false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(100, "RUT", "Rut", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(220, "Nombre", "Nombre", false, Gen.GetStyle()),
                Gen.DgvTxtCol(130, "Crédito sin Devolución", "MontSinDev", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(130, "Crédito con Devolución", "MontConDev", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            // This hidden column holds the stored Id, which is 0 for rows not yet saved.
            dgvCreditos.Columns["Id"].Visible = false;
        }

        #region Eventos

        private void FrmTerminoGiro14D8_Load(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void FrmTerminoGiro14D8_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The menu's reference is cleared only when it points to this instance, so a newer
            // open instance keeps its reference.
            if (Program.FormMenu.FormTerminoGiro14D8 == this)
                Program.FormMenu.FormTerminoGiro14D8 = null;
        }

        private void txtActivo_Leave(object sender, EventArgs e)
        {
            // The income and its split follow the amounts as they are typed in.
            if (!ValidarActivos()) return;
            LeerActivos();
            MostrarRenta();
        }

        private void btnAgregarCredito_Click(object sender, EventArgs e)
        {
            // A new row has Id 0, which marks it as unsaved. Its date defaults to 31 December of
            // the commercial year, so it passes the year check.
            dgvCreditos.Rows.Add(0, ((DateTime?)new DateTime(AnnioComercial, 12, 31)).ToDateStr(), "", "", "", "");
        }

        private void btnEliminarCredito_Click(object sender, EventArgs e)
        {
            var row = dgvCreditos.GetSelectedRow();
            if (row == null) return;
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            // Only rows already stored have a non-zero Id. Only those are queued, so the save
            // deletes them.
            if (id != 0) _eliminados.Add(id);
            dgvCreditos.Rows.Remove(row);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.CantidadesRetiradasTerminoGiro14D8 }.ShowDialog();
        }

        private void btnImprimirDetalle_Click(object sender, EventArgs e)
        {
            // The printout uses the split from the most recent MostrarRenta call.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.CantidadesDistribuidasDetalle, GlbLista14D8Detalle = _detalle }.ShowDialog();
        }

        #endregion

        #region Metodos

        private void CargarDatos()
        {
            _dto = TerminoGiroBll.ObtenerTerGir14D8();
            chkRealizaTerGiro.Checked = _dto.RealizaTerGiro;
            txtActivoRealizable.Text = _dto.ActivoRealizable.ToString("N0");
            txtActivoInmovilizado.Text = _dto.ActivoInmovilizado.ToString("N0");
            txtOtrosActivos.Text = _dto.OtrosActivos.ToString("N0");
            txtPerdida.Text = _dto.PerdidadelAno.ToString("N0");
            MostrarRenta();

            // The grid now matches the stored credits, so earlier pending deletions are dropped.
            // This also keeps them from being sent twice after a save.
            _eliminados.Clear();
            dgvCreditos.Rows.Clear();
            foreach (var c in CredImpTerminoGiroBll.ObtenerCredImpTerminoGiro(Program.Contribuyente.Id))
                dgvCreditos.Rows.Add(c.Id, c.Fecha.ToDateStr(), Gen.FormatRut(c.Rut.ToString() + c.DvRut), c.Nombre,
                    Gen.Format(c.MontSinDev), Gen.Format(c.MontConDev));
        }

        /// <summary>
        /// Splits the income subject to final taxes among the owners of the composition in force
        /// at year end, by their participation.
        /// </summary>
        private void MostrarRenta()
        {
            txtRentaAfecta.Text = _dto.RentaafectaImpFinal.ToString("N0");
            _detalle = new List<TermGiro14D8Dtodetalle>();
            // Uses the composition in force on 31 December of the commercial year. If there is
            // none, the split stays empty.
            var comp = CompSocietBll.ObtenerCompSocietVigenteByFecha(Program.Contribuyente.Id, new DateTime(AnnioComercial, 12, 31));
            // Each owner's share is rounded to whole units, half away from zero, and a missing
            // percentage counts as zero. For example, 1,000,001 at 33.33% gives 333,300.33, shown
            // as 333,300. The shares are rounded separately, so their sum may differ from the
            // total.
            if (comp != null)
                foreach (var s in CompSocietBll.ObtenerSocioAccionista(comp.Id))
                    _detalle.Add(new TermGiro14D8Dtodetalle
                    {
                        Nombre = s.NombrePersona,
                        Rut = s.RutFormat,
                        Tipo = s.TipoPersonaGlosa,
                        Por = s.Porcentaje.GetValueOrDefault(),
                        Renta = (long)Math.Round(_dto.RentaafectaImpFinal * s.Porcentaje.GetValueOrDefault() / 100m, 0, MidpointRounding.AwayFromZero)
                    });
            dgvDetalle.Rows.Clear();
            foreach (var d in _detalle)
                dgvDetalle.Rows.Add(d.Nombre, d.Rut, d.Tipo, d.Por.ToString("N2") + "%", d.Renta.ToString("N0"));
        }

        private bool ValidarActivos()
        {
            bool valido = true;
            foreach (var txt in new[] { txtActivoRealizable, txtActivoInmovilizado, txtOtrosActivos })
            {
                errorProvider.SetError(txt, LeerMonto(txt.Text) == null ? "El monto debe ser un número entero mayor o igual a cero." : "");
                if (LeerMonto(txt.Text) == null) valido = false;
            }
            return valido;
        }

        private void LeerActivos()
        {
            // This assumes ValidarActivos has just passed. An amount that does not parse gives
            // null, and .Value would then throw.
            _dto.ActivoRealizable = LeerMonto(txtActivoRealizable.Text).Value;
            _dto.ActivoInmovilizado = LeerMonto(txtActivoInmovilizado.Text).Value;
            _dto.OtrosActivos = LeerMonto(txtOtrosActivos.Text).Value;
        }

        /// <summary>
        /// A credit needs a date in the commercial year, a valid RUT, a name and whole amounts of
        /// zero or more.
        /// </summary>
        private bool ValidarCreditos()
        {
            bool valido = true;
            foreach (DataGridViewRow row in dgvCreditos.Rows)
            {
                // A date that cannot be read gives no year, so it fails this check.
                row.Cells["Fecha"].ErrorText = row.Cells["Fecha"].Value.ToDateFromStr()?.Year == AnnioComercial ? "" : "La fecha debe estar dentro del año " + AnnioComercial + ".";
                row.Cells["Rut"].ErrorText = Gen.RutValido(row.Cells["Rut"].Value) ? "" : "Debe ingresar un RUT válido.";
                row.Cells["Nombre"].ErrorText = Gen.GetStr(row.Cells["Nombre"].Value) != "" ? "" : "Debe ingresar el nombre.";
                foreach (var col in new[] { "MontSinDev", "MontConDev" })
                    row.Cells[col].ErrorText = LeerMonto(Gen.GetStr(row.Cells[col].Value)) != null ? "" : "El monto debe ser un número entero mayor o igual a cero.";
                // A row is invalid if any of its cells has error text left from the checks above.
                foreach (DataGridViewCell celda in row.Cells)
                    if (celda.ErrorText != "") valido = false;
            }
            return valido;
        }

        private void Guardar()
        {
            // Commits the cell being edited, so the checks and the read below see the value just
            // typed.
            dgvCreditos.EndEdit();
            bool activos = ValidarActivos();
            // The asset check runs first and is kept in a variable, so both it and the credit
            // check always run and mark their errors before the save stops.
            if (!ValidarCreditos() || !activos) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                LeerActivos();
                int idVariable = (int)Constantes.TablaVariableContexto.EmpTermGiro;
                // When no stored variable exists, a new one is created with this Id, so the flag
                // is saved either way.
                var variable = VariableContextoBll.ObtenerVariableContexto(idVariable, false) ?? new VarContextoDto { Id = idVariable };
                variable.Flag = chkRealizaTerGiro.Checked;
                VariableContextoBll.GuardarVariableContexto(variable);

                // The asset values are kept as the table's single row, which ObtenerTerGir14D8
                // reads back.
                SqlZ.ExcQry("DELETE FROM ShrT_TerminoGiro14D8");
                // These parameters are added after the DELETE has run, and they serve the Insert
                // that follows.
                SqlZ.AddPar("ActivoRealizable", _dto.ActivoRealizable);
                SqlZ.AddPar("ActivoInmovilizado", _dto.ActivoInmovilizado);
                SqlZ.AddPar("OtrosActivos", _dto.OtrosActivos);
                SqlZ.Insert("ShrT_TerminoGiro14D8");

                var creditos = new List<CredTermGiroDto>();
                foreach (DataGridViewRow row in dgvCreditos.Rows)
                {
                    // The RUT is stripped of separators, and the last character becomes the check
                    // digit. For example, "12.345.678-K" gives Rut 12345678 and DvRut "K". This
                    // relies on ValidarCreditos having accepted the RUT.
                    string rut = Gen.GetStr(row.Cells["Rut"].Value).ToUpper().Replace(".", "").Replace(",", "").Replace("-", "");
                    creditos.Add(new CredTermGiroDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value),
                        Fecha = row.Cells["Fecha"].Value.ToDate(),
                        Rut = int.Parse(rut.Substring(0, rut.Length - 1)),
                        DvRut = rut.Substring(rut.Length - 1),
                        Nombre = Gen.GetStr(row.Cells["Nombre"].Value),
                        MontSinDev = LeerMonto(Gen.GetStr(row.Cells["MontSinDev"].Value)),
                        MontConDev = LeerMonto(Gen.GetStr(row.Cells["MontConDev"].Value))
                    });
                }
                CredImpTerminoGiroBll.GuardarCredImpTerminoGiro(Program.Contribuyente.Id, creditos, _eliminados.ToList());
                // Reloading picks up the Ids given to new credits and resets the deletion list.
                CargarDatos();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SelnoRixException)
            {
                // These exceptions pass through unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception goes through the "WIN" policy and is then wrapped with the
                // generic error message.
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion
    }
}
