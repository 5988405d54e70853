using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A7 JSON and object tools, through ObjectExtensions and StringExtensions as the part compiles them.
    /// </summary>
    public class ObjectTests
    {
        public class Point
        {
            public const int Origin = 0;
            public int X;
            public string Name { get; set; }
        }

        public class Holder
        {
            public Point Inner = new Point();
        }

        public class Bag
        {
            public List<string> Words;
            public List<int> Numbers;
            public string[] Names;
            public int[] Ints;
            public Dictionary<string, int> Counts;
        }

        public class Base { public virtual string Who() { return "base"; } }
        public class Derived : Base
        {
            public override string Who() { return "derived"; }
            public int Add(int a, int b) { return a + b; }
            public void Fail() { throw new InvalidOperationException("own"); }
        }

        public class Secret
        {
            public Secret() { }
            public Secret(int x) { Inner = new Point { X = x }; }
            public Point Inner { get; private set; }
        }

        // Members to text and JSON, values got and set by name, converted, mapped from JSON, and
        // methods called by name; a name that is not there is refused.
        [Fact]
        public void MembersJsonAndCalls()
        {
            var point = new Point { X = 3, Name = "가나" };
            Assert.Equal("{\"Name\":\"가나\",\"X\":\"3\"}", point.membersToString());
            Assert.Equal("{\n \"Name\" : \"가나\",\n \"X\" : \"3\"\n}", point.membersToString(true));
            Assert.Contains("\"X\":\"3\"", point.toString());
            Assert.Equal("가나", point.serializeJson().deserializeJson<Point>().Name);
            Assert.Equal("가나", point.cloneJson<Point>().Name);

            Assert.Equal(3, point.getValue("X"));
            Assert.True(point.setValue("Name", "다라"));
            Assert.False(point.setValue("Missing", 1));
            Assert.True(point.setConvertValue("x", "7"));
            Assert.Equal(7, point.getConvertValue("X"));
            Assert.Equal("Origin", point.constString(0));
            Assert.Equal(0, point.constValue("Origin"));

            var holder = new Holder();
            Point inner = holder.Inner;
            Assert.True(holder.setConvertValue("Inner", (JsonData)"{\"X\":9,\"Name\":\"json\"}"));
            Assert.Same(inner, holder.Inner);
            Assert.Equal(9, inner.X);

            var derived = new Derived();
            Assert.Equal(5, derived.invoke("Add", 2, 3));
            Assert.Equal("derived", derived.invoke("Who"));
            Assert.Equal("base", derived.invoke("Who", "Base"));
            Assert.Equal("derived", typeof(Base).GetMethod("Who").invoke(derived));
            Assert.Equal("Can't found Method : Add( Int32 )", Assert.Throws<Exception>(() => derived.invoke("Add", 1)).Message);
            // The called method's own exception reaches the caller.
            Assert.IsType<InvalidOperationException>(Assert.Throws<TargetInvocationException>(() => derived.invoke("Fail")).InnerException);
            Assert.IsType<InvalidOperationException>(Assert.Throws<TargetInvocationException>(() => typeof(Derived).GetMethod("Fail").invoke(derived)).InnerException);
            // A CSV file that cannot be written is reported.
            Assert.ThrowsAny<Exception>(() => new List<Point> { point }.writeToCsv(Path.GetTempPath()));

            Assert.Equal("ab...", "abcdef".ellipsis(2));
            Assert.Equal("cdefab", "abcdef".leftRotate(2));
            Assert.Equal("한글", "한글".toBase64().fromBase64());
        }

        // Objects with public fields are mapped and cloned into a new object of the asked type.
        [Fact]
        public void MappingAndCloneOfFields()
        {
            var point = new Point { X = 4, Name = "p" };
            Point mapped = point.mapping(new Point());
            Assert.Equal(4, mapped.X);
            Assert.Equal("p", mapped.Name);

            Point copy = ((object)point).clone<Point>();
            Assert.NotSame(point, copy);
            Assert.Equal(4, copy.X);
            Assert.Equal("p", point.clone().Name);

            var names = new Dictionary<string, string>();
            point.mapping(names);
            Assert.Equal("4", names["X"]);
        }

        // A depth-limited clone copies lists, arrays and dictionaries with their values.
        [Fact]
        public void DepthCloneKeepsCollections()
        {
            var bag = new Bag
            {
                Words = new List<string> { "a", "b" },
                Numbers = new List<int> { 1, 2 },
                Names = new[] { "x", "y" },
                Ints = new[] { 4, 5 },
                Counts = new Dictionary<string, int> { { "k", 3 } },
            };
            Bag copy = bag.clone<Bag>(5);
            Assert.NotSame(bag.Words, copy.Words);
            Assert.Equal(bag.Words, copy.Words);
            Assert.Equal(bag.Numbers, copy.Numbers);
            Assert.Equal(bag.Names, copy.Names);
            Assert.Equal(bag.Ints, copy.Ints);
            Assert.Equal(3, copy.Counts["k"]);

            // With non-public members allowed, a member of a class type with a private setter is
            // copied too.
            Secret secret = new Secret(8).clone<Secret>(3, true);
            Assert.Equal(8, secret.Inner.X);
        }
    }
}
