/*
 * Holds a type string with optional decimals and maximum value; constructors that omit them leave
 * Decimales and MaxValue at zero.
 */
namespace CL.CyvaVio.HyperRenta.Win
{
    public class DgvTxtColTag
    {
        public string Tipo;
        public int Decimales;
        public int MaxValue;

        public DgvTxtColTag(string t) { Tipo = t; }
        public DgvTxtColTag(string t, int d) { Tipo = t; Decimales = d; }
        public DgvTxtColTag(string t, int d, int mv) { Tipo = t; Decimales = d; MaxValue = mv; }
    }
}
