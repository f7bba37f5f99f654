using System;
using System.Windows.Forms;

namespace SoftActivate.Licensing
{
	internal class Constants
	{
		public const int MaxL = 16;
		/// <summary>
		/// 16 * 12 + 1 = 193. FieldElement buffers hold 2 * MaxK = 386 words, enough for an
		/// unreduced product.
		/// </summary>
		public const int MaxK = 16 * 12 + 1;

		private Constants()
		{
		}
	}

	// compressed representation of GF(2^l)
	internal class SmallField : ICloneable
	{
		public ushort[] alog;
		public ushort[] log;
		public uint l;
		public uint Base;
		public uint BaseM1; // make faster

		/// <summary>
		/// Builds log and antilog tables for GF(2^l0) with root as the reduction polynomial. For
		/// example, l0 = 4 gives Base 16, BaseM1 15 and 16-entry tables, with exponents 0..14
		/// filled in. The ushort tables limit l0 to 16 (MaxL).
		/// </summary>
		public SmallField(uint l0, uint root)
		{
			l = l0;
			Base = (uint)(1) << (int)l0;
			BaseM1 = ((uint)(1) << (int)l0) - 1;
			log = new ushort[(1) << (int)l0];
			alog = new ushort[(1) << (int)l0];

			// set up log tables
			root |= Base;
			uint a = 1;
			for (uint r = 0; r < BaseM1; r++)
			{
				log[a] = (ushort)r;
				alog[r] = (ushort)a;
				// Doubling multiplies by x. When the result reaches bit l0, it is reduced by root.
				a *= 2;
				if ((a & Base) != 0)
					a ^= root;
			}
			// Zero has no logarithm, so log[0] holds BaseM1, which is never a real exponent.
			log[0] = (ushort)BaseM1; // paranoid
		} // SmallField

		protected SmallField(SmallField s)
		{
			alog = (ushort[])s.alog.Clone();
			log = (ushort[])s.log.Clone();
			l = s.l;
			Base = s.Base;
			BaseM1 = s.BaseM1;
		} // clone constructor

		~SmallField()
		{
		}

		// value at each point of the order of that point 
		public uint[] CurveOrder
		{
			// Every nonzero slot starts at 2 and a[0] stays 0. For each nonzero c, a[c^3] gains 2
			// and a[c^3 ^ j*(c^j)] gains 1 for every j in 1..Base-1 except c.
			get
			{
				// for each point on the base curve, get the order
				uint[] a = new uint[Base];
				uint r = 1;
				for (; r < Base; r++)
					a[r] = 2;
				for (uint c = 1; c < Base; c++)
				{
					uint i = log[c];
					// c^3 is found as alog[3*log[c] mod BaseM1].
					uint b = alog[3 * i % BaseM1]; // point of order 3
					a[b] += 2;
					uint j = 1;
					// The j loop is split around c because c^j would be 0 there, and log[0] is
					// only a sentinel.
					for (; j < c; j++)
					{
						uint m = (uint)log[j] + log[c ^ j];
						// Two logs sum to less than 2*BaseM1, so a single subtraction reduces the
						// exponent mod BaseM1.
						if (m >= BaseM1)
							m -= BaseM1;
						r = b ^ alog[m];
						a[r] += 1;
					}
					j = c + 1;
					for (; j < Base; j++)
					{
						uint m = (uint)log[j] + log[c ^ j];
						if (m >= BaseM1)
							m -= BaseM1;
						r = b ^ alog[m];
						a[r] += 1;
					}
				}
				return a;
			}
		} // CurveOrder

		// IClonable interface

		public object Clone()
		{
			return new SmallField(this);
		} // Clone
	}

	// element of a field
	internal class FieldElement : ICloneable
	{
		public Field f;
		public uint[] v = new uint[2 * Constants.MaxK];

		// Clone constructor
		protected FieldElement(FieldElement fe)
		{
			// copy everything
			f = (Field)fe.f.Clone();
			v = (uint[])fe.v.Clone();
		} // FieldElement

		// General Constructor
		public FieldElement()
		{
			v[0] = 0;
		} // FieldElement

