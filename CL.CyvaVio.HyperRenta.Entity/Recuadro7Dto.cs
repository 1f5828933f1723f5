/*
 * Holds one set of amounts per code as non-nullable longs that start at 0. An unassigned code
 * therefore reads as zero, and the object has no computed members or checks.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro7Dto
    {
        public long Cod1008 { get; set; } = 0;
        public long Cod1011 { get; set; } = 0;
        public long Cod1358 { get; set; } = 0;
        public long Cod1184 { get; set; } = 0;
        public long Cod1365 { get; set; } = 0;
        public long Cod1185 { get; set; } = 0;
        public long Cod1096 { get; set; } = 0;
        public long Cod1009 { get; set; } = 0;
        public long Cod1012 { get; set; } = 0;
        public long Cod1359 { get; set; } = 0;
        public long Cod1362 { get; set; } = 0;
        public long Cod1366 { get; set; } = 0;
        public long Cod1369 { get; set; } = 0;
        public long Cod1097 { get; set; } = 0;
        public long Cod1010 { get; set; } = 0;
        public long Cod1013 { get; set; } = 0;
        public long Cod1360 { get; set; } = 0;
        public long Cod1363 { get; set; } = 0;
        public long Cod1367 { get; set; } = 0;
        public long Cod1370 { get; set; } = 0;
        public long Cod1106 { get; set; } = 0;

        /// <summary>
        /// The blank line sets these five codes apart from the others. They follow the same rules:
        /// a non-nullable long that starts at 0 and is never derived from the other properties.
        /// </summary>
        public long Cod1356 { get; set; } = 0;
        public long Cod1357 { get; set; } = 0;
        public long Cod1361 { get; set; } = 0;
        public long Cod1364 { get; set; } = 0;
        public long Cod1372 { get; set; } = 0;
    }
}
