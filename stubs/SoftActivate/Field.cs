// Stand-in for the SoftActivate licensing SDK's Field (not served): the field GF(2^(l*k)) built as GF(2^l)[x]
// modulo the trinomial x^k + x^t + 1. An element is a word array v: v[0] holds the number of digits in use,
// v[1..v[0]] the coefficients of x^0, x^1, ... (each an element of GF(2^l), multiplied through the log tables
// of the fragment's SmallField). Zero has v[0] = 0; one has v[0] = 1, v[1] = 1.
namespace SoftActivate.Licensing
{
    using System;

    internal class Field : ICloneable
    {
        protected SmallField sf;
        protected uint l, k, t;

        public Field(CurveParameter cp)
        {
            l = cp.l;
            k = cp.k;
            t = cp.t;
            sf = new SmallField(cp.l, cp.root);
        }

        /// <summary>Degree of the field over GF(2): l * k bits.</summary>
        public uint Bits
        {
            get { return l * k; }
        }

        public static bool Equal(uint[] a, uint[] b)
        {
            if (a[0] != b[0])
            {
                return false;
            }
            for (uint i = 1; i <= a[0]; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static uint[] Zero()
        {
            return new uint[2 * Constants.MaxK];
        }

        public static uint[] One()
        {
            uint[] r = Zero();
            r[0] = 1;
            r[1] = 1;
            return r;
        }

        // Drops leading zero digits so that v[0] counts the digits up to the highest non-zero one.
        private static void Trim(uint[] v)
        {
            while (v[0] > 0 && v[v[0]] == 0)
            {
                v[0]--;
            }
        }

        private uint MulDigit(uint a, uint b)
        {
            if (a == 0 || b == 0)
            {
                return 0;
            }
            uint e = (uint)sf.log[a] + sf.log[b];
            if (e >= sf.BaseM1)
            {
                e -= sf.BaseM1;
            }
            return sf.alog[e];
        }

        public uint[] Add(uint[] a, uint[] b)
        {
            uint[] r = Zero();
            uint n = Math.Max(a[0], b[0]);
            for (uint i = 1; i <= n; i++)
            {
                r[i] = (i <= a[0] ? a[i] : 0) ^ (i <= b[0] ? b[i] : 0);
            }
            r[0] = n;
            Trim(r);
            return r;
        }

        /// <summary>Product of two elements, not yet reduced (up to 2k - 1 digits).</summary>
        public uint[] Mul(uint[] a, uint[] b)
        {
            uint[] r = Zero();
            if (a[0] == 0 || b[0] == 0)
            {
                return r;
            }
            for (uint i = 1; i <= a[0]; i++)
            {
                if (a[i] == 0)
                {
                    continue;
                }
                for (uint j = 1; j <= b[0]; j++)
                {
                    r[i + j - 1] ^= MulDigit(a[i], b[j]);
                }
            }
            r[0] = a[0] + b[0] - 1;
            Trim(r);
            return r;
        }

        /// <summary>Reduces in place by x^k = x^t + 1.</summary>
        public void Reduce(uint[] v)
        {
            for (uint i = v[0]; i > k; i--)
            {
                uint d = v[i];
                if (d != 0)
                {
                    // digit i stands for x^(i-1) = x^(i-1-k) * (x^t + 1)
                    v[i - k] ^= d;
                    v[i - k + t] ^= d;
                    v[i] = 0;
                }
            }
            if (v[0] > k)
            {
                v[0] = k;
            }
            Trim(v);
        }

        public uint[] Square(uint[] a)
        {
            uint[] r = Mul(a, a);
            Reduce(r);
            return r;
        }

        public uint[] MulReduce(uint[] a, uint[] b)
        {
            uint[] r = Mul(a, b);
            Reduce(r);
            return r;
        }

        /// <summary>Inverse as a^(2^m - 2), m = l * k; zero has no inverse and gives zero.</summary>
        public uint[] Inverse(uint[] a)
        {
            uint m = Bits;
            uint[] r = One();
            uint[] s = Square(a);
            // 2^m - 2 = 2 + 4 + ... + 2^(m-1)
            for (uint i = 1; i < m; i++)
            {
                r = MulReduce(r, s);
                s = Square(s);
            }
            if (a[0] == 0)
            {
                return Zero();
            }
            return r;
        }

        /// <summary>Square root as x^(2^(m-1)), written into r.</summary>
        public void Sqrt(uint[] x, uint[] r)
        {
            uint[] s = (uint[])x.Clone();
            for (uint i = 1; i < Bits; i++)
            {
                s = Square(s);
            }
            Array.Copy(s, r, s.Length);
        }

        /// <summary>Absolute trace Tr(a) = a + a^2 + ... + a^(2^(m-1)), which is 0 or 1.</summary>
        public uint Trace(uint[] a)
        {
            uint[] s = (uint[])a.Clone();
            uint[] sum = (uint[])a.Clone();
            for (uint i = 1; i < Bits; i++)
            {
                s = Square(s);
                sum = Add(sum, s);
            }
            return sum[0] == 0 ? 0u : sum[1];
        }

        /// <summary>Half trace, for odd m a root z of z^2 + z = a when Tr(a) = 0.</summary>
        public uint[] HalfTrace(uint[] a)
        {
            uint[] s = (uint[])a.Clone();
            uint[] sum = (uint[])a.Clone();
            for (uint i = 1; i <= (Bits - 1) / 2; i++)
            {
                s = Square(Square(s));
                sum = Add(sum, s);
            }
            return sum;
        }

        /// <summary>The element whose digits are the l-bit groups of n, lowest first.</summary>
        public uint[] FromBigInt(BigInt n)
        {
            uint[] r = Zero();
            BigInt mask = (BigInt)sf.BaseM1;
            for (uint i = 1; i <= k && !n.IsZero; i++)
            {
                r[i] = (n & mask).ToUInt();
                n = n >> (int)l;
                r[0] = i;
            }
            Trim(r);
            return r;
        }

        public BigInt ToBigInt(uint[] a)
        {
            BigInt n = new BigInt();
            for (uint i = a[0]; i >= 1; i--)
            {
                n = (n << (int)l) | (BigInt)a[i];
            }
            return n;
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
