/*
 * Holds one broadcast message in a form Newtonsoft.Json can read and write. The two DateTime
 * fields are excluded from JSON. They travel instead as Windows file-time longs through DueDateInt
 * and DatePostedInt, whose setters rebuild the dates.
 */
using System;
using Newtonsoft.Json;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class BroadcastMessageInfo : LANDAVELBaseInfo
	{
		[JsonProperty("messageID")]
		public Guid MessageId { get; set; }

		[JsonProperty("header")]
		public string Header { get; set; }

		[JsonProperty("body")]
		public string Body { get; set; }

		[JsonProperty("dueDateInt")]
		public long DueDateInt
		{
			get
			{
				return DueDate.ToFileTime();
			}
			set
			{
				DueDate = DateTime.FromFileTime(value);
			}
		}

		[JsonProperty("datePostedInt")]
		public long DatePostedInt
		{
			get
			{
				return DatePosted.ToFileTime();
			}
			set
			{
				DatePosted = DateTime.FromFileTime(value);
			}
		}

		[JsonIgnore]
		public DateTime DueDate { get; set; }

		[JsonIgnore]
		public DateTime DatePosted { get; set; }

		public bool Read { get; set; }

		[JsonProperty("approved")]
		public bool Approved { get; set; }

		[JsonIgnore]
		public int PublisherId { get; set; }

		[JsonProperty("deleted")]
		public bool Deleted { get; set; }

		[JsonProperty("isStartupBanner")]
		public bool IsStartupBanner { get; set; }

		[JsonProperty("navigateUrl")]
		public string NavigateUrl { get; set; }

		public BroadcastMessageInfo() : base()
		{
			Read = false;
			Header = string.Empty;
			Body = string.Empty;
			// A new message is due five days after it is built, and the date is stored in UTC.
			DueDate = DateTime.Now.Add(new TimeSpan(5, 0, 0, 0)).ToUniversalTime();
			DatePosted = DateTime.Now.ToUniversalTime();
			Approved = true;
			PublisherId = 0;
			MessageId = Guid.NewGuid();
			Deleted = false;
		}
	}
}