		public FieldElement(Field fp)
		{
			f = fp;
			v[0] = 0;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		/// <summary>
		/// Compares element contents through Field.Equal, whereas Equals and GetHashCode keep
		/// reference behaviour.
		/// </summary>
		public static bool operator !=(FieldElement y, FieldElement x)
		{
			return (!Field.Equal(y.v, x.v));
		}

		public static bool operator ==(FieldElement y, FieldElement x)
		{
			return (Field.Equal(y.v, x.v));
		}

		// equality test with special values
		public static bool operator !=(FieldElement y, uint x)
		{
			// Matches 0 when v[0] is 0, and matches 1 when v[1] is 1.
			return (y.v[0] != 0 || x != 0) && (y.v[1] != 1 || !(x == y.v[1]));
		}

		public static bool operator ==(FieldElement y, uint x)
		{
			return (y.v[0] == 0 && x == 0) || (y.v[1] == 1 && x == y.v[1]);
		}

		// addition
		public static FieldElement operator +(FieldElement x, FieldElement y)
		{
			return new FieldElement(x.f) { v = x.f.Add(y.v, x.v) };
		} // operator +

		public static FieldElement operator *(FieldElement x, FieldElement y)
		{
			FieldElement r = new FieldElement(x.f);
			r.v = x.f.Mul(y.v, x.v);
			// Products are reduced here, unlike sums in operator +.
			x.f.Reduce(r.v);
			return r;
		} // operator *

		// division
		public static FieldElement operator /(FieldElement y, FieldElement x)
		{
			FieldElement r = new FieldElement(x.f);
			uint[] p = new uint[2 * Constants.MaxK]; // inverse of x

			// use invert
			p = x.f.Inverse(x.v);

			// put into F
			r.v = x.f.Mul(y.v, p);
			x.f.Reduce(r.v);
			return r;
		} // operator /

		public static FieldElement Sqrt(FieldElement x)
		{
			FieldElement r = new FieldElement(x.f);
			x.f.Sqrt(x.v, r.v);
			return r;
		} // Sqrt

		// IClonable interface

		public object Clone()
		{
			return new FieldElement(this);
		} // Clone        
	}

	// point on a curve
	internal class Point : ICloneable
	{
		public Curve c;
		public FieldElement x, y;

		public Point()
		{
		} // Point

		// clone constructor
		protected Point(Point p)
		{
			// The clone shares the curve but gets its own copies of both coordinates.
			c = p.c;
			x = (FieldElement)p.x.Clone();
			y = (FieldElement)p.y.Clone();
		} // Point

		// basic constructor
		public Point(Curve cp)
		{
			// A Curve is passed where a Field is expected, so both coordinates belong to the
			// curve's field.
			x = new FieldElement(cp);
			y = new FieldElement(cp);
			c = cp;
		} // Point

		// multiply a point by an integer 
		public static Point operator *(BigInt k, Point p)
		{
			return Curve.Mul(p, k);
		} // operator *

		// point addition
		public static Point operator +(Point p, Point q)
		{
			return p.c.Add(p, q);
		} // operator +

		// point subtraction
		public static Point operator -(Point p, Point q)
		{
			return p.c.Sub(p, q);
		} // Sub

		// IClonable interface
		public object Clone()
		{
			return new Point(this);
		} // Clone
	}

	// curve parameter
	internal class CurveParameter : ICloneable
	{
		public uint l, k, t;
		public uint root, b;
		public uint nso, ntf;

		public CurveParameter()
		{
		} // CurveParameter

		protected CurveParameter(CurveParameter cp)
		{
			l = cp.l;
			k = cp.k;
			t = cp.t;
			root = cp.root;
			b = cp.b;
			nso = cp.nso;
			ntf = cp.ntf;
		} // CurveParameter

		public CurveParameter(uint lp, uint kp, uint tp, uint rootp, uint bp, uint nsop, uint ntfp)
		{
			l = lp;
			k = kp;
			t = tp;
			root = rootp;
			b = bp;
			nso = nsop;
			ntf = ntfp;
		} // CurveParameter

		// IClonable interface
		public object Clone()
		{
			return new CurveParameter(this);
		} // Clone
	}

	// full curve parameter
	internal class FullCurveParameter : CurveParameter, ICloneable
	{
		public BigInt tm;  // extra stuff for curve order
		public BigInt p0, p1;

		public FullCurveParameter(CurveParameter bp)
		{
			// initialize as you would a standard cp
			l = bp.l;
			k = bp.k;
			t = bp.t;
			root = bp.root;
			b = bp.b;
			nso = bp.nso;
			ntf = bp.ntf;
			//   initialize our extra data
			p0 = (BigInt)0;
			p1 = (BigInt)0;
			tm = (BigInt)0;
		} /* FullCurveParameter */


		protected FullCurveParameter(FullCurveParameter fcp)
			: base(fcp)
		{
			tm = (BigInt)(fcp.tm.Clone());
			p0 = (BigInt)(fcp.p0.Clone());
			p1 = (BigInt)(fcp.p1.Clone());
		} // FullCurveParameter

		// IClonable interface

		public object Clone()
		{
			return new FullCurveParameter(this);
		} // Clone
	}

}
