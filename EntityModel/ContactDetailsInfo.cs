/*
 * Holds one set of contact data: company, person names, phones with memos, fax, email fields, web
 * site, language, owning admin ID and a deleted flag. Each new instance gets a new
 * ContactDetailsID. Most fields carry HistoryItemAttr, but Fax, WebSite, AdminID, Deleted and the
 * computed DisplayName do not.
 */
using System;

using LANDAVEL.Client.EntityModel.Attributes;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class ContactDetailsInfo : LANDAVELBaseInfo
    {
        public ContactDetailsInfo()
        {
            ContactDetailsID = Guid.NewGuid();
        }

        [HistoryItemObjectID]
        public Guid ContactDetailsID { get; set; }   
        [HistoryItemAttr]
        public string CompanyName { get; set; }
        [HistoryItemAttr]
        public string FirstName { get; set; }
        /// <summary>
        /// Formats first and last name with a space and trims the result, so FirstName "Ann" with a
        /// null LastName gives "Ann", and both null gives an empty string.
        /// </summary>
        public string DisplayName { get { return string.Format("{0} {1}", FirstName, LastName).Trim(); } }
        [HistoryItemAttr]
        public string LastName { get; set; }
        [HistoryItemAttr]
        public string Phone { get; set; }
        [HistoryItemAttr]
        public string PhoneMemo { get; set; }
        [HistoryItemAttr]
        public string PhoneAlt { get; set; }
        [HistoryItemAttr]
        public string PhoneAltMemo { get; set; }
        public string Fax { get; set; }       
        [HistoryItemAttr]
        public string EMail { get; set; }
        [HistoryItemAttr]
        public bool EMailValidated { get; set; }
        [HistoryItemAttr]
        public string EMailCc { get; set; }
        public string WebSite { get; set; }   
        [HistoryItemAttr]
        public string Lang { get; set; }
        public int AdminID { get; set; }
        public bool Deleted { get; set; }
    }
}
