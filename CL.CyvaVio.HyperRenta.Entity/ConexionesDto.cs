/*
 * Holds one location string per database kind, DBF, the MDB variants and SDF; nothing here opens
 * or checks a connection.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ConexionesDto
    {
        public string BaseSaldoInicialDBF { get; set; }
        public string BaseDatosMdb { get; set; }
        public string BaseDatosMdbFutPar { get; set; }
        public string BaseDatosMdbSaldoInicial { get; set; }
        public string BaseDatosMdbSaldosIntermedios { get; set; }
        public string BaseDatosSdf { get; set; }
    }
}
