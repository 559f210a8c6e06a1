/*
 * Estimates a 2D transform made of a translation, one rotation angle and a uniform scale that maps
 * one point set onto a matched point set in the same order. FindAffine2DTransform first aligns the
 * centroids to get a translation. If the Attr flags ask for it, it then derives a rotation from
 * summed cross products and a scale from summed squared distances. Each of these steps recomputes
 * the translation so that the source centroid still lands on the target centroid. The result is a
 * Transform2D, which can produce a matrix and report the mean squared reprojection error over
 * point pairs.
 */
using System;
using System.Diagnostics;

namespace melveLia.Math3D {
	/// <summary>
	/// The class that calculate the common movement module from a group of points.
	/// 
	/// </summary>
	public static class GeometricTransformEstimator {
		[DebuggerDisplay("Translate:{Translate} Rotation:{RotationDeg}° Scale:{Scale}")]
		public class Transform2D {
			/// <summary>
			/// Applied after rotation and scale, as ToMatrix shows.
			/// </summary>
			public Point2D Translate;
			public Point2D Scale;
			/// <summary>
			/// In radians; RotationDeg and ToString convert it to degrees.
			/// </summary>
			public float Rotation;//rad

			public Transform2D() {
			}
			public Transform2D(Point2D translate, float rad, Point2D scale) {
				Translate = translate;
				Scale = scale;
				Rotation = rad;
			}

			/// <summary>
			/// Gets the degree of the Rotation.
			/// </summary>
			/// <returns>The 2D rotation degree.</returns>
			public float RotationDeg {
				[DebuggerStepThrough]
				get {
					return (float)(Rotation * 180.0F / Math.PI);
				}
			}

			/// <summary>
			/// Convert to 3D matrix.
			/// </summary>
			/// <returns>Calculated Matrix with assumption z=0</returns>
			public Matrix4 ToMatrix() {
				float sinF = (float)Math.Sin(Rotation);
				float cosF = (float)Math.Cos(Rotation);
				float sx = Scale.X;
				float sy = Scale.Y;
				// The X column is scaled by Scale.X and the Y column by Scale.Y before rotation,
				// and Z passes through unchanged.
				return Matrix4.Matrix3x4(cosF * sx, -sinF * sy, 0, Translate.X,
										 sinF * sx,  cosF * sy, 0, Translate.Y,
										         0,			 0, 1,			0			);
			}

			public Matrix4 ToMatrix2x3() {
				float sinF = (float)Math.Sin(Rotation);
				float cosF = (float)Math.Cos(Rotation);
				float sx = Scale.X;
				float sy = Scale.Y;
				return Matrix4.Matrix2x3(cosF * sx, -sinF * sy, Translate.X,
										 sinF * sx, cosF * sy, Translate.Y);
			}

			/// <summary>
			/// Gets the re-projection error based on the optimal matrix.
			/// </summary>
			/// <param name="fromPoints">The points that transform from.</param>
			/// <param name="toPoints">The points that transform to.</param>
			/// <returns>The mean squared error.</returns>
			public float ReprojectError(Point2D[] fromPoints, Point2D[] toPoints) {
				// Empty input returns 0 instead of dividing by zero; toPoints must be at least as
				// long as fromPoints.
				if ( fromPoints.Length == 0 ) return 0F;
				float err = 0;
				Matrix4 m = ToMatrix2x3();
				for ( int index = fromPoints.Length - 1; index >= 0; --index ) {
					// Squared distance between each target and its transformed source, summed and
					// then divided by the point count to give the mean.
					err += (toPoints[index] - m.TransformAffinePoint2D(fromPoints[index])).LengthSquared;
				}
				return err / fromPoints.Length;
			}
			/// <summary>
			/// Same as the 2D overload but through the 3x4 matrix, so Z is carried unchanged and
			/// any difference in Z adds to the error.
			/// </summary>
			public float ReprojectError(Point3D[] fromPoints, Point3D[] toPoints) {
				if ( fromPoints.Length == 0 ) return 0F;
				float err = 0;
				Matrix4 m = ToMatrix();
				for ( int index = fromPoints.Length - 1; index >= 0; --index ) {
					err += (toPoints[index] - m.TransformAffinePoint3D(fromPoints[index])).LengthSquared;
				}
				return err / fromPoints.Length;
			}

			/// <summary>
			/// Gets the debug string for NUnit test.
			/// </summary>
			/// <returns>The display string.</returns>
			/// <example>
			/// <![CDATA[
			/// R:?.???°  T:?.????; ?.????  S:?.????; ?.????
			/// ]]>
			/// </example>
			public override string ToString() {
				return string.Format("R:{0:0.000}°  T:{1:0.0000}; {2:0.0000}  S:{3:0.0000}; {4:0.0000}", this.Rotation * 180.0F / Math.PI, this.Translate.X, this.Translate.Y, this.Scale.X, this.Scale.Y);
			}
		}

		/// <summary>
		/// The bit mask option that user choose to estimate.
		/// </summary>
		[Flags]
		public enum Attr {
			None = 0,
			/// <summary>
			/// Calculate the "translation" component.
			/// </summary>
			Translate = 1,
			/// <summary>
			/// Calculate the "rotation" component.
			/// </summary>
			Rotation = 2,
			/// <summary>
			/// Calculate the "scale" component.
			/// </summary>
			Scale = 4
		}

		/// <summary>
		/// Rotates p by the angle whose sine and cosine are given, using the same rotation as
		/// ToMatrix without scale.
		/// </summary>
		private static Point2D RotatePoint(float sinF, float cosF, Point2D p) {
			return new Point2D(cosF * p.X - sinF * p.Y, cosF * p.Y + sinF * p.X);
		}


