/*
 * Unit of work for the Hr14BdEntities model. One context lives for the object's lifetime, each
 * repository property builds a new repository on that context, Save writes pending changes with a
 * single SaveChanges, and Dispose releases the context. The order the code needs is: take
 * repositories, queue changes, Save, then Dispose. After Dispose the context field is null, so the
 * object cannot be reused.
 */
using System;
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.Modelo;

/// <summary>
/// Implements IUnitOfWork and also exposes Database(), which the interface lacks.
/// </summary>
public class UnitOfWork : IUnitOfWork
{
	/// <summary>
	/// The single context behind every repository. It is not readonly because Dispose clears it to
	/// null, and the null check in Dispose(bool) relies on that to make a second Dispose harmless.
	/// </summary>
	private Hr14BdEntities _context;
    /// <summary>
    /// Takes ownership of the given context: Dispose disposes it even though this class did not
    /// create it. The caller must not use that context after disposing the unit of work.
    /// </summary>
    public UnitOfWork(Hr14BdEntities context)
    {
    	_context = context;
    }
    
    /// <summary>
    /// Creates and owns a fresh context through its parameterless constructor. Each UnitOfWork
    /// built this way has an independent context and change tracker.
    /// </summary>
    public UnitOfWork()
    {
        _context = new Hr14BdEntities();
    }
    
    /// <summary>
    /// Returns the EF Database object of this same context, for raw SQL or explicit transactions
    /// that share the repositories' connection. It is reachable only through the concrete type, and
    /// it throws NullReferenceException after Dispose.
    /// </summary>
    public System.Data.Entity.Database Database()
    {
    	return _context.Database;
    }
    
    /// <summary>
    /// Every getter below has this shape: each read constructs a new repository object. Reading
    /// ShrT_LibroDetalle twice gives two different objects, both built on the same _context.
    /// </summary>
    public IShrtLibrodetalleRepository ShrT_LibroDetalle
    {
        get { return new ShrtLibrodetalleRepository(_context); }
    }
    
    /// <summary>
    /// After Dispose these getters still run, but they pass a null context to the repository
    /// constructor.
    /// </summary>
    public IShrtFurreajustedevolucionesRepository ShrT_FurReajusteDevoluciones
    {
        get { return new ShrtFurreajustedevolucionesRepository(_context); }
    }
    
    public IShrtFurenajenacionescalculadasdsRepository ShrT_FurEnajenacionesCalculadasDs
    {
        get { return new ShrtFurenajenacionescalculadasdsRepository(_context); }
    }
    
    public IShrtFurdevolucionescalculadasRepository ShrT_FurDevolucionesCalculadas
    {
        get { return new ShrtFurdevolucionescalculadasRepository(_context); }
    }
    
    public IShrtControlremcredRepository ShrT_ControlRemCred
    {
        get { return new ShrtControlremcredRepository(_context); }
    }
    
    public IShrtLibroraiRepository ShrT_LibroRAI
    {
        get { return new ShrtLibroraiRepository(_context); }
    }
    
    public IShrtTipoagregadoRepository ShrT_TipoAgregado
    {
        get { return new ShrtTipoagregadoRepository(_context); }
    }
    
    public IShrtRentasatribuidaterceroRepository ShrT_RentasAtribuidaTercero
    {
        get { return new ShrtRentasatribuidaterceroRepository(_context); }
    }
    
    public IShrtLogexentoRepository ShrT_LogExento
    {
        get { return new ShrtLogexentoRepository(_context); }
    }
    
    public IShrtLogafectoRepository ShrT_LogAfecto
    {
        get { return new ShrtLogafectoRepository(_context); }
    }
    
    public IShrtDividendoaccionistaRepository ShrT_DividendoAccionista
    {
        get { return new ShrtDividendoaccionistaRepository(_context); }
    }
    
    public IShrtTraspasobaseagregadoRepository ShrT_TraspasoBaseAgregado
    {
        get { return new ShrtTraspasobaseagregadoRepository(_context); }
    }
    
