using App;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// A9 encryption, through the part's own StringEncryptor.
    /// </summary>
    public class EncryptionTests
    {
#if UPDATER
        const StringEncryptor.Type Reversible = StringEncryptor.Type.RIJNDAEL;
#else
        const StringEncryptor.Type Reversible = StringEncryptor.Type.AES256;
#endif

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
