using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Withdrawal made by a partner, with its imputation to every tax register. Nearly every amount
    /// is a nullable long, and the same base names repeat with the suffixes Ddan, NoImp, Rai, Anio
    /// and their combinations, so a total has to treat null explicitly. Dtr_Id is the key.
    /// </summary>
    public class ShrT_DistribucionRetiro
    {
        /// <summary>Obtiene o establece el valor de Dtr_Id.</summary>
        /// <value>Dtr_Id.</value>
        public int Dtr_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Id.</summary>
        /// <value>Sac_Id.</value>
        public int Sac_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Concepto.</summary>
        /// <value>Dtr_Concepto.</value>
        public int Dtr_Concepto { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31DdanAnio.</summary>
        /// <value>Dtr_ConCredito31DdanAnio.</value>
        public long? Dtr_ConCredito31DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31RaiAnio.</summary>
        /// <value>Dtr_ConCredito31RaiAnio.</value>
        public long? Dtr_ConCredito31RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31NoImp.</summary>
        /// <value>Dtr_ConCredito31NoImp.</value>
        public long? Dtr_ConCredito31NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01RaiAnio.</summary>
        /// <value>Dtr_ConCredito01RaiAnio.</value>
        public long? Dtr_ConCredito01RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntarioRaiAnio.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntarioRaiAnio.</value>
        public long? Dtr_ConCreditoIDPCVoluntarioRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCreditoNoRaiAnio.</summary>
        /// <value>Dtr_SinCreditoNoRaiAnio.</value>
        public long? Dtr_SinCreditoNoRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01DdanAnio.</summary>
        /// <value>Dtr_ConCredito01DdanAnio.</value>
        public long? Dtr_ConCredito01DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntarioDdanAnio.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntarioDdanAnio.</value>
        public long? Dtr_ConCreditoIDPCVoluntarioDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCreditoDdanAnio.</summary>
        /// <value>Dtr_SinCreditoDdanAnio.</value>
        public long? Dtr_SinCreditoDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasExentasAnio.</summary>
        /// <value>Dtr_RentasExentasAnio.</value>
        public long? Dtr_RentasExentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_INRAnio.</summary>
        /// <value>Dtr_INRAnio.</value>
        public long? Dtr_INRAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_OtrasRentasAnio.</summary>
        /// <value>Dtr_OtrasRentasAnio.</value>
        public long? Dtr_OtrasRentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasRAPAnio.</summary>
        /// <value>Dtr_RentasRAPAnio.</value>
        public long? Dtr_RentasRAPAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasIsFutAnio.</summary>
        /// <value>Dtr_RentasIsFutAnio.</value>
        public long? Dtr_RentasIsFutAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasExcesoDistrDAnio.</summary>
        /// <value>Dtr_RentasExcesoDistrDAnio.</value>
        public long? Dtr_RentasExcesoDistrDAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasG31121983Anio.</summary>
        /// <value>Dtr_RentasG31121983Anio.</value>
        public long? Dtr_RentasG31121983Anio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasCapPopuAnio.</summary>
        /// <value>Dtr_RentasCapPopuAnio.</value>
        public long? Dtr_RentasCapPopuAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestSinDevDdanAnio.</summary>
        /// <value>Dtr_Acum01NoRestSinDevDdanAnio.</value>
        public long? Dtr_Acum01NoRestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestSinDevRaiAnio.</summary>
        /// <value>Dtr_Acum01NoRestSinDevRaiAnio.</value>
        public long? Dtr_Acum01NoRestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestSinDevNoImp.</summary>
        /// <value>Dtr_Acum01NoRestSinDevNoImp.</value>
        public long? Dtr_Acum01NoRestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestConDevDdanAnio.</summary>
        /// <value>Dtr_Acum01NoRestConDevDdanAnio.</value>
        public long? Dtr_Acum01NoRestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestConDevRaiAnio.</summary>
        /// <value>Dtr_Acum01NoRestConDevRaiAnio.</value>
        public long? Dtr_Acum01NoRestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestConDevNoImp.</summary>
        /// <value>Dtr_Acum01NoRestConDevNoImp.</value>
        public long? Dtr_Acum01NoRestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDevDdanAnio.</summary>
        /// <value>Dtr_AcumNoRes2020SinDevDdanAnio.</value>
        public long? Dtr_AcumNoRes2020SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDevRaiAnio.</summary>
        /// <value>Dtr_AcumNoRes2020SinDevRaiAnio.</value>
        public long? Dtr_AcumNoRes2020SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDevNoImp.</summary>
        /// <value>Dtr_AcumNoRes2020SinDevNoImp.</value>
        public long? Dtr_AcumNoRes2020SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDevDdanAnio.</summary>
        /// <value>Dtr_AcumNoRes2020ConDevDdanAnio.</value>
        public long? Dtr_AcumNoRes2020ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDevRaiAnio.</summary>
        /// <value>Dtr_AcumNoRes2020ConDevRaiAnio.</value>
        public long? Dtr_AcumNoRes2020ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDevNoImp.</summary>
        /// <value>Dtr_AcumNoRes2020ConDevNoImp.</value>
        public long? Dtr_AcumNoRes2020ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestSinDevDdanAnio.</summary>
        /// <value>Dtr_Acum01RestSinDevDdanAnio.</value>
        public long? Dtr_Acum01RestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestSinDevRaiAnio.</summary>
        /// <value>Dtr_Acum01RestSinDevRaiAnio.</value>
        public long? Dtr_Acum01RestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestSinDevNoImp.</summary>
        /// <value>Dtr_Acum01RestSinDevNoImp.</value>
        public long? Dtr_Acum01RestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestConDevDdanAnio.</summary>
        /// <value>Dtr_Acum01RestConDevDdanAnio.</value>
        public long? Dtr_Acum01RestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestConDevRaiAnio.</summary>
        /// <value>Dtr_Acum01RestConDevRaiAnio.</value>
        public long? Dtr_Acum01RestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestConDevNoImp.</summary>
        /// <value>Dtr_Acum01RestConDevNoImp.</value>
        public long? Dtr_Acum01RestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPEDdanAnio.</summary>
        /// <value>Dtr_Acum01CreditoIPEDdanAnio.</value>
        public long? Dtr_Acum01CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPERaiAnio.</summary>
        /// <value>Dtr_Acum01CreditoIPERaiAnio.</value>
        public long? Dtr_Acum01CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPENoImp.</summary>
        /// <value>Dtr_Acum01CreditoIPENoImp.</value>
        public long? Dtr_Acum01CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDevDdanAnio.</summary>
        /// <value>Dtr_Acum31ConDevDdanAnio.</value>
        public long? Dtr_Acum31ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDevRaiAnio.</summary>
        /// <value>Dtr_Acum31ConDevRaiAnio.</value>
        public long? Dtr_Acum31ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDevNoImp.</summary>
        /// <value>Dtr_Acum31ConDevNoImp.</value>
        public long? Dtr_Acum31ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDevDdanAnio.</summary>
        /// <value>Dtr_Acum31SinDevDdanAnio.</value>
        public long? Dtr_Acum31SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDevRaiAnio.</summary>
        /// <value>Dtr_Acum31SinDevRaiAnio.</value>
        public long? Dtr_Acum31SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDevNoImp.</summary>
        /// <value>Dtr_Acum31SinDevNoImp.</value>
        public long? Dtr_Acum31SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPEDdanAnio.</summary>
        /// <value>Dtr_Acum31CreditoIPEDdanAnio.</value>
        public long? Dtr_Acum31CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPERaiAnio.</summary>
        /// <value>Dtr_Acum31CreditoIPERaiAnio.</value>
        public long? Dtr_Acum31CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPENoImp.</summary>
        /// <value>Dtr_Acum31CreditoIPENoImp.</value>
        public long? Dtr_Acum31CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21LirDdanAnio.</summary>
        /// <value>Dtr_CreditoImpTasaEx21LirDdanAnio.</value>
        public long? Dtr_CreditoImpTasaEx21LirDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21LirRaiAnio.</summary>
        /// <value>Dtr_CreditoImpTasaEx21LirRaiAnio.</value>
        public long? Dtr_CreditoImpTasaEx21LirRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21LirNoImp.</summary>
        /// <value>Dtr_CreditoImpTasaEx21LirNoImp.</value>
        public long? Dtr_CreditoImpTasaEx21LirNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCreditoNoImp.</summary>
        /// <value>Dtr_SinCreditoNoImp.</value>
        public long? Dtr_SinCreditoNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntarioNoImp.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntarioNoImp.</value>
        public long? Dtr_ConCreditoIDPCVoluntarioNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01NoImp.</summary>
        /// <value>Dtr_ConCredito01NoImp.</value>
        public long? Dtr_ConCredito01NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Total.</summary>
        /// <value>Dtr_Total.</value>
        public long? Dtr_Total { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01.</summary>
        /// <value>Dtr_ConCredito01.</value>
        public long? Dtr_ConCredito01 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31.</summary>
        /// <value>Dtr_ConCredito31.</value>
        public long? Dtr_ConCredito31 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntario.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntario.</value>
        public long? Dtr_ConCreditoIDPCVoluntario { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCredito.</summary>
        /// <value>Dtr_SinCredito.</value>
        public long? Dtr_SinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasExentas.</summary>
        /// <value>Dtr_RentasExentas.</value>
        public long? Dtr_RentasExentas { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_INR.</summary>
        /// <value>Dtr_INR.</value>
        public long? Dtr_INR { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_OtrasRentas.</summary>
        /// <value>Dtr_OtrasRentas.</value>
        public long? Dtr_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasRAP.</summary>
        /// <value>Dtr_RentasRAP.</value>
        public long? Dtr_RentasRAP { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasIsFut.</summary>
        /// <value>Dtr_RentasIsFut.</value>
        public long? Dtr_RentasIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDev.</summary>
        /// <value>Dtr_Acum01SinDev.</value>
        public long? Dtr_Acum01SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01ConDev.</summary>
        /// <value>Dtr_Acum01ConDev.</value>
        public long? Dtr_Acum01ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPE.</summary>
        /// <value>Dtr_Acum01CreditoIPE.</value>
        public long? Dtr_Acum01CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDev.</summary>
        /// <value>Dtr_Acum31ConDev.</value>
        public long? Dtr_Acum31ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDev.</summary>
        /// <value>Dtr_Acum31SinDev.</value>
        public long? Dtr_Acum31SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPE.</summary>
        /// <value>Dtr_Acum31CreditoIPE.</value>
        public long? Dtr_Acum31CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21Lir.</summary>
        /// <value>Dtr_CreditoImpTasaEx21Lir.</value>
        public long? Dtr_CreditoImpTasaEx21Lir { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_DevCapitalArt17.</summary>
        /// <value>Dtr_DevCapitalArt17.</value>
        public long? Dtr_DevCapitalArt17 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01Ddan.</summary>
        /// <value>Dtr_ConCredito01Ddan.</value>
        public long? Dtr_ConCredito01Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31Ddan.</summary>
        /// <value>Dtr_ConCredito31Ddan.</value>
        public long? Dtr_ConCredito31Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntarioDdan.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntarioDdan.</value>
        public long? Dtr_ConCreditoIDPCVoluntarioDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCreditoDdan.</summary>
        /// <value>Dtr_SinCreditoDdan.</value>
        public long? Dtr_SinCreditoDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDevDdan.</summary>
        /// <value>Dtr_Acum01SinDevDdan.</value>
        public long? Dtr_Acum01SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01ConDevDdan.</summary>
        /// <value>Dtr_Acum01ConDevDdan.</value>
        public long? Dtr_Acum01ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDevDdan.</summary>
        /// <value>Dtr_Acum31ConDevDdan.</value>
        public long? Dtr_Acum31ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDevDdan.</summary>
        /// <value>Dtr_Acum31SinDevDdan.</value>
        public long? Dtr_Acum31SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPEDdan.</summary>
        /// <value>Dtr_Acum31CreditoIPEDdan.</value>
        public long? Dtr_Acum31CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21LirDdan.</summary>
        /// <value>Dtr_CreditoImpTasaEx21LirDdan.</value>
        public long? Dtr_CreditoImpTasaEx21LirDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDevNoImp.</summary>
        /// <value>Dtr_Acum01SinDevNoImp.</value>
        public long? Dtr_Acum01SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01ConDevNoImp.</summary>
        /// <value>Dtr_Acum01ConDevNoImp.</value>
        public long? Dtr_Acum01ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ImputacionesRap.</summary>
        /// <value>Dtr_ImputacionesRap.</value>
        public long? Dtr_ImputacionesRap { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_MontoHistorico.</summary>
        /// <value>Dtr_MontoHistorico.</value>
        public long Dtr_MontoHistorico { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Fecha.</summary>
        /// <value>Dtr_Fecha.</value>
        public DateTime Dtr_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_MontoActualizado.</summary>
        /// <value>Dtr_MontoActualizado.</value>
        public long Dtr_MontoActualizado { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ImputarIsfut.</summary>
        /// <value>Dtr_ImputarIsfut.</value>
        public bool Dtr_ImputarIsfut { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasExcesoDistrD.</summary>
        /// <value>Dtr_RentasExcesoDistrD.</value>
        public long? Dtr_RentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasG31121983.</summary>
        /// <value>Dtr_RentasG31121983.</value>
        public long? Dtr_RentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_RentasCapPopu.</summary>
        /// <value>Dtr_RentasCapPopu.</value>
        public long? Dtr_RentasCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestSinDevDdan.</summary>
        /// <value>Dtr_Acum01NoRestSinDevDdan.</value>
        public long? Dtr_Acum01NoRestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestConDevDdan.</summary>
        /// <value>Dtr_Acum01NoRestConDevDdan.</value>
        public long? Dtr_Acum01NoRestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestSinDevDdan.</summary>
        /// <value>Dtr_Acum01RestSinDevDdan.</value>
        public long? Dtr_Acum01RestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestConDevDdan.</summary>
        /// <value>Dtr_Acum01RestConDevDdan.</value>
        public long? Dtr_Acum01RestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPEDdan.</summary>
        /// <value>Dtr_Acum01CreditoIPEDdan.</value>
        public long? Dtr_Acum01CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito01Rai.</summary>
        /// <value>Dtr_ConCredito01Rai.</value>
        public long? Dtr_ConCredito01Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCredito31Rai.</summary>
        /// <value>Dtr_ConCredito31Rai.</value>
        public long? Dtr_ConCredito31Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_ConCreditoIDPCVoluntarioRai.</summary>
        /// <value>Dtr_ConCreditoIDPCVoluntarioRai.</value>
        public long? Dtr_ConCreditoIDPCVoluntarioRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_SinCreditoRai.</summary>
        /// <value>Dtr_SinCreditoRai.</value>
        public long? Dtr_SinCreditoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestSinDevRai.</summary>
        /// <value>Dtr_Acum01NoRestSinDevRai.</value>
        public long? Dtr_Acum01NoRestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01NoRestConDevRai.</summary>
        /// <value>Dtr_Acum01NoRestConDevRai.</value>
        public long? Dtr_Acum01NoRestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestSinDevRai.</summary>
        /// <value>Dtr_Acum01RestSinDevRai.</value>
        public long? Dtr_Acum01RestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01RestConDevRai.</summary>
        /// <value>Dtr_Acum01RestConDevRai.</value>
        public long? Dtr_Acum01RestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01CreditoIPERai.</summary>
        /// <value>Dtr_Acum01CreditoIPERai.</value>
        public long? Dtr_Acum01CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDevNoRai.</summary>
        /// <value>Dtr_Acum01SinDevNoRai.</value>
        public long? Dtr_Acum01SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01ConDevNoRai.</summary>
        /// <value>Dtr_Acum01ConDevNoRai.</value>
        public long? Dtr_Acum01ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31ConDevNoRai.</summary>
        /// <value>Dtr_Acum31ConDevNoRai.</value>
        public long? Dtr_Acum31ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31SinDevNoRai.</summary>
        /// <value>Dtr_Acum31SinDevNoRai.</value>
        public long? Dtr_Acum31SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum31CreditoIPERai.</summary>
        /// <value>Dtr_Acum31CreditoIPERai.</value>
        public long? Dtr_Acum31CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_CreditoImpTasaEx21LirRai.</summary>
        /// <value>Dtr_CreditoImpTasaEx21LirRai.</value>
        public long? Dtr_CreditoImpTasaEx21LirRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDevRaiAnio.</summary>
        /// <value>Dtr_Acum01SinDevRaiAnio.</value>
        public long? Dtr_Acum01SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01ConDevRaiAnio.</summary>
        /// <value>Dtr_Acum01ConDevRaiAnio.</value>
        public long? Dtr_Acum01ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_Acum01SinDevDdanAnio.</summary>
        /// <value>Dtr_Acum01SinDevDdanAnio.</value>
        public long? Dtr_Acum01SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDev.</summary>
        /// <value>Dtr_AcumNoRes2020SinDev.</value>
        public long? Dtr_AcumNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDev.</summary>
        /// <value>Dtr_AcumNoRes2020ConDev.</value>
        public long? Dtr_AcumNoRes2020ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRestConDev01.</summary>
        /// <value>Dtr_AcumNoRestConDev01.</value>
        public long? Dtr_AcumNoRestConDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDevDdan.</summary>
        /// <value>Dtr_AcumNoRes2020SinDevDdan.</value>
        public long? Dtr_AcumNoRes2020SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020SinDevRai.</summary>
        /// <value>Dtr_AcumNoRes2020SinDevRai.</value>
        public long? Dtr_AcumNoRes2020SinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDevDdan.</summary>
        /// <value>Dtr_AcumNoRes2020ConDevDdan.</value>
        public long? Dtr_AcumNoRes2020ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRes2020ConDevRai.</summary>
        /// <value>Dtr_AcumNoRes2020ConDevRai.</value>
        public long? Dtr_AcumNoRes2020ConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumNoRestSinDev01.</summary>
        /// <value>Dtr_AcumNoRestSinDev01.</value>
        public long? Dtr_AcumNoRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumRestSinDev01.</summary>
        /// <value>Dtr_AcumRestSinDev01.</value>
        public long? Dtr_AcumRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Dtr_AcumRestConDev01.</summary>
        /// <value>Dtr_AcumRestConDev01.</value>
        public long? Dtr_AcumRestConDev01 { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Sac_Id to the
        /// ShrT_SocioAccionista row.
        /// </summary>
        public virtual ShrT_SocioAccionista ShrT_SocioAccionista { set; get; }
    }
}
