/*
 * Checks an elliptic-curve signature over a message against a stored public key. Verify hashes the
 * message with SHA-1, splits the signature bytes into its r and s parts, and hands them to EccBase
 * for DSA or Schnorr verification. The choice depends on the hash size given to SetHashSize.
 * SetPublicKey must be called before Verify, because the public key field stays null until then.
 * One SHA-1 instance serves both the message hash and the Hash callback.
 */
namespace SoftActivate.Licensing
{
    using System.Security.Cryptography;

    internal class Verifier
    {
        private uint hashBits;
        private PublicKey publicKey;
        private SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

        public Verifier()
        {
        }

        ~Verifier()
        {
        }

        /// <summary>
        /// Callback passed to EccBase. It serializes x to bytes using its bit length, hashes those
        /// bytes with SHA-1, and reduces the result modulo p.
        /// </summary>
        private BigInt Hash(BigInt x, BigInt p)
        {
            uint[] numArray;
            x.Store(out numArray);
            byte[] buffer;
            Ecc.UintArrayToByteArray(numArray, x.Bits, out buffer);
            byte[] buffer2 = this.sha1.ComputeHash(buffer);
            Ecc.ByteArrayToUintArray(buffer2, out numArray);
            BigInt num = new BigInt();
            num.Load(numArray, (uint) numArray.Length);
            return (num % p);
        }

        public void SetPublicKey(PublicKey pubKey)
        {
            this.publicKey = new PublicKey(pubKey);
        }

        public void SetHashSize(uint hashBits)
        {
            // Left at 0, this selects DSA verification in Verify.
            this.hashBits = hashBits;
        }

        public bool Verify(byte[] msg, byte[] sig, uint sigLenBits)
        {
            uint[] numArray;
            uint[] numArray2;
            EccBase base2 = new EccBase((int) this.publicKey.KeyType);
            BigInt m = new BigInt();
            Pair signature = new Pair();
            msg = this.sha1.ComputeHash(msg);
            Ecc.ByteArrayToUintArray(msg, out numArray);
            Ecc.ByteArrayToUintArray(sig, out numArray2);
            m.Load(numArray, (uint) numArray.Length);
            signature.r.Load(numArray2, (uint) numArray2.Length);
            // The signature is one packed number. r is the bits above KeySize, masked to
            // sigLenBits − KeySize bits, and s is the low KeySize bits. For example, with
            // sigLenBits 100 and KeySize 48, s is bits 0 to 47 and r is bits 48 to 99.
            signature.r = signature.r >> ((int) this.publicKey.KeySize);
            signature.r &= BigInt.Pow2(sigLenBits - this.publicKey.KeySize) - ((BigInt) 1u);
            signature.s.Load(numArray2, (uint) numArray2.Length);
            signature.s &= BigInt.Pow2(this.publicKey.KeySize) - ((BigInt) 1u);
            // DSA is used when no hash size was set, or when it is at least the key size.
            // Otherwise Schnorr verification runs with a truncated hash of hashBits bits.
            if ((this.hashBits == 0) || (this.hashBits >= this.publicKey.KeySize))
            {
                return base2.DsaVerify(m, signature, this.publicKey.Key, new EccBase.HashCallback(this.Hash));
            }
            return base2.SchnorrVerify(m, signature, this.publicKey.Key, new EccBase.HashCallback(this.Hash), this.hashBits);
        }
    }
}
