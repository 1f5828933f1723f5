/*
 * Holds a set of balance lines as plain Int64 values and derives ResultadoBalance from them on
 * every read. Four income lines are added and fifteen cost lines are subtracted, while Id and
 * IdContribuyente take no part. Unset lines count as 0.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class ResBalanceDto
    {

        public int Id { get; set; }

        public int IdContribuyente { get; set; }
        public Int64 IngGiroPerDev { get; set; }
        public Int64 RentasFuenteExtranjera { get; set; }
        public Int64 InteresesPerDev { get; set; }
        public Int64 OtrosIngPerDev { get; set; }
        public Int64 CostoDirectoBienesServ { get; set; }
        public Int64 Remuneraciones { get; set; }
        public Int64 DepreFinancieraEjercicio { get; set; }
        public Int64 InteresesPagAdeu { get; set; }
        public Int64 GastosDonaciones { get; set; }
        public Int64 OtrosGastosFinancieros { get; set; }
        public Int64 GastosInvDesCertif { get; set; }
        public Int64 GastosInvDesNoCertif { get; set; }
        public Int64 CostosGasRtasFuenteExt { get; set; }
        public Int64 GastosImpRtaImpDiferido { get; set; }

        /// <summary>
        /// These four and GastoClienteUsuario are also subtracted in ResultadoBalance; a new line
        /// does not count until it is added to that getter.
        /// </summary>
        public Int64 GastoAdqSuperNegocios { get; set; }
        public Int64 OtrosGasDeducIngBrutos { get; set; }
        public Int64 Arriendos { get; set; }
        public Int64 GastosMedioAmbiente { get; set; }

        public Int64 GastoClienteUsuario { get; set; }

        /// <summary>
        /// Example: IngGiroPerDev 5000 and InteresesPerDev 200, less CostoDirectoBienesServ 3000
        /// and Remuneraciones 1000, give 1200. There is no floor at 0, so costs above income give a
        /// negative result.
        /// </summary>
        public Int64 ResultadoBalance
        {
            get
            {
                return this.IngGiroPerDev +
                this.RentasFuenteExtranjera +
                this.InteresesPerDev +
                this.OtrosIngPerDev -
                this.CostoDirectoBienesServ -
                this.Remuneraciones -
                this.DepreFinancieraEjercicio -
                this.InteresesPagAdeu -
                this.GastosDonaciones -
                this.OtrosGastosFinancieros -
                this.GastosInvDesCertif -
                this.GastosInvDesNoCertif -
                this.CostosGasRtasFuenteExt -
                this.GastosImpRtaImpDiferido -
                this.GastoAdqSuperNegocios -
                this.OtrosGasDeducIngBrutos -
                this.Arriendos -
                this.GastosMedioAmbiente -
                this.GastoClienteUsuario;
            }
        }


    }
}
