namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Each partner's excess appears as a set of parallel nullable amount columns. The same base
    /// names repeat with the suffixes Ddan, NoImp, Rai, RaiAnio and DdanAnio, and some also have a
    /// version ending in Anio. Adding a new base column usually means adding its matching suffixed
    /// versions as well, or the columns stop lining up across the sets. Exc_Id is the integer key,
    /// and it is declared in the middle of the list rather than first. Exc_Rut identifies the
    /// partner within the taxpayer named by Cnt_Id. Because nearly every amount is nullable, any
    /// total has to treat null explicitly. In C#, adding a null long? to anything produces null, so
    /// a single missing column turns the whole sum into null. For example, 100 + null gives null
    /// rather than 100. The columns named with 01 and 31 form matching pairs, so changes made to
    /// one side usually apply to the other. There is no navigation property here, so the owning
    /// taxpayer has to be looked up through Cnt_Id.
    /// </summary>
    public class ShrT_SaldoExcesoRetiro
    {
        /// <summary>Obtiene o establece el valor de Cnt_Id.</summary>
        /// <value>Cnt_Id.</value>
        public int Cnt_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Rut.</summary>
        /// <value>Exc_Rut.</value>
        public int Exc_Rut { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_NombreSocio.</summary>
        /// <value>Exc_NombreSocio.</value>
        public string Exc_NombreSocio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_MontoExceso.</summary>
        /// <value>Exc_MontoExceso.</value>
        public long? Exc_MontoExceso { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Total.</summary>
        /// <value>Exc_Total.</value>
        public long? Exc_Total { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01.</summary>
        /// <value>Exc_ConCredito01.</value>
        public long? Exc_ConCredito01 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31.</summary>
        /// <value>Exc_ConCredito31.</value>
        public long? Exc_ConCredito31 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntario.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntario.</value>
        public long? Exc_ConCreditoIDPCVoluntario { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCredito.</summary>
        /// <value>Exc_SinCredito.</value>
        public long? Exc_SinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasExentas.</summary>
        /// <value>Exc_RentasExentas.</value>
        public long? Exc_RentasExentas { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_INR.</summary>
        /// <value>Exc_INR.</value>
        public long? Exc_INR { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_OtrasRentas.</summary>
        /// <value>Exc_OtrasRentas.</value>
        public long? Exc_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasRAP.</summary>
        /// <value>Exc_RentasRAP.</value>
        public long? Exc_RentasRAP { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasIsFut.</summary>
        /// <value>Exc_RentasIsFut.</value>
        public long? Exc_RentasIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRestSinDev01.</summary>
        /// <value>Exc_AcumNoRestSinDev01.</value>
        public long? Exc_AcumNoRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRestConDev01.</summary>
        /// <value>Exc_AcumNoRestConDev01.</value>
        public long? Exc_AcumNoRestConDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumRestSinDev01.</summary>
        /// <value>Exc_AcumRestSinDev01.</value>
        public long? Exc_AcumRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumRestConDev01.</summary>
        /// <value>Exc_AcumRestConDev01.</value>
        public long? Exc_AcumRestConDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDev.</summary>
        /// <value>Exc_Acum01SinDev.</value>
        public long? Exc_Acum01SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDev.</summary>
        /// <value>Exc_Acum01ConDev.</value>
        public long? Exc_Acum01ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPE.</summary>
        /// <value>Exc_Acum01CreditoIPE.</value>
        public long? Exc_Acum01CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDev.</summary>
        /// <value>Exc_Acum31ConDev.</value>
        public long? Exc_Acum31ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDev.</summary>
        /// <value>Exc_Acum31SinDev.</value>
        public long? Exc_Acum31SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPE.</summary>
        /// <value>Exc_Acum31CreditoIPE.</value>
        public long? Exc_Acum31CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21Lir.</summary>
        /// <value>Exc_CreditoImpTasaEx21Lir.</value>
        public long? Exc_CreditoImpTasaEx21Lir { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_DevCapitalArt17.</summary>
        /// <value>Exc_DevCapitalArt17.</value>
        public long? Exc_DevCapitalArt17 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Id.</summary>
        /// <value>Exc_Id.</value>
        public int Exc_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01Ddan.</summary>
        /// <value>Exc_ConCredito01Ddan.</value>
        public long? Exc_ConCredito01Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31Ddan.</summary>
        /// <value>Exc_ConCredito31Ddan.</value>
        public long? Exc_ConCredito31Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntarioDdan.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntarioDdan.</value>
        public long? Exc_ConCreditoIDPCVoluntarioDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCreditoDdan.</summary>
        /// <value>Exc_SinCreditoDdan.</value>
        public long? Exc_SinCreditoDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDevDdan.</summary>
        /// <value>Exc_Acum01SinDevDdan.</value>
        public long? Exc_Acum01SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDevDdan.</summary>
        /// <value>Exc_Acum01ConDevDdan.</value>
        public long? Exc_Acum01ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDevDdan.</summary>
        /// <value>Exc_Acum31ConDevDdan.</value>
        public long? Exc_Acum31ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDevDdan.</summary>
        /// <value>Exc_Acum31SinDevDdan.</value>
        public long? Exc_Acum31SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPEDdan.</summary>
        /// <value>Exc_Acum31CreditoIPEDdan.</value>
        public long? Exc_Acum31CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21LirDdan.</summary>
        /// <value>Exc_CreditoImpTasaEx21LirDdan.</value>
        public long? Exc_CreditoImpTasaEx21LirDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01NoImp.</summary>
        /// <value>Exc_ConCredito01NoImp.</value>
        public long? Exc_ConCredito01NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31NoImp.</summary>
        /// <value>Exc_ConCredito31NoImp.</value>
        public long? Exc_ConCredito31NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntarioNoImp.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntarioNoImp.</value>
        public long? Exc_ConCreditoIDPCVoluntarioNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCreditoNoImp.</summary>
        /// <value>Exc_SinCreditoNoImp.</value>
        public long? Exc_SinCreditoNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDevNoImp.</summary>
        /// <value>Exc_Acum01SinDevNoImp.</value>
        public long? Exc_Acum01SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDevNoImp.</summary>
        /// <value>Exc_Acum01ConDevNoImp.</value>
        public long? Exc_Acum01ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDevNoImp.</summary>
        /// <value>Exc_Acum31ConDevNoImp.</value>
        public long? Exc_Acum31ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDevNoImp.</summary>
        /// <value>Exc_Acum31SinDevNoImp.</value>
        public long? Exc_Acum31SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPENoImp.</summary>
        /// <value>Exc_Acum31CreditoIPENoImp.</value>
        public long? Exc_Acum31CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21LirNoImp.</summary>
        /// <value>Exc_CreditoImpTasaEx21LirNoImp.</value>
        public long? Exc_CreditoImpTasaEx21LirNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ImputacionesRap.</summary>
        /// <value>Exc_ImputacionesRap.</value>
        public long? Exc_ImputacionesRap { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestSinDevDdan.</summary>
        /// <value>Exc_Acum01NoRestSinDevDdan.</value>
        public long? Exc_Acum01NoRestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestConDevDdan.</summary>
        /// <value>Exc_Acum01NoRestConDevDdan.</value>
        public long? Exc_Acum01NoRestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestSinDevDdan.</summary>
        /// <value>Exc_Acum01RestSinDevDdan.</value>
        public long? Exc_Acum01RestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestConDevDdan.</summary>
        /// <value>Exc_Acum01RestConDevDdan.</value>
        public long? Exc_Acum01RestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPEDdan.</summary>
        /// <value>Exc_Acum01CreditoIPEDdan.</value>
        public long? Exc_Acum01CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestSinDevNoImp.</summary>
        /// <value>Exc_Acum01NoRestSinDevNoImp.</value>
        public long? Exc_Acum01NoRestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestConDevNoImp.</summary>
        /// <value>Exc_Acum01NoRestConDevNoImp.</value>
        public long? Exc_Acum01NoRestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestSinDevNoImp.</summary>
        /// <value>Exc_Acum01RestSinDevNoImp.</value>
        public long? Exc_Acum01RestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestConDevNoImp.</summary>
        /// <value>Exc_Acum01RestConDevNoImp.</value>
        public long? Exc_Acum01RestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPENoImp.</summary>
        /// <value>Exc_Acum01CreditoIPENoImp.</value>
        public long? Exc_Acum01CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01Rai.</summary>
        /// <value>Exc_ConCredito01Rai.</value>
        public long? Exc_ConCredito01Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31Rai.</summary>
        /// <value>Exc_ConCredito31Rai.</value>
        public long? Exc_ConCredito31Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntarioRai.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntarioRai.</value>
        public long? Exc_ConCreditoIDPCVoluntarioRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCreditoRai.</summary>
        /// <value>Exc_SinCreditoRai.</value>
        public long? Exc_SinCreditoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestSinDevRai.</summary>
        /// <value>Exc_Acum01NoRestSinDevRai.</value>
        public long? Exc_Acum01NoRestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestConDevRai.</summary>
        /// <value>Exc_Acum01NoRestConDevRai.</value>
        public long? Exc_Acum01NoRestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestSinDevRai.</summary>
        /// <value>Exc_Acum01RestSinDevRai.</value>
        public long? Exc_Acum01RestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestConDevRai.</summary>
        /// <value>Exc_Acum01RestConDevRai.</value>
        public long? Exc_Acum01RestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPERai.</summary>
        /// <value>Exc_Acum01CreditoIPERai.</value>
        public long? Exc_Acum01CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDevNoRai.</summary>
        /// <value>Exc_Acum01SinDevNoRai.</value>
        public long? Exc_Acum01SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDevNoRai.</summary>
        /// <value>Exc_Acum01ConDevNoRai.</value>
        public long? Exc_Acum01ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDevNoRai.</summary>
        /// <value>Exc_Acum31ConDevNoRai.</value>
        public long? Exc_Acum31ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDevNoRai.</summary>
        /// <value>Exc_Acum31SinDevNoRai.</value>
        public long? Exc_Acum31SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPERai.</summary>
        /// <value>Exc_Acum31CreditoIPERai.</value>
        public long? Exc_Acum31CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21LirRai.</summary>
        /// <value>Exc_CreditoImpTasaEx21LirRai.</value>
        public long? Exc_CreditoImpTasaEx21LirRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01RaiAnio.</summary>
        /// <value>Exc_ConCredito01RaiAnio.</value>
        public long? Exc_ConCredito01RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31RaiAnio.</summary>
        /// <value>Exc_ConCredito31RaiAnio.</value>
        public long? Exc_ConCredito31RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntarioRaiAnio.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntarioRaiAnio.</value>
        public long? Exc_ConCreditoIDPCVoluntarioRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCreditoNoRaiAnio.</summary>
        /// <value>Exc_SinCreditoNoRaiAnio.</value>
        public long? Exc_SinCreditoNoRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestSinDevRaiAnio.</summary>
        /// <value>Exc_Acum01NoRestSinDevRaiAnio.</value>
        public long? Exc_Acum01NoRestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestConDevRaiAnio.</summary>
        /// <value>Exc_Acum01NoRestConDevRaiAnio.</value>
        public long? Exc_Acum01NoRestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestSinDevRaiAnio.</summary>
        /// <value>Exc_Acum01RestSinDevRaiAnio.</value>
        public long? Exc_Acum01RestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestConDevRaiAnio.</summary>
        /// <value>Exc_Acum01RestConDevRaiAnio.</value>
        public long? Exc_Acum01RestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPERaiAnio.</summary>
        /// <value>Exc_Acum01CreditoIPERaiAnio.</value>
        public long? Exc_Acum01CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDevRaiAnio.</summary>
        /// <value>Exc_Acum01SinDevRaiAnio.</value>
        public long? Exc_Acum01SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDevRaiAnio.</summary>
        /// <value>Exc_Acum01ConDevRaiAnio.</value>
        public long? Exc_Acum01ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDevRaiAnio.</summary>
        /// <value>Exc_Acum31ConDevRaiAnio.</value>
        public long? Exc_Acum31ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDevRaiAnio.</summary>
        /// <value>Exc_Acum31SinDevRaiAnio.</value>
        public long? Exc_Acum31SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPERaiAnio.</summary>
        /// <value>Exc_Acum31CreditoIPERaiAnio.</value>
        public long? Exc_Acum31CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21LirRaiAnio.</summary>
        /// <value>Exc_CreditoImpTasaEx21LirRaiAnio.</value>
        public long? Exc_CreditoImpTasaEx21LirRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito01DdanAnio.</summary>
        /// <value>Exc_ConCredito01DdanAnio.</value>
        public long? Exc_ConCredito01DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCredito31DdanAnio.</summary>
        /// <value>Exc_ConCredito31DdanAnio.</value>
        public long? Exc_ConCredito31DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_ConCreditoIDPCVoluntarioDdanAnio.</summary>
        /// <value>Exc_ConCreditoIDPCVoluntarioDdanAnio.</value>
        public long? Exc_ConCreditoIDPCVoluntarioDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_SinCreditoDdanAnio.</summary>
        /// <value>Exc_SinCreditoDdanAnio.</value>
        public long? Exc_SinCreditoDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestSinDevDdanAnio.</summary>
        /// <value>Exc_Acum01NoRestSinDevDdanAnio.</value>
        public long? Exc_Acum01NoRestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01NoRestConDevDdanAnio.</summary>
        /// <value>Exc_Acum01NoRestConDevDdanAnio.</value>
        public long? Exc_Acum01NoRestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestSinDevDdanAnio.</summary>
        /// <value>Exc_Acum01RestSinDevDdanAnio.</value>
        public long? Exc_Acum01RestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01RestConDevDdanAnio.</summary>
        /// <value>Exc_Acum01RestConDevDdanAnio.</value>
        public long? Exc_Acum01RestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01CreditoIPEDdanAnio.</summary>
        /// <value>Exc_Acum01CreditoIPEDdanAnio.</value>
        public long? Exc_Acum01CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01SinDevDdanAnio.</summary>
        /// <value>Exc_Acum01SinDevDdanAnio.</value>
        public long? Exc_Acum01SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum01ConDevDdanAnio.</summary>
        /// <value>Exc_Acum01ConDevDdanAnio.</value>
        public long? Exc_Acum01ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31ConDevDdanAnio.</summary>
        /// <value>Exc_Acum31ConDevDdanAnio.</value>
        public long? Exc_Acum31ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31SinDevDdanAnio.</summary>
        /// <value>Exc_Acum31SinDevDdanAnio.</value>
        public long? Exc_Acum31SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_Acum31CreditoIPEDdanAnio.</summary>
        /// <value>Exc_Acum31CreditoIPEDdanAnio.</value>
        public long? Exc_Acum31CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_CreditoImpTasaEx21LirDdanAnio.</summary>
        /// <value>Exc_CreditoImpTasaEx21LirDdanAnio.</value>
        public long? Exc_CreditoImpTasaEx21LirDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasExentasAnio.</summary>
        /// <value>Exc_RentasExentasAnio.</value>
        public long? Exc_RentasExentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_INRAnio.</summary>
        /// <value>Exc_INRAnio.</value>
        public long? Exc_INRAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_OtrasRentasAnio.</summary>
        /// <value>Exc_OtrasRentasAnio.</value>
        public long? Exc_OtrasRentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasRAPAnio.</summary>
        /// <value>Exc_RentasRAPAnio.</value>
        public long? Exc_RentasRAPAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasIsFutAnio.</summary>
        /// <value>Exc_RentasIsFutAnio.</value>
        public long? Exc_RentasIsFutAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasExcesoDistrD.</summary>
        /// <value>Exc_RentasExcesoDistrD.</value>
        public long? Exc_RentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasG31121983.</summary>
        /// <value>Exc_RentasG31121983.</value>
        public long? Exc_RentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasCapPopu.</summary>
        /// <value>Exc_RentasCapPopu.</value>
        public long? Exc_RentasCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasExcesoDistrDAnio.</summary>
        /// <value>Exc_RentasExcesoDistrDAnio.</value>
        public long? Exc_RentasExcesoDistrDAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasG31121983Anio.</summary>
        /// <value>Exc_RentasG31121983Anio.</value>
        public long? Exc_RentasG31121983Anio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_RentasCapPopuAnio.</summary>
        /// <value>Exc_RentasCapPopuAnio.</value>
        public long? Exc_RentasCapPopuAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDev.</summary>
        /// <value>Exc_AcumNoRes2020SinDev.</value>
        public long? Exc_AcumNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDev.</summary>
        /// <value>Exc_AcumNoRes2020ConDev.</value>
        public long? Exc_AcumNoRes2020ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDevNoImp.</summary>
        /// <value>Exc_AcumNoRes2020SinDevNoImp.</value>
        public long? Exc_AcumNoRes2020SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDevNoImp.</summary>
        /// <value>Exc_AcumNoRes2020ConDevNoImp.</value>
        public long? Exc_AcumNoRes2020ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDevRaiAnio.</summary>
        /// <value>Exc_AcumNoRes2020SinDevRaiAnio.</value>
        public long? Exc_AcumNoRes2020SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDevRaiAnio.</summary>
        /// <value>Exc_AcumNoRes2020ConDevRaiAnio.</value>
        public long? Exc_AcumNoRes2020ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDevDdanAnio.</summary>
        /// <value>Exc_AcumNoRes2020SinDevDdanAnio.</value>
        public long? Exc_AcumNoRes2020SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDevDdanAnio.</summary>
        /// <value>Exc_AcumNoRes2020ConDevDdanAnio.</value>
        public long? Exc_AcumNoRes2020ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDevRai.</summary>
        /// <value>Exc_AcumNoRes2020SinDevRai.</value>
        public long? Exc_AcumNoRes2020SinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDevRai.</summary>
        /// <value>Exc_AcumNoRes2020ConDevRai.</value>
        public long? Exc_AcumNoRes2020ConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020SinDevDdan.</summary>
        /// <value>Exc_AcumNoRes2020SinDevDdan.</value>
        public long? Exc_AcumNoRes2020SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Exc_AcumNoRes2020ConDevDdan.</summary>
        /// <value>Exc_AcumNoRes2020ConDevDdan.</value>
        public long? Exc_AcumNoRes2020ConDevDdan { set; get; }
    }
}
