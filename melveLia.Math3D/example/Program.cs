/*
 * Runs each area of melveLia.Math3D once on fixed input and prints the result, with the invariant
 * culture. Points print as "x; y; z".
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using melveLia.Math3D;

namespace example {
	static class Program {
		static void Main() {
			// Point3D.ToString and the numeric formats below use the current culture, so this
			// makes the decimal point print as "." on every machine.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Point3D ex = new Point3D(1, 0, 0), ey = new Point3D(0, 1, 0), ez = new Point3D(0, 0, 1);
			// π/2 radians is the 90° that the labels below refer to.
			Quaternion q = Quaternion.FromAxisAngle(ez, Math.PI / 2);

			// Elements 0, 5, 10 and 15 form the diagonal in row- or column-major order, so the
			// trace is 1 + 4 + 1 + 1 = 7. The upper-left block {1,2;3,4} has determinant 1·4 − 2·3
			// = −2, which is not zero, so the matrix can be inverted.
			Matrix4 a = new Matrix4(new float[] { 1, 2, 0, 0, 3, 4, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
			// The * operator groups from the left, so the scale and translation are multiplied
			// first and the product then acts on (1,0,0), as the parentheses in the label show.
			Console.WriteLine("Matrix algebra: A*A^-1 identity: {0}, trace {1}, (S(2)*T(3,0,0))*(1,0,0) = [{2}]",
				(a * a.Inverse()).IsIdentity, a.Trace, Matrix4.ScaleMatrix(2) * Matrix4.TranslationMatrix(3, 0, 0) * ex);

			Matrix4 m = Matrix4.ScaleMatrix(2);
			// Matrix4Order.Prepend makes m ← m·T, so the translation acts before the scale, the
			// reverse of an Append.
			m.Translate(3, 0, 0, Matrix4Order.Prepend);
			// The row vector is multiplied from the left, and the identity leaves its components
			// 1, 2, 3, 4 unchanged.
			TransposePoint4D r = new TransposePoint4D(1, 2, 3, 4) * Matrix4.Identity;
			Console.WriteLine("Transforms: S(2) then Translate(3,0,0) Prepend: (1,0,0) -> [{0}]; ShiftedOperation(S(2), T(1,0,0)): origin -> [{1}]; (1,2,3,4)*I = ({2}, {3}, {4}, {5})",
				m * ex, Matrix4.ShiftedOperation(Matrix4.ScaleMatrix(2), Matrix4.TranslationMatrix(1, 0, 0)) * Point3D.Origin, r.X, r.Y, r.Z, r.W);

			// Write is used instead of WriteLine, and the "\n" puts the matrix text on its own
			// line below the label.
			Console.Write("Matrix text: TranslationMatrix(-1,-2.5,0).ToString(3,4):\n{0}", Matrix4.TranslationMatrix(-1, -2.5f, 0).ToString(3, 4));

			Quaternion s = Quaternion.Slerp(Quaternion.Identity, q, 0.5);
			Console.WriteLine("Quaternion: Slerp(I, 90° about Z, 0.5) = W {0:0.0000} X {1:0.0000} Y {2:0.0000} Z {3:0.0000}", s.W, s.X, s.Y, s.Z);

			Console.WriteLine("Rotation vector: Rodrigues.FromQuaternion(90° about Z) = [{0}]", (Point3D)Rodrigues.FromQuaternion(q));

			Vector3Quaternion pose = new Vector3Quaternion(ex, q) * new Vector3Quaternion(ex, Quaternion.Identity);
			Console.WriteLine("Rigid pose: ((1,0,0), 90° about Z) * ((1,0,0), I): vector [{0}]", pose.Vector);

			Console.Write("Pluecker line: L_From((1,2,3,1), (4,5,6,1)) row 0: {0}", Pluecker.L_From(new Point4D(1, 2, 3, 1), new Point4D(4, 5, 6, 1)).ToString(1, 4));

			CmosSensor.RsDistortion d = CmosSensor.RollingShutterModelDistortion(null, null, 1, -1, 1, 1, ez,
				new Point3D(0, 0.5f, 0), Quaternion.Identity, Point3D.Origin);
			Console.WriteLine("Rolling shutter: point (0,0,1) moving by (0,0.5,0): sensor [{0}], line latency {1:0.0000}, valid {2}", d.SensorPoint, d.LineLatency, d.Valid);

			// The flags are combined with OR. The source pair spans length 1 along +x and the
			// target pair spans length 2 along +y, so fitting them needs all three.
			GeometricTransformEstimator.Attr all = GeometricTransformEstimator.Attr.Translate | GeometricTransformEstimator.Attr.Rotation | GeometricTransformEstimator.Attr.Scale;
			// Doubled braces print literal "{" and "}" in a format string.
			Console.WriteLine("2D fit: {{(0,0),(1,0)}} -> {{(10,10),(10,12)}}: {0}", GeometricTransformEstimator.FindAffine2DTransform(
				new[] { new Point2D(0, 0), new Point2D(1, 0) }, new[] { new Point2D(10, 10), new Point2D(10, 12) }, all));

			// The drag starts at the centre of the 200x200 area and moves 40 pixels to the right,
			// with no vertical movement.
			Console.WriteLine("Trackball: drag (100,100) -> (140,100) in 200x200: (0,0,1) -> [{0}]",
				TrackballAxisSimulation.TrackMatrix(new PointF(100, 100), new PointF(140, 100), new Size(200, 200)) * ez);

			CameraLocation cam = new CameraLocation();
			cam.Location = new Point3D(1, 2, 3);
			cam.ZAxisAngle = (float)(Math.PI / 2);
			cam.AlternativeMatrix = Matrix4.TranslationMatrix(0, 0, 10);
			Console.WriteLine("Camera location: (1,2,3), Z 90°, then T(0,0,10): (1,0,0) -> [{0}]", cam.GetMatrix() * ex);

			Matrix4ModifierComponent mod = new Matrix4ModifierComponent();
			mod.RotationAnchor = ey;
			mod.EulerAnglesDeg = new Point3D(0, 0, 180);
			Console.WriteLine("Matrix modifier: anchor (0,1,0), 180° about Z: anchor -> [{0}], origin -> [{1}], translation [{2}]",
				mod.Matrix * ey, mod.Matrix * Point3D.Origin, mod.Translation3D);

			// Both variables are out parameters, so they are only declared here; MeanStdDev
			// assigns them.
			float mean, dev;
			M3DUtil.MeanStdDev(new float[] { 1, 2, 3 }, new[] { true, false, true }, out mean, out dev);
			Console.WriteLine("Masked statistics: {{1,2,3}} masked {{T,F,T}}: mean {0}, deviation {1}", mean, dev);
		}
	}
}
