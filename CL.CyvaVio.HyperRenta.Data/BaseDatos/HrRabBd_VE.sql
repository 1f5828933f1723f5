-- Taxpayer database (HrRabBd_<RUT>_22) of the Enterprise version, SQL Server 2012 or later.
-- Program.EntornoTrabajoContribuyente creates the database and runs this file through
-- CheckActualizacionesBdBll.CargaScriptBaseDatosSql as ONE command, so it holds no GO separators;
-- the function is created through EXEC because CREATE FUNCTION must open its own batch.
-- Tables: those of the Hr14BdEntities model (Modelo/Hr14BdModel.ssdl) and those the raw SQL
-- of the program (SqlZ) reads and writes.

CREATE TABLE [dbo].[ShrT_Item] (
    [Ite_Id] INT NOT NULL,
    [Ite_TipoComp] INT NOT NULL,
    [Ite_TipoDato] INT NOT NULL,
    CONSTRAINT [PK_ShrT_Item] PRIMARY KEY ([Ite_Id])
);

CREATE TABLE [dbo].[ShrT_ItemValor] (
    [Itv_Id] INT NOT NULL,
    [Ipn_Id] INT NOT NULL,
    [Eco_Id] INT NOT NULL,
    [Itv_Fila] INT NULL,
    [Itv_Valor] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_ItemValor] PRIMARY KEY ([Itv_Id])
);

CREATE TABLE [dbo].[ShrT_Parametro] (
    [Par_Tabla] INT NOT NULL,
    [Par_Registro] INT NOT NULL,
    [Par_GlosaCorta] NVARCHAR(MAX) NULL,
    [Par_GlosaLarga] NVARCHAR(MAX) NULL,
    [Par_Valor] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_Parametro] PRIMARY KEY ([Par_Tabla], [Par_Registro])
);

CREATE TABLE [dbo].[ShrT_ComputoItem] (
    [Cpi_Id] INT NOT NULL,
    [Ipn_Id] INT NOT NULL,
    [Cpi_OrdenParametro] INT NOT NULL,
    CONSTRAINT [PK_ShrT_ComputoItem] PRIMARY KEY ([Cpi_Id])
);

CREATE TABLE [dbo].[ShrT_ItemPlantilla] (
    [Ipn_Id] INT NOT NULL,
    [Pla_Id] INT NOT NULL,
    [Ite_Id] INT NOT NULL,
    [Ipn_Nombre] NVARCHAR(MAX) NULL,
    [Ipn_Lenght] INT NULL,
    [Ipn_Scale] INT NULL,
    [Ipn_Orden] INT NOT NULL,
    [Ipn_Visible] BIT NOT NULL,
    [Ipn_TipoEdicion] INT NOT NULL,
    [Ipn_ItemPrincipal] BIT NOT NULL,
    [Ipn_TipoComputo] INT NULL,
    CONSTRAINT [PK_ShrT_ItemPlantilla] PRIMARY KEY ([Ipn_Id])
);

CREATE TABLE [dbo].[ShrT_EstructuraContrib] (
    [Eco_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Est_Id] INT NOT NULL,
    [Eco_MonTotAcum] BIGINT NULL,
    [MontoAgrupado] BIGINT NULL,
    CONSTRAINT [PK_ShrT_EstructuraContrib] PRIMARY KEY ([Eco_Id])
);

CREATE TABLE [dbo].[ShrT_TipoEstructura] (
    [Tie_Id] INT NOT NULL,
    [Tie_Nombre] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_TipoEstructura] PRIMARY KEY ([Tie_Id])
);

CREATE TABLE [dbo].[ShrT_Contribuyente] (
    [Cnt_Id] INT NOT NULL,
    [Cnt_MesTerminoActividad] INT NOT NULL,
    [Cnt_IdUsuario] INT NOT NULL,
    [Cnt_TipoContrib] INT NOT NULL,
    [Cnt_Regimen] NVARCHAR(MAX) NULL,
    [Cnt_FranquiciaRebaja] BIT NOT NULL,
    [Cnt_MesInicioActividad] INT NOT NULL,
    CONSTRAINT [PK_ShrT_Contribuyente] PRIMARY KEY ([Cnt_Id])
);

CREATE TABLE [dbo].[ShrT_FurConceptoRecibido] (
    [Cnr_Id] INT NOT NULL,
    [Cnr_IdConceptoRecibido] NVARCHAR(MAX) NULL,
    [Cnr_StrDescripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_FurConceptoRecibido] PRIMARY KEY ([Cnr_Id])
);

CREATE TABLE [dbo].[ShrT_FurEmpresaFuente] (
    [Emf_SRutEmpresaFuente] NVARCHAR(50) NOT NULL,
    [Emf_SNombreEmpresaFuente] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_FurEmpresaFuente] PRIMARY KEY ([Emf_SRutEmpresaFuente])
);

CREATE TABLE [dbo].[ShrT_FurModalidadInversion] (
    [Mdi_Id] INT NOT NULL,
    [Mdi_IdModalidadInversion] NVARCHAR(MAX) NULL,
    [Mdi_StrDescripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_FurModalidadInversion] PRIMARY KEY ([Mdi_Id])
);

CREATE TABLE [dbo].[ShrT_FurCtrlDevoluciones] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_FurCtrlDevoluciones] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_FurCtrlDsEnajenaciones] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_FurCtrlDsEnajenaciones] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_FurCtrlEnajenaciones] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_FurCtrlEnajenaciones] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_CompSociet] (
    [Cso_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Cso_Fecha] DATETIME NOT NULL,
    [Cso_ReglaAsignacion] INT NOT NULL,
    CONSTRAINT [PK_ShrT_CompSociet] PRIMARY KEY ([Cso_Id])
);

CREATE TABLE [dbo].[ShrT_Plantilla] (
    [Pla_Id] INT NOT NULL,
    [Pla_NombreForm] NVARCHAR(MAX) NULL,
    [Pla_GenFrm] BIT NOT NULL,
    [Pla_Descripcion] NVARCHAR(MAX) NULL,
    [Pla_ReajusteIpc] BIT NOT NULL,
    [Pla_AsignableSocio] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_Plantilla] PRIMARY KEY ([Pla_Id])
);

CREATE TABLE [dbo].[ShrT_SaldoInicial] (
    [Cnt_Id] INT NULL,
    [Ini_Concepto] SMALLINT NULL,
    [Ini_Origen] INT NULL,
    [Ini_Tasa] DECIMAL(28, 10) NULL,
    [Ini_UtilidadCredito] BIGINT NULL,
    [Ini_UtilidadSinCredito] BIGINT NULL,
    [Ini_ImpoRenta] BIGINT NULL,
    [Ini_Incremento] BIGINT NULL,
    [Ini_CreditoDevolucion] BIGINT NULL,
    [Ini_CreditoSinDevolucion] BIGINT NULL,
    [Ini_ImptoFinale] BIGINT NULL,
    [Ini_PeriodoPercepcion] INT NULL,
    [Ini_PeriodoOrigen] INT NULL,
    [Ini_ConceptoOrigen] NVARCHAR(MAX) NULL,
    [Ini_OrigenCodigo] NVARCHAR(MAX) NULL,
    [Ini_Mes] NVARCHAR(MAX) NULL,
    [Ini_Id] INT NOT NULL,
    [Ini_CreditoFlag] NVARCHAR(MAX) NULL,
    [Ini_UtilidadesAcum] BIGINT NULL,
    [Ini_RaiPositivo] BIGINT NULL,
    CONSTRAINT [PK_ShrT_SaldoInicial] PRIMARY KEY ([Ini_Id])
);

CREATE TABLE [dbo].[ShrT_Factor] (
    [Fct_Id] INT IDENTITY(1, 1) NOT NULL,
    [Fct_Tipo] INT NOT NULL,
    [Fct_Mes] INT NOT NULL,
    [Fct_Anio] INT NOT NULL,
    [Fct_Valor] DECIMAL(28, 10) NOT NULL,
    CONSTRAINT [PK_ShrT_Factor] PRIMARY KEY ([Fct_Id])
);

CREATE TABLE [dbo].[ShrT_FurEnajenacionesCalculadasDs] (
    [Ecd_IdEnajenacionCalculadaDs] INT IDENTITY(1, 1) NOT NULL,
    [Sac_SRutSocioAccionista] NVARCHAR(MAX) NULL,
    [Com_IAnnioEjercicio] INT NULL,
    [Ecd_DFechaVenta] DATETIME NULL,
    [Ecd_DblIncrementoIdpc] BIGINT NULL,
    [Ecd_DblCreditoImptoExterno] BIGINT NULL,
    [Ecd_DblImpto1raCcDerecho] BIGINT NULL,
    [Ecd_DblImpto1raCsDerecho] BIGINT NULL,
    [Ecd_DblImptoArt21] BIGINT NULL,
    [Ecd_IPorcentajeEnaj] DECIMAL(28, 10) NULL,
    [Cnt_SRutContribuyente] NVARCHAR(MAX) NULL,
    [Ecd_IPorcentajeDsSocio] DECIMAL(28, 10) NULL,
    [Ecd_DblMontoRtaAfectaIgc] BIGINT NULL,
    [Ecd_DblMontoRtaExentaIgc] BIGINT NULL,
    [Ecd_DblExcesoDeRetiros] BIGINT NULL,
    [Ecd_DblMontoRetiroIngNoRta] BIGINT NULL,
    [Ecd_DblMontoRetiroIngNoRtaAis] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurEnajenacionesCalculadasDs] PRIMARY KEY ([Ecd_IdEnajenacionCalculadaDs])
);

CREATE TABLE [dbo].[ShrT_FurReajusteEnajenacionesDs] (
    [Ecd_IdEnajenacionCalculadaDs] INT NOT NULL,
    [Rds_DblCreditoImptoExterno] BIGINT NULL,
    [Rds_DblExcesoDeRetiros] BIGINT NULL,
    [Rds_DblImpto1raCcDerecho] BIGINT NULL,
    [Rds_DblImpto1raCsDerecho] BIGINT NULL,
    [Rds__DblImptoArt21] BIGINT NULL,
    [Rds_DblIncrementoIdpc] BIGINT NULL,
    [Rds_DblMontoRetiroIngNoRta] BIGINT NOT NULL,
    [Rds_DblMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Rds_DblMontoRtaAfectaIgc] BIGINT NULL,
    [Rds_DblMontoRtaExentaIgc] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReajusteEnajenacionesDs] PRIMARY KEY ([Ecd_IdEnajenacionCalculadaDs])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleAfecto] (
    [Rda_IdDetalleAfecto] INT IDENTITY(1, 1) NOT NULL,
    [Rda_DblTasa] DECIMAL(28, 10) NULL,
    [Rda_DblUtilidadBruta] BIGINT NULL,
    [Rda_DblUtilidadNetaConCredito] BIGINT NULL,
    [Rda_DblUtilidadNetaSinCredito] BIGINT NULL,
    [Rda_DblIncremento] BIGINT NULL,
    [Rda_DblCreditoConDerecho] BIGINT NULL,
    [Rda_DblCreditoSinDerecho] BIGINT NULL,
    [Rda_DblCreditoImpuestoExterior] BIGINT NULL,
    [Rda_DblCreditoExteriorArt21] BIGINT NULL,
    [Rdt_IdDetalleTotales] INT NOT NULL,
    [Ejc_IAnnioOrigen] INT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleAfecto] PRIMARY KEY ([Rda_IdDetalleAfecto])
);

CREATE TABLE [dbo].[ShrT_FurReajusteEnajenaciones] (
    [Ejc_IdEnajenacionCalculada] INT NOT NULL,
    [Rje_DblCreditoImptoExterno] BIGINT NULL,
    [Rje_DblExcesoDeRetiros] BIGINT NULL,
    [Rje_DblImpto1raCcDerecho] BIGINT NULL,
    [Rje_DblImpto1raCsDerecho] BIGINT NULL,
    [Rje_DblImptoArt21] BIGINT NULL,
    [Rje_DblIncrementoIdpc] BIGINT NULL,
    [Rje_DblMontoRetiroIngNoRta] BIGINT NOT NULL,
    [Rje_DblMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Rje_DblMontoRtaAfectaIgc] BIGINT NULL,
    [Rje_DblMontoRtaExentaIgc] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReajusteEnajenaciones] PRIMARY KEY ([Ejc_IdEnajenacionCalculada])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleNoRenta] (
    [Rda_IdDetalleNoRenta] INT IDENTITY(1, 1) NOT NULL,
    [Rdd_DbIngresoNoRenta] BIGINT NULL,
    [Rdd_DbMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Rdd_DbIngresoExcesoRetiros] BIGINT NULL,
    [Rdt_IdDetalleTotales] INT NOT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleNoRenta] PRIMARY KEY ([Rda_IdDetalleNoRenta])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleExento] (
    [Rda_IdDetalleExento] INT IDENTITY(1, 1) NOT NULL,
    [Rde_DblUtilidadBruta] BIGINT NULL,
    [Rde_DblIncremento] BIGINT NULL,
    [Rde_DblCreditoConDerecho] BIGINT NULL,
    [Rde_DblCreditoSinDerecho] BIGINT NULL,
    [Rde_DblCreditoImpuestoExterior] BIGINT NULL,
    [Rde_DblCreditoExteriorArt21] BIGINT NULL,
    [Rde_DblExcesoRetiros] BIGINT NULL,
    [Rdt_IdDetalleTotales] INT NOT NULL,
    [Rde_DblIngresoNoRenta] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleExento] PRIMARY KEY ([Rda_IdDetalleExento])
);

