/*
 * Serializable state within a region: name, code, its own id and its region's id. CodeWithName,
 * which ToString also returns, gives "[Code] Name".
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class RegionStateInfo : LANDAVELBaseInfo
    {
        public string Name
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public int StateID
        {
            get;
            set;
        }

        public int RegionID
        {
            get;
            set;
        }

        public string CodeWithName
        {
            get
            {
                // Only the exact empty string is excluded. Because Name is compared with
                // string.Empty, a null Name still formats, as "[CA] ", and unlike RegionInfo a
                // whitespace name is not filtered out.
                if (Name != string.Empty)
                {
                    return string.Format("[{0}] {1}", Code, Name);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public override string ToString()
        {
            return CodeWithName;
        }

        public RegionStateInfo()
        {
        }
    }
}
