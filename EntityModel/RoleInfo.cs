using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class RoleInfo : LANDAVELBaseInfo
    {
        private RoleId _id;
        private string _description;

        /// <summary>
        /// Unique identifier of the role.
        /// </summary>
        public RoleId Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Description of the role.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public string RoleName
        {
            get;
            set;
        }

        public string RoleLiteral
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor. Sets the role id to Users.
        /// </summary>
        public RoleInfo()
        {
            // Only this constructor defaults the id to Users.
            _id = RoleId.Users;
        }

        /// <summary>
        /// Initialization constructor.
        /// </summary>
        /// <param name="id">Unique id of the role.</param>
        /// <param name="description">Role description.</param>
        public RoleInfo(RoleId id, string description)
        {
            // Also copies the description into RoleName, so RoleList shows it instead of the enum
            // name.
            _id = id;
            _description = description;
            RoleName = description;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so Id keeps its field default of 0, not
        /// Users.
        /// </summary>
        public RoleInfo(string roleLiteral, string roleName)
        {
            RoleLiteral = roleLiteral;
            RoleName = roleName;
        }
    }
}