CREATE TABLE [dbo].[ShrT_FurAccionesCompradasSdo] (
    [Asd_IdAccionesCompradasSdo] INT IDENTITY(1, 1) NOT NULL,
    [Rdt_IdDetalleTotales] INT NOT NULL,
    [Asd_TotalSaldoAcciones] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurAccionesCompradasSdo] PRIMARY KEY ([Asd_IdAccionesCompradasSdo])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleTotales] (
    [Rdt_IdDetalleTotales] INT IDENTITY(1, 1) NOT NULL,
    [Mdi_Id] INT NULL,
    [Cnr_Id] INT NULL,
    [Rdt_DblMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Rdt_DblAccionesCompradas] BIGINT NULL,
    [Rdt_DblMontoRtaAfectaIgc] BIGINT NULL,
    [Rdt_DblMontoRtaExentaIgc] BIGINT NULL,
    [Rdt_DblMontoRetiroIngNoRta] BIGINT NULL,
    [Rdt_DblExcesoDeRetiros] BIGINT NULL,
    [Rdt_DblIncrementoIdpc] BIGINT NULL,
    [Rdt_DblImpto1raCcDerecho] BIGINT NULL,
    [Rdt_DblImpto1raCsDerecho] BIGINT NULL,
    [Rdt_DblCreditoImptoExterno] BIGINT NULL,
    [Rdt_DblImptoArt21] BIGINT NULL,
    [Rdt_DblUtilNetaCCredito] BIGINT NULL,
    [Rdt_DblUtilNetaSCredito] BIGINT NULL,
    [Emf_SRutEmpresaFuente] NVARCHAR(MAX) NULL,
    [Rdt_IdCertificado] INT NULL,
    [Rdt_DFechaRecepcionFondos] DATETIME NULL,
    [Com_IAnnioEjercicio] INT NULL,
    [Cnt_SRutContribuyente] NVARCHAR(MAX) NULL,
    [Sac_SRutSocioAccionista] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleTotales] PRIMARY KEY ([Rdt_IdDetalleTotales])
);

CREATE TABLE [dbo].[ShrT_FurEnajenacionesCalculadas] (
    [Ejc_IdEnajenacionCalculada] INT IDENTITY(1, 1) NOT NULL,
    [Ejc_DFechaVenta] DATETIME NULL,
    [Com_IAnnioEjercicio] INT NULL,
    [Sac_SRutSocioAccionista] NVARCHAR(MAX) NULL,
    [Rdt_IdDetalleTotales] INT NOT NULL,
    [Ejc_DblAccionesCompradas] BIGINT NOT NULL,
    [Ejc_IAccionesVendidas] BIGINT NULL,
    [Ejc_IPorcentaje] DECIMAL(28, 10) NOT NULL,
    [Ejc_DblMontoRtaAfectaIgc] BIGINT NULL,
    [Ejc_DblMontoRtaExentaIgc] BIGINT NULL,
    [Ejc_DblExcesoDeRetiros] BIGINT NULL,
    [Ejc_DblMontoRetiroIngNoRta] BIGINT NULL,
    [Ejc_DblMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Ejc_DblIncrementoIdpc] BIGINT NULL,
    [Ejc_DblCreditoImptoExterno] BIGINT NULL,
    [Ejc_DblImpto1raCcDerecho] BIGINT NULL,
    [Ejc_DblImpto1raCsDerecho] BIGINT NULL,
    [Ejc_DblImptoArt21] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurEnajenacionesCalculadas] PRIMARY KEY ([Ejc_IdEnajenacionCalculada])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleSdoAfecto] (
    [Sda_IdDetalleAfecto] INT IDENTITY(1, 1) NOT NULL,
    [Rda_IdDetalleAfecto] INT NOT NULL,
    [Sda_DblTasa] DECIMAL(28, 10) NULL,
    [Sda_DblUtilidadBruta] BIGINT NULL,
    [Sda_DblUtilidadNetaConCredito] BIGINT NULL,
    [Sda_DblUtilidadNetaSinCredito] BIGINT NULL,
    [Sda_DblIncremento] BIGINT NULL,
    [Sda_DblCreditoConDerecho] BIGINT NULL,
    [Sda_DblCreditoSinDerecho] BIGINT NULL,
    [Sda_DblCreditoImpuestoExterior] BIGINT NULL,
    [Sda_DblCreditoExteriorArt21] BIGINT NULL,
    [Sda_DblBase40] BIGINT NULL,
    [Sda_DblBase30] BIGINT NULL,
    [Sda_DblBase15] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleSdoAfecto] PRIMARY KEY ([Sda_IdDetalleAfecto])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleSdoExento] (
    [Sde_IdDetalleExento] INT IDENTITY(1, 1) NOT NULL,
    [Rda_IdDetalleExento] INT NOT NULL,
    [Sde_DblUtilidadBruta] BIGINT NULL,
    [Sde_DblIncremento] BIGINT NULL,
    [Sde_DblCreditoConDerecho] BIGINT NULL,
    [Sde_DblCreditoSinDerecho] BIGINT NULL,
    [Sde_DblCreditoImpuestoExterior] BIGINT NULL,
    [Sde_DblCreditoExteriorArt21] BIGINT NULL,
    [Sde_DblExcesoRetiros] BIGINT NULL,
    [Sde_DblIngresoNoRenta] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleSdoExento] PRIMARY KEY ([Sde_IdDetalleExento])
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleSdoNoRenta] (
    [Sdd_IdDetalleNoRenta] INT IDENTITY(1, 1) NOT NULL,
    [Rdd_IdDetalleNoRenta] INT NULL,
    [Sdd_DbIngresoNoRenta] BIGINT NULL,
    [Rdd_DbMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Sdd_DbIngresoExcesoRetiros] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReinversionDetalleSdoNoRenta] PRIMARY KEY ([Sdd_IdDetalleNoRenta])
);

CREATE TABLE [dbo].[ShrT_TablaIPC] (
    [ID_IPC] INT IDENTITY(1, 1) NOT NULL,
    [nAnio] INT NULL,
    [nMes] INT NULL,
    [nIPC] DECIMAL(28, 10) NULL,
    CONSTRAINT [PK_ShrT_TablaIPC] PRIMARY KEY ([ID_IPC])
);

CREATE TABLE [dbo].[ShrT_LogAfecto] (
    [Id] INT IDENTITY(1, 1) NOT NULL,
    [Ejc_IdenajenacionCalculada] INT NOT NULL,
    [sda_IdDetalleAfecto] INT NOT NULL,
    [UtilidadBruta] BIGINT NULL,
    [UtilidadNetaConCredito] BIGINT NULL,
    [UtilidadNetaSinCredito] BIGINT NULL,
    [CreditoConDerecho] BIGINT NULL,
    [CreditoSinDerecho] BIGINT NULL,
    [CreditoArt21] BIGINT NULL,
    [Incremento] BIGINT NULL,
    [VieneDe] NVARCHAR(MAX) NULL,
    [ImpuestoExterno] BIGINT NULL,
    CONSTRAINT [PK_ShrT_LogAfecto] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_LogExento] (
    [Id] INT IDENTITY(1, 1) NOT NULL,
    [Ejc_IdenajenacionCalculada] INT NOT NULL,
    [VieneDe] NVARCHAR(MAX) NULL,
    [Sde_IdDetalleExento] INT NOT NULL,
    [UtilidadBruta] BIGINT NULL,
    [Incremento] BIGINT NULL,
    [CreditoArt21] BIGINT NULL,
    [CreditoSinDerecho] BIGINT NULL,
    [CreditoConDerecho] BIGINT NULL,
    [ImpuestoExterno] BIGINT NULL,
    CONSTRAINT [PK_ShrT_LogExento] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_LogNoRenta] (
    [Id] INT IDENTITY(1, 1) NOT NULL,
    [Ejc_IdenajenacionCalculada] INT NOT NULL,
    [VieneDe] NVARCHAR(MAX) NULL,
    [Sdd_IdDetalleNoRenta] INT NOT NULL,
    [Sdd_BdingresoNoRenta] BIGINT NOT NULL,
    [sdd_DbIngresoExesoRetiros] BIGINT NULL,
    [Rdd_DbIngresoNoRentaAis] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_LogNoRenta] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_FurDevolucionesCalculadas] (
    [Dlc_IdDevolucionCalculadas] INT IDENTITY(1, 1) NOT NULL,
    [XXX_SRutSocioAccionista] NVARCHAR(MAX) NULL,
    [Com_IAnnioEjercicio] INT NULL,
    [Cld_DFechaDevolucion] DATETIME NULL,
    [Dlc_NutilidaAfectaBruta] BIGINT NULL,
    [Dlc_NutilidadExentaBruta] BIGINT NULL,
    [Dlc_NutilidadAfectaCcred] BIGINT NULL,
    [Dlc_NutilidadAfectaScred] BIGINT NULL,
    [Dlc_DblMontoRebajaRasIrNois] BIGINT NULL,
    [Dlc_DblMontoRebajaRasInIdpc] BIGINT NULL,
    [Dlc_DblMontoRebajaRasImpExt] BIGINT NULL,
    [Dlc_DblMontoRebajaRasImpA21] BIGINT NULL,
    [Dlc_DblMontoRebajaRasImpCdd] BIGINT NULL,
    [Dlc_DblMontoRebajaRasImpSdd] BIGINT NULL,
    [Dlc_DblMontoADevol] BIGINT NOT NULL,
    [Dlc_DblPorcImputado] DECIMAL(28, 10) NOT NULL,
    [Dlc_DblMontoRebajaRasImpFut] BIGINT NULL,
    [Dlc_DblMontoRebajaRasIrNais] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurDevolucionesCalculadas] PRIMARY KEY ([Dlc_IdDevolucionCalculadas])
);

CREATE TABLE [dbo].[ShrT_FurReajusteDevoluciones] (
    [Dlc_IdDevolucionCalculadas] INT NOT NULL,
    [Rjd_DblMontoRebajaRasImpA21] BIGINT NULL,
    [Rjd_DblMontoRebajaRasImpCdd] BIGINT NULL,
    [Rjd_DblMontoRebajaRasImpExt] BIGINT NULL,
    [Rjd_DblMontoRebajaRasImpFut] BIGINT NULL,
    [Rjd_DblMontoRebajaRasImpSdd] BIGINT NULL,
    [Rjd_DblMontoRebajaRasInIdpc] BIGINT NULL,
    [Rjd_DblMontoRebajaRasIrNois] BIGINT NULL,
    [Rjd_NutilidaAfectaBruta] BIGINT NULL,
    [Rjd_NutilidadExentaBruta] BIGINT NULL,
    [Rjd_NutilidadAfectaCcred] BIGINT NULL,
    [Rjd_NutilidadAfectaScred] BIGINT NULL,
    [Rjd_DblMontoRebajaRasIrNais] BIGINT NULL,
    CONSTRAINT [PK_ShrT_FurReajusteDevoluciones] PRIMARY KEY ([Dlc_IdDevolucionCalculadas])
);

CREATE TABLE [dbo].[ShrT_GastoProvisionado] (
    [Gpr_Id] INT IDENTITY(1, 1) NOT NULL,
    [Agr_Id] INT NULL,
    [Eco_Id] INT NOT NULL,
    [Gpr_Asignable] BIT NOT NULL,
    [Gpr_AnnioProv] DECIMAL(28, 10) NOT NULL,
    [Gpr_Descripcion] NVARCHAR(MAX) NULL,
    [Gpr_SaldoProv] BIGINT NOT NULL,
    [Gpr_MontoPagado] BIGINT NOT NULL,
    [Gpr_FechaPago] DATETIME NOT NULL,
    [Gpr_MontoPagadoAct] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_GastoProvisionado] PRIMARY KEY ([Gpr_Id])
);

CREATE TABLE [dbo].[ShrT_Estructura] (
    [Est_Id] INT IDENTITY(1, 1) NOT NULL,
    [Tie_Id] INT NOT NULL,
    [Pla_Id] INT NULL,
    [Est_Parent] INT NULL,
    [Est_Nivel] INT NOT NULL,
    [Est_Orden] INT NOT NULL,
    [Est_Descripcion] NVARCHAR(MAX) NULL,
    [Est_Imputable] BIT NOT NULL,
    [Est_OpcIncisoPrimero] BIT NOT NULL,
    [Est_OpcSaldoInicial] BIT NOT NULL,
    [Est_IdMirror] INT NULL,
    [Est_SignoPositivo] BIT NOT NULL,
    [configVisible] BIT NULL,
    CONSTRAINT [PK_ShrT_Estructura] PRIMARY KEY ([Est_Id])
);

CREATE TABLE [dbo].[ShrT_GastoProvNoAfecto] (
    [Gna_Id] INT NOT NULL,
    [Tad_IdITem] NVARCHAR(MAX) NULL,
    [Gna_Descripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_GastoProvNoAfecto] PRIMARY KEY ([Gna_Id])
);

CREATE TABLE [dbo].[ShrT_CreditoTerminoGiro] (
    [Ctg_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Ctg_Fecha] DATETIME NOT NULL,
    [Ctg_Rut] INT NOT NULL,
    [Ctg_DvRut] NVARCHAR(MAX) NULL,
    [Ctg_Nombre] NVARCHAR(MAX) NULL,
    [Ctg_MontoSinDev] BIGINT NULL,
    [Ctg_MontoConDev] BIGINT NULL,
    CONSTRAINT [PK_ShrT_CreditoTerminoGiro] PRIMARY KEY ([Ctg_Id])
);

CREATE TABLE [dbo].[ShrT_DividendoGeneral] (
    [Dvg_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Dvg_Fecha] DATETIME NOT NULL,
    [Dvg_Numero] BIGINT NULL,
    [Dvg_Serie] NVARCHAR(MAX) NULL,
    [Dvg_TotAcciones] BIGINT NOT NULL,
    [Dvg_MontoAcciones] DECIMAL(28, 10) NOT NULL,
    [Dvg_MontoGlbHist] BIGINT NOT NULL,
    [Dvg_MontoAct] BIGINT NOT NULL,
    [Dvg_ImputarIsfut] BIT NOT NULL,
    [Dvg_DistManual] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_DividendoGeneral] PRIMARY KEY ([Dvg_Id])
);

CREATE TABLE [dbo].[ShrT_PerdidaTribArr] (
    [Pta_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Pta_Monto] BIGINT NOT NULL,
    [Pta_MontoActualizado] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_PerdidaTribArr] PRIMARY KEY ([Pta_Id])
);

CREATE TABLE [dbo].[ShrT_ArbolPercepciones] (
    [Ape_Id] INT NOT NULL,
    [Ape_Orden] INT NOT NULL,
    [Ape_Parent] INT NULL,
    [Ape_Descripcion] NVARCHAR(MAX) NULL,
    [Ape_BloqRegB] BIT NOT NULL,
    [Ape_BloqRegA] BIT NOT NULL,
    [Ape_Bloq14Ter] BIT NOT NULL,
    [Ape_BloqRtaPresunta] BIT NOT NULL,
    [Ape_BloqRtaEfectiva] BIT NOT NULL,
    [Ape_Imputable] BIT NOT NULL,
    [Ape_UtilCalcPpua] BIT NOT NULL,
    [Ape_Nivel] INT NULL,
    CONSTRAINT [PK_ShrT_ArbolPercepciones] PRIMARY KEY ([Ape_Id])
);

