/*
 * Forwards every request for reinvestment detail to FurDetalleReinversionDal without checking or
 * changing its arguments. Reads come in three kinds: two lookup lists with no arguments, queries
 * driven by a FiltroPrincFurDto, and queries keyed by an integer id. The detail rows are grouped
 * under an IdDetalleTotales value, and the afecto, exento and no-renta rows carry their own ids as
 * well. Saves and updates take the totals, afecto and exento lists together in one call.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// The class is not static, but every member is static, so callers use it without creating an
    /// instance.
    /// </summary>
    public class FurDetalleReinversionBll
    {
        /// <summary>
        /// The filter dto goes to the data layer unchanged, and whatever list that layer builds is
        /// returned.
        /// </summary>
        public static List<FurRemanenteDetTotalesDto> ObtieneRemanteAntDetalleTotales(FiltroPrincFurDto dto) 
        {
            return FurDetalleReinversionDal.ObtieneRemanteAntDetalleTotales(dto);
        }

        /// <summary>
        /// This lookup and ObtieneListaConceptoRecibido take no arguments, so their results do not
        /// depend on any contributor or filter.
        /// </summary>
        public static List<FurModalidadDto> ObtieneListaModalidadInversion() 
        {
            return FurDetalleReinversionDal.ObtieneListaModalidadInversion();
        }

        public static List<FurConceptoRecibidoDto> ObtieneListaConceptoRecibido() 
        {
            return FurDetalleReinversionDal.ObtieneListaConceptoRecibido();
        }

        /// <summary>
        /// IdDetalleTotales is the same key that ObtieneDetalleAfecto, ObtieneDetalleExento and the
        /// elimination methods further down take.
        /// </summary>
        public static List<FurDetalleTotalReinversionDto> ObtieneDatosReinversionDetalle(int IdDetalleTotales) 
        {
            return FurDetalleReinversionDal.ObtieneDatosReinversionDetalle(IdDetalleTotales);
        }

        public static List<FurDetalleReinversionAfectoDto> ObtieneDetalleAfecto(int IdDetalleTotales) 
        {
            return FurDetalleReinversionDal.ObtieneDetalleAfecto(IdDetalleTotales);
        }

        /// <summary>
        /// Takes IdAfecto in place of IdDetalleTotales and returns the same dto type as
        /// ObtieneDetalleAfecto.
        /// </summary>
        public static List<FurDetalleReinversionAfectoDto> ObtieneDetalleSdoAfecto(int IdAfecto) 
        {
            return FurDetalleReinversionDal.ObtieneDetalleSdoAfecto(IdAfecto);
        }
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleExento(int IdDetalleTotales)
        {
            return FurDetalleReinversionDal.ObtieneDetalleExento(IdDetalleTotales);
        }

        /// <summary>
        /// TipoRegimen and the filter are passed together, and the int result comes straight from
        /// the data layer with no conversion here.
        /// </summary>
        public static int ObtieneFechaReinversion(string TipoRegimen,FiltroPrincFurDto dto) 
        {
            return FurDetalleReinversionDal.ObtieneFechaReinversion(TipoRegimen, dto);
        }

        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleSdoExento(int IdExento)
        {
            return FurDetalleReinversionDal.ObtieneDetalleSdoExento(IdExento);
        }

        /// <summary>
        /// No-renta detail uses FurDetalleReinversionExentoDto, the same type as the exento
        /// queries, so one list shape serves both kinds.
        /// </summary>
        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleNoRenta(int IdDetalle)
        {
            return FurDetalleReinversionDal.ObtieneDetalleNoRenta(IdDetalle);
        }

        public static List<FurDetalleReinversionExentoDto> ObtieneDetalleSdoNoRenta(int IdNoRenta)
        {
            return FurDetalleReinversionDal.ObtieneDetalleSdoNoRenta(IdNoRenta);
        }

        /// <summary>
        /// All three lists go to the data layer in a single call, and the int it returns is handed
        /// back to the caller unchanged.
        /// </summary>
        public static int GuardaReinversiones(List<FurDetalleTotalReinversionDto> DtoTotales,
            List<FurDetalleReinversionAfectoDto> dtoAfecto,
            List<FurDetalleReinversionExentoDto> dtoExento) 
        {
            return FurDetalleReinversionDal.GuardaReinversiones(DtoTotales, dtoAfecto, dtoExento);
        }

        /// <summary>
        /// Takes the same three lists as GuardaReinversiones but returns nothing, so the caller
        /// gets no result value back from an update.
        /// </summary>
        public static void ActualizaReinversiones(List<FurDetalleTotalReinversionDto> DtoTotales,
            List<FurDetalleReinversionAfectoDto> dtoAfecto,
            List<FurDetalleReinversionExentoDto> dtoExento) 
        {
            FurDetalleReinversionDal.ActualizaReinversiones(DtoTotales, dtoAfecto, dtoExento);
        }

        public static List<PersonaDto> ObtenerRutSocioAccionistaFur(int IdPersona)
        {
            return FurDetalleReinversionDal.ObtenerRutSocioAccionistaFur(IdPersona);
        }

        public static void EliminaDetalleAfecto(int idAfecto, int IdDetalleTotales) 
        {
            FurDetalleReinversionDal.EliminaDetalleAfecto(idAfecto, IdDetalleTotales);
        }

        /// <summary>
        /// op is passed through untouched; only FurDetalleReinversionDal reads it to choose what to
        /// delete.
        /// </summary>
        public static void EliminaDetalleRea(int id, int IdDetalleTotales,int op) 
        {
            FurDetalleReinversionDal.EliminaDetalleRea(id, IdDetalleTotales,op);
        }
        /// <summary>
        /// IdExento and IdNoRenta travel together with the totals id in one call, matching how
        /// exento and no-renta rows share a dto type.
        /// </summary>
        public static void EliminaDetalleExento(int IdExento, int IdNoRenta, int IdDetalleTotales)
        {
            FurDetalleReinversionDal.EliminaDetalleExento(IdExento, IdNoRenta, IdDetalleTotales);
        }

        /// <summary>
        /// Only the totals id is passed on, unlike the other deletes that also name a specific row
        /// id.
        /// </summary>
        public static void EliminaGeneralReinversion(int IdDetalleTotales) 
        {
            FurDetalleReinversionDal.EliminaGeneralReinversion(IdDetalleTotales);
        }

        /// <summary>
        /// Looks a row up by IdAfecto and returns a list of FurReinversionSdoAfectoDto.
        /// </summary>
        public static List<FurReinversionSdoAfectoDto> ObtieneAfectoSegunId(int IdAfecto) 
        {
            return FurDetalleReinversionDal.ObtieneAfectoSegunId(IdAfecto);
        }
        /// <summary>
        /// The exento counterpart of ObtieneAfectoSegunId, keyed by IdExento.
        /// </summary>
        public static List<FurReinversionSdoExentoDto> ObtieneExentoSegunId(int IdExento)
        {
            return FurDetalleReinversionDal.ObtieneExentoSegunId(IdExento);
        }

        
    }
}
