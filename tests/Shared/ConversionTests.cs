/*
 * Checks the conversion and date helpers: text parsing with fallback defaults, comparing enums
 * with their values for int- and long-backed enums, digit tests on characters, second counts, and
 * week boundaries.
 */
using System;
using App;
using Xunit;

namespace Library.Tests
{
    public class ConversionTests
    {
        private enum Level { Low = 1, High = 2 }
        /// <summary>
        /// A long-backed enum checks equalValue with a non-int underlying type, and the text "4"
        /// does not equal 3.
        /// </summary>
        private enum Wide : long { Far = 3 }

        // A8: text and values converted, compared across types, times and weeks; text that is no
        // number gives the default.
        [Fact]
        public void ValuesTimesAndWeeks()
        {
            Assert.Equal(42, "42".toInt32());
            Assert.Equal(-1, "abc".toInt32(-1));
            Assert.Equal(-1, ConvertEx.toInt32("abc", -1));
            Assert.True("true".toBoolean());
            Assert.Equal(7, "7".changeType(typeof(int)));
            Assert.True(Level.High.equalValue(2));
            Assert.False(Level.High.equalValue(1));
            Assert.True(Wide.Far.equalValue(3));
            Assert.False(Wide.Far.equalValue("4"));
            Assert.True('5'.isNumber());
            Assert.False('x'.isNumber());

            var time = new DateTime(2024, 5, 1, 12, 30, 15);
            Assert.Equal(time, DateTimeEx.secondsToDateTime(DateTimeEx.dateTimeToSeconds(time)));
            // 90061 is 86400 + 3600 + 60 + 1, which is one day, one hour, one minute and one
            // second.
            Assert.Equal(new TimeSpan(1, 1, 1, 1), DateTimeEx.secondsToTimeSpan(90061));
            // 1 May 2024 is a Wednesday, and weeks run Monday to Sunday and keep the time of day,
            // so the week starts on 29 April, ends on 5 May, and the previous week starts on 22
            // April.
            Assert.Equal(new DateTime(2024, 4, 29, 12, 30, 15), time.startOfThisWeek());
            Assert.Equal(new DateTime(2024, 5, 5, 12, 30, 15), time.endOfThisWeek());
            Assert.Equal(new DateTime(2024, 4, 22, 12, 30, 15), time.startOfLastWeek());
        }
    }
}
