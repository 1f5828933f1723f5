/*
 * Static business facade over EstructuraDal for taxpayer structures, holding no state of its own.
 * Reads, inserts and amount saves go straight to the data layer with their arguments, apart from
 * the fixed option and the zero-id check noted below.
 */
using System.Collections.Generic;

using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;


namespace CL.CyvaVio.HyperRenta.Business
{
    public static class EstructuraBll
    {
        public static List<EstructuraDto> ObtenerEstructuraContribuyenteByTipoEstructura(int tipoEstructura)
        {
            // The third argument is always false, so callers of this method cannot choose that
            // option.
            return EstructuraDal.ObtenerEstructuraContribuyenteByTipoEstructura(tipoEstructura, false);            
        }

        public static EstructuraDto ObtenerEstructuraContribuyenteById(int idEstContrib)
        {
            return EstructuraDal.ObtenerEstructuraContribuyenteById(idEstContrib);
        }

        public static void InsertarEstructuraContribuyente(int idContrib)
        {
            EstructuraDal.InsertarEstructuraContribuyente(idContrib);
        }

        public static EstructuraDto ObtenerEstructuraContribuyenteMonto(int idContrib, int idEstructura, bool anioAnterior= false)
        {
            return EstructuraDal.ObtenerEstructuraContribuyenteMonto(idContrib, idEstructura, anioAnterior);
        }


        public static void GuardarMontoEstructuraContribuyente(int idEstContrib, long? montoTotal)
        {
            // An id of zero counts as no structure, so the method returns without writing
            // anything. A null montoTotal is still passed on to the data layer.
            if (idEstContrib == 0) return;
            EstructuraDal.GuardarMontoEstructuraContribuyente(idEstContrib, montoTotal);
        }


        public static List<EstructuraDto> ObtenerEstructuraAnexoSii(int tipoEstructura)
        {
            return EstructuraDal.ObtenerEstructuraAnexoSii(tipoEstructura);
        }
    }
}
