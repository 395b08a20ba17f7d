/*
 * Carries a single flag, RolandDriversOnly, which must be given to the only constructor and can be
 * changed later through the property.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class CustomerProperties : LANDAVELBaseInfo
    {
        private bool _rolandDriversOnly;

        public bool RolandDriversOnly
        {
            get { return _rolandDriversOnly; }
            set { _rolandDriversOnly = value; }
        }

        public CustomerProperties(bool rolandOnly)
        {
            _rolandDriversOnly = rolandOnly;
        }
    }
}
