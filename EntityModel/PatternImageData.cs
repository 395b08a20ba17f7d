/*
 * Groups the data of one pattern image: its Guid, kit details, description, type, author, vendor
 * code and file list. The constructor sets nothing, so Files and every other reference property
 * start null.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    public class PatternImageData
    {
        public Guid ImageID { get; set; }
        public KitDetailsInfo KitDetails { get; set; }
        public DescriptionInfo Description { get; set; }
        public PatternTypeInfo Type { get; set; }
        public AuthorInfo Author { get; set; }
        public List<PatternFileInfo> Files { get; set; }
        public string VendorCode { get; set; }

        public PatternImageData()
        {
        }
    }
}
