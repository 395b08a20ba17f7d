/*
 * Serializable pair of a name and a date-time value.
 */
using System;

namespace LANDAVEL.LogService
{
    [Serializable]
    public class TimeEntry
    {
        public string Name { get; set; }
        public DateTime Value { get; set; }
    }
}
