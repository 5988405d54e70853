/*
 * Converts between DateTime, TimeSpan, text and counts of seconds or milliseconds since the Unix
 * epoch. Every epoch conversion goes through unixMinTime, which builds that instant with an
 * unspecified Kind. Subtraction therefore ignores time zones: now() measures local clock time from
 * the epoch, while utcNow() and unixNow() measure UTC. The string formatters write fixed-width
 * 'yyyy-MM-dd HH:mm:ss' text, with an optional '.fff' tail, and stringToTime and stringToTimeM
 * parse those same patterns back.
 */
using System;
using System.Linq;
using System.Text;

namespace App
{
    public static class DateTimeEx
    {
        public const long msecondsOfSecond = 1000;
        public const long secondsOfMinute = 60;
        public const long minutesOfHour = 60;
        public const long hoursOfDay = 24;
        public const long daysOfWeek = 7;
        public const long daysOfYear = 365;
        public const long secondsOfHour = 3600;
        /// <summary>
        /// These are whole-unit sizes in seconds: secondsOfDay is 86400, and secondsOfYear ignores
        /// leap days.
        /// </summary>
        public const long secondsOfDay = 3600 * 24;
        public const long secondsOfWeek = 3600 * 24 * 7;
        public const long secondsOfYear = 3600 * 24 * 365;

        /// <summary>
        /// Counts seconds since the epoch on the local clock, so the value is shifted by the local
        /// UTC offset; utcNow gives the true Unix time. Both keep fractions of a second.
        /// </summary>
        public static double now()
        {
            return (DateTime.Now- unixMinTime).TotalSeconds;
        }
        public static double utcNow()
        {
            return (DateTime.UtcNow - unixMinTime).TotalSeconds;
        }

        public static string nowToString()
        {
            return timeToString(DateTime.Now);
        }
        public static string nowToStringM()
        {
            return timeToStringM(DateTime.Now);
        }
        public static string utcNowToString()
        {
            return timeToString(DateTime.UtcNow);
        }
        public static string utcNowToStringM()
        {
            return timeToStringM(DateTime.UtcNow);
        }

