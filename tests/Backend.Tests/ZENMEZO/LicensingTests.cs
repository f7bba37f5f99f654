using System;
using SoftActivate.Licensing;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The licence keys of the upgrade window are Base32 text (the SoftActivate SDK fragment).
    /// </summary>
    public class LicensingTests
    {
        [Fact]
        public void Base32_gives_five_bits_a_character_most_significant_first()
        {
            byte[] bytes = Base32.Decode("ABCDEFGH", 0, 8);

            Assert.Equal(new byte[] { 0x00, 0x44, 0x32, 0x14, 0xC7 }, bytes);
            Assert.Equal("ABCDEFGH", Base32.Encode(bytes, 0, bytes.Length));
            // lower case reads as upper case
            Assert.Equal(bytes, Base32.Decode("abcdefgh", 0, 8));
        }
    }
}
