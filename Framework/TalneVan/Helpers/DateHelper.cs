/*
 * Formats nullable dates with the current culture's patterns; the long form adds the short time
 * after a space, and null gives an empty string.
 */
using System;

namespace TalneVan.Helpers
{
    public static class DateHelper
    {
        public static string FormatShort(DateTime? date)
        {
            return date.HasValue ? date.Value.ToShortDateString() : string.Empty;
        }

        public static string FormatLong(DateTime? date)
        {
            return date.HasValue ? date.Value.ToLongDateString() + " " + date.Value.ToShortTimeString() : string.Empty;
        }
    }
}
