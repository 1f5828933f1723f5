/*
 * Holds one set of amounts per code as plain longs, which default to 0 when not assigned. The
 * first two codes are set apart by a blank line, and the class has no computed members.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RecuadroCPT2314D8Dto
    {
        public long COD1580 { get; set; }
        public long COD1582 { get; set; }

        public long COD1573 { get; set; }
        public long COD1574 { get; set; }
        public long COD1575 { get; set; }
        public long COD1712 { get; set; }
        public long COD1713 { get; set; }
        public long COD1714 { get; set; }
        public long COD1576 { get; set; }
        public long COD1715 { get; set; }
        public long COD1577 { get; set; }
        public long COD1716 { get; set; }
        public long COD1578 { get; set; }
        public long COD1579 { get; set; }
        public long COD1584 { get; set; }
        public long COD1585 { get; set; }
        public long COD1581 { get; set; }
        public long COD1583 { get; set; }
    }
}
