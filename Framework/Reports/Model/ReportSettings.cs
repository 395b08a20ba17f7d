/*
 * ReportSettingsItemInfo is a named preset whose Attributes map keys to string arrays;
 * ReportFilter.SetPredefinedSettings receives such presets, and ClearChoice applies the first one.
 * ReportSettingsInfo groups the presets of one report and defaults GroupBy to Invoice.
 * SettingsList is never initialised here.
 */
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.Reports.Model
{
	public class ReportSettingsItemInfo
	{
		public string Id {get;set;}
		public string Title { get; set; }
		public Dictionary<string, string[]> Attributes { get; set; }
		public string RegFilePath { get; set; }
		public ReportSettingsItemInfo()
		{
			Attributes = new Dictionary<string, string[]>();
		}
	}

	public class ReportSettingsInfo
	{
		public int ReportId { get; set; }
		public string ReportName { get; set; }
		public string FileType { get; set; }
		public ReportGroupping GroupBy { get; set; }
		

		public List<ReportSettingsItemInfo> SettingsList { get; set; }

		public ReportSettingsInfo()
		{
			GroupBy = ReportGroupping.Invoice;
		}
	}
}
