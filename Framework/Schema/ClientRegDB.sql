-- Client registry DB: LANDAVELClientFolders.REGDB_FILENAME in LANDAVELClientFolders.ClientDataPath.
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.ClientRegConnectionString (005 FillCustomerInfo: a cross join of
-- the three single-row tables, Locations filtered on Type = 0 = billing address).
-- No rows are shipped: the customer record (CD key) comes from registration, never from this script.

-- TalneVan.ClientCustomerOLEController.LoadCustomer: CDKey is the licence number,
-- ExpDate the licence expiration, BillingPlan set for yearly subscribers.
CREATE TABLE Customer (
	CDKey TEXT,
	Username TEXT,
	ExpDate DATETIME,
	BillingPlan TEXT
);

-- ClientCustomerOLEController.LoadLastSyncDate: the time of the last data sync (ClientSynchronizationService), one row
-- once a sync completed, registered customer or not.
CREATE TABLE ClientSync (
	LastSyncDateUTC DATETIME
);

CREATE TABLE ContactDetails (
	FirstName TEXT,
	LastName TEXT,
	CompanyName TEXT,
	Email TEXT,
	Phone TEXT
);

CREATE TABLE Locations (
	[Type] INTEGER,
	AddressLine1 TEXT,
	City TEXT,
	Zip TEXT
);

-- CryptoOLEController.CheckLockMD5: the lock password of the installation as the MD5 (lower-case hex of its UTF-8
-- bytes); no row = no lock. While a lock is set, the user's permissions (GlobalConfigInfo) apply and the cut log
-- clear (ClientWrapper.ClearCutlog) asks for it. None is shipped.
CREATE TABLE ClientLock (
	LockMD5 TEXT
);

-- The customer's price tables (LANDAVEL.Client.Framework.Services.PriceTablesOLEController), one row per rule:
-- EntityID/EntityValue = the pattern type, TitlePattern = upper-case text the cut title must contain.
CREATE TABLE PriceTableItem (
	PriceTableItemID TEXT PRIMARY KEY,
	PriceTableID TEXT,
	EntityID TEXT,
	EntityValue TEXT,
	TitlePattern TEXT,
	DescrPattern TEXT,
	PerSQFTPrice DOUBLE DEFAULT 0,
	Miltiplier DOUBLE DEFAULT 1,
	ToAddValue DOUBLE DEFAULT 0
);

-- LANDAVEL.Client.Framework.LocalDataControllers.UserAccountOLEProvider: the token the server issued at sign-in.
CREATE TABLE UserAccount (
	Username TEXT,
	Token TEXT
);

-- LANDAVEL.Client.Framework.LocalDataControllers.BroadcastMessagesOLEProvider: the broadcast messages last read
-- from the server, shown while it is offline.
CREATE TABLE BroadcastMessages (
	MessageId TEXT PRIMARY KEY,
	Header TEXT,
	Body MEMO,
	NavigateUrl TEXT,
	DueDate DATETIME,
	DatePosted DATETIME,
	IsStartupBanner BIT
);
