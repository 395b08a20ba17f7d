/*
 * Models labor pricing. LaborList holds labor entries with rates, a type and a manual fixed-price
 * override. It finds an entry by matching names against vehicle or cut text. LaborInfo picks a
 * fixed price from film-type patterns, and LaborPriceItemInfo is a flat price record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class LaborList : List<LaborInfo>
	{
		public double HourlyRate { get; set; }
		public double DefaultRate { get; set; }
		public LaborTypeEnum LaborType { get; set; }

		/// <summary>
		/// Adds up each item's FixedPrice, but a nonzero FixedPriceManual replaces the sum. Items
		/// of 50 and 75 give 125; with a manual value of 100 the result is 100.
		/// </summary>
		public double FixedPriceSum
		{
			get
			{
				double dRet = 0;
				foreach (LaborInfo item in this)
				{
					dRet += item.FixedPrice;
				}
				if (this.FixedPriceManual != 0)
				{
					dRet = this.FixedPriceManual;
				}
				return dRet;
			}
		}

		public double FixedPriceManual { get; set; }

		/// <summary>
		/// Returns the first entry whose name is a case-insensitive prefix of either the model or
		/// the trim, or null if none is. A null model, trim or Name throws.
		/// </summary>
		public LaborInfo GetLaborItemByCar(string model, string trim)
		{
			LaborInfo retInfo = null;
			foreach (LaborInfo item in this)
			{
				if (model.ToLower().StartsWith(item.Name.ToLower()) || trim.ToLower().StartsWith(item.Name.ToLower()))
				{
					retInfo = item;
					break;
				}
			}
			return retInfo;
		}
		/// <summary>
		/// Matches when the entry's name appears anywhere in the title, so a short name can match
		/// before a more specific later entry.
		/// </summary>
		public LaborInfo GetLaborItemByCar(string title)
		{
			LaborInfo retInfo = null;
			foreach (LaborInfo item in this)
			{
				if (title.ToLower().Contains(item.Name.ToLower()))
				{
					retInfo = item;
					break;
				}
			}
			return retInfo;
		}
        
		/// <summary>
		/// List.Find returns null when no entry's name is contained in the cut title.
		/// </summary>
		public LaborInfo GetLaborItemCut(string cutTitle)
		{
            return Find(l => cutTitle.ToLower().Contains(l.Name.ToLower()));
		}

		public LaborList(double horlyRate)
		{
			this.LaborType = LaborTypeEnum.ByCar;
			this.HourlyRate = horlyRate;
		}
	}

	[Serializable]
	public class LaborInfo : LANDAVELBaseInfo
	{
		public Guid LaborID { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }
		public double Hours { get; set; }
		public double Price { get; set; }
		public double FixedPrice { get; set; }
		public bool IsRevenue { get; set; }
		public string FilmType { get; set; }
		public string VehicleFilter { get; set; }
		public string Description { get; set; }

		public Dictionary<string, double> FilmTypePrices { get; set; }

		/// <summary>
		/// Walks the patterns in the dictionary's enumeration order and returns the first that
		/// matches the start of materialName. A key matches when it is no longer than the name and
		/// each of its characters equals the name's, with '*' matching any single character. Key
		/// "PX*" therefore matches "PXA-8", and an empty key matches any name. Matching is
		/// case-sensitive. A match also overwrites FixedPrice. With no match, the method returns a
		/// default pair with a null key and 0, and FixedPrice is left unchanged.
		/// </summary>
		public KeyValuePair<string, double> GetCostByFilmType(string materialName)
		{
			KeyValuePair<string, double> retVal = new KeyValuePair<string, double>();
			foreach (KeyValuePair<string, double> priceItem in FilmTypePrices)
			{
				bool isCorrect = priceItem.Key.Length <= materialName.Length;
				if (isCorrect)
				{
					for (int i = 0; i < priceItem.Key.Length; i++)
					{
						if (materialName[i] != priceItem.Key[i] && priceItem.Key[i] != '*')
						{
							isCorrect = false;
							break;
						}
					}
				}
				if (isCorrect)
				{
					retVal = priceItem;
					FixedPrice = priceItem.Value;
					break;
				}
			}
			return retVal;
		}

		public LaborInfo()
			: base()
		{
			LaborID = Guid.NewGuid();
			FilmTypePrices = new Dictionary<string, double>();
		}
	}

	[Serializable]
	public class LaborPriceItemInfo : LANDAVELBaseInfo
	{
		public string MaterialFilmType { get; set; }
		public double MaterialPrice { get; set; }
		public double HourRate { get; set; }
		public double HourAmount { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string PatternType { get; set; }
		public string VehicleMake { get; set; }
		public string VehicleModel { get; set; }
		public string VehcileTrim { get; set; }
		public double FixedPrice { get; set; }
		public double Price { get; set; }
		public bool Default { get; set; }

		public LaborPriceItemInfo()
			: base()
		{

		}
		/// <summary>
		/// Leaves Name and Description null; use the longer overload to set them.
		/// </summary>
		public LaborPriceItemInfo(string materialFilmType, double materialPrice, double hourRate, double hourAmount, double fixPrice)
			: base()
		{
			MaterialFilmType = materialFilmType;
			MaterialPrice = materialPrice;
			HourRate = hourRate;
			HourAmount = hourAmount;
			FixedPrice = fixPrice;
		}
		public LaborPriceItemInfo(string materialFilmType, double materialPrice, double hourRate, double hourAmount, double fixPrice, string name, string description)
			: base()
		{
			MaterialFilmType = materialFilmType;
			MaterialPrice = materialPrice;
			HourRate = hourRate;
			HourAmount = hourAmount;
			Name = name;
			Description = description;
			FixedPrice = fixPrice;
		}
	}
}
