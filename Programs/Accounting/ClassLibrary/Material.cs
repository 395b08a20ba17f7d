using System.Collections;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A material of the price list (table Material): Width in inches, Length in feet.</summary>
	public class Material : DB_Object
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string FactoryPart { get; set; }
		public int Width { get; set; }
		public int Length { get; set; }
		public double PriceFoot { get; set; }
		public double PriceRoll { get; set; }

		public Material() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}
	}

	public class MaterialCollection : CollectionBase
	{
		public Material this[int index]
		{
			get { return (Material)this.InnerList[index]; }
		}

		public void Add(Material material)
		{
			this.InnerList.Add(material);
		}
	}
}
