/*
 * A 3D point or vector as a value type with public float fields. Copies are independent, and the
 * zero default is the origin. Arithmetic works per component, == compares exactly, and ToString
 * gives the bare text "x; y; z" with three decimals, to which callers add brackets.
 */
using System;

namespace melveLia.Math3D {
	public struct Point3D {
		/// <summary>
		/// (0,0,0).
		/// </summary>
		public static readonly Point3D Origin = new Point3D(0, 0, 0);
		/// <summary>
		/// (1,0,0), the fallback axis for rotations without a direction.
		/// </summary>
		public static readonly Point3D UnitX = new Point3D(1, 0, 0);

		public float X, Y, Z;

		public Point3D(float x, float y, float z) {
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>
		/// Takes X and Y from xy and adds z.
		/// </summary>
		public Point3D(Point2D xy, float z) : this(xy.X, xy.Y, z) {
		}

		public static Point3D From(float x, float y, float z) {
			return new Point3D(x, y, z);
		}

		/// <summary>
		/// X² + Y² + Z².
		/// </summary>
		public float LengthSquared {
			get { return X * X + Y * Y + Z * Z; }
		}

		/// <summary>
		/// Drops Z.
		/// </summary>
		public Point2D ToXY() {
			return new Point2D(X, Y);
		}

		/// <summary>
		/// Right-handed cross product a × b: Cross((1,0,0),(0,1,0)) = (0,0,1).
		/// </summary>
		public static Point3D Cross(Point3D a, Point3D b) {
			return new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		/// <summary>
		/// Euclidean distance |a − b|.
		/// </summary>
		public static float Distance(Point3D a, Point3D b) {
			return (float)Math.Sqrt((a - b).LengthSquared);
		}

		public static Point3D operator +(Point3D a, Point3D b) {
			return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}
		public static Point3D operator -(Point3D a, Point3D b) {
			return new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}
		public static Point3D operator -(Point3D a) {
			return new Point3D(-a.X, -a.Y, -a.Z);
		}
		public static Point3D operator *(Point3D a, float b) {
			return new Point3D(a.X * b, a.Y * b, a.Z * b);
		}
		public static Point3D operator /(Point3D a, float b) {
			return new Point3D(a.X / b, a.Y / b, a.Z / b);
		}

		/// <summary>
		/// Exact component comparison with no tolerance.
		/// </summary>
		public static bool operator ==(Point3D a, Point3D b) {
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}
		public static bool operator !=(Point3D a, Point3D b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Point3D && (Point3D)obj == this;
		}

		public override int GetHashCode() {
			return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();
		}

		/// <summary>
		/// "x; y; z" with three decimals in the current culture, without brackets.
		/// </summary>
		public override string ToString() {
			return String.Format("{0:0.000}; {1:0.000}; {2:0.000}", X, Y, Z);
		}
	}
}
