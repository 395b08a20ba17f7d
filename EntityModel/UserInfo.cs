/*
 * User account with an id, credentials, display name, role, cut and report permissions, and an
 * optional expiry date. Username and Password are marked Browsable(false), so property grids hide
 * them. The four-argument constructor runs the default one first, which sets Id to 0 and both
 * credentials to null, and then overwrites them; Role and the two flags keep their defaults.
 */
using System;
using System.ComponentModel;
using LANDAVEL.Client.EntityModel.Attributes;
using LANDAVEL.Client.EntityModel.Enum;


namespace LANDAVEL.Client.EntityModel
{
    public class UserInfo : LANDAVELBaseInfo
    {

        public int Id { get; set; }

        [Browsable(false)]
        public string Username { get; set; }

        [Browsable(false)]
        public string Password { get; set; }

        public string DisplayName { get; set; }

        public UserRole Role { get; set; }

        /// <summary>
        /// May perform the cutting process
        /// </summary>
        public bool CanCut { get; set; }

        public bool CanReport { get; set; }
        
        public DateTime? ExpDate { get; set; }

        public UserInfo()
        {
            Id = 0;
            Username = null;
            Password = null;
        }

        public UserInfo(int id, string userName, string password, string displayName)
            : this()
        {
            Id = id;
            Username = userName;
            Password = password;
            DisplayName = displayName;
        }
    }
}
