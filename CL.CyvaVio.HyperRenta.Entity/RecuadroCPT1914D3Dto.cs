/*
 * Holds one set of amounts per code as plain longs with no initialiser. Since long defaults to 0,
 * unassigned codes read as zero, just as in the sets that initialise them explicitly.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RecuadroCPT1914D3Dto
    {
        /// <summary>
        /// The blank line sets these first two codes apart from the rest. Their type and default
        /// are the same as the others.
        /// </summary>
        public long COD1445 { get; set; }
        public long COD1446 { get; set; }

        public long COD1374 { get; set; }
        public long COD1375 { get; set; }
        public long COD1376 { get; set; }
        public long COD1705 { get; set; }
        public long COD1706 { get; set; }
        public long COD1707 { get; set; }
        public long COD1377 { get; set; }
        public long COD1378 { get; set; }
        public long COD1726 { get; set; }
        public long COD1591 { get; set; }
        public long COD1479 { get; set; }
        public long COD1708 { get; set; }
        public long COD1709 { get; set; }
        public long COD1379 { get; set; }
        public long COD1710 { get; set; }
        public long COD1711 { get; set; }
        public long COD1380 { get; set; }
        public long COD1381 { get; set; }
        public long COD1545 { get; set; }

        public long COD1546 { get; set; }

    }
}
