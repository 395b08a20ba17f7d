/*
 * Serializable country region with an id, name, ISO2 code, active flag and a list of states.
 * ISO2WithCountyName, which ToString also returns, gives "[ISO2] CountryName". For example, ISO2
 * "DE" with CountryName "Germany" gives "[DE] Germany".
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class RegionInfo : LANDAVELBaseInfo
    {
        public int RegionID
        {
            get;
            set;
        }

        public string CountryName
        {
            get;
            set;
        }

        public string ISO2
        {
            get;
            set;
        }

        public bool Active
        {
            get;
            set;
        }

        public string ISO2WithCountyName
        {
            get
            {
                // Only the name is checked. A null, empty or whitespace name gives an empty string
                // even when ISO2 is set, while a null ISO2 with a name still gives "[] Name".
                if (!string.IsNullOrWhiteSpace(CountryName))
                {
                    return string.Format("[{0}] {1}", ISO2, CountryName);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public List<RegionStateInfo> States
        {
            get;
            set;
        }

        public override string ToString()
        {
            return ISO2WithCountyName;
        }

        public RegionInfo()
        {
            // States starts as an empty list, so adding to it needs no null check.
            States = new List<RegionStateInfo>();
        }
    }
}
