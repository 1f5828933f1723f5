/*
 * Builds the absorption detail view from the rows returned by AutomatizacionBll.ObtenerPpua and
 * from the loss the caller puts in MontoPerdidaTributaria before the form loads. On load the grid
 * is cleared, then ShowArbol computes the summary totals, links the flat rows into a tree for the
 * DataTreeListView, and stores two report lists (InfPpua, InfPpuaEncabezado). The VER INFORME
 * button passes those lists to the print form, so they stay null until ShowArbol has finished
 * without an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Win.Extension.ObjectListView;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.UControls;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    public partial class FrmPPUADetalle : FormBase
    {
        public FrmPPUADetalle()
        {
            InitializeComponent();
            // The designer never assigns listView, so this assignment is what lets ListView,
            // LimpiarFormulario and ShowArbol reach the grid; it must run before any of them.
            this.ListView = this.dataTreeListView;
            ListView.ChangeHotItemStyle(HighlightStyle.Hot);          
        }

        public ObjectListView ListView
        {
            get { return listView; }
            protected set { listView = value; }
        }

        private void FrmPPUADetalle_Load(object sender, EventArgs e)
        {
            // Clearing first means a failure in ShowArbol leaves an empty grid rather than stale
            // rows; exceptions from ShowArbol propagate out of this handler.
            LimpiarFormulario();
            ShowArbol();
        }

        /// <summary>
        /// Links nodes by Id and Parent: a node whose Parent matches another node's Id is appended
        /// to that node's Children, and any other node becomes a root, in input order. ToDictionary
        /// throws on duplicate Ids.
        /// </summary>
        private static List<NodePpua> BuildTree(List<NodePpua> nodes)
        {
            Dictionary<int, NodePpua> dictionary = nodes.ToDictionary(node => node.Id);
            List<NodePpua> source = new List<NodePpua>();
            NodePpua nodePpua;
            foreach (NodePpua node2 in nodes)
            {
                if (dictionary.TryGetValue(node2.Parent, out nodePpua))
                {
                    nodePpua.Children.Add(node2);
                }
                else
                {
                    source.Add(node2);
                }
            }
            List<NodePpua> list = source;
            return list;
        }

        /// <summary>
        /// Cargar el arbol del Detalle
        /// </summary>
        public void ShowArbol()
        {
            try
            {
                //Listas PPUA               
                var listPpua = new List<NodePpua>();                
                //Pintar
                this.dataTreeListView.OwnerDraw = true;
                dataTreeListView.RootKeyValue = UInt32.MinValue;

                var datos = AutomatizacionBll.ObtenerPpua();

                decimal montoPorcentaje = 0;
                long? saldoGeneralAux = null;
                long montoPorcentajeAbsorbido = 0;
                long ppuaTotalSinDev = 0;
                long ppuaTotalConDev = 0;

                // Only a negative value counts as a loss: a positive value is forced to 0, and
                // e.g. -1,000,000 becomes 1,000,000 after Abs. The property keeps this normalized
                // value.
                if (MontoPerdidaTributaria>0)
                    this.MontoPerdidaTributaria = 0;

                MontoPerdidaTributaria = Math.Abs(MontoPerdidaTributaria);

                long montoPercepciones = 0;
                if (datos.Any())
                {
                    montoPercepciones = datos.Sum(p=>p.MontoPercibidoTotal) ?? 0;

                    // Rows described exactly as "Crédito IPE" are subtracted back out, so they
                    // take no part in the percepciones total.
                    long costoAnterior = datos.Where(p => p.Descripcion == "Crédito IPE").Sum(p=>p.MontoPercibidoTotal) ?? 0;

                    montoPercepciones = montoPercepciones - costoAnterior;

                    // Absorption is 70% of the smaller of loss and percepciones, rounded to a
                    // whole number: loss 1,000,000 and percepciones 600,000 give 600,000 x 0.7 =
                    // 420,000.
                    montoPorcentajeAbsorbido = Convert.ToInt64(Math.Round(Math.Min(Math.Abs(MontoPerdidaTributaria), montoPercepciones) * 0.7));
                     
                    long montoPercepcionesFiltro = datos.Sum(p => p.MontoPercibidoTotal ?? 0);
                    montoPercepcionesFiltro = montoPercepcionesFiltro - costoAnterior;
                   

                    // A loss at least as large as the percepciones caps the percentage at 100;
                    // otherwise loss 300,000 over percepciones 600,000 gives 50.
                    if (MontoPerdidaTributaria >= Convert.ToDecimal(montoPercepcionesFiltro))
                        montoPorcentaje = 100;
                    else if (montoPercepcionesFiltro != 0)
                        montoPorcentaje = 100 * Convert.ToDecimal(this.MontoPerdidaTributaria)/ Convert.ToDecimal(montoPercepcionesFiltro);

                    ppuaTotalSinDev = datos.Sum(p => p.MontoPpuaSinDev)??0;
                    ppuaTotalConDev = datos.Sum(p => p.MontoPpuaConDev)??0;

                    // With loss 1,000,000 and absorption 420,000 the remaining balance is 580,000;
                    // when nothing remains the value stays null, shown as "-" and written as 0 in
                    // the report header.
                    if (MontoPerdidaTributaria > montoPorcentajeAbsorbido)
                    {
                        saldoGeneralAux = MontoPerdidaTributaria - montoPorcentajeAbsorbido;
                    }
                }

               

                // With no rows this stays 0, so the "b) Percepciones" cell shows 0.
                MontoPerdidaTributariaPorcentual = montoPercepciones;

                txtPerdidaTotal.Text = MontoPerdidaTributaria.ToString("N0");
                txtPerdidaPorcentual.Text = MontoPerdidaTributariaPorcentual.ToString("N0");

                txtTotalAbsorcion.Text = montoPorcentajeAbsorbido.ToString("N0");
                txtTotalSaldo.Text = "-";
                if (saldoGeneralAux.HasValue)
                    txtTotalSaldo.Text = saldoGeneralAux.Value.ToString("N0");

                txtTotalSinDev.Text = ppuaTotalSinDev.ToString("N0");
                txtTotalConDev.Text = ppuaTotalConDev.ToString("N0");

                listPpua = BuildTree(datos);

                // Depths must be set before the report list below, which indents descriptions by
                // NivelAux.
                foreach (var item in listPpua)
                {
                    NivelArbol(0, item);
                }

                // These getters let the tree view expand nodes and read their children from the
                // Children lists BuildTree filled.
                dataTreeListView.CanExpandGetter = (x => (x as NodePpua).Children.Count > 0);
                dataTreeListView.ChildrenGetter = delegate(object x) { return (x as NodePpua).Children; };
                dataTreeListView.Roots = listPpua;
                listView.Refresh();
                dataTreeListView.Refresh();

                var listaResultaldoGlobal = new List<NodePpua>();
                // The report list is flat, ordered by Nivel, then Parent, then Orden, with depth
                // shown only by the indentation prefix.
                var emp = datos.OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();
                foreach (NodePpua item in emp)
                {
                    // The indentation and zero defaults are written to the result of Clone, not to
                    // the items themselves.
                    var rli = (NodePpua)item.Clone();
                    rli.Descripcion = NivelSpaceArbol(item.NivelAux) + rli.Descripcion;
                    rli.MontoPercibidoTotal = rli.MontoPercibidoTotal ?? 0;
                    rli.MontoPercibidoPorcentual = rli.MontoPercibidoPorcentual ?? 0;
                    rli.PorcentajeAbsorbido = rli.PorcentajeAbsorbido ?? 0;
                    rli.Saldo = rli.Saldo ?? 0;
                    rli.MontoPpuaSinDev = rli.MontoPpuaSinDev ?? 0;
                    rli.MontoPpuaConDev = rli.MontoPpuaConDev ?? 0;

                    listaResultaldoGlobal.Add(rli);                  
                }

                InfPpua = listaResultaldoGlobal;

                // A single header row carrying the same totals shown in the summary panel.
                InfPpuaEncabezado = new List<NodePpuaEncabezado>()
                {
                    new NodePpuaEncabezado()
                    {                       
                        MontoPercibidoTotal = MontoPerdidaTributaria,
                        MontoPercibidoPorcentual = MontoPerdidaTributariaPorcentual,
                        MontoAbsorbido = montoPorcentajeAbsorbido,
                        PorcentajeAbsorbido = montoPorcentaje,
                        Saldo =  saldoGeneralAux.GetValueOrDefault(),
                        MontoPpuaSinDev = ppuaTotalSinDev,
                        MontoPpuaConDev = ppuaTotalConDev
                    }
                };
            }
            catch (SelnoRixException)
            {
                // Exceptions already of this type pass through unchanged; any other is handled
                // under the "WIN" policy and then wrapped with the generic error message.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN",
                                     ResourceSelnoRix.ErrorGenerico);
            }
        }

        public List<NodePpuaEncabezado> InfPpuaEncabezado { get; set; }

        public List<NodePpua> InfPpua { get; set; }

        private void LimpiarFormulario()
        {
            this.dataTreeListView.Roots = new List<NodePpua>();
            this.listView.Refresh();
            this.dataTreeListView.Refresh();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnVerInforme_Click(object sender, EventArgs e)
        {
            // Opens the print form modally with the lists stored by the last ShowArbol run.
            var frmInformeCalculoRLI = new FrmImpresionGenerica()
            {
                TipoImpresion = CL.CyvaVio.HyperRenta.Util.DrareNor.Constantes.TipoImpresion.NotaCreditoTributario,
                InfPpuaEncabezado = InfPpuaEncabezado,
                InfPpua = InfPpua
            };

            frmInformeCalculoRLI.ShowDialog();
        }

        /// <summary>
        /// Seven spaces per level, so level 2 yields fourteen leading spaces.
        /// </summary>
        private string NivelSpaceArbol(int nivel)
        {
            string texto = "";
            for (int i = 0; i < nivel; i++)
            {
                texto = texto + "       ";
            }
            return texto;
        }

        /// <summary>
        /// Each node gets the depth it is called with and its children get one more, so roots
        /// called with 0 give their children 1 and grandchildren 2.
        /// </summary>
        private void NivelArbol(int nivelAux, NodePpua node)
        {
            node.NivelAux = nivelAux;
            if (node.Children.Count > 0)
                nivelAux++;

            for (int i = 0; i < node.Children.Count; i++)
            {
                NivelArbol(nivelAux, node.Children[i]);
            }
        }

        /// <summary>
        /// Set by the caller before the form loads; ShowArbol replaces it with its non-negative
        /// loss value.
        /// </summary>
        public long MontoPerdidaTributaria { get; set; }

        public long MontoPerdidaTributariaPorcentual { get; set; }
    }
}
