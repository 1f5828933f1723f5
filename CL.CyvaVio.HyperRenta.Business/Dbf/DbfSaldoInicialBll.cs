/*
 * Returns the SaldoInicialDto list produced by SaldoInicialDbfDal.ObtenerBaseDbf unchanged,
 * replacing the empty list it first allocates.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.Dbf;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.Dbf
{
    public static class DbfSaldoInicialBll
    {
        public static List<SaldoInicialDto> ObtenerBaseDbf()
        {
            List<SaldoInicialDto> result = new List<SaldoInicialDto>();
            result = SaldoInicialDbfDal.ObtenerBaseDbf();
            return result;
        }
    }
}
