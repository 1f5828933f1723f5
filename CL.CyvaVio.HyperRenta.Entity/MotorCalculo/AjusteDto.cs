/*
 * Holds a flat set of long adjustments, one per category. The breakdown matches the one
 * ComposicionRetDivDto carries as nullable values, with each name prefixed dif. The type has no
 * behaviour, since every member is an auto-property with a public getter and setter. Because the
 * properties are non-nullable long, a new instance starts with all of them at 0, and a category
 * that was never set reads the same as one set to zero.
 */
namespace CL.CyvaVio.HyperRenta.Entity.MotorCalculo{
    /// <summary>
    /// The unsuffixed categories come first, then the credit and Acum categories repeated under the
    /// suffixes Ddan, Rai, NoImp, RaiAnio and DdanAnio. One category can therefore appear six
    /// times, for example difSinCredito, difSinCreditoDdan, difSinCreditoRai, difSinCreditoNoImp,
    /// difSinCreditoRaiAnio and difSinCreditoDdanAnio.
    /// </summary>
    public class AjusteDto{
        /// <summary>
        /// difTotal is a stored value, not computed from the category properties, so it keeps
        /// whatever was last assigned even when the categories change.
        /// </summary>
        public long difTotal { get; set; }
        public long difConCredito01 { get; set; }
        public long difConCredito31 { get; set; }
        public long difConCreditoIDPCVoluntario { get; set; }
        public long difSinCredito { get; set; }
        /// <summary>
        /// difRentasExentas, difINR and the difRentas properties down to difRentasCapPopu exist
        /// only in unsuffixed form and have no Ddan, Rai, NoImp or Anio copies in this type.
        /// </summary>
        public long difRentasExentas { get; set; }
        public long difINR { get; set; }
        public long difOtrasRentas { get; set; }

        /// <summary>
        /// difRentasRAP and difRap further down are two independent properties, and writing one
        /// leaves the other unchanged.
        /// </summary>
        public long difRentasRAP { get; set; }

        public long difRentasIsFut { get; set; }

        public long difRentasExcesoDistrD { get; set; }
        public long difRentasG31121983 { get; set; }
        public long difRentasCapPopu { get; set; } 
        
        /// <summary>
        /// Each suffix group below repeats these six Acum01 and Acum31 names (SinDev, ConDev,
        /// CreditoIPE) with its suffix added.
        /// </summary>
        public long difAcum01SinDev { get; set; }
        public long difAcum01ConDev { get; set; }
        public long difAcum01CreditoIPE { get; set; }
        public long difAcum31ConDev { get; set; }
        public long difAcum31SinDev { get; set; }
        public long difAcum31CreditoIPE { get; set; }
        /// <summary>
        /// The suffixed copies of difCreditoImpTasaEx21Lir (Ddan, DdanAnio, NoImp, RaiAnio, Rai)
        /// are kept here beside the base value instead of in the suffix groups below;
        /// difDevCapitalArt17 has no suffixed copies at all.
        /// </summary>
        public long difCreditoImpTasaEx21Lir { get; set; }
        public long difCreditoImpTasaEx21LirDdan { get; set; }
        public long difCreditoImpTasaEx21LirDdanAnio { get; set; }
        public long difCreditoImpTasaEx21LirNoImp { get; set; }
        public long difCreditoImpTasaEx21LirRaiAnio { get; set; }
     
        public long difCreditoImpTasaEx21LirRai { get; set; }
        public long difDevCapitalArt17 { get; set; }


        /// <summary>
        /// These four NoRest/Rest values are stored independently of difAcum01SinDev and
        /// difAcum01ConDev, and nothing in this type ties their values together.
        /// </summary>
        public long difAcum01NoRestSinDev { get; set; }
        public long difAcum01NoRestConDev { get; set; }
        public long difAcum01RestSinDev { get; set; }
        public long difAcum01RestConDev { get; set; } 
        public long difRap { get; set; }


