/*
 * Builds a tree of contributor-structure accounts and refreshes the draft report of the generic
 * print form. ObtenerNodosRli loads the flat EstructuraDto rows for the current regime's structure
 * type, wraps each one in a NodeRli, links them into child lists with OrdenarArbol and sets depths
 * with NivelArbol. It then gives the roots to an expanded DataTreeListView stored in ListView and
 * returns that list's filtered objects. btnRefresh_Click rebinds ImpRliDet to rvBorrador and
 * passes the NoExpandir parameter for print types A and C.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Repository;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Extension;
using Microsoft.Reporting.WinForms;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones
{
    public partial class FrmImpresionGenerica : FormBase
    {
        public BrightIdeasSoftware.ObjectListView ListView
        {
            get
            {
                return listView;
            }
            protected set
            {
                listView = value;
            }
        }

        /// <summary>
        /// One account row of the structure; Parent holds the Id of its parent node, and Children
        /// must be a non-null list because the tree helpers and Monto read it directly.
        /// </summary>
        private class NodeRli
        {
            private long? _valor;

            public int Id { get; set; }
            public int Orden { get; set; }
            public int? IdPlantilla { get; set; }
            public int IdEstContrib { get; set; }
            public int? IdEstContribMirror { get; set; }
            public bool SignoPositivo { get; set; }
            public bool Imputable { get; set; }
            public int Parent { get; set; }
            public string Name { get; set; }
            public int Nivel { get; set; }
            public int NivelProfundidad { get; set; }

            public long? Monto
            {
                get
                {
                    // If any child has an amount, the node shows the sum of its children's amounts
                    // and ignores its own, and children without a value are skipped; for example,
                    // children with 100 and -30 give 70. Otherwise a node that is imputable and
                    // not SignoPositivo shows its own value negated, so a stored 50 is read as -50
                    // and null stays null. The sign is applied on each read, while the setter
                    // stores the raw value.
                    return Children.Count(p => p.Monto.HasValue) == 0
                        ? (SignoPositivo || !Imputable || _valor == null) ? _valor : _valor * -1
                        : Children.Where(p => p.Monto.HasValue).Sum(p => p.Monto);
                }
                set { _valor = value; }
            }

            public List<NodeRli> Children { get; set; }
        }

        /// <summary>
        /// Links each node to its parent's Children in input order. A node whose Parent matches no
        /// Id becomes a root. ToDictionary throws if two nodes share an Id. Because the existing
        /// Children lists are appended to, each fresh node list should be linked only once.
        /// </summary>
        private static List<NodeRli> OrdenarArbol(List<NodeRli> nodes)
        {
            var mapping = nodes.ToDictionary(node => node.Id);
            var roots = new List<NodeRli>();

            foreach (var node in nodes)
            {
                NodeRli parent;
                if (mapping.TryGetValue(node.Parent, out parent))
                    parent.Children.Add(node);
                else
                    roots.Add(node);
            }
            return roots;
        }

        /// <summary>
        /// Gives each node its depth: root 0, its children 1, grandchildren 2. The increment only
        /// matters when there are children to visit.
        /// </summary>
        private static void NivelArbol(int nivel, NodeRli node)
        {
            node.NivelProfundidad = nivel;
            if (node.Children.Count > 0) nivel++;

            for (var x = 0; x < node.Children.Count; x++)
            {
                NivelArbol(nivel, node.Children[x]);
            }
        }

        /// <summary>
        /// Método que obtiene la lista de cuentas en forma de árbol
        /// </summary>
        private IEnumerable<object> ObtenerNodosRli()
        {
            var lista = new List<EstructuraDto>();
            var listaNodes = new List<NodeRli>();
            lista = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(
                VarGlobal.TipoRegimenContribuyente));

            foreach (EstructuraDto estructura in lista)
            {
                var arbol = new NodeRli
                {
                    Id = estructura.Id,
                    Orden = estructura.Orden,
                    Parent = estructura.Parent ?? 0,
                    IdPlantilla = estructura.IdPlantilla,
                    IdEstContrib = estructura.IdEstructuraContrib,
                    SignoPositivo = estructura.SignoPositivo,
                    Imputable = estructura.Imputable,
                    Nivel = estructura.Nivel,
                    Name =  estructura.Descripcion,
                    Monto = estructura.MontoTotalAcum,
                    IdEstContribMirror = estructura.IdEstructuraContribMirror,
                    Children = new List<NodeRli>()
                };
                listaNodes.Add(arbol);
            }

            var rootNodes = new List<NodeRli>();
            rootNodes = OrdenarArbol(listaNodes);
            // Only the first root's subtree gets depths; any other roots keep the default of 0.
            if (rootNodes.Any()) NivelArbol(0, rootNodes[0]);

            var treeListView = new DataTreeListView
            {
                UseCellFormatEvents = true,
                OwnerDraw = true,
                RootKeyValue = 0u,
                CanExpandGetter = x => (x as NodeRli).Children.Count > 0,
                ChildrenGetter = x => ((NodeRli)x).Children,
                Roots = rootNodes
            };

            // The tree is fully expanded before its objects are read back from the list.
            treeListView.ExpandAll();
            treeListView.Refresh();
            ListView = treeListView;
            listView.Refresh();
            // The field behind ListView is read, which now holds the tree that was just assigned.
            var objects = listView.FilteredObjects as IEnumerable<object>;
            return objects.ToList();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            var reportParameters = new List<ReportParameter>();

            // Other print types add no parameters and keep the current data source, but the report
            // is still refreshed.
            if (TipoImpresion == Constantes.TipoImpresion.A || TipoImpresion == Constantes.TipoImpresion.C)
            {
                // The parameter is the inverse of the checkbox: checked sends "false".
                if (chkExpandir.Checked)
                    reportParameters.Add(new ReportParameter("NoExpandir", "false"));
                else
                    reportParameters.Add(new ReportParameter("NoExpandir", "true"));
            
                // Clearing first keeps the report from holding two dsInforme sources after
                // repeated refreshes.
                rvBorrador.LocalReport.DataSources.Clear();
                var datasource = new ReportDataSource("dsInforme", ImpRliDet);
                rvBorrador.LocalReport.DataSources.Add(datasource);
                datasource.Value = ImpRliDet;
            }

            var parameters = new ReportParameter[reportParameters.Count()];
            parameters = reportParameters.ToArray();
            // The parameters are applied after the local refresh and before RefreshReport redraws
            // the viewer.
            rvBorrador.LocalReport.Refresh();
            rvBorrador.LocalReport.SetParameters(parameters);
            rvBorrador.RefreshReport();
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImpresionGenerica));
            this.DividendoAccionistaAnexoDtoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rvOficial = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnRepOfi = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.rvBorrador = new Microsoft.Reporting.WinForms.ReportViewer();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.chkExpandir = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DividendoAccionistaAnexoDtoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // DividendoAccionistaAnexoDtoBindingSource
            // 
            this.DividendoAccionistaAnexoDtoBindingSource.DataMember = "DividendoAccionistaAnexoDto";
            // 
            // rvOficial
            // 
            this.rvOficial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rvOficial.DocumentMapWidth = 50;
            reportDataSource1.Name = "dtsDividendoAccionista";
            reportDataSource1.Value = this.DividendoAccionistaAnexoDtoBindingSource;
            this.rvOficial.LocalReport.DataSources.Add(reportDataSource1);
            this.rvOficial.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Certificados.DividendoAccionista.rdlc" +
    "";
            this.rvOficial.Location = new System.Drawing.Point(10, 552);
            this.rvOficial.Name = "rvOficial";
            this.rvOficial.ServerReport.BearerToken = null;
            this.rvOficial.Size = new System.Drawing.Size(44, 19);
            this.rvOficial.TabIndex = 79;
            this.rvOficial.Visible = false;
            this.rvOficial.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.rvOficial_RenderingComplete);
            // 
            // btnRepOfi
            // 
            this.btnRepOfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepOfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRepOfi.Location = new System.Drawing.Point(880, 7);
            this.btnRepOfi.Name = "btnRepOfi";
            this.btnRepOfi.Size = new System.Drawing.Size(123, 23);
            this.btnRepOfi.TabIndex = 78;
            this.btnRepOfi.Text = "EMITIR OFICIAL";
            this.btnRepOfi.UseVisualStyleBackColor = true;
            this.btnRepOfi.Click += new System.EventHandler(this.btnRepOfi_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Location = new System.Drawing.Point(927, 552);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(75, 23);
            this.btnCerrar.TabIndex = 77;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // rvBorrador
            // 
            this.rvBorrador.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rvBorrador.LocalReport.ReportEmbeddedResource = "CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones.ImpCantTerGiroA.rdlc";
            this.rvBorrador.Location = new System.Drawing.Point(10, 36);
            this.rvBorrador.Name = "rvBorrador";
            this.rvBorrador.ServerReport.BearerToken = null;
            this.rvBorrador.ShowBackButton = false;
            this.rvBorrador.ShowFindControls = false;
            this.rvBorrador.ShowPageNavigationControls = false;
            this.rvBorrador.ShowRefreshButton = false;
            this.rvBorrador.ShowStopButton = false;
            this.rvBorrador.Size = new System.Drawing.Size(992, 510);
            this.rvBorrador.TabIndex = 76;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(12, 3);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(708, 29);
            this.lblTitulo.TabIndex = 75;
            this.lblTitulo.Text = "TITULO";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkExpandir
            // 
            this.chkExpandir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExpandir.AutoSize = true;
            this.chkExpandir.Location = new System.Drawing.Point(726, 11);
            this.chkExpandir.Name = "chkExpandir";
            this.chkExpandir.Size = new System.Drawing.Size(67, 17);
            this.chkExpandir.TabIndex = 81;
            this.chkExpandir.Text = "Expandir";
            this.chkExpandir.UseVisualStyleBackColor = true;
            this.chkExpandir.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(799, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 80;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FrmImpresionGenerica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 578);
            this.Controls.Add(this.chkExpandir);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.rvOficial);
            this.Controls.Add(this.btnRepOfi);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.rvBorrador);
            this.Controls.Add(this.lblTitulo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FrmImpresionGenerica";
            this.Tag = "HR - Régimen A y D";
            this.Text = "Impresión";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmImpresionGenerica_FormClosed);
            this.Load += new System.EventHandler(this.FrmImpresionGenerica_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DividendoAccionistaAnexoDtoBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
