using System;
using System.IO;
using System.IO.Compression;
using App;
using Xunit;

namespace Library.Tests
{
    public class ZipTests
    {
        // A6: plain gzip that any gzip reader takes, text as UTF-8; what is not gzip is refused.
        [Fact]
        public void GzipRoundTrip()
        {
            const string text = "압축 text, 압축 text, 압축 text";
            Assert.Equal(text, Zip.DecompressFromBase64(Zip.CompressToBase64(text)));

            byte[] packed = Zip.Compress(new byte[] { 5, 6, 7 });
            using (var gzip = new GZipStream(new MemoryStream(packed), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzip.CopyTo(output);
                Assert.Equal(new byte[] { 5, 6, 7 }, output.ToArray());
            }
            Assert.ThrowsAny<SystemException>(() => Zip.Decompress(new byte[] { 1, 2, 3, 4 }));
        }
    }
}
