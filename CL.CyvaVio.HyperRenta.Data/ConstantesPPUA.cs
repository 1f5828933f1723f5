namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Operation types of the balance groups that AnexoDal sends to the PPUA annexes; each
    /// constant's value is the operation number in its name.
    /// </summary>
    public static class ConstantesPPUA
    {
        public const int cTipoOperacion100 = 100;
        public const int cTipoOperacion102 = 102;
        public const int cTipoOperacion103 = 103;
        public const int cTipoOperacion104 = 104;
        public const int cTipoOperacion105 = 105;
        public const int cTipoOperacion106 = 106;
        public const int cTipoOperacion107 = 107;
        public const int cTipoOperacion108 = 108;
        public const int cTipoOperacion109 = 109;
        public const int cTipoOperacion110 = 110;
        public const int cTipoOperacion111 = 111;
        public const int cTipoOperacion200 = 200;
        public const int cTipoOperacion201 = 201;
        public const int cTipoOperacion600 = 600;
    }
}
