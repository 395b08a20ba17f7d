/*
 * Holds an administrator account: credentials, role, permission flags, customer counts and list,
 * contact, billing and shipping details, and optional QB sync fields. The constructor starts the
 * lists and contact details empty, clears the flags and sets no permissions. BillingLocation and
 * ShippingDetails stay null until assigned. Name, DisplayName and LoginDisplayName are read-only
 * strings built from Username, QBName and ContactDetails, and ToString returns DisplayName, so an
 * admin turned into text shows with its company and contact name.
 */
using LANDAVEL.Client.EntityModel.Attributes;
using LANDAVEL.Client.EntityModel.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class AdminInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Customers, OEMs and ContactDetails are created here so callers can add to them or read
        /// from them at once; the two LocationInfo properties are left null.
        /// </summary>
        public AdminInfo()
        {
            Customers = new List<CustomerInfo>();
            ContactDetails = new ContactDetailsInfo();
            UploadCutLogToServer = false;
            UploadCutLogImagesToServer = false;
            OwnCutLogDB = false;
            DisableEmails = false;
            Permissions = AdminPermissionsEnum.None;
            OEMs = new List<OEMPackage>();
        }

        [HistoryItemObjectID]
        public int AdminID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
        public string Role { get; set; }
        public bool Active { get; set; }
        public List<CustomerInfo> Customers { get; set; }
        public int CustomersAmount { get; set; }
        public int CustomersActiveAmount { get; set; }
        public int CustomersLiveAmount { get; set; }
        public bool UploadCutLogToServer { get; set; }
        public bool UploadCutLogImagesToServer { get; set; }
        public bool OwnCutLogDB { get; set; }
        public bool DisableEmails { get; set; }
        public string CustomPackage { get; set; }
        public bool SoftwareUsageStat { get; set; }
        public bool AllowQBSync { get; set; }
        public bool EnforceBillingAddressToCustomers { get; set; }

        public AdminPermissionsEnum Permissions { get; set; }
        public ContactDetailsInfo ContactDetails { get; set; }
        public LocationInfo BillingLocation { get; set; }
        public LocationInfo ShippingDetails { get; set; }
        public List<OEMPackage> OEMs { get; set; }
        public string QBName { get; set; }
        /// <summary>
        /// Uses QBName when it is neither null nor empty and falls back to Username otherwise, so
        /// an admin with Username "admin1" and QBName "" is named "admin1".
        /// </summary>
        public string Name
        {
            get
            {
                return string.IsNullOrEmpty(QBName)
                    ? Username
                    : QBName;
            }
        }
        public string QBListID { get; set; }
        public DateTime? QBSyncDate { get; set; }
        public bool HasAccessToPaymentApi { get; set; }

        public bool CustomersCanPayOnline { get; set; }

        [HistoryItemAttr]
        public string DisplayName
        {
            // Joins Name with the non-empty company and contact names, skipping ContactDetails
            // when it is null; Name "admin1", CompanyName "North", contact "Ann Lee" gives
            // "admin1, North, Ann Lee".
            get
            {
                var elements = new List<string>();
                elements.Add(Name);
                if (ContactDetails != null)
                {
                    if (!string.IsNullOrEmpty(ContactDetails.CompanyName)) elements.Add(ContactDetails.CompanyName);
                    if (!string.IsNullOrEmpty(ContactDetails.DisplayName)) elements.Add(ContactDetails.DisplayName);
                }
                return string.Join(", ", elements.ToArray());
            }
        }
        public string LoginDisplayName
        {
            // Unlike DisplayName this starts from Username even when QBName is set and adds only
            // the company name, for example "admin1, North".
            get
            {
                var elements = new List<string>();
                elements.Add(Username);
                if (ContactDetails != null)
                {
                    if (!string.IsNullOrEmpty(ContactDetails.CompanyName)) elements.Add(ContactDetails.CompanyName);
                }
                return string.Join(", ", elements.ToArray());
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