		/// <summary>
		/// Find a 2D Affine Transformation from a set of points.
		/// </summary>
		/// <param name="fromPoints">The points that transform from.</param>
		/// <param name="toPoints">The points that transform to.</param>
		/// <param name="count">The count of points participate the calculation.</param>
		/// <param name="attr">Estimate attribute.</param>
		/// <returns>The result structure.</returns>
		public static Transform2D FindAffine2DTransform(Point2D[] fromPoints, Point2D[] toPoints, int count, Attr attr) {
			// Only the first count points of each array are used, and toPoints needs at least
			// count entries. A count of 0 divides by zero at the centroid step.
			Point2D center1 = Point2D.Origin, center2 = Point2D.Origin;
			Point2D trans = Point2D.Origin, scale = new Point2D(1.0F, 1.0F);
			float cosF = 1.0F, rotRad = 0, sinF = 0;

			// Find the gravity center of the one and two.
			for ( int i = 0; i < count; ++i ) {
				center1 += fromPoints[i];
				center2 += toPoints[i];
			}

			center1 /= count;
			center2 /= count;
			// The translation stays a plain centroid difference unless the rotation or scale steps
			// below refine it; the Translate flag itself is never consulted.
			trans = center2 - center1;

			// Generate rotation and scale matrices
			// Rotation Radian = sin(ThetaRad) = ( a * d - b * c ) / ( sqrt ( ( a ^ 2 + b ^ 2 ) * (  c ^ 2 + d ^ 2 )  )).
			if ( (attr & Attr.Rotation) != 0 ) {
				float crossMul = 0, dotMul = 0;
				float divisor = 0;
				for ( int index = 0; index < count; index++ ) {
					Point2D from_V = fromPoints[index] - center1;
					Point2D to_V = toPoints[index] - center2;
					// Following the formula above, summing Det over centred pairs and dividing by
					// the summed magnitude products gives a weighted mean sine. Example: from
					// (1,0),(-1,0) to (0,1),(0,-1), both pairs contribute 1 and the divisor is 2,
					// so the sine is 1 and the angle 90°.
					crossMul += Point2D.Det(from_V, to_V);
					dotMul += from_V.X * to_V.X + from_V.Y * to_V.Y;
					divisor += (float)Math.Sqrt(to_V.LengthSquared * from_V.LengthSquared);
				}
				// If every point sits on its centroid, the divisor stays at zero and the rotation
				// stays 0.
				if ( divisor > float.Epsilon ) {
					sinF = crossMul / divisor;
					// cosF takes the sign of the summed dot products, so a 135° turn, for example,
					// is reported as 135° and not as 45°.
					cosF = (float)Math.Sqrt(1.0F - sinF * sinF);
					if ( dotMul < 0 ) cosF = -cosF;
					// The term added to trans below equals center1 minus center1 rotated about the
					// origin. trans therefore becomes center2 minus the rotated center1, so
					// rotating the source and then translating puts its centroid on center2.
					rotRad = (float)Math.Atan2(sinF, cosF);
					// Add a new rotation
					trans += new Point2D(
						(1.0F - cosF) * center1.X + sinF * center1.Y,
						(1.0F - cosF) * center1.Y - sinF * center1.X);
				}
			}

			// Generate scale matrices.
			// Caution: here we don't store the non-uniform scale  factor.
			// Theta Radian * Lamda = Theta, cos(ThetaRad)
			// ( a * c + b * d + d * e + f * g + ... + v * c + w * d) / ( a * a + b * b + c * c + d * d + .... + v * v + w * w)
			// = Numerator / Denominator;
			if ( (attr & Attr.Scale) != 0 ) {
				float denominator = 0;
				float numerator = 0;
				Point2D sumedvec = Point2D.Origin;
				for ( int index = 0; index < count; index++ ) {
					Point2D V = RotatePoint(sinF, cosF, fromPoints[index]);
					Point2D to_V = toPoints[index] - center2;
					sumedvec += V;
					V -= RotatePoint(sinF, cosF, center1);
					denominator += V.LengthSquared;
					numerator += to_V.LengthSquared;
				}

				// Both sums must exceed float.Epsilon; otherwise the scale stays (1,1) and the
				// translation is left as it was.
				if ( denominator > float.Epsilon && numerator > float.Epsilon ) {

					// Uniform scale as the square root of the ratio of the summed squared spreads,
					// each taken about its own centroid. Targets spread twice as far give a
					// numerator four times the denominator, so the scale is 2.
					float scaleF = (float)Math.Sqrt(numerator / denominator);
					scale.X = scale.Y = scaleF;

					// Add a new scale to the translation.
					sumedvec /= count;
					// sumedvec becomes the mean of the rotated source points multiplied by the
					// uniform scale. Subtracting it from center2 rebuilds the translation so that
					// the scaled, rotated centroid lands on center2.
					sumedvec *= scale;
					trans = center2 - sumedvec;
				}
			}
			return new Transform2D(trans, rotRad, scale);
		}

		/// <summary>
		/// Find a 2D Affine Transformation from a set of points.
		/// </summary>
		/// <param name="fromPoints">The points that transform from.</param>
		/// <param name="toPoints">The points that transform to.</param>
		/// <param name="attr">Estimate attribute.</param>
		/// <returns>The result structure.</returns>
		public static Transform2D FindAffine2DTransform(Point2D[] fromPoints, Point2D[] toPoints, Attr attr) {
			// Uses every point; toPoints must be at least as long as fromPoints.
			return FindAffine2DTransform(fromPoints, toPoints, fromPoints.Length, attr);
		}
	}
}
