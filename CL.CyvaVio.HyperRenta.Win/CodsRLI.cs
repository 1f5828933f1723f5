/*
 * Fixed set of codes numbered by position from zero, A6 = 0 through P4 = 69, across 70 members.
 */
namespace CL.CyvaVio.HyperRenta.Win
{
    public enum CodsRLI
    {
        A6,
        A7,

        B1,
        B2,
        B3,
        B4,
        B6,
        B7,
        B8,
        B9,

        C1,
        C2,

        D1,
        D2,
        D4,

        E1,

        G1,
        G2,
        G3,
        G4,
        G5,
        G6,

        H1,
        H2,
        H3,
        H5,
        H6,
        H7,
        H8,
        H9,
        H10,
        H11,
        H12,

        I1,
        I2,
        I3,
        I4,
        I5,
        I6,
        I7,
        I8,
        I9,
        I10,
        I11,
        I12,
        I13,
        I14,

        J1,

        K1,
        K2,
        K3,

        L1,
        M1,

        N1,
        N2,
        N3,
        N4,
        N5,
        N6,
        N7,
        N8,
        N9,
        N10,
        N11,
        N12,
        N13,

        /// <summary>
        /// Values follow position, not the digits in names: skipped names such as B5 or H4 take no
        /// slot, so P1 is 66, and inserting any member shifts every later value.
        /// </summary>
        P1,
        P2,
        P3,
        P4
    }
}
