/*
 * Vehicle on a job, with make, model, trim, color, VIN, stock number and year. DisplayName joins,
 * with single spaces, the non-empty make, model and trim names, a positive year, and a non-empty
 * VIN.
 */
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    public class VehicleEntity
    {
        public int VehicleId { get; set; }
        public int JobId { get; set; }
        public MakeInfo Make { get; set; }
        public ModelInfo Model { get; set; }
        public ModelTrimLevelInfo Trim { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// VIN-code
        /// </summary>
        public string Vin { get; set; }
        public string Stock { get; set; }
        public int Year { get; set; }

        public string DisplayName
        {
            get
            {
                // For example, make "Alpha", an empty model, trim "XL", year 2019 and no VIN give
                // "Alpha XL 2019". Make, Model and Trim are dereferenced here, so they must stay
                // non-null; the constructor creates empty ones.
                List<string> lst = new List<string>();
                if (!string.IsNullOrEmpty(Make.Name)) lst.Add(Make.Name);
                if (!string.IsNullOrEmpty(Model.Name)) lst.Add(Model.Name);
                if (!string.IsNullOrEmpty(Trim.Name)) lst.Add(Trim.Name);
                if (Year > 0) lst.Add(Year.ToString());
                if (!string.IsNullOrEmpty(Vin)) lst.Add(Vin);
                return string.Join(" ", lst.ToArray());
            }
        }

        public VehicleEntity()
        {
            Make = new MakeInfo();
            Model = new ModelInfo();
            Trim = new ModelTrimLevelInfo();
            Year = 0;
        }
    }
}
