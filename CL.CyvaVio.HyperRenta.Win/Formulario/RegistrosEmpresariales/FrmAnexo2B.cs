/*
 * Shows a taxpayer's business-income register as an expandable tree of annex lines with their
 * balances, a section report beside it that follows the activated line, a full report below, and a
 * hidden official report that is printed on request. On load, the menu form's calculation runs
 * first, then CargarGrillaCompleta fills GlbListaRegEmp and the full report, and ShowTreeView
 * builds the tree, taking two of its amounts from that same list. GlbListaRegEmp is the shared
 * data behind every report and the tree totals, while VarGlobal.TipoRegimenContribuyente chooses
 * titles, visible buttons and which report layout is loaded. The _print flag links the
 * official-report button to the viewer's rendering event, so only a render the button asked for
 * opens the print dialog.
 */
#region 1) Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Reporting.WinForms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.UControls;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
#endregion

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    public partial class FrmAnexo2B : FormBase
    {
        #region 2) Constructores

        /// <summary>
        /// Backing field for ListView; the constructor points it at dataTreeListView, so
        /// ShowTreeView's listView.Refresh() and dataTreeListView.Refresh() act on the same
        /// control.
        /// </summary>
        private BrightIdeasSoftware.ObjectListView listView;

        /// <summary>
        /// Exposes the tree as a plain ObjectListView, so ChangeHotItemStyle and the Leave handler
        /// work through the base type rather than the tree subtype.
        /// </summary>
        public BrightIdeasSoftware.ObjectListView ListView
        {
            get { return listView; }
            protected set { listView = value; }
        }
        /// <summary>
        /// Annex rows used by every report and by the tree totals. It stays null until
        /// CargarGrillaCompleta runs, so ShowTreeView, item activation and the official report all
        /// depend on that call happening first.
        /// </summary>
        public List<Anexo2BDto> GlbListaRegEmp { get; set; }

        public FrmAnexo2B()
        {
            InitializeComponent();
            // Set right after InitializeComponent, because the next call and the regime checks
            // below reach the tree through ListView.
            ListView = dataTreeListView;

            // Make ListView cells show hot when the mouse is over them.
            ControlUtilities.ChangeHotItemStyle(ListView, HotItemStyles.InitByFrontColor);

            // Regime "14 D3" renames the first column header, the window caption and the title.
            // "14 A" and "14 G" change only the title, and any other regime keeps the designer
            // texts.
            if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
            {
                ((ColumnHeader)ListView.AllColumns[0]).Text = "Registro de Rentas Empresariales del Régimen Propyme";
                Text = "Registro de Rentas Empresariales del Régimen Propyme";
                lblTitulo.Text = "REGISTROS EMPRESARIALES - Régimen artículo 14 Letra D n° 3";
            }
            if (VarGlobal.TipoRegimenContribuyente.In("14 A")) lblTitulo.Text = "REGISTROS EMPRESARIALES - Régimen del artículo 14 Letra A";
            if (VarGlobal.TipoRegimenContribuyente.In("14 G")) lblTitulo.Text = "REGISTROS EMPRESARIALES - Régimen del artículo 14 Letra G";
        }

        #endregion

        #region 4) Eventos

        private void FrmAnexo2B_Load(object sender, EventArgs e)
        {
            // Each local report gets an unrestricted permission set for its sandbox before it is
            // processed, and the viewer is refreshed once.
            rvComplete.LocalReport.SetBasePermissionsForSandboxAppDomain(new System.Security.PermissionSet(System.Security.Permissions.PermissionState.Unrestricted));
            rvComplete.LocalReport.Refresh();

            rvSeccion.LocalReport.SetBasePermissionsForSandboxAppDomain(new System.Security.PermissionSet(System.Security.Permissions.PermissionState.Unrestricted));
            rvSeccion.LocalReport.Refresh();

            // Called before the annex list is read, so the grid, the tree and the reports are
            // built only after the menu form's calculation has run.
            Program.FormMenu.CalculoRREE_FULL();

            rvComplete.RefreshReport();

            // Must come before ShowTreeView, which sums over GlbListaRegEmp and would fail on a
            // null list.
            CargarGrillaCompleta();
            ShowTreeView();

            // Renders the hidden official viewer while _print is still false, so this render does
            // not open the print dialog.
            rvOficial.RefreshReport();          

            // The two regime sets are disjoint, and the designer puts 15/F22 and 20/F22 at the
            // same spot and 16/F22 and 21/F22 at another. At most one pair of buttons is shown, in
            // the same two places.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                button_15F22.Visible = true;
                button_16F22.Visible = true;
            }
            if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
            {
                button_20F22.Visible = true;
                button_21F22.Visible = true;
            }

            // Regimes "14 A", "14 G" and "14 D3" use the base layout; every other regime gets the
            // _ColumnaExtra variant. The item activation handler makes the same choice for each
            // section.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B.rdlc";
            else
                rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_ColumnaExtra.rdlc";
        }

        /// <summary>
        /// Links a flat list into a tree. A node whose Parent matches another node's Id is appended
        /// to that node's Children, and every other node becomes a root. For example, Ids 1 (Parent
        /// 0), 2 (Parent 1) and 3 (Parent 1) give one root, 1, with children 2 and 3 in input
        /// order. ToDictionary throws on a duplicate Id.
        /// </summary>
        private static List<ArbolAnexoDto> BuildTree(List<ArbolAnexoDto> nodes)

        {
            // find all the root nodes in the list ( nodes whose parent is not in the list )
            Dictionary<int, ArbolAnexoDto> lookup = nodes.ToDictionary(o => o.Id);

            // Roots keep the order they had in the input list.
            List<ArbolAnexoDto> rootNodes = new List<ArbolAnexoDto>();
            foreach (ArbolAnexoDto node in nodes)
            {
                // A node whose parent Id is not in the list, such as Parent 0, lands in the else
                // branch and becomes a root.
                if (lookup.TryGetValue(node.Parent, out ArbolAnexoDto val))
                    val.Children.Add(node);
                else
                    rootNodes.Add(node);
            }

            return rootNodes;
        }

        /// <summary>
        /// Reloads the tree from AnexoBll and copies the fresh Monto onto the children and
        /// grandchildren of each displayed root, matching them by Id. The roots' own Monto and any
        /// node three or more levels down keep the values they had.
        /// </summary>
        public void RefreshMontoArbolAll()
        {
            var listView = ListView;
            ArrayList os = listView.Objects as ArrayList;
            List<ArbolAnexoDto> nodes = AnexoBll.ObtenerArbol(Constantes.GetTipoAnexoSegunTipoRegimen());
            // Objects is cast to ArrayList and each entry to ArbolAnexoDto, so both the collection
            // and its items must have these types.
            foreach (object item in os)
            {
                ArbolAnexoDto p = (ArbolAnexoDto)item;
                var ch = p.Children;
                // Union joins the direct children with the grandchildren, so each node at those
                // two levels is updated once.
                var all = ch.Union(ch.SelectMany(c => c.Children));
                foreach (var it in all)
                    it.Monto = nodes.Where(pp => pp.Id == it.Id).SingleOrDefault()
                        .Monto;
            }
            listView.Refresh();
            dataTreeListView.Refresh();
        }

        public void ShowTreeView()
        {
            try
            {
                dataTreeListView.OwnerDraw = true; //--> Es necesario colocar OwnerDraw, para pintar las leyendas.			

                //--> Inicializar la Variable.
                dataTreeListView.RootKeyValue = 0u;

                List<ArbolAnexoDto> roots = new List<ArbolAnexoDto>();

                List<ArbolAnexoDto> lst = new List<ArbolAnexoDto>();

                //--> Obtener los registros del Arbol Anexo2B.
                List<ArbolAnexoDto> nodes = AnexoBll.ObtenerArbol(Constantes.GetTipoAnexoSegunTipoRegimen());

                // Two kinds of node get their Monto from GlbListaRegEmp instead of the stored
                // value, and every node is then added to the list for BuildTree.
                foreach (var node in nodes)
                {
                    // Null values in GlbListaRegEmp count as zero. For example, rows with
                    // CreditoImpTasaEx21 of 100 and null give these nodes a Monto of 100.
                    if (node.Id.In(Constantes.GetNodosArbolPorNombre("CredImpTasaArt21")))
                        node.Monto = GlbListaRegEmp
                            .Sum(p => p.CreditoImpTasaEx21.GetValueOrDefault());

                    // Adds the four non-taxable fields of each row, with nulls as zero, then sums
                    // over all rows. For example, one row of 10, null, 5 and 0 gives 15.
                    if (node.Id.In(Constantes.GetNodosArbolPorNombre("RetDivNoImp")))
                        node.Monto = GlbListaRegEmp
                            .Sum(p => p.NoImpSinDerCredito.GetValueOrDefault()
                            + p.NoImpConDerCreditoIdpcVol.GetValueOrDefault()
                            + p.NoImpConCredIdpcAcum31.GetValueOrDefault()
                            + p.NoImpConCredIdpcAcum01.GetValueOrDefault()
                            );

                    lst.Add(node);
                }
                // BuildTree links the same node objects, so the amounts set above show in the
                // tree.
                roots = BuildTree(lst);

                //--> Evalúa si la ListView tiene hijos.
                dataTreeListView.CanExpandGetter = delegate (object x)
                {
                    // Only nodes with at least one child get an expand arrow.
                    return (x as ArbolAnexoDto).Children.Count > 0;
                };

                //--> Agrega Los Hijos a la ListView
                dataTreeListView.ChildrenGetter = delegate (object x)
                {
                    return ((ArbolAnexoDto)x).Children;
                };

                //--> Agrega la Lista a la ListView! :D
                dataTreeListView.Roots = roots;

                //--> Se expande todo el TreeList:
                dataTreeListView.ExpandAll();
                // Both calls redraw the same control, because the listView field holds
                // dataTreeListView.
                listView.Refresh();
                dataTreeListView.Refresh();
            }
            catch (SelnoRixException)
            {
                // An exception that is already the application's type is passed up unchanged. Any
                // other exception is first handled under the "WIN" policy and then wrapped with
                // the generic error resource.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion

        #region 5) Metodos

        /// <summary>
        ///
        /// Cargamos el Informe segun el Arbol
        ///
        /// </summary>
        private void dataTreeListView_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                ObjectListView thisListView = sender as ObjectListView;

                // The tree is single-select, so SelectedObject is the activated row, or null if
                // nothing is selected.
                ArbolAnexoDto linea = (ArbolAnexoDto)thisListView.SelectedObject;

                // Returns before the data sources are cleared, so the current section report stays
                // as it is.
                if (linea == null) return;
                rvSeccion.LocalReport.DataSources.Clear();

                //-----------------------------------------
                // Agregamos el data source que le corresponde
                // al report al cual se accede. Los dataset
                // estan declarados en cada report respectivo
                // para saber que source corresponde y cuales
                // datos traer poner en el .Value su valor en
                // el parameter
                // ----------------------------------------

                ReportDataSource ds = new ReportDataSource("dsAnexoRegEmp", GlbListaRegEmp);

                // TipoVista 1 to 7 each choose a section layout: the base file for "14 A", "14 G"
                // and "14 D3", or the _ColumnaExtra variant for other regimes. Case 4 instead has
                // three outcomes: SAC14D3 for "14 D3", SAC for "14 A" and "14 G", and
                // SAC_ColumnaExtra for the rest.
                switch (linea.TipoVista)
                {
                    case 1:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_RAI.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_RAI_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);

                        break;
                    case 2:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_DDAN.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_DDAN_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);

                        break;
                    case 3:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_REX.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_REX_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);

                        break;
                    case 4:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 D3"))
                        {
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_SAC14D3.rdlc";
                        }
                        else
                        {
                            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
                                rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_SAC.rdlc";
                            else
                                rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_SAC_ColumnaExtra.rdlc";
                        }

                        rvSeccion.LocalReport.DataSources.Add(ds);
                        break;
                    case 5:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_STUT.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_STUT_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);
                        break;
                    case 6:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_EXART21.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_EXART21_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);
                        break;
                    case 7:
                        if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_NOIMP.rdlc";
                        else
                            rvSeccion.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_NOIMP_ColumnaExtra.rdlc";

                        rvSeccion.LocalReport.DataSources.Add(ds);
                        break;
                    default:
                        // Any other TipoVista empties the viewer and its report path and leaves
                        // before the parameters are set. The data sources were already cleared
                        // above.
                        rvSeccion.Clear();
                        rvSeccion.LocalReport.ReportEmbeddedResource = string.Empty;
                        rvSeccion.LocalReport.Refresh();
                        rvSeccion.RefreshReport();
                        return;
                }

                // Creamos un array con los valores a enviar.
                ReportParameter[] parametros =
                {
                    new ReportParameter("Tipo_Regimen", VarGlobal.TipoRegimenContribuyente)
                };

                // Refresh, then SetParameters, then RefreshReport is the same order used for the
                // full report. Tipo_Regimen is the only parameter the section layouts get here.
                ds.Value = GlbListaRegEmp;
                rvSeccion.LocalReport.Refresh();
                rvSeccion.LocalReport.SetParameters(parametros);
                rvSeccion.RefreshReport();
            }
            catch (SelnoRixException) { throw; }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", GlobalResources.ResourceSelnoRix.ErrorGenerico);
            }
        }

        public void CargarGrillaCompleta()
        {
            //-----------------------------------------------------
            // Cargamos el informe completo del anexo
            //-----------------------------------------------------
            GlbListaRegEmp = AnexoBll.ObtenerAnexo2B(VarGlobal.TipoRegimenContribuyente);
            
            // Clearing first leaves a single source named "dsAnexoRegEmp" in the full report. This
            // name has to match the dataset declared in the report layout.
            rvComplete.LocalReport.DataSources.Clear();

            ReportDataSource ds = new ReportDataSource("dsAnexoRegEmp", GlbListaRegEmp);

            rvComplete.LocalReport.DataSources.Add(ds);

            ds.Value = GlbListaRegEmp;

            // Creamos un array con los valores a enviar.
            ReportParameter[] parametros =
            {
                new ReportParameter("Nom_Contrib", Program.Contribuyente.NombreCorto),
                new ReportParameter("Rut_Contrib", Program.Contribuyente.RutFormat),
                new ReportParameter("Tipo_Regimen", VarGlobal.TipoRegimenContribuyente)
            };

            // The full report also gets the taxpayer's short name and formatted RUT, besides the
            // regime.
            rvComplete.LocalReport.Refresh();
            rvComplete.LocalReport.SetParameters(parametros);
            rvComplete.RefreshReport();
        }

        /// <summary>
        /// Chooses the official layout by regime in the same way as the section report, binds
        /// GlbListaRegEmp and adds the names and RUTs of the legal representative and the
        /// accountant. It then renders the report and marks it for printing.
        /// </summary>
        private void btnRepOfi_Click(object sender, EventArgs e)
        {
            rvOficial.LocalReport.DataSources.Clear();

            ReportDataSource ds = new ReportDataSource("dsAnexoRegEmp", GlbListaRegEmp);


            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G", "14 D3"))
                rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_OF.rdlc";
            else
                rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales.Anexo2B_OF_ColumnaExtra.rdlc";

            rvOficial.LocalReport.DataSources.Add(ds);

            ds.Value = GlbListaRegEmp;

            // Obtenemos la informacion del representante y del contador del contribuyente
            var replegal = MaContribuyenteBll.ObtenerRepresentanteLegal(Program.Contribuyente.Id);
            // Both lookups use the current taxpayer's Id, and their fields go straight into the
            // report parameters.
            var contador = MaContribuyenteBll.ObtenerContador(Program.Contribuyente.Id);

            // Creamos un array con los valores a enviar.
            ReportParameter[] parametros =
            {
                new ReportParameter("Nom_RepLegal", replegal.NombreCompLegal),
                new ReportParameter("Rut_RepLegal", replegal.RutLegal),
                new ReportParameter("Nom_Contador", contador.NombreCompContador),
                new ReportParameter("Rut_Contador", contador.RutContador),
                new ReportParameter("Tipo_Regimen", VarGlobal.TipoRegimenContribuyente)
            };

            rvOficial.LocalReport.Refresh();
            rvOficial.LocalReport.SetParameters(parametros);
            rvOficial.RefreshReport();

            // The flag is set after RefreshReport is called, and rvOficial_RenderingComplete
            // checks it when the render finishes.
            _print = true;
            
        }

        /// <summary>
        /// True only between an official-report click and the next completed render of rvOficial.
        /// </summary>
        private bool _print = false;
        private void rvOficial_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Renders that were not started by the button, such as the one in FrmAnexo2B_Load,
            // skip printing.
            if (!_print) return;
            try
            {
                rvOficial.PrintDialog();
            }
            finally
            {
                // The flag is reset even if PrintDialog throws, so one click opens the print
                // dialog at most once.
                _print = false;
            }
        }

        /// <summary>
        /// Each F22 box button opens its own form as a modal dialog, blocking this form until that
        /// dialog is closed. The buttons are visible only for the regimes chosen in
        /// FrmAnexo2B_Load.
        /// </summary>
        private void button_15F22_Click(object sender, EventArgs e)
        {
            FrmAnexo2B_Recuadro15 FormAnexo2B_Recuadro15 = new FrmAnexo2B_Recuadro15();

            FormAnexo2B_Recuadro15.ShowDialog();
        }

        private void button_16F22_Click(object sender, EventArgs e)
        {
            FrmAnexo2B_Recuadro16 FormAnexo2B_Recuadro16 = new FrmAnexo2B_Recuadro16();

            FormAnexo2B_Recuadro16.ShowDialog();
        }

        private void button_20F22_Click(object sender, EventArgs e)
        {
            FrmAnexo2B_Recuadro20 FormAnexo2B_Recuadro20 = new FrmAnexo2B_Recuadro20();

            FormAnexo2B_Recuadro20.ShowDialog();
        }

        private void button_21F22_Click(object sender, EventArgs e)
        {
            FrmAnexo2B_Recuadro21 FormAnexo2B_Recuadro21 = new FrmAnexo2B_Recuadro21();

            FormAnexo2B_Recuadro21.ShowDialog();
        }

        #endregion

        #region 6) Rutinas de Usuario

        /// <summary>
        /// Bloquea Columnas o Propiedades existentes en el ArbolAnexoDto.
        /// </summary>
        private void ReqBloquearNodos()
        {
            // si alguna vez se requiere bloquear por comentario funcional.
            MessageBox.Show(this, "En Construcción", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region 7) Otros Eventos
        private void dataTreeListView_Leave(object sender, EventArgs e)
        {
            // Clears the selection when focus leaves the tree, so selecting a line again later
            // triggers a fresh section load.
            ListView.SelectedIndex = -1;
        }

        private void FrmAnexo2B_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the menu form's reference to this closed instance.
            Program.FormMenu.FormAnexo2B = null;
        }
        #endregion
    }
}
