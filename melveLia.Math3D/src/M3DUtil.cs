/*
 * Small helpers for point arrays and masked statistics. The point helpers copy a sequence into a
 * new array, transforming or flattening each point on the way. The statistics helpers walk a slice
 * of an array from its end to its start. They include an element only when no mask is given or its
 * mask entry is true, and they return 0 when nothing is included.
 */
using System.Collections;
using System.Collections.Generic;

namespace melveLia.Math3D {
	/// <summary>
	/// Central static helper utility class
	/// </summary>
	public static class M3DUtil {
		/// <summary>
		/// This method will Transform a sequence of Point3D with the given Matrix.
		/// </summary>
		/// <param name="m">The Matrix you want to transform with.</param>
		/// <param name="points">The data which will be transformed.</param>
		/// <returns>The result.</returns>
		public static Point3D[] TransformPoints(Matrix4 m, IEnumerable<Point3D> points) {
			ArrayList result = new ArrayList();
			// A null or identity matrix skips the multiplication; either way a new array is
			// returned.
			if ( (m == null) || m.IsIdentity ) {
				foreach ( Point3D p in points ) {
					result.Add(p);
				}
			}
			else {
				foreach ( Point3D p in points ) {
					result.Add(m * p);
				}
			}
			return result.ToArray(typeof(Point3D)) as Point3D[];
		}

		public static Point2D[] ToPoint2D(IEnumerable<Point3D> points) {
			ArrayList ps = new ArrayList();
			foreach ( Point3D p in points ) {
				// Z is dropped.
				ps.Add(Point2D.From(p.X, p.Y));
			}
			return ps.ToArray(typeof(Point2D)) as Point2D[];
		}

		public static void MeanStdDev(float[] data, bool[] mask, int startIndex, int count, out float mean, out float dev) {
			// Only an empty data array is checked here. An empty slice or an all-false mask leaves
			// both sums at 0 and also returns mean 0 and deviation 0.
			if ( data.Length == 0 ) {
				mean = dev = 0;
				return;
			}
			float vMean = 0, vDev = 0;
			int vCounter = 0;
			// When a mask is given it is indexed like data, so it must cover startIndex through
			// startIndex + count - 1.
			int vStart = startIndex, vEnd = vStart + count;
			if ( mask == null ) {
				for ( int index = vEnd - 1; index >= vStart; --index ) {
					vMean += data[index];
					++vCounter;
				}
			}
			else {
				for ( int index = vEnd - 1; index >= vStart; --index ) {
					if ( mask[index] ) {
						vMean += data[index];
						++vCounter;
					}
				}
			}
			if ( vCounter > 0 ) vMean /= vCounter;

			if ( mask == null ) {
				for ( int index = vEnd - 1; index >= vStart; --index ) {
					vDev += (vMean - data[index]) * (vMean - data[index]);
				}
			}
			else {
				for ( int index = vEnd - 1; index >= vStart; --index ) {
					if ( mask[index] ) {
						vDev += (vMean - data[index]) * (vMean - data[index]);
					}
				}
			}

			// Population deviation: it divides by the number of included elements, not that number
			// minus one. Example: data {1,2,3} with mask {true,false,true} gives mean 2 and
			// deviation 1.
			if ( vCounter > 0 ) vDev /= vCounter;

			mean = vMean;
			dev = (float)System.Math.Sqrt(vDev);
		}

		public static void MeanStdDev(float[] data, bool[] mask, out float mean, out float dev) {
			MeanStdDev(data, mask, 0, data.Length, out mean, out dev);
		}

		public static float MeanOf(float[] data, bool[] mask, int startIndex, int count) {
			float vMean = 0;
			int vCounter = 0;
			int vStart = startIndex, vEnd = vStart + count;
			for ( int index = vEnd - 1; index >= vStart; --index ) {
				if ( mask == null || mask[index] ) {
					vMean += data[index];
					++vCounter;
				}
			}
			// If no element was included the result is 0.
			if ( vCounter != 0 ) {
				vMean /= vCounter;
				return vMean;
			}
			return 0;
		}

		public static float MeanOf(float[] data, bool[] mask) {
			return MeanOf(data, mask, 0, data.Length);
		}

		public static int SumOf(bool[] data, bool[] mask, int startIndex, int count) {
			int vCounter = 0;
			int vStart = startIndex, vEnd = vStart + count;
			for ( int index = vEnd - 1; index >= vStart; --index ) {
				if ( mask == null || mask[index] ) {
					// Counts the true entries of data among the positions the mask selects.
					if ( data[index] ) ++vCounter;
				}
			}
			return vCounter;
		}

		public static int SumOf(bool[] data, bool[] mask) {
			return SumOf(data, mask, 0, data.Length);
		}

	}
}
