using System;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// A object replacement logic.
    /// </summary>
    [Serializable]
    public enum ReplacementRuleMode
    {
        /// <summary>
        /// Objects will be replaced by the logical AND (Empty)
        /// This mode can be used to check objects and replace it with a values from a reference model only if it is an empty.
        /// </summary>
        EmptyValuesOnly, 
        /// <summary>
        /// Objects will be replaced by the logical T. (Force)
        /// Use this mode to override all fields in a current model by ones from a reference model.
        /// </summary>
        ForceAllValues
    }
}
