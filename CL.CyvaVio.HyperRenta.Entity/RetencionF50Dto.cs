/*
 * Holds one row about a person: its date, month label and ordering keys, a table cell given by row
 * and column ids and labels, and many optional amounts. The display form of the identifier is
 * computed from Rut and DvRut. The amounts are nullable, so null marks a value that was not
 * filled.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class RetencionF50Dto
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public string Mes { get; set; }
        public int OrdenMes { get; set; }
        public int Orden { get; set; }
        public int IdPersona { get; set; }
        public int Rut { get; set; }
        public string DvRut { get; set; }
        /// <summary>
        /// Formats the number with group separators from the current culture and appends the check
        /// digit. For example, Rut 12345678 with DvRut "9" gives "12,345,678-9" under en-US and
        /// "12.345.678-9" under a culture that groups with dots. A null DvRut is joined as an empty
        /// string, giving "12,345,678-".
        /// </summary>
        public string RutFormat
        {
            get
            {
                return this.Rut.ToString("N0") + "-" + this.DvRut;
            }
        }
        public string Nombre { get; set; }

        public string ResidenteCDTI { get; set; }
        public string GlsTipoTabla { get; set; }

        public int DtrConcepto { get; set; }
        public int Apertura { get; set; }

        public int IdFila { get; set; }

        public string GlosaFila { get; set; }

        public int IdColumna { get; set; }
        public string GlosaColumna { get; set; }

        /// <summary>
        /// Valor is a plain int that defaults to 0, unlike the nullable amount columns that follow.
        /// </summary>
        public int Valor { get; set; }

        //columnas
        public long? ColConCredito01 { get; set; }
        public long? ColConCredito31 { get; set; }
        public long? ColCreditoIDPC { get; set; }
        public long? ColSinDerechoCredito { get; set; }
        public long? ColRentaExente { get; set;}
        public long? ColINR { get; set; }
        public long? ColOtrasRentas { get; set; }
        public long? ColRentasRap { get; set; }
        public long? ColRentasIsFUt { get; set; }

        public long? ColCredito01NoRestSinDev { get; set; }
        public long? ColCredito01NoRestConDev { get; set; }
        public long? ColCredito01RestSinDev { get; set; }
        public long? ColCredito01ResrConDev { get; set; }
        public long? ColCreditoTotalDisp01 { get; set; }

        public long? ColCredito01SinDev { get; set; }
        public long? ColCredito01ConDev { get; set; }

        public long? ColCredito31ConDev { get; set; }
        public long? ColCredito31SinDev { get; set; }
        public long? ColCreditoTotalDisp31 { get; set; }

        public long? ColCreditoArt21 { get; set; }

        /// <summary>
        /// These calculated fields are nullable longs, so summing them with + gives null if any
        /// term is null. Readers that want zero for a missing value must call GetValueOrDefault().
        /// </summary>
        public long? BaseImponibleIA { get; set; }
        public long? TasaRetencion { get; set; }
        public long? CreditoIDPCoIPE { get; set; }
        public long? DebitoFiscal { get; set; }
        public long? RetencionIAPagarHrRab { get; set; }
        public long? RetencionIAPagarUsuario { get; set; }
        public long? RetencionIAPagarTotal { get; set; }

        /// <summary>
        /// FactorIpc is a non-nullable decimal that defaults to 0. A product taken with an unset
        /// factor therefore comes out as 0 rather than null.
        /// </summary>
        public decimal FactorIpc { get; set; }
        public long? RetIARecal { get; set; }
        public long? RetIAActenF50 { get; set; }
        public long? DifIAenF22porIDPC { get; set; }
        public long? ColMontototal { get; set; }
        public long? ColCredito01NoRestSinDev2020 { get; set; }
        public long? ColCredito01NoRestConDev2020 { get; set; }
        public long? ColDiferenciaFavorIA { get; set; }
    }


}
