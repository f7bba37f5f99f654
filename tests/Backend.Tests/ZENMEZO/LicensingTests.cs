using System;
using SoftActivate.Licensing;
using Xunit;

namespace Backend.Tests.ZENMEZO
{
    /// <summary>
    /// The licence key check of the upgrade window (SoftActivate SDK fragment and its stand-in): keys
    /// are Base32 text, split into data and signature and checked against the public key; no public
    /// key ships, so no key passes.
    /// </summary>
    public class LicensingTests
    {
        // The template the upgrade window builds: 4 groups of 5 characters, 84 signature bits, 16 data
        // bits, no public key (the shipped settings hold none).
        private static KeyTemplate UpgradeTemplate()
        {
            return new KeyTemplate(4, 5, "", null, 84, 16, "ProductId");
        }

        [Fact]
        public void Base32_gives_five_bits_a_character_most_significant_first()
        {
            byte[] bytes = Base32.Decode("ABCDEFGH", 0, 8);

            Assert.Equal(new byte[] { 0x00, 0x44, 0x32, 0x14, 0xC7 }, bytes);
            Assert.Equal("ABCDEFGH", Base32.Encode(bytes, 0, bytes.Length));
            // lower case reads as upper case
            Assert.Equal(bytes, Base32.Decode("abcdefgh", 0, 8));
        }

        [Theory]
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTU")]     // one character short
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTUVW")]   // one character too many
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTU0")]    // 0, 1, I and O are not in the alphabet
        [InlineData("ABCDE-FGHJK-LMNPQ-RSTUI")]
        [InlineData("")]
        public void A_malformed_key_is_refused(string key)
        {
            byte[] data, signature;
            Assert.False(KeyValidator.Decode(UpgradeTemplate(), key, out data, out signature));
            Assert.False(new KeyValidator(UpgradeTemplate(), key).IsKeyValid());
        }

        [Fact]
        public void A_well_formed_key_is_refused_without_a_public_key()
        {
            KeyValidator validator = new KeyValidator(UpgradeTemplate());
            validator.SetKey("abcde-fghjk-lmnpq-rstuv");

            Assert.False(validator.IsKeyValid());
            Assert.Throws<InvalidOperationException>(() => validator.QueryIntKeyData("ProductId"));
        }
    }
}
