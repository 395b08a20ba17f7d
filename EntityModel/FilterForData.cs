/*
 * Filter data for authors. FilterForData gets its own GUID field and a list, created empty, of
 * author ID and code pairs with their makes. Each FilterAuthorVsMakes starts with Makes null.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FilterAuthorVsMakes
	{
		public Guid AuthorID { get; set; }
		public string AuthorCode { get; set; }
		public List<MakeInfo> Makes { get; set; }
	}

	[Serializable]
	public class FilterForData
	{
		public Guid FilterForDataID { get; set; }
		public List<FilterAuthorVsMakes> AuthorVsMakes { get; set; }

		public FilterForData()
		{
			AuthorVsMakes = new List<FilterAuthorVsMakes>();
		}
	}
}
