// Stand-in for the SoftActivate licensing SDK's PublicKey (not served): a signature-checking key as raw bytes,
// the first byte naming the key type (the curve, see EccBase), the rest the compressed public point, least
// significant byte first. No key ships with the program.
namespace SoftActivate.Licensing
{
    using System;

    internal class PublicKey
    {
        public PublicKey(byte[] raw)
        {
            if (raw == null || raw.Length < 2 || !EccBase.IsKnownKeyType(raw[0]))
            {
                throw new ArgumentException("not a public key", "raw");
            }
            KeyType = raw[0];
            KeySize = new EccBase((int)KeyType).KeySize;
            byte[] point = new byte[raw.Length - 1];
            Array.Copy(raw, 1, point, 0, point.Length);
            uint[] words;
            Ecc.ByteArrayToUintArray(point, out words);
            Key = new BigInt();
            Key.Load(words, (uint)words.Length);
        }

        public PublicKey(PublicKey other)
        {
            KeyType = other.KeyType;
            KeySize = other.KeySize;
            Key = (BigInt)other.Key.Clone();
        }

        public uint KeyType { get; private set; }

        /// <summary>Bits of the subgroup order of the key's curve.</summary>
        public uint KeySize { get; private set; }

        /// <summary>The compressed public point.</summary>
        public BigInt Key { get; private set; }
    }
}