        public static string dateToString(DateTime dateTime)
        {
            return string.Format("{0:d4}-{1:d2}-{2:d2}", dateTime.Year, dateTime.Month, dateTime.Day);
        }
        public static string timeToString(DateTime dateTime)
        {
            return string.Format("{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}", dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
        }
        public static string timeToStringM(DateTime dateTime)
        {
            return string.Format("{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}.{6:d3}", dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond);
        }
        /// <summary>
        /// Parses exactly 'yyyy-MM-dd HH:mm:ss' using the current culture. Any other text,
        /// including null, yields DateTime.MinValue instead of throwing.
        /// </summary>
        public static DateTime stringToTime(string stringTime)
        {
            DateTime time = DateTime.MinValue;
            DateTime.TryParseExact(stringTime, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out time);
            return time;
        }
        /// <summary>
        /// Works like stringToTime but needs the three-digit millisecond tail. new DateTime()
        /// equals DateTime.MinValue, which is also the result on failure.
        /// </summary>
        public static DateTime stringToTimeM(string stringTime)
        {
            DateTime time = new DateTime();
            DateTime.TryParseExact(stringTime, "yyyy-MM-dd HH:mm:ss.fff", null, System.Globalization.DateTimeStyles.None, out time);
            return time;
        }

        public static string timeToStringEng(TimeSpan timeSpan)
        {
            return timeToString(timeSpan, ":", "Days", "h", "m", "s");
        }
        public static string timeToStringKor(TimeSpan timeSpan)
        {
            return timeToString(timeSpan, ":", "일", "시", "분", "초");
        }
        /// <summary>
        /// Builds compact span text, skipping zero parts and milliseconds. For example, 1 day, 2 h,
        /// 0 m and 5 s gives '1Days 02h:05s', with a space after the days and the spliter between
        /// later parts; a span under one second gives an empty string.
        /// </summary>
        public static string timeToString(TimeSpan timeSpan, string spliter = ":", string days = "Days", string hours = "h", string minutes = "m", string seconds = "s")
        {
            StringBuilder builder = new StringBuilder();

            if (timeSpan.Days != 0) { builder.Append(timeSpan.Days); builder.Append(days); }
            if (timeSpan.Hours != 0) { if (builder.Length > 0) { builder.Append(' '); } builder.AppendFormat("{0:d2}{1}", timeSpan.Hours, hours); }
            if (timeSpan.Minutes != 0) { if (builder.Length > 0) { builder.Append(spliter); } builder.AppendFormat("{0:d2}{1}", timeSpan.Minutes, minutes); }
            if (timeSpan.Seconds != 0) { if (builder.Length > 0) { builder.Append(spliter); } builder.AppendFormat("{0:d2}{1}", timeSpan.Seconds, seconds); }

            return builder.ToString();
        }

        /// <summary>
        /// Splits a second count with integer division and remainder. For example, 90061 gives 1
        /// day, 25 % 24 = 1 hour, 1501 % 60 = 1 minute and 1 second. Days are cast to int, so the
        /// day count must fit in an int.
        /// </summary>
        public static TimeSpan secondsToTimeSpan(long seconds)
        {
            int days = (int)(seconds / secondsOfDay);
            int hours = (int)((seconds / secondsOfHour) % hoursOfDay);
            int minutes = (int)((seconds / secondsOfMinute) % minutesOfHour);
            int seconds2 = (int)(seconds % secondsOfMinute);
            return new TimeSpan(days, hours, minutes, seconds2);
        }
        /// <summary>
        /// Does the same split with each unit scaled by 1000 and keeps the last remainder as
        /// milliseconds. For example, 3723004 ms gives 0 days, 1 h, 2 m, 3 s and 4 ms.
        /// </summary>
        public static TimeSpan msecondsToTimeSpan(long milliSeconds)
        {
            int days = (int)(milliSeconds / (secondsOfDay * msecondsOfSecond));
            int hours = (int)((milliSeconds / (secondsOfHour * msecondsOfSecond)) % hoursOfDay);
            int minutes = (int)((milliSeconds / (secondsOfMinute * msecondsOfSecond)) % minutesOfHour);
            int seconds = (int)((milliSeconds / msecondsOfSecond) % secondsOfMinute);
            int milliseconds = (int)(milliSeconds % msecondsOfSecond);
            return new TimeSpan(days, hours, minutes, seconds, milliseconds);
        }

        /// <summary>
        /// Treats the count as an offset from the epoch with no time zone shift; this is the
        /// reverse of dateTimeToSeconds.
        /// </summary>
        public static DateTime secondsToDateTime(long seconds)
        {
            return unixMinTime.AddSeconds(seconds);
        }
        public static DateTime msecondsToDateTime(long milliSeconds)
        {
            return unixMinTime.AddMilliseconds(milliSeconds);
        }

        /// <summary>
        /// Casting TotalSeconds to long truncates toward zero, so fractional seconds are dropped.
        /// </summary>
        public static long dateTimeToSeconds(DateTime dateTime)
        {
            return (long)dateTimeToTimeSpan(dateTime).TotalSeconds;
        }
        public static long dateTimeToMSeconds(DateTime dateTime)
        {
            return (long)dateTimeToTimeSpan(dateTime).TotalMilliseconds;
        }
        public static TimeSpan dateTimeToTimeSpan(DateTime dateTime)
        {
            return dateTime - unixMinTime;
        }
        public static DateTime timeSpanToDateTime(TimeSpan timeSpan)
        {
            return unixMinTime + timeSpan;
        }
        public static long unixNow()
        {
            return (long)dateTimeToTimeSpan(DateTime.UtcNow).TotalSeconds;
        }

        /// <summary>
        /// A new value is built on every read, and its Kind is Unspecified.
        /// </summary>
        public static DateTime unixMinTime
        {
            get
            {
                return new DateTime(1970, 1, 1, 0, 0, 0);
            }
        }
    }
}
