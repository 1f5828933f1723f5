-- Shared database (HrRabCcBd_22) of the Enterprise version, SQL Server 2012 or later.
-- Program.EntornoTrabajoBdTransversal creates the database and runs this file through
-- CheckActualizacionesBdBll.CargaScriptBaseDatosSql as ONE command, so it holds no GO separators.
-- Tables: those of the HrRabCcBdEntities model (ModeloCrossCutting/HrRabCcBdModel.ssdl) and those
-- the raw SQL of the program (SqlZ.ExcQryBdCc) reads and writes.

CREATE TABLE [dbo].[ShrT_AnexoSii] (
    [Ans_CodigoAnexo] NVARCHAR(50) NOT NULL,
    [Ans_Descripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_AnexoSii] PRIMARY KEY ([Ans_CodigoAnexo])
);

CREATE TABLE [dbo].[ShrT_EstructuraAnexoSii] (
    [Est_Id] INT NOT NULL,
    [Eas_Concepto] INT NOT NULL,
    [Eas_TipoAjuste] INT NOT NULL,
    [Ans_CodigoAnexo] NVARCHAR(50) NOT NULL,
    [Eas_Concepto1923] INT NULL,
    [Eas_ConceptoGlosa1923] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_EstructuraAnexoSii] PRIMARY KEY ([Est_Id], [Eas_Concepto], [Eas_TipoAjuste], [Ans_CodigoAnexo])
);

CREATE TABLE [dbo].[ShrT_Indicador] (
    [Ind_Id] INT IDENTITY(1, 1) NOT NULL,
    [Ind_Tipo] INT NOT NULL,
    [Ind_Anio] DECIMAL(28, 10) NOT NULL,
    [Ind_Mes] DECIMAL(28, 10) NOT NULL,
    [Ind_Valor] DECIMAL(28, 10) NOT NULL,
    CONSTRAINT [PK_ShrT_Indicador] PRIMARY KEY ([Ind_Id])
);

CREATE TABLE [dbo].[ShrT_Moneda] (
    [Mon_Id] INT NOT NULL,
    [Mon_Codigo] NVARCHAR(MAX) NULL,
    [Mon_Moneda] NVARCHAR(MAX) NULL,
    [Mon_Orden] INT NOT NULL,
    CONSTRAINT [PK_ShrT_Moneda] PRIMARY KEY ([Mon_Id])
);

CREATE TABLE [dbo].[ShrT_OperacionExterior] (
    [Oex_Id] INT NOT NULL,
    [Oex_Codigo] NVARCHAR(MAX) NULL,
    [Oex_Operacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_OperacionExterior] PRIMARY KEY ([Oex_Id])
);

CREATE TABLE [dbo].[ShrT_Pais] (
    [Pai_Id] INT NOT NULL,
    [Pai_Codigo] NVARCHAR(MAX) NULL,
    [Pai_Pais] NVARCHAR(MAX) NULL,
    [Pai_Cdti] BIT NOT NULL,
    CONSTRAINT [PK_ShrT_Pais] PRIMARY KEY ([Pai_Id])
);

CREATE TABLE [dbo].[ShrT_Persona] (
    [Per_Id] INT IDENTITY(1, 1) NOT NULL,
    [Per_Rut] INT NOT NULL,
    [Per_DvRut] NVARCHAR(MAX) NULL,
    [Per_RazSocial] NVARCHAR(MAX) NULL,
    [Per_ApePaterno] NVARCHAR(MAX) NULL,
    [Per_ApeMaterno] NVARCHAR(MAX) NULL,
    [Per_Nombres] NVARCHAR(MAX) NULL,
    [Per_NombreBusqueda] NVARCHAR(MAX) NULL,
    [Per_AcogidoDl] BIT NOT NULL,
    [Per_TipoPersona] INT NOT NULL,
    CONSTRAINT [PK_ShrT_Persona] PRIMARY KEY ([Per_Id])
);

CREATE TABLE [dbo].[ShrT_RelacionDj] (
    [Rdj_Id] INT NOT NULL,
    [Rdj_Codigo] NVARCHAR(MAX) NULL,
    [Rdj_Relacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ShrT_RelacionDj] PRIMARY KEY ([Rdj_Id])
);

CREATE TABLE [dbo].[ShrT_RliConfigEmpresas] (
    [regimen] NVARCHAR(20) NULL,
    [config] NVARCHAR(20) NULL,
    [rutEmpresa] INT NULL
);

CREATE TABLE [dbo].[ShrT_RliConfigSugerida] (
    [Est_Id] INT NULL,
    [regimen] NVARCHAR(20) NULL
);

-- Rows read before the user enters anything.
-- CPI (indicator type 3): Program.CargaInicialBdContribuyente reads 2021-12 through
-- FuncionesFormulario.GenerarFactorIpc, and VariacionBll reads 2021-11 and 2021-12, each with
-- SingleOrDefault().Valor; Program.EntornoTrabajoBdTransversal carries the last 2022 month stored
-- on to December (FuncionesFormulario.ActualizaIndicadoresIniciales). 2022 January to April are
-- the program's own fallback table (FuncionesFormulario.ActualizaIndicadores); 2021-12 and 2021-11
-- stand on the same base, from the published monthly variations (+1.2 % in January 2022, +0.8 %
-- in December 2021).
INSERT INTO [dbo].[ShrT_Indicador] ([Ind_Tipo], [Ind_Anio], [Ind_Mes], [Ind_Valor]) VALUES
    (3, 2021, 11, 113.49),
    (3, 2021, 12, 114.40),
    (3, 2022, 1, 115.770),
    (3, 2022, 2, 116.100),
    (3, 2022, 3, 118.260),
    (3, 2022, 4, 119.910);
