/*
 * Holds a nullable Decimal reinvestment total for one company, modality, concept, year and
 * taxpayer, keyed by a totals-detail id.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class FurRemanenteFurAnioAntDto
    {
        public int Rdt_IdDetalleTotales { get; set; }

        public string Emf_SRutEmpresaFuente { get; set; }

        public Int32? Mdi_Id { get; set; }

        public Int32? Cnr_Id { get; set; }

        public int? Com_IAnnioEjercicio { get; set; }

        public string Cld_SRutContribuyente { get; set; }

        public Decimal? TotReinversion { get; set; }
    }
}
