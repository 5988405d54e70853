using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A15 versions and text.
    /// </summary>
    public class VersionTests
    {
        // Versions from text and numbers print, compare and count on alike; the parts that are not
        // numbers read as 0.
        [Fact]
        public void VersionsPrintCompareAndCount()
        {
            Version text = "1.2.3-4";
            Assert.Equal("1.2.3-4", text.ToString());
            Assert.Equal("1.2.3-4", new Version(1, 2, 3, 4).ToString());
            Assert.Equal("1.2.300-4", new Version("1.2.300-4").ToString());
            Assert.Equal("1.0.0-0", new Version("1.x").ToString());
            Assert.True(new Version(1, 2, 3, 4).Equals(text));
            Assert.True(text == new Version(1, 2, 3, 4));
            Assert.True(text < new Version("1.3.0"));
            Assert.True(new Version("2.0.0") > text);

            Version counted = text;
            counted++;
            Assert.Equal("1.2.3-5", counted.ToString());
            Assert.Equal("1.2.3-4", text.ToString());
            counted--;
            Assert.True(counted == text);
        }

        // Rich text tags wrap their text.
        [Fact]
        public void RichTextTags()
        {
            Assert.Equal("<b>x</b>", RichText.Bold("x"));
            Assert.Equal("<size=12>x</size>", RichText.Size("x", 12));
            Assert.Equal("<color=#ff0000ff>x</color>", RichText.Red("x"));
        }
    }
}
