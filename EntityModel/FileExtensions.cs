/*
 * Four static methods, each returning a new dictionary that maps an uppercase extension, without
 * its dot, to a description. The default comparer is case-sensitive, so "fdu" does not match
 * "FDU". Each key appears once per method, because Dictionary.Add throws on a duplicate.
 */
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	public static class FileExtensions
	{
		#region LANDAVEL <-> HostProgram Extensions

		/// <summary>
		/// Builds 20 entries in five format groups. Several extensions share one description, so
		/// the descriptions cannot be reversed into a single extension.
		/// </summary>
		public static IDictionary<string, string> FDExtensions()
		{
			IDictionary<string, string> list = new Dictionary<string, string>();
			// Adding through the KeyValuePair overload behaves like Add(key, value), including the
			// exception on a repeated key.
			list.Add(new KeyValuePair<string, string>("FDU", "Film Design files"));
			list.Add(new KeyValuePair<string, string>("FD4", "Film Design 4.0 files"));
			list.Add(new KeyValuePair<string, string>("FD1", "Film Design 3.0 files"));
			list.Add(new KeyValuePair<string, string>("FDA", "Film Design files"));
			list.Add(new KeyValuePair<string, string>("FDF", "Film Design files"));

			list.Add(new KeyValuePair<string, string>("AI", "PostScript files"));
			list.Add(new KeyValuePair<string, string>("PS", "PostScript files"));
			list.Add(new KeyValuePair<string, string>("EPS", "PostScript files"));
			list.Add(new KeyValuePair<string, string>("PCW", "PCW files"));
			list.Add(new KeyValuePair<string, string>("PLT", "HPGL files"));

			list.Add(new KeyValuePair<string, string>("WMF", "Windows Metafiles"));
			list.Add(new KeyValuePair<string, string>("EMF", "Windows Metafiles"));
			list.Add(new KeyValuePair<string, string>("CLC", "CiberCut 5.x ClipArt files"));
			list.Add(new KeyValuePair<string, string>("DXF", "AutoCAD DXF files"));

			list.Add(new KeyValuePair<string, string>("BMP", "Bitmap Files"));
			list.Add(new KeyValuePair<string, string>("TIF", "Bitmap Files"));
			list.Add(new KeyValuePair<string, string>("PCD", "Bitmap Files"));
			list.Add(new KeyValuePair<string, string>("JPG", "Bitmap Files"));
			list.Add(new KeyValuePair<string, string>("JPEG", "Bitmap Files"));
			list.Add(new KeyValuePair<string, string>("GIF", "Bitmap Files"));

			return list;
		}

		#endregion

		#region LANDAVEL <-> Clients Extensions

		/// <summary>
		/// Holds two extensions, both absent from the other three lists.
		/// </summary>
		public static IDictionary<string, string> LANDAVELExtensions()
		{
			IDictionary<string, string> list = new Dictionary<string, string>();
			list.Add(new KeyValuePair<string, string>("FVDX", "Northwind Patterns XML container files"));
			list.Add(new KeyValuePair<string, string>("EPSE", "Northwind Patterns EPS encrypted files"));

			return list;
		}

		#endregion

		#region LANDAVEL <-> Import Extensions

		/// <summary>
		/// Holds six entries. FDU, FDA, BMP, JPG, JPEG and GIF also appear in FDExtensions with
		/// different descriptions, so the text a caller gets depends on which list it reads.
		/// </summary>
		public static IDictionary<string, string> LANDAVELImportExtensions()
		{
			IDictionary<string, string> list = new Dictionary<string, string>();
			list.Add(new KeyValuePair<string, string>("FDU", "Northwind Patterns file"));
			list.Add(new KeyValuePair<string, string>("FDA", "Northwind Patterns file"));
			list.Add(new KeyValuePair<string, string>("BMP", "Bitmap file"));
			list.Add(new KeyValuePair<string, string>("JPG", "Jpeg file"));
			list.Add(new KeyValuePair<string, string>("JPEG", "Jpeg 2000 file"));
			list.Add(new KeyValuePair<string, string>("GIF", "GIF file"));

			return list;
		}

		#endregion

		#region Other Extensions

		/// <summary>
		/// Both keys start with a digit and map to empty descriptions, so showing these values
		/// gives blank text.
		/// </summary>
		public static IDictionary<string, string> ThirdPartyExtensions()
		{
			IDictionary<string, string> list = new Dictionary<string, string>();
			list.Add(new KeyValuePair<string, string>("3D", ""));
			list.Add(new KeyValuePair<string, string>("2D", ""));

			return list;
		}

		#endregion

	}
}
