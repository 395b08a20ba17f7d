/*
 * Serializable license record holding stored file bytes with length, checksum and hash values, the
 * license number and code, pool status and type, the owning customer, and created and updated
 * audit fields. The constructor sets PoolStatus to Unknown and PoolType to Normal. ToString shows
 * the number.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    using LANDAVEL.Client.EntityModel.Enum;

    [Serializable]
    public class FDLicense : LANDAVELBaseInfo
    {
        public Guid LicenseID { get; set; }
        
        public byte[] FileData { get; set; }
        /// <summary>
        /// FileDataLength, FileDataSQLCheckSum and FileDataHashCode are plain stored values;
        /// nothing here computes them from FileData, so they match it only if callers set them
        /// together.
        /// </summary>
        public int FileDataLength { get; set; }
        public int FileDataSQLCheckSum { get; set; }
        public int FileDataHashCode { get; set; }
        
        public string Number { get; set; }
        public string Rcode { get; set; }
        public LicensePoolStatus PoolStatus { get; set; }
        public LicensePoolType PoolType { get; set; }
        
        public string CustomerID { get; set; }
        public string CustomerUsername { get; set; }
        
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// UpdatedAt is nullable, so a license never updated carries null, while CreatedAt defaults
        /// to DateTime.MinValue.
        /// </summary>
        public DateTime? UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        
        public string Comment { get; set; }
        
        public override string ToString()
        {
            // Returns Number, which is null for a license whose number was never set.
            return this.Number;
        }

        public FDLicense()
        {
            this.PoolStatus = LicensePoolStatus.Unknown;
            this.PoolType = LicensePoolType.Normal;
        }
    }
}
