// Stand-in for the SoftActivate licensing SDK's Curve (not served): the curve y^2 + xy = x^3 + b over the
// field of its parameters (b a digit of the small field), with point addition, subtraction and multiplication.
// The point at infinity is written (0, 0), which is not on the curve since b is not zero.
namespace SoftActivate.Licensing
{
    internal class Curve : Field
    {
        private uint[] b;

        public Curve(CurveParameter cp)
            : base(cp)
        {
            b = Zero();
            b[0] = 1;
            b[1] = cp.b;
        }

        public Point Infinity()
        {
            return new Point(this);
        }

        public static bool IsInfinity(Point p)
        {
            return p.x.v[0] == 0 && p.y.v[0] == 0;
        }

        private Point Make(uint[] x, uint[] y)
        {
            Point r = new Point(this);
            r.x.v = x;
            r.y.v = y;
            return r;
        }

        public bool IsOnCurve(Point p)
        {
            // y^2 + xy == x^3 + b
            uint[] left = Add(Square(p.y.v), MulReduce(p.x.v, p.y.v));
            uint[] right = Add(MulReduce(Square(p.x.v), p.x.v), b);
            return Equal(left, right);
        }

        public Point Negate(Point p)
        {
            return Make((uint[])p.x.v.Clone(), Add(p.x.v, p.y.v));
        }

        public Point Double(Point p)
        {
            if (IsInfinity(p) || p.x.v[0] == 0)
            {
                return Infinity();
            }
            // lambda = x + y / x; x3 = lambda^2 + lambda; y3 = x^2 + (lambda + 1) x3
            uint[] lambda = Add(p.x.v, MulReduce(p.y.v, Inverse(p.x.v)));
            uint[] x3 = Add(Square(lambda), lambda);
            uint[] y3 = Add(Square(p.x.v), MulReduce(Add(lambda, One()), x3));
            return Make(x3, y3);
        }

        public Point Add(Point p, Point q)
        {
            if (IsInfinity(p))
            {
                return (Point)q.Clone();
            }
            if (IsInfinity(q))
            {
                return (Point)p.Clone();
            }
            if (Equal(p.x.v, q.x.v))
            {
                return Equal(p.y.v, q.y.v) ? Double(p) : Infinity();
            }
            // lambda = (y1 + y2) / (x1 + x2); x3 = lambda^2 + lambda + x1 + x2; y3 = lambda (x1 + x3) + x3 + y1
            uint[] sx = Add(p.x.v, q.x.v);
            uint[] lambda = MulReduce(Add(p.y.v, q.y.v), Inverse(sx));
            uint[] x3 = Add(Add(Square(lambda), lambda), sx);
            uint[] y3 = Add(Add(MulReduce(lambda, Add(p.x.v, x3)), x3), p.y.v);
            return Make(x3, y3);
        }

        public Point Sub(Point p, Point q)
        {
            return Add(p, Negate(q));
        }

        /// <summary>k * p by double and add.</summary>
        public static Point Mul(Point p, BigInt k)
        {
            Curve c = p.c;
            Point r = c.Infinity();
            for (int i = (int)k.Bits - 1; i >= 0; i--)
            {
                r = c.Double(r);
                if (k.TestBit((uint)i))
                {
                    r = c.Add(r, p);
                }
            }
            return r;
        }

        /// <summary>
        /// The point with the given x whose y / x has lowest bit yBit; null when no point has that x.
        /// </summary>
        public Point FromX(uint[] x, uint yBit)
        {
            if (x[0] == 0)
            {
                uint[] y0 = Zero();
                Sqrt(b, y0);
                return Make(Zero(), y0);
            }
            // with y = x z: z^2 + z = x + b / x^2
            uint[] c = Add(x, MulReduce(b, Inverse(Square(x))));
            if (Trace(c) != 0)
            {
                return null;
            }
            uint[] z = HalfTrace(c);
            if (((z[0] == 0 ? 0u : z[1]) & 1) != yBit)
            {
                z = Add(z, One());
            }
            return Make((uint[])x.Clone(), MulReduce(x, z));
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }
    }
}