        /// <summary>
        /// The Ddan group has fourteen properties: four credit values, four NoRest/Rest values and
        /// six Acum values. The Rai, NoImp, RaiAnio and DdanAnio groups below follow the same
        /// fourteen names in the same order.
        /// </summary>
        public long difConCredito01Ddan { get; set; }
        public long difConCredito31Ddan { get; set; }
        public long difConCreditoIDPCVoluntarioDdan { get; set; }
        public long difSinCreditoDdan { get; set; }
        public long difAcum01NoRestSinDevDdan { get; set; }
        public long difAcum01NoRestConDevDdan { get; set; }
        public long difAcum01RestSinDevDdan { get; set; }
        public long difAcum01RestConDevDdan { get; set; }
        public long difAcum01SinDevDdan { get; set; }
        public long difAcum01ConDevDdan { get; set; }
        public long difAcum01CreditoIPEDdan { get; set; }
        public long difAcum31ConDevDdan { get; set; }
        public long difAcum31SinDevDdan { get; set; }
        public long difAcum31CreditoIPEDdan { get; set; }
        public long difConCredito01Rai { get; set; }
        public long difConCredito31Rai { get; set; }
        public long difConCreditoIDPCVoluntarioRai { get; set; }
        public long difSinCreditoRai { get; set; }
        public long difAcum01NoRestSinDevRai { get; set; }
        public long difAcum01NoRestConDevRai { get; set; }
        public long difAcum01RestSinDevRai { get; set; }
        public long difAcum01RestConDevRai { get; set; }
        public long difAcum01SinDevRai { get; set; }
        public long difAcum01ConDevRai { get; set; }
        public long difAcum01CreditoIPERai { get; set; }
        public long difAcum31ConDevRai { get; set; }
        public long difAcum31SinDevRai { get; set; }
        public long difAcum31CreditoIPERai { get; set; }
        public long difConCredito01NoImp { get; set; }
        public long difConCredito31NoImp { get; set; }
        public long difConCreditoIDPCVoluntarioNoImp { get; set; }
        public long difSinCreditoNoImp { get; set; }
        public long difAcum01NoRestSinDevNoImp { get; set; }
        public long difAcum01NoRestConDevNoImp { get; set; }
        public long difAcum01RestSinDevNoImp { get; set; }
        public long difAcum01RestConDevNoImp { get; set; }
        public long difAcum01SinDevNoImp { get; set; }
        public long difAcum01ConDevNoImp { get; set; }
        public long difAcum01CreditoIPENoImp { get; set; }
        public long difAcum31ConDevNoImp { get; set; }
        public long difAcum31SinDevNoImp { get; set; }
        public long difAcum31CreditoIPENoImp { get; set; }
        public long difConCredito01RaiAnio { get; set; }
        public long difConCredito31RaiAnio { get; set; }
        public long difConCreditoIDPCVoluntarioRaiAnio { get; set; }
        public long difSinCreditoRaiAnio { get; set; }
        public long difAcum01NoRestSinDevRaiAnio { get; set; }
        public long difAcum01NoRestConDevRaiAnio { get; set; }
        public long difAcum01RestSinDevRaiAnio { get; set; }
        public long difAcum01RestConDevRaiAnio { get; set; }
        public long difAcum01SinDevRaiAnio { get; set; }
        public long difAcum01ConDevRaiAnio { get; set; }
        public long difAcum01CreditoIPERaiAnio { get; set; }
        public long difAcum31ConDevRaiAnio { get; set; }
        public long difAcum31SinDevRaiAnio { get; set; }
        public long difAcum31CreditoIPERaiAnio { get; set; }
        public long difConCredito01DdanAnio { get; set; }
        public long difConCredito31DdanAnio { get; set; }
        public long difConCreditoIDPCVoluntarioDdanAnio { get; set; }
        public long difSinCreditoDdanAnio { get; set; }
        public long difAcum01NoRestSinDevDdanAnio { get; set; }
        public long difAcum01NoRestConDevDdanAnio { get; set; }
        public long difAcum01RestSinDevDdanAnio { get; set; }
        public long difAcum01RestConDevDdanAnio { get; set; }
        public long difAcum01SinDevDdanAnio { get; set; }
        public long difAcum01ConDevDdanAnio { get; set; }
        public long difAcum01CreditoIPEDdanAnio { get; set; }
        public long difAcum31ConDevDdanAnio { get; set; }
        public long difAcum31SinDevDdanAnio { get; set; }
        public long difAcum31CreditoIPEDdanAnio { get; set; }
   
        /// <summary>
        /// The NoRes2020 block holds SinDev and ConDev in unsuffixed, NoImp, RaiAnio, DdanAnio, Rai
        /// and Ddan forms, twelve properties that match ComposicionRetDivDto's AcumNoRes2020 names
        /// one for one.
        /// </summary>
        public long difAcumNoRes2020SinDev { get; set; }
        public long difAcumNoRes2020ConDev { get; set; }
        public long difAcumNoRes2020SinDevNoImp { get; set; }
        public long difAcumNoRes2020ConDevNoImp { get; set; }
        public long difAcumNoRes2020SinDevRaiAnio { get; set; }
        public long difAcumNoRes2020ConDevRaiAnio { get; set; }
        public long difAcumNoRes2020SinDevDdanAnio { get; set; }
        public long difAcumNoRes2020ConDevDdanAnio { get; set; }
        public long difAcumNoRes2020SinDevRai { get; set; }
        public long difAcumNoRes2020ConDevRai { get; set; }
        public long difAcumNoRes2020SinDevDdan { get; set; }
        public long difAcumNoRes2020ConDevDdan { get; set; }
    }
}
