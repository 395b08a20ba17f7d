/*
 * Dealer record built on AdminInfo that adds a location, logo bytes or path, a default flag and an
 * integer Id.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class DealerInfo : AdminInfo
    {
        public LocationInfo Location { get; set; }
        public byte[] LogoBytes { get; set; }
        public string LogoPath { get; set; }
        public bool IsDefault { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Name has no storage of its own; it reads and writes Location.CompanyName, so it throws
        /// NullReferenceException once Location is set to null.
        /// </summary>
        public string Name
        {
            get
            {
                return this.Location.CompanyName;
            }
            set
            {
                this.Location.CompanyName = value;
            }
        }

        public DealerInfo() : base()
        {
            // Customers is inherited; both it and Location are created here so a new dealer never
            // starts with them null.
            Customers = new List<CustomerInfo>();
            Location = new LocationInfo();
        }
    }

}