CREATE TABLE [dbo].[ShrT_ArbolCalcIdpc] (
    [Aci_Id] INT NOT NULL,
    [Aci_Parent] INT NULL,
    [Aci_Orden] INT NOT NULL,
    [Aci_IdPlantilla] INT NULL,
    [Aci_Imputable] BIT NOT NULL,
    [Aci_Descripcion] NVARCHAR(MAX) NULL,
    [Aci_MontoNodo] BIGINT NULL,
    [Aci_VersionBasica] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_ArbolCalcIdpc] PRIMARY KEY ([Aci_Id])
);

CREATE TABLE [dbo].[ShrT_LibroSaldo] (
    [Sal_Id] INT IDENTITY(1, 1) NOT NULL,
    [Sal_LibroOrigen] INT NOT NULL,
    [Sal_ColumnaOrigen] INT NOT NULL,
    [Sal_Monto] BIGINT NULL,
    CONSTRAINT [PK_ShrT_LibroSaldo] PRIMARY KEY ([Sal_Id])
);

CREATE TABLE [dbo].[ShrT_ArbolAnexo] (
    [Aax_Id] INT NOT NULL,
    [Aax_TipoVista] INT NOT NULL,
    [Aax_TipoAnexo] INT NOT NULL,
    [Aax_Orden] INT NOT NULL,
    [Aax_Parent] INT NULL,
    [Aax_Descripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_ArbolAnexo] PRIMARY KEY ([Aax_Id])
);

CREATE TABLE [dbo].[ShrT_Secuencia] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Sec_Glosa] NVARCHAR(MAX) NULL,
    [Sec_Accion] NVARCHAR(MAX) NULL,
    [Sec_Fuente] NVARCHAR(MAX) NULL,
    [Sec_Control] BIT NULL,
    [Sec_TipoAnexo] INT NOT NULL,
    [Sec_Grupo] INT NULL,
    CONSTRAINT [PK_ShrT_Secuencia] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroContexto] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Lct_TasaCreditoVigente] DECIMAL(28, 10) NULL,
    [Lct_TasaEfectiva] DECIMAL(28, 10) NOT NULL,
    [Lct_TasaIpe] DECIMAL(28, 10) NOT NULL,
    CONSTRAINT [PK_ShrT_LibroContexto] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_CredZonaFranca] (
    [Czf_Id] INT IDENTITY(1, 1) NOT NULL,
    [Czf_SucursalDesc] NVARCHAR(MAX) NULL,
    [Czf_Monto] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_CredZonaFranca] PRIMARY KEY ([Czf_Id])
);

CREATE TABLE [dbo].[ShrT_ControlRemCred] (
    [Crm_Id] INT NOT NULL,
    [Crm_IdNodIdpcGenAnnio] INT NULL,
    [Crm_Orden] INT NOT NULL,
    [Crm_CreditoDesc] NVARCHAR(MAX) NULL,
    [Crm_RemAnnioAnt] BIGINT NULL,
    [Crm_RemAnnioAntAct] BIGINT NULL,
    [Crm_MontoGen] BIGINT NULL,
    [Crm_CredUtilizado] BIGINT NULL,
    [Crm_RemAnnioSig] BIGINT NULL,
    [Crm_ExcesoCred] BIGINT NULL,
    [Crm_IdNodIdpcRemAnt] INT NULL,
    CONSTRAINT [PK_ShrT_ControlRemCred] PRIMARY KEY ([Crm_Id])
);

CREATE TABLE [dbo].[ShrT_ContribucionBienesRaices] (
    [Cbr_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cbr_PagadasAnnio] BIGINT NOT NULL,
    [Cbr_PagadasEneroAbril] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_ContribucionBienesRaices] PRIMARY KEY ([Cbr_Id])
);

CREATE TABLE [dbo].[ShrT_LibroDetalle] (
    [Det_Id] INT IDENTITY(1, 1) NOT NULL,
    [Sec_Orden] NVARCHAR(50) NULL,
    [Det_Tipo] INT NOT NULL,
    [Det_Descripcion] NVARCHAR(MAX) NULL,
    [Det_Valor] BIGINT NULL,
    [Det_LibroOrigen] INT NOT NULL,
    [Det_ColumnaOrigen] INT NOT NULL,
    CONSTRAINT [PK_ShrT_LibroDetalle] PRIMARY KEY ([Det_Id])
);

CREATE TABLE [dbo].[ShrT_GastoProvNoAfectoDetalle] (
    [Gnd_Id] INT IDENTITY(1, 1) NOT NULL,
    [Agr_Id] INT NULL,
    [Cnt_Id] INT NOT NULL,
    [Gna_Id] INT NOT NULL,
    [Gnd_AnnioProv] DECIMAL(28, 10) NOT NULL,
    [Gnd_Descripcion] NVARCHAR(MAX) NULL,
    [Gnd_SaldoProv] BIGINT NOT NULL,
    [Gnd_MontoPagado] BIGINT NOT NULL,
    [Gnd_FechaPago] DATETIME NOT NULL,
    [Gnd_MontoPagadoAct] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_GastoProvNoAfectoDetalle] PRIMARY KEY ([Gnd_Id])
);

CREATE TABLE [dbo].[ShrT_Ddan] (
    [Ddn_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Ddn_DepFinanciera] BIGINT NOT NULL,
    [Ddn_BienesDepNormal] BIGINT NOT NULL,
    [Ddn_BienesDepNorAce] BIGINT NOT NULL,
    [Ddn_BienesDepAce1Ter] BIGINT NOT NULL,
    [Ddn_BienesDepAce1Annio] BIGINT NOT NULL,
    [Ddn_BienesDepAce1Dec] BIGINT NOT NULL,
    [Ddn_DifDeprecEnajenacion] BIGINT NULL,
    [Ddn_DifDeprecCastigos] BIGINT NULL,
    [Ddn_OtrosAjustes] BIGINT NULL,
    [Ddn_BienesDepInst50] BIGINT NULL,
    [Ddn_BienesDepInst100] BIGINT NULL,
    [DepInst100Bis] BIGINT NULL,
    [Ddn_CantidadBienes] BIGINT NULL,
    CONSTRAINT [PK_ShrT_Ddan] PRIMARY KEY ([Ddn_Id])
);

CREATE TABLE [dbo].[ShrT_DonacionEstructura] (
    [Dne_Id] INT NOT NULL,
    [Dnn_Id] INT NOT NULL,
    [Est_Id] INT NOT NULL,
    [Dne_TipoGrupoDonacion] INT NOT NULL,
    CONSTRAINT [PK_ShrT_DonacionEstructura] PRIMARY KEY ([Dne_Id])
);

CREATE TABLE [dbo].[ShrT_ControlIdpcVoluntario] (
    [Civ_Id] INT IDENTITY(1, 1) NOT NULL,
    [Civ_SaldoAcumAnioAnt] BIGINT NULL,
    [Civ_ReajusteAnual] BIGINT NULL,
    [Civ_TopeDeduRliPositiva] BIGINT NULL,
    [Civ_MontoDeduRli] BIGINT NULL,
    [Civ_BaseIdpcAnioActual] BIGINT NULL,
    [Civ_MontoPago] BIGINT NULL,
    CONSTRAINT [PK_ShrT_ControlIdpcVoluntario] PRIMARY KEY ([Civ_Id])
);

CREATE TABLE [dbo].[ShrT_DividendoAccionista] (
    [Dva_Id] INT IDENTITY(1, 1) NOT NULL,
    [Dvg_Id] INT NOT NULL,
    [Sac_Id] INT NOT NULL,
    [Dva_ConCredito31DdanAnio] BIGINT NULL,
    [Dva_ConCredito31RaiAnio] BIGINT NULL,
    [Dva_ConCredito31NoImp] BIGINT NULL,
    [Dva_ConCredito01RaiAnio] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntarioRaiAnio] BIGINT NULL,
    [Dva_SinCreditoNoRaiAnio] BIGINT NULL,
    [Dva_ConCredito01DdanAnio] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntarioDdanAnio] BIGINT NULL,
    [Dva_SinCreditoDdanAnio] BIGINT NULL,
    [Dva_RentasExentasAnio] BIGINT NULL,
    [Dva_INRAnio] BIGINT NULL,
    [Dva_OtrasRentasAnio] BIGINT NULL,
    [Dva_RentasRAPAnio] BIGINT NULL,
    [Dva_RentasIsFutAnio] BIGINT NULL,
    [Dva_RentasExcesoDistrDAnio] BIGINT NULL,
    [Dva_RentasG31121983Anio] BIGINT NULL,
    [Dva_RentasCapPopuAnio] BIGINT NULL,
    [Dva_Acum01NoRestSinDevDdanAnio] BIGINT NULL,
    [Dva_Acum01NoRestSinDevRaiAnio] BIGINT NULL,
    [Dva_Acum01NoRestSinDevNoImp] BIGINT NULL,
    [Dva_Acum01NoRestConDevDdanAnio] BIGINT NULL,
    [Dva_Acum01NoRestConDevRaiAnio] BIGINT NULL,
    [Dva_Acum01NoRestConDevNoImp] BIGINT NULL,
    [Dva_AcumNoRes2020SinDevDdanAnio] BIGINT NULL,
    [Dva_AcumNoRes2020SinDevRaiAnio] BIGINT NULL,
    [Dva_AcumNoRes2020SinDevNoImp] BIGINT NULL,
    [Dva_AcumNoRes2020ConDevDdanAnio] BIGINT NULL,
    [Dva_AcumNoRes2020ConDevRaiAnio] BIGINT NULL,
    [Dva_AcumNoRes2020ConDevNoImp] BIGINT NULL,
    [Dva_Acum01RestSinDevDdanAnio] BIGINT NULL,
    [Dva_Acum01RestSinDevRaiAnio] BIGINT NULL,
    [Dva_Acum01RestSinDevNoImp] BIGINT NULL,
    [Dva_Acum01RestConDevDdanAnio] BIGINT NULL,
    [Dva_Acum01RestConDevRaiAnio] BIGINT NULL,
    [Dva_Acum01RestConDevNoImp] BIGINT NULL,
    [Dva_Acum01CreditoIPEDdanAnio] BIGINT NULL,
    [Dva_Acum01CreditoIPERaiAnio] BIGINT NULL,
    [Dva_Acum01CreditoIPENoImp] BIGINT NULL,
    [Dva_Acum31ConDevDdanAnio] BIGINT NULL,
    [Dva_Acum31ConDevRaiAnio] BIGINT NULL,
    [Dva_Acum31ConDevNoImp] BIGINT NULL,
    [Dva_Acum31SinDevDdanAnio] BIGINT NULL,
    [Dva_Acum31SinDevRaiAnio] BIGINT NULL,
    [Dva_Acum31SinDevNoImp] BIGINT NULL,
    [Dva_Acum31CreditoIPEDdanAnio] BIGINT NULL,
    [Dva_Acum31CreditoIPERaiAnio] BIGINT NULL,
    [Dva_Acum31CreditoIPENoImp] BIGINT NULL,
    [Dva_CreditoImpTasaEx21LirDdanAnio] BIGINT NULL,
    [Dva_CreditoImpTasaEx21LirRaiAnio] BIGINT NULL,
    [Dva_CreditoImpTasaEx21LirNoImp] BIGINT NULL,
    [Dva_SinCreditoNoImp] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntarioNoImp] BIGINT NULL,
    [Dva_ConCredito01NoImp] BIGINT NULL,
    [Dva_ConCredito01Ddan] BIGINT NULL,
    [Dva_ConCredito31Ddan] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntarioDdan] BIGINT NULL,
    [Dva_SinCreditoDdan] BIGINT NULL,
    [Dva_ConCredito01Rai] BIGINT NULL,
    [Dva_ConCredito31Rai] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntarioRai] BIGINT NULL,
    [Dva_SinCreditoRai] BIGINT NULL,
    [Dva_MontoAccion] DECIMAL(28, 10) NOT NULL,
    [Dva_MontoHist] BIGINT NOT NULL,
    [Dva_MontoAct] BIGINT NOT NULL,
    [Dva_CreditoImpTasaEx21Lir] BIGINT NULL,
    [Dva_DevCapitalArt17] BIGINT NULL,
    [Dva_Acum01SinDevDdan] BIGINT NULL,
    [Dva_Acum01ConDevDdan] BIGINT NULL,
    [Dva_Acum31ConDevDdan] BIGINT NULL,
    [Dva_Acum31SinDevDdan] BIGINT NULL,
    [Dva_Acum31CreditoIPEDdan] BIGINT NULL,
    [Dva_CreditoImpTasaEx21LirDdan] BIGINT NULL,
    [Dva_Acum01SinDevNoImp] BIGINT NULL,
    [Dva_Acum01ConDevNoImp] BIGINT NULL,
    [Dva_ImputacionesRap] BIGINT NULL,
    [Dva_Total] BIGINT NULL,
    [Dva_ConCredito01] BIGINT NULL,
    [Dva_ConCredito31] BIGINT NULL,
    [Dva_ConCreditoIDPCVoluntario] BIGINT NULL,
    [Dva_SinCredito] BIGINT NULL,
    [Dva_RentasExentas] BIGINT NULL,
    [Dva_INR] BIGINT NULL,
    [Dva_OtrasRentas] BIGINT NULL,
    [Dva_RentasRAP] BIGINT NULL,
    [Dva_RentasIsFut] BIGINT NULL,
    [Dva_RentasExcesoDistrD] BIGINT NULL,
    [Dva_RentasG31121983] BIGINT NULL,
    [Dva_RentasCapPopu] BIGINT NULL,
    [Dva_Acum01SinDev] BIGINT NULL,
    [Dva_Acum01ConDev] BIGINT NULL,
    [Dva_Acum01CreditoIPE] BIGINT NULL,
    [Dva_Acum31ConDev] BIGINT NULL,
    [Dva_Acum31SinDev] BIGINT NULL,
    [Dva_Acum31CreditoIPE] BIGINT NULL,
    [Dva_Acum01NoRestSinDevDdan] BIGINT NULL,
    [Dva_Acum01NoRestConDevDdan] BIGINT NULL,
    [Dva_Acum01RestSinDevDdan] BIGINT NULL,
    [Dva_Acum01RestConDevDdan] BIGINT NULL,
    [Dva_Acum01CreditoIPEDdan] BIGINT NULL,
    [Dva_Acum01NoRestSinDevRai] BIGINT NULL,
    [Dva_Acum01NoRestConDevRai] BIGINT NULL,
    [Dva_Acum01RestSinDevRai] BIGINT NULL,
    [Dva_Acum01RestConDevRai] BIGINT NULL,
    [Dva_Acum01CreditoIPERai] BIGINT NULL,
    [Dva_Acum01SinDevNoRai] BIGINT NULL,
    [Dva_Acum01ConDevNoRai] BIGINT NULL,
    [Dva_Acum31ConDevNoRai] BIGINT NULL,
    [Dva_Acum31SinDevNoRai] BIGINT NULL,
    [Dva_Acum31CreditoIPERai] BIGINT NULL,
    [Dva_CreditoImpTasaEx21LirRai] BIGINT NULL,
    [Dva_Acum01SinDevRaiAnio] BIGINT NULL,
    [Dva_Acum01ConDevRaiAnio] BIGINT NULL,
    [Dva_Acum01SinDevDdanAnio] BIGINT NULL,
    [Dva_AcumNoRes2020SinDev] BIGINT NULL,
    [Dva_AcumNoRes2020ConDev] BIGINT NULL,
    CONSTRAINT [PK_ShrT_DividendoAccionista] PRIMARY KEY ([Dva_Id])
);

