using System;
using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A9 encryption, through the part's own StringEncryptor and the Encrypt* values it compiles.
    /// </summary>
    public class EncryptionTests
    {
#if UPDATER
        const StringEncryptor.Type Reversible = StringEncryptor.Type.RIJNDAEL;
#else
        const StringEncryptor.Type Reversible = StringEncryptor.Type.AES256;
#endif

        // Values are kept scrambled and read back as they were; a changed store reads as the
        // type's MaxValue; empty text is refused.
        [Fact]
        public void ValuesAreKeptScrambled()
        {
            EncryptInt number = 300;
            Assert.NotEqual("300", number._value);
            Assert.Equal(300, (int)number);
            long wide = number;
            Assert.Equal(300L, wide);
            EncryptLong big = 1L << 40;
            Assert.Equal(1L << 40, (long)big);
            EncryptFloat real = 1.5f;
            Assert.Equal(1.5f, (float)real);
            Assert.Equal(-2.25f, (float)new EncryptFloat(-2.25f));
            Assert.Equal((float)Math.PI, (float)(EncryptFloat)(float)Math.PI);
            EncryptString text = "비밀";
            Assert.NotEqual("비밀", text._value);
            Assert.Equal("비밀", text.value);

            number._value = "1";
            Assert.Equal(int.MaxValue, number.value);

            var sha = new StringEncryptor(StringEncryptor.Type.SHA256, "key");
            Assert.Equal(sha.encrypt("a"), new StringEncryptor(StringEncryptor.Type.SHA256, "key").encrypt("a"));
            Assert.Throws<ArgumentNullException>(() => sha.encrypt(""));
        }

        // A value equals itself, another holder of the same value, and the plain value.
        [Fact]
        public void ValuesEqualTheSameValue()
        {
            EncryptFloat pi = (float)Math.PI;
            Assert.True(pi.Equals(pi));
            Assert.True(pi.Equals((float)Math.PI));
            Assert.True(new EncryptFloat(0.375f).Equals(new EncryptFloat(0.375f)));
            EncryptString text = "Ok!";
            Assert.True(text.Equals(text));
            Assert.True(text.Equals("Ok!"));
            Assert.True(text.equalValue(new EncryptString("Ok!")));
            Assert.False(text.Equals(new EncryptString("No")));

            // A held value is not null, and a null holder equals only null.
            EncryptInt none = null;
            Assert.True(none == null);
            Assert.False(new EncryptInt(0) == null);
            Assert.True(new EncryptLong(0) != null);
            Assert.False(pi == null);
            Assert.True(pi != (EncryptFloat)null);
        }

        // ++ and -- give a new value and leave the operand's other holders as they were.
        [Fact]
        public void IncrementMakesANewValue()
        {
            EncryptInt a = 1;
            EncryptInt b = a;
            a++;
            Assert.Equal(2, (int)a);
            Assert.Equal(1, (int)b);
            b = a;
            a--;
            Assert.Equal(1, (int)a);
            Assert.Equal(2, (int)b);
            EncryptLong c = 5;
            EncryptLong d = c;
            c--;
            Assert.Equal(4L, (long)c);
            Assert.Equal(5L, (long)d);
            d = c;
            c++;
            Assert.Equal(5L, (long)c);
            Assert.Equal(4L, (long)d);
            EncryptFloat e = 0.5f;
            EncryptFloat f = e;
            e++;
            Assert.Equal(1.5f, (float)e);
            Assert.Equal(0.5f, (float)f);
            f = e;
            e--;
            Assert.Equal(0.5f, (float)e);
            Assert.Equal(1.5f, (float)f);
        }

        // A key of non-ASCII characters still makes a 32-byte AES key.
        [Fact]
        public void KoreanKeyEncryptsAndDecrypts()
        {
            var encryptor = new StringEncryptor(Reversible, "한글로 된 암호 키");
            string cipher = encryptor.encrypt("비밀 text");
            Assert.NotEqual("비밀 text", cipher);
            Assert.Equal("비밀 text", new StringEncryptor(Reversible, "한글로 된 암호 키").decrypt(cipher));
        }
    }
}
