using System;
using System.Collections.Generic;

namespace TalneVan
{
    public static class DateTimeController
    {
        /// <summary>The working days (Monday to Friday, not a holiday) from one date to the other, both included.</summary>
        public static int GetBusinessDaysCount(DateTime from, DateTime to, List<DateTime> holidays)
        {
            int count = 0;
            for (DateTime day = from.Date; day <= to.Date; day = day.AddDays(1))
            {
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday && (holidays == null || !holidays.Contains(day)))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
