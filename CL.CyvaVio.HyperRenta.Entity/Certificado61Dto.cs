/*
 * Certificate data in which dates and amounts are already strings, so they are formatted before
 * this object is filled and nothing here parses them or applies a culture; Cert_Ncertificado and
 * Cert_id are the only numeric members.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Certificado61Dto
    {
        public int Cert_Ncertificado { get; set; }
        public string Cert_Nombre { get; set; }
        public string Cert_Rut { get; set; }
        public string Cert_Direccion { get; set; }
        public string Cert_Ciudad { get; set; }
        public string Cert_FechaCert { get; set; }
        public string Cert_Giro { get; set; }
        public string Cert_NombreSocio { get; set; }
        public string Cert_RutSocio { get; set; }
        public string Cert_FechaEnajenacion { get; set; }
        public string Cert_SaldoRapReajustadoMonto { get; set; }
        public string Cert_RegistroRAPMonto { get; set; }
        public string DCert_FechaRetiros { get; set; }
        public string DCert_MontoReajustado { get; set; }
        public int Cert_id { get; set; }
    }
}
