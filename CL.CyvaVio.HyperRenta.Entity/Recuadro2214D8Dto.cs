/*
 * Holds one set of optional amounts keyed by code. Unlike the sets that start at zero, these
 * properties have no initialiser, so an unassigned code reads as null. This lets a reader tell a
 * missing value apart from a real zero.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro2214D8Dto
    {
        /// <summary>
        /// A reader doing arithmetic must handle null, for example with GetValueOrDefault().
        /// Otherwise lifted operators turn the whole result null.
        /// </summary>
        public long? COD1600 { get; set; }

        public long? COD1601 { get; set; }

        public long? COD1602 { get; set; }

        public long? COD1603 { get; set; }

        public long? COD1604 { get; set; }

        public long? COD1605 { get; set; }

        public long? COD1606 { get; set; }

        public long? COD1607 { get; set; }

        public long? COD1608 { get; set; }

        public long? COD1609 { get; set; }

        public long? COD1610 { get; set; }

        public long? COD1611 { get; set; }

        public long? COD1612 { get; set; }

        public long? COD1613 { get; set; }

        public long? COD1614 { get; set; }

        public long? COD1615 { get; set; }

        public long? COD1616 { get; set; }

        public long? COD1617 { get; set; }

        public long? COD1618 { get; set; }

        public long? COD1620 { get; set; }

        public long? COD1621 { get; set; }

        public long? COD1622 { get; set; }

        public long? COD1623 { get; set; }

        public long? COD1624 { get; set; }

        public long? COD1625 { get; set; }

        public long? COD1626 { get; set; }

        public long? COD1627 { get; set; }

        public long? COD1628 { get; set; }

        public long? COD1629 { get; set; }

        public long? COD1630 { get; set; }

        /// <summary>
        /// These two codes lie outside the 1600 to 1630 run but share the same nullable handling.
        /// </summary>
        public long? COD1819 { get; set; }

        public long? COD1820 { get; set; }
    }
}
