/*
 * Derives a final taxable amount from asset values and a loss. A second type holds per-person
 * detail rows with a share and an amount.
 */
using System;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TermGiro14D8Dto
    {
        public bool RealizaTerGiro { get; set; }
        public long ActivoRealizable { get; set; }
        public long ActivoInmovilizado { get; set; }
        public long OtrosActivos { get; set; }
        public long PerdidadelAno { get; set; }

        public long RentaafectaImpFinal
        {
            get
            {
                var result = ActivoRealizable + ActivoInmovilizado + OtrosActivos - PerdidadelAno;
                // For example, assets of 500, 300 and 200 with a loss of 1200 give -200, which
                // this floor turns into 0.
                return Math.Max(0, result);
            }
        }

    }


    /// <summary>
    /// Por is a decimal, so shares can be fractional. Renta is a whole-number amount.
    /// </summary>
    public class TermGiro14D8Dtodetalle
    {
        public string Nombre { get; set; }
        public string Rut { get; set; }
        public string Tipo { get; set; }
        public decimal Por { get; set; }
        public long Renta { get; set; }

    }
   
}
