// Stand-in for the SoftActivate licensing SDK's KeyValidator (not served): decodes a licence key with the
// fragment's Base32, splits it into data and signature by the template's sizes and has the fragment's Verifier
// check the signature against the template's public key. A key of the wrong length, with a character outside
// the alphabet, or checked against a template without a usable public key is not valid.
namespace SoftActivate.Licensing
{
    using System;

    public class KeyValidator
    {
        private readonly KeyTemplate template;
        private string key;
        private byte[] data;

        public KeyValidator(KeyTemplate template)
        {
            this.template = template;
        }

        public KeyValidator(KeyTemplate template, string key)
            : this(template)
        {
            SetKey(key);
        }

        public void SetKey(string key)
        {
            this.key = key;
            data = null;
        }

        /// <summary>
        /// Decodes the key's bits: the first DataSize bits are the data, the next SignatureSize bits the
        /// signature. Null when the key is malformed. Dashes and spaces between groups are allowed.
        /// </summary>
        internal static bool Decode(KeyTemplate template, string key, out byte[] data, out byte[] signature)
        {
            data = null;
            signature = null;
            if (key == null)
            {
                return false;
            }
            string chars = key.Replace("-", "").Replace(" ", "").ToUpperInvariant();
            int count = template.NumberOfGroups * template.CharactersPerGroup;
            if (chars.Length != count || count * 5 < template.DataSize + template.SignatureSize)
            {
                return false;
            }
            foreach (char c in chars)
            {
                if (!IsBase32(c))
                {
                    return false;
                }
            }
            byte[] bits = Base32.Decode(chars, 0, chars.Length);
            data = TakeBits(bits, 0, template.DataSize);
            signature = TakeBits(bits, template.DataSize, template.SignatureSize);
            return true;
        }

        private static bool IsBase32(char c)
        {
            return "ABCDEFGHJKLMNPQRSTUVWXYZ23456789".IndexOf(c) >= 0;
        }

        /// <summary>
        /// Bits [start, start + count) of a big-endian bit string, as bytes least significant first (the order
        /// the Verifier loads numbers in).
        /// </summary>
        private static byte[] TakeBits(byte[] bits, int start, int count)
        {
            byte[] r = new byte[(count + 7) / 8];
            for (int i = 0; i < count; i++)
            {
                int src = start + i;
                if ((bits[src / 8] & (0x80 >> (src % 8))) != 0)
                {
                    // the first bit taken is the most significant one
                    int dst = count - 1 - i;
                    r[dst / 8] |= (byte)(1 << (dst % 8));
                }
            }
            return r;
        }

        public bool IsKeyValid()
        {
            data = null;
            byte[] keyData, signature;
            if (!Decode(template, key, out keyData, out signature) || template.PublicKeyRaw == null)
            {
                return false;
            }
            try
            {
                PublicKey publicKey = new PublicKey(template.PublicKeyRaw);
                Verifier verifier = new Verifier();
                verifier.SetPublicKey(publicKey);
                verifier.SetHashSize((uint)template.SignatureSize - publicKey.KeySize);
                if (!verifier.Verify(keyData, signature, (uint)template.SignatureSize))
                {
                    return false;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            data = keyData;
            return true;
        }

        /// <summary>The data of a key found valid; throws for another field name or a key not found valid.</summary>
        public byte[] QueryKeyData(string fieldName)
        {
            if (data == null || fieldName != template.DataFieldName)
            {
                throw new InvalidOperationException("no key data " + fieldName);
            }
            return (byte[])data.Clone();
        }

        /// <summary>The data read as a little-endian integer.</summary>
        public int QueryIntKeyData(string fieldName)
        {
            byte[] d = QueryKeyData(fieldName);
            int value = 0;
            for (int i = Math.Min(d.Length, 4) - 1; i >= 0; i--)
            {
                value = (value << 8) | d[i];
            }
            return value;
        }
    }
}