    public IShrtTablaipcRepository ShrT_TablaIPC
    {
        get { return new ShrtTablaipcRepository(_context); }
    }
    
    public IShrtSaldoexcesoretiroRepository ShrT_SaldoExcesoRetiro
    {
        get { return new ShrtSaldoexcesoretiroRepository(_context); }
    }
    
    public IShrtLibrosaldoRepository ShrT_LibroSaldo
    {
        get { return new ShrtLibrosaldoRepository(_context); }
    }
    
    public IShrtItemvalorRepository ShrT_ItemValor
    {
        get { return new ShrtItemvalorRepository(_context); }
    }
    
    public IShrtGastoprovnoafectodetalleRepository ShrT_GastoProvNoAfectoDetalle
    {
        get { return new ShrtGastoprovnoafectodetalleRepository(_context); }
    }
    
    public IShrtFurreinversiondetalleexentoRepository ShrT_FurReinversionDetalleExento
    {
        get { return new ShrtFurreinversiondetalleexentoRepository(_context); }
    }
    
    public IShrtFurreajusteenajenacionesRepository ShrT_FurReajusteEnajenaciones
    {
        get { return new ShrtFurreajusteenajenacionesRepository(_context); }
    }
    
    /// <summary>
    /// ShrT_LibroDDAN here and ShrT_Ddan a few getters below build different repository classes.
    /// </summary>
    public IShrtLibroddanRepository ShrT_LibroDDAN
    {
        get { return new ShrtLibroddanRepository(_context); }
    }
    
    public IShrtLibrocontextoRepository ShrT_LibroContexto
    {
        get { return new ShrtLibrocontextoRepository(_context); }
    }
    
    public IShrtFurreinversiondetalleafectoRepository ShrT_FurReinversionDetalleAfecto
    {
        get { return new ShrtFurreinversiondetalleafectoRepository(_context); }
    }
    
    public IShrtDdanRepository ShrT_Ddan
    {
        get { return new ShrtDdanRepository(_context); }
    }
    
    public IShrtAjustesituaciontributariaRepository ShrT_AjusteSituacionTributaria
    {
        get { return new ShrtAjustesituaciontributariaRepository(_context); }
    }
    
    public IShrtSecuenciaRepository ShrT_Secuencia
    {
        get { return new ShrtSecuenciaRepository(_context); }
    }
    
    /// <summary>
    /// The three FurReinversionDetalleSdo getters (SdoExento, SdoAfecto and, further down,
    /// SdoNoRenta) each build their own class. They are not one repository filtered by kind.
    /// </summary>
    public IShrtFurreinversiondetallesdoexentoRepository ShrT_FurReinversionDetalleSdoExento
    {
        get { return new ShrtFurreinversiondetallesdoexentoRepository(_context); }
    }
    
    public IShrtFurreinversiondetallesdoafectoRepository ShrT_FurReinversionDetalleSdoAfecto
    {
        get { return new ShrtFurreinversiondetallesdoafectoRepository(_context); }
    }
    
    public IShrtFuraccionescompradassdoRepository ShrT_FurAccionesCompradasSdo
    {
        get { return new ShrtFuraccionescompradassdoRepository(_context); }
    }
    
    public IShrtEjecucionbienesRepository ShrT_EjecucionBienes
    {
        get { return new ShrtEjecucionbienesRepository(_context); }
    }
    
    public IShrtDonacionestructuraRepository ShrT_DonacionEstructura
    {
        get { return new ShrtDonacionestructuraRepository(_context); }
    }
    
    public IShrtAuditoriaRepository ShrT_Auditoria
    {
        get { return new ShrtAuditoriaRepository(_context); }
    }
    
    public IShrtArbolcalcidpcRepository ShrT_ArbolCalcIdpc
    {
        get { return new ShrtArbolcalcidpcRepository(_context); }
    }
    
    public IShrtLibrosacRepository ShrT_LibroSAC
    {
        get { return new ShrtLibrosacRepository(_context); }
    }
    
