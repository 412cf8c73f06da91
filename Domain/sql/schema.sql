-- Base de datos que leen InformesContext y CampañaContext (cadena de conexión DataModel)
CREATE SCHEMA informe
GO
CREATE SCHEMA campaña
GO

CREATE TABLE informe.TipoOS (
    ID int NOT NULL PRIMARY KEY,
    Nombre nvarchar(150) NOT NULL,
    Descripcion nvarchar(250)
);
CREATE TABLE informe.SubtipoOS (
    ID int NOT NULL PRIMARY KEY,
    Codigo int,
    Nombre nvarchar(150) NOT NULL,
    Descripcion nvarchar(250),
    IdTipoOS int NOT NULL
);
CREATE TABLE informe.CodigoOS (
    ID int NOT NULL PRIMARY KEY,
    Codigo int NOT NULL,
    Descripcion nvarchar(150),
    IdTipoOS int NOT NULL,
    IdSubtipoOS int NOT NULL,
    LimiteDias decimal(18,2)
);
CREATE TABLE informe.EstadoOperacion (
    ID int NOT NULL PRIMARY KEY,
    Nombre nvarchar(10) NOT NULL,
    Descripcion nvarchar(150)
);
CREATE TABLE informe.Centro (
    ID int NOT NULL PRIMARY KEY,
    Codigo int NOT NULL,
    Nombre nvarchar(50),
    Descripcion nvarchar(250)
);
CREATE TABLE informe.Contratas (
    ID int NOT NULL PRIMARY KEY,
    Codigo int NOT NULL,
    Nombre nvarchar(50),
    Descripcion nvarchar(250)
);
CREATE TABLE informe.InformeDiarioElectricidad (
    ID int NOT NULL PRIMARY KEY,
    IdCodigoOS int NOT NULL,
    IdEstadoOperacion int NOT NULL,
    IdContrata int NOT NULL,
    IdCentro int NOT NULL,
    FechaGeneracion date,
    FechaInforme date,
    ComunicadoGeneracion nvarchar(255),
    ComunicadoResolucion nvarchar(255),
    NumeroSemana int NOT NULL,
    NIS int,
    EstadoCTTO int,
    FechaAltaCTTO date,
    FechaAltaSUM date,
    FechaBajaCTTO date,
    FechaBajaCTTOAnt date,
    Solicitud nvarchar(10),
    Proceso nvarchar(10),
    NIF int,
    Tarifa nvarchar(10),
    ComentarioGeneracion nvarchar(255),
    DescripcionResolucion nvarchar(255),
    FechaUCE date,
    Actuaciones nvarchar(250),
    Direccion nvarchar(255),
    TipoSUM int,
    EntSingular nvarchar(100),
    EntColectiva nvarchar(100),
    Municipio nvarchar(100),
    Provincia nvarchar(100),
    AreaEje int,
    ICPInstalado nvarchar(50),
    FechaInstalacionICP date,
    Fases int,
    IntensidadICP nvarchar(100),
    CodigoResuelveOS int,
    UsuarioGeneraOS nvarchar(20)
);

CREATE TABLE campaña.TipoEnergia (
    ID int NOT NULL PRIMARY KEY,
    Codigo char(1) NOT NULL,
    Nombre nvarchar(15) NOT NULL
);
CREATE TABLE campaña.ResponsableRealizacion (
    ID int NOT NULL PRIMARY KEY,
    Nombre nvarchar(15),
    Descripcion nvarchar(150)
);
CREATE TABLE campaña.TipoCampañaElectricidad (
    ID int NOT NULL PRIMARY KEY,
    Codigo nvarchar(10) NOT NULL,
    Descripcion nvarchar(250)
);
CREATE TABLE campaña.SubTipoCampañaElectricidad (
    ID int NOT NULL PRIMARY KEY,
    Codigo nvarchar(50) NOT NULL,
    IdTipoCampañaElectricidad int NOT NULL,
    Descripcion nvarchar(250)
);
CREATE TABLE campaña.Campaña (
    ID int NOT NULL PRIMARY KEY,
    CodigoCampaña varchar(50) NOT NULL,
    IdTipoEnergia int NOT NULL,
    IdResponsableRealizacion int NOT NULL,
    IdSubTipoCampaña int NOT NULL,
    FechaLanzamiento date NOT NULL,
    FechaPrevistaFinalizacion date,
    Descripcion nvarchar(250)
);
CREATE TABLE campaña.LoteElectricidad (
    ID int NOT NULL PRIMARY KEY,
    IdCampaña int NOT NULL,
    CUPS varchar(50),
    Contrata varchar(50),
    Observaciones varchar(250),
    Resultado varchar(50),
    EnergiaAflorada float,
    NIS varchar(9),
    Municipio nvarchar(50),
    Marca_AP1 bigint,
    NumeroAPA_AP1 varchar(10),
    TipoAPA_AP1 bigint,
    TensionAPA_AP1 varchar(2)
);
GO

