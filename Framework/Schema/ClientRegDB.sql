-- Client registry DB: LANDAVELClientFolders.REGDB_FILENAME in LANDAVELClientFolders.ClientDataPath.
-- Created by the ValsaVex deploy (first run of the client, or deploy.act).
-- Opened by TalneVan.OLEController.ClientRegConnectionString (005 FillCustomerInfo: a cross join of
-- the three single-row tables, Locations filtered on Type = 0 = billing address).
-- No rows are shipped: the customer record (CD key) comes from registration, never from this script.

CREATE TABLE Customer (
	CDKey TEXT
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
