/*
 * Holds one definition of a pattern type: an id, the definition text and a default flag, each kept
 * in a private field behind a plain property. The parameterless constructor sets empty strings and
 * false, so those properties start non-null. The three-argument constructor stores its values as
 * given, nulls included, and does not chain to the parameterless one.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class PatternTypeDefInfo : LANDAVELBaseInfo
    {
        private string _typeDefId;

        private string _definition;

        private bool _isDefault;

        public string TypeDefId
        {
            get
            {
                return _typeDefId;
            }
            set
            {
                _typeDefId = value;
            }
        }

        public string Definition
        {
            get
            {
                return _definition;
            }
            set
            {
                _definition = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        public PatternTypeDefInfo()
        {
            _typeDefId = string.Empty;
            _definition = string.Empty;
            _isDefault = false;
        }

        public PatternTypeDefInfo(string id, string definition, bool isDefault)
        {
            _typeDefId = id;
            _definition = definition;
            _isDefault = isDefault;
        }
    }
}
