-- Client registry DB: LANDAVELClientFolders.REGDB_FILENAME in LANDAVELClientFolders.ClientDataPath.
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.ClientRegConnectionString (005 FillCustomerInfo: a cross join of
-- the three single-row tables, Locations filtered on Type = 0 = billing address).
-- No rows are shipped: the customer record (CD key) comes from registration, never from this script.

-- TalneVan.ClientCustomerOLEController (LoadCustomer, LoadLastSyncDate): CDKey is the licence number,
-- ExpDate the licence expiration, BillingPlan set for yearly subscribers, LastSyncDateUTC the last data sync.
CREATE TABLE Customer (
	CDKey TEXT,
	Username TEXT,
	ExpDate DATETIME,
	BillingPlan TEXT,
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
