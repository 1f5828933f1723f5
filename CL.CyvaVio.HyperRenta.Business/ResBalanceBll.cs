/*
 * Forwards the balance-summary refresh, read and save to ResBalanceDal. None of these methods adds
 * rules at this layer.
 */
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ResBalanceBll
    {
        public static void ActualizarResBalance()
        {
            Data.ResBalanceDal.ActualizarResBalance();
        }

        public static ResBalanceDto ObtenerResBalance()
        {
            return Data.ResBalanceDal.ObtenerResBalance();
        }

        public static ResBalanceDto GuardarResBalance(ResBalanceDto dto)
        {
            return Data.ResBalanceDal.GuardarResBalance(dto);
        }

    }
}
