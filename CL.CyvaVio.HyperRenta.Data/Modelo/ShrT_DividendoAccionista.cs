namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Share of a dividend that falls to one shareholder, with its imputation to every tax
    /// register. The amount columns follow the same suffix families as ShrT_DistribucionRetiro and
    /// are nullable longs. Dva_Id is the key.
    /// </summary>
    public class ShrT_DividendoAccionista
    {
        /// <summary>Obtiene o establece el valor de Dva_Id.</summary>
        /// <value>Dva_Id.</value>
        public int Dva_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dvg_Id.</summary>
        /// <value>Dvg_Id.</value>
        public int Dvg_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Id.</summary>
        /// <value>Sac_Id.</value>
        public int Sac_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31DdanAnio.</summary>
        /// <value>Dva_ConCredito31DdanAnio.</value>
        public long? Dva_ConCredito31DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31RaiAnio.</summary>
        /// <value>Dva_ConCredito31RaiAnio.</value>
        public long? Dva_ConCredito31RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31NoImp.</summary>
        /// <value>Dva_ConCredito31NoImp.</value>
        public long? Dva_ConCredito31NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01RaiAnio.</summary>
        /// <value>Dva_ConCredito01RaiAnio.</value>
        public long? Dva_ConCredito01RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntarioRaiAnio.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntarioRaiAnio.</value>
        public long? Dva_ConCreditoIDPCVoluntarioRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCreditoNoRaiAnio.</summary>
        /// <value>Dva_SinCreditoNoRaiAnio.</value>
        public long? Dva_SinCreditoNoRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01DdanAnio.</summary>
        /// <value>Dva_ConCredito01DdanAnio.</value>
        public long? Dva_ConCredito01DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntarioDdanAnio.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntarioDdanAnio.</value>
        public long? Dva_ConCreditoIDPCVoluntarioDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCreditoDdanAnio.</summary>
        /// <value>Dva_SinCreditoDdanAnio.</value>
        public long? Dva_SinCreditoDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasExentasAnio.</summary>
        /// <value>Dva_RentasExentasAnio.</value>
        public long? Dva_RentasExentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_INRAnio.</summary>
        /// <value>Dva_INRAnio.</value>
        public long? Dva_INRAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_OtrasRentasAnio.</summary>
        /// <value>Dva_OtrasRentasAnio.</value>
        public long? Dva_OtrasRentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasRAPAnio.</summary>
        /// <value>Dva_RentasRAPAnio.</value>
        public long? Dva_RentasRAPAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasIsFutAnio.</summary>
        /// <value>Dva_RentasIsFutAnio.</value>
        public long? Dva_RentasIsFutAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasExcesoDistrDAnio.</summary>
        /// <value>Dva_RentasExcesoDistrDAnio.</value>
        public long? Dva_RentasExcesoDistrDAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasG31121983Anio.</summary>
        /// <value>Dva_RentasG31121983Anio.</value>
        public long? Dva_RentasG31121983Anio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasCapPopuAnio.</summary>
        /// <value>Dva_RentasCapPopuAnio.</value>
        public long? Dva_RentasCapPopuAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestSinDevDdanAnio.</summary>
        /// <value>Dva_Acum01NoRestSinDevDdanAnio.</value>
        public long? Dva_Acum01NoRestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestSinDevRaiAnio.</summary>
        /// <value>Dva_Acum01NoRestSinDevRaiAnio.</value>
        public long? Dva_Acum01NoRestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestSinDevNoImp.</summary>
        /// <value>Dva_Acum01NoRestSinDevNoImp.</value>
        public long? Dva_Acum01NoRestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestConDevDdanAnio.</summary>
        /// <value>Dva_Acum01NoRestConDevDdanAnio.</value>
        public long? Dva_Acum01NoRestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestConDevRaiAnio.</summary>
        /// <value>Dva_Acum01NoRestConDevRaiAnio.</value>
        public long? Dva_Acum01NoRestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestConDevNoImp.</summary>
        /// <value>Dva_Acum01NoRestConDevNoImp.</value>
        public long? Dva_Acum01NoRestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020SinDevDdanAnio.</summary>
        /// <value>Dva_AcumNoRes2020SinDevDdanAnio.</value>
        public long? Dva_AcumNoRes2020SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020SinDevRaiAnio.</summary>
        /// <value>Dva_AcumNoRes2020SinDevRaiAnio.</value>
        public long? Dva_AcumNoRes2020SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020SinDevNoImp.</summary>
        /// <value>Dva_AcumNoRes2020SinDevNoImp.</value>
        public long? Dva_AcumNoRes2020SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020ConDevDdanAnio.</summary>
        /// <value>Dva_AcumNoRes2020ConDevDdanAnio.</value>
        public long? Dva_AcumNoRes2020ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020ConDevRaiAnio.</summary>
        /// <value>Dva_AcumNoRes2020ConDevRaiAnio.</value>
        public long? Dva_AcumNoRes2020ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020ConDevNoImp.</summary>
        /// <value>Dva_AcumNoRes2020ConDevNoImp.</value>
        public long? Dva_AcumNoRes2020ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestSinDevDdanAnio.</summary>
        /// <value>Dva_Acum01RestSinDevDdanAnio.</value>
        public long? Dva_Acum01RestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestSinDevRaiAnio.</summary>
        /// <value>Dva_Acum01RestSinDevRaiAnio.</value>
        public long? Dva_Acum01RestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestSinDevNoImp.</summary>
        /// <value>Dva_Acum01RestSinDevNoImp.</value>
        public long? Dva_Acum01RestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestConDevDdanAnio.</summary>
        /// <value>Dva_Acum01RestConDevDdanAnio.</value>
        public long? Dva_Acum01RestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestConDevRaiAnio.</summary>
        /// <value>Dva_Acum01RestConDevRaiAnio.</value>
        public long? Dva_Acum01RestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestConDevNoImp.</summary>
        /// <value>Dva_Acum01RestConDevNoImp.</value>
        public long? Dva_Acum01RestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPEDdanAnio.</summary>
        /// <value>Dva_Acum01CreditoIPEDdanAnio.</value>
        public long? Dva_Acum01CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPERaiAnio.</summary>
        /// <value>Dva_Acum01CreditoIPERaiAnio.</value>
        public long? Dva_Acum01CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPENoImp.</summary>
        /// <value>Dva_Acum01CreditoIPENoImp.</value>
        public long? Dva_Acum01CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDevDdanAnio.</summary>
        /// <value>Dva_Acum31ConDevDdanAnio.</value>
        public long? Dva_Acum31ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDevRaiAnio.</summary>
        /// <value>Dva_Acum31ConDevRaiAnio.</value>
        public long? Dva_Acum31ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDevNoImp.</summary>
        /// <value>Dva_Acum31ConDevNoImp.</value>
        public long? Dva_Acum31ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDevDdanAnio.</summary>
        /// <value>Dva_Acum31SinDevDdanAnio.</value>
        public long? Dva_Acum31SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDevRaiAnio.</summary>
        /// <value>Dva_Acum31SinDevRaiAnio.</value>
        public long? Dva_Acum31SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDevNoImp.</summary>
        /// <value>Dva_Acum31SinDevNoImp.</value>
        public long? Dva_Acum31SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPEDdanAnio.</summary>
        /// <value>Dva_Acum31CreditoIPEDdanAnio.</value>
        public long? Dva_Acum31CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPERaiAnio.</summary>
        /// <value>Dva_Acum31CreditoIPERaiAnio.</value>
        public long? Dva_Acum31CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPENoImp.</summary>
        /// <value>Dva_Acum31CreditoIPENoImp.</value>
        public long? Dva_Acum31CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21LirDdanAnio.</summary>
        /// <value>Dva_CreditoImpTasaEx21LirDdanAnio.</value>
        public long? Dva_CreditoImpTasaEx21LirDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21LirRaiAnio.</summary>
        /// <value>Dva_CreditoImpTasaEx21LirRaiAnio.</value>
        public long? Dva_CreditoImpTasaEx21LirRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21LirNoImp.</summary>
        /// <value>Dva_CreditoImpTasaEx21LirNoImp.</value>
        public long? Dva_CreditoImpTasaEx21LirNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCreditoNoImp.</summary>
        /// <value>Dva_SinCreditoNoImp.</value>
        public long? Dva_SinCreditoNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntarioNoImp.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntarioNoImp.</value>
        public long? Dva_ConCreditoIDPCVoluntarioNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01NoImp.</summary>
        /// <value>Dva_ConCredito01NoImp.</value>
        public long? Dva_ConCredito01NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01Ddan.</summary>
        /// <value>Dva_ConCredito01Ddan.</value>
        public long? Dva_ConCredito01Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31Ddan.</summary>
        /// <value>Dva_ConCredito31Ddan.</value>
        public long? Dva_ConCredito31Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntarioDdan.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntarioDdan.</value>
        public long? Dva_ConCreditoIDPCVoluntarioDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCreditoDdan.</summary>
        /// <value>Dva_SinCreditoDdan.</value>
        public long? Dva_SinCreditoDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01Rai.</summary>
        /// <value>Dva_ConCredito01Rai.</value>
        public long? Dva_ConCredito01Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31Rai.</summary>
        /// <value>Dva_ConCredito31Rai.</value>
        public long? Dva_ConCredito31Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntarioRai.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntarioRai.</value>
        public long? Dva_ConCreditoIDPCVoluntarioRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCreditoRai.</summary>
        /// <value>Dva_SinCreditoRai.</value>
        public long? Dva_SinCreditoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_MontoAccion.</summary>
        /// <value>Dva_MontoAccion.</value>
        public decimal Dva_MontoAccion { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_MontoHist.</summary>
        /// <value>Dva_MontoHist.</value>
        public long Dva_MontoHist { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_MontoAct.</summary>
        /// <value>Dva_MontoAct.</value>
        public long Dva_MontoAct { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21Lir.</summary>
        /// <value>Dva_CreditoImpTasaEx21Lir.</value>
        public long? Dva_CreditoImpTasaEx21Lir { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_DevCapitalArt17.</summary>
        /// <value>Dva_DevCapitalArt17.</value>
        public long? Dva_DevCapitalArt17 { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDevDdan.</summary>
        /// <value>Dva_Acum01SinDevDdan.</value>
        public long? Dva_Acum01SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01ConDevDdan.</summary>
        /// <value>Dva_Acum01ConDevDdan.</value>
        public long? Dva_Acum01ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDevDdan.</summary>
        /// <value>Dva_Acum31ConDevDdan.</value>
        public long? Dva_Acum31ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDevDdan.</summary>
        /// <value>Dva_Acum31SinDevDdan.</value>
        public long? Dva_Acum31SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPEDdan.</summary>
        /// <value>Dva_Acum31CreditoIPEDdan.</value>
        public long? Dva_Acum31CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21LirDdan.</summary>
        /// <value>Dva_CreditoImpTasaEx21LirDdan.</value>
        public long? Dva_CreditoImpTasaEx21LirDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDevNoImp.</summary>
        /// <value>Dva_Acum01SinDevNoImp.</value>
        public long? Dva_Acum01SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01ConDevNoImp.</summary>
        /// <value>Dva_Acum01ConDevNoImp.</value>
        public long? Dva_Acum01ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ImputacionesRap.</summary>
        /// <value>Dva_ImputacionesRap.</value>
        public long? Dva_ImputacionesRap { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Total.</summary>
        /// <value>Dva_Total.</value>
        public long? Dva_Total { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito01.</summary>
        /// <value>Dva_ConCredito01.</value>
        public long? Dva_ConCredito01 { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCredito31.</summary>
        /// <value>Dva_ConCredito31.</value>
        public long? Dva_ConCredito31 { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_ConCreditoIDPCVoluntario.</summary>
        /// <value>Dva_ConCreditoIDPCVoluntario.</value>
        public long? Dva_ConCreditoIDPCVoluntario { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_SinCredito.</summary>
        /// <value>Dva_SinCredito.</value>
        public long? Dva_SinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasExentas.</summary>
        /// <value>Dva_RentasExentas.</value>
        public long? Dva_RentasExentas { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_INR.</summary>
        /// <value>Dva_INR.</value>
        public long? Dva_INR { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_OtrasRentas.</summary>
        /// <value>Dva_OtrasRentas.</value>
        public long? Dva_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasRAP.</summary>
        /// <value>Dva_RentasRAP.</value>
        public long? Dva_RentasRAP { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasIsFut.</summary>
        /// <value>Dva_RentasIsFut.</value>
        public long? Dva_RentasIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasExcesoDistrD.</summary>
        /// <value>Dva_RentasExcesoDistrD.</value>
        public long? Dva_RentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasG31121983.</summary>
        /// <value>Dva_RentasG31121983.</value>
        public long? Dva_RentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_RentasCapPopu.</summary>
        /// <value>Dva_RentasCapPopu.</value>
        public long? Dva_RentasCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDev.</summary>
        /// <value>Dva_Acum01SinDev.</value>
        public long? Dva_Acum01SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01ConDev.</summary>
        /// <value>Dva_Acum01ConDev.</value>
        public long? Dva_Acum01ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPE.</summary>
        /// <value>Dva_Acum01CreditoIPE.</value>
        public long? Dva_Acum01CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDev.</summary>
        /// <value>Dva_Acum31ConDev.</value>
        public long? Dva_Acum31ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDev.</summary>
        /// <value>Dva_Acum31SinDev.</value>
        public long? Dva_Acum31SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPE.</summary>
        /// <value>Dva_Acum31CreditoIPE.</value>
        public long? Dva_Acum31CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestSinDevDdan.</summary>
        /// <value>Dva_Acum01NoRestSinDevDdan.</value>
        public long? Dva_Acum01NoRestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestConDevDdan.</summary>
        /// <value>Dva_Acum01NoRestConDevDdan.</value>
        public long? Dva_Acum01NoRestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestSinDevDdan.</summary>
        /// <value>Dva_Acum01RestSinDevDdan.</value>
        public long? Dva_Acum01RestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestConDevDdan.</summary>
        /// <value>Dva_Acum01RestConDevDdan.</value>
        public long? Dva_Acum01RestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPEDdan.</summary>
        /// <value>Dva_Acum01CreditoIPEDdan.</value>
        public long? Dva_Acum01CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestSinDevRai.</summary>
        /// <value>Dva_Acum01NoRestSinDevRai.</value>
        public long? Dva_Acum01NoRestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01NoRestConDevRai.</summary>
        /// <value>Dva_Acum01NoRestConDevRai.</value>
        public long? Dva_Acum01NoRestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestSinDevRai.</summary>
        /// <value>Dva_Acum01RestSinDevRai.</value>
        public long? Dva_Acum01RestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01RestConDevRai.</summary>
        /// <value>Dva_Acum01RestConDevRai.</value>
        public long? Dva_Acum01RestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01CreditoIPERai.</summary>
        /// <value>Dva_Acum01CreditoIPERai.</value>
        public long? Dva_Acum01CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDevNoRai.</summary>
        /// <value>Dva_Acum01SinDevNoRai.</value>
        public long? Dva_Acum01SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01ConDevNoRai.</summary>
        /// <value>Dva_Acum01ConDevNoRai.</value>
        public long? Dva_Acum01ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31ConDevNoRai.</summary>
        /// <value>Dva_Acum31ConDevNoRai.</value>
        public long? Dva_Acum31ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31SinDevNoRai.</summary>
        /// <value>Dva_Acum31SinDevNoRai.</value>
        public long? Dva_Acum31SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum31CreditoIPERai.</summary>
        /// <value>Dva_Acum31CreditoIPERai.</value>
        public long? Dva_Acum31CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_CreditoImpTasaEx21LirRai.</summary>
        /// <value>Dva_CreditoImpTasaEx21LirRai.</value>
        public long? Dva_CreditoImpTasaEx21LirRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDevRaiAnio.</summary>
        /// <value>Dva_Acum01SinDevRaiAnio.</value>
        public long? Dva_Acum01SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01ConDevRaiAnio.</summary>
        /// <value>Dva_Acum01ConDevRaiAnio.</value>
        public long? Dva_Acum01ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_Acum01SinDevDdanAnio.</summary>
        /// <value>Dva_Acum01SinDevDdanAnio.</value>
        public long? Dva_Acum01SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020SinDev.</summary>
        /// <value>Dva_AcumNoRes2020SinDev.</value>
        public long? Dva_AcumNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dva_AcumNoRes2020ConDev.</summary>
        /// <value>Dva_AcumNoRes2020ConDev.</value>
        public long? Dva_AcumNoRes2020ConDev { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Dvg_Id to the
        /// ShrT_DividendoGeneral row.
        /// </summary>
        public virtual ShrT_DividendoGeneral ShrT_DividendoGeneral { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Sac_Id to the
        /// ShrT_SocioAccionista row.
        /// </summary>
        public virtual ShrT_SocioAccionista ShrT_SocioAccionista { set; get; }
    }
}
