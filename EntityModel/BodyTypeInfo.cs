/*
 * Names a body type by Guid and string. The parameterless constructor sets an empty Id and clears
 * the inherited Selected flag, which the two-argument constructor leaves untouched.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [System.Serializable]
    public class BodyTypeInfo : LANDAVELBaseInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public BodyTypeInfo()
        {
            this.Id = Guid.Empty;
            this.Selected = false;
        }

        public BodyTypeInfo(Guid id, string name)
        {
            this.Id = id;
            this.Name = name;
        }
    }
}
