/*
 * Single pass-through: ActualizaConexiones returns ConexionesDal's bool result unchanged, taking
 * no input.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ConexionesLegacyBll
    {
        public static bool ActualizaConexiones()
        {
            return ConexionesDal.ActualizaConexiones();
        }
    }
}
