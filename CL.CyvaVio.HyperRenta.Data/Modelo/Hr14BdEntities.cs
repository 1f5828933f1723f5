/*
 * Entity Framework 6 context for the Hr14BdEntities database, exposing one DbSet per mapped entity
 * type. The constructor requires a config entry named Hr14BdEntities, then replaces its connection
 * string with VarGlobal.Hr14BdEntitiesConection. OnModelCreating throws, so the model must come
 * from mapping metadata named in that connection string rather than from Code First. Each new
 * context reads VarGlobal again, so a changed value applies to contexts created afterwards.
 */
namespace CL.CyvaVio.HyperRenta.Data.Modelo
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using System.Data.Entity;

    public class Hr14BdEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF throw when no connection string with that name exists in the
        /// application config, even though the value is replaced right after.
        /// </summary>
        public Hr14BdEntities() : base("name=Hr14BdEntities")
        {
            // This overwrites the configured string before the connection is opened; it must be an
            // entity connection string carrying model metadata, or OnModelCreating is reached.
            base.Database.Connection.ConnectionString = VarGlobal.Hr14BdEntitiesConection;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it tries to build the model by Code First, so reaching it
            // means the connection string lacks mapping metadata.
            throw new System.Data.Entity.Infrastructure.UnintentionalCodeFirstException();
        }

        /// <summary>
        /// DbContext fills in these public settable DbSet properties when the context is
        /// constructed; they are virtual so test doubles can override them.
        /// </summary>
        public virtual DbSet<ShrT_Item> ShrT_Item { get; set; }
        public virtual DbSet<ShrT_ItemValor> ShrT_ItemValor { get; set; }
        public virtual DbSet<ShrT_Parametro> ShrT_Parametro { get; set; }
        public virtual DbSet<ShrT_ComputoItem> ShrT_ComputoItem { get; set; }
        public virtual DbSet<ShrT_ItemPlantilla> ShrT_ItemPlantilla { get; set; }
        public virtual DbSet<ShrT_EstructuraContrib> ShrT_EstructuraContrib { get; set; }
        public virtual DbSet<ShrT_TipoEstructura> ShrT_TipoEstructura { get; set; }
        public virtual DbSet<ShrT_Contribuyente> ShrT_Contribuyente { get; set; }
        public virtual DbSet<ShrT_FurConceptoRecibido> ShrT_FurConceptoRecibido { get; set; }
        public virtual DbSet<ShrT_FurEmpresaFuente> ShrT_FurEmpresaFuente { get; set; }
        public virtual DbSet<ShrT_FurModalidadInversion> ShrT_FurModalidadInversion { get; set; }
        public virtual DbSet<ShrT_FurCtrlDevoluciones> ShrT_FurCtrlDevoluciones { get; set; }
        public virtual DbSet<ShrT_FurCtrlDsEnajenaciones> ShrT_FurCtrlDsEnajenaciones { get; set; }
        public virtual DbSet<ShrT_FurCtrlEnajenaciones> ShrT_FurCtrlEnajenaciones { get; set; }
        public virtual DbSet<ShrT_CompSociet> ShrT_CompSociet { get; set; }
        public virtual DbSet<ShrT_Plantilla> ShrT_Plantilla { get; set; }
        public virtual DbSet<ShrT_SaldoInicial> ShrT_SaldoInicial { get; set; }
        public virtual DbSet<ShrT_Factor> ShrT_Factor { get; set; }
        public virtual DbSet<ShrT_FurEnajenacionesCalculadasDs> ShrT_FurEnajenacionesCalculadasDs { get; set; }
        public virtual DbSet<ShrT_FurReajusteEnajenacionesDs> ShrT_FurReajusteEnajenacionesDs { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleAfecto> ShrT_FurReinversionDetalleAfecto { get; set; }
        public virtual DbSet<ShrT_FurReajusteEnajenaciones> ShrT_FurReajusteEnajenaciones { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleNoRenta> ShrT_FurReinversionDetalleNoRenta { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleExento> ShrT_FurReinversionDetalleExento { get; set; }
        public virtual DbSet<ShrT_FurAccionesCompradasSdo> ShrT_FurAccionesCompradasSdo { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleTotales> ShrT_FurReinversionDetalleTotales { get; set; }
        public virtual DbSet<ShrT_FurEnajenacionesCalculadas> ShrT_FurEnajenacionesCalculadas { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleSdoAfecto> ShrT_FurReinversionDetalleSdoAfecto { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleSdoExento> ShrT_FurReinversionDetalleSdoExento { get; set; }
        public virtual DbSet<ShrT_FurReinversionDetalleSdoNoRenta> ShrT_FurReinversionDetalleSdoNoRenta { get; set; }
        public virtual DbSet<ShrT_TablaIPC> ShrT_TablaIPC { get; set; }
        public virtual DbSet<ShrT_LogAfecto> ShrT_LogAfecto { get; set; }
        public virtual DbSet<ShrT_LogExento> ShrT_LogExento { get; set; }
        public virtual DbSet<ShrT_LogNoRenta> ShrT_LogNoRenta { get; set; }
        public virtual DbSet<ShrT_FurDevolucionesCalculadas> ShrT_FurDevolucionesCalculadas { get; set; }
        public virtual DbSet<ShrT_FurReajusteDevoluciones> ShrT_FurReajusteDevoluciones { get; set; }
        public virtual DbSet<ShrT_GastoProvisionado> ShrT_GastoProvisionado { get; set; }
        public virtual DbSet<ShrT_Estructura> ShrT_Estructura { get; set; }
        public virtual DbSet<ShrT_GastoProvNoAfecto> ShrT_GastoProvNoAfecto { get; set; }
        public virtual DbSet<ShrT_CreditoTerminoGiro> ShrT_CreditoTerminoGiro { get; set; }
        public virtual DbSet<ShrT_DividendoGeneral> ShrT_DividendoGeneral { get; set; }
        public virtual DbSet<ShrT_PerdidaTribArr> ShrT_PerdidaTribArr { get; set; }
        public virtual DbSet<ShrT_ArbolPercepciones> ShrT_ArbolPercepciones { get; set; }
        public virtual DbSet<ShrT_ArbolCalcIdpc> ShrT_ArbolCalcIdpc { get; set; }
        public virtual DbSet<ShrT_LibroSaldo> ShrT_LibroSaldo { get; set; }
        public virtual DbSet<ShrT_ArbolAnexo> ShrT_ArbolAnexo { get; set; }
        public virtual DbSet<ShrT_Secuencia> ShrT_Secuencia { get; set; }
        public virtual DbSet<ShrT_LibroContexto> ShrT_LibroContexto { get; set; }
        public virtual DbSet<ShrT_CredZonaFranca> ShrT_CredZonaFranca { get; set; }
        public virtual DbSet<ShrT_ControlRemCred> ShrT_ControlRemCred { get; set; }
        public virtual DbSet<ShrT_ContribucionBienesRaices> ShrT_ContribucionBienesRaices { get; set; }
        public virtual DbSet<ShrT_LibroDetalle> ShrT_LibroDetalle { get; set; }
        public virtual DbSet<ShrT_GastoProvNoAfectoDetalle> ShrT_GastoProvNoAfectoDetalle { get; set; }
        public virtual DbSet<ShrT_Ddan> ShrT_Ddan { get; set; }
        public virtual DbSet<ShrT_DonacionEstructura> ShrT_DonacionEstructura { get; set; }
        public virtual DbSet<ShrT_ControlIdpcVoluntario> ShrT_ControlIdpcVoluntario { get; set; }
        public virtual DbSet<ShrT_DividendoAccionista> ShrT_DividendoAccionista { get; set; }
        public virtual DbSet<ShrT_SaldoExcesoRetiro> ShrT_SaldoExcesoRetiro { get; set; }
        public virtual DbSet<ShrT_EjecucionBienes> ShrT_EjecucionBienes { get; set; }
        public virtual DbSet<ShrT_RentasAtribuidaTercero> ShrT_RentasAtribuidaTercero { get; set; }
        public virtual DbSet<ShrT_Tasa> ShrT_Tasa { get; set; }
        public virtual DbSet<ShrT_ResultadoSegunBalance> ShrT_ResultadoSegunBalance { get; set; }
        public virtual DbSet<ShrT_LibroControl> ShrT_LibroControl { get; set; }
        public virtual DbSet<ShrT_LibroDDAN> ShrT_LibroDDAN { get; set; }
        public virtual DbSet<ShrT_LibroRAI> ShrT_LibroRAI { get; set; }
        public virtual DbSet<ShrT_LibroRAP> ShrT_LibroRAP { get; set; }
        public virtual DbSet<ShrT_LibroREX> ShrT_LibroREX { get; set; }
        public virtual DbSet<ShrT_LibroSAC> ShrT_LibroSAC { get; set; }
        public virtual DbSet<ShrT_LibroSTUT> ShrT_LibroSTUT { get; set; }
        public virtual DbSet<ShrT_SaldoInicialRAI> ShrT_SaldoInicialRAI { get; set; }
        public virtual DbSet<ShrT_LibroDetalleCiclico> ShrT_LibroDetalleCiclico { get; set; }
        public virtual DbSet<ShrT_Auditoria> ShrT_Auditoria { get; set; }
        public virtual DbSet<ShrT_DistribucionRetiro> ShrT_DistribucionRetiro { get; set; }
        public virtual DbSet<ShrT_Percepciones> ShrT_Percepciones { get; set; }
        public virtual DbSet<ShrT_SaldoFinalRAI> ShrT_SaldoFinalRAI { get; set; }
        public virtual DbSet<ShrT_CredRetDivRecib> ShrT_CredRetDivRecib { get; set; }
        public virtual DbSet<ShrT_AjusteSituacionTributaria> ShrT_AjusteSituacionTributaria { get; set; }
        public virtual DbSet<ShrT_DonacionDetalle> ShrT_DonacionDetalle { get; set; }
        public virtual DbSet<ShrT_Donacion> ShrT_Donacion { get; set; }
        public virtual DbSet<ShrT_SaldoInicialBase> ShrT_SaldoInicialBase { get; set; }
        public virtual DbSet<ShrT_TipoAgregado> ShrT_TipoAgregado { get; set; }
        public virtual DbSet<ShrT_TraspasoBaseAgregado> ShrT_TraspasoBaseAgregado { get; set; }
        public virtual DbSet<ShrT_AgregadoAdeudado> ShrT_AgregadoAdeudado { get; set; }
        public virtual DbSet<ShrT_VariableContexto> ShrT_VariableContexto { get; set; }
        public virtual DbSet<ShrT_RtaAtrbOtCant> ShrT_RtaAtrbOtCant { get; set; }
        public virtual DbSet<ShrT_CalTotRetF50> ShrT_CalTotRetF50 { get; set; }
        public virtual DbSet<ShrT_SocioAccionista> ShrT_SocioAccionista { get; set; }
        public virtual DbSet<ShrT_ImputacionSocio> ShrT_ImputacionSocio { get; set; }
        public virtual DbSet<ShrT_Configuracion> ShrT_Configuracion { get; set; }
        public virtual DbSet<ShrT_ConfigPercep> ShrT_ConfigPercep { get; set; }
        public virtual DbSet<ShrT_RentaExtranjera> ShrT_RentaExtranjera { get; set; }
        /// <summary>
        /// A DbSet added here must match an entity in the mapping metadata; EF throws when a type
        /// that is not part of the model is queried.
        /// </summary>
        public virtual DbSet<ShrT_AnexoSiiDdjj> ShrT_AnexoSiiDdjj { get; set; }
    }
}
