/*
 * Holds one set of amounts per code as non-nullable longs that start at 0, split by a blank line
 * into two runs. The class stores values only. Any relation between codes, such as one being the
 * sum of others, is not enforced here and holds only if the caller keeps it.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro8Dto
    {
        /// <summary>
        /// Codes in this first run are not in numeric order, and the class does not depend on the
        /// order. Because long cannot be null, a code that was never filled and one filled with
        /// zero read the same.
        /// </summary>
        public long Cod994 { get; set; } = 0;
        public long Cod986 { get; set; } = 0;
        public long Cod987 { get; set; } = 0;
        public long Cod988 { get; set; } = 0;
        public long Cod792 { get; set; } = 0;
        public long Cod989 { get; set; } = 0;
        public long Cod772 { get; set; } = 0;
        public long Cod873 { get; set; } = 0;
        public long Cod1120 { get; set; } = 0;
        public long Cod1122 { get; set; } = 0;
        public long Cod1258 { get; set; } = 0;
        public long Cod1775 { get; set; } = 0;
        public long Cod876 { get; set; } = 0;
        public long Cod990 { get; set; } = 0;
        public long Cod991 { get; set; } = 0;
        public long Cod1001 { get; set; } = 0;
        public long Cod794 { get; set; } = 0;
        public long Cod993 { get; set; } = 0;
        public long Cod811 { get; set; } = 0;
        public long Cod1002 { get; set; } = 0;
        public long Cod1121 { get; set; } = 0;
        public long Cod1124 { get; set; } = 0;
        public long Cod1259 { get; set; } = 0;
        public long Cod815 { get; set; } = 0;
        public long Cod741 { get; set; } = 0;
        public long Cod828 { get; set; } = 0;
        public long Cod830 { get; set; } = 0;
        public long Cod999 { get; set; } = 0;
        public long Cod998 { get; set; } = 0;
        public long Cod898 { get; set; } = 0;

        /// <summary>
        /// The second run follows the same rules as the first: non-nullable and starting at 0.
        /// Moving a property between runs changes nothing at run time.
        /// </summary>
        public long Cod373 { get; set; } = 0;
        public long Cod382 { get; set; } = 0;
        public long Cod761 { get; set; } = 0;
        public long Cod773 { get; set; } = 0;
        public long Cod365 { get; set; } = 0;
        public long Cod366 { get; set; } = 0;
        public long Cod392 { get; set; } = 0;
        public long Cod1153 { get; set; } = 0;
        public long Cod984 { get; set; } = 0;
        public long Cod839 { get; set; } = 0;
        public long Cod384 { get; set; } = 0;
        public long Cod390 { get; set; } = 0;
        public long Cod742 { get; set; } = 0;
        public long Cod841 { get; set; } = 0;
        public long Cod855 { get; set; } = 0;
        public long Cod829 { get; set; } = 0;
        public long Cod953 { get; set; } = 0;
    }
}
