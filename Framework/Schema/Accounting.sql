-- Accounting DB: LANDAVELAccountingFolders.DBFullPath (TalneVan.OLEController.AccountingConnectionString).
-- Created by Accounting's UpgradeDB (frmMain_Load, before the login) when the file is missing, and upgraded by it
-- (tables and columns missing from an existing file are added).
-- Read and written by the Accounting data classes (DB_Object: City, Config, Job, Vendor, Zip, POLot,
-- POVendor and the classes the forms call), by the LogService (cuts submitted to Accounting) and by
-- the 005 reports.
-- Long Integer columns are INTEGER (GetInt32), Double DOUBLE (GetDouble), Yes/No BIT (GetBoolean),
-- Date/Time DATETIME (GetDateTime), Text TEXT (GetString), AutoNumber INTEGER PRIMARY KEY AUTOINCREMENT
-- (new ids are read back with "select max(Id)").

-- Config.cs: single row, LoadConfig reads "top 1", UpdateConfig only updates.
CREATE TABLE Config (
	AppVersion TEXT
);

-- References (City.cs, ZipCollection.cs, frmRefStateList, frmRefCarColorList, frmRefFilmTypeList).
CREATE TABLE City (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT
);

CREATE TABLE Zip (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT
);

CREATE TABLE State (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT
);

CREATE TABLE CarColor (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT
);

-- Also joined by the labor price factors (FilmType.Id = FixPrice.FilmTypeId).
CREATE TABLE FilmType (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT
);

-- VendorCollection.cs, POVendor.cs (the vendor copied onto a PO).
CREATE TABLE Vendor (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	Contact TEXT,
	Address TEXT,
	City TEXT,
	State TEXT,
	Zip TEXT,
	Phone TEXT,
	Fax TEXT
);

CREATE TABLE POVendor (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	Contact TEXT,
	Address TEXT,
	City TEXT,
	State TEXT,
	Zip TEXT,
	Phone TEXT,
	Fax TEXT
);

-- Users: login, report joins on Username (FullName), filled from FD's Users (SynchronizeFDUsers).
-- Role: UserRole, 0 MasterUser (administrator), 1 LimitedUser; the first login makes the first user, a MasterUser.
CREATE TABLE Users (
	Username TEXT PRIMARY KEY,
	Password TEXT,
	FullName TEXT,
	CanCut BIT DEFAULT 0,
	CanReport BIT DEFAULT 0,
	Role INTEGER DEFAULT 1
);

-- Options: OptionsSettings per user (reports: where Username = ? / UserName like ?),
-- OptionsPath single row (select LogoPath from OptionsPath, UpdateOptionsPath stores LandavelPath),
-- OptionsCompany single row (select Name, Address, City, State, Zip, Phone, Fax, Contact).
CREATE TABLE OptionsSettings (
	Username TEXT PRIMARY KEY,
	LaborRate DOUBLE,
	LaborMultiplier DOUBLE,
	MaterialMultiplier DOUBLE,
	LengthAddition DOUBLE,
	CutDays INTEGER
);

CREATE TABLE OptionsPath (
	LandavelPath TEXT,
	CutlogPath TEXT,
	LogoPath TEXT
);

CREATE TABLE OptionsCompany (
	Name TEXT,
	Address TEXT,
	City TEXT,
	State TEXT,
	Zip TEXT,
	Phone TEXT,
	Fax TEXT,
	Contact TEXT
);

-- Customers: Customer is the reference list (select * from Customer where Id = n),
-- ProjectCustomer the copy kept with a project (reports: p.CustomerId = c.Id).
CREATE TABLE Customer (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	Contact TEXT,
	Address TEXT,
	City TEXT,
	State TEXT,
	Zip TEXT,
	Phone TEXT,
	Fax TEXT,
	Email TEXT
);

CREATE TABLE ProjectCustomer (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	Contact TEXT,
	Address TEXT,
	City TEXT,
	State TEXT,
	Zip TEXT,
	Phone TEXT,
	Fax TEXT,
	Email TEXT
);

-- Project: Status 0 New, 1 Invoice, 2 Closed, 3 Quick.
CREATE TABLE Project (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Created DATETIME,
	Status INTEGER DEFAULT 0,
	CustomerId INTEGER,
	Total DOUBLE DEFAULT 0,
	Description TEXT
);

-- Job.cs: LaborType 0 by car, 1 flag time. Status 0 New, 1 Close.
CREATE TABLE Job (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	ProjectId INTEGER,
	Title TEXT,
	Description TEXT,
	LaborMultiplier DOUBLE,
	MaterialMultiplier DOUBLE,
	LaborType INTEGER DEFAULT 0,
	LaborRate DOUBLE DEFAULT 0,
	Status INTEGER DEFAULT 0,
	Amount DOUBLE DEFAULT 0,
	AmountMaterial DOUBLE DEFAULT 0,
	AmountLabor DOUBLE DEFAULT 0,
	AmountFixPrice DOUBLE DEFAULT 0,
	IsFixPrice BIT DEFAULT 0,
	Username TEXT
);

