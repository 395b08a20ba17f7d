/*
 * Carries one report's header data (type, titles, optional date range, employees, owner and
 * company details) and the ordered list of blocks to render, such as TableEntity instances. Blocks
 * starts as an empty list; the dates are nullable, so a report may have no range.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.Reports.Interfaces;
using LANDAVEL.Client.Reports.Model.Enum;

namespace LANDAVEL.Client.Reports.Model
{
	public class ReportModel
	{
		public Enum.Reports ReportType { get; set; }
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public DateTime? DateStart { get; set; }
		public DateTime? DateEnd { get; set; }
		public string[] Employees { get; set; }
		public string CompanyName { get; set; }
		public string Owner { get; set; }
		public string Email { get; set; }
		public DateTime DateCreated { get; set; }
		public List<IReportBlock> Blocks { get; set; }
		public string LicNumber { get; set; }

		public ReportModel()
		{
			Blocks = new List<IReportBlock>();
		}

	}
}
