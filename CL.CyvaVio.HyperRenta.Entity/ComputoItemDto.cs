/*
 * Links a computation item to a template item with a parameter order.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ComputoItemDto   
    {
        public int Id { get; set; } 
        public int IdItemPlantilla { get; set; } 
        public int OrdenParametro { get; set; }
    }
}
