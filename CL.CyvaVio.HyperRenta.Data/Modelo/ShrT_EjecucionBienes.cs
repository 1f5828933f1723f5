using System;

namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Use of company assets by a partner, with its imputation to every tax register. The amount
    /// columns follow the same suffix families as ShrT_DistribucionRetiro and are nullable longs.
    /// Ejb_Id is the key.
    /// </summary>
    public class ShrT_EjecucionBienes
    {
        /// <summary>Obtiene o establece el valor de Ejb_Id.</summary>
        /// <value>Ejb_Id.</value>
        public int Ejb_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sac_Id.</summary>
        /// <value>Sac_Id.</value>
        public int Sac_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31DdanAnio.</summary>
        /// <value>Ejb_ConCredito31DdanAnio.</value>
        public long? Ejb_ConCredito31DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31RaiAnio.</summary>
        /// <value>Ejb_ConCredito31RaiAnio.</value>
        public long? Ejb_ConCredito31RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31NoImp.</summary>
        /// <value>Ejb_ConCredito31NoImp.</value>
        public long? Ejb_ConCredito31NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01RaiAnio.</summary>
        /// <value>Ejb_ConCredito01RaiAnio.</value>
        public long? Ejb_ConCredito01RaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntarioRaiAnio.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntarioRaiAnio.</value>
        public long? Ejb_ConCreditoIDPCVoluntarioRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCreditoNoRaiAnio.</summary>
        /// <value>Ejb_SinCreditoNoRaiAnio.</value>
        public long? Ejb_SinCreditoNoRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01DdanAnio.</summary>
        /// <value>Ejb_ConCredito01DdanAnio.</value>
        public long? Ejb_ConCredito01DdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntarioDdanAnio.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntarioDdanAnio.</value>
        public long? Ejb_ConCreditoIDPCVoluntarioDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCreditoDdanAnio.</summary>
        /// <value>Ejb_SinCreditoDdanAnio.</value>
        public long? Ejb_SinCreditoDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasExentasAnio.</summary>
        /// <value>Ejb_RentasExentasAnio.</value>
        public long? Ejb_RentasExentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_INRAnio.</summary>
        /// <value>Ejb_INRAnio.</value>
        public long? Ejb_INRAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_OtrasRentasAnio.</summary>
        /// <value>Ejb_OtrasRentasAnio.</value>
        public long? Ejb_OtrasRentasAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasRAPAnio.</summary>
        /// <value>Ejb_RentasRAPAnio.</value>
        public long? Ejb_RentasRAPAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasIsFutAnio.</summary>
        /// <value>Ejb_RentasIsFutAnio.</value>
        public long? Ejb_RentasIsFutAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasExcesoDistrDAnio.</summary>
        /// <value>Ejb_RentasExcesoDistrDAnio.</value>
        public long? Ejb_RentasExcesoDistrDAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasG31121983Anio.</summary>
        /// <value>Ejb_RentasG31121983Anio.</value>
        public long? Ejb_RentasG31121983Anio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasCapPopuAnio.</summary>
        /// <value>Ejb_RentasCapPopuAnio.</value>
        public long? Ejb_RentasCapPopuAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestSinDevDdanAnio.</summary>
        /// <value>Ejb_Acum01NoRestSinDevDdanAnio.</value>
        public long? Ejb_Acum01NoRestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestSinDevRaiAnio.</summary>
        /// <value>Ejb_Acum01NoRestSinDevRaiAnio.</value>
        public long? Ejb_Acum01NoRestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestSinDevNoImp.</summary>
        /// <value>Ejb_Acum01NoRestSinDevNoImp.</value>
        public long? Ejb_Acum01NoRestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestConDevDdanAnio.</summary>
        /// <value>Ejb_Acum01NoRestConDevDdanAnio.</value>
        public long? Ejb_Acum01NoRestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestConDevRaiAnio.</summary>
        /// <value>Ejb_Acum01NoRestConDevRaiAnio.</value>
        public long? Ejb_Acum01NoRestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestConDevNoImp.</summary>
        /// <value>Ejb_Acum01NoRestConDevNoImp.</value>
        public long? Ejb_Acum01NoRestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020SinDevDdanAnio.</summary>
        /// <value>Ejb_AcumNoRes2020SinDevDdanAnio.</value>
        public long? Ejb_AcumNoRes2020SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020SinDevRaiAnio.</summary>
        /// <value>Ejb_AcumNoRes2020SinDevRaiAnio.</value>
        public long? Ejb_AcumNoRes2020SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020SinDevNoImp.</summary>
        /// <value>Ejb_AcumNoRes2020SinDevNoImp.</value>
        public long? Ejb_AcumNoRes2020SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020ConDevDdanAnio.</summary>
        /// <value>Ejb_AcumNoRes2020ConDevDdanAnio.</value>
        public long? Ejb_AcumNoRes2020ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020ConDevRaiAnio.</summary>
        /// <value>Ejb_AcumNoRes2020ConDevRaiAnio.</value>
        public long? Ejb_AcumNoRes2020ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020ConDevNoImp.</summary>
        /// <value>Ejb_AcumNoRes2020ConDevNoImp.</value>
        public long? Ejb_AcumNoRes2020ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestSinDevDdanAnio.</summary>
        /// <value>Ejb_Acum01RestSinDevDdanAnio.</value>
        public long? Ejb_Acum01RestSinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestSinDevRaiAnio.</summary>
        /// <value>Ejb_Acum01RestSinDevRaiAnio.</value>
        public long? Ejb_Acum01RestSinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestSinDevNoImp.</summary>
        /// <value>Ejb_Acum01RestSinDevNoImp.</value>
        public long? Ejb_Acum01RestSinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestConDevDdanAnio.</summary>
        /// <value>Ejb_Acum01RestConDevDdanAnio.</value>
        public long? Ejb_Acum01RestConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestConDevRaiAnio.</summary>
        /// <value>Ejb_Acum01RestConDevRaiAnio.</value>
        public long? Ejb_Acum01RestConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestConDevNoImp.</summary>
        /// <value>Ejb_Acum01RestConDevNoImp.</value>
        public long? Ejb_Acum01RestConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPEDdanAnio.</summary>
        /// <value>Ejb_Acum01CreditoIPEDdanAnio.</value>
        public long? Ejb_Acum01CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPERaiAnio.</summary>
        /// <value>Ejb_Acum01CreditoIPERaiAnio.</value>
        public long? Ejb_Acum01CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPENoImp.</summary>
        /// <value>Ejb_Acum01CreditoIPENoImp.</value>
        public long? Ejb_Acum01CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDevDdanAnio.</summary>
        /// <value>Ejb_Acum31ConDevDdanAnio.</value>
        public long? Ejb_Acum31ConDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDevRaiAnio.</summary>
        /// <value>Ejb_Acum31ConDevRaiAnio.</value>
        public long? Ejb_Acum31ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDevNoImp.</summary>
        /// <value>Ejb_Acum31ConDevNoImp.</value>
        public long? Ejb_Acum31ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDevDdanAnio.</summary>
        /// <value>Ejb_Acum31SinDevDdanAnio.</value>
        public long? Ejb_Acum31SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDevRaiAnio.</summary>
        /// <value>Ejb_Acum31SinDevRaiAnio.</value>
        public long? Ejb_Acum31SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDevNoImp.</summary>
        /// <value>Ejb_Acum31SinDevNoImp.</value>
        public long? Ejb_Acum31SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPEDdanAnio.</summary>
        /// <value>Ejb_Acum31CreditoIPEDdanAnio.</value>
        public long? Ejb_Acum31CreditoIPEDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPERaiAnio.</summary>
        /// <value>Ejb_Acum31CreditoIPERaiAnio.</value>
        public long? Ejb_Acum31CreditoIPERaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPENoImp.</summary>
        /// <value>Ejb_Acum31CreditoIPENoImp.</value>
        public long? Ejb_Acum31CreditoIPENoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21LirDdanAnio.</summary>
        /// <value>Ejb_CreditoImpTasaEx21LirDdanAnio.</value>
        public long? Ejb_CreditoImpTasaEx21LirDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21LirRaiAnio.</summary>
        /// <value>Ejb_CreditoImpTasaEx21LirRaiAnio.</value>
        public long? Ejb_CreditoImpTasaEx21LirRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21LirNoImp.</summary>
        /// <value>Ejb_CreditoImpTasaEx21LirNoImp.</value>
        public long? Ejb_CreditoImpTasaEx21LirNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCreditoNoImp.</summary>
        /// <value>Ejb_SinCreditoNoImp.</value>
        public long? Ejb_SinCreditoNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntarioNoImp.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntarioNoImp.</value>
        public long? Ejb_ConCreditoIDPCVoluntarioNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01NoImp.</summary>
        /// <value>Ejb_ConCredito01NoImp.</value>
        public long? Ejb_ConCredito01NoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Fecha.</summary>
        /// <value>Ejb_Fecha.</value>
        public DateTime Ejb_Fecha { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_TipConcepto.</summary>
        /// <value>Ejb_TipConcepto.</value>
        public int Ejb_TipConcepto { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Monto.</summary>
        /// <value>Ejb_Monto.</value>
        public long Ejb_Monto { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Total.</summary>
        /// <value>Ejb_Total.</value>
        public long? Ejb_Total { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01.</summary>
        /// <value>Ejb_ConCredito01.</value>
        public long? Ejb_ConCredito01 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31.</summary>
        /// <value>Ejb_ConCredito31.</value>
        public long? Ejb_ConCredito31 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntario.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntario.</value>
        public long? Ejb_ConCreditoIDPCVoluntario { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCredito.</summary>
        /// <value>Ejb_SinCredito.</value>
        public long? Ejb_SinCredito { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasExentas.</summary>
        /// <value>Ejb_RentasExentas.</value>
        public long? Ejb_RentasExentas { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_INR.</summary>
        /// <value>Ejb_INR.</value>
        public long? Ejb_INR { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_OtrasRentas.</summary>
        /// <value>Ejb_OtrasRentas.</value>
        public long? Ejb_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasRAP.</summary>
        /// <value>Ejb_RentasRAP.</value>
        public long? Ejb_RentasRAP { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasIsFut.</summary>
        /// <value>Ejb_RentasIsFut.</value>
        public long? Ejb_RentasIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasExcesoDistrD.</summary>
        /// <value>Ejb_RentasExcesoDistrD.</value>
        public long? Ejb_RentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasG31121983.</summary>
        /// <value>Ejb_RentasG31121983.</value>
        public long? Ejb_RentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_RentasCapPopu.</summary>
        /// <value>Ejb_RentasCapPopu.</value>
        public long? Ejb_RentasCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRestSinDev01.</summary>
        /// <value>Ejb_AcumNoRestSinDev01.</value>
        public long? Ejb_AcumNoRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRestConDev01.</summary>
        /// <value>Ejb_AcumNoRestConDev01.</value>
        public long? Ejb_AcumNoRestConDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumRestSinDev01.</summary>
        /// <value>Ejb_AcumRestSinDev01.</value>
        public long? Ejb_AcumRestSinDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumRestConDev01.</summary>
        /// <value>Ejb_AcumRestConDev01.</value>
        public long? Ejb_AcumRestConDev01 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPE.</summary>
        /// <value>Ejb_Acum01CreditoIPE.</value>
        public long? Ejb_Acum01CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDev.</summary>
        /// <value>Ejb_Acum31ConDev.</value>
        public long? Ejb_Acum31ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDev.</summary>
        /// <value>Ejb_Acum31SinDev.</value>
        public long? Ejb_Acum31SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPE.</summary>
        /// <value>Ejb_Acum31CreditoIPE.</value>
        public long? Ejb_Acum31CreditoIPE { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21Lir.</summary>
        /// <value>Ejb_CreditoImpTasaEx21Lir.</value>
        public long? Ejb_CreditoImpTasaEx21Lir { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_DevCapitalArt17.</summary>
        /// <value>Ejb_DevCapitalArt17.</value>
        public long? Ejb_DevCapitalArt17 { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01Ddan.</summary>
        /// <value>Ejb_ConCredito01Ddan.</value>
        public long? Ejb_ConCredito01Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31Ddan.</summary>
        /// <value>Ejb_ConCredito31Ddan.</value>
        public long? Ejb_ConCredito31Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntarioDdan.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntarioDdan.</value>
        public long? Ejb_ConCreditoIDPCVoluntarioDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCreditoDdan.</summary>
        /// <value>Ejb_SinCreditoDdan.</value>
        public long? Ejb_SinCreditoDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDevDdan.</summary>
        /// <value>Ejb_Acum01SinDevDdan.</value>
        public long? Ejb_Acum01SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01ConDevDdan.</summary>
        /// <value>Ejb_Acum01ConDevDdan.</value>
        public long? Ejb_Acum01ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDevDdan.</summary>
        /// <value>Ejb_Acum31ConDevDdan.</value>
        public long? Ejb_Acum31ConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDevDdan.</summary>
        /// <value>Ejb_Acum31SinDevDdan.</value>
        public long? Ejb_Acum31SinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPEDdan.</summary>
        /// <value>Ejb_Acum31CreditoIPEDdan.</value>
        public long? Ejb_Acum31CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21LirDdan.</summary>
        /// <value>Ejb_CreditoImpTasaEx21LirDdan.</value>
        public long? Ejb_CreditoImpTasaEx21LirDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDevNoImp.</summary>
        /// <value>Ejb_Acum01SinDevNoImp.</value>
        public long? Ejb_Acum01SinDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01ConDevNoImp.</summary>
        /// <value>Ejb_Acum01ConDevNoImp.</value>
        public long? Ejb_Acum01ConDevNoImp { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ImputacionesRap.</summary>
        /// <value>Ejb_ImputacionesRap.</value>
        public long? Ejb_ImputacionesRap { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestSinDevDdan.</summary>
        /// <value>Ejb_Acum01NoRestSinDevDdan.</value>
        public long? Ejb_Acum01NoRestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestConDevDdan.</summary>
        /// <value>Ejb_Acum01NoRestConDevDdan.</value>
        public long? Ejb_Acum01NoRestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestSinDevDdan.</summary>
        /// <value>Ejb_Acum01RestSinDevDdan.</value>
        public long? Ejb_Acum01RestSinDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestConDevDdan.</summary>
        /// <value>Ejb_Acum01RestConDevDdan.</value>
        public long? Ejb_Acum01RestConDevDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPEDdan.</summary>
        /// <value>Ejb_Acum01CreditoIPEDdan.</value>
        public long? Ejb_Acum01CreditoIPEDdan { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito01Rai.</summary>
        /// <value>Ejb_ConCredito01Rai.</value>
        public long? Ejb_ConCredito01Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCredito31Rai.</summary>
        /// <value>Ejb_ConCredito31Rai.</value>
        public long? Ejb_ConCredito31Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_ConCreditoIDPCVoluntarioRai.</summary>
        /// <value>Ejb_ConCreditoIDPCVoluntarioRai.</value>
        public long? Ejb_ConCreditoIDPCVoluntarioRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_SinCreditoRai.</summary>
        /// <value>Ejb_SinCreditoRai.</value>
        public long? Ejb_SinCreditoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestSinDevRai.</summary>
        /// <value>Ejb_Acum01NoRestSinDevRai.</value>
        public long? Ejb_Acum01NoRestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01NoRestConDevRai.</summary>
        /// <value>Ejb_Acum01NoRestConDevRai.</value>
        public long? Ejb_Acum01NoRestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestSinDevRai.</summary>
        /// <value>Ejb_Acum01RestSinDevRai.</value>
        public long? Ejb_Acum01RestSinDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01RestConDevRai.</summary>
        /// <value>Ejb_Acum01RestConDevRai.</value>
        public long? Ejb_Acum01RestConDevRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01CreditoIPERai.</summary>
        /// <value>Ejb_Acum01CreditoIPERai.</value>
        public long? Ejb_Acum01CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDevNoRai.</summary>
        /// <value>Ejb_Acum01SinDevNoRai.</value>
        public long? Ejb_Acum01SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01ConDevNoRai.</summary>
        /// <value>Ejb_Acum01ConDevNoRai.</value>
        public long? Ejb_Acum01ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31ConDevNoRai.</summary>
        /// <value>Ejb_Acum31ConDevNoRai.</value>
        public long? Ejb_Acum31ConDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31SinDevNoRai.</summary>
        /// <value>Ejb_Acum31SinDevNoRai.</value>
        public long? Ejb_Acum31SinDevNoRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum31CreditoIPERai.</summary>
        /// <value>Ejb_Acum31CreditoIPERai.</value>
        public long? Ejb_Acum31CreditoIPERai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_CreditoImpTasaEx21LirRai.</summary>
        /// <value>Ejb_CreditoImpTasaEx21LirRai.</value>
        public long? Ejb_CreditoImpTasaEx21LirRai { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDevRaiAnio.</summary>
        /// <value>Ejb_Acum01SinDevRaiAnio.</value>
        public long? Ejb_Acum01SinDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01ConDevRaiAnio.</summary>
        /// <value>Ejb_Acum01ConDevRaiAnio.</value>
        public long? Ejb_Acum01ConDevRaiAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDevDdanAnio.</summary>
        /// <value>Ejb_Acum01SinDevDdanAnio.</value>
        public long? Ejb_Acum01SinDevDdanAnio { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020SinDev.</summary>
        /// <value>Ejb_AcumNoRes2020SinDev.</value>
        public long? Ejb_AcumNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_AcumNoRes2020ConDev.</summary>
        /// <value>Ejb_AcumNoRes2020ConDev.</value>
        public long? Ejb_AcumNoRes2020ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01SinDev.</summary>
        /// <value>Ejb_Acum01SinDev.</value>
        public long? Ejb_Acum01SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Ejb_Acum01ConDev.</summary>
        /// <value>Ejb_Acum01ConDev.</value>
        public long? Ejb_Acum01ConDev { set; get; }
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily. It follows Sac_Id to the
        /// ShrT_SocioAccionista row.
        /// </summary>
        public virtual ShrT_SocioAccionista ShrT_SocioAccionista { set; get; }
    }
}