    public IShrtFurreinversiondetallenorentaRepository ShrT_FurReinversionDetalleNoRenta
    {
        get { return new ShrtFurreinversiondetallenorentaRepository(_context); }
    }
    
    public IShrtControlidpcvoluntarioRepository ShrT_ControlIdpcVoluntario
    {
        get { return new ShrtControlidpcvoluntarioRepository(_context); }
    }
    
    public IShrtArbolpercepcionesRepository ShrT_ArbolPercepciones
    {
        get { return new ShrtArbolpercepcionesRepository(_context); }
    }
    
    public IShrtConfiguracionRepository ShrT_Configuracion
    {
        get { return new ShrtConfiguracionRepository(_context); }
    }
    
    public IShrtSocioaccionistaRepository ShrT_SocioAccionista
    {
        get { return new ShrtSocioaccionistaRepository(_context); }
    }
    
    /// <summary>
    /// ShrT_SaldoInicial, ShrT_SaldoInicialBase and ShrT_SaldoInicialRAI construct three different
    /// repository classes, despite the shared prefix.
    /// </summary>
    public IShrtSaldoinicialRepository ShrT_SaldoInicial
    {
        get { return new ShrtSaldoinicialRepository(_context); }
    }
    
    public IShrtPercepcionesRepository ShrT_Percepciones
    {
        get { return new ShrtPercepcionesRepository(_context); }
    }
    
    public IShrtParametroRepository ShrT_Parametro
    {
        get { return new ShrtParametroRepository(_context); }
    }
    
    public IShrtLibrorexRepository ShrT_LibroREX
    {
        get { return new ShrtLibrorexRepository(_context); }
    }
    
    /// <summary>
    /// FurCtrlDsEnajenaciones, FurCtrlDevoluciones and FurCtrlEnajenaciones are separate getters,
    /// each with its own repository class.
    /// </summary>
    public IShrtFurctrldsenajenacionesRepository ShrT_FurCtrlDsEnajenaciones
    {
        get { return new ShrtFurctrldsenajenacionesRepository(_context); }
    }
    
    public IShrtDonaciondetalleRepository ShrT_DonacionDetalle
    {
        get { return new ShrtDonaciondetalleRepository(_context); }
    }
    
    public IShrtAnexosiiddjjRepository ShrT_AnexoSiiDdjj
    {
        get { return new ShrtAnexosiiddjjRepository(_context); }
    }
    
    public IShrtRtaatrbotcantRepository ShrT_RtaAtrbOtCant
    {
        get { return new ShrtRtaatrbotcantRepository(_context); }
    }
    
    public IShrtFurempresafuenteRepository ShrT_FurEmpresaFuente
    {
        get { return new ShrtFurempresafuenteRepository(_context); }
    }
    
    public IShrtDonacionRepository ShrT_Donacion
    {
        get { return new ShrtDonacionRepository(_context); }
    }
    
    public IShrtDividendogeneralRepository ShrT_DividendoGeneral
    {
        get { return new ShrtDividendogeneralRepository(_context); }
    }
    
    public IShrtCredzonafrancaRepository ShrT_CredZonaFranca
    {
        get { return new ShrtCredzonafrancaRepository(_context); }
    }
    
    public IShrtArbolanexoRepository ShrT_ArbolAnexo
    {
        get { return new ShrtArbolanexoRepository(_context); }
    }
    
    public IShrtSaldoinicialbaseRepository ShrT_SaldoInicialBase
    {
        get { return new ShrtSaldoinicialbaseRepository(_context); }
    }
    
    public IShrtLognorentaRepository ShrT_LogNoRenta
    {
        get { return new ShrtLognorentaRepository(_context); }
    }
    
    public IShrtGastoprovisionadoRepository ShrT_GastoProvisionado
    {
        get { return new ShrtGastoprovisionadoRepository(_context); }
    }
    
    public IShrtCompsocietRepository ShrT_CompSociet
    {
        get { return new ShrtCompsocietRepository(_context); }
    }
    
