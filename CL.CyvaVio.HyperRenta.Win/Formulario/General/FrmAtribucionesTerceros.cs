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

namespace CL.CyvaVio.HyperRenta.Win.Formulario.General
{
    /// <summary>
    /// Income attributed to the taxpayer by third parties, by regime of the attributing party,
    /// saved through RentasAtribuidasTerceroBll.
    /// </summary>
    public partial class FrmAtribucionesTerceros : FormBase
    {
        #region Atributos

        /// <summary>
        /// Ids of stored rows removed from the grid, deleted on the next save.
        /// </summary>
        private readonly List<int> _idFilasEliminadas = new List<int>();

        #endregion

        #region Constructor

        public FrmAtribucionesTerceros()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(5, "Id", "Id", true),
                Gen.DgvTxtCol(220, "Nombre", "Nombre", 100),
                Gen.DgvTxtCol(100, "RUT", "Rut", new DgvTxtColTag("numRut"), false, Gen.GetStyle("right")),
                Gen.DgvCbbCol(160, "Régimen", "TipoRegimen", false, "Value", "Text", new List<ComboBoxItem>(), Gen.GetStyle("left")),
                Gen.DgvTxtCol(120, "Renta atribuida", "MontoRentaAtribuida", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Crédito con derecho a devolución", "ConDerechoDevolucion", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Crédito sin derecho a devolución", "SinDerechoDevolucion", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")),
                Gen.DgvTxtCol(120, "Crédito IPE", "CreditoIPE", new DgvTxtColTag("numero"), false, Gen.GetStyle("right")));
            // The Id stays in a hidden column so that a saved row can be updated and a removed one
            // deleted by its key.
            dgv.Columns["Id"].Visible = false;
        }

        #endregion

        #region Eventos

