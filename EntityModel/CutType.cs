using System;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Type of the cutting line.
    /// </summary>
    public enum CutType
    {
        /// <summary>
        /// Zero is the default for an unset CutType field.
        /// </summary>
        Unknown = 0,
        FrontSideWindow,
        BackSideWindow,
        RearWindow,
        FrontWindow
    }
}
