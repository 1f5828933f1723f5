/*
 * Structure node with public fields set once by the constructor; ToNode builds a new WinForms
 * TreeNode on each call, with Tag holding Est_Id and Text holding Est_Descripcion, and does not
 * use Est_Parent, so any nesting happens outside.
 */
using System.Windows.Forms;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ConfigRliDto
    {
        public int Est_Id;
        public int Est_Parent;
        public string Est_Descripcion;
        public ConfigRliDto(int id, int par, string desc)
        {
            this.Est_Id = id;
            this.Est_Parent = par;
            this.Est_Descripcion = desc;
        }

        public TreeNode ToNode()
        {
            var node = new TreeNode
            {
                Tag = this.Est_Id,
                Text = this.Est_Descripcion
            };

            return node;
        }
    }
}