    public IShrtPerdidatribarrRepository ShrT_PerdidaTribArr
    {
        get { return new ShrtPerdidatribarrRepository(_context); }
    }
    
    public IShrtGastoprovnoafectoRepository ShrT_GastoProvNoAfecto
    {
        get { return new ShrtGastoprovnoafectoRepository(_context); }
    }
    
    public IShrtContribucionbienesraicesRepository ShrT_ContribucionBienesRaices
    {
        get { return new ShrtContribucionbienesraicesRepository(_context); }
    }
    
    public IShrtCredretdivrecibRepository ShrT_CredRetDivRecib
    {
        get { return new ShrtCredretdivrecibRepository(_context); }
    }
    
    public IShrtTipoestructuraRepository ShrT_TipoEstructura
    {
        get { return new ShrtTipoestructuraRepository(_context); }
    }
    
    public IShrtLibrorapRepository ShrT_LibroRAP
    {
        get { return new ShrtLibrorapRepository(_context); }
    }
    
    public IShrtFurreinversiondetallesdonorentaRepository ShrT_FurReinversionDetalleSdoNoRenta
    {
        get { return new ShrtFurreinversiondetallesdonorentaRepository(_context); }
    }
    
    /// <summary>
    /// Counterpart of ShrT_FurEnajenacionesCalculadasDs near the top; the two return different
    /// repository types over the same context.
    /// </summary>
    public IShrtFurenajenacionescalculadasRepository ShrT_FurEnajenacionesCalculadas
    {
        get { return new ShrtFurenajenacionescalculadasRepository(_context); }
    }
    
    public IShrtLibrostutRepository ShrT_LibroSTUT
    {
        get { return new ShrtLibrostutRepository(_context); }
    }
    
    public IShrtDistribucionretiroRepository ShrT_DistribucionRetiro
    {
        get { return new ShrtDistribucionretiroRepository(_context); }
    }
    
    public IShrtCreditoterminogiroRepository ShrT_CreditoTerminoGiro
    {
        get { return new ShrtCreditoterminogiroRepository(_context); }
    }
    
    public IShrtLibrocontrolRepository ShrT_LibroControl
    {
        get { return new ShrtLibrocontrolRepository(_context); }
    }
    
    /// <summary>
    /// ShrT_Item, ShrT_ItemValor, ShrT_ItemPlantilla and ShrT_ComputoItem are four different
    /// repositories; the shared word in their names does not link them in this class.
    /// </summary>
    public IShrtItemRepository ShrT_Item
    {
        get { return new ShrtItemRepository(_context); }
    }
    
    public IShrtFurmodalidadinversionRepository ShrT_FurModalidadInversion
    {
        get { return new ShrtFurmodalidadinversionRepository(_context); }
    }
    
    public IShrtEstructuraRepository ShrT_Estructura
    {
        get { return new ShrtEstructuraRepository(_context); }
    }
    
    public IShrtVariablecontextoRepository ShrT_VariableContexto
    {
        get { return new ShrtVariablecontextoRepository(_context); }
    }
    
    public IShrtPlantillaRepository ShrT_Plantilla
    {
        get { return new ShrtPlantillaRepository(_context); }
    }
    
    public IShrtFurreinversiondetalletotalesRepository ShrT_FurReinversionDetalleTotales
    {
        get { return new ShrtFurreinversiondetalletotalesRepository(_context); }
    }
    
    public IShrtFurconceptorecibidoRepository ShrT_FurConceptoRecibido
    {
        get { return new ShrtFurconceptorecibidoRepository(_context); }
    }
    
    public IShrtFactorRepository ShrT_Factor
    {
        get { return new ShrtFactorRepository(_context); }
    }
    
    public IShrtComputoitemRepository ShrT_ComputoItem
    {
        get { return new ShrtComputoitemRepository(_context); }
    }
    
    public IShrtAgregadoadeudadoRepository ShrT_AgregadoAdeudado
    {
        get { return new ShrtAgregadoadeudadoRepository(_context); }
    }
    