CREATE TABLE [dbo].[ShrT_SaldoExcesoRetiro] (
    [Cnt_Id] INT NOT NULL,
    [Exc_Rut] INT NOT NULL,
    [Exc_NombreSocio] NVARCHAR(MAX) NULL,
    [Exc_MontoExceso] BIGINT NULL,
    [Exc_Total] BIGINT NULL,
    [Exc_ConCredito01] BIGINT NULL,
    [Exc_ConCredito31] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntario] BIGINT NULL,
    [Exc_SinCredito] BIGINT NULL,
    [Exc_RentasExentas] BIGINT NULL,
    [Exc_INR] BIGINT NULL,
    [Exc_OtrasRentas] BIGINT NULL,
    [Exc_RentasRAP] BIGINT NULL,
    [Exc_RentasIsFut] BIGINT NULL,
    [Exc_AcumNoRestSinDev01] BIGINT NULL,
    [Exc_AcumNoRestConDev01] BIGINT NULL,
    [Exc_AcumRestSinDev01] BIGINT NULL,
    [Exc_AcumRestConDev01] BIGINT NULL,
    [Exc_Acum01SinDev] BIGINT NULL,
    [Exc_Acum01ConDev] BIGINT NULL,
    [Exc_Acum01CreditoIPE] BIGINT NULL,
    [Exc_Acum31ConDev] BIGINT NULL,
    [Exc_Acum31SinDev] BIGINT NULL,
    [Exc_Acum31CreditoIPE] BIGINT NULL,
    [Exc_CreditoImpTasaEx21Lir] BIGINT NULL,
    [Exc_DevCapitalArt17] BIGINT NULL,
    [Exc_Id] INT IDENTITY(1, 1) NOT NULL,
    [Exc_ConCredito01Ddan] BIGINT NULL,
    [Exc_ConCredito31Ddan] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntarioDdan] BIGINT NULL,
    [Exc_SinCreditoDdan] BIGINT NULL,
    [Exc_Acum01SinDevDdan] BIGINT NULL,
    [Exc_Acum01ConDevDdan] BIGINT NULL,
    [Exc_Acum31ConDevDdan] BIGINT NULL,
    [Exc_Acum31SinDevDdan] BIGINT NULL,
    [Exc_Acum31CreditoIPEDdan] BIGINT NULL,
    [Exc_CreditoImpTasaEx21LirDdan] BIGINT NULL,
    [Exc_ConCredito01NoImp] BIGINT NULL,
    [Exc_ConCredito31NoImp] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntarioNoImp] BIGINT NULL,
    [Exc_SinCreditoNoImp] BIGINT NULL,
    [Exc_Acum01SinDevNoImp] BIGINT NULL,
    [Exc_Acum01ConDevNoImp] BIGINT NULL,
    [Exc_Acum31ConDevNoImp] BIGINT NULL,
    [Exc_Acum31SinDevNoImp] BIGINT NULL,
    [Exc_Acum31CreditoIPENoImp] BIGINT NULL,
    [Exc_CreditoImpTasaEx21LirNoImp] BIGINT NULL,
    [Exc_ImputacionesRap] BIGINT NULL,
    [Exc_Acum01NoRestSinDevDdan] BIGINT NULL,
    [Exc_Acum01NoRestConDevDdan] BIGINT NULL,
    [Exc_Acum01RestSinDevDdan] BIGINT NULL,
    [Exc_Acum01RestConDevDdan] BIGINT NULL,
    [Exc_Acum01CreditoIPEDdan] BIGINT NULL,
    [Exc_Acum01NoRestSinDevNoImp] BIGINT NULL,
    [Exc_Acum01NoRestConDevNoImp] BIGINT NULL,
    [Exc_Acum01RestSinDevNoImp] BIGINT NULL,
    [Exc_Acum01RestConDevNoImp] BIGINT NULL,
    [Exc_Acum01CreditoIPENoImp] BIGINT NULL,
    [Exc_ConCredito01Rai] BIGINT NULL,
    [Exc_ConCredito31Rai] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntarioRai] BIGINT NULL,
    [Exc_SinCreditoRai] BIGINT NULL,
    [Exc_Acum01NoRestSinDevRai] BIGINT NULL,
    [Exc_Acum01NoRestConDevRai] BIGINT NULL,
    [Exc_Acum01RestSinDevRai] BIGINT NULL,
    [Exc_Acum01RestConDevRai] BIGINT NULL,
    [Exc_Acum01CreditoIPERai] BIGINT NULL,
    [Exc_Acum01SinDevNoRai] BIGINT NULL,
    [Exc_Acum01ConDevNoRai] BIGINT NULL,
    [Exc_Acum31ConDevNoRai] BIGINT NULL,
    [Exc_Acum31SinDevNoRai] BIGINT NULL,
    [Exc_Acum31CreditoIPERai] BIGINT NULL,
    [Exc_CreditoImpTasaEx21LirRai] BIGINT NULL,
    [Exc_ConCredito01RaiAnio] BIGINT NULL,
    [Exc_ConCredito31RaiAnio] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntarioRaiAnio] BIGINT NULL,
    [Exc_SinCreditoNoRaiAnio] BIGINT NULL,
    [Exc_Acum01NoRestSinDevRaiAnio] BIGINT NULL,
    [Exc_Acum01NoRestConDevRaiAnio] BIGINT NULL,
    [Exc_Acum01RestSinDevRaiAnio] BIGINT NULL,
    [Exc_Acum01RestConDevRaiAnio] BIGINT NULL,
    [Exc_Acum01CreditoIPERaiAnio] BIGINT NULL,
    [Exc_Acum01SinDevRaiAnio] BIGINT NULL,
    [Exc_Acum01ConDevRaiAnio] BIGINT NULL,
    [Exc_Acum31ConDevRaiAnio] BIGINT NULL,
    [Exc_Acum31SinDevRaiAnio] BIGINT NULL,
    [Exc_Acum31CreditoIPERaiAnio] BIGINT NULL,
    [Exc_CreditoImpTasaEx21LirRaiAnio] BIGINT NULL,
    [Exc_ConCredito01DdanAnio] BIGINT NULL,
    [Exc_ConCredito31DdanAnio] BIGINT NULL,
    [Exc_ConCreditoIDPCVoluntarioDdanAnio] BIGINT NULL,
    [Exc_SinCreditoDdanAnio] BIGINT NULL,
    [Exc_Acum01NoRestSinDevDdanAnio] BIGINT NULL,
    [Exc_Acum01NoRestConDevDdanAnio] BIGINT NULL,
    [Exc_Acum01RestSinDevDdanAnio] BIGINT NULL,
    [Exc_Acum01RestConDevDdanAnio] BIGINT NULL,
    [Exc_Acum01CreditoIPEDdanAnio] BIGINT NULL,
    [Exc_Acum01SinDevDdanAnio] BIGINT NULL,
    [Exc_Acum01ConDevDdanAnio] BIGINT NULL,
    [Exc_Acum31ConDevDdanAnio] BIGINT NULL,
    [Exc_Acum31SinDevDdanAnio] BIGINT NULL,
    [Exc_Acum31CreditoIPEDdanAnio] BIGINT NULL,
    [Exc_CreditoImpTasaEx21LirDdanAnio] BIGINT NULL,
    [Exc_RentasExentasAnio] BIGINT NULL,
    [Exc_INRAnio] BIGINT NULL,
    [Exc_OtrasRentasAnio] BIGINT NULL,
    [Exc_RentasRAPAnio] BIGINT NULL,
    [Exc_RentasIsFutAnio] BIGINT NULL,
    [Exc_RentasExcesoDistrD] BIGINT NULL,
    [Exc_RentasG31121983] BIGINT NULL,
    [Exc_RentasCapPopu] BIGINT NULL,
    [Exc_RentasExcesoDistrDAnio] BIGINT NULL,
    [Exc_RentasG31121983Anio] BIGINT NULL,
    [Exc_RentasCapPopuAnio] BIGINT NULL,
    [Exc_AcumNoRes2020SinDev] BIGINT NULL,
    [Exc_AcumNoRes2020ConDev] BIGINT NULL,
    [Exc_AcumNoRes2020SinDevNoImp] BIGINT NULL,
    [Exc_AcumNoRes2020ConDevNoImp] BIGINT NULL,
    [Exc_AcumNoRes2020SinDevRaiAnio] BIGINT NULL,
    [Exc_AcumNoRes2020ConDevRaiAnio] BIGINT NULL,
    [Exc_AcumNoRes2020SinDevDdanAnio] BIGINT NULL,
    [Exc_AcumNoRes2020ConDevDdanAnio] BIGINT NULL,
    [Exc_AcumNoRes2020SinDevRai] BIGINT NULL,
    [Exc_AcumNoRes2020ConDevRai] BIGINT NULL,
    [Exc_AcumNoRes2020SinDevDdan] BIGINT NULL,
    [Exc_AcumNoRes2020ConDevDdan] BIGINT NULL,
    CONSTRAINT [PK_ShrT_SaldoExcesoRetiro] PRIMARY KEY ([Exc_Id])
);

