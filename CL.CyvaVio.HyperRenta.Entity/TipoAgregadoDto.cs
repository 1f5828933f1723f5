/*
 * Item with a description and a parent item id, all strings, linking items into a hierarchy.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TipoAgregadoDto
    {
        public string TadIdItem { get; set; }
        public string TadDescripcion { get; set; }
        public string TadIdItemParent { get; set; }
    }
}
