using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using LANDAVEL.Client.EntityModel;

namespace TalneVan
{
    public static class KitDetailsController
    {
        /// <summary>Pattern types of window tint; the others are paint protection kits.</summary>
        private static readonly string[] tintTypes = { "W", "S", "L", "SF", "LF" };

        /// <summary>
        /// The readable kit description: for tint the doors, body type and extensions; for paint protection the
        /// prefix and the parts ticked (words of the DescriptionInfo flag names, in their order); then the details
        /// and the roll width, e.g. "HFM HOOD FENDERS MIRRORS 24"".
        /// </summary>
        public static string GetDescriptionText(DescriptionInfo description, string type)
        {
            if (description == null)
            {
                return string.Empty;
            }
            var words = new List<string>();
            if (tintTypes.Contains(type))
            {
                words.AddRange(new[] { description.TintDoors, description.BodyType, description.TintExt1, description.TintExt2, description.TintExt3, description.TintExt4 });
            }
            else
            {
                words.Add(description.Prefix);
                foreach (PropertyInfo pi in typeof(DescriptionInfo).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (pi.PropertyType == typeof(bool) && pi.Name != "Deleted" && (bool)pi.GetValue(description, null))
                    {
                        words.Add(Regex.Replace(pi.Name, "(?<=[a-z])(?=[A-Z])", " ").ToUpper());
                    }
                }
            }
            words.Add(description.ExtDetails);
            if (description.RollWidth > 0)
            {
                words.Add(description.RollWidth + "\"");
            }
            return string.Join(" ", words.Where(w => !string.IsNullOrWhiteSpace(w)).Select(w => w.Trim()));
        }
    }
}
