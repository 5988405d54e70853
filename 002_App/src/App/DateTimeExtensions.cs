/*
 * Finds Monday-to-Sunday week bounds and keeps the time of day; Sunday maps from 0 to 7 so that it
 * ends the week. From a Wednesday the offsets are -2, +4, -9 and -3 days.
 */
using System;

namespace App
{
	public static class DateTimeExtensions
	{
		public static DateTime startOfLastWeek(this DateTime self)
		{
			var dow = (Int32)self.DayOfWeek;
			if (dow == 0) dow = 7;
			return self.AddDays(1 - dow - 7);
		}

		public static DateTime endOfLastWeek(this DateTime self)
		{
			var dow = (Int32)self.DayOfWeek;
			if (dow == 0) dow = 7;
			return self.AddDays(0 - dow);
		}

		public static DateTime startOfThisWeek(this DateTime self)
		{
			var dow = (Int32)self.DayOfWeek;
			if (dow == 0) dow = 7;
			return self.AddDays(1 - dow);
		}

		public static DateTime endOfThisWeek(this DateTime self)
		{
			var dow = (Int32)self.DayOfWeek;
			if (dow == 0) dow = 7;
			return self.AddDays(7 - dow);
		}
	}
}
