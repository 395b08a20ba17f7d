/*
 * Describes a pattern type by id, short and full names, default flag, sort order, user-friendly
 * name, per-vendor definitions and linked types, and builds display strings from them. Every other
 * constructor runs the parameterless one first, which sets the strings empty, creates both lists
 * and clears Selected, so everything starts non-null. DisplayName, DisplayLinkedTypes and
 * DefinitionsStr are rebuilt on each read. TypeTitle maps known one-letter short names to fixed
 * category titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class PatternTypeInfo : LANDAVELBaseInfo
    {
        private string _typeId;
        private string _shortName;
        private string _fullName;
        private bool _default;
        private string _userFriendlyName;
        private List<PatternTypeDefInfo> _definitions;
        private List<PatternTypeInfo> _linkedTypes;

        public string TypeID
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                _shortName = value;
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
            }
        }

        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        /// <summary>
        /// Only the object-array constructor sets this; otherwise it stays 0.
        /// </summary>
        public int SortOrder { get; set; }

        public string DisplayName
        {
            get
            {
                // Only an exact empty string returns empty; both names must be non-null past this
                // point because they are trimmed. For example, a short name " S " and a full name
                // "Auto " give "[S] Auto".
                if (_shortName == string.Empty) return string.Empty;

                return string.Format("[{0}] {1}", _shortName.Trim(), _fullName.Trim());
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }

        public string DisplayLinkedTypes
        {
            get
            {
                var parts = new List<string>();
                // Each linked type is shown by its DisplayName, and the entries are joined with a
                // comma and no space, for example "[A] First,[B] Second". A null list set through
                // LinkedTypes makes this loop throw.
                foreach (PatternTypeInfo item in _linkedTypes)
                    parts.Add(item.ToString());

                return string.Join(",", parts.ToArray());
            }
        }

        /// <summary>
        /// Name that will be visibled by user
        /// </summary>
        public string UserFriendlyName
        {
            get
            {
                return _userFriendlyName;
            }
            set
            {
                _userFriendlyName = value;
            }
        }

        /// <summary>
        /// List with definitions of pattenr type for separate vendors
        /// </summary>
        public List<PatternTypeDefInfo> Definitions
        {
            get
            {
                return _definitions;
            }
            set
            {
                _definitions = value;
            }
        }

        public string DefinitionsStr
        {
            get
            {
                var parts = new List<string>();
                // Joins only each entry's Definition text with ", ". An empty list yields an empty
                // string, and a null list set through Definitions makes the loop throw.
                foreach (PatternTypeDefInfo item in _definitions)
                    parts.Add(item.Definition);

                return string.Join(", ", parts.ToArray());
            }
        }

        /// <summary>
        /// List with types that will be automatically unchecked.
        /// </summary>
        public List<PatternTypeInfo> LinkedTypes
        {
            get
            {
                return _linkedTypes;
            }
            set
            {
                _linkedTypes = value;
            }
        }

        public bool Deleted { get; set; }

        public PatternTypeInfo()
            : base()
        {
            _typeId = string.Empty;
            _shortName = string.Empty;
            _fullName = string.Empty;
            _default = false;
            _userFriendlyName = string.Empty;
            _definitions = new List<PatternTypeDefInfo>();
            _linkedTypes = new List<PatternTypeInfo>();
            Selected = false;
        }

        /// <summary>
        /// Expects at least four elements, read as id, full name, short name and sort order, with
        /// the full name before the short name. A null element throws, and Convert.ToInt32 throws
        /// on a value that cannot be converted.
        /// </summary>
        public PatternTypeInfo(object[] data)
            : this()
        {
            _typeId = data[0].ToString();
            _fullName = data[1].ToString();
            _shortName = data[2].ToString();
            SortOrder = Convert.ToInt32(data[3]);
        }

        public PatternTypeInfo(string typeId, string shortName, string fullName, bool isDefault)
            : this()
        {
            this._typeId = typeId;
            this._shortName = shortName;
            this._fullName = fullName;
            this._default = isDefault;
        }

        /// <summary>
        /// Chains through the four-argument form, then sets Selected, which the parameterless
        /// constructor had cleared.
        /// </summary>
        public PatternTypeInfo(string typeId, string shortName, string fullName, bool isDefault, bool selected)
            : this(typeId, shortName, fullName, isDefault)
        {
            Selected = selected;
        }

        public string TypeTitle
        {
            get
            {
                // Short names without a matching case, including the empty default, are returned
                // unchanged as the title. "S" and "L" share one title.
                string title = ShortName;

                switch (this.ShortName) {
                    case "S":
                    case "L":
                        title = "Window tint";
                        break;
                    case "H":
                        title = "Hood, Fenders, Mirros";
                        break;
                    case "B":
                        title = "Bumper";
                        break;
                    case "T":
                        title = "Lights";
                        break;
                    case "U":
                        title = "Other";
                        break;
                    case "G":
                        title = "Graphics";
                        break;
                    case "F":
                        title = "Full coverage";
                        break;
                    case "V":
                        title = "Paint";
                        break;
                    default:
                        break;
                }

                return title;
            }
        }
    }
}
