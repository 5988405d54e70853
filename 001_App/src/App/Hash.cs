/*
 * Computes hex digests, MD5 here, of a file, a stream or a byte array, with the two generic
 * GetHash methods doing the work for any HashAlgorithm type. Each digest byte becomes two
 * lowercase hex digits, so an MD5 result is 32 characters.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    public static class Hash
    {
        public static string MakeMD5(string fileName)
        {
            // A missing file gives "" rather than an exception.
            if (File.Exists(fileName))
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    return GetHash<MD5>(stream);
                }
            }
            return("");
        }

        public static string MakeMD5(Stream stream)
        {
            // The digest covers the bytes from the stream's current position to its end, and the
            // stream stays open for the caller.
            return GetHash<MD5>(stream);
        }

        public static string MakeMD5(byte[] bytes)
        {
            return GetHash<MD5>(bytes);
        }

        public static string GetHash<T>(Stream stream) where T : HashAlgorithm
        {
            StringBuilder sb = new StringBuilder();
            // T must have a public static parameterless Create method, as MD5 has, since
            // reflection invokes it with no instance. The using disposes the algorithm object
            // afterwards.
            using (T crypto = typeof(T).GetMethod("Create", new Type[] { }).Invoke(null, null) as T)
            {
                foreach (byte b in crypto.ComputeHash(stream))
                {
                    sb.Append(b.ToString("x2"));
                }
            }
            return sb.ToString();
        }

        public static string GetHash<T>(byte[] bytes) where T : HashAlgorithm
        {
            StringBuilder sb = new StringBuilder();
            using (T crypto = typeof(T).GetMethod("Create", new Type[] { }).Invoke(null, null) as T)
            {
                foreach (byte b in crypto.ComputeHash(bytes))
                {
                    sb.Append(b.ToString("x2"));
                }
            }
            return sb.ToString();
        }
    }

}
