-- Client cut log DB: LANDAVELClientFolders.CUTLOGDB_FILENAME in LANDAVELClientFolders.ClientDataPath
-- (= LANDAVELClientFolders.CutlogDBFullFileName, the LogService's Config.SysDbPath, Accounting's Options.CutlogPath).
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.CutLogConnectionString (005 reports) and by the LogService's SysDb,
-- which copies every new row of FD's LANDAVELLog40.mdb Cuts into Cuts here, column by column
-- (all columns except CutID), so Cuts here holds every column of FD's Cuts.

-- CutID: never inserted, the auto id. [Timestamp]: GetDateTime (min/max thresholds), date ranges.
-- ThumbnailFile: the de-duplication key of the LogService. VIN 'EmpID:<user>' marks employee cuts.
-- IsTint: set by the ClientFDCutLogExt report. JobID: the job a cut was taken into by Accounting
-- (0 or NULL = job free), written by the job commit/release calls of Job.cs.
CREATE TABLE Cuts (
	CutID INTEGER PRIMARY KEY AUTOINCREMENT,
	OrderID INTEGER,
	OrderType INTEGER,
	VIN TEXT,
	FDCode TEXT,
	[Timestamp] DATETIME,
	Title TEXT,
	Width DOUBLE,
	Length DOUBLE,
	Price DOUBLE,
	Comments MEMO,
	ThumbnailFile TEXT,
	Username TEXT,
	Materials MEMO,
	IsTint BIT DEFAULT 0,
	JobID INTEGER
);

-- Reports inner-join Cuts.OrderType on OrderTypeID.
CREATE TABLE K_OrderTypes (
	OrderTypeID INTEGER PRIMARY KEY,
	ShortName TEXT,
	FullName TEXT
);

-- Reports: left join Users on Username (and on VIN like 'EmpID:' + Username), GetString(0), GetString(1).
CREATE TABLE Users (
	Username TEXT PRIMARY KEY,
	FullName TEXT
);

-- Reports' scratch filter: delete from ReportFilter, insert (ItemID, 'Make'), join on Title like ItemID + '%'.
CREATE TABLE ReportFilter (
	ItemID TEXT,
	ItemName TEXT
);

-- CutsSummaryLinked report: left join PartNumber pn on pn.FDCode = c.FDCode.
CREATE TABLE PartNumber (
	FDCode TEXT PRIMARY KEY,
	PartNumber TEXT
);

-- Seed: every cut report inner-joins K_OrderTypes, so the order type of an ordinary cut
-- (OrderType 0, as the FD stand-in records it) must exist or no cut shows in the reports.
INSERT INTO K_OrderTypes (OrderTypeID, ShortName, FullName) VALUES (0, 'REG', 'Regular');
