/*
 * Converts between DateTime, TimeSpan, second or millisecond counts and fixed text layouts. Every
 * count is measured from unixMinTime, the Unix epoch with unspecified Kind. The parse methods
 * accept exactly the layouts the matching format methods write. The unit constants split counts
 * into days, hours, minutes and seconds.
 */
using System;
using System.Text;

namespace App
{
	public static class DateTimeEx
	{
		public const long msecondsOfSecond	= 1000;
		public const long secondsOfMinute	= 60;
		public const long minutesOfHour		= 60;
		public const long hoursOfDay		= 24;
		public const long daysOfWeek		= 7;
		public const long daysOfYear		= 365;	// 윤년 고려하지 않음.
		public const long secondsOfHour		= secondsOfMinute	* minutesOfHour;
		public const long secondsOfDay		= secondsOfHour		* hoursOfDay;
		public const long secondsOfWeek		= secondsOfDay		* daysOfWeek;
		/// <summary>
		/// Works out to 86400 * 365 = 31,536,000.
		/// </summary>
		public const long secondsOfYear		= secondsOfDay		* daysOfYear;

		/// <summary>
		/// Subtraction ignores DateTime.Kind, so now() counts local wall-clock seconds since the
		/// epoch, with a fraction, and utcNow() counts UTC seconds.
		/// </summary>
		public static double now() => (DateTime.Now - unixMinTime).TotalSeconds;
		public static double utcNow() => (DateTime.UtcNow - unixMinTime).TotalSeconds;

		public static String nowToString() => timeToString(DateTime.Now);
		public static String nowToStringM() => timeToStringM(DateTime.Now);
		public static String utcNowToString() => timeToString(DateTime.UtcNow);
		public static String utcNowToStringM() => timeToStringM(DateTime.UtcNow);

		public static String dateToString(DateTime dateTime) =>
			$"{dateTime.Year:d4}-{dateTime.Month:d2}-{dateTime.Day:d2}";

		public static String timeToString(DateTime dateTime) =>
			$"{dateTime.Year:d4}-{dateTime.Month:d2}-{dateTime.Day:d2} {dateTime.Hour:d2}:{dateTime.Minute:d2}:{dateTime.Second:d2}";

		public static String timeToStringM(DateTime dateTime) =>
			$"{dateTime.Year:d4}-{dateTime.Month:d2}-{dateTime.Day:d2} {dateTime.Hour:d2}:{dateTime.Minute:d2}:{dateTime.Second:d2}.{dateTime.Millisecond:d3}";

		/// <summary>
		/// When the text does not match the layout exactly, TryParseExact leaves result at
		/// DateTime.MinValue, and that value is returned; the null provider means the current
		/// culture.
		/// </summary>
		public static DateTime stringToTime(String stringTime)
		{
			var result = DateTime.MinValue;
			DateTime.TryParseExact(stringTime, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out result);

			return result;
		}

		/// <summary>
		/// Needs exactly three fractional digits; on failure it returns DateTime.MinValue.
		/// </summary>
		public static DateTime stringToTimeM(String stringTime)
		{
			var result = new DateTime();
			DateTime.TryParseExact(stringTime, "yyyy-MM-dd HH:mm:ss.fff", null, System.Globalization.DateTimeStyles.None, out result);

			return result;
		}

		public static String timeToStringEng(TimeSpan timeSpan) =>
			timeToString(timeSpan, ":", "Days", "h", "m", "s");

		public static String timeToStringKor(TimeSpan timeSpan) =>
			timeToString(timeSpan, ":", "일", "시", "분", "초");

		/// <summary>
		/// Zero parts are left out, so TimeSpan.Zero gives an empty string. Days are followed by a
		/// space and later parts by spliter: 1 day, 2 h and 3 min give "1Days 02h:03m".
		/// </summary>
		public static String timeToString(
			TimeSpan timeSpan, String spliter = ":",
			String days = "Days", String hours = "h", String minutes = "m", String seconds = "s")
		{
			var ss = new StringBuilder();
			if (timeSpan.Days != 0)
			{
				ss.Append(timeSpan.Days);
				ss.Append(days);
			}

			if (timeSpan.Hours != 0)
			{
				if (ss.Length > 0) ss.Append(' ');
				ss.AppendFormat("{0:d2}{1}", timeSpan.Hours, hours);
			}

			if (timeSpan.Minutes != 0)
			{
				if (ss.Length > 0) ss.Append(spliter);
				ss.AppendFormat("{0:d2}{1}", timeSpan.Minutes, minutes);
			}

			if (timeSpan.Seconds != 0)
			{
				if (ss.Length > 0) ss.Append(spliter);
				ss.AppendFormat("{0:d2}{1}", timeSpan.Seconds, seconds);
			}

			return ss.ToString();
		}

		/// <summary>
		/// 90061 gives day 1, hour 25 % 24 = 1, minute 1501 % 60 = 1 and second 1.
		/// </summary>
		public static TimeSpan secondsToTimeSpan(Int64 seconds)
		{
			var day = (int)(seconds / secondsOfDay);
			var hour = (int)((seconds / secondsOfHour) % hoursOfDay);
			var min = (int)((seconds / secondsOfMinute) % secondsOfMinute);
			var sec = (int)(seconds % secondsOfMinute);

			return new TimeSpan(day, hour, min, sec);
		}

		/// <summary>
		/// Divides by 1000 first and keeps the remainder as milliseconds, so 90061500 gives 1 day,
		/// 1 h, 1 min, 1 s and 500 ms.
		/// </summary>
		public static TimeSpan msecondsToTimeSpan(Int64 milliSeconds)
		{
			var day = (int)(milliSeconds / msecondsOfSecond / secondsOfDay);
			var hour = (int)(milliSeconds / msecondsOfSecond / secondsOfHour % hoursOfDay);
			var min = (int)(milliSeconds / msecondsOfSecond / secondsOfMinute % secondsOfMinute);
			var sec = (int)(milliSeconds / msecondsOfSecond % secondsOfMinute);
			var ms = (int)(milliSeconds % msecondsOfSecond);

			return new TimeSpan(day, hour, min, sec, ms);
		}

		public static DateTime secondsToDateTime(Int64 seconds) =>
			unixMinTime.AddSeconds(seconds);

		public static DateTime msecondsToDateTime(Int64 milliSeconds) =>
			unixMinTime.AddMilliseconds(milliSeconds);

		public static Int64 dateTimeToSeconds(DateTime dateTime) =>
			(Int64)dateTimeToTimeSpan(dateTime).TotalSeconds;

		public static Int64 dateTimeToMSeconds(DateTime dateTime) =>
			(Int64)dateTimeToTimeSpan(dateTime).TotalMilliseconds;

		public static TimeSpan dateTimeToTimeSpan(DateTime dateTime) =>
			dateTime - unixMinTime;

		public static DateTime timeSpanToDateTime(TimeSpan timeSpan) =>
			unixMinTime + timeSpan;

		/// <summary>
		/// Gives whole UTC seconds, truncated, where utcNow keeps the fraction.
		/// </summary>
		public static Int64 unixNow()
		{
			return (Int64)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
		}

		public static DateTime unixMinTime => new DateTime(1970, 1, 1, 0, 0, 0);
	}
}
