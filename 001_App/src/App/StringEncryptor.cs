/*
 * Turns strings into Base64 text either by AES encryption, which the same key can reverse, or by a
 * salted SHA-256 hash, which cannot be reversed. The constructor fixes the key at 32 characters
 * and 32 UTF-8 bytes, and encrypt picks aes256 or sha256 by type. decrypt reverses only the AES
 * form and expects the 16-byte IV in front of the ciphertext, where aes256 writes it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace App
{
    public class StringEncryptor
    {
        /// <summary>
        /// Default key used when the caller passes none.
        /// </summary>
        const string KEY = "PLACEHOLDER_KEY_0123456789ABCDEF";

        public enum Type
        {
            AES256,
            SHA256
        }
        public Type type { get; private set; }
        private readonly string key;
        private readonly byte[] keyBytes;

        public StringEncryptor(Type type = Type.AES256)
        : this(type, KEY)
        { }

        public StringEncryptor(Type type, string key)
        {
            this.type = type;

            // Short keys are padded and then cut; for example, a 5-character key grows to 37
            // characters and keeps its first 32. The key must not be null, since its Length is
            // read first.
            if (key.Length < 32)
            {
                key += "12345678901234567890123456789012";
            }
            if (key.Length > 32)
            {
                key = key.Substring(0, 32);
            }
            this.key = key;
            // AES needs a 32-byte key; a key with non-ASCII characters gives more than 32 UTF-8
            // bytes, so the bytes are cut to 32.
            keyBytes = Encoding.UTF8.GetBytes(this.key);
            Array.Resize(ref keyBytes, 32);
        }

        public String encrypt(String plainText)
        {
            if(plainText == null || plainText.Length <= 0)
            {
                // Empty text is rejected too, with the same ArgumentNullException.
                throw new ArgumentNullException("plainText");
            }
            byte[] arrayResult;

            switch (type)
            {
                // A type value outside the enum falls through to AES.
                default:
                case Type.AES256:
                    arrayResult = aes256(plainText);
                    break;
                case Type.SHA256:
                    arrayResult = sha256(plainText);
                    break;
            }
            return Convert.ToBase64String(arrayResult);
        }

        private byte[] sha256(string plainText)
        {
            // The key is put in front of the text as a salt, so the same text hashes differently
            // under different keys.
            byte[] byteSalt = Encoding.UTF8.GetBytes(key + plainText);
            using (var hash = SHA256.Create())
            {
                return hash.ComputeHash(byteSalt);
            }
        }

        private byte[] aes256(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = keyBytes;
                // Aes.Create supplies a random IV and by default uses CBC with PKCS7 padding, so
                // the same text encrypts differently on each call.
                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    using (var streamWriter = new StreamWriter(cryptoStream))
                    {
                        // The IV is written raw before any ciphertext, so it fills the first 16
                        // bytes, where decryptAes256 reads it back. For example, "hi" gives 16 IV
                        // bytes plus one 16-byte block, 32 bytes in all and 44 Base64 characters.
                        memoryStream.Write(aes.IV, 0, aes.IV.Length);
                        streamWriter.Write(plainText);
                    }

                    // Disposing the writer closed the crypto stream, which wrote the final padded
                    // block; ToArray still works on the closed MemoryStream.
                    return memoryStream.ToArray();
                }
            }
        }

        public String decrypt(String cipherText)
        {
            if(cipherText == null || cipherText.Length <= 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            switch(type)
            {
                case Type.AES256:
                    return decryptAes256(cipherText);
            }
            // A SHA-256 result cannot be reversed, so that type gets null here.
            return null;
        }

        private String decryptAes256(String cipherText)
        {
            string result = null;
            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = keyBytes;

                    using (var memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
                    {
                        byte[] iv = new byte[16];
                        memoryStream.Read(iv, 0, iv.Length);
                        aes.IV = iv;

                        // Create a decrytor to perform the stream transform.
                        ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (var streamReader = new StreamReader(cryptoStream))
                            {
                                result = streamReader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Bad Base64, a wrong key or damaged data end in the empty catch, which leaves result
            // null.
            return result;
        }
    }

}
