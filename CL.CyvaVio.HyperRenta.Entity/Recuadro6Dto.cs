/*
 * Six nullable amounts that start at 0 rather than null, so a value is null only when a caller
 * sets it that way.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro6Dto
    {
        public long? Cod1192 { get; set; } = 0;
        public long? Cod1193 { get; set; } = 0;
        public long? Cod1691 { get; set; } = 0;
        public long? Cod1196 { get; set; } = 0;
        public long? Cod1197 { get; set; } = 0;
        public long? Cod1586 { get; set; } = 0;
    }
}