CREATE TABLE [dbo].[ShrT_EjecucionBienes] (
    [Ejb_Id] INT IDENTITY(1, 1) NOT NULL,
    [Sac_Id] INT NOT NULL,
    [Ejb_ConCredito31DdanAnio] BIGINT NULL,
    [Ejb_ConCredito31RaiAnio] BIGINT NULL,
    [Ejb_ConCredito31NoImp] BIGINT NULL,
    [Ejb_ConCredito01RaiAnio] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntarioRaiAnio] BIGINT NULL,
    [Ejb_SinCreditoNoRaiAnio] BIGINT NULL,
    [Ejb_ConCredito01DdanAnio] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntarioDdanAnio] BIGINT NULL,
    [Ejb_SinCreditoDdanAnio] BIGINT NULL,
    [Ejb_RentasExentasAnio] BIGINT NULL,
    [Ejb_INRAnio] BIGINT NULL,
    [Ejb_OtrasRentasAnio] BIGINT NULL,
    [Ejb_RentasRAPAnio] BIGINT NULL,
    [Ejb_RentasIsFutAnio] BIGINT NULL,
    [Ejb_RentasExcesoDistrDAnio] BIGINT NULL,
    [Ejb_RentasG31121983Anio] BIGINT NULL,
    [Ejb_RentasCapPopuAnio] BIGINT NULL,
    [Ejb_Acum01NoRestSinDevDdanAnio] BIGINT NULL,
    [Ejb_Acum01NoRestSinDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01NoRestSinDevNoImp] BIGINT NULL,
    [Ejb_Acum01NoRestConDevDdanAnio] BIGINT NULL,
    [Ejb_Acum01NoRestConDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01NoRestConDevNoImp] BIGINT NULL,
    [Ejb_AcumNoRes2020SinDevDdanAnio] BIGINT NULL,
    [Ejb_AcumNoRes2020SinDevRaiAnio] BIGINT NULL,
    [Ejb_AcumNoRes2020SinDevNoImp] BIGINT NULL,
    [Ejb_AcumNoRes2020ConDevDdanAnio] BIGINT NULL,
    [Ejb_AcumNoRes2020ConDevRaiAnio] BIGINT NULL,
    [Ejb_AcumNoRes2020ConDevNoImp] BIGINT NULL,
    [Ejb_Acum01RestSinDevDdanAnio] BIGINT NULL,
    [Ejb_Acum01RestSinDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01RestSinDevNoImp] BIGINT NULL,
    [Ejb_Acum01RestConDevDdanAnio] BIGINT NULL,
    [Ejb_Acum01RestConDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01RestConDevNoImp] BIGINT NULL,
    [Ejb_Acum01CreditoIPEDdanAnio] BIGINT NULL,
    [Ejb_Acum01CreditoIPERaiAnio] BIGINT NULL,
    [Ejb_Acum01CreditoIPENoImp] BIGINT NULL,
    [Ejb_Acum31ConDevDdanAnio] BIGINT NULL,
    [Ejb_Acum31ConDevRaiAnio] BIGINT NULL,
    [Ejb_Acum31ConDevNoImp] BIGINT NULL,
    [Ejb_Acum31SinDevDdanAnio] BIGINT NULL,
    [Ejb_Acum31SinDevRaiAnio] BIGINT NULL,
    [Ejb_Acum31SinDevNoImp] BIGINT NULL,
    [Ejb_Acum31CreditoIPEDdanAnio] BIGINT NULL,
    [Ejb_Acum31CreditoIPERaiAnio] BIGINT NULL,
    [Ejb_Acum31CreditoIPENoImp] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21LirDdanAnio] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21LirRaiAnio] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21LirNoImp] BIGINT NULL,
    [Ejb_SinCreditoNoImp] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntarioNoImp] BIGINT NULL,
    [Ejb_ConCredito01NoImp] BIGINT NULL,
    [Ejb_Fecha] DATETIME NOT NULL,
    [Ejb_TipConcepto] INT NOT NULL,
    [Ejb_Monto] BIGINT NOT NULL,
    [Ejb_Total] BIGINT NULL,
    [Ejb_ConCredito01] BIGINT NULL,
    [Ejb_ConCredito31] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntario] BIGINT NULL,
    [Ejb_SinCredito] BIGINT NULL,
    [Ejb_RentasExentas] BIGINT NULL,
    [Ejb_INR] BIGINT NULL,
    [Ejb_OtrasRentas] BIGINT NULL,
    [Ejb_RentasRAP] BIGINT NULL,
    [Ejb_RentasIsFut] BIGINT NULL,
    [Ejb_RentasExcesoDistrD] BIGINT NULL,
    [Ejb_RentasG31121983] BIGINT NULL,
    [Ejb_RentasCapPopu] BIGINT NULL,
    [Ejb_AcumNoRestSinDev01] BIGINT NULL,
    [Ejb_AcumNoRestConDev01] BIGINT NULL,
    [Ejb_AcumRestSinDev01] BIGINT NULL,
    [Ejb_AcumRestConDev01] BIGINT NULL,
    [Ejb_Acum01CreditoIPE] BIGINT NULL,
    [Ejb_Acum31ConDev] BIGINT NULL,
    [Ejb_Acum31SinDev] BIGINT NULL,
    [Ejb_Acum31CreditoIPE] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21Lir] BIGINT NULL,
    [Ejb_DevCapitalArt17] BIGINT NULL,
    [Ejb_ConCredito01Ddan] BIGINT NULL,
    [Ejb_ConCredito31Ddan] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntarioDdan] BIGINT NULL,
    [Ejb_SinCreditoDdan] BIGINT NULL,
    [Ejb_Acum01SinDevDdan] BIGINT NULL,
    [Ejb_Acum01ConDevDdan] BIGINT NULL,
    [Ejb_Acum31ConDevDdan] BIGINT NULL,
    [Ejb_Acum31SinDevDdan] BIGINT NULL,
    [Ejb_Acum31CreditoIPEDdan] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21LirDdan] BIGINT NULL,
    [Ejb_Acum01SinDevNoImp] BIGINT NULL,
    [Ejb_Acum01ConDevNoImp] BIGINT NULL,
    [Ejb_ImputacionesRap] BIGINT NULL,
    [Ejb_Acum01NoRestSinDevDdan] BIGINT NULL,
    [Ejb_Acum01NoRestConDevDdan] BIGINT NULL,
    [Ejb_Acum01RestSinDevDdan] BIGINT NULL,
    [Ejb_Acum01RestConDevDdan] BIGINT NULL,
    [Ejb_Acum01CreditoIPEDdan] BIGINT NULL,
    [Ejb_ConCredito01Rai] BIGINT NULL,
    [Ejb_ConCredito31Rai] BIGINT NULL,
    [Ejb_ConCreditoIDPCVoluntarioRai] BIGINT NULL,
    [Ejb_SinCreditoRai] BIGINT NULL,
    [Ejb_Acum01NoRestSinDevRai] BIGINT NULL,
    [Ejb_Acum01NoRestConDevRai] BIGINT NULL,
    [Ejb_Acum01RestSinDevRai] BIGINT NULL,
    [Ejb_Acum01RestConDevRai] BIGINT NULL,
    [Ejb_Acum01CreditoIPERai] BIGINT NULL,
    [Ejb_Acum01SinDevNoRai] BIGINT NULL,
    [Ejb_Acum01ConDevNoRai] BIGINT NULL,
    [Ejb_Acum31ConDevNoRai] BIGINT NULL,
    [Ejb_Acum31SinDevNoRai] BIGINT NULL,
    [Ejb_Acum31CreditoIPERai] BIGINT NULL,
    [Ejb_CreditoImpTasaEx21LirRai] BIGINT NULL,
    [Ejb_Acum01SinDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01ConDevRaiAnio] BIGINT NULL,
    [Ejb_Acum01SinDevDdanAnio] BIGINT NULL,
    [Ejb_AcumNoRes2020SinDev] BIGINT NULL,
    [Ejb_AcumNoRes2020ConDev] BIGINT NULL,
    [Ejb_Acum01SinDev] BIGINT NULL,
    [Ejb_Acum01ConDev] BIGINT NULL,
    CONSTRAINT [PK_ShrT_EjecucionBienes] PRIMARY KEY ([Ejb_Id])
);

CREATE TABLE [dbo].[ShrT_RentasAtribuidaTercero] (
    [Rat_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Rat_Nombre] NVARCHAR(MAX) NULL,
    [Rat_Rut] INT NOT NULL,
    [Rat_DvRut] NVARCHAR(MAX) NULL,
    [Rat_MtoRtaAtrib] BIGINT NOT NULL,
    [Rat_MtoConDerDev] BIGINT NOT NULL,
    [Rat_MtoSinDerDev] BIGINT NOT NULL,
    [Rat_MtoCredIpe] BIGINT NOT NULL,
    [Rat_TipoRegimen] INT NOT NULL,
    CONSTRAINT [PK_ShrT_RentasAtribuidaTercero] PRIMARY KEY ([Rat_Id])
);

CREATE TABLE [dbo].[ShrT_Tasa] (
    [Tas_AnnioComercial] INT NULL,
    [Tas_TipoRegimen] INT NULL,
    [Tas_Tasa] DECIMAL(28, 10) NULL,
    [Tas_Id] INT NOT NULL,
    [Tas_Tipo] INT NULL,
    CONSTRAINT [PK_ShrT_Tasa] PRIMARY KEY ([Tas_Id])
);

CREATE TABLE [dbo].[ShrT_ResultadoSegunBalance] (
    [Rsb_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Rsb_IngGiroPerDev] BIGINT NOT NULL,
    [Rsb_RentasFuenteExtranjera] BIGINT NOT NULL,
    [Rsb_InteresesPerDev] BIGINT NOT NULL,
    [Rsb_OtrosIngPerDev] BIGINT NOT NULL,
    [Rsb_CostoDirectoBienesServ] BIGINT NOT NULL,
    [Rsb_Remuneraciones] BIGINT NOT NULL,
    [Rsb_InteresesPagAdeu] BIGINT NOT NULL,
    [Rsb_OtrosGastosFinancieros] BIGINT NOT NULL,
    [Rsb_GastosInvDesCertif] BIGINT NOT NULL,
    [Rsb_GastosInvDesNoCertif] BIGINT NOT NULL,
    [Rsb_CostosGasRtasFuenteExt] BIGINT NOT NULL,
    [Rsb_GastosImpRtaImpDiferido] BIGINT NOT NULL,
    [Rsb_GastoAdqSuperNegocios] BIGINT NOT NULL,
    [Rsb_OtrosGasDeducIngBrutos] BIGINT NOT NULL,
    [Rsb_Arriendos] BIGINT NOT NULL,
    [Rsb_GastosMedioAmbiente] BIGINT NOT NULL,
    [Rsb_GastoClienteUsuario] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_ResultadoSegunBalance] PRIMARY KEY ([Rsb_Id])
);

CREATE TABLE [dbo].[ShrT_LibroControl] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Ctl_Fecha] DATETIME NULL,
    [Ctl_Valor] BIGINT NULL,
    [Ctl_SubTotal] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_LibroControl] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroDDAN] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Dan_Valor] BIGINT NULL,
    [Dan_SubTotal] BIT NOT NULL,
    [Dan_Fecha] DATETIME NULL,
    CONSTRAINT [PK_ShrT_LibroDDAN] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroRAI] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Rai_Valor] BIGINT NULL,
    [Rai_SubTotal] BIT NOT NULL,
    [Rai_Fecha] DATETIME NULL,
    CONSTRAINT [PK_ShrT_LibroRAI] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroRAP] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Rap_Valor] BIGINT NULL,
    [Rap_SubTotal] BIT NOT NULL,
    [Rap_Fecha] DATETIME NULL,
    CONSTRAINT [PK_ShrT_LibroRAP] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroREX] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Rex_ExentoGc] BIGINT NULL,
    [Rex_Inr] BIGINT NULL,
    [Rex_OtrasRentas] BIGINT NULL,
    [Rex_RentasRap] BIGINT NULL,
    [Rex_RtaIsFut] BIGINT NULL,
    [Rex_RentasExcesoDistrD] BIGINT NULL,
    [Rex_RentasG31121983] BIGINT NULL,
    [Rex_RenCapPopu] BIGINT NULL,
    [Rex_SubTotal] BIT NOT NULL,
    [Rex_Fecha] DATETIME NULL,
    CONSTRAINT [PK_ShrT_LibroREX] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroSAC] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Sac_Acum01NoRestConDev] BIGINT NULL,
    [Sac_Acum01RestSinDev] BIGINT NULL,
    [Sac_Acum01RestConDev] BIGINT NULL,
    [Sac_Credito01Ipe] BIGINT NULL,
    [Sac_Acum31ConDerechoDev] BIGINT NULL,
    [Sac_Acum31SinDerechoDev] BIGINT NULL,
    [Sac_CredTotDisponible] BIGINT NULL,
    [Sac_MontoTasa1] BIGINT NULL,
    [Sac_MontoTasa2] BIGINT NULL,
    [Sac_MontoTasa3] BIGINT NULL,
    [Sac_RegBNoRes2020SinDev] BIGINT NULL,
    [Sac_RegBNoRes2020ConDev] BIGINT NULL,
    [Sac_Acum01NoRestSinDev] BIGINT NULL,
    [Sac_CreditoArt21] BIGINT NULL,
    [Sac_TasaCreditoVigente] DECIMAL(28, 10) NULL,
    [Sac_TasaEfectiva] DECIMAL(28, 10) NULL,
    [Sac_TasaIpe] DECIMAL(28, 10) NULL,
    [Sac_Acum01ConDerechoDev] BIGINT NULL,
    [Sac_Acum01SinDerechoDev] BIGINT NULL,
    [Sac_SubTotal] BIT NOT NULL,
    [Sac_Fecha] DATETIME NULL,
    CONSTRAINT [PK_ShrT_LibroSAC] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_LibroSTUT] (
    [Sec_Orden] NVARCHAR(50) NOT NULL,
    [Stu_Valor] BIGINT NULL,
    [Stu_Fecha] DATETIME NULL,
    [Stu_SubTotal] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_LibroSTUT] PRIMARY KEY ([Sec_Orden])
);

CREATE TABLE [dbo].[ShrT_SaldoInicialRAI] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_SaldoInicialRAI] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_LibroDetalleCiclico] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_LibroDetalleCiclico] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_Auditoria] (
    [Aud_Id] INT IDENTITY(1, 1) NOT NULL,
    [Aud_TipoModulo] INT NOT NULL,
    [Aud_TipoModuloGlosa] NVARCHAR(MAX) NULL,
    [Aud_TipoFuncionalidad] INT NOT NULL,
    [Aud_TipoFuncionalidadGlosa] NVARCHAR(MAX) NULL,
    [Aud_NodoDescripcion] NVARCHAR(MAX) NULL,
    [Aud_TipoAccion] INT NOT NULL,
    [Aud_TipoAccionGlosa] NVARCHAR(MAX) NULL,
    [Aud_IdUsuario] INT NOT NULL,
    [Aud_Usuario] NVARCHAR(MAX) NULL,
    [Aud_Observacion] NVARCHAR(MAX) NULL,
    [Aud_Fecha] DATETIME NOT NULL,
    CONSTRAINT [PK_ShrT_Auditoria] PRIMARY KEY ([Aud_Id])
);

