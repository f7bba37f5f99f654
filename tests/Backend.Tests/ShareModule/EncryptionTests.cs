using ShareModule;
using Xunit;

namespace Backend.Tests.ShareModule
{
    public class EncryptionTests
    {
        [Fact]
        public void Encrypt_then_Decrypt_gives_back_the_text()
        {
            string plain = "user@example.com pässwörd";

            string cipher = Encryption.Encrypt(plain);

            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, Encryption.Decrypt(cipher));
        }
    }
}
