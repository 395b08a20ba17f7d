using System;
using System.Collections;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A cut of the client cut log (table Cuts of Options.CutlogPath). Width and Length in inches.</summary>
	public class Cuts : DB_Object
	{
		public int Id { get; set; }
		public int OrderId { get; set; }
		public int OrderType { get; set; }
		public string OrderTypeName { get; set; }
		public string FDCode { get; set; }
		public string Vin { get; set; }
		public DateTime TimeStamp { get; set; }
		public string Title { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public string ThumbnailFile { get; set; }
		public string Comments { get; set; }
		public string Username { get; set; }

		public Cuts() : base()
		{
			this.FullPath = LANDAVELClientFolders.CutlogDBFullFileName;
			this.Password = "<db-password>";
			this.Vin = "";
			this.ThumbnailFile = "";
		}
	}

	public class CutsCollection : CollectionBase
	{
		public Cuts this[int index]
		{
			get { return (Cuts)this.InnerList[index]; }
		}

		public void Add(Cuts cuts)
		{
			this.InnerList.Add(cuts);
		}
	}
}