CREATE VIEW dbo.VistaCampañasElectricidad AS
SELECT c.*, e.Codigo AS CodigoEnergia, e.Nombre AS TipoEnergia,
    r.Nombre AS ResponsableRealizacion, r.Descripcion AS DescripcionResponsableRealizacion,
    s.Codigo AS SubtipoCampaña, t.Codigo AS TipoCampaña
FROM campaña.Campaña c
    JOIN campaña.TipoEnergia e ON e.ID = c.IdTipoEnergia
    JOIN campaña.ResponsableRealizacion r ON r.ID = c.IdResponsableRealizacion
    JOIN campaña.SubTipoCampañaElectricidad s ON s.ID = c.IdSubTipoCampaña
    JOIN campaña.TipoCampañaElectricidad t ON t.ID = s.IdTipoCampañaElectricidad
GO

-- Informe por CodigoOS, centro y contrata: operaciones por días tardados (FechaGeneracion a FechaInforme)
CREATE PROCEDURE dbo.spGetInformeDiario @fecha date, @tipoOS int, @estadoOperacion int
AS
SET NOCOUNT ON
SELECT CodigoOS, CodigoCentro, CodigoContrata, Contrata,
    SUM(CASE WHEN Dias = 0 THEN 1 ELSE 0 END) AS Rango0,
    SUM(CASE WHEN Dias = 1 THEN 1 ELSE 0 END) AS Rango1,
    SUM(CASE WHEN Dias = 2 THEN 1 ELSE 0 END) AS Rango2,
    SUM(CASE WHEN Dias = 3 THEN 1 ELSE 0 END) AS Rango3,
    SUM(CASE WHEN Dias = 4 THEN 1 ELSE 0 END) AS Rango4,
    SUM(CASE WHEN Dias = 5 THEN 1 ELSE 0 END) AS Rango5,
    SUM(CASE WHEN Dias = 6 THEN 1 ELSE 0 END) AS Rango6,
    SUM(CASE WHEN Dias >= 7 THEN 1 ELSE 0 END) AS Rango7,
    SUM(Dias) AS TotalDias,
    SUM(Dias) / COUNT(*) AS PromedioDias,
    SUM(CASE WHEN Dias > LimiteDias THEN 1 ELSE 0 END) AS OperacionesSuperioresLimite,
    COUNT(*) AS Total
FROM (SELECT o.Codigo AS CodigoOS, ce.Codigo AS CodigoCentro, ct.Codigo AS CodigoContrata, ct.Nombre AS Contrata,
        o.LimiteDias, DATEDIFF(day, i.FechaGeneracion, i.FechaInforme) AS Dias
    FROM informe.InformeDiarioElectricidad i
        JOIN informe.CodigoOS o ON o.ID = i.IdCodigoOS
        JOIN informe.Centro ce ON ce.ID = i.IdCentro
        JOIN informe.Contratas ct ON ct.ID = i.IdContrata
    WHERE i.FechaInforme = @fecha AND i.IdEstadoOperacion = @estadoOperacion AND o.IdTipoOS = @tipoOS) d
GROUP BY CodigoOS, CodigoCentro, CodigoContrata, Contrata
GO

