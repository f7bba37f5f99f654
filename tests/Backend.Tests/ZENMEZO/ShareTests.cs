using System;
using AlreVio.Feature.Share;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The sharing credentials store (ShareStore.xml): user name and password are kept encrypted
    /// through Feature/Share/Encryption and read back with it.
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
    }
}