CREATE TABLE [dbo].[ShrT_DistribucionRetiro] (
    [Dtr_Id] INT IDENTITY(1, 1) NOT NULL,
    [Sac_Id] INT NOT NULL,
    [Dtr_Concepto] INT NOT NULL,
    [Dtr_ConCredito31DdanAnio] BIGINT NULL,
    [Dtr_ConCredito31RaiAnio] BIGINT NULL,
    [Dtr_ConCredito31NoImp] BIGINT NULL,
    [Dtr_ConCredito01RaiAnio] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntarioRaiAnio] BIGINT NULL,
    [Dtr_SinCreditoNoRaiAnio] BIGINT NULL,
    [Dtr_ConCredito01DdanAnio] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntarioDdanAnio] BIGINT NULL,
    [Dtr_SinCreditoDdanAnio] BIGINT NULL,
    [Dtr_RentasExentasAnio] BIGINT NULL,
    [Dtr_INRAnio] BIGINT NULL,
    [Dtr_OtrasRentasAnio] BIGINT NULL,
    [Dtr_RentasRAPAnio] BIGINT NULL,
    [Dtr_RentasIsFutAnio] BIGINT NULL,
    [Dtr_RentasExcesoDistrDAnio] BIGINT NULL,
    [Dtr_RentasG31121983Anio] BIGINT NULL,
    [Dtr_RentasCapPopuAnio] BIGINT NULL,
    [Dtr_Acum01NoRestSinDevDdanAnio] BIGINT NULL,
    [Dtr_Acum01NoRestSinDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01NoRestSinDevNoImp] BIGINT NULL,
    [Dtr_Acum01NoRestConDevDdanAnio] BIGINT NULL,
    [Dtr_Acum01NoRestConDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01NoRestConDevNoImp] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDevDdanAnio] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDevRaiAnio] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDevNoImp] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDevDdanAnio] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDevRaiAnio] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDevNoImp] BIGINT NULL,
    [Dtr_Acum01RestSinDevDdanAnio] BIGINT NULL,
    [Dtr_Acum01RestSinDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01RestSinDevNoImp] BIGINT NULL,
    [Dtr_Acum01RestConDevDdanAnio] BIGINT NULL,
    [Dtr_Acum01RestConDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01RestConDevNoImp] BIGINT NULL,
    [Dtr_Acum01CreditoIPEDdanAnio] BIGINT NULL,
    [Dtr_Acum01CreditoIPERaiAnio] BIGINT NULL,
    [Dtr_Acum01CreditoIPENoImp] BIGINT NULL,
    [Dtr_Acum31ConDevDdanAnio] BIGINT NULL,
    [Dtr_Acum31ConDevRaiAnio] BIGINT NULL,
    [Dtr_Acum31ConDevNoImp] BIGINT NULL,
    [Dtr_Acum31SinDevDdanAnio] BIGINT NULL,
    [Dtr_Acum31SinDevRaiAnio] BIGINT NULL,
    [Dtr_Acum31SinDevNoImp] BIGINT NULL,
    [Dtr_Acum31CreditoIPEDdanAnio] BIGINT NULL,
    [Dtr_Acum31CreditoIPERaiAnio] BIGINT NULL,
    [Dtr_Acum31CreditoIPENoImp] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21LirDdanAnio] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21LirRaiAnio] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21LirNoImp] BIGINT NULL,
    [Dtr_SinCreditoNoImp] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntarioNoImp] BIGINT NULL,
    [Dtr_ConCredito01NoImp] BIGINT NULL,
    [Dtr_Total] BIGINT NULL,
    [Dtr_ConCredito01] BIGINT NULL,
    [Dtr_ConCredito31] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntario] BIGINT NULL,
    [Dtr_SinCredito] BIGINT NULL,
    [Dtr_RentasExentas] BIGINT NULL,
    [Dtr_INR] BIGINT NULL,
    [Dtr_OtrasRentas] BIGINT NULL,
    [Dtr_RentasRAP] BIGINT NULL,
    [Dtr_RentasIsFut] BIGINT NULL,
    [Dtr_Acum01SinDev] BIGINT NULL,
    [Dtr_Acum01ConDev] BIGINT NULL,
    [Dtr_Acum01CreditoIPE] BIGINT NULL,
    [Dtr_Acum31ConDev] BIGINT NULL,
    [Dtr_Acum31SinDev] BIGINT NULL,
    [Dtr_Acum31CreditoIPE] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21Lir] BIGINT NULL,
    [Dtr_DevCapitalArt17] BIGINT NULL,
    [Dtr_ConCredito01Ddan] BIGINT NULL,
    [Dtr_ConCredito31Ddan] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntarioDdan] BIGINT NULL,
    [Dtr_SinCreditoDdan] BIGINT NULL,
    [Dtr_Acum01SinDevDdan] BIGINT NULL,
    [Dtr_Acum01ConDevDdan] BIGINT NULL,
    [Dtr_Acum31ConDevDdan] BIGINT NULL,
    [Dtr_Acum31SinDevDdan] BIGINT NULL,
    [Dtr_Acum31CreditoIPEDdan] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21LirDdan] BIGINT NULL,
    [Dtr_Acum01SinDevNoImp] BIGINT NULL,
    [Dtr_Acum01ConDevNoImp] BIGINT NULL,
    [Dtr_ImputacionesRap] BIGINT NULL,
    [Dtr_MontoHistorico] BIGINT NOT NULL,
    [Dtr_Fecha] DATETIME NOT NULL,
    [Dtr_MontoActualizado] BIGINT NOT NULL,
    [Dtr_ImputarIsfut] BIT NOT NULL,
    [Dtr_RentasExcesoDistrD] BIGINT NULL,
    [Dtr_RentasG31121983] BIGINT NULL,
    [Dtr_RentasCapPopu] BIGINT NULL,
    [Dtr_Acum01NoRestSinDevDdan] BIGINT NULL,
    [Dtr_Acum01NoRestConDevDdan] BIGINT NULL,
    [Dtr_Acum01RestSinDevDdan] BIGINT NULL,
    [Dtr_Acum01RestConDevDdan] BIGINT NULL,
    [Dtr_Acum01CreditoIPEDdan] BIGINT NULL,
    [Dtr_ConCredito01Rai] BIGINT NULL,
    [Dtr_ConCredito31Rai] BIGINT NULL,
    [Dtr_ConCreditoIDPCVoluntarioRai] BIGINT NULL,
    [Dtr_SinCreditoRai] BIGINT NULL,
    [Dtr_Acum01NoRestSinDevRai] BIGINT NULL,
    [Dtr_Acum01NoRestConDevRai] BIGINT NULL,
    [Dtr_Acum01RestSinDevRai] BIGINT NULL,
    [Dtr_Acum01RestConDevRai] BIGINT NULL,
    [Dtr_Acum01CreditoIPERai] BIGINT NULL,
    [Dtr_Acum01SinDevNoRai] BIGINT NULL,
    [Dtr_Acum01ConDevNoRai] BIGINT NULL,
    [Dtr_Acum31ConDevNoRai] BIGINT NULL,
    [Dtr_Acum31SinDevNoRai] BIGINT NULL,
    [Dtr_Acum31CreditoIPERai] BIGINT NULL,
    [Dtr_CreditoImpTasaEx21LirRai] BIGINT NULL,
    [Dtr_Acum01SinDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01ConDevRaiAnio] BIGINT NULL,
    [Dtr_Acum01SinDevDdanAnio] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDev] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDev] BIGINT NULL,
    [Dtr_AcumNoRestConDev01] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDevDdan] BIGINT NULL,
    [Dtr_AcumNoRes2020SinDevRai] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDevDdan] BIGINT NULL,
    [Dtr_AcumNoRes2020ConDevRai] BIGINT NULL,
    [Dtr_AcumNoRestSinDev01] BIGINT NULL,
    [Dtr_AcumRestSinDev01] BIGINT NULL,
    [Dtr_AcumRestConDev01] BIGINT NULL,
    CONSTRAINT [PK_ShrT_DistribucionRetiro] PRIMARY KEY ([Dtr_Id])
);

CREATE TABLE [dbo].[ShrT_Percepciones] (
    [Pcp_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Pcp_Fecha] DATETIME NOT NULL,
    [Pcp_NumCertificado] BIGINT NOT NULL,
    [Pcp_RutEmpresa] INT NOT NULL,
    [Pcp_DvEmpresa] NVARCHAR(MAX) NULL,
    [Pcp_RegimenEmpresa] INT NOT NULL,
    [Pcp_Contabilizacion] INT NULL,
    [Pcp_TasaCredTef] DECIMAL(28, 10) NULL,
    [Pcp_AfecCredAnio] BIGINT NULL,
    [Pcp_AfecCredAnioAnt] BIGINT NULL,
    [Pcp_AfecIdpcVol] BIGINT NULL,
    [Pcp_AfecSinCred] BIGINT NULL,
    [Pcp_RtaEx] BIGINT NULL,
    [Pcp_IngNoRta] BIGINT NULL,
    [Pcp_IngRtaPerc] BIGINT NULL,
    [Pcp_IngRtaAtribRap] BIGINT NULL,
    [Pcp_IngRtaAtribIsfut] BIGINT NULL,
    [Pcp_SacNsrSinDev] BIGINT NULL,
    [Pcp_SacNsrConDev] BIGINT NULL,
    [Pcp_SacSrSinDev] BIGINT NULL,
    [Pcp_SacSrConDev] BIGINT NULL,
    [Pcp_SacCredIpe] BIGINT NULL,
    [Pcp_SacAnioAntConDev] BIGINT NULL,
    [Pcp_SacAnioAntSinDev] BIGINT NULL,
    [Pcp_SacAnioAntCredIpe] BIGINT NULL,
    [Pcp_SacCredImpTasaAdic] BIGINT NULL,
    [Pcp_DevCapital] BIGINT NULL,
    [Pcp_AfecCredAnioPpua] BIGINT NULL,
    [Pcp_AfecCredAnioAntPpua] BIGINT NULL,
    [Pcp_AfecIdpcVolPpua] BIGINT NULL,
    [Pcp_AfecSinCredPpua] BIGINT NULL,
    [Pcp_SacNsrSinDevPpua] BIGINT NULL,
    [Pcp_SacNsrConDevPpua] BIGINT NULL,
    [Pcp_SacSrSinDevPpua] BIGINT NULL,
    [Pcp_SacSrConDevPpua] BIGINT NULL,
    [Pcp_SacCredIpePpua] BIGINT NULL,
    [Pcp_SacAnioAntConDevPpua] BIGINT NULL,
    [Pcp_SacAnioAntSinDevPpua] BIGINT NULL,
    [Pcp_SacAnioAntCredIpePpua] BIGINT NULL,
    [Pcp_PorcentAbsorbidoPpua] DECIMAL(28, 10) NULL,
    [Pcp_ExeDisDespro] BIGINT NULL,
    [Pcp_Ren1983AfecISFUT] BIGINT NULL,
    [Pcp_RenExeIGC] BIGINT NULL,
    [Pcp_AcumNoSujetoSDDev] BIGINT NULL,
    [Pcp_AcumNoSujetoCDDev] BIGINT NULL,
    [Pcp_CredRX2017SujetoSDDev] BIGINT NULL,
    [Pcp_CredRX2017SujetoCDDev] BIGINT NULL,
    [Pcp_CredRX2016SDDev] BIGINT NULL,
    [Pcp_CredRX2016CDDev] BIGINT NULL,
    [Pcp_TasaCredTex] DECIMAL(28, 10) NULL,
    [Pcp_AcumNoSujetoSDDevPpua] BIGINT NULL,
    [Pcp_AcumNoSujetoCDDevPpua] BIGINT NULL,
    CONSTRAINT [PK_ShrT_Percepciones] PRIMARY KEY ([Pcp_Id])
);

CREATE TABLE [dbo].[ShrT_SaldoFinalRAI] (
    [Fra_Id] INT IDENTITY(1, 1) NOT NULL,
    [Fra_CapitalPropio] BIGINT NULL,
    [Fra_CapitalAportado] BIGINT NULL,
    [Fra_CapitalPropioNegativo] BIGINT NULL,
    [Fra_SaldoFUR] BIGINT NULL,
    [Fra_SobrePrecio] BIGINT NULL,
    CONSTRAINT [PK_ShrT_SaldoFinalRAI] PRIMARY KEY ([Fra_Id])
);

CREATE TABLE [dbo].[ShrT_CredRetDivRecib] (
    [Crd_Id] INT IDENTITY(1, 1) NOT NULL,
    [Cnt_Id] INT NOT NULL,
    [Crd_Fecha] DATETIME NOT NULL,
    [Crd_Detalle] NVARCHAR(MAX) NULL,
    [Crd_MontoCredContraIdpc] BIGINT NOT NULL,
    [Crd_MontoCredContraIf] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_CredRetDivRecib] PRIMARY KEY ([Crd_Id])
);

CREATE TABLE [dbo].[ShrT_AjusteSituacionTributaria] (
    [Aju_Id] INT NOT NULL,
    [Aju_Origen] INT NOT NULL,
    [Aju_MontoFinal] BIGINT NOT NULL,
    [Aju_MontoInicial] BIGINT NOT NULL,
    CONSTRAINT [PK_ShrT_AjusteSituacionTributaria] PRIMARY KEY ([Aju_Id])
);

CREATE TABLE [dbo].[ShrT_DonacionDetalle] (
    [Dnd_Id] INT IDENTITY(1, 1) NOT NULL,
    [Dnn_Id] INT NOT NULL,
    [Dnd_Asignable] BIT NOT NULL,
    [Dnd_Descripcion] NVARCHAR(MAX) NULL,
    [Dnd_GastoAfectoAct] BIGINT NULL,
    [Dnd_TotalDonacionAct] BIGINT NULL,
    [Dnd_GastoAceptadoAct] BIGINT NULL,
    [Dnd_GastoRechazadoAct] BIGINT NULL,
    [Dnd_Fecha] DATETIME NOT NULL,
    [Dnd_GastoAceptado] BIGINT NULL,
    [Dnd_GastoAfecto] BIGINT NULL,
    [Dnd_GastoNoAfecto] BIGINT NULL,
    [Dnd_GastoNoAfectoAct] BIGINT NULL,
    [Dnd_GastoRechazado] BIGINT NULL,
    [Dnd_TotalDonacion] BIGINT NULL,
    CONSTRAINT [PK_ShrT_DonacionDetalle] PRIMARY KEY ([Dnd_Id])
);

CREATE TABLE [dbo].[ShrT_Donacion] (
    [Dnn_Id] INT NOT NULL,
    [Dnd_Asignable] BIT NULL,
    [Dnn_Descripcion] NVARCHAR(MAX) NULL,
    [Dnn_GastoAfectoAct] BIGINT NULL,
    [Dnn_GastoAceptadoAct] BIGINT NULL,
    [Dnn_TotalDonacion] BIGINT NULL,
    [Dnn_TotalDonacionAct] BIGINT NULL,
    [Dnn_GastoAceptado] BIGINT NULL,
    [Dnn_GastoAfecto] BIGINT NULL,
    [Dnn_GastoNoAfecto] BIGINT NULL,
    [Dnn_GastoNoAfectoAct] BIGINT NULL,
    [Dnn_TipoModificador] INT NULL,
    [Dnn_Porcentaje] DECIMAL(28, 10) NULL,
    [Dnn_TopeGtoCred] BIGINT NULL,
    [Dnn_GrNoAfectoActCalc] BIGINT NULL,
    [Dnn_GrNoAfectoActSit] BIGINT NULL,
    CONSTRAINT [PK_ShrT_Donacion] PRIMARY KEY ([Dnn_Id])
);

CREATE TABLE [dbo].[ShrT_SaldoInicialBase] (
    [Sab_Id] INT NOT NULL,
    [Sab_Rap] BIGINT NULL,
    [Sab_Rai] BIGINT NULL,
    [Sab_UtilAcum] BIGINT NULL,
    [Sab_FutPositivo] BIGINT NULL,
    [Sab_Ddan] BIGINT NULL,
    [Sab_Stut] BIGINT NULL,
    [Sab_RentaExenta] BIGINT NULL,
    [Sab_INR] BIGINT NULL,
    [Sab_OtrasRentas] BIGINT NULL,
    [Sab_RentasRap] BIGINT NULL,
    [Sab_RentasIsFut] BIGINT NULL,
    [Sab_Acum01NoRestDev] BIGINT NULL,
    [Sab_Acum01NoRestConDev] BIGINT NULL,
    [Sab_Acum01RestSinDev] BIGINT NULL,
    [Sab_Acum01RestConDev] BIGINT NULL,
    [Sab_Acum01SinDev] BIGINT NULL,
    [Sab_Acum01ConDev] BIGINT NULL,
    [Sab_Credito01Ipe] BIGINT NULL,
    [Sab_Acum31ConDev] BIGINT NULL,
    [Sab_Acum31SinDev] BIGINT NULL,
    [Sab_Credito31Ipe] BIGINT NULL,
    [Sab_CreditoImptoExArt21] BIGINT NULL,
    [Sab_CreditoImptoExArt2140] BIGINT NULL,
    [Sab_CreditoImptoExArt2130] BIGINT NULL,
    [Sab_CreditoImptoExArt2115] BIGINT NULL,
    [Sab_CPTInicial] BIGINT NULL,
    [Sab_Renex14tera] BIGINT NULL,
    [Sab_RentasRapMasOtras] BIGINT NULL,
    [Sab_RenCapPopu] BIGINT NULL,
    [Sab_RegBRentasExcesoDistrD] BIGINT NULL,
    [Sab_RegBRentasG31121983] BIGINT NULL,
    [Sab_RegBNoRes2020SinDev] BIGINT NULL,
    [Sab_RegBNoRes2020ConDev] BIGINT NULL,
    [Sab_RegBSacEspResSinDev] BIGINT NULL,
    [Sab_RegBSacEspResConDev] BIGINT NULL,
    [Sab_RegBSacEspGenSinDev] BIGINT NULL,
    [Sab_RegBSacEspGenConDev] BIGINT NULL,
    CONSTRAINT [PK_ShrT_SaldoInicialBase] PRIMARY KEY ([Sab_Id])
);