-- El mismo informe sobre las operaciones de una semana
CREATE PROCEDURE dbo.spGetInformeSemanal @numeroSemana int, @tipoOS int, @estadoOperacion int
AS
SET NOCOUNT ON
SELECT CodigoOS, CodigoCentro, CodigoContrata, Contrata,
    SUM(CASE WHEN Dias = 0 THEN 1 ELSE 0 END) AS Rango0,
    SUM(CASE WHEN Dias = 1 THEN 1 ELSE 0 END) AS Rango1,
    SUM(CASE WHEN Dias = 2 THEN 1 ELSE 0 END) AS Rango2,
    SUM(CASE WHEN Dias = 3 THEN 1 ELSE 0 END) AS Rango3,
    SUM(CASE WHEN Dias = 4 THEN 1 ELSE 0 END) AS Rango4,
    SUM(CASE WHEN Dias = 5 THEN 1 ELSE 0 END) AS Rango5,
    SUM(CASE WHEN Dias = 6 THEN 1 ELSE 0 END) AS Rango6,
    SUM(CASE WHEN Dias >= 7 THEN 1 ELSE 0 END) AS Rango7,
    SUM(Dias) AS TotalDias,
    SUM(Dias) / COUNT(*) AS PromedioDias,
    SUM(CASE WHEN Dias > LimiteDias THEN 1 ELSE 0 END) AS OperacionesSuperioresLimite,
    COUNT(*) AS Total
FROM (SELECT o.Codigo AS CodigoOS, ce.Codigo AS CodigoCentro, ct.Codigo AS CodigoContrata, ct.Nombre AS Contrata,
        o.LimiteDias, DATEDIFF(day, i.FechaGeneracion, i.FechaInforme) AS Dias
    FROM informe.InformeDiarioElectricidad i
        JOIN informe.CodigoOS o ON o.ID = i.IdCodigoOS
        JOIN informe.Centro ce ON ce.ID = i.IdCentro
        JOIN informe.Contratas ct ON ct.ID = i.IdContrata
    WHERE i.NumeroSemana = @numeroSemana AND i.IdEstadoOperacion = @estadoOperacion AND o.IdTipoOS = @tipoOS) d
GROUP BY CodigoOS, CodigoCentro, CodigoContrata, Contrata
GO

-- Las operaciones de una semana detrás de una línea del informe semanal
CREATE PROCEDURE dbo.spGetDetallesInformeSemanal @numeroSemana int, @estadoOperacion nvarchar(10), @codigoOS int, @codigoCentro int, @codigoContrata int
AS
SET NOCOUNT ON
SELECT i.*, o.ID AS Expr1, o.Codigo, o.Descripcion, o.IdTipoOS, o.IdSubtipoOS, o.LimiteDias,
    t.ID AS Expr2, t.Nombre, t.Descripcion AS Expr3,
    s.ID AS Expr4, s.Codigo AS Expr5, s.Nombre AS Expr6, s.Descripcion AS Expr7, s.IdTipoOS AS Expr8,
    ce.ID AS Expr9, ce.Codigo AS Expr10, ce.Nombre AS Expr11, ce.Descripcion AS Expr12,
    ct.ID AS Expr13, ct.Codigo AS Expr14, ct.Nombre AS Expr15, ct.Descripcion AS Expr16,
    e.ID AS Expr17, e.Nombre AS Expr18, e.Descripcion AS Expr19
FROM informe.InformeDiarioElectricidad i
    JOIN informe.CodigoOS o ON o.ID = i.IdCodigoOS
    JOIN informe.TipoOS t ON t.ID = o.IdTipoOS
    JOIN informe.SubtipoOS s ON s.ID = o.IdSubtipoOS
    JOIN informe.Centro ce ON ce.ID = i.IdCentro
    JOIN informe.Contratas ct ON ct.ID = i.IdContrata
    JOIN informe.EstadoOperacion e ON e.ID = i.IdEstadoOperacion
WHERE i.NumeroSemana = @numeroSemana AND e.Nombre = @estadoOperacion AND o.Codigo = @codigoOS
    AND ce.Codigo = @codigoCentro AND ct.Codigo = @codigoContrata
GO
