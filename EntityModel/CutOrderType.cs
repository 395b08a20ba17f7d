/*
 * Names a cut order type by numeric ID, short name and full name. DisplayName joins the two names
 * as "short - full", so "A" and "Alpha" give "A - Alpha", and two nulls give " - ".
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    using System;

    [Serializable]
    public class CutOrderType : LANDAVELBaseInfo
    {
        public int OrderTypeId { get; set; }

        public string ShortName { get; set; }

        public string FullName { get; set; }

        public string DisplayName
        {
            get { return string.Format("{0} - {1}", ShortName, FullName); }
        }
    }
}
