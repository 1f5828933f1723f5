/*
 * Puts a large group of running figures held by MotorRegimenBBll back to zero: one field of its
 * own, many properties on the book objects held in libroDdanBll, libroRexBll, libroRaiBll,
 * libroSacBll and libroStutBll, and six composition objects. Control takes one straight path
 * through a single private method, with no loops, no calls and no return value, and each block
 * writes the literal 0 into a fixed list of properties. All of these objects are instance state
 * shared with the rest of the partial class, so the reset changes what any other member reads
 * afterwards. Four book objects are checked for null and skipped when absent, libroStutBll is
 * written without a check, and the six composition objects are reset together only when
 * composionAcumRetDiv is present.
 */
namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    using System;

    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Entity;
    using CL.CyvaVio.HyperRenta.Util;
    using CrossCutting;
    public partial class MotorRegimenBBll : MotorCalculoBaseBll, IDisposable
    {
        #region private methods
                /// <summary>
                /// Works only by assignment: nothing is read before it is written, so the outcome
                /// does not depend on the values already there, and a second call writes the same
                /// zeros again. Any field or property not named here keeps its current value, so a
                /// property added later to one of these objects stays untouched unless a matching
                /// line is added to its block below.
                /// </summary>
                private void LimpiaTotalesComposicion()
        {
            // This field is zeroed first and outside any null check, so it is cleared even when
            // none of the book objects below has been assigned.
            this.saldoRetDivIsFutNoImp = 0;

            // Each book object is reset only when the reference is set; a null one is skipped
            // without error, since there is then nothing to clear.
            if (this.libroDdanBll != null)
            {
                this.libroDdanBll.TotalMontoImputado = 0;
            }

            // libroRexBll has eight TotalMontoImputado properties, one per suffix, and all eight
            // are zeroed here so that no single category keeps a figure from before the call.
            if (this.libroRexBll != null)
            {
                this.libroRexBll.TotalMontoImputadoINR = 0;
                this.libroRexBll.TotalMontoImputadoOtrasRentas = 0;
                this.libroRexBll.TotalMontoImputadoRentasExentas = 0;
                this.libroRexBll.TotalMontoImputadoRentasRap = 0;
                this.libroRexBll.TotalMontoImputadoRtaIsFut = 0;
                this.libroRexBll.TotalMontoImputadoRegBRentasExcesoDistrD = 0;
                this.libroRexBll.TotalMontoImputadoRegBRentasG31121983 = 0;
                this.libroRexBll.TotalMontoImputadoRenCapPopu = 0;
            }

            // libroRaiBll has a single total, handled the same way as the one on libroDdanBll.
            if (this.libroRaiBll != null)
            {
                this.libroRaiBll.TotalMontoImputado = 0;
            }

            // libroSacBll carries the largest set, sixty properties laid out as six runs of ten:
            // Ddan, DdanAnio, Rai, RaiAnio, NoImp, and a closing run of RegBNoRes2020 pairs.
            if (this.libroSacBll != null)
            {
                this.libroSacBll.CreditosDdanAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanAcum01NoRestSinDev = 0;
                this.libroSacBll.CreditosDdanAcum01NoRestConDev = 0;
                this.libroSacBll.CreditosDdanAcum01RestSinDev = 0;
                this.libroSacBll.CreditosDdanAcum01RestConDev = 0;
                this.libroSacBll.CreditosDdanCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosDdanAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanCreditoTotDisponible = 0;
                // The Anio run repeats the Ddan run property for property, and both must be
                // zeroed; clearing just one of them would leave a prior value standing in the
                // other.
                this.libroSacBll.CreditosDdanAnioAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum01NoRestSinDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum01NoRestConDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum01RestSinDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum01RestConDev = 0;
                this.libroSacBll.CreditosDdanAnioCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosDdanAnioAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosDdanAnioAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosDdanAnioCreditoTotDisponible = 0;
                // The Rai run follows the same ten-property pattern as Ddan, with the Acum01,
                // Acum31 and CreditoTotDisponible properties in the same order.
                this.libroSacBll.CreditosRaiAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosRaiAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosRaiAcum01NoRestSinDev = 0;
                this.libroSacBll.CreditosRaiAcum01NoRestConDev = 0;
                this.libroSacBll.CreditosRaiAcum01RestSinDev = 0;
                this.libroSacBll.CreditosRaiAcum01RestConDev = 0;
                this.libroSacBll.CreditosRaiCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosRaiAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosRaiAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosRaiCreditoTotDisponible = 0;
                // RaiAnio repeats the Rai run in the same way that DdanAnio repeats Ddan.
                this.libroSacBll.CreditosRaiAnioAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum01NoRestSinDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum01NoRestConDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum01RestSinDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum01RestConDev = 0;
                this.libroSacBll.CreditosRaiAnioCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosRaiAnioAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosRaiAnioAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosRaiAnioCreditoTotDisponible = 0;
                // NoImp has only the single run of ten and no Anio counterpart in this block.
                this.libroSacBll.CreditosNoImpAcum01SinDerechoDev = 0;
                this.libroSacBll.CreditosNoImpAcum01ConDerechoDev = 0;
                this.libroSacBll.CreditosNoImpAcum01NoRestSinDev = 0;
                this.libroSacBll.CreditosNoImpAcum01NoRestConDev = 0;
                this.libroSacBll.CreditosNoImpAcum01RestSinDev = 0;
                this.libroSacBll.CreditosNoImpAcum01RestConDev = 0;
                this.libroSacBll.CreditosNoImpCreditoTotDisponible01 = 0;
                this.libroSacBll.CreditosNoImpAcum31ConDerechoDev = 0;
                this.libroSacBll.CreditosNoImpAcum31SinDerechoDev = 0;
                this.libroSacBll.CreditosNoImpCreditoTotDisponible = 0;
                // These ten properties form five SinDev and ConDev pairs, one each for the Ddan,
                // NoImp, Rai, RaiAnio and DdanAnio prefixes, and each pair is zeroed together.
                this.libroSacBll.CreditosDdanRegBNoRes2020SinDev = 0;
                this.libroSacBll.CreditosDdanRegBNoRes2020ConDev = 0;
                this.libroSacBll.CreditosNoImpnRegBNoRes2020SinDev = 0;
                this.libroSacBll.CreditosNoImpRegBNoRes2020ConDev = 0;
                this.libroSacBll.CreditosRaiRegBNoRes2020SinDev = 0;
                this.libroSacBll.CreditosRaiRegBNoRes2020ConDev = 0;
                this.libroSacBll.CreditosRaiAnioRegBNoRes2020SinDev = 0;
                this.libroSacBll.CreditosRaiAnioRegBNoRes2020ConDev = 0;
                this.libroSacBll.CreditosDdanAnioRegBNoRes2020SinDev = 0;
                this.libroSacBll.CreditosDdanAnioRegBNoRes2020ConDev = 0;
            }

            // Unlike the four book objects above, libroStutBll is used without a null test, so
            // this method requires it to be assigned. If it is null, a NullReferenceException
            // stops the method here, leaving every earlier block zeroed and all six composition
            // objects unchanged.
            this.libroStutBll.TotalMontoImputado = 0;

            // Only composionAcumRetDiv is tested, yet all six composition objects are written
            // inside this block. When it is non-null the other five must be non-null too, and when
            // it is null none of the six is reset.
            if (this.composionAcumRetDiv != null)
            {
                // Each composition object has the same twenty-two properties zeroed in the same
                // order, from ConCredito01 down to Total, so a property added to one group belongs
                // in all six.
                this.composionAcumRetDiv.ConCredito01 = 0;
                this.composionAcumRetDiv.ConCredito31 = 0;
                this.composionAcumRetDiv.SinCredito = 0;
                this.composionAcumRetDiv.RentasExentas = 0;
                this.composionAcumRetDiv.INR = 0;
                this.composionAcumRetDiv.OtrasRentas = 0;
                this.composionAcumRetDiv.RentasRAP = 0;
                this.composionAcumRetDiv.RentasIsFut = 0;
                this.composionAcumRetDiv.RentasExcesoDistrD = 0;
                this.composionAcumRetDiv.RentasG31121983 = 0;
                this.composionAcumRetDiv.RentasCapPopu = 0;
                this.composionAcumRetDiv.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDiv.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDiv.Acum01SinDev = 0;
                this.composionAcumRetDiv.Acum01ConDev = 0;
                this.composionAcumRetDiv.Acum01CreditoIPE = 0;
                this.composionAcumRetDiv.Acum31ConDev = 0;
                this.composionAcumRetDiv.Acum31SinDev = 0;
                this.composionAcumRetDiv.Acum31CreditoIPE = 0;
                this.composionAcumRetDiv.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDiv.DevCapitalArt17 = 0;
                // Total is cleared along with the other properties of this object instead of being
                // left to hold a figure from before the call.
                this.composionAcumRetDiv.Total = 0;

                // The Ddan composition gets the identical twenty-two zero assignments; its suffix
                // matches the Ddan prefix in the libroSacBll run above, although this method
                // creates no link between the two.
                this.composionAcumRetDivDdan.ConCredito01 = 0;
                this.composionAcumRetDivDdan.ConCredito31 = 0;
                this.composionAcumRetDivDdan.SinCredito = 0;
                this.composionAcumRetDivDdan.RentasExentas = 0;
                this.composionAcumRetDivDdan.INR = 0;
                this.composionAcumRetDivDdan.OtrasRentas = 0;
                this.composionAcumRetDivDdan.RentasRAP = 0;
                this.composionAcumRetDivDdan.RentasIsFut = 0;
                this.composionAcumRetDivDdan.RentasExcesoDistrD = 0;
                this.composionAcumRetDivDdan.RentasG31121983 = 0;
                this.composionAcumRetDivDdan.RentasCapPopu = 0;
                this.composionAcumRetDivDdan.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDivDdan.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDivDdan.Acum01SinDev = 0;
                this.composionAcumRetDivDdan.Acum01ConDev = 0;
                this.composionAcumRetDivDdan.Acum01CreditoIPE = 0;
                this.composionAcumRetDivDdan.Acum31ConDev = 0;
                this.composionAcumRetDivDdan.Acum31SinDev = 0;
                this.composionAcumRetDivDdan.Acum31CreditoIPE = 0;
                this.composionAcumRetDivDdan.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivDdan.DevCapitalArt17 = 0;
                this.composionAcumRetDivDdan.Total = 0;

                // The NoImp composition is reset next, using the same property list as the two
                // before it.
                this.composionAcumRetDivNoImp.ConCredito01 = 0;
                this.composionAcumRetDivNoImp.ConCredito31 = 0;
                this.composionAcumRetDivNoImp.SinCredito = 0;
                this.composionAcumRetDivNoImp.RentasExentas = 0;
                this.composionAcumRetDivNoImp.INR = 0;
                this.composionAcumRetDivNoImp.OtrasRentas = 0;
                this.composionAcumRetDivNoImp.RentasRAP = 0;
                this.composionAcumRetDivNoImp.RentasIsFut = 0;
                this.composionAcumRetDivNoImp.RentasExcesoDistrD = 0;
                this.composionAcumRetDivNoImp.RentasG31121983 = 0;
                this.composionAcumRetDivNoImp.RentasCapPopu = 0;
                this.composionAcumRetDivNoImp.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDivNoImp.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDivNoImp.Acum01SinDev = 0;
                this.composionAcumRetDivNoImp.Acum01ConDev = 0;
                this.composionAcumRetDivNoImp.Acum01CreditoIPE = 0;
                this.composionAcumRetDivNoImp.Acum31ConDev = 0;
                this.composionAcumRetDivNoImp.Acum31SinDev = 0;
                this.composionAcumRetDivNoImp.Acum31CreditoIPE = 0;
                this.composionAcumRetDivNoImp.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivNoImp.DevCapitalArt17 = 0;
                this.composionAcumRetDivNoImp.Total = 0;

                // The Rai composition follows, again with all twenty-two properties set to zero.
                this.composionAcumRetDivRai.ConCredito01 = 0;
                this.composionAcumRetDivRai.ConCredito31 = 0;
                this.composionAcumRetDivRai.SinCredito = 0;
                this.composionAcumRetDivRai.RentasExentas = 0;
                this.composionAcumRetDivRai.INR = 0;
                this.composionAcumRetDivRai.OtrasRentas = 0;
                this.composionAcumRetDivRai.RentasRAP = 0;
                this.composionAcumRetDivRai.RentasIsFut = 0;
                this.composionAcumRetDivRai.RentasExcesoDistrD = 0;
                this.composionAcumRetDivRai.RentasG31121983 = 0;
                this.composionAcumRetDivRai.RentasCapPopu = 0;
                this.composionAcumRetDivRai.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDivRai.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDivRai.Acum01SinDev = 0;
                this.composionAcumRetDivRai.Acum01ConDev = 0;
                this.composionAcumRetDivRai.Acum01CreditoIPE = 0;
                this.composionAcumRetDivRai.Acum31ConDev = 0;
                this.composionAcumRetDivRai.Acum31SinDev = 0;
                this.composionAcumRetDivRai.Acum31CreditoIPE = 0;
                this.composionAcumRetDivRai.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivRai.DevCapitalArt17 = 0;
                this.composionAcumRetDivRai.Total = 0;

                // DdanAnio is the first of two Anio composition objects; like the Anio runs on
                // libroSacBll, it is cleared separately from its Ddan counterpart.
                this.composionAcumRetDivDdanAnio.ConCredito01 = 0;
                this.composionAcumRetDivDdanAnio.ConCredito31 = 0;
                this.composionAcumRetDivDdanAnio.SinCredito = 0;
                this.composionAcumRetDivDdanAnio.RentasExentas = 0;
                this.composionAcumRetDivDdanAnio.INR = 0;
                this.composionAcumRetDivDdanAnio.OtrasRentas = 0;
                this.composionAcumRetDivDdanAnio.RentasRAP = 0;
                this.composionAcumRetDivDdanAnio.RentasIsFut = 0;
                this.composionAcumRetDivDdanAnio.RentasExcesoDistrD = 0;
                this.composionAcumRetDivDdanAnio.RentasG31121983 = 0;
                this.composionAcumRetDivDdanAnio.RentasCapPopu = 0;
                this.composionAcumRetDivDdanAnio.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDivDdanAnio.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDivDdanAnio.Acum01SinDev = 0;
                this.composionAcumRetDivDdanAnio.Acum01ConDev = 0;
                this.composionAcumRetDivDdanAnio.Acum01CreditoIPE = 0;
                this.composionAcumRetDivDdanAnio.Acum31ConDev = 0;
                this.composionAcumRetDivDdanAnio.Acum31SinDev = 0;
                this.composionAcumRetDivDdanAnio.Acum31CreditoIPE = 0;
                this.composionAcumRetDivDdanAnio.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivDdanAnio.DevCapitalArt17 = 0;
                this.composionAcumRetDivDdanAnio.Total = 0;

                // RaiAnio is the last group, and its block has the same shape as every other
                // composition group.
                this.composionAcumRetDivRaiAnio.ConCredito01 = 0;
                this.composionAcumRetDivRaiAnio.ConCredito31 = 0;
                this.composionAcumRetDivRaiAnio.SinCredito = 0;
                this.composionAcumRetDivRaiAnio.RentasExentas = 0;
                this.composionAcumRetDivRaiAnio.INR = 0;
                this.composionAcumRetDivRaiAnio.OtrasRentas = 0;
                this.composionAcumRetDivRaiAnio.RentasRAP = 0;
                this.composionAcumRetDivRaiAnio.RentasIsFut = 0;
                this.composionAcumRetDivRaiAnio.RentasExcesoDistrD = 0;
                this.composionAcumRetDivRaiAnio.RentasG31121983 = 0;
                this.composionAcumRetDivRaiAnio.RentasCapPopu = 0;
                this.composionAcumRetDivRaiAnio.AcumNoRestSinDev2020 = 0;
                this.composionAcumRetDivRaiAnio.AcumNoRestConDev2020 = 0;
                this.composionAcumRetDivRaiAnio.Acum01SinDev = 0;
                this.composionAcumRetDivRaiAnio.Acum01ConDev = 0;
                this.composionAcumRetDivRaiAnio.Acum01CreditoIPE = 0;
                this.composionAcumRetDivRaiAnio.Acum31ConDev = 0;
                this.composionAcumRetDivRaiAnio.Acum31SinDev = 0;
                this.composionAcumRetDivRaiAnio.Acum31CreditoIPE = 0;
                this.composionAcumRetDivRaiAnio.CreditoImpTasaEx21Lir = 0;
                this.composionAcumRetDivRaiAnio.DevCapitalArt17 = 0;
                // This is the final write of the reset. Once it runs without an exception and
                // composionAcumRetDiv is present, every value named in this method reads zero.
                this.composionAcumRetDivRaiAnio.Total = 0;
            }
        }
        #endregion
    }
}