CREATE TABLE [dbo].[ShrT_TipoAgregado] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_TipoAgregado] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_TraspasoBaseAgregado] (
    [Id] INT NOT NULL,
    CONSTRAINT [PK_ShrT_TraspasoBaseAgregado] PRIMARY KEY ([Id])
);

CREATE TABLE [dbo].[ShrT_AgregadoAdeudado] (
    [Agr_Id] INT IDENTITY(1, 1) NOT NULL,
    [Gna_Id] INT NULL,
    [Est_Id] INT NULL,
    [Cnt_Id] INT NOT NULL,
    [Agr_Fecha] DATETIME NOT NULL,
    [Agr_Descripcion] NVARCHAR(MAX) NULL,
    [Agr_MontoHistorico] BIGINT NOT NULL,
    [Agr_SaldoMonto] BIGINT NOT NULL,
    [Agr_FechaIngreso] DATETIME NOT NULL,
    [Agr_AnnioProv] INT NOT NULL,
    [Agr_SaldoInicial] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_AgregadoAdeudado] PRIMARY KEY ([Agr_Id])
);

CREATE TABLE [dbo].[ShrT_VariableContexto] (
    [Vcx_Id] INT NOT NULL,
    [Vcx_ValorMonto] BIGINT NULL,
    [Vcx_ValorDecimal] DECIMAL(28, 10) NULL,
    [Vcx_ValorFecha] DATETIME NULL,
    [Vcx_FechaCreacion] DATETIME NOT NULL,
    [Vcx_Contexto] INT NULL,
    [Vcx_Flag] BIT NULL,
    CONSTRAINT [PK_ShrT_VariableContexto] PRIMARY KEY ([Vcx_Id])
);

CREATE TABLE [dbo].[ShrT_RtaAtrbOtCant] (
    [Rta_Id] INT NOT NULL,
    [Rta_Cnt_Id] INT NOT NULL,
    [Rta_MontoRentaAtribuida] BIGINT NULL,
    [Rta_ConDerechoDevolucion] BIGINT NULL,
    [Rta_SinDerechoDevolucion] BIGINT NULL,
    [Rta_CreditoIPE] BIGINT NULL,
    [Rta_TermGiroRtaAtrib] BIGINT NULL,
    [Rta_TermGiroConDerDev] BIGINT NULL,
    [Rta_TermGiroSinDerDev] BIGINT NULL,
    [Rta_TermGiroCredIpe] BIGINT NULL,
    CONSTRAINT [PK_ShrT_RtaAtrbOtCant] PRIMARY KEY ([Rta_Id])
);

CREATE TABLE [dbo].[ShrT_CalTotRetF50] (
    [ctr_id] INT NOT NULL,
    [ctr_Mes] NVARCHAR(MAX) NULL,
    [ctr_Concepto] NVARCHAR(MAX) NULL,
    [ctr_Rut_] NVARCHAR(MAX) NULL,
    [ctr_RetUsuario] BIGINT NULL,
    CONSTRAINT [PK_ShrT_CalTotRetF50] PRIMARY KEY ([ctr_id])
);

CREATE TABLE [dbo].[ShrT_SocioAccionista] (
    [Sac_Id] INT IDENTITY(1, 1) NOT NULL,
    [Per_Id] INT NOT NULL,
    [Cso_Id] INT NOT NULL,
    [Sac_Porcentaje] DECIMAL(28, 10) NULL,
    [Sac_MontoSuscrito] BIGINT NULL,
    [Sac_PorcentajeMontSus] DECIMAL(28, 10) NULL,
    [Sac_MontoPagado] BIGINT NULL,
    [Sac_PorcentajeMontPag] DECIMAL(28, 10) NULL,
    [Sac_CantAcciones] BIGINT NULL,
    [Sac_MontoCapSocial] BIGINT NULL,
    [Sac_PorcCapProTrib] DECIMAL(28, 10) NULL,
    [Sac_MontoCapProTrib] BIGINT NULL,
    [Sac_TipoPropietario] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_SocioAccionista] PRIMARY KEY ([Sac_Id])
);

CREATE TABLE [dbo].[ShrT_ImputacionSocio] (
    [Ims_Id] INT IDENTITY(1, 1) NOT NULL,
    [Sac_Id] INT NOT NULL,
    [Itv_id] INT NULL,
    [Dnd_Id] INT NULL,
    [Dnn_Id] INT NULL,
    [Gpr_Id] INT NULL,
    [Ims_Monto] BIGINT NOT NULL,
    [Ims_MontoHist] BIGINT NOT NULL,
    [Ims_Fecha] DATETIME NOT NULL,
    [Ims_PorcentSuscrito] DECIMAL(28, 10) NULL,
    [Ims_PorcentPagado] DECIMAL(28, 10) NULL,
    [Ims_PorcentAsignado] DECIMAL(28, 10) NULL,
    CONSTRAINT [PK_ShrT_ImputacionSocio] PRIMARY KEY ([Ims_Id])
);

CREATE TABLE [dbo].[ShrT_Configuracion] (
    [Cfg_Id] INT NOT NULL,
    [Cfg_ReconPpua] BIT NOT NULL,
    [Cfg_PaisCdti] BIT NOT NULL,
    [Cfg_CredContar01EmpFueRegA] INT NOT NULL,
    [Cfg_CredHasta31EmpFueRegA] INT NOT NULL,
    [Cfg_CredPagVolEmpFueRegA] INT NOT NULL,
    [Cfg_CredContar01EmpFueRegB] INT NOT NULL,
    [Cfg_CredHasta31EmpFueRegB] INT NOT NULL,
    [Cfg_CredPagVolEmpFueRegB] INT NOT NULL,
    CONSTRAINT [PK_ShrT_Configuracion] PRIMARY KEY ([Cfg_Id])
);

CREATE TABLE [dbo].[ShrT_ConfigPercep] (
    [Cfp_Id] INT NOT NULL,
    [Cfp_Nombre] NVARCHAR(MAX) NULL,
    [Cfp_CredContar01RegA] BIT NOT NULL,
    [Cfp_Contar01AOrden] INT NULL,
    [Cfp_CredHasta31RegA] BIT NOT NULL,
    [Cfp_Hasta31AOrden] INT NULL,
    [Cfp_CredPagVolRegA] BIT NOT NULL,
    [Cfp_PagVolAOrden] INT NULL,
    [Cfp_CredContar01RegB] BIT NOT NULL,
    [Cfp_Contar01BOrden] INT NULL,
    [Cfp_CredHasta31RegB] BIT NOT NULL,
    [Cfp_Hasta31BOrden] INT NULL,
    [Cfp_CredPagVolRegB] BIT NOT NULL,
    [Cfp_PagVolBOrden] INT NULL,
    CONSTRAINT [PK_ShrT_ConfigPercep] PRIMARY KEY ([Cfp_Id])
);

CREATE TABLE [dbo].[ShrT_RentaExtranjera] (
    [Rne_Id] INT IDENTITY(1, 1) NOT NULL,
    [Rne_TipoRenta] INT NOT NULL,
    [Rne_NomRazSocial] NVARCHAR(MAX) NULL,
    [Rne_TaxId] NVARCHAR(MAX) NULL,
    [Rne_ChkPaisCdti] BIT NOT NULL,
    [Rne_ChkAcreditaRB] BIT NOT NULL,
    [Rne_IdPais] INT NOT NULL,
    [Rne_NumRelacion] INT NOT NULL,
    [Rne_PorcentPart] DECIMAL(28, 10) NOT NULL,
    [Rne_MontoInversion] BIGINT NOT NULL,
    [Rne_IdOperacion] INT NOT NULL,
    [Rne_DruFechaRenta] DATETIME NULL,
    [Rne_DruIdMoneda] INT NULL,
    [Rne_DruTipoCambio] DECIMAL(28, 10) NULL,
    [Rne_DruMontoMonExtranjera] DECIMAL(28, 10) NULL,
    [Rne_DruMontoMonChileno] BIGINT NULL,
    [Rne_DruGastosAsociados] BIGINT NULL,
    [Rne_DruTasaImpReten] DECIMAL(28, 10) NULL,
    [Rne_DruImpRetencion] BIGINT NULL,
    [Rne_DruTasaImpCoor] DECIMAL(28, 10) NULL,
    [Rne_DruImpNivEmp] BIGINT NULL,
    [Rne_DruImpPagSub] BIGINT NULL,
    [Rne_DruImpPagAdi] BIGINT NULL,
    [Rne_DruLimite1] BIGINT NULL,
    [Rne_DruLimite2_1] BIGINT NULL,
    [Rne_DruLimite2_2] BIGINT NULL,
    [Rne_EspIngPercDev] BIGINT NULL,
    [Rne_EspCostGastPagAde] BIGINT NULL,
    [Rne_EspAgregadosRli] BIGINT NULL,
    [Rne_EspDeduccionesRli] BIGINT NULL,
    [Rne_EspRliEstPerm] BIGINT NULL,
    [Rne_EspGastAfectArt] BIGINT NULL,
    [Rne_EspImpPagDir] BIGINT NULL,
    [Rne_EspFactorIdpcRliEp] BIGINT NULL,
    [Rne_RmaFechaRenta] DATETIME NULL,
    [Rne_RmaIdMoneda] INT NULL,
    [Rne_RmaTipoCambio] DECIMAL(28, 10) NULL,
    [Rne_RmaMontoMonExtranjera] DECIMAL(28, 10) NULL,
    [Rne_RmaMontoMonChileno] BIGINT NULL,
    [Rne_RmaGastosAsociados] BIGINT NULL,
    [Rne_RmaTasaImpReten] DECIMAL(28, 10) NULL,
    [Rne_RmaImpPagRet] BIGINT NULL,
    [Rne_RmaFactorIdpcUso] BIGINT NULL,
    CONSTRAINT [PK_ShrT_RentaExtranjera] PRIMARY KEY ([Rne_Id])
);

CREATE TABLE [dbo].[ShrT_AnexoSiiDdjj] (
    [Asd_IdOrigen] INT NOT NULL,
    [Asd_TipoOrigen] INT NOT NULL,
    [Asd_Concepto] INT NOT NULL,
    [Asd_CodigoAnexo] NVARCHAR(50) NOT NULL,
    CONSTRAINT [PK_ShrT_AnexoSiiDdjj] PRIMARY KEY ([Asd_IdOrigen], [Asd_TipoOrigen], [Asd_Concepto], [Asd_CodigoAnexo])
);

CREATE TABLE [dbo].[ShrT_CPTSimplificado] (
    [CPT_Id] INT NULL,
    [CPT_NOMBRE] NVARCHAR(MAX) NULL,
    [CPT_TIPOINGRESO] INT NULL,
    [CPT_MONTO] BIGINT NULL,
    [CPT_METODO] INT NULL
);

CREATE TABLE [dbo].[ShrT_CPTSimpliDetalle] (
    [CSD_Id] INT IDENTITY(1, 1) NOT NULL,
    [CSD_TipoOrigen] INT NULL,
    [CSD_RUT] NVARCHAR(MAX) NULL,
    [CSD_NOMBRE] NVARCHAR(MAX) NULL,
    [CSD_AÑO] INT NULL,
    [CSD_MONTO] BIGINT NULL,
    [CSD_ORDEN] INT NULL,
    [CDT_TIPOINGRESO] INT NULL,
    [CSD_FECHA] DATETIME NULL
);

CREATE TABLE [dbo].[ShrT_ControlRentasRetiradas] (
    [rutEmp] NVARCHAR(MAX) NULL,
    [nomEmp] NVARCHAR(MAX) NULL,
    [renAfe] BIGINT NULL,
    [renRap] BIGINT NULL,
    [renPer] BIGINT NULL,
    [excDis] BIGINT NULL,
    [utiAfe] BIGINT NULL,
    [renGen] BIGINT NULL,
    [renExe] BIGINT NULL,
    [otrRen] BIGINT NULL,
    [ingRen] BIGINT NULL,
    [nr19sd] BIGINT NULL,
    [nr19cd] BIGINT NULL,
    [nr20sd] BIGINT NULL,
    [nr20cd] BIGINT NULL,
    [suReSd] BIGINT NULL,
    [suReCd] BIGINT NULL,
    [crIp17] BIGINT NULL,
    [ac16sd] BIGINT NULL,
    [ac16cd] BIGINT NULL,
    [crIp16] BIGINT NULL,
    [creImp] BIGINT NULL,
    [salTot] BIGINT NULL,
    [adjudi] BIT NULL
);

