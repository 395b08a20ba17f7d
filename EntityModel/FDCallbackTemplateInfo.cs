/*
 * List of FDCallbackFile that rewrites each file name added through its own Add so it sits under
 * FilesPath.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FDCallbackTemplateInfo : List<FDCallbackFile>
	{
		public string FilesPath { get; set; }

		public FDCallbackTemplateInfo(string path)
		{
			FilesPath = path;
		}

		/// <summary>
		/// Because this hides List.Add with new, calls made through a List or IList reference, or
		/// through AddRange or Insert, skip the path prefix. Path.Combine throws on a null name and
		/// returns a rooted name unchanged. The item itself is modified.
		/// </summary>
		public new void Add(FDCallbackFile item)
		{
			item.FileName = Path.Combine(FilesPath, item.FileName);
			base.Add(item);
		}
	}
}
