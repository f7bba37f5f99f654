// Stand-in for the SoftActivate licensing SDK's BigInt (not served): a non-negative big integer that is
// loaded from and stored to arrays of 32-bit words (least significant word first), with the arithmetic
// the SDK's Verifier and curve code use. Compiled into ZENMEZO with the SDK fragment in SoftActivate/Licensing.
namespace SoftActivate.Licensing
{
    using System;
    using System.Numerics;

    internal class BigInt : ICloneable
    {
        private BigInteger value;

        public BigInt()
        {
            value = BigInteger.Zero;
        }

        internal BigInt(BigInteger v)
        {
            value = v;
        }

        /// <summary>Number of significant bits; 0 for zero.</summary>
        public uint Bits
        {
            get
            {
                uint bits = 0;
                BigInteger v = value;
                while (v > 0)
                {
                    v >>= 1;
                    bits++;
                }
                return bits;
            }
        }

        public bool IsZero
        {
            get { return value.IsZero; }
        }

        /// <summary>Loads the first n words of a, least significant word first.</summary>
        public void Load(uint[] a, uint n)
        {
            BigInteger v = BigInteger.Zero;
            for (int i = (int)Math.Min(n, (uint)a.Length) - 1; i >= 0; i--)
            {
                v = (v << 32) | a[i];
            }
            value = v;
        }

        /// <summary>Stores the value as words, least significant first; zero gives one word.</summary>
        public void Store(out uint[] a)
        {
            int words = Math.Max(1, (int)((Bits + 31) / 32));
            a = new uint[words];
            BigInteger v = value;
            for (int i = 0; i < words; i++)
            {
                a[i] = (uint)(v & uint.MaxValue);
                v >>= 32;
            }
        }

        public bool TestBit(uint bit)
        {
            return !((value >> (int)bit) & BigInteger.One).IsZero;
        }

        public static BigInt Pow2(uint n)
        {
            return new BigInt(BigInteger.One << (int)n);
        }

        /// <summary>Inverse modulo m; zero when there is none.</summary>
        public BigInt ModInverse(BigInt m)
        {
            BigInteger a = BigInteger.Remainder(value, m.value), b = m.value;
            BigInteger x0 = BigInteger.One, x1 = BigInteger.Zero;
            while (!b.IsZero)
            {
                BigInteger q = BigInteger.Divide(a, b);
                BigInteger t = a - q * b; a = b; b = t;
                t = x0 - q * x1; x0 = x1; x1 = t;
            }
            if (!a.IsOne)
            {
                return new BigInt();
            }
            return new BigInt(((x0 % m.value) + m.value) % m.value);
        }

        public static implicit operator BigInt(uint v)
        {
            return new BigInt(v);
        }

        public static implicit operator BigInt(int v)
        {
            if (v < 0)
            {
                throw new ArgumentOutOfRangeException("v");
            }
            return new BigInt(v);
        }

        public static BigInt operator +(BigInt a, BigInt b)
        {
            return new BigInt(a.value + b.value);
        }

        /// <summary>Subtraction; the SDK's numbers are non-negative, so a - b needs a &gt;= b.</summary>
        public static BigInt operator -(BigInt a, BigInt b)
        {
            if (a.value < b.value)
            {
                throw new ArithmeticException("negative BigInt");
            }
            return new BigInt(a.value - b.value);
        }

        public static BigInt operator *(BigInt a, BigInt b)
        {
            return new BigInt(a.value * b.value);
        }

        public static BigInt operator /(BigInt a, BigInt b)
        {
            return new BigInt(BigInteger.Divide(a.value, b.value));
        }

        public static BigInt operator %(BigInt a, BigInt b)
        {
            return new BigInt(BigInteger.Remainder(a.value, b.value));
        }

        public static BigInt operator >>(BigInt a, int n)
        {
            return new BigInt(a.value >> n);
        }

        public static BigInt operator <<(BigInt a, int n)
        {
            return new BigInt(a.value << n);
        }

        public static BigInt operator &(BigInt a, BigInt b)
        {
            return new BigInt(a.value & b.value);
        }

        public static BigInt operator |(BigInt a, BigInt b)
        {
            return new BigInt(a.value | b.value);
        }

        public static BigInt operator ^(BigInt a, BigInt b)
        {
            return new BigInt(a.value ^ b.value);
        }

        public static bool operator <(BigInt a, BigInt b)
        {
            return a.value < b.value;
        }

        public static bool operator >(BigInt a, BigInt b)
        {
            return a.value > b.value;
        }

        public bool IsEqual(BigInt b)
        {
            return value == b.value;
        }

        /// <summary>The low 32 bits.</summary>
        public uint ToUInt()
        {
            return (uint)(value & uint.MaxValue);
        }

        public object Clone()
        {
            return new BigInt(value);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
