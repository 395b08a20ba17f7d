/*
 * Marker attribute carrying nothing, usable on any target, repeatable.
 */
using System;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
	[AttributeUsage( AttributeTargets.All, 
	  Inherited = false, AllowMultiple = true ) ]
	public class CSVIncluded : Attribute
	{
		public CSVIncluded()
		{
		}
	}
}
