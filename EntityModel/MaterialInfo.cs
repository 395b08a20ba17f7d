/*
 * Holds one stock material record with its prices, roll dimensions, part and lot identifiers and
 * flags, and derives display strings and an object array from it. The full constructor chains to
 * the parameterless one before copying its arguments, so IsDefault, IsWaste and Deleted start
 * false either way. ActualRollWidth, CutlogDisplayName and DisplayName are computed on each read
 * from the current property values, so they follow later changes to those properties.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable()]
    public class MaterialInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// ID in local DB
        /// </summary>
        public int Id { get; set; }

        public double PriceFoot { get; set; }

        public double PriceRoll { get; set; }

        public double PriceSqFt { get; set; }

        public string FactoryPart { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Descriptions
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Length on roll - atrribute StockLenght
        /// </summary>
        public double StockLength { get; set; }

        /// <summary>
        /// Length - ft - atrribute RollLenght
        /// </summary>
        public int RollLength { get; set; }

        /// <summary>
        /// Width - inch - atrribute RollWidth
        /// </summary>
        public int RollWidth { get; set; }

        public int InventoryID { get; set; }

        public double Price { get; set; }
        /// <summary>
        /// Length of plastc for cut
        /// </summary>
        public double ActualCutLengthFt { get; set; }

        public string LotPart { get; set; }

        public double WidthCrapInches { get; set; }

        public double ActualRollWidth
        {
            get
            {
                // Subtracts the trimmed width from the nominal roll width. For example, a
                // RollWidth of 60 and a WidthCrapInches of 1.5 give 58.5.
                return RollWidth - WidthCrapInches;
            }
        }

        public bool Deleted { get; set; }

        public bool IsWaste { get; set; }

        public string CutlogDisplayName
        {
            get
            {
                // Infinite materials show "--" in place of a stock length. Otherwise the length
                // gets two decimals and an ft suffix, so 12.5 becomes "12.50ft". Null parts format
                // as empty text.
                var val = string.Format("{0}; {1}; {2}; {3}", this.Name, this.FactoryPart, this.LotPart,
                   this.IsInfinite ? "--" : string.Format("{0:F2}ft", this.StockLength));

                // Strings longer than 50 characters are cut to their first 49 characters plus an
                // ellipsis, so the result is never longer than 50 characters.
                if (val.Length > 50)
                    val = val.Substring(0, 49) + "…";

                return val;
            }
        }

        public string DisplayName
        {
            get
            {
                // The four-part form needs both the factory part and the lot part. For example,
                // Name "Film", FactoryPart "A1", LotPart "L7", RollWidth 60 and StockLength 100
                // give "Film; A1; L7; 60"/100.00ft". Otherwise the result falls back to
                // FactoryPart alone, then to Name, which may be null.
                if (!string.IsNullOrEmpty(FactoryPart) && !string.IsNullOrEmpty(LotPart))
                    return string.Format("{0}; {1}; {2}; {3}\"/{4:F2}ft", this.Name, this.FactoryPart, this.LotPart,
                        this.RollWidth, this.StockLength);

                if (!string.IsNullOrEmpty(FactoryPart))
                    return FactoryPart;

                return Name;
            }
        }

        public bool IsDefault { get; set; }

        public double Multiplier { get; set; }

        /// <summary>
        /// Length addition [1.2]
        /// </summary>
        public double LengthAddition { get; set; }

        /// <summary>
        /// Infinite material - no limits. This attribute is used in cutlog
        /// </summary>
        public bool IsInfinite { get; set; }

        public MaterialInfo()
            : base()
        {
            IsDefault = false;
            IsWaste = false;
            Deleted = false;
        }

        public MaterialInfo(int id, string factoryPart, string name, string description, double stockLength, int rollLength, int rollWidth, double pricefoot, string lotPart)
            : this()
        {
            this.Id = id;
            this.FactoryPart = factoryPart;
            this.Name = name;
            this.Description = description;
            this.StockLength = stockLength;
            this.RollLength = rollLength;
            this.RollWidth = rollWidth;
            this.PriceFoot = pricefoot;
            this.LotPart = lotPart;
        }

        public override string ToString()
        {
            // Formats PriceRoll, not PriceFoot or Price, in the current culture's currency format.
            return string.Format("{0}; {1}; {2}\"; {3:C}", this.Name, this.FactoryPart, this.RollWidth, this.PriceRoll);
        }


        public object[] ToArray()
        {
            // Positions are fixed: index 0 is Name, index 5 is StockLength and index 9 is
            // PriceFoot. Reordering the array changes what each index holds for anyone reading it
            // by position.
            return new object[10] { this.Name, this.FactoryPart, this.LotPart, this.RollWidth, this.RollLength, this.StockLength,
                                    this.PriceRoll, this.Description, this.IsWaste, this.PriceFoot
                        };
        }

    }


}
