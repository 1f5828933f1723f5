/*
 * Contract for a unit of work: each property yields the repository for one table, and Save commits
 * in one call. UnitOfWork implements it by building every repository on one Hr14BdEntities context
 * and having Save call that context's SaveChanges. So changes queued through any mix of properties
 * are written together. Disposing the unit of work ends that context, so Save has to come before
 * Dispose.
 */
using System;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;

/// <summary>
/// Declared outside any namespace, so callers refer to it without a using for
/// CL.CyvaVio.HyperRenta.Data. It extends IDisposable so it can sit in a using block that closes
/// the context.
/// </summary>
public interface IUnitOfWork : IDisposable
{
	/// <summary>
	/// Adding a table means a property here and a matching getter in UnitOfWork. A property missing
	/// from UnitOfWork stops it compiling, while a getter missing here is reachable only through
	/// the concrete class, as Database() already is.
	/// </summary>
	IShrtLibrodetalleRepository ShrT_LibroDetalle { get; }
	IShrtFurreajustedevolucionesRepository ShrT_FurReajusteDevoluciones { get; }
	/// <summary>
	/// The Ds-suffixed members, here and for FurReajusteEnajenaciones, are repository types
	/// separate from their unsuffixed namesakes further down, not aliases.
	/// </summary>
	IShrtFurenajenacionescalculadasdsRepository ShrT_FurEnajenacionesCalculadasDs { get; }
	IShrtFurdevolucionescalculadasRepository ShrT_FurDevolucionesCalculadas { get; }
	IShrtControlremcredRepository ShrT_ControlRemCred { get; }
	IShrtLibroraiRepository ShrT_LibroRAI { get; }
	IShrtTipoagregadoRepository ShrT_TipoAgregado { get; }
	IShrtRentasatribuidaterceroRepository ShrT_RentasAtribuidaTercero { get; }
	IShrtLogexentoRepository ShrT_LogExento { get; }
	IShrtLogafectoRepository ShrT_LogAfecto { get; }
	IShrtDividendoaccionistaRepository ShrT_DividendoAccionista { get; }
	IShrtTraspasobaseagregadoRepository ShrT_TraspasoBaseAgregado { get; }
	IShrtTablaipcRepository ShrT_TablaIPC { get; }
	IShrtSaldoexcesoretiroRepository ShrT_SaldoExcesoRetiro { get; }
	IShrtLibrosaldoRepository ShrT_LibroSaldo { get; }
	IShrtItemvalorRepository ShrT_ItemValor { get; }
	IShrtGastoprovnoafectodetalleRepository ShrT_GastoProvNoAfectoDetalle { get; }
	IShrtFurreinversiondetalleexentoRepository ShrT_FurReinversionDetalleExento { get; }
	IShrtFurreajusteenajenacionesRepository ShrT_FurReajusteEnajenaciones { get; }
	/// <summary>
	/// ShrT_LibroDDAN and ShrT_Ddan are two distinct repositories with distinct interfaces.
	/// </summary>
	IShrtLibroddanRepository ShrT_LibroDDAN { get; }
	IShrtLibrocontextoRepository ShrT_LibroContexto { get; }
	IShrtFurreinversiondetalleafectoRepository ShrT_FurReinversionDetalleAfecto { get; }
	IShrtDdanRepository ShrT_Ddan { get; }
	IShrtAjustesituaciontributariaRepository ShrT_AjusteSituacionTributaria { get; }
	IShrtSecuenciaRepository ShrT_Secuencia { get; }
	IShrtFurreinversiondetallesdoexentoRepository ShrT_FurReinversionDetalleSdoExento { get; }
	IShrtFurreinversiondetallesdoafectoRepository ShrT_FurReinversionDetalleSdoAfecto { get; }
	IShrtFuraccionescompradassdoRepository ShrT_FurAccionesCompradasSdo { get; }
	IShrtEjecucionbienesRepository ShrT_EjecucionBienes { get; }
	IShrtDonacionestructuraRepository ShrT_DonacionEstructura { get; }
	IShrtAuditoriaRepository ShrT_Auditoria { get; }
	IShrtArbolcalcidpcRepository ShrT_ArbolCalcIdpc { get; }
	IShrtLibrosacRepository ShrT_LibroSAC { get; }
	IShrtFurreinversiondetallenorentaRepository ShrT_FurReinversionDetalleNoRenta { get; }
	IShrtControlidpcvoluntarioRepository ShrT_ControlIdpcVoluntario { get; }
	IShrtArbolpercepcionesRepository ShrT_ArbolPercepciones { get; }
	IShrtConfiguracionRepository ShrT_Configuracion { get; }
	IShrtSocioaccionistaRepository ShrT_SocioAccionista { get; }
	/// <summary>
	/// ShrT_SaldoInicial, ShrT_SaldoInicialBase and ShrT_SaldoInicialRAI are three separate
	/// properties with different repository types; choose by the interface type, not the shared
	/// name prefix.
	/// </summary>
	IShrtSaldoinicialRepository ShrT_SaldoInicial { get; }
	IShrtPercepcionesRepository ShrT_Percepciones { get; }
	IShrtParametroRepository ShrT_Parametro { get; }
	IShrtLibrorexRepository ShrT_LibroREX { get; }
	IShrtFurctrldsenajenacionesRepository ShrT_FurCtrlDsEnajenaciones { get; }
	IShrtDonaciondetalleRepository ShrT_DonacionDetalle { get; }
	IShrtAnexosiiddjjRepository ShrT_AnexoSiiDdjj { get; }
	IShrtRtaatrbotcantRepository ShrT_RtaAtrbOtCant { get; }
	IShrtFurempresafuenteRepository ShrT_FurEmpresaFuente { get; }
	IShrtDonacionRepository ShrT_Donacion { get; }
	IShrtDividendogeneralRepository ShrT_DividendoGeneral { get; }
	IShrtCredzonafrancaRepository ShrT_CredZonaFranca { get; }
	IShrtArbolanexoRepository ShrT_ArbolAnexo { get; }
	IShrtSaldoinicialbaseRepository ShrT_SaldoInicialBase { get; }
	IShrtLognorentaRepository ShrT_LogNoRenta { get; }
	IShrtGastoprovisionadoRepository ShrT_GastoProvisionado { get; }
	IShrtCompsocietRepository ShrT_CompSociet { get; }
	IShrtPerdidatribarrRepository ShrT_PerdidaTribArr { get; }
	IShrtGastoprovnoafectoRepository ShrT_GastoProvNoAfecto { get; }
	IShrtContribucionbienesraicesRepository ShrT_ContribucionBienesRaices { get; }
	IShrtCredretdivrecibRepository ShrT_CredRetDivRecib { get; }
	IShrtTipoestructuraRepository ShrT_TipoEstructura { get; }
	IShrtLibrorapRepository ShrT_LibroRAP { get; }
	IShrtFurreinversiondetallesdonorentaRepository ShrT_FurReinversionDetalleSdoNoRenta { get; }
	IShrtFurenajenacionescalculadasRepository ShrT_FurEnajenacionesCalculadas { get; }
	IShrtLibrostutRepository ShrT_LibroSTUT { get; }
	IShrtDistribucionretiroRepository ShrT_DistribucionRetiro { get; }
	IShrtCreditoterminogiroRepository ShrT_CreditoTerminoGiro { get; }
	IShrtLibrocontrolRepository ShrT_LibroControl { get; }
	IShrtItemRepository ShrT_Item { get; }
	IShrtFurmodalidadinversionRepository ShrT_FurModalidadInversion { get; }
	IShrtEstructuraRepository ShrT_Estructura { get; }
	IShrtVariablecontextoRepository ShrT_VariableContexto { get; }
	IShrtPlantillaRepository ShrT_Plantilla { get; }
	IShrtFurreinversiondetalletotalesRepository ShrT_FurReinversionDetalleTotales { get; }
	IShrtFurconceptorecibidoRepository ShrT_FurConceptoRecibido { get; }
	IShrtFactorRepository ShrT_Factor { get; }
	IShrtComputoitemRepository ShrT_ComputoItem { get; }
	IShrtAgregadoadeudadoRepository ShrT_AgregadoAdeudado { get; }
	IShrtTasaRepository ShrT_Tasa { get; }
	IShrtItemplantillaRepository ShrT_ItemPlantilla { get; }
	IShrtFurctrldevolucionesRepository ShrT_FurCtrlDevoluciones { get; }
	IShrtEstructuracontribRepository ShrT_EstructuraContrib { get; }
	IShrtSaldoinicialraiRepository ShrT_SaldoInicialRAI { get; }
	IShrtRentaextranjeraRepository ShrT_RentaExtranjera { get; }
	IShrtConfigpercepRepository ShrT_ConfigPercep { get; }
	IShrtCaltotretf50Repository ShrT_CalTotRetF50 { get; }
	IShrtImputacionsocioRepository ShrT_ImputacionSocio { get; }
	IShrtFurreajusteenajenacionesdsRepository ShrT_FurReajusteEnajenacionesDs { get; }
	IShrtContribuyenteRepository ShrT_Contribuyente { get; }
	IShrtResultadosegunbalanceRepository ShrT_ResultadoSegunBalance { get; }
	IShrtFurctrlenajenacionesRepository ShrT_FurCtrlEnajenaciones { get; }
	IShrtSaldofinalraiRepository ShrT_SaldoFinalRAI { get; }
	IShrtLibrodetalleciclicoRepository ShrT_LibroDetalleCiclico { get; }
	/// <summary>
	/// In UnitOfWork this is a single SaveChanges on the context every repository was built with.
	/// Changes queued through several properties are therefore written together, inside the
	/// transaction EF6 opens for SaveChanges when none is active. After Dispose that context is
	/// null and the call throws NullReferenceException.
	/// </summary>
	void Save();
}