CREATE TABLE [dbo].[ShrT_Donaciones14D3] (
    [codigo] INT NULL,
    [parteDerecho] BIGINT NULL,
    [gastoRechazado] BIGINT NULL,
    [totalDonado] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleAfectoRea] (
    [Rea_IdDetalleAfecto] INT IDENTITY(1, 1) NOT NULL,
    [Rdt_IdDetalleTotales] INT NULL,
    [Rda_IdDetalleAfecto] INT NULL,
    [Ejc_IAnnioOrigen] INT NULL,
    [Rea_DblTasa] DECIMAL(28, 10) NULL,
    [Rea_DblUtilidadBruta] BIGINT NULL,
    [Rea_DblUtilidadNetaConCredito] BIGINT NULL,
    [Rea_DblUtilidadNetaSinCredito] BIGINT NULL,
    [Rea_DblIncremento] BIGINT NULL,
    [Rea_DblCreditoConDerecho] BIGINT NULL,
    [Rea_DblCreditoSinDerecho] BIGINT NULL,
    [Rea_DblCreditoImpuestoExterior] BIGINT NULL,
    [Rea_DblCreditoExteriorArt21] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleExentoRea] (
    [Rea_IdDetalleExento] INT IDENTITY(1, 1) NOT NULL,
    [Rdt_IdDetalleTotales] INT NULL,
    [Rda_IdDetalleExento] INT NULL,
    [Rea_DblUtilidadBruta] BIGINT NULL,
    [Rea_DblIncremento] BIGINT NULL,
    [Rea_DblCreditoConDerecho] BIGINT NULL,
    [Rea_DblCreditoSinDerecho] BIGINT NULL,
    [Rea_DblCreditoImpuestoExterior] BIGINT NULL,
    [Rea_DblCreditoExteriorArt21] BIGINT NULL,
    [Rea_DblIngresoNoRenta] BIGINT NULL,
    [Rea_DblExcesoRetiros] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_FurReinversionDetalleNoRentaRea] (
    [Rea_IdDetalleNoRenta] INT IDENTITY(1, 1) NOT NULL,
    [Rdt_IdDetalleTotales] INT NULL,
    [Rda_IdDetalleNoRenta] INT NULL,
    [Rea_DbIngresoNoRenta] BIGINT NULL,
    [Rea_DbMontoRetiroIngNoRtaAis] BIGINT NULL,
    [Rea_DbIngresoExcesoRetiros] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_IngresoDirectoINR] (
    [codigo] INT NULL,
    [monto] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_IsfutGeneral] (
    [rebajaStutRai] BIGINT NULL,
    [rebajaSacSinDev] BIGINT NULL,
    [rebajaSacConDev] BIGINT NULL,
    [rebajaRexSumaRLI] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_IsfutDetalle] (
    [diaPago] NVARCHAR(MAX) NULL,
    [utilidadAcogida] BIGINT NULL,
    [idpcSinDev] BIGINT NULL,
    [idpcConDev] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_IsfutRentasAfectas] (
    [Id] INT IDENTITY(1, 1) NOT NULL
);

CREATE TABLE [dbo].[ShrT_IsfutMovsReorgEmp] (
    [Id] INT IDENTITY(1, 1) NOT NULL
);

CREATE TABLE [dbo].[ShrT_IsfutAjustesSII] (
    [Id] INT IDENTITY(1, 1) NOT NULL
);

CREATE TABLE [dbo].[ShrT_MovimientosIngresosPropios] (
    [IngPropRutEmp] NVARCHAR(MAX) NULL,
    [IngPropATIngreso] INT NULL,
    [IngPropIDdetalle] INT NULL,
    [IngPropDetalle] NVARCHAR(MAX) NULL,
    [IngPropAT1IngGiro] BIGINT NULL,
    [IngPropAT1IngRenta] BIGINT NULL,
    [IngPropAT2IngGiro] BIGINT NULL,
    [IngPropAT2IngRenta] BIGINT NULL,
    [IngPropAT3IngGiro] BIGINT NULL,
    [IngPropAT3IngRenta] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_MovimientosIngresosRelacionados] (
    [IngPropRutEmp] NVARCHAR(MAX) NULL,
    [IngRelATIngreso] INT NULL,
    [IngRelRutEmp] NVARCHAR(MAX) NULL,
    [IngRelNomEmp] NVARCHAR(MAX) NULL,
    [IngRelNorma] NVARCHAR(MAX) NULL,
    [IngRelAT1IngGiro] BIGINT NULL,
    [IngRelAT1IngRenta] BIGINT NULL,
    [IngRelAT2IngGiro] BIGINT NULL,
    [IngRelAT2IngRenta] BIGINT NULL,
    [IngRelAT3IngGiro] BIGINT NULL,
    [IngRelAT3IngRenta] BIGINT NULL,
    [IngRelAT1PorcPar] DECIMAL(28, 10) NULL,
    [IngRelAT2PorcPar] DECIMAL(28, 10) NULL,
    [IngRelAT3PorcPar] DECIMAL(28, 10) NULL
);

CREATE TABLE [dbo].[ShrT_MovimientosIngresosGenericos] (
    [IngPropRutEmp] NVARCHAR(MAX) NULL,
    [IngGenATIngreso] INT NULL,
    [IngGenAnosConsidera] INT NULL,
    [IngGenCiudad] NVARCHAR(MAX) NULL,
    [IngGenFecha] NVARCHAR(MAX) NULL
);

CREATE TABLE [dbo].[ShrT_MovimientosRREreorganizaciones] (
    [tipReo] NVARCHAR(MAX) NULL,
    [fecha] NVARCHAR(MAX) NULL,
    [renAfe] BIGINT NULL,
    [difDep] BIGINT NULL,
    [renRap] BIGINT NULL,
    [renPer] BIGINT NULL,
    [excDis] BIGINT NULL,
    [utiAfe] BIGINT NULL,
    [renGen] BIGINT NULL,
    [renExe] BIGINT NULL,
    [otrRen] BIGINT NULL,
    [ingRen] BIGINT NULL,
    [nr19sd] BIGINT NULL,
    [nr19cd] BIGINT NULL,
    [nr20sd] BIGINT NULL,
    [nr20cd] BIGINT NULL,
    [suReSd] BIGINT NULL,
    [suReCd] BIGINT NULL,
    [crIp17] BIGINT NULL,
    [ac16sd] BIGINT NULL,
    [ac16cd] BIGINT NULL,
    [crIp16] BIGINT NULL,
    [creImp] BIGINT NULL,
    [salTot] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_MovimientosRREreorganizaciones_reajustes] (
    [renAfe] BIGINT NULL,
    [difDep] BIGINT NULL,
    [renRap] BIGINT NULL,
    [renPer] BIGINT NULL,
    [excDis] BIGINT NULL,
    [utiAfe] BIGINT NULL,
    [renGen] BIGINT NULL,
    [renExe] BIGINT NULL,
    [otrRen] BIGINT NULL,
    [ingRen] BIGINT NULL,
    [nr19sd] BIGINT NULL,
    [nr19cd] BIGINT NULL,
    [nr20sd] BIGINT NULL,
    [nr20cd] BIGINT NULL,
    [suReSd] BIGINT NULL,
    [suReCd] BIGINT NULL,
    [crIp17] BIGINT NULL,
    [ac16sd] BIGINT NULL,
    [ac16cd] BIGINT NULL,
    [crIp16] BIGINT NULL,
    [creImp] BIGINT NULL,
    [salTot] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_ReajustesPPM_obl] (
    [fechaPago] NVARCHAR(MAX) NULL,
    [monto] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_ReajustesPPM_vol] (
    [fechaPago] NVARCHAR(MAX) NULL,
    [monto] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_Recuadro14] (
    [codigo] INT NULL,
    [monto] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_Recuadro8F22] (
    [codigo] INT NULL,
    [monto] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_RenLibRetIA] (
    [codigMovimie] NVARCHAR(MAX) NULL,
    [rutdvContrib] NVARCHAR(MAX) NULL,
    [fechaMovimie] NVARCHAR(MAX) NULL,
    [detalMovimie] NVARCHAR(MAX) NULL,
    [monAfeImpFin] BIGINT NULL,
    [renAfe899Sal] BIGINT NULL,
    [renAfe210Sal] BIGINT NULL,
    [renImpRapSal] BIGINT NULL,
    [creIpeProSal] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_RentasAfectas] (
    [CredArt33] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_RetirosPresuntos] (
    [personaId] INT NULL,
    [mesUtiliz] INT NULL,
    [descripci] NVARCHAR(MAX) NULL,
    [tipDeBien] INT NULL,
    [monBenAfe] BIGINT NULL
);

CREATE TABLE [dbo].[Shrt_Saldo14Transitorio] (
    [TTra_id14Tra] INT NULL,
    [TTra_UtilidadBruta] BIGINT NULL,
    [TTra_CreditoIDPCsinrestitucion] BIGINT NULL,
    [TTra_CreditoIDPCconrestitucion] BIGINT NULL,
    [TTra_Articulo] NVARCHAR(MAX) NULL
);

CREATE TABLE [dbo].[ShrT_SaldoRaiTransicion] (
    [Sab_RAICapPTri] BIGINT NULL,
    [Sab_RAIRegRexN] BIGINT NULL,
    [Sab_RAISubToTP] BIGINT NULL,
    [Sab_RAIRegRapP] BIGINT NULL,
    [Sab_RAIRegRexP] BIGINT NULL,
    [Sab_RAICapFur] BIGINT NULL,
    [Sab_RAIRentaRai] BIGINT NULL
);

CREATE TABLE [dbo].[Shrt_SaldoRegimenTrans] (
    [Regtra_idRegTra] INT NULL,
    [Regtra_UtilidadBruta] BIGINT NULL,
    [Regtra_CreditoIDPCsinrestitucion] BIGINT NULL,
    [Regtra_CreditoIDPCconrestitucion] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_SaldoRentaAtribuida] (
    [Ren_IdRenAtri] INT NULL,
    [Ren_CPTPositivo] BIGINT NULL,
    [Ren_ExcesosRetiros] BIGINT NULL,
    [Ren_REX] BIGINT NULL,
    [Ren_Capital] BIGINT NULL,
    [Ren_SACIDPC_sinRes] BIGINT NULL,
    [Ren_SACIDPC_conRes] BIGINT NULL
);

CREATE TABLE [dbo].[Shrt_SaldoSemiIntegrado] (
    [Sim_IdSemiInte] INT NULL,
    [Sim_RAI] BIGINT NULL,
    [Sim_Excesosretiros] BIGINT NULL,
    [Sim_SACIDPCCRes] BIGINT NULL,
    [Sim_SACIDPCSRes] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_TerminoGiro14D8] (
    [ActivoRealizable] BIGINT NULL,
    [ActivoInmovilizado] BIGINT NULL,
    [OtrosActivos] BIGINT NULL
);

CREATE TABLE [dbo].[ShrT_TerminoGiroBDetalle] (
    [Id] INT NULL,
    [Nombre] NVARCHAR(MAX) NULL,
    [Rut] INT NULL,
    [RutDv] NVARCHAR(MAX) NULL,
    [Tipo] INT NULL,
    [TipoPersona] INT NULL,
    [PorcParticipacion] DECIMAL(28, 10) NULL,
    [RtaAtribuibles] BIGINT NULL,
    [RexRtaRap] BIGINT NULL,
    [RexOtraRtaPer] BIGINT NULL,
    [RexRentasExcesoDistrD] BIGINT NULL,
    [RexRtaIsfut] BIGINT NULL,
    [RexBRentasG31121983] BIGINT NULL,
    [RexRenCapPopu] BIGINT NULL,
    [RexRtaExcIcgRia] BIGINT NULL,
    [RexIngNoRta] BIGINT NULL,
    [SacNsrSinDrDev] BIGINT NULL,
    [SacNsrConDrDev] BIGINT NULL,
    [SacRegBNoRes2020SinDev] BIGINT NULL,
    [SacRegBNoRes2020ConDev] BIGINT NULL,
    [SacSrSinDrDev] BIGINT NULL,
    [SacSrConDrDev] BIGINT NULL,
    [SacCredTotalAnnioAct] BIGINT NULL,
    [SacSinDrDev] BIGINT NULL,
    [SacConDrDev] BIGINT NULL,
    [SacCredTotalAnnioAnt] BIGINT NULL,
    [CreditoImpTasaEx21] BIGINT NULL,
    [STUT] BIGINT NULL
);

-- Rows read before the user enters anything.
-- Program.EntornoTrabajoContribuyente reads one first-category rate (Tas_Tipo 1) of commercial
-- year 2022 for each of the regimes 1 (14 A), 2 (14 D3), 3 (14 D8) and 7 (14 G); the rates are
-- the statutory ones for that year and stand here as fractions.
INSERT INTO [dbo].[ShrT_Tasa] ([Tas_Id], [Tas_AnnioComercial], [Tas_TipoRegimen], [Tas_Tipo], [Tas_Tasa]) VALUES (1, 2022, 1, 1, 0.27);
INSERT INTO [dbo].[ShrT_Tasa] ([Tas_Id], [Tas_AnnioComercial], [Tas_TipoRegimen], [Tas_Tipo], [Tas_Tasa]) VALUES (2, 2022, 2, 1, 0.10);
INSERT INTO [dbo].[ShrT_Tasa] ([Tas_Id], [Tas_AnnioComercial], [Tas_TipoRegimen], [Tas_Tipo], [Tas_Tasa]) VALUES (3, 2022, 3, 1, 0);
INSERT INTO [dbo].[ShrT_Tasa] ([Tas_Id], [Tas_AnnioComercial], [Tas_TipoRegimen], [Tas_Tipo], [Tas_Tasa]) VALUES (4, 2022, 7, 1, 0.25);

-- Context variable 3 (VarGlobal.DonacionesPlus) is read on every start and a missing row stops it;
-- its flag stays unset, which the start reads as false. Variable 12 (failed initial load) is
-- written only when that load fails.
INSERT INTO [dbo].[ShrT_VariableContexto] ([Vcx_Id], [Vcx_FechaCreacion]) VALUES (3, GETDATE());

-- CPI factors (type 1) of 2022, months 1 to 12: Program.CargaInicialBdContribuyente reads them and
-- saves them again recomputed from the CPI indicators (FuncionesFormulario.GenerarFactorIpc).
INSERT INTO [dbo].[ShrT_Factor] ([Fct_Tipo], [Fct_Mes], [Fct_Anio], [Fct_Valor])
SELECT 1, m.n, 2022, 1 FROM (VALUES (1), (2), (3), (4), (5), (6), (7), (8), (9), (10), (11), (12)) AS m(n);

-- The one configuration row (ParametroDal.ObtenerConfiguracion reads it): no PPUA recognition, no CDTI
-- country, and no proposed credit (ConfigPercepciones.SinPropuesta).
INSERT INTO [dbo].[ShrT_Configuracion] ([Cfg_Id], [Cfg_ReconPpua], [Cfg_PaisCdti], [Cfg_CredContar01EmpFueRegA], [Cfg_CredHasta31EmpFueRegA], [Cfg_CredPagVolEmpFueRegA], [Cfg_CredContar01EmpFueRegB], [Cfg_CredHasta31EmpFueRegB], [Cfg_CredPagVolEmpFueRegB]) VALUES (1, 0, 0, 0, 0, 0, 0, 0, 0);
