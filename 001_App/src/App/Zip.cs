/*
 * Compresses text or bytes with GZip and reverses it, with Base64 helpers for carrying the
 * compressed bytes as text. Strings are UTF-8 on both sides, so
 * DecompressFromBase64(CompressToBase64(s)) gives back s.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System;

namespace App
{
    public static class Zip
    {
        public static string CompressToBase64(string txt)
        {
            return Convert.ToBase64String(Compress(txt));
        }

        public static byte[] Compress(string txt)
        {
            return Compress(Encoding.UTF8.GetBytes(txt));
        }

        public static byte[] Compress(byte[] bytes)
        {
            using (var inStream = new MemoryStream(bytes))
            using (var outStream = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray so that its final block and
                // trailer are written. ToArray still works after that disposal closes outStream.
                using (var gZipStream = new GZipStream(outStream, CompressionMode.Compress))
                    inStream.CopyTo(gZipStream);
                return outStream.ToArray();
            }
        }

        public static string DecompressFromBase64(string compressedBase64)
        {
            return DecompressToString(Convert.FromBase64String(compressedBase64));
        }
        public static string DecompressToString(byte[] compressedBytes)
        {
            return Encoding.UTF8.GetString(Decompress(compressedBytes));
        }
        public static byte[] Decompress(byte[] compressedBytes)
        {
            using (var inStream = new MemoryStream(compressedBytes))
            using (var outStream = new MemoryStream())
            {
                // Invalid Base64 or data that is not GZip throws, and nothing here catches it.
                using (var gZipStream = new GZipStream(inStream, CompressionMode.Decompress))
                    gZipStream.CopyTo(outStream);
                return outStream.ToArray();
            }
        }
    }
}
