/*
 * Exercises each area of the Math3D library with small cases whose results can be worked by hand:
 * matrix construction and algebra, building and applying transforms, quaternions and rotation
 * vectors, and rigid poses. It also covers Plücker line matrices, the rolling-shutter model, 2D
 * transform fitting, the trackball, camera location with the matrix modifier, and masked
 * statistics. Comparisons go through Check to 4 decimals, and texts are produced under the
 * invariant culture.
 */
using System;
using System.Drawing;
using melveLia.Math3D;
using Xunit;
using static tests.Math3D.Check;
using Attr = melveLia.Math3D.GeometricTransformEstimator.Attr;

namespace tests.Math3D {
	/// <summary>
	/// One test per area of the Math3D library.
	/// </summary>
	public class Math3DTests {
		static readonly Point3D ex = new Point3D(1, 0, 0), ey = new Point3D(0, 1, 0), ez = new Point3D(0, 0, 1);
		/// <summary>
		/// q turns 90° about z and so maps ex to ey; several tests reuse it.
		/// </summary>
		static readonly Quaternion q = Quaternion.FromAxisAngle(ez, Math.PI / 2);

		[Fact]
		public void MatrixConstructionAndAlgebra() {
			// The six values fill a 2×3 block row by row. The asserted rows keep zero in column 3,
			// and row 3 is (0,0,0,1).
			Matrix4 m = new Matrix4(2, 3, new float[] { 1, 2, 3, 4, 5, 6 });
			Row(m, 0, 1, 2, 3, 0);
			Row(m, 1, 4, 5, 6, 0);
			Row(m, 3, 0, 0, 0, 1);
			Near(-5, 0, 0, Matrix4.TranslationMatrix(5, 0, 0).Inverse().T3D);
			// Inverting a default Matrix4 throws a plain Exception with this message.
			Assert.Equal("Inverse of matrix failed", Assert.Throws<Exception>(() => new Matrix4().Inverse()).Message);
			// This is a 2×2 block [[1,2],[3,4]] over the identity: the trace is 1+4+1+1 = 7, and
			// the transpose brings the 3 to [0,1].
			Matrix4 a = new Matrix4(new float[] { 1, 2, 0, 0, 3, 4, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
			Assert.True((a * a.Inverse()).IsIdentity);
			Assert.Equal(7, a.Trace, 4);
			Assert.Equal(3, a.Transpose()[0, 1]);
			// ex scales to (2,0,0) and then shifts to (5,0,0), so in this product the left factor
			// acts first.
			Near(5, 0, 0, (Matrix4.ScaleMatrix(2) * Matrix4.TranslationMatrix(3, 0, 0)) * ex);
			// Adding a scalar adds it to every element, so an off-diagonal 0 becomes 1.
			Assert.Equal(1, (Matrix4.Identity + 1f)[0, 1]);
		}

		[Fact]
		public void BuildingTransformsAndMappingPoints() {
			Matrix4 m = Matrix4.Identity;
			m.RotationZ((float)(Math.PI / 2));
			Near(0, 1, 0, m * ex);
			Matrix4 append = Matrix4.ScaleMatrix(2), prepend = Matrix4.ScaleMatrix(2);
			append.Translate(3, 0, 0, Matrix4Order.Append);
			prepend.Translate(3, 0, 0, Matrix4Order.Prepend);
			// Append runs the shift after the scale, giving 2 + 3 = 5; Prepend runs it before,
			// giving (1 + 3) × 2 = 8.
			Near(5, 0, 0, append * ex);
			Near(8, 0, 0, prepend * ex);
			// The 2×3 form carries translation (5,7) and takes (1,1) to (6,8).
			Point2D p2 = Matrix4.Matrix2x3(1, 0, 5, 0, 1, 7).Transform3x3Point(new Point2D(1, 1));
			Assert.Equal(new Point2D(6, 8), p2);
			Matrix4 persp = Matrix4.Identity;
			// A last row of (0,0,1,0) sets w to z, and TransformPoint divides by it: (2,4,2) / 2 =
			// (1,2,1).
			persp.Rows[3] = new Point4D(0, 0, 1, 0);
			Near(1, 2, 1, persp.TransformPoint(new Point3D(2, 4, 2)));
			// w = 0 marks a direction, which translation leaves unchanged.
			Point4D p4 = Matrix4.TranslationMatrix(1, 2, 3) * new Point4D(1, 1, 1, 0);
			Assert.Equal(new Point4D(1, 1, 1, 0), p4);
			// A column point times the matrix puts the point in column 0, the mirror of the
			// row-point case in the edge-case tests.
			Matrix4 outer = new Point4D(1, 2, 3, 4) * Matrix4.Identity;
			Assert.Equal(new Point4D(1, 2, 3, 4), outer.GetColumn(0));
			Assert.Equal(new Point4D(0, 0, 0, 0), outer.GetColumn(1));
			Matrix4 shifted = Matrix4.ShiftedOperation(Matrix4.ScaleMatrix(2), ex);
			Near(-1, 0, 0, shifted * new Point3D(-1, 0, 0));
			Near(1, 0, 0, shifted * Point3D.Origin);
			// The cross matrix of ez gives ez × ex = ey.
			Near(0, 1, 0, Matrix4.CrossMatrix(ez) * ex);
			Near(0, 1, 0, Matrix4.RotationMatrix((float)(Math.PI / 2), ez) * ex);
			// For the all-ones point the skew adds 2 to y and 3 to z.
			Near(1, 3, 4, Matrix4.SkewMatrix(0, 2, 3) * new Point3D(1, 1, 1));
		}

		[Fact]
		public void InspectingAndPrintingAMatrix() {
			Matrix4 m = Quaternion.FromEulerAnglesInDeg(30, 0, 0).ToRotationMatrix4();
			Near(30, 0, 0, m.EulerAnglesDeg);
			// A 30° turn about x takes ey to (0, cos 30°, sin 30°).
			Near(0, 0.8660f, 0.5f, m * ey);
			Assert.Contains("Rotation X/Y/Z: [30.000; 0.000; 0.000]°", Invariant(() => m.DebugString));
			m.T3D = new Point3D(1, 2, 3);
			// RotationMatrix() drops the translation, TranslationMatrix() keeps only the
			// translation, and OrthogonalMatrix() keeps it.
			Assert.Equal(Point3D.Origin, m.RotationMatrix().T3D);
			Assert.Equal(new Point3D(1, 2, 3), m.TranslationMatrix().T3D);
			Near(1, 2, 3, m.OrthogonalMatrix().T3D);
		}

		[Fact]
		public void QuaternionRotationConversionInterpolation() {
			Near(0, 1, 0, q * ex);
			// Element [1,0] is sin 90° = 1.
			Assert.Equal(1, q.ToRotationMatrix4()[1, 0], 4);
			Assert.Equal(90, q.AngleInDeg, 3);
			Near(0, 0, 1, q.Axis);
			// Halfway from identity to 90° is 45°, so w = cos 22.5° = 0.9239 and z = sin 22.5° =
			// 0.3827; NLerp agrees at the midpoint.
			Quat(0.9239f, 0, 0, 0.3827f, Quaternion.Slerp(Quaternion.Identity, q, 0.5));
			Quat(0.9239f, 0, 0, 0.3827f, Quaternion.NLerp(Quaternion.Identity, q, 0.5f));
			Quaternion i = Quaternion.Identity;
			// At t = 1 Squad yields its fourth quaternion.
			Quat(q.W, q.X, q.Y, q.Z, Quaternion.Squad(i, i, i, q, 1));
			// diag(1,-1,-1) is a half turn about x, so w = 0 and x = 1.
			Quat(0, 1, 0, 0, Quaternion.FromRotationMatrix(Matrix4.Matrix3x3(1, 0, 0, 0, -1, 0, 0, 0, -1)));
			// The three axes given are the images of x, y and z under q, so the result is q.
			Quat(q.W, q.X, q.Y, q.Z, Quaternion.FromAxes(ey, new Point3D(-1, 0, 0), ez));
			// The log of a unit quaternion is (0, axis × angle/2), here π/4 = 0.7854 on z, and Exp
			// restores q.
			Quat(0, 0, 0, 0.7854f, q.Log());
			Quat(q.W, q.X, q.Y, q.Z, q.Log().Exp());
			// (2,0,0,0) has squared norm 4, so its inverse is 1/2.
			Quat(0.5f, 0, 0, 0, new Quaternion(2, 0, 0, 0).Inverse());
			Quaternion e = Quaternion.FromEulerAnglesInDeg(30, 0, 0);
			// For 30° about x, w = cos 15° = 0.9659 and x = sin 15° = 0.2588, and PitchInDeg reads
			// the 30 back.
			Quat(0.9659f, 0.2588f, 0, 0, e);
			Assert.Equal(30, e.PitchInDeg, 3);
		}

		[Fact]
		public void RotationVector() {
			// A rotation vector is axis times angle, so (0,0,π/2) turns 90° about z.
			Near(0, 1, 0, new Rodrigues(0, 0, (float)(Math.PI / 2)).ToRotationMatrix4() * ex);
			Rodrigues r = Rodrigues.FromQuaternion(q);
			Near(0, 0, 1.5708f, (Point3D)r);
			Assert.Equal(90, r.AngleInDeg, 3);
			Assert.True(Rodrigues.Zero.ToRotationMatrix4().IsIdentity);
		}

		[Fact]
		public void RigidPoseComposition() {
			// The result's vector is ex plus q applied to the second ex, (1,0,0) + (0,1,0), and
			// its rotation is q × identity = q.
			Vector3Quaternion ab = new Vector3Quaternion(ex, q) * new Vector3Quaternion(ex, Quaternion.Identity);
			Near(1, 1, 0, ab.Vector);
			Quat(q.W, q.X, q.Y, q.Z, ab.Rotation);
			Assert.True(Vector3Quaternion.Zero == new Vector3Quaternion(Point3D.Origin, Quaternion.Identity));
		}

		[Fact]
		public void PlueckerLineMatrix() {
			// Every asserted row fits L = A·Bᵀ − B·Aᵀ with the points taken as (x,y,z,1). For the
			// last call, row 0 is 1·(4,5,6,1) − 4·(1,2,3,1) = (0,−3,−6,−3), and swapping the
			// points negates L.
			Matrix4 l = Pluecker.L_From(Point3D.Origin, ex);
			Row(l, 0, 0, 0, 0, -1);
			Row(l, 3, 1, 0, 0, 0);
			Assert.True(Pluecker.L_From(ex, Point3D.Origin) == l * -1f);
			Matrix4 k = Pluecker.L_From(ex, ey);
			Row(k, 0, 0, 1, 0, 1);
			Row(k, 1, -1, 0, 0, -1);
			Row(Pluecker.L_From(new Point4D(1, 2, 3, 1), new Point4D(4, 5, 6, 1)), 0, 0, -3, -6, -3);
		}

		[Fact]
		public void RollingShutterDistortion() {
			CmosSensor.RsDistortion still = CmosSensor.RollingShutterModelDistortion(null, null, 1, -1, 1, 1,
				new Point3D(0, 0.5f, 2), Point3D.Origin, Quaternion.Identity, Point3D.Origin);
			// (0,0.5,2) projects onto z = 1 as (0,0.25,1), and the latency 0.625 equals (0.25 −
			// (−1)) / (1 − (−1)).
			Near(0, 0.25f, 1, still.SensorPoint);
			Assert.Equal(0.625f, still.LineLatency, 4);
			Assert.True(still.Valid);
			Point3D t = new Point3D(0, 0.5f, 0);
			// With t = (0,0.5,0) the projected height is 0.5 × latency and the latency is (y + 1)
			// / 2. Both hold at y = 1/3 with latency 2/3, and VelocityMatrix shifts by t × 2/3.
			CmosSensor.RsDistortion moving = CmosSensor.RollingShutterModelDistortion(null, null, 1, -1, 1, 1, ez, t, Quaternion.Identity, Point3D.Origin);
			Assert.Equal(0.6667f, moving.LineLatency, 4);
			Near(0, 0.3333f, 1, moving.SensorPoint);
			Near(0, 0.3333f, 0, moving.VelocityMatrix.T3D);
			// Started from 2/3, the value that already solves it, the time comes back unchanged.
			Assert.Equal(0.6667f, CmosSensor.RollingShutterModelDistortionTimeAtTime(new CmosSensor.RsDistortion(), 2 / 3f,
				null, null, 1, -1, 1, 1, ez, t, Quaternion.Identity, Point3D.Origin), 4);
			Frustum f = new Frustum { Near = 1, Top = 1, Bottom = -1 };
			// Points at z = −2 project onto the near plane z = −1, which halves y, with latency (y
			// + 1) / 2: 0.5 and 0.75.
			CmosSensor.RsDistortion[] rs = CmosSensor.RollingShutterModelDistortion(null, null, f, 1,
				new[] { new Point3D(0, 0, -2), new Point3D(0, 1, -2) }, Matrix4.Identity, Point3D.Origin);
			Near(0, 0, -1, rs[0].SensorPoint);
			Assert.Equal(0.5f, rs[0].LineLatency, 4);
			Near(0, 0.5f, -1, rs[1].SensorPoint);
			Assert.Equal(0.75f, rs[1].LineLatency, 4);
		}

		[Fact]
		public void FittingA2DSimilarityTransform() {
			Attr all = Attr.Translate | Attr.Rotation | Attr.Scale;
			Point2D[] grid = { new Point2D(100, 100), new Point2D(200, 100), new Point2D(100, 200), new Point2D(200, 200) };
			Point2D[] moved = Array.ConvertAll(grid, p => p + new Point2D(5, -2));
			GeometricTransformEstimator.Transform2D t = GeometricTransformEstimator.FindAffine2DTransform(grid, moved, all);
			// A pure shift of (5,−2) fits with no turn, unit scale and zero error; the text shows
			// R in degrees, then T and S.
			Assert.Equal("R:0.000°  T:5.0000; -2.0000  S:1.0000; 1.0000", Invariant(t.ToString));
			Assert.Equal(0, t.ReprojectError(grid, moved), 4);
			// (1,0) from (0,0) becomes (0,2) from (10,10): a 90° turn, scale 2 and translation
			// (10,10).
			GeometricTransformEstimator.Transform2D turned = GeometricTransformEstimator.FindAffine2DTransform(
				new[] { new Point2D(0, 0), new Point2D(1, 0) }, new[] { new Point2D(10, 10), new Point2D(10, 12) }, all);
			Assert.Equal("R:90.000°  T:10.0000; 10.0000  S:2.0000; 2.0000", Invariant(turned.ToString));
			Point2D[] from = { new Point2D(1, 0), new Point2D(-1, 0) }, to = { new Point2D(0, 1), new Point2D(0, -1) };
			GeometricTransformEstimator.Transform2D r = GeometricTransformEstimator.FindAffine2DTransform(from, to, Attr.Rotation);
			Assert.Equal(90, r.RotationDeg, 3);
			Assert.Equal(0, r.ReprojectError(from, to), 4);
			Near(0, 1, 0, r.ToMatrix() * ex);
			// (−0.7071, 0.7071) is (1,0) turned 135°, and two decimals allow for the rounded
			// inputs.
			Point2D[] back = { new Point2D(-0.7071f, 0.7071f), new Point2D(0.7071f, -0.7071f) };
			Assert.Equal(135, GeometricTransformEstimator.FindAffine2DTransform(from, back, Attr.Rotation).RotationDeg, 2);
			// A default Transform2D prints as all zeros, scale included.
			Assert.Equal("R:0.000°  T:0.0000; 0.0000  S:0.0000; 0.0000", Invariant(new GeometricTransformEstimator.Transform2D().ToString));
		}

		[Fact]
		public void VirtualTrackball() {
			// Dragging from the centre to (0.4,0) tilts ez 30° toward x, giving (sin 30°, 0, cos
			// 30°).
			Near(0.5f, 0, 0.8660f, TrackballAxisSimulation.RotationMatrix(Point2D.Origin, new Point2D(0.4f, 0)) * ez);
			// 40 pixels right of the centre of a 200×200 view gives the same turn, since 40 / 100
			// = 0.4.
			Near(0.5f, 0, 0.8660f, TrackballAxisSimulation.TrackMatrix(new PointF(100, 100), new PointF(140, 100), new Size(200, 200)) * ez);
			// A zero-length drag gives the identity.
			Assert.True(TrackballAxisSimulation.RotationMatrix(new Point2D(0.2f, 0.1f), new Point2D(0.2f, 0.1f)).IsIdentity);
		}

		[Fact]
		public void CameraLocationWithChangeEvents() {
			CameraLocation cam = new CameraLocation();
			string log = "";
			cam.XLocationChanged += (s, e) => log += "X";
			cam.YLocationChanged += (s, e) => log += "Y";
			cam.ZLocationChanged += (s, e) => log += "Z";
			cam.PropertyChanged += (s, e) => log += "P";
			cam.XLocation = 1;
			cam.XLocation = 1;
			cam.Location = new Point3D(1, 2, 0);
			cam.AlternativeMatrix = Matrix4.Identity;
			// The log reads X then P for XLocation, nothing for the repeated value, only Y and P
			// when Location changes just y, and P for AlternativeMatrix.
			Assert.Equal("XPYPP", log);
			cam.Location = new Point3D(1, 2, 3);
			cam.AlternativeMatrix = null;
			// Without AlternativeMatrix the matrix is a pure translation to Location.
			Near(1, 2, 3, cam.GetMatrix().T3D);
			Assert.True(cam.GetMatrix().RotationMatrix().IsIdentity);
			cam.ZAxisAngle = (float)(Math.PI / 2);
			cam.AlternativeMatrix = Matrix4.TranslationMatrix(0, 0, 10);
			// ex turns to (0,1,0), then adds Location (1,2,3) and the extra 10 in z, giving
			// (1,3,13).
			Near(1, 3, 13, cam.GetMatrix() * ex);
			Near(1, 0, 0, Projection.GimbalCameraMatrix(Point3D.Origin, (float)(Math.PI / 2), 0, (float)(Math.PI / 2)) * ez);
		}

		[Fact]
		public void ModifierComponentEditsAMatrixAboutAPivot() {
			Matrix4ModifierComponent mod = new Matrix4ModifierComponent();
			string log = "";
			mod.MatrixChanged += (s, e) => log += "M";
			mod.Translation3DChanged += (s, e) => log += "T";
			mod.EulerAnglesChanged += (s, e) => log += "E";
			mod.EulerAnglesDegChanged += (s, e) => log += "D";
			mod.Translation3D = new Point3D(1, 2, 3);
			Assert.Equal(new Point3D(1, 2, 3), mod.Matrix.T3D);
			// A translation change raises MatrixChanged and then Translation3DChanged.
			Assert.Equal("MT", log);
			mod.BeginInit();
			mod.Translation3D = ex;
			mod.EndInit();
			mod.DisableNotify();
			mod.Translation3D = Point3D.Origin;
			mod.EnableNotify();
			// Changes inside BeginInit/EndInit and DisableNotify/EnableNotify raised nothing, not
			// even when the bracket closed, though the matrix did change.
			Assert.Equal("MT", log);
			Assert.Equal(Point3D.Origin, mod.Matrix.T3D);
			mod.DisableNotify();
			mod.RotationAnchor = ey;
			mod.EnableNotify();
			mod.EulerAnglesDeg = new Point3D(0, 0, 180);
			Near(0, 1, 0, mod.Matrix * ey);
			// This is a half turn about z around anchor ey. The origin sits at (0,−1,0) from the
			// anchor, turns to (0,1,0) and ends at (0,2,0). Translation3D stays zero, and the
			// angles raise M, E and D but no T.
			Near(0, 2, 0, mod.Matrix * Point3D.Origin);
			Near(0, 0, 0, mod.Translation3D);
			Assert.Equal("MTMED", log);
		}

		[Fact]
		public void MaskedStatisticsAndPointArrays() {
			float mean, dev;
			M3DUtil.MeanStdDev(new float[] { 1, 2, 3 }, new[] { true, false, true }, out mean, out dev);
			Assert.Equal(2, mean, 4);
			// Only 1 and 3 pass the mask, so the mean is 2 and the deviation is √(((1−2)² +
			// (3−2)²) / 2) = 1, dividing by the count.
			Assert.Equal(1, dev, 4);
			// A null mask takes every value.
			Assert.Equal(2, M3DUtil.MeanOf(new float[] { 1, 2, 3 }, null), 4);
			// Index 0 is the only position that is true in both arrays.
			Assert.Equal(1, M3DUtil.SumOf(new[] { true, true, false }, new[] { true, false, true }));
			// ToPoint2D drops z.
			Assert.Equal(new[] { new Point2D(1, 2) }, M3DUtil.ToPoint2D(new[] { new Point3D(1, 2, 3) }));
			Assert.Equal(new[] { new Point3D(1, 2, 3) }, M3DUtil.TransformPoints(Matrix4.TranslationMatrix(1, 2, 3), new[] { Point3D.Origin }));
		}
	}
}
