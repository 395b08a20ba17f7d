/*
 * Holds a named group with a type, a description, a default flag and an enabled flag. Title
 * doubles as its display text.
 */
using System;
using LANDAVEL.Client.EntityModel.Attributes;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class GroupInfo : LANDAVELBaseInfo
	{
		[HistoryItemObjectID]
		public Guid GroupId { get; set; }
		public GroupType GroupType { get; set; }
		[HistoryItemAttr]
		public string Title { get; set; }
		public string Description { get; set; }
		public bool IsDefault { get; set; }
		public bool Enabled { get; set; }

		public override string ToString()
		{
			return Title;
		}

		/// <summary>
		/// A new group gets a fresh GroupId, GroupType.Unknown and Enabled set to true.
		/// </summary>
		public GroupInfo()
			: base()
		{
			GroupId = Guid.NewGuid();
			this.GroupType = GroupType.Unknown;
			IsDefault = false;
			Enabled = true;
		}
		/// <summary>
		/// Chains to this() so Enabled stays true, then overwrites the generated GroupId with id.
		/// </summary>
		public GroupInfo(Guid id, GroupType type, string title, string description, bool isDefault)
			: this()
		{
			this.GroupId = id;
			this.GroupType = type;
			this.Title = title;
			this.Description = description;
			this.IsDefault = isDefault;
		}
	}
}
