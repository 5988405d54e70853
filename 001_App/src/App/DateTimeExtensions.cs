/*
 * Finds week bounds with Monday as the first day, remapping Sunday's DayOfWeek 0 to 7. On a
 * Wednesday (n = 3), the four methods step -9, -3, -2 and +4 days, keeping the time of day.
 */
using System;

namespace App
{
    public static class DateTimeExtensions
    {
        public static DateTime startOfLastWeek(this DateTime self)
        {
            int n = (int)self.DayOfWeek; if (n == 0) { n = 7; }
            return self.AddDays(1 - (n + 7));
        }
        public static DateTime endOfLastWeek(this DateTime self)
        {
            int n = (int)self.DayOfWeek; if (n == 0) { n = 7; }
            return self.AddDays(-n);
        }
        public static DateTime startOfThisWeek(this DateTime self)
        {
            int n = (int)self.DayOfWeek; if (n == 0) { n = 7; }
            return self.AddDays(1 - n);
        }
        public static DateTime endOfThisWeek(this DateTime self)
        {
            int n = (int)self.DayOfWeek; if (n == 0) { n = 7; }
            return self.AddDays(7 - n);
        }
    }
}
