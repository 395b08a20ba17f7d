/*
 * Serializable film type pairing an integer ID with a name. It has no parameterless constructor.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FilmTypeInfo:LANDAVELBaseInfo
	{	
		public int ID { get; set; }
		public string TypeName { get; set; }

		public FilmTypeInfo(int id,string name)
		{
			ID = id;
			TypeName = name;
		}
	}
}