-- Reports read it with "select top 1 *" by name (Make, Model, Year, Vin, Stock, Color).
CREATE TABLE JobVehicle (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	JobId INTEGER,
	Make TEXT,
	Model TEXT,
	[Year] INTEGER,
	Vin TEXT,
	Stock TEXT,
	Color TEXT
);

-- A cut of the cut log taken into a job (JobCuts.Copy(Cuts)). Width, Length in inches.
CREATE TABLE JobCuts (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	JobId INTEGER,
	CutID INTEGER,
	OrderID INTEGER,
	VIN TEXT,
	Title TEXT,
	FDCode TEXT,
	[Timestamp] DATETIME,
	Width DOUBLE,
	Length DOUBLE,
	IsWaste BIT DEFAULT 0,
	ThumbnailFile TEXT,
	Comments MEMO
);

-- The material used by a job cut: Width = roll width (in), Length in feet, taken from InventoryId.
CREATE TABLE MaterialCuts (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	JobCutsId INTEGER,
	InventoryId INTEGER,
	Name TEXT,
	FactoryPart TEXT,
	Description TEXT,
	LotPart TEXT,
	Width INTEGER,
	Length DOUBLE,
	PriceFoot DOUBLE,
	Price DOUBLE
);

CREATE TABLE JobLabor (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	JobId INTEGER,
	Name TEXT,
	Hours DOUBLE DEFAULT 0,
	Price DOUBLE DEFAULT 0,
	Description TEXT
);

CREATE TABLE JobFixPrice (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	JobId INTEGER,
	LaborName TEXT,
	FilmType TEXT,
	Price DOUBLE DEFAULT 0
);

-- Labor price list and its fixed prices per film type (LoadLaborPriceFactors, PriceFactors).
CREATE TABLE Labor (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	Description TEXT,
	Hours DOUBLE DEFAULT 0,
	Price DOUBLE DEFAULT 0,
	[Order] INTEGER DEFAULT 0,
	PatternType TEXT,
	VehicleMake TEXT,
	VehicleModel TEXT,
	VehicleTrim TEXT
);

CREATE TABLE FixPrice (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	LaborId INTEGER,
	FilmTypeId INTEGER,
	Price DOUBLE DEFAULT 0
);

-- Rolls in stock (POLot.cs: Length GetInt32, StockLength GetDouble, Cut GetInt32, IsWaste GetBoolean).
-- Width in inches, Length and StockLength in feet, Cut = sub-roll 1..4 (0 = whole roll).
CREATE TABLE MaterialInventory (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	FactoryPart TEXT,
	Description TEXT,
	LotPart TEXT,
	Length INTEGER,
	Width INTEGER,
	PriceRoll DOUBLE,
	PriceFoot DOUBLE,
	StockLength DOUBLE,
	Cut INTEGER DEFAULT 0,
	Infinite BIT DEFAULT 0,
	IsWaste BIT DEFAULT 0,
	IsDefault BIT DEFAULT 0
);

-- Material price list (tools/UnitPriceAdjust Prices.cs: Name, PriceRoll).
CREATE TABLE Material (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	Name TEXT,
	FactoryPart TEXT,
	Width INTEGER,
	Length DOUBLE,
	PriceFoot DOUBLE,
	PriceRoll DOUBLE
);

-- Purchase orders: PO (Status 0 Ordered, 1 Received, 2 Closed, 3 EditClosedPO), its items
-- (Cut1..Cut4 = POItem.Cuts[0..3], the widths a roll is cut into) and the lots received (POLot.cs).
CREATE TABLE PO (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	VendorId INTEGER,
	DateCreated DATETIME,
	Amount DOUBLE DEFAULT 0,
	Status INTEGER DEFAULT 0
);

CREATE TABLE POItem (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	POId INTEGER,
	Name TEXT,
	FactoryPart TEXT,
	Description TEXT,
	Quantity DOUBLE DEFAULT 0,
	Length INTEGER,
	Width INTEGER,
	Cut1 INTEGER DEFAULT 0,
	Cut2 INTEGER DEFAULT 0,
	Cut3 INTEGER DEFAULT 0,
	Cut4 INTEGER DEFAULT 0,
	PriceRoll DOUBLE,
	PriceFoot DOUBLE,
	Infinite BIT DEFAULT 0,
	Amount DOUBLE DEFAULT 0
);

CREATE TABLE POLot (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	POId INTEGER,
	POItemId INTEGER,
	LotPart TEXT,
	Quantity DOUBLE DEFAULT 0,
	Returned BIT DEFAULT 0,
	LotPartN INTEGER DEFAULT 0
);

-- Seeds: the single rows the code updates and never inserts.
-- Config: UpdateConfig is an UPDATE only. 1.0.0 is Config's own default (the value LoadConfig keeps
-- when the table is empty).
INSERT INTO Config (AppVersion) VALUES ('1.0.0');
-- OptionsPath: frmMain_Load stores the client DB path with Options.UpdateOptionsPath().
INSERT INTO OptionsPath (LandavelPath, CutlogPath, LogoPath) VALUES (NULL, NULL, NULL);
