/*
 * Holds one customer account: login, license and expiry data, sync timestamps, contact, billing
 * and shipping data, distributor and author links, download filter, roles, update flags, payment
 * and QB fields, and warning level. The constructor gives most reference members fresh empty
 * objects, so those can be used at once. ContactDetails, Author, OEMPackage and FilterForData stay
 * null. CxNumber has no storage of its own and reads and writes Username. BillingAddress,
 * ShippingAddress and AuthorCode are read-only texts derived from the linked objects, with null
 * when the link is null.
 */
using System;

using LANDAVEL.Client.EntityModel.Attributes;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class CustomerInfo : LANDAVELBaseInfo
    {      
        /// <summary>
        /// ExpDate starts at the current local time, so a new account is treated as expiring now
        /// until ExpDate is set.
        /// </summary>
        public CustomerInfo()
        {
            SuspendDays = 0;
            ExpDate = DateTime.Now;
            // CxNumber writes Username, so the Guid string placed here is overwritten by the empty
            // string assigned to Username two lines later; a new instance has empty Username and
            // CxNumber.
            CxNumber = Guid.NewGuid().ToString();
            LicExtraDays = 0;
            Password = string.Empty;
            Username = string.Empty;
            BillingLocation = new LocationInfo();
            ShippingLocation = new LocationInfo();
            DownloadFilter = new DownloadFilterInfo();
            Roles = new RoleList();
            UploadCutLogToServer = false;
            UploadCutLogImagesToServer = false;
            Group = new GroupInfo();
            Notes = new LANDAVELBaseEntryCollection(0);
            Distributor = new AdminInfo();
            Updated = false;
            ForceUpdate = false;
            Deleted = false;
            ClientVersion = "0.0.0.0";
            DisableEmails = false;
            WarningLevel = WarningLevels.Green;
            License = new FDLicense();
            RecurringPayments = false;
        }

        [HistoryItemObjectID]
        public string Id { get; set; }
        /// <summary>
        /// Name of the Client Account for which this license record is created.
        /// </summary>
        [HistoryItemAttr]
        public string AccountName { get; set; }
        /// <summary>
        /// If FALSE - Client has to be deactivated.
        /// </summary>
        [HistoryItemAttr]
        public bool Active { get; set; }
        /// <summary>
        /// Username that's to be used to access cutting system.
        /// </summary>
        [HistoryItemAttr]
        public string Username { get; set; }
        public string OldName { get; set; }         
         
        /// <summary>
        /// Password that's to be used to access cutting system.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Which licensed application Client can access.
        /// </summary>
        [HistoryItemAttr]
        public FDLicense License { get; set; }
        /// <summary>
        /// License Expiration Date.
        /// </summary>
        [HistoryItemAttr]
        public DateTime ExpDate { get; set; }
        public DateTime? PurDate { get; set; }
        public DateTime? FirstSyncDate { get; set; }
        public DateTime? LastSyncDateUTC { get; set; }
        [HistoryItemAttr]
        public DateTime? SuspendDate { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Unit's last timestamp.
        /// </summary>
        public DateTime? DateUpdated { get; set; }
        public DateTime? LastPaymentTimestamp { get; set; }
        public int RecMonths { get; set; }
        /// <summary>
        ///License Expiration Extra Days.
        /// </summary>
        [HistoryItemAttr]
        public int LicExtraDays { get; set; }
        public int ExpirationCycle { get; set; }
        /// <summary>
        /// Alias of Username in both directions, so setting either property changes the other.
        /// </summary>
        public string CxNumber { get { return this.Username; } set { this.Username = value; } }
        public bool Approved { get; set; }
        [HistoryItemAttr]
        public ContactDetailsInfo ContactDetails { get; set; }
        public LocationInfo BillingLocation { get; set; }
        [HistoryItemAttr]
        public string BillingAddress
        {
            // Returns the location's own ToString text, or null when BillingLocation has been set
            // to null.
            get
            {
                if (BillingLocation != null) return BillingLocation.ToString();
                return null;
            }
        }
        public LocationInfo ShippingLocation { get; set; }
        [HistoryItemAttr]
        public string ShippingAddress
        {
            get
            {
                if (ShippingLocation != null) return ShippingLocation.ToString();
                return null;
            }
        }
        [HistoryItemAttr]
        public AdminInfo Distributor { get; set; }
        public AuthorInfo Author { get; set; }
        [HistoryItemAttr]
        public string AuthorCode
        {
            // Reads Code4 from the linked author; null when no Author is set, which is the case
            // after construction.
            get
            {
                if (Author != null) return Author.Code4;
                return null;
            }
        }
        [HistoryItemAttr]
        public string CustomerType { get; set; }
        public DownloadFilterInfo DownloadFilter { get; set; }
        public RoleList Roles { get; set; }
        public bool UploadCutLogToServer { get; set; }
        public bool UploadCutLogImagesToServer { get; set; }
        [HistoryItemAttr]
        public GroupInfo Group { get; set; }
        public LANDAVELBaseEntryCollection Notes { get; set; }
        public bool Updated { get; set; }
        public bool ForceUpdate { get; set; }
        public bool ForceFullUpdate { get; set; }
        public bool ForcePatch { get; set; }
        [HistoryItemAttr]
        public bool Deleted { get; set; }
        public string ClientVersion { get; set; }
        public bool DisableEmails { get; set; }
        public bool EnableWebApp { get; set; }
        /// <summary>
        /// Number of days from expiration when user can still sync
        /// and account will be in Yellow warning status.
        /// </summary>
        public int PreExpNotificationPeriod { get; set; }
        /// <summary>
        /// Drivers Email
        /// </summary>
        public string Email { get; set; }
        public string LicToken { get; set; }
        public int LicDays { get; set; }
        public int SuspendDays { get; set; }
        public string Host { get; set; }

        public FilterForData FilterForData { get; set; }

        [HistoryItemAttr]
        public bool KillSwitch { get; set; }

        public string PaymentStatus { get; set; }
        public double LastPaymentAmount { get; set; }
        [HistoryItemAttr]
        public string LastPaymentID { get; set; }
        /// <summary>
        /// Stripe customer ID
        /// </summary>
        public string StripeID { get; set; }
        /// <summary>
        /// Stripe subscription ID
        /// </summary>
        public string StripeSubscriptionID { get; set; }
        public string BillingPlan { get; set; }

        public string Lang { get; set; }
        /// <summary>
        /// The name of administrator who approved this account
        /// </summary>
        public string ApprovedBy { get; set; }

        [HistoryItemAttr]
        public WarningLevels WarningLevel { get; set; }

        [HistoryItemAttr]
        public OEMPackage OEMPackage { get; set; }
        /// <summary>
        /// ID of associated group of Accounts (Enterprise).
        /// </summary>
        [HistoryItemAttr]
        public Guid? AccountGroup { get; set; }
        public System.Collections.Generic.IEnumerable<string> AccountGroupIDs { get; set; }
        public bool RecurringPayments { get; set; }
        public string QBListID { get; set; }
        [HistoryItemAttr]
        public DateTime? QBSyncDate { get; set; }
        public string QBEditSequence { get; set; }
        [HistoryItemAttr]
        public string Coupon { get; set; }
    }
}
