using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Win.GeneradorFormulario
{
    /// <summary>
    /// Debug-mode code generator (Ayuda > DEBUG Gen. Frm.): writes the source of the template
    /// forms of FormAutogenerado from the templates (plantillas) and their items. The files go to
    /// the GenForm folder beside the executable, to be copied into the project by hand.
    /// </summary>
    public static class GenForm
    {
        private static string Carpeta
        {
            get
            {
                string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GenForm");
                Directory.CreateDirectory(carpeta);
                return carpeta;
            }
        }

        /// <summary>
        /// Only templates marked GenFrm get a form.
        /// </summary>
        private static List<PlantillaDto> PlantillasGenerables()
        {
            return GenFormBll.ObtenerPlantillaAll().Where(p => p.GenFrm).ToList();
        }

        /// <summary>
        /// Writes FrmTreeView.cs.txt: for each template, the line that creates its form when its
        /// node is chosen in the RLI tree.
        /// </summary>
        public static void GenCodigoFrmTreeView()
        {
            var codigo = new StringBuilder();
            foreach (PlantillaDto plantilla in PlantillasGenerables())
            {
                codigo.AppendLine(string.Format("case {0}: // {1}", plantilla.Id, plantilla.Descripcion));
                codigo.AppendLine(string.Format("    frm = new FormAutogenerado.{0}();", plantilla.NombreForm));
                codigo.AppendLine("    break;");
            }
            File.WriteAllText(Path.Combine(Carpeta, "FrmTreeView.cs.txt"), codigo.ToString());
        }

        /// <summary>
        /// Writes &lt;NombreForm&gt;.Designer.cs for each template: its grid with one column per
        /// visible item, in item order, named Column_&lt;IdItem&gt; as in the existing forms.
        /// </summary>
        public static void GenFormulario()
        {
            foreach (PlantillaDto plantilla in PlantillasGenerables())
            {
                List<ItemPlantillaDto> items = GenFormBll.ObtenerItemsPlantilla(plantilla.Id)
                    .Where(p => p.Visible).OrderBy(p => p.Orden).ToList();

                var codigo = new StringBuilder();
                codigo.AppendLine("namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado");
                codigo.AppendLine("{");
                codigo.AppendLine(string.Format("    // {0}", plantilla.Descripcion));
                codigo.AppendLine(string.Format("    partial class {0}", plantilla.NombreForm));
                codigo.AppendLine("    {");
                codigo.AppendLine("        private void InitializeGrilla()");
                codigo.AppendLine("        {");
                foreach (ItemPlantillaDto item in items)
                {
                    codigo.AppendLine(string.Format("            this.Column_{0} = new System.Windows.Forms.DataGridViewTextBoxColumn();", item.IdItem));
                    codigo.AppendLine(string.Format("            this.Column_{0}.HeaderText = \"{1}\";", item.IdItem, item.Nombre));
                    codigo.AppendLine(string.Format("            this.Column_{0}.Name = \"Column_{0}\";", item.IdItem));
                    codigo.AppendLine(string.Format("            this.dgGen.Columns.Add(this.Column_{0});", item.IdItem));
                }
                codigo.AppendLine("        }");
                foreach (ItemPlantillaDto item in items)
                    codigo.AppendLine(string.Format("        private System.Windows.Forms.DataGridViewTextBoxColumn Column_{0};", item.IdItem));
                codigo.AppendLine("    }");
                codigo.AppendLine("}");

                File.WriteAllText(Path.Combine(Carpeta, plantilla.NombreForm + ".Designer.cs"), codigo.ToString());
            }
        }
    }
}
