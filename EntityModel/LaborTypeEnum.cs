using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Landavel user role enumerator.
    /// </summary>
    [Serializable]
    public enum LaborTypeEnum
    {
        /// <summary>
        /// Numbering starts at zero, so ByCar is the default.
        /// </summary>
        ByCar = 0,
        ByTime = 1,
        FixPrice = 2,
    }
}