    public IShrtTasaRepository ShrT_Tasa
    {
        get { return new ShrtTasaRepository(_context); }
    }
    
    public IShrtItemplantillaRepository ShrT_ItemPlantilla
    {
        get { return new ShrtItemplantillaRepository(_context); }
    }
    
    public IShrtFurctrldevolucionesRepository ShrT_FurCtrlDevoluciones
    {
        get { return new ShrtFurctrldevolucionesRepository(_context); }
    }
    
    public IShrtEstructuracontribRepository ShrT_EstructuraContrib
    {
        get { return new ShrtEstructuracontribRepository(_context); }
    }
    
    public IShrtSaldoinicialraiRepository ShrT_SaldoInicialRAI
    {
        get { return new ShrtSaldoinicialraiRepository(_context); }
    }
    
    public IShrtRentaextranjeraRepository ShrT_RentaExtranjera
    {
        get { return new ShrtRentaextranjeraRepository(_context); }
    }
    
    public IShrtConfigpercepRepository ShrT_ConfigPercep
    {
        get { return new ShrtConfigpercepRepository(_context); }
    }
    
    public IShrtCaltotretf50Repository ShrT_CalTotRetF50
    {
        get { return new ShrtCaltotretf50Repository(_context); }
    }
    
    public IShrtImputacionsocioRepository ShrT_ImputacionSocio
    {
        get { return new ShrtImputacionsocioRepository(_context); }
    }
    
    public IShrtFurreajusteenajenacionesdsRepository ShrT_FurReajusteEnajenacionesDs
    {
        get { return new ShrtFurreajusteenajenacionesdsRepository(_context); }
    }
    
    public IShrtContribuyenteRepository ShrT_Contribuyente
    {
        get { return new ShrtContribuyenteRepository(_context); }
    }
    
    public IShrtResultadosegunbalanceRepository ShrT_ResultadoSegunBalance
    {
        get { return new ShrtResultadosegunbalanceRepository(_context); }
    }
    
    public IShrtFurctrlenajenacionesRepository ShrT_FurCtrlEnajenaciones
    {
        get { return new ShrtFurctrlenajenacionesRepository(_context); }
    }
    
    /// <summary>
    /// SaldoFinalRAI and the earlier SaldoInicialRAI use distinct repository classes.
    /// </summary>
    public IShrtSaldofinalraiRepository ShrT_SaldoFinalRAI
    {
        get { return new ShrtSaldofinalraiRepository(_context); }
    }
    
    /// <summary>
    /// Last of the repository getters. A new table needs a getter here and a property in
    /// IUnitOfWork; the two lists currently appear in the same order.
    /// </summary>
    public IShrtLibrodetalleciclicoRepository ShrT_LibroDetalleCiclico
    {
        get { return new ShrtLibrodetalleciclicoRepository(_context); }
    }

    /// <summary>
    /// Writes every pending insert, update and delete tracked by _context in one SaveChanges call.
    /// EF6 wraps that call in a transaction when none is open, so a failure leaves no partial write
    /// from it. If it throws, for example on validation or a constraint, the exception reaches the
    /// caller and the changes stay tracked, so a second Save retries the same set. Throws
    /// NullReferenceException after Dispose.
    /// </summary>
    public void Save()
    {
        _context.SaveChanges();
    }
    /// <summary>
    /// Standard dispose pattern: releases the context, then suppresses finalization. The class
    /// declares no finalizer, so suppressing finalization only matters for subclasses that add one.
    /// </summary>
    public void Dispose()
    {
    	Dispose(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Virtual so a subclass can release its own resources. An override has to call this base
    /// version, or the context is never disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        // The false case comes only from a finalizer, where the context may already have been
        // collected and must not be touched.
        if (!disposing) return;
        
        // Makes repeated Dispose calls a no-op, since the first call sets _context to null.
        if (_context == null) return;
        
        _context.Dispose();
        // With the field cleared, Save and Database() fail with NullReferenceException rather than
        // reaching a disposed context.
        _context = null;
    }
    
}
