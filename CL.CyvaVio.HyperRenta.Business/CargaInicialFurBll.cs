/*
 * Copies data between two data-layer classes: most methods read one list from CargaInicialFurDal
 * and hand it straight to a matching save method on ValoresTablasFurCargaDal, while the delete and
 * update methods call ValoresTablasFurCargaDal alone. No state is kept between calls, and no data
 * passes through the class from one method to another, so any ordering of the delete, load and
 * update steps is left to the caller. Three methods pass one list to two save calls in sequence.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Not declared static, yet every member is static, so an instance carries nothing.
    /// </summary>
    public class CargaInicialFurBll
    {
        public static void EliminaTablasFur()
        {
            ValoresTablasFurCargaDal.EliminaTablasFur();
        }

        public static void EliminaTablasFurRea()
        {
            ValoresTablasFurCargaDal.EliminaTablasFurRea();
        }

        public static void ObtieneFurAccionesCompradasSdo()
        {
            // The list is passed on without a null or empty check; the same read-then-save shape
            // repeats in each Obtiene method below.
            var listDto = CargaInicialFurDal.ObtieneFurAccionesCompradasSdo();
            ValoresTablasFurCargaDal.GuardarFurAccionesCompradasSdo(listDto);
        }

        public static void ObtieneFurConceptoRecibido()
        {
            var listDto = CargaInicialFurDal.ObtieneFurConceptoRecibido();
            ValoresTablasFurCargaDal.GuardarFurConceptoRecibido(listDto);
        }

        public static void ObtieneFurEmpresaFuente()
        {
            var listDto = CargaInicialFurDal.ObtieneFurEmpresaFuente();
            ValoresTablasFurCargaDal.GuardarFurEmpresaFuente(listDto);
        }

        public static void ObtieneFurModalidadInversion()
        {
            var listDto = CargaInicialFurDal.ObtieneFurModalidadInversion();
            ValoresTablasFurCargaDal.GuardarFurModalidadInversion(listDto);
        }

        public static void ObtieneFurReinversionDetalleAfecto()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleAfecto();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleAfecto(listDto);
        }

        public static void ObtieneFurReinversionDetalleExento()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleExento();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleExento(listDto);
        }

        public static void ObtieneFurReinversionDetalleNoRenta()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleNoRenta();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleNoRenta(listDto);
        }

        public static void ObtieneFurReinversionDetalleSdoAfecto()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleSdoAfecto();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleSdoAfecto(listDto);
            // Runs after the first save with the same list; if the first call throws, this one is
            // skipped, and no code here undoes a partial write.
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleAfectoActualiza(listDto);
        }

        public static void ObtieneFurReinversionDetalleSdoExento()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleSdoExento();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleSdoExento(listDto);
            // Same two-step save as above, applied to the list read here.
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleExentoActualiza(listDto);
        }

        public static void ObtieneFurReinversionDetalleSdoNoRenta()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleSdoNoRenta();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleSdoNoRenta(listDto);
            // Same two-step save again; an exception in the first call skips the second.
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleNoRentaActualiza(listDto);
        }

        public static void ObtieneFurReinversionDetalleTotales()
        {
            var listDto = CargaInicialFurDal.ObtieneFurReinversionDetalleTotales();
            ValoresTablasFurCargaDal.GuardarFurReinversionDetalleTotales(listDto);
        }

        /// <summary>
        /// Takes no input and reads nothing here; it works only through ValoresTablasFurCargaDal.
        /// </summary>
        public static void ActualizaDetallesTotalesFUR()
        {
            ValoresTablasFurCargaDal.ActualizaDetalleTotalesFur();
        }

        public static void ActualizaDetallesRea()
        {
            ValoresTablasFurCargaDal.ActualizaDetallesRea();
        }
    }
}
