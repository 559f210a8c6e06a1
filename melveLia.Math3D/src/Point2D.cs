/*
 * A 2D point or vector as a value type with public float fields. Copies are independent, and the
 * zero default is the origin. Arithmetic works per component, the product of two points included,
 * and == compares exactly.
 */
using System;

namespace melveLia.Math3D {
	public struct Point2D {
		/// <summary>
		/// (0,0).
		/// </summary>
		public static readonly Point2D Origin = new Point2D(0, 0);

		public float X, Y;

		public Point2D(float x, float y) {
			X = x;
			Y = y;
		}

		public static Point2D From(float x, float y) {
			return new Point2D(x, y);
		}

		/// <summary>
		/// X² + Y².
		/// </summary>
		public float LengthSquared {
			get { return X * X + Y * Y; }
		}

		/// <summary>
		/// The 2D cross product a.X·b.Y − a.Y·b.X: Det((1,0),(0,1)) = +1.
		/// </summary>
		public static float Det(Point2D a, Point2D b) {
			return a.X * b.Y - a.Y * b.X;
		}

		public static Point2D operator +(Point2D a, Point2D b) {
			return new Point2D(a.X + b.X, a.Y + b.Y);
		}
		public static Point2D operator -(Point2D a, Point2D b) {
			return new Point2D(a.X - b.X, a.Y - b.Y);
		}
		/// <summary>
		/// Per-component product: (2,3)·(4,5) = (8,15).
		/// </summary>
		public static Point2D operator *(Point2D a, Point2D b) {
			return new Point2D(a.X * b.X, a.Y * b.Y);
		}
		public static Point2D operator /(Point2D a, float b) {
			return new Point2D(a.X / b, a.Y / b);
		}

		/// <summary>
		/// Exact component comparison with no tolerance.
		/// </summary>
		public static bool operator ==(Point2D a, Point2D b) {
			return a.X == b.X && a.Y == b.Y;
		}
		public static bool operator !=(Point2D a, Point2D b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Point2D && (Point2D)obj == this;
		}

		public override int GetHashCode() {
			return X.GetHashCode() + Y.GetHashCode();
		}

		/// <summary>
		/// "x; y" with three decimals in the current culture.
		/// </summary>
		public override string ToString() {
			return String.Format("{0:0.000}; {1:0.000}", X, Y);
		}
	}
}
