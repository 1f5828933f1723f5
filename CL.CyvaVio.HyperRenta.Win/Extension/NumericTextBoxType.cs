/*
 * Numbering starts at 1 and runs to TLong = 5, so the default value zero matches no member.
 */
namespace CL.CyvaVio.HyperRenta.Win.Extension
{
    public enum NumericTextBoxType
    {
        TDecimal = 1, TByte, TShort, TInt, TLong
    }
}
