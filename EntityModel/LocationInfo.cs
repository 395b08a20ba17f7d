/*
 * Holds a customer or site record: company, contact, address, communication details, region, memo
 * and status flags. ToString formats the postal address on one line, and the constructor makes
 * sure the region objects are never null on a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class LocationInfo : LANDAVELBaseInfo
    {
        public Guid LocationID { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public string CompanyName { get; set; }
        public string CompanyWebSite { get; set; }
        public string ContactName { get; set; }
        public string CustomerType { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string AddressLine1 { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public string WebSite { get; set; }
        public RegionInfo Country { get; set; }
        public RegionStateInfo StateProvince { get; set; }
        public string Memo { get; set; }
        public bool Deleted { get; set; }
        public bool Validated { get; set; }

        /// <summary>
        /// Skips blank parts and joins the rest with ", ". The state code and zip are added
        /// together and only when both are present. AddressLine1 "A", City "B", code "S", zip "Z"
        /// and country "C" give "A, B, S Z, C". Without a zip, the state is dropped entirely.
        /// </summary>
        public override string ToString()
        {
            List<string> addrStr = new List<string>();
            if (!string.IsNullOrWhiteSpace(this.AddressLine1)) { addrStr.Add(this.AddressLine1); }
            if (!string.IsNullOrWhiteSpace(this.City)) { addrStr.Add(this.City); }
            if (this.StateProvince != null && !string.IsNullOrWhiteSpace(this.StateProvince.Code) && !string.IsNullOrWhiteSpace(this.Zip)) { addrStr.Add(this.StateProvince.Code + " " + this.Zip); }
            if (this.Country != null && !string.IsNullOrWhiteSpace(this.Country.CountryName)) { addrStr.Add(this.Country.CountryName); }
            return string.Join(", ", addrStr);
        }

        /// <summary>
        /// Country and StateProvince start as empty objects, so ToString and callers only hit null
        /// there if a caller assigns null later.
        /// </summary>
        public LocationInfo()
            : base()
        {
            LocationID = Guid.NewGuid();
            Country = new RegionInfo();
            StateProvince = new RegionStateInfo();
        }
    }
}
