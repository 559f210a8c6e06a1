/*
 * Pins Math3D cases that are easy to get backwards: which side a row point lands on in a product,
 * signs in matrix text, and the fixed point of ShiftedOperation. It also covers a scale-only 2D
 * fit, slerp between equal quaternions, and rotation about an anchor through
 * Matrix4ModifierComponent.
 */
using System;
using System.Collections.Generic;
using melveLia.Math3D;
using Xunit;
using static tests.Math3D.Check;
using Attr = melveLia.Math3D.GeometricTransformEstimator.Attr;

namespace tests.Math3D {
	/// <summary>
	/// Details of the Math3D library that are easy to get wrong: products with a row point, matrix
	/// text with minus signs, shifting by a matrix, scale fits off the origin, slerp of a quaternion
	/// with itself and turns about an anchor.
	/// </summary>
	public class Math3DEdgeCaseTests {
		static readonly Point3D ex = new Point3D(1, 0, 0);

		[Fact]
		public void MatrixTimesRowPointIsTheOuterProductWithColumn0() {
			// Identity's column 0 is (1,0,0,0), so the outer product puts the row point in row 0
			// and zeros everywhere else.
			Matrix4 m = Matrix4.Identity * new TransposePoint4D(1, 2, 3, 4);
			Row(m, 0, 1, 2, 3, 4);
			for ( int r = 1; r < 4; r++ ) Row(m, r, 0, 0, 0, 0);
		}

		[Fact]
		public void RowPointTimesMatrixKeepsW() {
			TransposePoint4D p = new TransposePoint4D(1, 2, 3, 4) * Matrix4.Identity;
			Assert.Equal(new[] { 1f, 2, 3, 4 }, new[] { p.X, p.Y, p.Z, p.W });
		}

		[Fact]
		public void MatrixTextKeepsMinusSigns() {
			// The expected rows show three decimals, each field padded to eight characters, commas
			// between fields and a newline between rows, with the translation in the last column.
			string[] rows = Invariant(() => Matrix4.TranslationMatrix(-1, -2.5f, 0).ToString(3, 4)).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal("   1.000,    0.000,    0.000,   -1.000", rows[0]);
			Assert.EndsWith("-2.500", rows[1]);
		}

		[Fact]
		public void ShiftedOperationByMatrixActsAboutTheShiftedPoint() {
			Matrix4 byMatrix = Matrix4.ShiftedOperation(Matrix4.ScaleMatrix(2), Matrix4.TranslationMatrix(1, 0, 0));
			// Shifting by a translation matrix equals shifting by the point. The fixed point is
			// (-1,0,0): it maps to itself, while the origin, one unit from it, lands two units
			// away at (1,0,0).
			Assert.True(byMatrix == Matrix4.ShiftedOperation(Matrix4.ScaleMatrix(2), ex));
			Near(1, 0, 0, byMatrix * Point3D.Origin);
			Near(-1, 0, 0, byMatrix * new Point3D(-1, 0, 0));
		}

		[Fact]
		public void ScaleFitWorksOffTheOrigin() {
			Point2D[] from = { new Point2D(0, 0), new Point2D(1, 0) }, to = { new Point2D(10, 10), new Point2D(12, 10) };
			// Unit distance becomes 2, so the scale is 2. The fit with only Attr.Scale still
			// yields translation (10,10) and zero error.
			GeometricTransformEstimator.Transform2D t = GeometricTransformEstimator.FindAffine2DTransform(from, to, Attr.Scale);
			Assert.Equal(2, t.Scale.X, 4);
			Assert.Equal(10, t.Translate.X, 4);
			Assert.Equal(10, t.Translate.Y, 4);
			Assert.Equal(0, t.ReprojectError(from, to), 4);
		}

		[Fact]
		public void SlerpAndEqualsOfAQuaternionWithItself() {
			Quaternion q = Quaternion.FromAxisAngle(new Point3D(0, 0, 1), 0.6f);
			// Halfway between q and itself is q: a 0.6 rad turn gives w = cos 0.3 = 0.9553 and z =
			// sin 0.3 = 0.2955.
			Quat(0.9553f, 0, 0, 0.2955f, Quaternion.Slerp(q, q, 0.5));
			Assert.True(q.Equals(q, 1e-3f));
		}

		[Fact]
		public void EulerAnglesKeepTheAnchorFixed() {
			Matrix4ModifierComponent mod = new Matrix4ModifierComponent();
			mod.RotationAnchor = ex;
			// This is +90° about z around (1,0,0). The origin sits at (-1,0,0) from the anchor,
			// turns to (0,-1,0) and ends at (1,-1,0), while Translation3D stays zero.
			mod.EulerAnglesDeg = new Point3D(0, 0, 90);
			Near(1, 0, 0, mod.Matrix * ex);
			Near(1, -1, 0, mod.Matrix * Point3D.Origin);
			Near(0, 0, 0, mod.Translation3D);
		}

		[Fact]
		public void AppendedMatrixPivotsAboutTheAnchor() {
			Matrix4ModifierComponent mod = new Matrix4ModifierComponent();
			mod.RotationAnchor = ex;
			Matrix4 rz = Matrix4.Identity;
			rz.RotationZ((float)(Math.PI / 2));
			// Appending a plain z rotation is also pivoted about the anchor, giving the same
			// result as the Euler angles.
			mod.MultiplyMatrix(rz, Matrix4Order.Append);
			Near(1, 0, 0, mod.Matrix * ex);
			Near(1, -1, 0, mod.Matrix * Point3D.Origin);
		}
	}
}
