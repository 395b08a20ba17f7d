/*
 * A design request carrying vehicle details, a year range, assignment data, status, an optional
 * group, child requests and an image link. The constructor sets Status to Unknown, creates empty
 * WishTagIds and Descendants lists, and stamps StatusDateUpdated with the current UTC time.
 * ToString and SortString build display text from these fields.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
	public class DesignRequest
	{
		public Guid DesignRequestID { get; set; }
		public string ShortID { get; set; }
		public DateTime DateCreated { get; set; }
		public string Type { get; set; }
		public string Make { get; set; }
		public string Model { get; set; }
		public string Trim { get; set; }
		public int YearFrom { get; set; }
		public int YearTo { get; set; }
		public string RequestBody { get; set; }

		public string AssignedAuthorCode { get; set; }
		public DateTime? AssignedDate { get; set; }
		public DateTime? DueDate { get; set; }

		public List<Guid> WishTagIds { get; set; }
		
		public DesignRequestStatus Status { get; set; }
		public DateTime StatusDateUpdated { get; set; }

		public Guid? GroupID { get; set; }
		public string GroupShortID { get; set; }

		public List<DesignRequest> Descendants { get; set; }

		public Guid? ImageID { get; set; }
		
		public override string ToString()
		{
			// The placeholders are out of argument order: {9} is RequestBody, shown in parentheses
			// after the year range, {7} the author and {8} the date. Example: ShortID "12", Type
			// "T", Make "M", Model "X", Trim "S", years 2012 and 2014, body "b", no author gives
			// "#12 [T] M X S 2012-2014 (b) - not assigned, Created: " plus the date.
			const string format = "#{0} [{1}] {2} {3} {4} {5}-{6} ({9}) - {7}, Created: {8}";

			var s = string.Format(format,
						string.IsNullOrEmpty(ShortID) ? GroupShortID : ShortID,
						Type,
						Make,
						Model,
						Trim,
						YearFrom,
						YearTo,
						string.IsNullOrEmpty(AssignedAuthorCode) ? "not assigned" : AssignedAuthorCode,
						DateCreated.ToLocalTime().ToShortDateString(),
						RequestBody);
			return s;
		}

		public string SortString
		{
			// Yields "Make Model"; a null Make gives a leading space, for example " X", which
			// sorts ahead of named makes.
			get { return string.Format("{0} {1}", Make, Model); }
		}

		public DesignRequest()
		{
			Status = DesignRequestStatus.Unknown;
			WishTagIds = new List<Guid>();
			StatusDateUpdated = DateTime.Now.ToUniversalTime();
			Descendants = new List<DesignRequest>();
		}
	}
}
