using System;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
    public class OEMPackage : LANDAVELBaseInfo
    {
        /// <summary>
        /// Package identifier
        /// </summary>
        public Guid OEMPackageID { get; set; }

        /// <summary>
        /// Reseller package code
        /// </summary>
        public string Code { get; set; }

        public string Edition { get; set; }

        public string SoftwareName { get; set; }

        public string SupportEmail { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Marked as Default in configuration
        /// </summary>
        public bool Default { get; set; }

        public bool Deploy { get; set; }

        /// <summary>
        /// Timestamp of deployment
        /// </summary>
        public DateTime? DeployTimestampUTC { get; set; }

        /// <summary>
        /// Version of deployed package
        /// </summary>
        public string DeployVersion { get; set; }

        /// <summary>
        /// A filename of deployed package
        /// </summary>
        public string DeployFilename { get; set; }

        /// <summary>
        /// A null Code or SoftwareName is formatted as empty text. For example, a null Code gives "
        /// - " followed by the name.
        /// </summary>
        public string DisplayName { get { return string.Format("{0} - {1}", this.Code, this.SoftwareName); } }

        public override string ToString()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// Every instance made by this constructor gets a new OEMPackageID. Set the property to
        /// keep an existing identity.
        /// </summary>
        public OEMPackage()
        {
            OEMPackageID = Guid.NewGuid();
        }
    }
}
