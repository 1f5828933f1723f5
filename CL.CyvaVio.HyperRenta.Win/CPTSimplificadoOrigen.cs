using CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Origin (CSD_TipoOrigen) of the simplified-CPT detail rows that CargaArchivoCPTSimp writes:
    /// the number of the CPT line (Constantes.CPTMetodoItem) each item of the file feeds, matched
    /// by meaning. An item that clears two origins names the same line twice.
    /// </summary>
    public enum TipoOrigenSimp
    {
        CPTInicial = Constantes.CPTMetodoItem.MACPTinicioejercicio,
        DepreciacionAGregarse = Constantes.CPTMetodoItem.MADisminucionesformalescapital,
        IngresosProvenientesCapitalCongelado = Constantes.CPTMetodoItem.MAMasotrosajustes,
        ReajusteCapitalPropio = Constantes.CPTMetodoItem.MAMasotrosajustes,
        RetirosDevoCapNomAreajusManualCap = Constantes.CPTMetodoItem.MAMenosotrosajustes,
        ReajusteCapPropio = Constantes.CPTMetodoItem.MAMenosotrosajustes,
        CPTPromedio = Constantes.CPTMetodoItem.CapitalAportado
    }

    /// <summary>
    /// How a simplified-CPT detail row was entered (CDT_TIPOINGRESO): 1 typed by the user, 2 brought
    /// in by a special process such as the file import.
    /// </summary>
    public enum TipoIngresoCPTSimp
    {
        Manual = 1,
        Especial = 2
    }
}
