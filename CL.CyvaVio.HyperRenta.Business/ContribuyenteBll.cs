/*
 * Static facade that forwards InsertarContribuyente and ObtenerContribuyente to ContribuyenteDal,
 * with no checks of its own.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class ContribuyenteBll
    {
        public static void InsertarContribuyente(ContribuyenteDto dto)
        {
            ContribuyenteDal.InsertarContribuyente(dto);
        }

        /// <summary>
        /// anioAnterior defaults to false and is always passed on to the Dal.
        /// </summary>
        public static ContribuyenteDto ObtenerContribuyente(int idContrib, bool anioAnterior = false)
        {
            return ContribuyenteDal.ObtenerContribuyente(idContrib, anioAnterior);
        }
    }
}
