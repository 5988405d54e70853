using System;
using System.Globalization;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A10 binary serialisation, through the part's own BinarySerializer and BinaryBuffer.
    /// </summary>
    public class BinaryTests
    {
        // Values read back in the order written, a date equal to the millisecond under another
        // culture; a null string comes back null.
        [Fact]
        public void SerializerRoundTrip()
        {
            var date = new DateTime(2024, 5, 1, 13, 4, 5, 678, DateTimeKind.Local);
            byte[] bytes;
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            using (var writer = new BinarySerializer())
            {
                writer.write(42);
                writer.write("글");
                writer.write((string)null);
                writer.write(date);
                writer.write((double?)null);
                writer.write(new byte[] { 9, 8 });
                bytes = writer.writeBuffer.ToArray();
            }
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var reader = new BinarySerializer(bytes);
                Assert.Equal(42, reader.readInt());
                Assert.Equal("글", reader.readString());
                Assert.Null(reader.readString());
                Assert.Equal(date, reader.readDateTime());
                Assert.Null(reader.readDoubleN());
                Assert.Equal(new byte[] { 9, 8 }, reader.readByteArray());
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        // A string can be peeked without moving on; a read past the end is refused.
        [Fact]
        public void BufferPeekAndEnd()
        {
            var buffer = new BinaryBuffer();
            buffer.writeString("ab");
            buffer.writeString("cd");
            buffer.writeLong(5);
            Assert.Equal("ab", buffer.readString(false));
            Assert.Equal("ab", buffer.readString());
            Assert.Equal("cd", buffer.readString());
            Assert.Equal(5, buffer.readLong());
            Assert.ThrowsAny<Exception>(() => buffer.readInt());
            buffer.clear();
            Assert.ThrowsAny<Exception>(() => buffer.readLong());
        }
    }
}
