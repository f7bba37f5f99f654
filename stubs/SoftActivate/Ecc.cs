// Stand-in for the SoftActivate licensing SDK's Ecc helpers (not served): conversions between byte arrays
// and arrays of 32-bit words, both least significant first.
namespace SoftActivate.Licensing
{
    internal class Ecc
    {
        private Ecc()
        {
        }

        /// <summary>Packs bytes into words, four bytes a word, the first byte lowest.</summary>
        public static void ByteArrayToUintArray(byte[] bytes, out uint[] words)
        {
            words = new uint[(bytes.Length + 3) / 4];
            for (int i = 0; i < bytes.Length; i++)
            {
                words[i / 4] |= (uint)bytes[i] << (8 * (i % 4));
            }
        }

        /// <summary>Unpacks the low 'bits' bits of the words into (bits + 7) / 8 bytes.</summary>
        public static void UintArrayToByteArray(uint[] words, uint bits, out byte[] bytes)
        {
            bytes = new byte[(bits + 7) / 8];
            for (int i = 0; i < bytes.Length && i / 4 < words.Length; i++)
            {
                bytes[i] = (byte)(words[i / 4] >> (8 * (i % 4)));
            }
        }
    }
}