        private void FrmAtribucionesTerceros_Load(object sender, EventArgs e)
        {
            Program.EventosComunes.DataGridView_SetEventosGenericos(dgv);
            CargarValores();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            int i = dgv.Rows.Add();
            // Id 0 marks a row that has not been stored yet.
            dgv.Rows[i].Cells["Id"].Value = 0;
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgv.GetSelectedRow();
            if (row == null) return;
            if (MessageBox.Show(ResourceSelnoRix.MsgEliminarConfirm, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // A row with no Id is treated as new.
            int id = Convert.ToInt32(row.Cells["Id"].Value ?? 0);
            // Only stored rows are queued for deletion; a new row just leaves the grid.
            if (id != 0) _idFilasEliminadas.Add(id);
            dgv.Rows.RemoveAt(row.Index);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmAtribucionesTerceros_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormAtribucionesTerceros = null;
        }

        #endregion

        #region Metodos

        private void CargarValores()
        {
            try
            {
                ((DataGridViewComboBoxColumn)dgv.Columns["TipoRegimen"]).DataSource =
                    ParametroBll.ObtenerParametro((int)Constantes.TablaParametros.TipoRegRtasAtribTercero, null)
                                .Select(p => new ComboBoxItem(p.ParRegistro.GetValueOrDefault(), p.ParGlosaLarga)).ToList();

                // The regime items above are bound before any row is added, so each loaded
                // TipoRegimen value matches an item of the combo.
                dgv.Rows.Clear();
                // Pending deletions are dropped because the grid now shows the stored state again.
                _idFilasEliminadas.Clear();
                foreach (var dto in RentasAtribuidasTerceroBll.ObtenerRentasAtribuidasTercero())
                {
                    dgv.Rows.Add(dto.Id, dto.Nombre, dto.RutFormat, dto.TipoRegimen,
                                 Gen.Format(dto.MontoRentaAtribuida, "numero"), Gen.Format(dto.ConDerechoDevolucion, "numero"),
                                 Gen.Format(dto.SinDerechoDevolucion, "numero"), Gen.Format(dto.CreditoIPE, "numero"));
                }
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
        /// The Bll stores every amount, so an empty one is saved as zero; a name, a valid RUT and
        /// the regime are required.
        /// </summary>
        private bool ValidarDatos()
        {
            var lstVal = new List<DgvColVal>
            {
                new DgvColVal(DgvColVal.TipoReq.req, "Nombre", "", "Debe ingresar el nombre."),
                new DgvColVal(DgvColVal.TipoReq.rut, "Rut", "El RUT no es válido."),
                new DgvColVal(DgvColVal.TipoReq.req, "TipoRegimen", "", "Debe seleccionar el régimen.")
            };
            if (!Gen.ValidarDgv(dgv, lstVal)) return false;

            foreach (DataGridViewRow row in dgv.Rows)
                foreach (var col in new[] { "MontoRentaAtribuida", "ConDerechoDevolucion", "SinDerechoDevolucion", "CreditoIPE" })
                {
                    string texto = Gen.GetStr(row.Cells[col].Value).Replace(".", "").Replace(",", "");
                    long monto;
                    // Unlike the reorganization amounts, negative amounts are rejected here.
                    if (texto != "" && (!long.TryParse(texto, out monto) || monto < 0))
                        return Gen.MsgValDgv(dgv, row.Index, dgv.Columns[col].Index, "El monto debe ser un número entero positivo.");
                }
            return true;
        }

        private void Guardar()
        {
            dgv.EndEdit();
            if (!ValidarDatos()) return;

            if (MessageBox.Show(ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                var lst = new List<RentasAtribuidasTercerosDto>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // The RUT is normalized before it is split. For example, "12.345.678-k"
                    // becomes "12345678K", giving body 12345678 and check digit "K".
                    string rut = Gen.GetStr(row.Cells["Rut"].Value).ToUpper().Replace(".", "").Replace("-", "");
                    lst.Add(new RentasAtribuidasTercerosDto
                    {
                        Id = Convert.ToInt32(row.Cells["Id"].Value ?? 0),
                        IdContribuyente = VarGlobal.IdContribuyente,
                        Nombre = Gen.GetStr(row.Cells["Nombre"].Value),
                        Rut = Convert.ToInt32(rut.Substring(0, rut.Length - 1)),
                        DvRut = rut.Substring(rut.Length - 1),
                        RutStrIngreso = Gen.GetStr(row.Cells["Rut"].Value),
                        TipoRegimen = Convert.ToInt32(row.Cells["TipoRegimen"].Value),
                        MontoRentaAtribuida = Gen.GetNum(row.Cells["MontoRentaAtribuida"].Value),
                        ConDerechoDevolucion = Gen.GetNum(row.Cells["ConDerechoDevolucion"].Value),
                        SinDerechoDevolucion = Gen.GetNum(row.Cells["SinDerechoDevolucion"].Value),
                        CreditoIPE = Gen.GetNum(row.Cells["CreditoIPE"].Value)
                    });
                }

                // The audit counts this save as an insert when the Ids add up to zero. That
                // happens when every row was added on this screen, or when the grid is empty.
                bool esInsert = lst.Sum(p => p.Id) == 0;
                lst = RentasAtribuidasTerceroBll.GuardarRentasAtribuidasTercero(lst, _idFilasEliminadas);

                AuditoriaBll.GuardarAuditoria(new AuditoriaDto
                {
                    TipoModulo = (int)ConstantesAuditoria.TipoModulo.FLUJOSALDOS,
                    TipoFuncionalidad = (int)ConstantesAuditoria.TipoFuncionalidad.FLUJOSALDOS_RTAATRIBTER,
                    TipoAccion = esInsert ? (int)ConstantesAuditoria.TipoAccion.Ingresar : (int)ConstantesAuditoria.TipoAccion.Modificar,
                    IdUsuario = Program.UsrConectado.UsrIdUsuario,
                    Usuario = Program.UsrConectado.UsrLogin,
                    NodoDescripcion = null
                });

                // Reloading brings back the stored rows with their Ids and clears the deletion
                // list. A second save then updates these rows instead of inserting them again.
                CargarValores();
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

        #endregion
    }
}
