/*
 * Static pass-through methods that read, delete and save a single SaldoSemiIntegradoDto through
 * SaldoSemiIntegradoDal, holding no state.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class SaldoSemiIntegradoBll
    {
        public static SaldoSemiIntegradoDto ObtenerSaldoSemiIntegrado()
        {
            return SaldoSemiIntegradoDal.ObtenerSaldoSemiIntegrado();
        }

        /// <summary>
        /// Takes no id, so the data layer alone decides which records the deletion affects.
        /// </summary>
        public static void EliminarSaldoSemiIntegrado()
        {
            SaldoSemiIntegradoDal.EliminarSaldoSemiIntegrado();
        }

        public static void GuardarSaldoSemiIntegrado(SaldoSemiIntegradoDto ent)
        {
            SaldoSemiIntegradoDal.GuardarSaldoSemiIntegrado(ent);
        }
    }
}
