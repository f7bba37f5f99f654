using System;
using System.Security.Cryptography;
using AlreVio.Feature.Share;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The sharing credentials store (ShareStore.xml): user name and password are kept encrypted
    /// through Feature/Share/Encryption and read back with it; a store not written that way does
    /// not decrypt, and the credentials window then blanks the fields.
    /// </summary>
    public class ShareTests
    {
        [Fact]
        public void Credentials_are_kept_encrypted_and_read_back()
        {
            string kept = Encryption.Encrypt("grandma@example.com");

            Assert.NotEqual("grandma@example.com", kept);
            Convert.FromBase64String(kept);
            Assert.Equal("grandma@example.com", Encryption.Decrypt(kept));
            Assert.Equal("pässwörd", Encryption.Decrypt(Encryption.Encrypt("pässwörd")));
        }

        [Fact]
        public void A_wrong_store_does_not_decrypt()
        {
            byte[] kept = Convert.FromBase64String(Encryption.Encrypt("secret"));
            string cut = Convert.ToBase64String(kept, 0, kept.Length - 1);

            Assert.ThrowsAny<FormatException>(() => Encryption.Decrypt("not a stored value"));
            Assert.ThrowsAny<CryptographicException>(() => Encryption.Decrypt(cut));
        }
    }
}
