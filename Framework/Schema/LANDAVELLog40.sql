-- FilmDesign's cut log: LANDAVELLog40.mdb in the FD cut log folder (FDFolders.ObtainFDCutLogPath(),
-- FDFolders.CUTLOGFILENAME, 007 Worker._dbFileName), thumbnails beside it in Thumbnails.
-- Created by the FilmDesign stand-in (stubs/) when missing, the way FD ships it.
-- Read by the LogService's ClientDb (SELECT * FROM Cuts by [Timestamp], every column is copied into the
-- client cut log's Cuts, so that table must keep every column listed here) and by
-- AccountingOLEController.SynchronizeFDUsers (005 SynchronizeFdUsers: Users into the Accounting DB).

-- CutID: the auto id (not copied). Username: the first new cut's user becomes the Accounting "quick" login.
-- Materials: when not empty the LogService submits the cuts to Accounting.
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
	Materials MEMO
);

CREATE TABLE Users (
	Username TEXT PRIMARY KEY,
	FullName TEXT
);

-- The rolls in stock that FD offers for a cut (AccountingService.SyncMaterialsToCutlog); the Id of the chosen
-- roll is written into Cuts.Materials.
CREATE TABLE Materials (
	Id INTEGER PRIMARY KEY,
	Name TEXT,
	LotPart TEXT,
	Width INTEGER,
	StockLength DOUBLE
);
