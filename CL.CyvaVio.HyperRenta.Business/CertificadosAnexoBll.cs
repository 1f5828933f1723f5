/*
 * Static facade over CertificadosAnexoDal: every method forwards its arguments to a Dal method and
 * returns the result, with no checks, caching or shared state. Optional parameters get their
 * defaults here and are passed on explicitly, so callers that omit them still send selectedIndex 0
 * or anioAnterior false. Three methods write data and one returns a bool; the rest read lists or a
 * single long.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CertificadosAnexoBll
    {
        /// <summary>
        /// Returns a long, so a sum beyond int range is carried through without narrowing.
        /// </summary>
        public static long ObtenerSumRetirosPresuntos(int idPer)
        {
            return CertificadosAnexoDal.ObtenerSumRetirosPresuntos(idPer);
        }

        /// <summary>
        /// selectedIndex defaults to 0 and is passed to the Dal even when the caller omits it; for
        /// example, a call with (5, 7) sends 5, 7, 0.
        /// </summary>
        public static List<GastosRechazadosAnexoDto> ObtenerGastosRechazadosAllGRAsignados(int IdSocio, int AnnioComercial,int selectedIndex = 0)
        {
            return CertificadosAnexoDal.ObtenerGastosRechazadosAllGRAsignados(IdSocio, AnnioComercial, selectedIndex);
            
        }

        public static List<GastosRechazadosAnexoDto> ObtenerGastosRechazadosAllGRNoAsignados(int idContrib, int AnnioTributario )
        {
            return CertificadosAnexoDal.ObtenerGastosRechazadosAllGRNoAsignados(idContrib, AnnioTributario);
        }

        /// <summary>
        /// Overloaded with the two-argument version below; this one takes idContrib and the
        /// anioAnterior flag and returns ExcesoRetiroAnexoDto items.
        /// </summary>
        public static List<ExcesoRetiroAnexoDto> ObtenerExcesoRetiros(int idContrib, int AnnioComercial, string TipoRegimen,bool anioAnterior = false)
        {
            return CertificadosAnexoDal.ObtenerExcesoRetiros(idContrib, AnnioComercial, TipoRegimen,anioAnterior);
            
        }
        /// <summary>
        /// Chosen when only AnnioComercial and TipoRegimen are passed; it has no idContrib argument
        /// and returns ExcesoRetiroDto rather than the Anexo type.
        /// </summary>
        public static List<ExcesoRetiroDto> ObtenerExcesoRetiros(int AnnioComercial, string TipoRegimen)
        {
            return CertificadosAnexoDal.ObtenerExcesoRetiros( AnnioComercial, TipoRegimen);
            
        }

        /// <summary>
        /// Report is the third argument here and in ObtenerDeducciones; most other
        /// DeterRentaLiquidaAnexoDto readers take just idContrib and TipoEstr.
        /// </summary>
        public static List<DeterRentaLiquidaAnexoDto> ObtenerAgregados(int idContrib, int TipoEstr,int Report)
        {
            return CertificadosAnexoDal.ObtenerAgregados(idContrib, TipoEstr,Report);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerDeducciones(int idContrib, int TipoEstr,int Report)
        {
            return CertificadosAnexoDal.ObtenerDeducciones(idContrib, TipoEstr,Report);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerResultadoBalance(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerResultadoBalance(idContrib, TipoEstr);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerPagoProvUtilidadesAbsorb(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerPagoProvUtilidadesAbsorb(idContrib, TipoEstr);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerTotal(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerResultadoBalance(idContrib, TipoEstr);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerReposicion(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerReposicion(idContrib, TipoEstr);
        }
        
        public static List<DeterRentaLiquidaAnexoDto> ObtenerItem4(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerItem4(idContrib, TipoEstr);
        }
        
        
        public static List<DeterRentaLiquidaAnexoDto> ObtenerItem5(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerItem5(idContrib, TipoEstr);
        }

        /// <summary>
        /// Only reports whether data exists for CntId; neither GuardarOtrasCantidades nor
        /// ModificaCantidades calls it, so the caller must choose which of the two writes to make.
        /// </summary>
        public static bool ExistenCantidades(int CntId)
        {
            return CertificadosAnexoDal.ExistenCantidades( CntId);

        }

        /// <summary>
        /// Takes the same five arguments in the same order as ModificaCantidades; swapping the four
        /// long values between calls is not detected.
        /// </summary>
        public static void GuardarOtrasCantidades(int CntId, long CantUno, long CantDos, long CantTres, long CantCuatro)
        {
            CertificadosAnexoDal.GuardarOtrasCantidades( CntId,  CantUno,  CantDos,  CantTres,  CantCuatro);

        }

        public static void ModificaCantidades(int CntId, long CantUno, long CantDos, long CantTres, long CantCuatro)
        {
            CertificadosAnexoDal.ModificaCantidades( CntId,  CantUno,  CantDos,  CantTres,  CantCuatro);

        }
        
        
        public static List<RentasAtribuidasPropiasDto> ObtenerRentasAtribuidasPropias(int idContrib)
        {
            return CertificadosAnexoDal.ObtenerRentasAtribuidasPropias(idContrib);
        }
        
        public static List<RentasAtribuidasTercerosDto> ObtenerRentasAtribuidasTerceros(int idContrib)
        {
            return CertificadosAnexoDal.ObtenerRentasAtribuidasTerceros(idContrib);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerDeduccion(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerDeduccion(idContrib, TipoEstr);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerAfectaIDPC(int idContrib, int TipoEstr)
        {
            return CertificadosAnexoDal.ObtenerAfectaIDPC(idContrib, TipoEstr);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerValoresItem6Anexo4(int idContrib)
        {
            return CertificadosAnexoDal.ObtenerValoresItem6Anexo4(idContrib);
        }

        public static List<DeterRentaLiquidaAnexoDto> ObtenerValorUtilidadItemB(int idContrib, string tipoRegimen)
        {
            return CertificadosAnexoDal.ObtenerValorUtilidadItemB(idContrib, tipoRegimen);
        }

        /// <summary>
        /// The dto is forwarded whole; nothing here checks it for null.
        /// </summary>
        public static void GuardarRtaAtribTerGiro(RentasAtribuidasTerGiroDto dto)
        {
            CertificadosAnexoDal.GuardarRtaAtribTerGiro(dto);
        }
    }
}
