/*
 * Serializable list of roles. Each role is rendered as its RoleName, or as its RoleId member name
 * when RoleName is null or empty, and the results are joined with commas: for example,
 * "Administrators,Designers".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class RoleList : List<RoleInfo>
    {
        public string[] ToStringArray()
        {
            List<string> ret = new List<string>();
            foreach (RoleInfo role in this)
            {
                ret.Add(string.IsNullOrEmpty(role.RoleName) ? role.Id.ToString() : role.RoleName);
            }
            return ret.ToArray();
        }

        public override string ToString()
        {
            return string.Join(",", ToStringArray());
        }
    }
}
