/*
 * Serializable factor table with an ID, a table type, a title, a description, an AllowChange flag
 * and a list of rows. The constructor sets the title and description to empty, AllowChange to
 * false and Rows to an empty list. The ID stays null and TableType keeps the enum's zero value.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FactorTableInfo : LANDAVELBaseInfo
	{

		private string _id;
		private FactorTableTypes _tableType;
		private string _title;
		private string _description;
		/// <summary>
		/// Backing field for AllowChange; the misspelt name is internal only and does not affect
		/// the public property.
		/// </summary>
		private bool _allowCahnge;
		private List<FactorTableRowInfo> _rows;

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}


		public FactorTableTypes TableType
		{
			get { return _tableType; }
			set { _tableType = value; }
		}

		

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}


		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public bool AllowChange
		{
			get { return _allowCahnge; }
			set { _allowCahnge = value; }
		}


		/// <summary>
		/// The setter swaps the whole list, so a null here leaves the table with no row list at
		/// all.
		/// </summary>
		public List<FactorTableRowInfo> Rows
		{
			get { return _rows; }
			set { _rows = value; }
		}

		
		
		public FactorTableInfo()
		{
			_title = string.Empty;
			_description = string.Empty;
			_allowCahnge = false;
			_rows = new List<FactorTableRowInfo>();
		}
	}
}
