using System;
using System.Reflection;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A14 reflection.
    /// </summary>
    public class ReflectionTests
    {
        private enum Step { First = 1, Second = 2, Third = 5 }

        private class Base { private int secret = 1; protected string Hidden { get; set; } }
        private class Derived : Base { public int Count { get; set; } }

        // Members are found ignoring case, in base classes too; a missing name gives none, on an
        // interface and on object as well.
        [Fact]
        public void MembersFoundOrNone()
        {
            Assert.Equal("secret", typeof(Derived).getFieldInfo("SECRET").Name);
            Assert.Equal(typeof(string), typeof(Derived).getProperty("hidden").toVariableType());
            Assert.Equal(typeof(int), typeof(Derived).getProperty("count").toVariableType());
            Assert.Null(typeof(Derived).getProperty("missing"));
            Assert.Null(typeof(IDisposable).getProperty("missing"));
            Assert.Null(typeof(object).getFieldInfo("missing"));

            var add = (Func<int, int>)typeof(Math).GetMethod("Abs", new[] { typeof(int) }).createDelegate(null);
            Assert.Equal(3, add(-3));
        }

        // Enums step through their defined values and wrap; an unknown name gives the default.
        [Fact]
        public void EnumsStepAndValidate()
        {
            Assert.Equal(Step.Third, EnumEx<Step>.Next(Step.Second));
            Assert.Equal(Step.First, EnumEx<Step>.Next(Step.Third));
            Assert.Equal(Step.Third, EnumEx<Step>.Prev(Step.First));
            Assert.Equal(Step.Second, EnumEx<Step>.GetEnum("second"));
            Assert.Equal(default(Step), EnumEx<Step>.GetEnum("none"));
            Assert.Equal("Third", EnumEx<Step>.GetName(5));

            EnumValidator validator = EnumValidator.create(typeof(Step));
            Assert.True(validator.isValid(5));
            Assert.False(validator.isValid(3));
            Assert.True(EnumValidator.create(typeof(DayOfWeek)).isValid(6));
            Assert.False(EnumValidator.create(typeof(DayOfWeek)).isValid(7));
        }
    }
}
