using System.Collections;
using System.Collections.Generic;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A11 tables and data.
    /// </summary>
    public class DataTests
    {
        public class Row { public int Id; public string Name; }

        private enum Grade
        {
            [FieldName("상급")]
            [Localization("grade.high")]
            [TableLink(typeof(Row), "Id")]
            High,
            Low,
        }

        // Cells are set and found by row and column, rows looked up by their values; a missing
        // cell reads as the default.
        [Fact]
        public void TableCellsAndLookups()
        {
            var table = new Table<int, string, string>();
            table[1, "name"] = "one";
            table[1, "kind"] = "odd";
            table.add(2, "name", "two");
            table.add(2, "kind", "even");
            Assert.Equal(2, table.Count);
            Assert.Equal("two", table[2, "name"]);
            Assert.Null(table[3, "name"]);
            Assert.Equal(2, table.getKey("name", "TWO", -1));
            Assert.Equal(new List<int> { 2 }, table.getKeys(new[] { "name", "kind" }, new[] { "two", "even" }));
            Assert.Equal(-1, table.getKey("name", "three", -1));
            IDictionaryEnumerator rows = ((ITable)table).getDictionaryEnumerator();
            Assert.True(rows.MoveNext());
            table.remove(1);
            Assert.False(table.containsKey(1));
            Assert.True(rows.MoveNext()); // the enumerator walks the rows as they were
            foreach (var cell in table[2])
                table[2, cell.Key] = cell.Value + "!"; // the row handed out is a copy
            Assert.Equal("two!", table[2, "name"]);
#if LAUNCHER
            var index = new IndexDictionary<string, Row> { { "b", new Row { Id = 2, Name = "bee" } }, { "a", new Row { Id = 1, Name = "ay" } } };
            Assert.Equal(1, index.getIndex("b"));
            Assert.Equal("ay", index.getValueByIndex(0).Name);
            Assert.Null(index.getValueByIndex(5));
            Assert.Equal("bee", index.find("Id", 2).Name);
            Assert.Empty(index.finds(new[] { "Id" }, new object[] { 2, 3 }));
#endif
        }

        // The attributes on an enum member are read from the value; other values keep the
        // fallbacks.
        [Fact]
        public void AttributesOfEnumValues()
        {
            Assert.Equal("상급", FieldNameAttribute.getName(Grade.High));
            Assert.Equal("grade.high", LocalizationAttribute.getAttribute(Grade.High).code);
            Assert.Equal(typeof(Row), TableLinkAttribute.GetAttribute(Grade.High).type);
            Assert.Equal("Grade", FieldNameAttribute.getName(Grade.Low));
            Assert.Null(LocalizationAttribute.getAttribute(Grade.Low));
            Assert.Equal("Row", FieldNameAttribute.getName(new Row()));
            Assert.Equal("Name", FieldNameAttribute.getField(typeof(Row), "name").Name);
        }
    }
}
