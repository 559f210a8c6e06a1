/*
 * Shared assertions that the Math3D tests import with using static: points, matrix rows and
 * quaternions are compared component by component to 4 decimal places. Invariant runs a
 * text-producing callback under the invariant culture.
 */
using System;
using System.Globalization;
using System.Threading;
using melveLia.Math3D;
using Xunit;

namespace tests.Math3D {
	/// <summary>
	/// Tolerance comparisons (4 decimals) and invariant-culture text for the Math3D tests.
	/// </summary>
	static class Check {
		public static void Near(float x, float y, float z, Point3D p) {
			Assert.Equal(x, p.X, 4);
			Assert.Equal(y, p.Y, 4);
			Assert.Equal(z, p.Z, 4);
		}

		public static void Row(Matrix4 m, int row, params float[] values) {
			// values needs at least four entries, one per column.
			for ( int c = 0; c < 4; c++ ) Assert.Equal(values[c], m[row, c], 4);
		}

		public static void Quat(float w, float x, float y, float z, Quaternion q) {
			Assert.Equal(w, q.W, 4);
			Assert.Equal(x, q.X, 4);
			Assert.Equal(y, q.Y, 4);
			Assert.Equal(z, q.Z, 4);
		}

		public static string Invariant(Func<string> text) {
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			// finally puts the old culture back even when text throws.
			try { return text(); }
			finally { Thread.CurrentThread.CurrentCulture = old; }
		}
	}
}
