/*
 * Carries a person's identifiers, a concept code, a non-nullable Monto and two decimal
 * percentages. It also holds three nullable categories (SinCredito, Acum01ConDev,
 * ConCreditoIDPCVoluntario), each with Ddan and NoImp copies. RutFormat is the only computed
 * member.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo
{
    public class EjecucionBienesDto
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public int IdPersona { get; set; }
        public int IdSocAcc { get; set; }
        public int Rut { get; set; }
        /// <summary>
        /// PerId and IdPersona are two independent ints, and neither is set from the other here.
        /// </summary>
        public int PerId { get; set; }
        public string DvRut { get; set; }
        public string RutStrIngreso { get; set; }
        /// <summary>
        /// Formats the same way as CompRetDivAnexo1ADto.RutFormat: Rut with culture group
        /// separators and no decimals, then a hyphen, then DvRut.
        /// </summary>
        public string RutFormat
        {
            get
            {
                return Rut.ToString("N0") + "-" + DvRut;
            }
        }
        public string Nombre { get; set; }
        public int TipoConcepto { get; set; }
        public long Monto { get; set; }
        public decimal PorcTotalRetiros { get; set; }
        public decimal PorcTotalRetirosSocio { get; set; }
        public long? SinCredito { get; set; }
        public long? SinCreditoDdan { get; set; }
        public long? SinCreditoNoImp { get; set; }
        public long? Acum01ConDev { get; set; }
        public long? Acum01ConDevDdan { get; set; }
        public long? Acum01ConDevNoImp { get; set; }
        public long? ConCreditoIDPCVoluntario { get; set; }
        public long? ConCreditoIDPCVoluntarioDdan { get; set; }
        public long? ConCreditoIDPCVoluntarioNoImp { get; set; }
    }
}
