// Stand-in for the SoftActivate licensing SDK's EccBase (not served): the curve of a key type and the DSA and
// Schnorr signature checks over it. The curves are subfield curves y^2 + xy = x^3 + b, b in GF(2^l), over
// GF(2^(l*k)); their order follows from the small curve's order (nso) by the trace recurrence, and the checks
// work in the prime subgroup of that order (these parameter sets were chosen so that it is prime). The base
// point is found from the curve itself. This code only checks signatures: it holds no private key and signs
// nothing.
namespace SoftActivate.Licensing
{
    using System;
    using System.Numerics;

    internal class EccBase
    {
        public delegate BigInt HashCallback(BigInt x, BigInt p);

        // l, k, t, root of GF(2^l), b, number of points of the curve over GF(2^l), ntf (not used here)
        private static readonly CurveParameter[] curveParameters = new CurveParameter[]
        {
            new CurveParameter(9, 5, 2, 0x11, 11, 492, 0),
            new CurveParameter(11, 5, 2, 0x5, 14, 1968, 0),
            new CurveParameter(13, 5, 2, 0x1b, 8, 8112, 0),
            new CurveParameter(5, 11, 2, 0x5, 2, 32, 0),
        };

        private readonly FullCurveParameter param;
        private readonly Curve curve;
        private Point basePoint;

        public EccBase(int keyType)
        {
            if (!IsKnownKeyType(keyType))
            {
                throw new ArgumentOutOfRangeException("keyType");
            }
            param = new FullCurveParameter(curveParameters[keyType]);
            curve = new Curve(param);

            // #E(GF(q^k)) = q^k + 1 - t_k with t_1 = q + 1 - #E(GF(q)) and t_(i+1) = t_1 t_i - q t_(i-1)
            BigInteger q = BigInteger.One << (int)param.l;
            BigInteger t1 = q + 1 - param.nso;
            BigInteger tPrev = 2, tCur = t1;
            for (uint i = 1; i < param.k; i++)
            {
                BigInteger tNext = t1 * tCur - q * tPrev;
                tPrev = tCur;
                tCur = tNext;
            }
            BigInteger order = BigInteger.Pow(q, (int)param.k) + 1 - tCur;
            param.tm = new BigInt(BigInteger.Abs(tCur));
            param.p0 = new BigInt(order);
            param.p1 = new BigInt(order / param.nso);
        }

        public static bool IsKnownKeyType(int keyType)
        {
            return keyType >= 0 && keyType < curveParameters.Length;
        }

        /// <summary>Order of the subgroup the signatures live in.</summary>
        public BigInt Order
        {
            get { return param.p1; }
        }

        /// <summary>Bits of a signature half: the size of the subgroup order.</summary>
        public uint KeySize
        {
            get { return param.p1.Bits; }
        }

        public Curve Curve
        {
            get { return curve; }
        }

        /// <summary>
        /// The first point, by increasing x, whose multiple by the cofactor is not the point at infinity.
        /// </summary>
        private Point BasePoint
        {
            get
            {
                if (basePoint == null)
                {
                    BigInt cofactor = param.p0 / param.p1;
                    for (uint x = 1; basePoint == null; x++)
                    {
                        Point p = curve.FromX(curve.FromBigInt((BigInt)x), 0);
                        if (p != null)
                        {
                            Point g = cofactor * p;
                            if (!Curve.IsInfinity(g))
                            {
                                basePoint = g;
                            }
                        }
                    }
                }
                return basePoint;
            }
        }

        /// <summary>
        /// The public point of a compressed key (x in the low l * k bits, the bit above them choosing y); null
        /// when the key names no point of the subgroup.
        /// </summary>
        public Point DecompressKey(BigInt key)
        {
            uint m = curve.Bits;
            BigInt x = key & (BigInt.Pow2(m) - (BigInt)1u);
            uint yBit = key.TestBit(m) ? 1u : 0u;
            if (!(key >> (int)(m + 1)).IsZero)
            {
                return null;
            }
            Point p = curve.FromX(curve.FromBigInt(x), yBit);
            if (p == null || Curve.IsInfinity(p) || !Curve.IsInfinity(param.p1 * p))
            {
                return null;
            }
            return p;
        }

        /// <summary>
        /// DSA check: with w = s^-1 mod n, X = (m w) G + (r w) Q must give hash(x(X)) mod n = r.
        /// </summary>
        public bool DsaVerify(BigInt m, Pair signature, BigInt publicKey, HashCallback hash)
        {
            BigInt n = Order;
            if (signature.r.IsZero || signature.s.IsZero || !(signature.r < n) || !(signature.s < n))
            {
                return false;
            }
            Point q = DecompressKey(publicKey);
            if (q == null)
            {
                return false;
            }
            BigInt w = signature.s.ModInverse(n);
            if (w.IsZero)
            {
                return false;
            }
            BigInt u1 = ((m % n) * w) % n;
            BigInt u2 = (signature.r * w) % n;
            Point x = (u1 * BasePoint) + (u2 * q);
            if (Curve.IsInfinity(x))
            {
                return false;
            }
            return hash(curve.ToBigInt(x.x.v), n).IsEqual(signature.r);
        }

        /// <summary>
        /// Schnorr check with a hash of hashBits bits: X = s G + r Q must give hash(x(X), m) mod 2^hashBits = r.
        /// </summary>
        public bool SchnorrVerify(BigInt m, Pair signature, BigInt publicKey, HashCallback hash, uint hashBits)
        {
            BigInt n = Order;
            if (!(signature.s < n) || !(signature.r < BigInt.Pow2(hashBits)))
            {
                return false;
            }
            Point q = DecompressKey(publicKey);
            if (q == null)
            {
                return false;
            }
            Point x = (signature.s * BasePoint) + (signature.r * q);
            if (Curve.IsInfinity(x))
            {
                return false;
            }
            BigInt joined = (curve.ToBigInt(x.x.v) << 160) | m;
            return hash(joined, BigInt.Pow2(hashBits)).IsEqual(signature.r);
        }
    }
}
