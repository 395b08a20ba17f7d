/*
 * Pairs a source key with the value linked to it. Clone and equality come from the base class's
 * serialization.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class LinkerLinkInfo : LANDAVELBaseInfo
    {
        string _sourceKey, _linkedValue;
        public string SourceKey
        {
            get { return _sourceKey; }
            set { _sourceKey = value; }
        }
        public string LinkedValue
        {
            get { return _linkedValue; }
            set { _linkedValue = value; }
        }
    }
}
