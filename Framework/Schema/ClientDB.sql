-- Client DB: LANDAVELClientFolders.CLIENTDB_FILENAME in LANDAVELClientFolders.ClientDataPath
-- (= LANDAVELClientFolders.ClientDBFullFileName, Accounting's Options.LandavelPath).
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.ClientConnectionString (005 reports) and by the
-- Accounting car pickers CarMake / CarModel / CarYear (001 Accounting_3.1.1.0).

-- CarMake.cs, CarModel.cs (Active=true filters), 005 JobSummaryAuto (join on VehicleModel.MakeId)
CREATE TABLE CarMake (
	MakeID TEXT PRIMARY KEY,
	Name TEXT,
	Active BIT DEFAULT 0
);

CREATE TABLE CarModel (
	ModelID TEXT PRIMARY KEY,
	Name TEXT,
	MakeID TEXT,
	Active BIT DEFAULT 0
);

-- CarYear.cs: GetInt32 on [Year]
CREATE TABLE CarYear (
	[Year] INTEGER PRIMARY KEY,
	Active BIT DEFAULT 0
);

-- 005 JobSummaryAuto: UPDATE Report_Cuts from CarPattern / DownloadCart / VehicleModel / VehicleTrimLevel / CarMake
CREATE TABLE VehicleModel (
	Id TEXT PRIMARY KEY,
	MakeId TEXT,
	Name TEXT
);

CREATE TABLE VehicleTrimLevel (
	Id TEXT PRIMARY KEY,
	Name TEXT
);

-- LANDAVEL.Client.Framework.Services.DBStatServices counts CarMake, VehicleModel, CarPattern (types, AuthorCode =
-- AuthorInfo.Code4 of the pattern's author) and DownloadCart (the pattern files).
CREATE TABLE CarPattern (
	PatternID TEXT PRIMARY KEY,
	[Type] TEXT,
	VehicleModelId TEXT,
	VehicleTrimLevelId TEXT,
	AuthorCode TEXT
);

CREATE TABLE DownloadCart (
	FDCode TEXT,
	PatternID TEXT
);

-- 005 JobSummaryAuto scratch table: deleted, filled from the cut log (CollectCutsFromCutlog), updated, summed
CREATE TABLE Report_Cuts (
	CutID INTEGER,
	Username TEXT,
	OrderID INTEGER,
	VIN TEXT,
	FDCode TEXT,
	[Timestamp] DATETIME,
	SqftCut DOUBLE,
	SqftFull DOUBLE,
	CarYear INTEGER,
	Comments MEMO,
	ThumbnailFile TEXT,
	CarType TEXT,
	CarMake TEXT,
	CarModel TEXT,
	CarTrim TEXT,
	SqftCutCost DOUBLE,
	SqftFullCost DOUBLE
);

-- "My Patterns" of the pattern manager (004 FormPatternsManager through TalneVan.ClientWrapper and
-- ClientV2LocalController): one row per FilmDesign pattern file found in the user's folders, with what its name
-- (PatternInfo.FDCutLogTitle) tells; PublishDate set once published, ErrorMsg = validation errors (";"-separated).
CREATE TABLE MyPatterns (
	Id TEXT PRIMARY KEY,
	FileName TEXT,
	Folder TEXT,
	FDCode TEXT,
	[Type] TEXT,
	Make TEXT,
	Model TEXT,
	Trim TEXT,
	YearFrom INTEGER,
	YearTo INTEGER,
	LastFModDate DATETIME,
	PublishDate DATETIME,
	ErrorMsg MEMO
);

-- The authors of the patterns and the pattern types, kept by the data sync; read by the global settings dialog (004):
-- AuthorsOLEController.Select (colours per author, keyed by Code4) and PatternTypeServices.GetPatternTypes (view mode
-- per type, PatternTypeInfo(object[]) reads TypeID, FullName, ShortName, SortOrder in that order).
CREATE TABLE Authors (
	AuthorID TEXT PRIMARY KEY,
	Code4 TEXT,
	CompanyName TEXT,
	Deleted BIT DEFAULT 0
);

CREATE TABLE PatternTypes (
	TypeID TEXT PRIMARY KEY,
	FullName TEXT,
	ShortName TEXT,
	SortOrder INTEGER,
	Deleted BIT DEFAULT 0
);
