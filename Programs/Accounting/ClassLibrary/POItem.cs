/*
 * Holds one purchase order item and loads it from POItem by its Id, reading the columns Cut1 to
 * Cut4 into the fixed four-element Cuts array.
 */
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// An item of a purchase order (table POItem): a material roll, Width in inches, Length in feet,
	/// Cuts = the widths (Cut1..Cut4) the roll is cut into when it is put into the inventory.
	/// </summary>
	public class POItem : DB_Object
	{
		/// <summary>
		/// Cuts has no setter but hands out this array itself, so callers set cut widths by writing
		/// its elements, indexes 0 to 3.
		/// </summary>
		private int[] _cuts = new int[4];

		public int Id { get; set; }
		public int POId { get; set; }
		public string Name { get; set; }
		public string FactoryPart { get; set; }
		public string Description { get; set; }
		public int Length { get; set; }
		public int Width { get; set; }
		public double PriceRoll { get; set; }
		public double PriceFoot { get; set; }
		public bool Infinite { get; set; }

		public int[] Cuts
		{
			get { return this._cuts; }
		}

		public POItem() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		public void LoadPOItem()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select POId, Name, FactoryPart, Description, Length, Width, Cut1, Cut2, Cut3, Cut4, PriceRoll, PriceFoot, Infinite From POItem Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this.Id;

			OleDbDataReader reader = this.Command.ExecuteReader();
			// When no row has this Id, nothing is read and the object keeps its current values.
			if (reader.Read())
			{
				// Null text columns become "", while null number columns leave the current value
				// in place.
				if (!reader.IsDBNull(0)) this.POId = reader.GetInt32(0);
				this.Name = reader.IsDBNull(1) ? "" : reader.GetString(1);
				this.FactoryPart = reader.IsDBNull(2) ? "" : reader.GetString(2);
				this.Description = reader.IsDBNull(3) ? "" : reader.GetString(3);
				if (!reader.IsDBNull(4)) this.Length = reader.GetInt32(4);
				if (!reader.IsDBNull(5)) this.Width = reader.GetInt32(5);
				// Column 6 + i maps i = 0 to Cut1 through i = 3 to Cut4 at index 9; a null cut
				// becomes 0.
				for (int i = 0; i < 4; i++)
					this._cuts[i] = reader.IsDBNull(6 + i) ? 0 : reader.GetInt32(6 + i);
				if (!reader.IsDBNull(10)) this.PriceRoll = reader.GetDouble(10);
				if (!reader.IsDBNull(11)) this.PriceFoot = reader.GetDouble(11);
				if (!reader.IsDBNull(12)) this.Infinite = reader.GetBoolean(12);
			}
			reader.Close();
			this.SetDBState(false);
		}
	}
}
