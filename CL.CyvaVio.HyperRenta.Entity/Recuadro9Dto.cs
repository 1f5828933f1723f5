/*
 * Holds one set of amounts for the run of codes from 1160 to 1174 as non-nullable longs that start
 * at 0. The codes present run in numeric order.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro9Dto
    {
        public long COD1160 { get; set; } = 0;
        public long COD1161 { get; set; } = 0;
        public long COD1162 { get; set; } = 0;
        public long COD1163 { get; set; } = 0;
        public long COD1164 { get; set; } = 0;
        public long COD1166 { get; set; } = 0;
        public long COD1167 { get; set; } = 0;
        public long COD1168 { get; set; } = 0;
        public long COD1169 { get; set; } = 0;
        public long COD1170 { get; set; } = 0;
        public long COD1171 { get; set; } = 0;
        public long COD1172 { get; set; } = 0;
        public long COD1173 { get; set; } = 0;
        public long COD1174 { get; set; } = 0;
    }
}
