/*
 * Marker attribute with no data, allowed on any target and more than once.
 */
using System;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
	[AttributeUsage( AttributeTargets.All, 
	  Inherited = false, AllowMultiple = true ) ]
	public class CSVDefaultIncluded : Attribute
	{
		public CSVDefaultIncluded()
		{
		}
	}
}
