namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    /// <summary>
    /// Opening balances of every register, all nullable longs. Sab_Id is the key.
    /// </summary>
    public class ShrT_SaldoInicialBase
    {
        /// <summary>Obtiene o establece el valor de Sab_Id.</summary>
        /// <value>Sab_Id.</value>
        public int Sab_Id { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Rap.</summary>
        /// <value>Sab_Rap.</value>
        public long? Sab_Rap { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Rai.</summary>
        /// <value>Sab_Rai.</value>
        public long? Sab_Rai { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_UtilAcum.</summary>
        /// <value>Sab_UtilAcum.</value>
        public long? Sab_UtilAcum { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_FutPositivo.</summary>
        /// <value>Sab_FutPositivo.</value>
        public long? Sab_FutPositivo { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Ddan.</summary>
        /// <value>Sab_Ddan.</value>
        public long? Sab_Ddan { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Stut.</summary>
        /// <value>Sab_Stut.</value>
        public long? Sab_Stut { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RentaExenta.</summary>
        /// <value>Sab_RentaExenta.</value>
        public long? Sab_RentaExenta { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_INR.</summary>
        /// <value>Sab_INR.</value>
        public long? Sab_INR { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_OtrasRentas.</summary>
        /// <value>Sab_OtrasRentas.</value>
        public long? Sab_OtrasRentas { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RentasRap.</summary>
        /// <value>Sab_RentasRap.</value>
        public long? Sab_RentasRap { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RentasIsFut.</summary>
        /// <value>Sab_RentasIsFut.</value>
        public long? Sab_RentasIsFut { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01NoRestDev.</summary>
        /// <value>Sab_Acum01NoRestDev.</value>
        public long? Sab_Acum01NoRestDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01NoRestConDev.</summary>
        /// <value>Sab_Acum01NoRestConDev.</value>
        public long? Sab_Acum01NoRestConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01RestSinDev.</summary>
        /// <value>Sab_Acum01RestSinDev.</value>
        public long? Sab_Acum01RestSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01RestConDev.</summary>
        /// <value>Sab_Acum01RestConDev.</value>
        public long? Sab_Acum01RestConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01SinDev.</summary>
        /// <value>Sab_Acum01SinDev.</value>
        public long? Sab_Acum01SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum01ConDev.</summary>
        /// <value>Sab_Acum01ConDev.</value>
        public long? Sab_Acum01ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Credito01Ipe.</summary>
        /// <value>Sab_Credito01Ipe.</value>
        public long? Sab_Credito01Ipe { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum31ConDev.</summary>
        /// <value>Sab_Acum31ConDev.</value>
        public long? Sab_Acum31ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Acum31SinDev.</summary>
        /// <value>Sab_Acum31SinDev.</value>
        public long? Sab_Acum31SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Credito31Ipe.</summary>
        /// <value>Sab_Credito31Ipe.</value>
        public long? Sab_Credito31Ipe { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_CreditoImptoExArt21.</summary>
        /// <value>Sab_CreditoImptoExArt21.</value>
        public long? Sab_CreditoImptoExArt21 { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_CreditoImptoExArt2140.</summary>
        /// <value>Sab_CreditoImptoExArt2140.</value>
        public long? Sab_CreditoImptoExArt2140 { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_CreditoImptoExArt2130.</summary>
        /// <value>Sab_CreditoImptoExArt2130.</value>
        public long? Sab_CreditoImptoExArt2130 { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_CreditoImptoExArt2115.</summary>
        /// <value>Sab_CreditoImptoExArt2115.</value>
        public long? Sab_CreditoImptoExArt2115 { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_CPTInicial.</summary>
        /// <value>Sab_CPTInicial.</value>
        public long? Sab_CPTInicial { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_Renex14tera.</summary>
        /// <value>Sab_Renex14tera.</value>
        public long? Sab_Renex14tera { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RentasRapMasOtras.</summary>
        /// <value>Sab_RentasRapMasOtras.</value>
        public long? Sab_RentasRapMasOtras { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RenCapPopu.</summary>
        /// <value>Sab_RenCapPopu.</value>
        public long? Sab_RenCapPopu { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBRentasExcesoDistrD.</summary>
        /// <value>Sab_RegBRentasExcesoDistrD.</value>
        public long? Sab_RegBRentasExcesoDistrD { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBRentasG31121983.</summary>
        /// <value>Sab_RegBRentasG31121983.</value>
        public long? Sab_RegBRentasG31121983 { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBNoRes2020SinDev.</summary>
        /// <value>Sab_RegBNoRes2020SinDev.</value>
        public long? Sab_RegBNoRes2020SinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBNoRes2020ConDev.</summary>
        /// <value>Sab_RegBNoRes2020ConDev.</value>
        public long? Sab_RegBNoRes2020ConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBSacEspResSinDev.</summary>
        /// <value>Sab_RegBSacEspResSinDev.</value>
        public long? Sab_RegBSacEspResSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBSacEspResConDev.</summary>
        /// <value>Sab_RegBSacEspResConDev.</value>
        public long? Sab_RegBSacEspResConDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBSacEspGenSinDev.</summary>
        /// <value>Sab_RegBSacEspGenSinDev.</value>
        public long? Sab_RegBSacEspGenSinDev { set; get; }
        /// <summary>Obtiene o establece el valor de Sab_RegBSacEspGenConDev.</summary>
        /// <value>Sab_RegBSacEspGenConDev.</value>
        public long? Sab_RegBSacEspGenConDev { set; get; }
    }
}
