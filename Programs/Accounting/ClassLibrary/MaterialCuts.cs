using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>The roll a job cut was taken from (table MaterialCuts): Length in feet, Price of that length.</summary>
	public class MaterialCuts : DB_Object
	{
		public int Id { get; set; }
		public int JobCutsId { get; set; }
		public int InventoryId { get; set; }
		public double Length { get; set; }
		public double Price { get; set; }

		public MaterialCuts() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}
	}
}
