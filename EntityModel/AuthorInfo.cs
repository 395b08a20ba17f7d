/*
 * Describes an author with a four-character-style code, login details, visibility and access
 * flags, and optional contact and address data. Each new instance gets a fresh AuthorID Guid.
 * DisplayName builds a readable label from the code and contact names, while ToString returns only
 * Code4.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class AuthorInfo : LANDAVELBaseInfo
    {
        public AuthorInfo()
        {
            AuthorID = Guid.NewGuid();
        }

        public Guid AuthorID { get; set; }
        public string Code4 { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public DateTime DateUpdated { get; set; }
        public bool Deleted { get; set; }
        public bool Visible { get; set; }       
        public bool FullAccess { get; set; }

        public ContactDetailsInfo ContactDetails { get; set; }
        public LocationInfo Address { get; set; }

        public string DisplayName
        {
            get
            {
                // Each part is added only when it is not blank. With Code4 "AB12", CompanyName
                // "Co", FirstName "Ann" and LastName "Lee" the parts "[AB12]", "Co", ", Ann" and
                // "Lee" joined by spaces give "[AB12] Co , Ann Lee".
                List<string> elements = new List<string>();
                if (!string.IsNullOrWhiteSpace(Code4)) elements.Add(string.Format("[{0}]", Code4));
                if (ContactDetails != null)
                {
                    if (!string.IsNullOrWhiteSpace(ContactDetails.CompanyName)) elements.Add(ContactDetails.CompanyName);
                    if (!string.IsNullOrWhiteSpace(ContactDetails.FirstName))
                    {
                        elements.Add(", " + ContactDetails.FirstName);
                        // LastName is checked only inside the FirstName branch, so a last name
                        // without a first name is left out.
                        if (!string.IsNullOrWhiteSpace(ContactDetails.LastName)) elements.Add(ContactDetails.LastName);
                    }

                }
                return string.Join(" ", elements);
            }
        }
        
        public override string ToString()
        {
            // Returns Code4 alone, which can be null, rather than the fuller DisplayName.
            return Code4;
        }
    }
}
