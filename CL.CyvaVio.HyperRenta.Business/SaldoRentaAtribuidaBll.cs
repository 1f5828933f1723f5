/*
 * Static pass-through methods that read and save a single SaldoRentaAtribuidaDto through
 * SaldoRentaAtribuidaDal. There is no delete method, and nothing is checked here.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class SaldoRentaAtribuidaBll
    {
        public static SaldoRentaAtribuidaDto ObtenerSaldoRentaAtribuida()
        {
            return SaldoRentaAtribuidaDal.ObtenerSaldoRentaAtribuida();
        }

        public static void GuardarSaldoRentaAtribuida(SaldoRentaAtribuidaDto ent)
        {
            SaldoRentaAtribuidaDal.GuardarSaldoRentaAtribuida(ent);
        }
    }
}
