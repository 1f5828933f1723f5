using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ1926
{
    /// <summary>
    /// Section B of the 1926 sworn statement: the adjustments to the income that the RLI gives
    /// (TraspasosBll.GenerarDdjjAnexo1926), each with the account of the SII annex it is declared
    /// under. The user may change the accounts; they are kept apart and override the generated
    /// ones until they are reset.
    /// </summary>
    public partial class FrmAnexoDDJJ1926 : FormBase
    {
        #region Atributos

        /// <summary>
        /// Row i of the grid corresponds to filas[i]. Both are replaced together on each load.
        /// </summary>
        private List<Ddjj1926Dto> filas = new List<Ddjj1926Dto>();
        /// <summary>
        /// The annex accounts, used both to describe and to validate the codes typed in the grid.
        /// </summary>
        private List<AnexoSiiDto> cuentas = new List<AnexoSiiDto>();

        #endregion

        #region Constructor

        public FrmAnexoDDJJ1926()
        {
            InitializeComponent();
            dgv.Columns.AddRange(
                Gen.DgvTxtCol(220, "Partida", "NodoDesc", true),
                Gen.DgvTxtCol(260, "Ajuste", "DescripcionAjuste", true),
                Gen.DgvTxtCol(120, "Monto", "MontoAjuste", true, Gen.GetStyle("right")),
                Gen.DgvTxtCol(90, "Cuenta", "IdCuenta", null, 20, false, Gen.GetStyle("center")),
                Gen.DgvTxtCol(240, "Descripción cuenta", "Cuenta", true));
            // The description is refreshed only after an IdCuenta edit ends, so it follows the
            // code just typed.
            dgv.CellEndEdit += (s, e) =>
            {
                if (dgv.Columns[e.ColumnIndex].Name == "IdCuenta") MostrarCuenta(dgv.Rows[e.RowIndex]);
            };
        }

        #endregion

        #region Eventos

        private void FrmAnexoDDJJ1926_Load(object sender, EventArgs e)
        {
            Cargar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Prints filas as last loaded. Codes typed but not yet saved are not in filas, since
            // only Guardar copies them from the grid.
            new FrmImpresionGenerica { TipoImpresion = Constantes.TipoImpresion.AnexoDeclaracionJada1926SecB, InfDdjj1926 = filas }.ShowDialog();
        }

        private void btnRestablecer_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Se eliminarán las cuentas ingresadas y se usarán las de la estructura. ¿Desea continuar?", "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Ejecutar(() =>
            {
                // Deleting the stored accounts and then reloading makes every row show the account
                // from the structure again.
                TraspasosBll.BorrarAnexoSiiSecB();
                Cargar();
            });
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmAnexoDDJJ1926_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.FormMenu.FormAnexoDDJJ1926 = null;
        }

        #endregion

        #region Metodos

        private void Cargar()
        {
            // Rows are regenerated from the structure of the current regime on every load and
            // paired with the annex list read at the same time.
            Ejecutar(() => Mostrar(TraspasosBll.GenerarDdjjAnexo1926(Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente)),
                                   TransversalBll.ObtenerAnexoSii()));
        }

        private void Mostrar(List<Ddjj1926Dto> lista, List<AnexoSiiDto> anexo)
        {
            filas = lista;
            cuentas = anexo;
            dgv.Rows.Clear();
            foreach (var f in filas)
            {
                // The description cell starts empty and is filled by MostrarCuenta from the annex
                // list, not from the row data.
                int i = dgv.Rows.Add(f.NodoDesc, f.DescripcionAjuste, Gen.Format(f.MontoAjuste), f.IdCuenta, "");
                MostrarCuenta(dgv.Rows[i]);
            }
        }

        private void MostrarCuenta(DataGridViewRow row)
        {
            // Codes are matched exactly as text, so an empty or unknown code shows a blank
            // description.
            var cuenta = cuentas.FirstOrDefault(c => c.CodigoAnexoSii == Gen.GetStr(row.Cells["IdCuenta"].Value));
            row.Cells["Cuenta"].Value = cuenta == null ? "" : cuenta.Descripcion;
        }

        /// <summary>
        /// An account, when given, must be one of the SII annex.
        /// </summary>
        private bool Validar()
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string codigo = Gen.GetStr(row.Cells["IdCuenta"].Value);
                // An empty code passes. Only a code outside the annex stops the save.
                if (codigo != "" && !cuentas.Any(c => c.CodigoAnexoSii == codigo))
                    return Gen.MsgValDgv(dgv, row.Index, dgv.Columns["IdCuenta"].Index, "La cuenta " + codigo + " no corresponde a una cuenta del anexo SII.");
            }
            return true;
        }

        private void Guardar()
        {
            // Commits a code still being typed, so Validar and the copy below both see it.
            dgv.EndEdit();
            if (!Validar()) return;
            if (MessageBox.Show(this, ResourceSelnoRix.MsgGuardarCambios, "Advertencia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Relies on the grid rows still being in the order Mostrar added them from filas.
            for (int i = 0; i < filas.Count; i++)
            {
                string codigo = Gen.GetStr(dgv.Rows[i].Cells["IdCuenta"].Value);
                // An empty cell is stored as null rather than as an empty code.
                filas[i].IdCuenta = codigo == "" ? null : codigo;
            }
            Ejecutar(() =>
            {
                TraspasosBll.GuardarAnexoSiiSecB(filas);
                // The reload shows the rows as regenerated after the save.
                Cargar();
                MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }
        #endregion
    }
}
