-- Client registry DB: LANDAVELClientFolders.REGDB_FILENAME in LANDAVELClientFolders.ClientDataPath.
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.ClientRegConnectionString (005 FillCustomerInfo: a cross join of
-- the three single-row tables, Locations filtered on Type = 0 = billing address).
-- No rows are shipped: the customer record (CD key) comes from registration, never from this script.

CREATE TABLE Customer (
	CDKey TEXT,
	ExpDate DATETIME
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
